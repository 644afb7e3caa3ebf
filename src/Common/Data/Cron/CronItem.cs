/*
 * A user control that edits one field of a cron-style schedule (minute, hour or weekday) and turns
 * the user's choice back into field text. SetItem fills the mode list with three localized entries
 * (at a value, every n, every time) and then parses the given text to select a mode. That
 * selection raises SelectedIndexChanged, so SetCronState shows the matching inputs and loads the
 * value list before LoadSettings picks the value. CronEntry reads the visible inputs back as text.
 * In relative mode the mode list is hidden and the value box holds a plain number, which is
 * returned as it stands.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Landevik.Common.Resources;

namespace Landevik.Common.Data.Cron {
    public partial class CronItem : UserControl {
        /// <summary>
        /// Read from the current culture when the class is first used. .NET day names begin with
        /// Sunday, so list positions 0 to 6 match the weekday numbers 0 to 6 of a cron entry, and
        /// the selected index is the value itself.
        /// </summary>
        private static string[] DayNames = new String[] { System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[0],
                                                          System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[1],
                                                          System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[2],
                                                          System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[3],
                                                          System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[4],
                                                          System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[5],
                                                          System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DayNames[6] };

        /// <summary>
        /// When set, the control shows a single value for a delay instead of a mode choice, and
        /// CronEntry returns the box text unchanged.
        /// </summary>
        private bool relative = false;
        private CronItemType type;

        public CronItemType Type { get { return type; } }

        public string CronEntry {
            get {
                if(relative)
                    return listCronValue.Text;

                switch(listCronItem.SelectedIndex) {
                    // The position is the value, because every value list starts at 0.
                    case 0: return listCronValue.SelectedIndex > -1 ? listCronValue.SelectedIndex.ToString() : listCronValue.Text;
                    case 1: return "*/" + numCronValue.Value;
                    default: return "*";
                }
            }
        }

        public CronItem() {
            InitializeComponent();
        }

        /// <summary>
        /// The type must be stored first, because the resource keys and the value lists both depend
        /// on it.
        /// </summary>
        public void SetItem(CronItemType _type, string _val) {
            this.type = _type;

            // Strings come first, because LoadSettings selects a mode index, and that index needs
            // the three items to exist.
            LoadStrings();

            LoadSettings(_val);
        }

        /// <summary>
        /// State 3 replaces the mode choice. Switching back restores the state of whichever mode is
        /// currently selected.
        /// </summary>
        public void SetAsRelative(bool rel) {
            relative = rel;

            if(rel)
                SetCronState(3);
            else
                SetCronState(listCronItem.SelectedIndex);
        }

        private void LoadStrings() {
            listCronItem.Items.Clear();

            // The key is built from the type name; for Hour it is
            // "Common_CronManager_Advanced_List_Hour_At". The order of these adds fixes indices 0,
            // 1 and 2, which LoadSettings, CronEntry and SetCronState all rely on.
            listCronItem.Items.Add(LocalizationManager.GetInstance().GetString("Common_CronManager_Advanced_List_" + Type + "_At"));
            listCronItem.Items.Add(LocalizationManager.GetInstance().GetString("Common_CronManager_Advanced_List_" + Type + "_Every"));
            listCronItem.Items.Add(LocalizationManager.GetInstance().GetString("Common_CronManager_Advanced_List_" + Type + "_EveryTime"));

            lblAt.Text = LocalizationManager.GetInstance().GetString("Common_CronManager_Advanced_Relative_At");
            lblItem.Text = LocalizationManager.GetInstance().GetString("Common_CronManager_Advanced_List_" + Type);
        }

        private void LoadSettings(string _val) {

            if(_val.Equals("*"))
                listCronItem.SelectedIndex = 2;
            else if(_val.Contains("*/"))
                listCronItem.SelectedIndex = 1;
            else if(!_val.Contains("*"))
                listCronItem.SelectedIndex = 0;
            else
                listCronItem.SelectedIndex = 2;

            // A bare star carries no value to load.
            if(_val.Equals("*"))
                return;

            if(_val.Contains("*/")) {
                try {
                    numCronValue.Value = int.Parse(_val.Substring(2));
                }
                catch(Exception) {
                    numCronValue.Value = numCronValue.Minimum;
                }
            }
            else if(_val.IndexOfAny(new char[] { ',', '-' }) == -1) {
                try {
                    // A single value such as "5" selects position 5, which is value 5. A parse
                    // failure or an out-of-range position falls back to the first entry, except in
                    // the editable relative box, where a delay such as 40 days is kept as typed.
                    listCronValue.SelectedIndex = int.Parse(_val);
                }
                catch(Exception) {
                    listCronValue.SelectedIndex = relative ? -1 : 0;
                    if(relative)
                        listCronValue.Text = _val;
                }
            }
            else {
                // Lists and ranges have no single position, so they are kept as text in an editable
                // box. CronEntry returns that text while nothing is selected.
                listCronValue.DropDownStyle = ComboBoxStyle.DropDown;
                listCronValue.SelectedIndex = -1;
                listCronValue.Text = _val;
                listCronValue.Refresh();
            }
        }

        /// <summary>
        /// States 0 to 2 match the mode indices, and state 3 is relative mode. Each state makes
        /// only its own inputs visible.
        /// </summary>
        private void SetCronState(int state) {
            decimal dec;
            int sel;

            switch(state) {
                case 0:
                    // The selection is read before LoadCronAtValues clears the list, so the chosen
                    // value survives the reload. A missing selection becomes the first entry.
                    sel = listCronValue.SelectedIndex;

                    listCronItem.Visible = true;
                    lblAt.Visible = false;
                    listCronValue.Visible = true;
                    numCronValue.Visible = false;
                    lblItem.Visible = false;

                    LoadCronAtValues();
                    if(sel == -1)
                        sel = 0;
                    listCronValue.SelectedIndex = sel;

                    break;

                case 1:
                    // The value is read before Minimum changes, because raising Minimum also moves
                    // Value. It is then put back unless it is too small; for example, 1 becomes 2.
                    dec = numCronValue.Value;

                    listCronItem.Visible = true;
                    lblAt.Visible = false;
                    listCronValue.Visible = false;
                    numCronValue.Visible = true;
                    lblItem.Visible = true;

                    switch(type) {
                        case CronItemType.WeekDay: numCronValue.Minimum = 2; break;
                        default: numCronValue.Minimum = 2; break;
                    }

                    if(dec < numCronValue.Minimum)
                        dec = numCronValue.Minimum;

                    numCronValue.Value = dec;

                    break;

                case 2:
                    listCronItem.Visible = true;
                    lblAt.Visible = false;
                    listCronValue.Visible = false;
                    numCronValue.Visible = false;
                    lblItem.Visible = false;
                    break;

                case 3:
                    // Unlike state 0, a missing selection stays at -1 here and is not moved to the
                    // first entry.
                    sel = listCronValue.SelectedIndex;

                    listCronValue.Visible = true;
                    lblAt.Visible = true;
                    numCronValue.Visible = false;
                    listCronItem.Visible = false;
                    lblItem.Visible = true;

                    LoadCronAtValues();
                    listCronValue.SelectedIndex = sel;
                    break;
            }
        }

        private void listCronItem_SelectedIndexChanged(object sender, EventArgs e) {
            // Relative mode overrides whichever mode is chosen.
            SetCronState(relative ? 3 : listCronItem.SelectedIndex);
        }

        /// <summary>
        /// Items are boxed ints from start to end inclusive. For example, 0 to 59 gives 60 entries
        /// whose indices equal their values.
        /// </summary>
        private void SetCronValues(int start, int end) {
            listCronValue.Items.Clear();

            for(int i = start; i <= end; i++) {
                listCronValue.Items.Add(i);
            }
        }

        private void SetCronValues(string[] val) {
            listCronValue.Items.Clear();

            listCronValue.Items.AddRange(val);
        }

        private void LoadCronAtValues() {
            switch(Type) {
                case CronItemType.Minute: SetCronValues(0, 59); break;
                case CronItemType.Hour: SetCronValues(0, 23); break;
                // A relative weekday is a count of days from 0 to 31 in an editable box. An
                // absolute weekday is a fixed list of day names.
                case CronItemType.WeekDay:
                    if(relative) {
                        SetCronValues(0, 31);
                        listCronValue.DropDownStyle = ComboBoxStyle.DropDown;
                    }
                    else {
                        SetCronValues(DayNames);
                        listCronValue.DropDownStyle = ComboBoxStyle.DropDownList;
                    }

                    break;
            }
        }
    }
}

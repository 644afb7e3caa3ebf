/*
 * A dialog that shows a string-keyed dictionary as a list and lets the caller decide, through
 * handler delegates, how entries are added, edited and deleted. Each button calls its handler,
 * writes the result straight into the dictionary, then rebuilds the list from it. Button state
 * depends on whether a handler is set, whether a row is selected and whether its key is in the
 * read-only list. ShowDialog reports which of Apply or Cancel closed the dialog, and the
 * dictionary keeps its changes either way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Landevik.Common.Data;
using Landevik.Common.Resources;
using Landevik.Common.Log;
using Landevik.Common.Resources.Default;

namespace Landevik.Common.UI.Windows
{
    public partial class ListConfiguration<T> : Form
    {
        /// <summary>
        /// Returns true to let the entry be removed, and false keeps it.
        /// </summary>
        public delegate bool ListConfigurationDeleteHandler(Pair<string,T> item);
        /// <summary>
        /// Receives the selected entry, or null when adding, and returns the new entry, or null to
        /// abort.
        /// </summary>
        public delegate Pair<string, T> ListConfigurationEditHandler(Pair<string, T> item);
        ListConfigurationEditHandler onadd;
        ListConfigurationEditHandler onedit;
        ListConfigurationDeleteHandler ondelete;
        SerializableXMLDictionary<string, T> data;
        IList<string> readonlydata;
        /// <summary>
        /// Set by Apply or Cancel and read back by ShowDialog.
        /// </summary>
        DialogResult ReturnValue;

        public ListConfigurationEditHandler OnAdd
        {
            get { return onadd; }
            set { onadd = value; }
        }

        public ListConfigurationEditHandler OnEdit
        {
            get { return onedit; }
            set { onedit = value; }
        }

        public ListConfigurationDeleteHandler OnDelete
        {
            get { return ondelete; }
            set { ondelete = value; }
        }

        public SerializableXMLDictionary<string, T> Data
        {
            get { return data; }
            set
            {
                data = value;
                ReloadList();
            }
        }

        public IList<string> ReadOnlyData
        {
            // Returns the live list, so keys that callers add to it lock those entries against
            // edit and delete.
            get { return readonlydata; }  
        }

        public string Description
        {
            set { lblDescription.Text = value; }
        }

        public string Title
        {
            set { Text = value; }
        }

        public ListConfiguration()
        {
            InitializeComponent();
            data = new SerializableXMLDictionary<string, T>();
            readonlydata = new List<string>();

            ReloadBitmaps();
            LoadStrings();
            // Sets the initial button state; no row is selected yet, so Edit and Delete start
            // disabled.
            LoadSettings();

            listItems.SelectedIndexChanged += new EventHandler(listItems_SelectedIndexChanged);
            listItems.DoubleClick +=new EventHandler(listItems_DoubleClick);

            // Handlers assigned after construction show in the buttons only once the state is
            // recomputed, such as when the list gains or loses focus or its selection changes.
            listItems.GotFocus +=new EventHandler(listItems_SelectedIndexChanged);
            listItems.LostFocus +=new EventHandler(listItems_SelectedIndexChanged);
            
        }

        private void LoadStrings()
        {
            btAdd.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Add");
            btEdit.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Edit");
            btDelete.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Delete");
            btApply.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Apply");
            btCancel.ButtonizedText = LocalizationManager.GetInstance().GetString("Common_Button_Cancel");
        }

        private void ReloadBitmaps()
        {
            btApply.BackgroundImage = Properties.bt_go;
            btCancel.BackgroundImage = Properties.bt_cancel;
            
            btAdd.BackgroundImage = Properties.bt_add;
            btEdit.BackgroundImage = Properties.bt_refresh;
            btDelete.BackgroundImage = Properties.bt_stop;
        }

        private void LoadSettings()
        {
            listItems_SelectedIndexChanged(null, null);
        }

        private void ReloadList()
        {
            // Clearing also drops the selection, so callers recompute button state afterwards.
            listItems.Items.Clear();
            foreach (KeyValuePair<string, T> p in data)
            {
                // Rows are new Pair objects built from each key and value.
                listItems.Items.Add(new Pair<string, T>(p.Key, p.Value));
            }
        }

        #region Events
        void listItems_DoubleClick(object sender, EventArgs e)
        {
            btEdit_Click(sender, e);
        }

        void listItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every row is a Pair, so the cast holds, and no selection gives null, which is
            // treated as read-only.
            Pair<string, T> line = (Pair<string, T>)listItems.SelectedItem;
            bool readonlysel = line == null ? true : readonlydata.Contains(line.ID);

            btAdd.Enabled = OnAdd != null;
            btEdit.Enabled = !readonlysel && OnEdit != null;
            btDelete.Enabled = !readonlysel && OnDelete != null;
        }

        void btAdd_Click(object sender, EventArgs e)
        {
            if (OnAdd == null)
                return;

            // A returned ID that is already a key replaces that entry.
            Pair<string, T> newdata = OnAdd(null);
            if (newdata == null)
                return;

            data[newdata.ID] = newdata.Value;

            ReloadList();
            listItems_SelectedIndexChanged(null, null);
        }

        void btEdit_Click(object sender, EventArgs e)
        {
            if (OnEdit == null)
                return;

            Pair<string, T> curItem = listItems.SelectedItem as Pair<string, T>;
            if (curItem == null)
                return;

            Pair<string, T> newdata = OnEdit(curItem);
            if (newdata == null)
                return;

            // The selected key is dropped first, so an entry returned with another ID is renamed.
            data.Remove(curItem.ID);
            // If the new ID already names another entry, that entry is overwritten: editing "a"
            // into "b" while "b" exists leaves only "b", holding the edited value.
            data[newdata.ID] = newdata.Value;

            ReloadList();
            listItems_SelectedIndexChanged(null, null);

        }

        void btDelete_Click(object sender, EventArgs e)
        {
            if (OnDelete == null)
                return;

            Pair<string, T> curItem = listItems.SelectedItem as Pair<string, T>;
            if (curItem == null)
                return;

            if (!OnDelete(curItem))
                return;

            data.Remove(curItem.ID);

            ReloadList();
            listItems_SelectedIndexChanged(null, null);

        }

        void btApply_Click(object sender, EventArgs e)
        {
            ReturnValue = DialogResult.OK;
            Close();
        }

        void btCancel_Click(object sender, EventArgs e)
        {
            ReturnValue = DialogResult.Cancel;
            Close();
        }
        #endregion

        /// <summary>
        /// Hides Form.ShowDialog to return the value set by Apply or Cancel. Closing with the
        /// window button returns None.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // Reset so a value from an earlier showing is not returned.
            ReturnValue = DialogResult.None;
            // Only this overload is hidden; the parameterless ShowDialog, or a call through a Form
            // reference, reaches the base method and its result.
            base.ShowDialog(owner);
            return ReturnValue;
        }
    }
}

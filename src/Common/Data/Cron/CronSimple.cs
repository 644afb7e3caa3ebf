/*
 * Edits a single time of day as a CronEntry: the getter builds the entry text from the time
 * picker, and the setter parses the entry's fields back into it. SetAsRelative stores the flag
 * that picks the prefix and the last field.
 */
using System;
using System.Windows.Forms;

using Landevik.Common.Resources;

namespace Landevik.Common.Data.Cron
{
    public partial class CronSimple : UserControl, ICronProperties
    {
        bool relative;
        public CronSimple()
        {
            InitializeComponent();
            ReloadString();
        }

        private void ReloadString()
        {
            lblDescription.Text = LocalizationManager.GetInstance().GetString("Common_CronManager_Simple_Description");
        }

        public CronEntry Cron
        {
            get
            {
                CronEntry entry = new CronEntry();
                // Order is second, minute, hour: 14:30:05 yields "5 30 14 *", or "rel 5 30 14 0"
                // when relative.
                entry.Entry = (relative ? "rel " : "") + timePicker.Value.Second + " " + timePicker.Value.Minute
                    + " " + timePicker.Value.Hour + (relative ? " 0" : " *");
                return entry;
            }
            set
            {
                int hours = 0;
                int minutes = 0;
                int seconds = 0;
                // A field that fails to parse becomes 0, and only the time of the picker's value
                // matters, not today's date.
                int.TryParse(value.CronEntryHours, out hours);
                int.TryParse(value.CronEntryMinutes, out minutes);
                int.TryParse(value.CronEntrySeconds, out seconds);
                timePicker.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hours, minutes, seconds);
                SetAsRelative(value.Relative);
            }
        }

        public void SetAsRelative(bool _relative)
        {
            relative = _relative;
        }
    }
}

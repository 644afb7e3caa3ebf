/*
 * Edits a cron entry through three CronItem rows for days, hours and minutes, and turns their
 * values into one entry string and back. The relative flag is held here and pushed to each row,
 * and the Cron getter reads it to prefix the string.
 */
using System.Text;
using System.Windows.Forms;

using Landevik.Common.Resources;

namespace Landevik.Common.Data.Cron
{
    public partial class CronAdvanced : UserControl, ICronProperties
    {
        public CronEntry Cron
        {
            get
            {
                // Fields go minutes, hours, days after a fixed leading 0: minutes 30, hours 7 and
                // days 1 give "0 30 7 1", or "rel 0 30 7 1" when relative.
                return new CronEntry()
                {
                    Entry = (relative ? "rel " : "") + "0 " + cronItemMinutes.CronEntry + " " + cronItemHours.CronEntry + " " + cronItemDays.CronEntry
                };
            }

            set
            {
                // Pushes the relative flag to all three items first, so that each value is read
                // against its relative or absolute list (a delay of 10 days is no weekday).
                SetAsRelative(value.Relative);

                cronItemDays.SetItem(CronItemType.WeekDay, value.CronEntryWeekDay);
                cronItemHours.SetItem(CronItemType.Hour, value.CronEntryHours);
                cronItemMinutes.SetItem(CronItemType.Minute, value.CronEntryMinutes);
            }
        }

        public CronAdvanced()
        {
            InitializeComponent();
            ReloadString();
        }

        private void ReloadString()
        {
            lblDescription.Text = LocalizationManager.GetInstance().GetString("Common_CronManager_Advanced_Description");
        }

        private bool relative = false;

        public void SetAsRelative(bool _relative)
        {
            relative = _relative;

            cronItemDays.SetAsRelative(relative);
            cronItemHours.SetAsRelative(relative);
            cronItemMinutes.SetAsRelative(relative);
        }
    }
}

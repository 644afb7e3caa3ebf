/*
 * Holds a schedule line made of seconds, minutes, hours and weekday fields. It splits the line
 * into value tables per field and computes the time left until the schedule next fires. Setting
 * Entry, whether directly, through Relative or from XML under the element Value, runs
 * DecomposeEntry, which normalizes the text and fills the string fields and the int tables. Next
 * calls GetNextTimeSpan, which walks the tables through GetNextValue from seconds up to weekday. A
 * line prefixed "rel" is instead a fixed delay of seconds, minutes, hours and days, and any
 * failure sets Erroneous, which makes Next return TimeSpan.MinValue.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Landevik.Common.Data {

    [Serializable]
    [XmlRoot(ElementName = "CronEntry", IsNullable = false)]
    public class CronEntry {
        [XmlIgnore]
        public const string CRON_RELATIVE = "rel";

        /// <summary>
        /// Once decomposed, this holds the line without the "rel" prefix, with single spaces
        /// between fields.
        /// </summary>
        private string entry = "";
        [XmlElement("Value")]
        public string Entry {
            get {
                // The prefix is added back so that a relative line survives the round trip through
                // XML. For example, a stored "0 5 10 2" reads as "rel 0 5 10 2".
                return (relative ? CRON_RELATIVE + " " : "") + entry;
            }
            set {
                entry = value;
                // Empty text stands for second 0, minute 0, hour 0 on Sunday.
                if(entry.Length == 0)
                    entry = "0 0 0 0";
                DecomposeEntry();
            }
        }

        [XmlIgnore]
        public TimeSpan Next {
            get {
                return GetNextTimeSpan();
            }
        }

        private bool relative = false;
        [XmlIgnore]
        public bool Relative {
            get {
                return relative;
            }
            set {
                // The stored entry has no prefix, so it is put back before the entry is split again.
                Entry = (value ? CRON_RELATIVE + " " : "") + entry;
            }
        }

        private bool erroneous = false;
        [XmlIgnore]
        public bool Erroneous {
            get { return erroneous; }
        }

        private string cronEntryWeekDay = "";
        public string CronEntryWeekDay {
            get { return cronEntryWeekDay; }
        }

        private string cronEntryHours = "";
        public string CronEntryHours {
            get { return cronEntryHours; }
        }

        private string cronEntryMinutes = "";
        public string CronEntryMinutes {
            get { return cronEntryMinutes; }
        }

        private string cronEntrySeconds = "";
        public string CronEntrySeconds {
            get { return cronEntrySeconds; }
        }

        /// <summary>
        /// Each table holds values in the order parseTimes produced them, or {-1} for "*". In
        /// relative mode each table holds one number.
        /// </summary>
        private int[] entryWeekDay;
        private int[] entryHours;
        private int[] entryMinutes;
        private int[] entrySeconds;

        public CronEntry() { }

        /// <summary>Sets the entry and splits it up in smaller parts.</summary>
        /// <date>Created on: 26.04.2008</date>
        private void DecomposeEntry() {
            try {
                erroneous = false;
                if(Entry.Length == 0) {
                    erroneous = true;
                    Entry = "";
                    return;
                }

                string[] entryparts = entry.Split(' ', '\t');

                // Assigning "" goes through the setter, which stores the default "0 0 0 0" and
                // decomposes it again. The flag is set only after that, so it stays on even though
                // the default parses.
                if(entryparts.Length < 3) {
                    Entry = "";
                    erroneous = true;
                    return;
                }
                if(entryparts[0].Equals(CRON_RELATIVE) && entryparts.Length < 3) {
                    this.erroneous = true;
                    this.Entry = "";
                    return;
                }

                // Short forms gain a leading seconds field of 0: "5 10 2" becomes "0 5 10 2", and
                // "rel 5 10 2" becomes "rel 0 5 10 2".
                if((entryparts[0].Equals(CRON_RELATIVE) && entryparts.Length == 4) || entryparts.Length == 3) {
                    if(entryparts[0].Equals(CRON_RELATIVE))
                        entryparts = new string[] { CRON_RELATIVE, "0", entryparts[1], entryparts[2], entryparts[3] };
                    else {
                        string[] tmparray = new string[4];
                        tmparray[0] = "0";
                        entryparts.CopyTo(tmparray, 1);

                        entryparts = tmparray;
                    }
                }

                // The field must be set here, because Relative below reads it to choose the field
                // offsets.
                this.relative = entryparts[0].Equals(CRON_RELATIVE);
                //decompose entry
                this.cronEntrySeconds = entryparts[Relative ? 1 : 0];
                this.cronEntryMinutes = entryparts[Relative ? 2 : 1];
                this.cronEntryHours = entryparts[Relative ? 3 : 2];
                this.cronEntryWeekDay = entryparts[Relative ? 4 : 3];
                // The prefix is dropped here. For example, "rel 5 10 2" is stored as "0 5 10 2"
                // with relative set to true.
                this.entry = this.cronEntrySeconds + " " + this.cronEntryMinutes + " " + this.cronEntryHours + " " + this.cronEntryWeekDay;
                if(Relative) {
                    //set cron-time-tables like relative, because they don't need advanced cron-functions
                    this.entrySeconds = new int[] { int.Parse(cronEntrySeconds) };
                    this.entryMinutes = new int[] { int.Parse(cronEntryMinutes) };
                    this.entryHours = new int[] { int.Parse(cronEntryHours) };
                    this.entryWeekDay = new int[] { int.Parse(cronEntryWeekDay) };
                }
                else {
                    //calc cron-time-tables
                    this.entrySeconds = this.parseTimes(this.cronEntrySeconds, 0, 59);
                    this.entryMinutes = this.parseTimes(this.cronEntryMinutes, 0, 59);
                    this.entryHours = this.parseTimes(this.cronEntryHours, 0, 23);
                    this.entryWeekDay = this.parseTimes(this.cronEntryWeekDay, 0, 6); //sunday-saturday
                }

                this.erroneous = false;
            }
            catch(Exception) {
                this.erroneous = true;
                return;
            }
        }

        /// <summary>Returns next value in time-table since current value.</summary>
        /// <date>Created on: 27.04.2008</date>
        private int GetNextValue(int current, int[] possibletree, bool canbecurrent) {
            // {-1} comes from "*" and means any value: the result is current+1, or current itself
            // when that is allowed. current+1 can reach 60 or 24, and the TimeSpan constructor
            // carries that into the next larger unit.
            if(possibletree[0] == -1) {
                if(!canbecurrent)
                    return current + 1;
                else
                    return current;
            }
            // Returns the first value in array order that is above current, or equal to it when
            // canbecurrent is true. Values expanded from a range come out ascending.
            foreach(int i in possibletree)
                if(i > current || (canbecurrent && i == current))
                    return i;

            //next value is through back overflow
            return possibletree[0];
        }

        /// <summary>Calculates and returns the next TimeSpan when the next cron-event wants to fire.</summary>
        /// <date>Created on: 26.04.2008</date>
        private TimeSpan GetNextTimeSpan() {
            // The o variables hold the current time and the n variables hold the next firing time,
            // both as weekday, hour, minute and second.
            int ow, oh, om, os;
            int nw, nh, nm, ns;

            try {
                if(this.Erroneous)
                    return TimeSpan.MinValue;
                if(this.Relative) {
                    // The delay uses the weekday field as days, with hours, minutes and seconds.
                    return new TimeSpan(entryWeekDay[0], entryHours[0], entryMinutes[0], entrySeconds[0]);
                }

                // DayOfWeek runs from 0 for Sunday to 6 for Saturday, which matches the weekday
                // range used by parseTimes.
                ow = (int)DateTime.Now.DayOfWeek;
                nw = ow;
                oh = DateTime.Now.Hour;
                om = DateTime.Now.Minute;
                os = DateTime.Now.Second;
                // Fields are resolved from seconds upward. A larger field may stay on its current
                // value only if the smaller ones moved forward without wrapping. Example: at
                // 10:20:50 with seconds {0} and the other fields "*", the result is 10:21:00, 10 s
                // ahead.
                ns = GetNextValue(os, entrySeconds, false);
                nm = GetNextValue(om, entryMinutes, ns > os);
                nh = GetNextValue(oh, entryHours, nm > om || (nm == om && ns > os));
                // An hour wrap means tomorrow, so the weekday search starts one day later, and that
                // day may be the one found.
                if(nh < oh) //day-overturn = 1 day
                    nw = nw + 1;
                // Example: on Wednesday at 12:00:00, with weekday {1}, hours {8}, minutes {0} and
                // seconds {0}, the seconds and minutes wrap to 0 and the hour wraps to 8. The
                // search therefore starts at 4 (Thursday), finds no value of 4 or above, and wraps
                // to 1.
                nw = GetNextValue(nw, entryWeekDay, nw > ow || nh > oh || (nh == oh && (nm > om || (nm == om && ns > os))));
                TimeSpan next = new TimeSpan(nw, nh, nm, ns).Subtract(new TimeSpan(ow, oh, om, os));
                // Continuing the example, (1,8,0,0) minus (3,12,0,0) is negative, and adding 7
                // days gives 4 days 20 hours, which is Monday at 08:00.
                if(next < TimeSpan.Zero) //week-overturn = 7 days
                    next = next.Add(new TimeSpan(7, 0, 0, 0));
                return next;
            }
            catch(Exception) {
                this.erroneous = true;
                return TimeSpan.MinValue;
            }
        }

        /// <summary>Parses can contain , - * / to time-table-array.</summary>
        /// <date>Created on: 27.04.2008</date>
        private int[] parseTimes(string line, int min, int max) {
            ArrayList returnobject = new ArrayList();
            string[] seg = line.Split(',');
            foreach(string segment in seg) {
                string[] sp = segment.Split('-', '/');
                int start;
                int end;
                int step;
                if(sp[0].Equals("*")) {
                    if(sp.Length > 1) {
                        start = min;
                        end = max;
                        step = int.Parse(sp[1]);
                    }
                    else {
                        start = -1;
                        end = -1;
                        step = 1;
                    }
                }
                else {
                    start = int.Parse(sp[0]);
                    end = sp.Length > 1 ? int.Parse(sp[1]) : int.Parse(sp[0]);
                    step = sp.Length > 2 ? int.Parse(sp[2]) : 1;
                }
                for(int t = start; t <= end; t = t + step) {
                    returnobject.Add(t);
                }
            }
            return (int[])returnobject.ToArray(typeof(int));
        }
    }
}

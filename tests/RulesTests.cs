/*
 * Tests how CronEntry reads schedules and how the plug-in reloads its data: language files, the
 * saved task list and saved settings. The schedule tests build their entries from the current
 * clock and compare the computed Next delay within a tolerance, so they pass at any time of day.
 * DataTests inherits PluginTest, whose constructor resets the shared plug-in before each test. The
 * data tests then write, damage or delete files in the plug-in's folders and read them back.
 */
using System;
using System.IO;
using Landevik.Common.Data;
using Landevik.Common.Plugins;
using Landevik.Common.Resources;
using Landevik.WMP.Alarm;
using Xunit;

namespace Landevik.Tests
{
    public class CronEntryTests
    {
        /// <summary>
        /// Two seconds either side covers the time between reading DateTime.Now here and inside
        /// Next.
        /// </summary>
        private static void AssertNear(TimeSpan expected, TimeSpan actual)
        {
            Assert.InRange(actual, expected - TimeSpan.FromSeconds(2), expected + TimeSpan.FromSeconds(2));
        }

        [Fact]
        public void TimeOfDayAlreadyPassedFiresTomorrow()
        {
            DateTime now = DateTime.Now;
            // This is the start of the previous hour. At 14:20 it gives 13:00 today, which has
            // passed, so the expected time becomes 13:00 tomorrow. At 00:20 it gives 23:00 today,
            // which is still ahead.
            DateTime target = DateTime.Today.AddHours((now.Hour + 23) % 24);
            if (target <= now)
                target = target.AddDays(1);

            // Fields are second, minute, hour and weekday, and "*" matches any weekday.
            AssertNear(target - now, new CronEntry { Entry = "0 0 " + target.Hour + " *" }.Next);
        }

        [Fact]
        public void WeekDayIsTakenAfterTheTime()
        {
            DateTime now = DateTime.Now;
            // The hour alone would match today or tomorrow. Only the weekday three days ahead,
            // given as its DayOfWeek number, fixes the target.
            DateTime target = DateTime.Today.AddDays(3).AddHours(now.Hour);
            CronEntry entry = new CronEntry { Entry = "0 0 " + target.Hour + " " + (int)target.DayOfWeek };

            AssertNear(target - now, entry.Next);
        }

        [Fact]
        public void SecondsLaterInTheCurrentMinuteFireWithinIt()
        {
            // Waiting past second 55 keeps second 59 ahead in this minute. At second 20 the
            // expected delay is 39 seconds.
            while (DateTime.Now.Second > 55)
                System.Threading.Thread.Sleep(200);

            AssertNear(TimeSpan.FromSeconds(59 - DateTime.Now.Second), new CronEntry { Entry = "59 * * *" }.Next);
        }

        [Fact]
        public void ThreeFieldsMeanSecondZeroAndRelativeIsADelay()
        {
            CronEntry entry = new CronEntry { Entry = "30 7 1-5" };
            // Three fields are read as minute, hour and weekday, with second 0 put in front.
            Assert.Equal("0 30 7 1-5", entry.Entry);

            CronEntry delay = new CronEntry { Entry = "rel 10 2 1" };
            Assert.True(delay.Relative);
            // After "rel" the fields are a delay: 10 minutes, 2 hours and 1 day, with seconds 0.
            Assert.Equal(new TimeSpan(1, 2, 10, 0), delay.Next);
            Assert.Equal(TimeSpan.FromSeconds(15), new CronEntry { Entry = "rel 15 0 0 0" }.Next);

            CronEntry made = new CronEntry { Entry = "0 30 1 0" };
            // Setting Relative makes the parsed fields a delay: 0 seconds, 30 minutes, 1 hour and
            // 0 days.
            made.Relative = true;
            Assert.True(made.Relative);
            Assert.Equal(new TimeSpan(1, 30, 0), made.Next);
        }

        [Fact]
        public void UnreadableEntryIsErroneousWithNoNextTime()
        {
            CronEntry entry = new CronEntry { Entry = "rel a b c d" };

            Assert.True(entry.Erroneous);
            // TimeSpan.MinValue stands for no next time. The two-field entry below is too short to
            // read.
            Assert.Equal(TimeSpan.MinValue, entry.Next);
            Assert.True(new CronEntry { Entry = "30 7" }.Erroneous);
        }
    }

    public class DataTests : PluginTest
    {
        [Fact]
        public void LanguageFileGetsTheKeysItLacksAppended()
        {
            // The file holds only a language name, so every plug-in key is missing from it.
            string file = AbstractDotNetPlugin.BASE_DIRECTORY + "languages" + Path.DirectorySeparatorChar + "alarm_zz.lng";
            File.WriteAllText(file, "Language.Name=Test\n");
            try
            {
                LocalizationManager.SetInstance("Alarm");
                Assert.Equal(new[] { "en", "fr", "zz" }, LocalizationManager.GetInstance().GetLanguages(false));
                Assert.True(LocalizationManager.GetInstance().SetAsDefaultLocalization("zz"));
                // No file exists for "xx", so it cannot become the default.
                Assert.False(LocalizationManager.GetInstance().SetAsDefaultLocalization("xx"));

                // A missing key reads as empty and is written to the file in lower case with no
                // value.
                Assert.Equal("", LocalizationManager.GetInstance().GetString("Alarm_Plugin_Name"));
                Assert.Contains("alarm_plugin_name=", File.ReadAllText(file));

                // A value changed later is read back at the next load.
                LocalizationManager.GetInstance().CurrentLocale.Set("Alarm_Plugin_Name", "Test alarm");
                // Reloading the instance reads the language files again.
                LocalizationManager.SetInstance("Alarm");
                LocalizationManager.GetInstance().SetAsDefaultLocalization("zz");
                Assert.Equal("Test alarm", LocalizationManager.GetInstance().GetString("Alarm_Plugin_Name"));
            }
            finally
            {
                // Deleting and reloading keep "zz" out of later tests.
                File.Delete(file);
                LocalizationManager.SetInstance("Alarm");
            }
        }

        [Fact]
        public void MissingOrBrokenTaskListLoadsAsEmpty()
        {
            using (RecordingLog log = new RecordingLog())
            {
                // Truncated XML, and then a deleted file, must each load as an empty list.
                File.WriteAllText(TaskManager.TaskListFile, "<configuration><tasklist>");
                TaskManager.Load(TaskManager.TaskListFile);
                Assert.Empty(Singleton<TaskManager>.GetInstance().Tasks);

                File.Delete(TaskManager.TaskListFile);
                TaskManager.Load(TaskManager.TaskListFile);
                Assert.Empty(Singleton<TaskManager>.GetInstance().Tasks);
                // The entry was logged by SetError under the load's component.
                Assert.True(log.Has("TaskManager::Load(" + TaskManager.TaskListFile + ") Error"));
            }
        }

        [Fact]
        public void SavedSettingsComeBackWhateverTheValuesBesideThem()
        {
            PropertyCollection props = PropertyManager.GetInstance().Properties;
            props.Set("size", new System.Drawing.Point(3, 4));
            props.Set<string>("none", null);
            props.Set("table", new System.Collections.Generic.Dictionary<string, string>());
            props.Set("unknown", new Landevik.Common.Data.Types.SerializableBoolean(true));
            props.Set("name", "kept");
            string file = AbstractDotNetPlugin.PLUGIN_DIRECTORY + "settings.xml";
            PropertyManager.GetInstance().SaveAs(file);
            // Swapping the type name leaves one saved entry with a type that cannot be found.
            File.WriteAllText(file, File.ReadAllText(file).Replace(typeof(Landevik.Common.Data.Types.SerializableBoolean).FullName, "No.Such.Type"));

            PropertyManager back = null;
            // Loading on a background thread with a ten-second join turns a hang into a failure
            // instead of a stalled run.
            System.Threading.Thread load = new System.Threading.Thread(() => back = PropertyManager.Load(file)) { IsBackground = true };
            load.Start();
            Assert.True(load.Join(10000));
            Assert.Equal(new System.Drawing.Point(3, 4), back.Properties.Get("size", System.Drawing.Point.Empty));
            Assert.Equal("kept", back.Properties.Get<string>("name"));
            // The entry with the unknown type reads back as null, while the others survive.
            Assert.Null(back.Properties.Get<object>("unknown"));
        }
    }
}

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
        private static void AssertNear(TimeSpan expected, TimeSpan actual)
        {
            Assert.InRange(actual, expected - TimeSpan.FromSeconds(2), expected + TimeSpan.FromSeconds(2));
        }

        [Fact]
        public void TimeOfDayAlreadyPassedFiresTomorrow()
        {
            DateTime now = DateTime.Now;
            DateTime target = DateTime.Today.AddHours((now.Hour + 23) % 24);
            if (target <= now)
                target = target.AddDays(1);

            AssertNear(target - now, new CronEntry { Entry = "0 0 " + target.Hour + " *" }.Next);
        }

        [Fact]
        public void WeekDayIsTakenAfterTheTime()
        {
            DateTime now = DateTime.Now;
            DateTime target = DateTime.Today.AddDays(3).AddHours(now.Hour);
            CronEntry entry = new CronEntry { Entry = "0 0 " + target.Hour + " " + (int)target.DayOfWeek };

            AssertNear(target - now, entry.Next);
        }

        [Fact]
        public void ThreeFieldsMeanSecondZeroAndRelativeIsADelay()
        {
            CronEntry entry = new CronEntry { Entry = "30 7 1-5" };
            Assert.Equal("0 30 7 1-5", entry.Entry);

            CronEntry delay = new CronEntry { Entry = "rel 10 2 1" };
            Assert.True(delay.Relative);
            Assert.Equal(new TimeSpan(1, 2, 10, 0), delay.Next);
        }

        [Fact]
        public void UnreadableEntryIsErroneousWithNoNextTime()
        {
            CronEntry entry = new CronEntry { Entry = "rel a b c d" };

            Assert.True(entry.Erroneous);
            Assert.Equal(TimeSpan.MinValue, entry.Next);
        }
    }

    public class DataTests : PluginTest
    {
        [Fact]
        public void LanguageFileGetsTheKeysItLacksAppended()
        {
            string file = AbstractDotNetPlugin.BASE_DIRECTORY + "languages" + Path.DirectorySeparatorChar + "alarm_zz.lng";
            File.WriteAllText(file, "Language.Name=Test\n");
            try
            {
                LocalizationManager.SetInstance("Alarm");
                Assert.Equal(new[] { "en", "fr", "zz" }, LocalizationManager.GetInstance().GetLanguages(false));
                Assert.True(LocalizationManager.GetInstance().SetAsDefaultLocalization("zz"));
                Assert.False(LocalizationManager.GetInstance().SetAsDefaultLocalization("xx"));

                Assert.Equal("", LocalizationManager.GetInstance().GetString("Alarm_Plugin_Name"));
                Assert.Contains("alarm_plugin_name=", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
                LocalizationManager.SetInstance("Alarm");
            }
        }

        [Fact]
        public void MissingOrBrokenTaskListLoadsAsEmpty()
        {
            using (RecordingLog log = new RecordingLog())
            {
                File.WriteAllText(TaskManager.TaskListFile, "<configuration><tasklist>");
                TaskManager.Load(TaskManager.TaskListFile);
                Assert.Empty(Singleton<TaskManager>.GetInstance().Tasks);

                File.Delete(TaskManager.TaskListFile);
                TaskManager.Load(TaskManager.TaskListFile);
                Assert.Empty(Singleton<TaskManager>.GetInstance().Tasks);
                Assert.True(log.Has("TaskManager::Load(" + TaskManager.TaskListFile + ") Error"));
            }
        }
    }
}

/*
 * Exercises the alarm plug-in through its windows and through the player core. AlarmListTests
 * drives the task list, the task editor and the schedule editor with scripted steps on their
 * controls, then checks what was saved, loaded back or armed. AlarmRunTests lets armed tasks react
 * to play-state changes of Host.Core and counts or inspects what they started. Both inherit
 * PluginTest and share the Host fixture, so a test that activates the plug-in with
 * Host.Plugin.SetCore(Host.Core) works on the tasks that Host.Reset or the list saved. Whether an
 * alarm ran is read from what the player plays once a song stops: the alarm's media if it started,
 * the song if not.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Landevik.Common.Data;
using Landevik.Common.Data.Cron;
using Landevik.Common.Data.Types;
using Landevik.Common.Plugins;
using Landevik.Common.UI.Windows;
using Landevik.WMP.Alarm;
using WMPLib;
using Xunit;

namespace Landevik.Tests
{
    public class AlarmListTests : PluginTest
    {
        /// <summary>
        /// Opens the task list from ConfigWindow.Show with no owner and hands the steps to
        /// Ui.Drive, each step bound by Ui.On to the form type it acts on.
        /// </summary>
        private static void ShowList(params Ui.Step[] steps)
        {
            Ui.Drive(() => ConfigWindow.Show(null), steps);
        }

        /// <summary>
        /// Selects the first entry, deletes it and closes the list with the named button, so a test
        /// can set btCancel, which must keep the saved list, against btApply, which must save the
        /// deletion.
        /// </summary>
        private static void DeleteFirstTask(string closeWith)
        {
            ShowList(Ui.On<ListConfiguration<Task>>(list =>
            {
                Ui.Get<ListBox>(list, "listItems").SelectedIndex = 0;
                Ui.Click(list, "btDelete");
                Ui.Click(list, closeWith);
            }));
        }

        /// <summary>
        /// What the player plays once a song is stopped: the song, or what an alarm started.
        /// </summary>
        private static string PlayingAfterStop()
        {
            Host.Play("song.mp3");
            // Stopping is the play-state change an onstop task reacts to; an armed play task
            // switches the current media before the next line reads it.
            Host.Core.controls.stop();
            return Host.CurrentMedia;
        }

        [Fact]
        public void ApplySavesAndArmsTheListWhileCancelKeepsWhatWasSaved()
        {
            // The core is set first, so the list's Apply arms the new task against it, which the
            // PlayingAfterStop checks below rely on.
            Host.Plugin.SetCore(Host.Core);
            // -1 marks that the list step never ran, which the count check would then catch.
            int shown = -1;

            // Three steps in the order the windows open: Add on the list opens the editor, the
            // editor fills in an enabled onstop task that plays wake.mp3, and the list, shown
            // again, is counted and applied.
            ShowList(
                Ui.On<ListConfiguration<Task>>(list => Ui.Click(list, "btAdd")),
                Ui.On<TaskConfig>(editor =>
                {
                    Ui.Get<TextBox>(editor, "txtName").Text = "Wake";
                    Ui.Get<CheckBox>(editor, "ckEnable").Checked = true;
                    Ui.Choose(editor, "listEvents", "onstop");
                    Ui.Choose(editor, "listActions", "play");
                    Ui.Get<TextBox>(editor, "txtBrowse").Text = "wake.mp3";
                    Ui.Click(editor, "btApply");
                }),
                Ui.On<ListConfiguration<Task>>(list =>
                {
                    // The count is taken after the editor's Apply and before the list's, so the
                    // new entry must show in the list before anything is written to disk.
                    shown = Ui.Get<ListBox>(list, "listItems").Items.Count;
                    Ui.Click(list, "btApply");
                }));

            Assert.Equal(1, shown);
            // With a single task, the first key is its id; both the task list file and the task's
            // own xml file under TaskFolder must carry it.
            string id = new System.Collections.Generic.List<string>(Singleton<TaskManager>.GetInstance().Tasks.Keys)[0];
            Assert.Contains(id, File.ReadAllText(TaskManager.TaskListFile));
            Assert.Equal("Wake", Task.Load(TaskManager.TaskFolder + id + ".xml").ToString());
            // wake.mp3 playing after the stop shows the applied task was armed, not only written.
            Assert.Equal("wake.mp3", PlayingAfterStop());

            // Deleting, then cancelling, keeps the saved task armed.
            DeleteFirstTask("btCancel");
            Assert.Single(Singleton<TaskManager>.GetInstance().Tasks);
            Assert.Equal("wake.mp3", PlayingAfterStop());

            // Applying the deletion empties the manager and disarms the task, so the song stays
            // current after the stop.
            DeleteFirstTask("btApply");
            Assert.Empty(Singleton<TaskManager>.GetInstance().Tasks);
            Assert.Equal("song.mp3", PlayingAfterStop());
        }

        [Fact]
        public void ListRenamesAnEntryEditedUnderAnotherIdAndReplacesOneAddedUnderATakenId()
        {
            ListConfiguration<string> list = new ListConfiguration<string>();
            list.Data = new SerializableXMLDictionary<string, string> { { "a", "first" }, { "b", "second" } };
            // OnEdit returns the entry under key c, a different id from the one selected, so the
            // list must drop the old key and keep its value under c.
            list.OnEdit = item => new Pair<string, string>("c", item.Value);
            // OnAdd returns key b, already taken by second, so the added pair must replace that
            // entry rather than stand beside it.
            list.OnAdd = item => new Pair<string, string>("b", "again");

            Ui.Drive(() => list.ShowDialog(null), Ui.On<ListConfiguration<string>>(f =>
            {
                // The asserts expect index 0 to be entry a, whose value first ends up under c.
                Ui.Get<ListBox>(f, "listItems").SelectedIndex = 0;
                Ui.Click(f, "btEdit");
                Ui.Click(f, "btAdd");
                Ui.Click(f, "btApply");
            }));

            // A SortedSet compares the keys regardless of their stored order: a is gone, and b and
            // c remain.
            Assert.Equal(new[] { "b", "c" }, new System.Collections.Generic.SortedSet<string>(list.Data.Keys));
            Assert.Equal("first", list.Data["c"]);
            Assert.Equal("again", list.Data["b"]);
        }

        [Fact]
        public void TaskEditorWritesEveryFieldAndReadsThemBack()
        {
            Task task = new Task();
            TaskConfig editor = new TaskConfig();
            editor.Task = task;
            bool forcePlayShown = false;

            // Every control of the editor is set once, then Apply writes them all into task.
            Ui.Drive(() => editor.ShowDialog(null), Ui.On<TaskConfig>(f =>
            {
                Ui.Get<TextBox>(f, "txtName").Text = "Night";
                Ui.Get<CheckBox>(f, "ckEnable").Checked = true;
                Ui.Choose(f, "listEvents", "attime");
                Ui.Get<CheckBox>(f, "ckRecurrentEvent").Checked = true;
                Ui.Choose(f, "listActions", "hibernate");
                Ui.Get<CheckBox>(f, "ckRecover").Checked = true;
                Ui.Get<CheckBox>(f, "ckPlay").Checked = true;
                Ui.Click(f, "btApply");
            }));

            // Saving and loading back checks that each field survives the xml round trip, not only
            // the object in memory.
            string file = TaskManager.TaskFolder + "editor.xml";
            task.SaveAs(file);
            task = Task.Load(file);
            Assert.Equal("Night", task.ToString());
            Assert.True(task.Properties.Get<SerializableBoolean>("enabled").Value);
            Assert.Equal("attime", task.EventProperties.Get<string>("event", ""));
            Assert.True(task.EventProperties.Get<SerializableBoolean>("event_recurrent").Value);
            // Choosing attime is expected to give the task an event_cron entry even though no
            // schedule was edited.
            Assert.NotNull(task.EventProperties.Get<CronEntry>("event_cron", null));
            Assert.Equal("hibernate", task.ActionProperties.Get<string>("action", ""));
            Assert.True(task.ActionProperties.Get<SerializableBoolean>("action_recover").Value);
            Assert.True(task.ActionProperties.Get<SerializableBoolean>("action_forceplay").Value);

            // A second editor on the loaded task must show ckPlay checked again; Cancel leaves the
            // task as it is.
            TaskConfig again = new TaskConfig();
            again.Task = task;
            Ui.Drive(() => again.ShowDialog(null), Ui.On<TaskConfig>(f =>
            {
                forcePlayShown = Ui.Get<CheckBox>(f, "ckPlay").Checked;
                Ui.Click(f, "btCancel");
            }));
            Assert.True(forcePlayShown);
        }

        [Fact]
        public void ScheduleLinkSetsTheTimeOfDayOfTheTask()
        {
            Task task = new Task();
            TaskConfig editor = new TaskConfig();
            editor.Task = task;

            Ui.Drive(() => editor.ShowDialog(null),
                Ui.On<TaskConfig>(f =>
                {
                    Ui.Choose(f, "listEvents", "attime");
                    // The link opens CronWindow, which the next step answers; the third step then
                    // applies the editor shown again.
                    Ui.ClickLink(f, "lblCronEvent");
                }),
                Ui.On<CronWindow>(cron =>
                {
                    Ui.Get<DateTimePicker>(cron, "timePicker").Value = DateTime.Today.AddHours(6).AddMinutes(45);
                    Ui.Click(cron, "btApply");
                }),
                Ui.On<TaskConfig>(f => Ui.Click(f, "btApply")));

            // 6:45 is written with seconds 0, minute 45, hour 6 and * in the last field, giving "0
            // 45 6 *".
            Assert.Equal("0 45 6 *", task.EventProperties.Get<CronEntry>("event_cron").Entry);
        }

        /// <summary>
        /// Opens CronWindow on the given entry, runs the actions on it in order, applies and
        /// returns the window's Cron, so the result is what the window wrote back on Apply.
        /// </summary>
        private static CronEntry Edit(string entry, params Action<CronWindow>[] actions)
        {
            CronWindow dlg = new CronWindow();
            dlg.Cron = new CronEntry { Entry = entry };
            Ui.Drive(() => dlg.ShowDialog(null), Ui.On<CronWindow>(cron =>
            {
                foreach (Action<CronWindow> a in actions)
                    a(cron);
                Ui.Click(cron, "btApply");
            }));
            return dlg.Cron;
        }

        [Fact]
        public void ScheduleEditorAdvancedKeepsMinuteHourAndWeekDay()
        {
            // btAdvanced switches to the advanced page; a step list and a list with a range must
            // come back unchanged.
            Assert.Equal("0 */5 8 1", Edit("0 */5 8 1", c => Ui.Click(c, "btAdvanced")).Entry);
            Assert.Equal("0 0,30 7 1-5", Edit("0 0,30 7 1-5", c => Ui.Click(c, "btAdvanced")).Entry);
            // Every minute is below the lowest step the editor offers, which it takes instead.
            Assert.Equal("0 */2 8 1", Edit("0 */1 8 1", c => Ui.Click(c, "btAdvanced")).Entry);
        }

        [Fact]
        public void ScheduleEditorRelativeGivesADelay()
        {
            // With ckRelative checked, "0 30 1 *" is read as a delay of 1 hour 30 minutes, not as
            // 01:30 of the day.
            CronEntry delay = Edit("0 30 1 *", c => Ui.Get<CheckBox>(c, "ckRelative").Checked = true);

            Assert.True(delay.Relative);
            Assert.Equal(new TimeSpan(1, 30, 0), delay.Next);

            // Checked on the simple page, the box holds on the advanced one too.
            CronEntry switched = Edit("0 30 1 0", c =>
            {
                Ui.Get<CheckBox>(c, "ckRelative").Checked = true;
                Ui.Click(c, "btAdvanced");
            });
            Assert.True(switched.Relative);
            Assert.Equal(new TimeSpan(1, 30, 0), switched.Next);

            // rel marks the entry relative; its fields 0 0 0 10 give seconds, minutes, hours and
            // days, so Next is 10 days.
            Assert.Equal(TimeSpan.FromDays(10), Edit("rel 0 0 0 10", c => Ui.Click(c, "btAdvanced")).Next);
        }
    }

    public class AlarmRunTests : PluginTest
    {
        /// <summary>
        /// Counts the PlayStateChange events that report playing while media is current, for as
        /// long as run lasts; the handler is removed in finally so that no count carries into later
        /// tests, and Interlocked keeps it right should a timed task raise the event from another
        /// thread.
        /// </summary>
        private static int Plays(string media, Action run)
        {
            int plays = 0;
            PlayStateChangeHandler count = state =>
            {
                if (state == (int)WMPPlayState.wmppsPlaying && Host.CurrentMedia == media)
                    Interlocked.Increment(ref plays);
            };
            Host.Core.PlayStateChange += count;
            try { run(); }
            finally { Host.Core.PlayStateChange -= count; }
            return plays;
        }

        [Fact]
        public void AtTimeTaskFiresAtEachOccurrenceOnceUnlessRecurrent()
        {
            // A first activation, so that the timed one arms at once; then two occurrences each,
            // once.mp3 2 and 4 seconds ahead and again.mp3 3 and 5, within the current minute.
            Host.Plugin.SetCore(Host.Core);
            Host.Plugin.SetCore(null);
            // The entries below keep minute and hour fixed, so every occurrence must fall within
            // this minute: at second 51 or earlier the last one, second + 5, is at most 56.
            while (DateTime.Now.Second > 51)
                Thread.Sleep(200);
            DateTime now = DateTime.Now;
            string at = " " + now.Minute + " " + now.Hour + " *";
            Task once = Host.NewTask("attime", "play", false, "once.mp3");
            Task again = Host.NewTask("attime", "play", true, "again.mp3");
            // At second 20, for example, once gets "22,24 m h *" and again "23,25 m h *", so their
            // runs interleave.
            once.EventProperties.Set("event_cron", new CronEntry { Entry = (now.Second + 2) + "," + (now.Second + 4) + at });
            again.EventProperties.Set("event_cron", new CronEntry { Entry = (now.Second + 3) + "," + (now.Second + 5) + at });
            Host.Reset(once, again);

            int played = 0;
            // The two counters nest so that both watch the same run; the core is set inside them,
            // so the timed tasks arm while counting is on.
            int onceCount = Plays("once.mp3", () =>
                played = Plays("again.mp3", () =>
                {
                    Host.Plugin.SetCore(Host.Core);
                    // Seven seconds cover the last occurrence at second + 5 with some margin.
                    Thread.Sleep(7000);
                }));

            // once.mp3, not recurrent, runs at its first occurrence only; again.mp3 runs at both.
            Assert.Equal(1, onceCount);
            Assert.Equal(2, played);
        }

        [Fact]
        public void OnStopTaskFiresWhenPlaybackStopsOnly()
        {
            Host.Reset(Host.NewTask("onstop", "play", false, "wake.mp3"));
            Host.Plugin.SetCore(Host.Core);

            Host.Play("song.mp3");
            Host.Core.controls.stop();
            Assert.Equal("wake.mp3", Host.CurrentMedia);
            // The alarm has started its own media, so the player is playing again rather than
            // stopped.
            Assert.Equal(WMPPlayState.wmppsPlaying, Host.Core.playState);

            // A one-shot task is disarmed after it ran.
            Host.Play("song.mp3");
            Host.Core.controls.stop();
            Assert.Equal("song.mp3", Host.CurrentMedia);
        }

        [Fact]
        public void TaskArmedAgainStillRunsOncePerStop()
        {
            Host.Reset(Host.NewTask("onstop", "play", true, "wake.mp3"));
            Host.Plugin.SetCore(Host.Core);
            // Enable after SetCore arms the task a second time; the count of 1 checks that one
            // stop still starts the alarm only once.
            Singleton<TaskManager>.GetInstance().Enable();

            Assert.Equal(1, Plays("wake.mp3", () =>
            {
                Host.Play("song.mp3");
                Host.Core.controls.stop();
            }));
        }

        [Theory]
        [InlineData("shutdown", "Boot::Shutdown")]
        [InlineData("reboot", "Boot::Reboot")]
        public void PowerActionClosesThePlayerAndLogsTheFailedWindowsCall(string action, string component)
        {
            Host.Reset(Host.NewTask("onstop", action, false));
            Host.Plugin.SetCore(Host.Core);
            Host.Play("song.mp3");

            using (RecordingLog log = new RecordingLog())
            {
                // Stopping runs the power action: the player is closed, so no media is current,
                // and the Windows call behind it is expected to fail and be logged under component
                // with Error.
                Host.Core.controls.stop();

                Assert.Null(Host.CurrentMedia);
                Assert.True(log.Has(component + " Error"));
            }
        }

        [Theory]
        [InlineData(true, WMPPlayState.wmppsPlaying)]
        [InlineData(false, WMPPlayState.wmppsStopped)]
        public void HibernateArmsTheWakeUpAndPlaysAgainWhenAsked(bool recoverAndPlay, WMPPlayState after)
        {
            Task task = Host.NewTask("onstop", "hibernate", false);
            // recoverAndPlay sets both action_recover, which arms a wake-up timer from the
            // relative entry of 30 minutes, and action_forceplay.
            task.ActionProperties.Set("action_recover", new SerializableBoolean(recoverAndPlay));
            task.ActionProperties.Set("action_recovercron", new CronEntry { Entry = "rel 0 30 0 0" });
            task.ActionProperties.Set("action_forceplay", new SerializableBoolean(recoverAndPlay));
            Host.Reset(task);
            Host.Plugin.SetCore(Host.Core);
            Host.Play("song.mp3");

            using (RecordingLog log = new RecordingLog())
            {
                Host.Core.controls.stop();

                Assert.True(log.Has("Boot::Hibernate Error"));
                // SetWakeUpTimer is logged as failing only when recovery is asked for.
                Assert.Equal(recoverAndPlay, log.Has("Boot::SetWakeUpTimer Error"));
                // With force play the song is started again, so the player is playing; without it
                // the stop holds.
                Assert.Equal(after, Host.Core.playState);
                Assert.Equal("song.mp3", Host.CurrentMedia);
            }
        }
    }
}

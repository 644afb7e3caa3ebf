using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Landevik.Common.Data;
using Landevik.Common.Data.Types;
using Landevik.Common.Log;
using Landevik.Common.Log.Interfaces;
using Landevik.Common.Plugins;
using Landevik.WMP.Alarm;
using WMPLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Landevik.Tests
{
    /// <summary>
    /// The one plug-in of the test run, created as the player creates it, with its data folder in
    /// a temporary folder, and the stand-in player core it is given.
    /// </summary>
    public static class Host
    {
        public static readonly UIAlarm Plugin;
        public static readonly WMPCoreClass Core = new WMPCoreClass();

        static Host()
        {
            AbstractDotNetPlugin.PLUGIN_DIRECTORY = Path.Combine(Path.GetTempPath(), "wmp_alarm_tests_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Plugin = new UIAlarm();
        }

        /// <summary>
        /// Makes the test's plug-in the shared one again, inactive, with French strings and an
        /// empty saved task list.
        /// </summary>
        public static void Reset(params Task[] savedTasks)
        {
            if (Plugin.IsEnabled)
                Plugin.SetCore(null);
            Singleton<AbstractDotNetPlugin>.Instance = Plugin;
            Landevik.Common.Resources.LocalizationManager.GetInstance().SetAsDefaultLocalization("fr");
            Landevik.Common.Data.PropertyManager.GetInstance().Properties.Clear();
            Core.close();
            LogManager.SetInstance(LogManager.DEFAULT_KEY, new VoidLog());

            TaskManager tm = new TaskManager();
            foreach (Task t in savedTasks)
                tm.Tasks.Add(t.Properties.Get<string>("id", ""), t);
            tm.SaveAs(TaskManager.TaskListFile);
        }

        public static Task NewTask(string evt, string action, bool recurrent, string media = "")
        {
            Task t = new Task();
            t.Properties.Set("id", Guid.NewGuid().ToString("N"));
            t.Properties.Set("enabled", new SerializableBoolean(true));
            t.EventProperties.Set("event", evt);
            t.EventProperties.Set("event_recurrent", new SerializableBoolean(recurrent));
            t.ActionProperties.Set("action", action);
            t.ActionProperties.Set("action_media", media);
            return t;
        }

        /// <summary>
        /// Starts the player on a media, as its own play button does.
        /// </summary>
        public static void Play(string media)
        {
            Core.currentMedia = Core.newMedia(media);
            Core.controls.play();
        }

        public static string CurrentMedia
        {
            get { return Core.currentMedia == null ? null : Core.currentMedia.sourceURL; }
        }
    }

    /// <summary>
    /// Each test starts from the reset plug-in. The plug-in is created before anything that reads
    /// the static paths built from it is compiled.
    /// </summary>
    public abstract class PluginTest
    {
        protected PluginTest()
        {
            if (Host.Plugin != null)
                Host.Reset();
        }
    }

    /// <summary>
    /// A log that keeps its messages, made the default log while it is in use.
    /// </summary>
    public class RecordingLog : ILog, IDisposable
    {
        public readonly List<string> Lines = new List<string>();

        public RecordingLog()
        {
            LogManager.SetInstance(LogManager.DEFAULT_KEY, this);
        }

        public void Dispose()
        {
            LogManager.SetInstance(LogManager.DEFAULT_KEY, new VoidLog());
        }

        public bool Has(string component)
        {
            lock (Lines)
                return Lines.Exists(l => l.StartsWith(component));
        }

        private void Add(string level, string component, string message)
        {
            lock (Lines)
                Lines.Add(component + " " + level + " " + message);
        }

        public void Start() { }
        public void Stop() { }
        public string GetLog() { return ""; }
        public void SetFatal(string component, string errorMessage) { Add("Fatal", component, errorMessage); }
        public void SetError(string component, string errorMessage) { Add("Error", component, errorMessage); }
        public void SetWarning(string component, string errorMessage) { Add("Warning", component, errorMessage); }
        public void SetInfo(string component, string errorMessage) { Add("Info", component, errorMessage); }
    }

    /// <summary>
    /// Drives modal windows as a user does: each step waits for the newest open window of its
    /// type and acts on it from the window's own message loop.
    /// </summary>
    public static class Ui
    {
        public class Step
        {
            public Type FormType;
            public Action<Form> Act;
        }

        public static Step On<T>(Action<T> act) where T : Form
        {
            return new Step { FormType = typeof(T), Act = f => act((T)f) };
        }

        public static void Drive(Action show, params Step[] steps)
        {
            Queue<Step> queue = new Queue<Step>(steps);
            Exception failure = null;
            Form last = null;
            DateTime deadline = DateTime.Now.AddSeconds(30);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                if (queue.Count == 0)
                    return;
                if (DateTime.Now > deadline)
                {
                    failure = new TimeoutException("No window for " + queue.Peek().FormType.Name);
                    queue.Clear();
                    CloseAll();
                    return;
                }
                Form f = Newest(queue.Peek().FormType);
                if (f == null || f == last)
                    return;
                Step step = queue.Dequeue();
                last = f;
                f.BeginInvoke((MethodInvoker)delegate
                {
                    try { step.Act(f); }
                    catch (Exception e) { failure = e; queue.Clear(); CloseAll(); }
                });
            };
            timer.Start();
            try { show(); }
            finally { timer.Dispose(); }

            if (failure != null)
                throw new Exception("Window step failed", failure);
            Assert.Empty(queue);
        }

        public static Form Newest(Type type)
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form f = Application.OpenForms[i];
                if (f.GetType() == type && f.Visible)
                    return f;
            }
            return null;
        }

        private static void CloseAll()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                Application.OpenForms[i].Close();
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        public static void Click(Control root, string button)
        {
            Get<Button>(root, button).PerformClick();
        }

        public static void ClickLink(Control root, string link)
        {
            LinkLabel label = Get<LinkLabel>(root, link);
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(label, new object[] { new LinkLabelLinkClickedEventArgs(label.Links[0]) });
        }

        /// <summary>
        /// Selects the list entry whose id is given, as the task editor's lists hold them.
        /// </summary>
        public static void Choose(Control root, string list, string id)
        {
            ComboBox box = Get<ComboBox>(root, list);
            for (int i = 0; i < box.Items.Count; i++)
                if (((Pair<string, string>)box.Items[i]).ID == id)
                    box.SelectedIndex = i;
        }

        /// <summary>
        /// Waits until the condition holds, pumping this thread's window messages.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > deadline)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }
    }
}

/*
 * Checks the plug-in as the player and the system see it: activation by SetCore loads and arms
 * saved tasks, deactivation disarms them, and a disabled task is loaded but stays idle. The bridge
 * client started as its own process must open the alarm list in the running plug-in. The installer
 * is run under Mono's installutil and must log its steps, while uninstall removes the player key.
 * A .dbg file beside the dll sets which log lines are written. Processes are started through mono
 * with BASE_DIRECTORY as working directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Landevik.Common.Log;
using Landevik.Common.Plugins;
using Landevik.Common.UI.Windows;
using Landevik.WMP;
using Landevik.WMP.Alarm;
using Microsoft.Win32;
using Xunit;

namespace Landevik.Tests
{
    public class PluginTests : PluginTest
    {
        [Fact]
        public void ActivationLoadsAndArmsSavedTasksAndDeactivationDisarmsThem()
        {
            Host.Reset(Host.NewTask("onstop", "play", true, "wake.mp3"));
            IWMPPluginUI player = Host.Plugin;

            player.SetCore(Host.Core);
            Host.Play("song.mp3");
            Host.Core.controls.stop();
            Assert.Equal("wake.mp3", Host.CurrentMedia);

            // SetCore(null) deactivates the plug-in; the recurrent task must not fire after it.
            player.SetCore(null);
            Host.Play("song.mp3");
            Host.Core.controls.stop();
            Assert.Equal("song.mp3", Host.CurrentMedia);
        }

        [Fact]
        public void DisabledTaskIsLoadedButNotArmed()
        {
            Task disabled = Host.NewTask("onstop", "play", true, "wake.mp3");
            disabled.Properties.Set("enabled", new Landevik.Common.Data.Types.SerializableBoolean(false));
            Host.Reset(disabled);

            Host.Plugin.SetCore(Host.Core);
            Host.Play("song.mp3");
            Host.Core.controls.stop();

            // The task is held by the manager, yet the song stays current after the stop.
            Assert.Single(Singleton<TaskManager>.GetInstance().Tasks);
            Assert.Equal("song.mp3", Host.CurrentMedia);
        }

        [Fact]
        public void BridgeExampleOpensTheAlarmListInThePlayer()
        {
            Host.Plugin.SetCore(Host.Core);

            // The client must exit with 0 after sending show_config; the list then opens in this
            // process and is found as the newest ListConfiguration<Task>.
            Process client = Process.Start(new ProcessStartInfo("mono", "BridgeClient.exe show_config") { UseShellExecute = false, WorkingDirectory = AbstractDotNetPlugin.BASE_DIRECTORY });
            Assert.True(client.WaitForExit(30000));
            Assert.Equal(0, client.ExitCode);

            Assert.True(Ui.WaitFor(() => Ui.Newest(typeof(ListConfiguration<Task>)) != null));
            System.Windows.Forms.Form list = Ui.Newest(typeof(ListConfiguration<Task>));
            // BeginInvoke runs the click on the thread that owns the list's handle.
            list.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate { Ui.Click(list, "btCancel"); });
            Assert.True(Ui.WaitFor(() => Ui.Newest(typeof(ListConfiguration<Task>)) == null));
        }

        [Fact]
        public void InstallerRunsToItsEndAndUninstallRemovesThePlayerKey()
        {
            string key = @"Software\Microsoft\MediaPlayer\UIPlugins\" + typeof(UIAlarm).GUID.ToString("B");
            string dbg = AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_alarm_installer.dbg";
            string log = AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_alarm_installer.log";
            // A level of 15 in the installer's .dbg file makes it log each step, which the asserts
            // read from its log.
            File.WriteAllText(dbg, "15");
            File.Delete(log);
            try
            {
                // installutil is expected to exit with 0 even though its log records a Fatal entry
                // and SearchPath.
                Assert.Equal(0, InstallUtil());
                Assert.Contains("PluginInstall", File.ReadAllText(log));
                Assert.Contains("Fatal", File.ReadAllText(log));
                Assert.Contains("SearchPath", File.ReadAllText(log));
                // The failed registration fails the install, as installutil calls it on Windows.
                Assert.ThrowsAny<Exception>(() => new UIAlarmInstaller().Install(new System.Collections.Hashtable()));

                // Mono's installutil runs Install again for /u, so the uninstall is called as
                // installutil calls it on Windows.
                using (RegistryKey created = Registry.LocalMachine.CreateSubKey(key))
                    created.SetValue("FriendlyName", "x");
                new UIAlarmInstaller().Uninstall(new System.Collections.Hashtable());
                Assert.Null(Registry.LocalMachine.OpenSubKey(key));
            }
            finally
            {
                File.Delete(dbg);
            }
        }

        private static int InstallUtil()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/installutil.exe wmp_alarm.dll") { UseShellExecute = false, WorkingDirectory = AbstractDotNetPlugin.BASE_DIRECTORY, RedirectStandardOutput = true };
            info.EnvironmentVariables["HOME"] = AbstractDotNetPlugin.PLUGIN_DIRECTORY;
            using (Process p = Process.Start(info))
            {
                // Output is drained before waiting, since a full redirected pipe would block the
                // child and WaitForExit with it.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void DebugFileBesideTheDllSetsTheLevelWrittenToTheLog()
        {
            string dbg = AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_alarm.dbg";
            string log = AbstractDotNetPlugin.BASE_DIRECTORY + "wmp_alarm.log";
            try
            {
                File.Delete(log);
                File.WriteAllText(dbg, "15");
                // Each new UIAlarm reads the .dbg file again, so the level changes between the two
                // halves.
                new UIAlarm();
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Test", "info line");
                Assert.Contains("Test > info line", File.ReadAllText(log));

                File.Delete(log);
                // Level 2 keeps error lines and drops info lines.
                File.WriteAllText(dbg, "2");
                new UIAlarm();
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetInfo("Test", "info line");
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Test", "error line");
                string text = File.ReadAllText(log);
                Assert.DoesNotContain("info line", text);
                Assert.Contains("Test > error line", text);
            }
            finally
            {
                File.Delete(dbg);
                // With the .dbg file gone, the level is read again so later tests start from the
                // default.
                LogManager.SetLogLevelFromReferenceFile(dbg);
                new RecordingLog().Dispose();
            }
        }
    }
}

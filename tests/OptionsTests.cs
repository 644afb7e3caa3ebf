/*
 * Drives the plug-in's options dialog, opened through IWMPPluginUI.DisplayPropertyPage, and checks
 * what its pages write: the configuration file, the player's registry key, the chosen language and
 * the About texts. A page is reached by selecting a node of optionTree: 0 is the general page, 1
 * languages and 2 about, as the node titles asserted below show. Tests that change the language
 * restore the shared LocalizationManager or re-read the saved settings, so the French default
 * holds elsewhere.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Landevik.Common.Data;
using Landevik.Common.Data.Types;
using Landevik.Common.Resources;
using Landevik.Common.UI;
using Landevik.Common.UI.Windows;
using Landevik.Common.Win32;
using Landevik.WMP;
using Landevik.WMP.Alarm;
using Microsoft.Win32;
using Xunit;
using Properties = Landevik.Common.Data.PropertyManager;

namespace Landevik.Tests
{
    public class OptionsTests : PluginTest
    {
        private static void ShowOptions(params Ui.Step[] steps)
        {
            // The dialog is opened through the plug-in's player interface, and a zero window
            // handle gives it no owner.
            IWMPPluginUI player = Host.Plugin;
            Ui.Drive(() => player.DisplayPropertyPage(IntPtr.Zero), steps);
        }

        private static void Select(PropertyPage page, int node)
        {
            TreeView tree = Ui.Get<TreeView>(page, "optionTree");
            tree.SelectedNode = tree.Nodes[node];
        }

        [Fact]
        public void ApplyWritesTheConfigurationAndClosingWritesTheNameToThePlayerKey()
        {
            Host.Plugin.SetCore(Host.Core);
            // The key is named after the GUID of UIAlarm in braces; it is deleted along with the
            // property file so the asserts see only what this dialog writes.
            string key = @"Software\Microsoft\MediaPlayer\UIPlugins\" + typeof(UIAlarm).GUID.ToString("B");
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
            File.Delete(Properties.PropertyFile);
            string[] nodes = null;

            ShowOptions(Ui.On<PropertyPage>(page =>
            {
                TreeView tree = Ui.Get<TreeView>(page, "optionTree");
                nodes = new[] { tree.Nodes[0].Text, tree.Nodes[1].Text, tree.Nodes[2].Text };
                Ui.Click(page, "btApply");
            }));

            // The node titles come out in French, the default language.
            Assert.Equal(new[] { "Général", "Langues", "À propos" }, nodes);
            Assert.True(File.Exists(Properties.PropertyFile));
            // FriendlyName and Description are expected under the player key once the dialog has
            // closed.
            Assert.Equal("Alarme - bêta", Win32Registry.GetString(Registry.LocalMachine, key, "FriendlyName"));
            Assert.StartsWith("Lance des tâches", Win32Registry.GetString(Registry.LocalMachine, key, "Description"));
        }

        [Fact]
        public void GeneralPageUncheckingSaveSettingsClearsThemAndItsLinkOpensTheAlarmList()
        {
            Host.Plugin.SetCore(Host.Core);
            // Language is set beside SaveSettings so the test can see it cleared.
            Properties.GetInstance().Properties.Set("Language", "fr");
            Properties.GetInstance().Properties.Set("SaveSettings", new SerializableBoolean(true));
            bool listShown = false;

            ShowOptions(
                Ui.On<PropertyPage>(page =>
                {
                    CheckBox save = Ui.Get<CheckBox>(page, "ckSaveSettings");
                    Assert.True(save.Checked);
                    save.Checked = false;
                    // The link opens the alarm list, answered by the next step; the third step
                    // cancels the options dialog.
                    Ui.ClickLink(page, "lblConfig");
                }),
                Ui.On<ListConfiguration<Task>>(list => { listShown = true; Ui.Click(list, "btCancel"); }),
                Ui.On<PropertyPage>(page => Ui.Click(page, "btCancel")));

            Assert.True(listShown);
            // Unchecking SaveSettings clears every other setting, Language included, and keeps
            // only SaveSettings, now false.
            Assert.Equal(new[] { "SaveSettings" }, new System.Collections.Generic.List<string>(Properties.GetInstance().Properties.Keys).ToArray());
            Assert.False(Properties.GetInstance().Properties.Get<SerializableBoolean>("SaveSettings").Value);
        }

        [Fact]
        public void ChosenLanguageRelabelsTheDialogAndIsAppliedAgainAtTheNextStart()
        {
            string title = null, apply = null;

            ShowOptions(Ui.On<PropertyPage>(page =>
            {
                Select(page, 1);
                ComboBox languages = Ui.Get<ComboBox>(page, "listUILanguage");
                Assert.Equal(new object[] { "English", "Français" }, new System.Collections.ArrayList(languages.Items).ToArray());
                // Index 0 is English, per the list checked above; the tree node and the Apply
                // button are relabelled before Apply is clicked.
                languages.SelectedIndex = 0;
                title = Ui.Get<TreeView>(page, "optionTree").Nodes[1].Text;
                apply = Ui.Get<BitmapButton>(page, "btApply").ButtonizedText;
                Ui.Click(page, "btApply");
            }));

            Assert.Equal("Languages", title);
            Assert.Equal("Apply", apply);

            // The next start reads the saved settings again.
            Properties.SetInstance(null);
            // With the property instance dropped and French set as the default, only the settings
            // file saved by Apply can bring English back in the new UIAlarm.
            LocalizationManager.GetInstance().SetAsDefaultLocalization("fr");
            new UIAlarm();
            Assert.Equal("en", LocalizationManager.GetInstance().CurrentLocale.Code);
            Assert.Equal("Alarm", LocalizationManager.GetInstance().GetString("Alarm_Plugin_Name"));
        }

        [Fact]
        public void LanguageThatCantBeReadKeepsTheOthersInTheirPlace()
        {
            // Registering de with null data makes one language unreadable; choosing English must
            // still store en, so the other entries keep their places in the combo box.
            LocalizationManager.GetInstance().Set("de", null);
            try
            {
                Landevik.Common.UI.Common.LanguageControl control = new Landevik.Common.UI.Common.LanguageControl();
                control.ReloadLanguageList();
                ComboBox languages = Ui.Get<ComboBox>(control, "listUILanguage");
                languages.SelectedIndex = languages.Items.IndexOf("English");

                Assert.Equal("en", Properties.GetInstance().Properties.Get<string>("Language"));
            }
            finally
            {
                // Setting the manager up again under Alarm drops the broken entry for later tests.
                LocalizationManager.SetInstance("Alarm");
            }
        }

        [Fact]
        public void AboutPageShowsLogoNameVersionBuildDateAndTexts()
        {
            Control about = null;

            ShowOptions(Ui.On<PropertyPage>(page =>
            {
                Select(page, 2);
                about = Ui.Get<Control>(page, "AboutControl");
                Ui.Click(page, "btCancel");
            }));

            Assert.Equal("Alarme", Ui.Get<Label>(about, "lblName").Text);
            string version = Ui.Get<Label>(about, "lblVersion").Text;
            Assert.Contains(typeof(UIAlarm).Assembly.GetName().Version.ToString(), version);
            // CompilationDate must return the same value 20 ms later, so it comes from the build
            // rather than the clock; the version label must show it.
            DateTime built = CSharpCompilation.CompilationDate();
            Thread.Sleep(20);
            Assert.Equal(built, CSharpCompilation.CompilationDate());
            Assert.Contains(built.ToString(), version);
            Assert.NotNull(Ui.Get<PictureBox>(about, "picLogo").Image);
            Assert.StartsWith("Alarme pour", Ui.Get<TextBox>(about, "txtAbout").Text);
            Assert.NotEmpty(Ui.Get<TextBox>(about, "txtHistory").Text);
            foreach (string label in new[] { "lblAbout", "lblHistory" })
                Assert.NotEmpty(Ui.Get<Label>(about, label).Text);
        }
    }
}

/*
 * Options page for the alarm plugin that binds a save-settings check box to the shared property
 * collection and opens the configuration window from a link. Settings and texts are loaded when
 * the control is placed in a form, not in Load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Landevik.Common.Data;
using PropertyManager = Landevik.Common.Data.PropertyManager;
using Landevik.Common.Data.Types;
using Landevik.Common.UI.Common;
using Landevik.Common.Resources;

namespace Landevik.WMP.Alarm
{
    public partial class GeneralControl : UserControl
    {
        public GeneralControl()
        {
            InitializeComponent();
            Load += new EventHandler(GeneralControl_Load);
            this.ParentChanged +=new EventHandler(GeneralControl_ParentChanged);
        }

        void GeneralControl_ParentChanged(object sender, EventArgs e)
        {
            // ParentChanged can fire before the control sits in a form; nothing is loaded until
            // one exists.
            if (ParentForm == null)
                return;

            ReloadSettings();
            ReloadStrings();
        }

        private void ReloadStrings()
        {
            ckSaveSettings.Text = LocalizationManager.GetInstance().GetString("Alarm_General_SaveSettings");
            lblConfig.Text = LocalizationManager.GetInstance().GetString("Alarm_General_Config");
            lblConfigDescription.Text = LocalizationManager.GetInstance().GetString("Alarm_General_ConfigDescription");
        }

        private void ReloadSettings()
        {
            // A missing value, or one of another type, reads as the false default. Setting Checked
            // raises CheckedChanged only when it changes the box.
            ckSaveSettings.Checked = PropertyManager.GetInstance().Properties.Get<SerializableBoolean>("SaveSettings", new SerializableBoolean(AlarmDefaultProperties.SaveSettings)).Value;
        }

        private void GeneralControl_Load(object sender, EventArgs e)
        {
        }

        private void ckSaveSettings_CheckedChanged(object sender, EventArgs e)
        {
            // clear properties
            if (!ckSaveSettings.Checked)
            {
                // Keys is copied first because removing from a dictionary while walking its keys
                // throws. Unchecking thus wipes every stored property before SaveSettings false is
                // written back.
                foreach (string k in new List<string>(PropertyManager.GetInstance().Properties.Keys))
                    PropertyManager.GetInstance().Properties.Remove(k);
            }

            PropertyManager.GetInstance().Properties.Set("SaveSettings", new SerializableBoolean(ckSaveSettings.Checked));
        }

        private void lblConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ConfigWindow.Show(null);
        }
    }
}

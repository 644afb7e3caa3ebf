/*
 * Media Player UI plugin exposed to COM that runs alarm tasks. The constructor builds a property
 * page with one general options item. Activation opens a loopback-only TCP remoting channel that
 * serves a WMPBridge singleton, then loads the task list from TaskListFile and enables every task;
 * deactivation disables the tasks and unregisters that channel by name. Showing the property page
 * reapplies locales afterwards, while GetProperty, SetProperty, CreateControl and
 * TranslateAccelerator do nothing or return null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Log = Landevik.Common.Log.LogManager;
using Landevik.Common.Win32;
using System.Collections;
using Landevik.Common.UI;
using Landevik.Common.Plugins;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;

namespace Landevik.WMP.Alarm
{
    [ComVisible(true), ComDefaultInterface(typeof(IWMPPluginUI))]
    [Guid("2861D3A4-CBEE-479e-B5AD-A5D13E7FB8A8")]
    public class UIAlarm : AbstractDotNetWMPUIPlugin
    {
        #region Needed Attributes

        public override string PLUGIN_BASENAME
        {
            get { return "Alarm"; }
        }

        #endregion

        #region Constructor / Destructor
        public UIAlarm()
        {
            PreparePropertyDialog();
        }

        ~UIAlarm()
        {
            Log.GetInstance(Log.DEFAULT_KEY).SetInfo("UIAlarm::<Destructor>", "Destroying plugin");
        }


        #endregion

        #region Private methods

        private void PreparePropertyDialog()
        {
            this.PropertyDialog = new Common.UI.PropertyPage();
            this.PropertyDialog.OptionTreeRoot.AddChild(new Common.UI.PropertyItem("Alarm_Options_General", new GeneralControl()));
        }

        /// <summary>
        /// A remoting-bridge will allow other programs to get information from that dll.
        /// TCP protocol is used
        /// </summary>
        private void StartBridge()
        {
            try
            {
                Log.GetInstance(Log.DEFAULT_KEY).SetInfo("UIAlarm::StartBridge", "Starting...");

                // Persistant channel is required by properties choice
                IDictionary Properties = new Hashtable();
                // OnDeactivation looks the channel up by this name, so the two must match.
                Properties["name"] = "UIAlarmTCPChannel";
                Properties["port"] = WMPBridgeInfo.TCP_PORT;
                // Listening only on the loopback address and rejecting remote requests limits the
                // bridge to programs on this machine.
                Properties["bindTo"] = "127.0.0.1";
                Properties["rejectRemoteRequests"] = true;
                TcpChannel channel = new TcpChannel(Properties, null, new BinaryServerFormatterSinkProvider());
                ChannelServices.RegisterChannel(channel, false);

                // Singleton mode makes one WMPBridge object serve every client call made under
                // BRIDGE_NAME.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(WMPBridge), WMPBridgeInfo.BRIDGE_NAME, WellKnownObjectMode.Singleton);
            }
            catch (Exception ex)
            {
                // A registration failure, such as the port already being taken, is logged, and
                // activation still goes on to load tasks.
                Log.GetInstance(Log.DEFAULT_KEY).SetError("UIAlarm::StartBridge", ex.ToString());
            }
        }

        #endregion

        #region Implements AbstractDotNetWMPUIPlugin

        public override void OnActivation()
        {
            Log.GetInstance(Log.DEFAULT_KEY).SetInfo("UIAlarm::OnActivation", "Activating plugin");
            StartBridge();

            // Load replaces the shared TaskManager, so Enable afterwards runs on the freshly
            // loaded tasks.
            TaskManager.Load(TaskManager.TaskListFile);
            Singleton<TaskManager>.GetInstance().Enable();
        }

        public override void OnDeactivation()
        {
            Log.GetInstance(Log.DEFAULT_KEY).SetInfo("UIAlarm::OnDeactivation", "Deactivating plugin");

            Singleton<TaskManager>.GetInstance().Disable();

            // Frees the bridge's port; the next activation opens it again.
            IChannel channel = ChannelServices.GetChannel("UIAlarmTCPChannel");
            if (channel != null)
                ChannelServices.UnregisterChannel(channel);
        }

        public override void DisplayPropertyPage(IntPtr hwndParent)
        {
            try
            {
                Log.GetInstance(Log.DEFAULT_KEY).SetInfo("UIAlarm::DisplayPropertyPage", "Displaying property page");
                // Win32Window wraps the host's handle so the dialog is owned by the host window.
                this.PropertyDialog.ShowDialog(new Win32Window(hwndParent));

                // Locales are reapplied after the dialog closes, whichever button closed it.
                UIAlarmInstaller.ApplyLocales();
            }
            catch (Exception ex)
            {
                Log.GetInstance(Log.DEFAULT_KEY).SetError("UIAlarm::DisplayPropertyPage", "Can't display property page : " + ex.ToString());
            }
        }
        public override object GetProperty(string pwszName)
        {
            return null;
        }

        public override void SetProperty(string pwszName, ref object pvarProperty)
        {
        }

        public override UserControl CreateControl()
        {
            return null;
        }

        public override void TranslateAccelerator(IntPtr lpmsg)
        {
        }

        #endregion
    }
}

/*
 * A remoting-exposed object that takes string commands. show_config opens the configuration window
 * on a new thread, with at most one window open at a time.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Threading;
using Landevik.WMP.Alarm;
using Landevik.WMP;
using WMPLib;
using Landevik.Common.Win32;

namespace Landevik.WMP.Alarm
{
    public class WMPBridge : MarshalByRefObject, IWMPBridge
    {
        private bool ConfigShown = false;

        public override Object InitializeLifetimeService()
        {
            // A null lease keeps the remoted object alive indefinitely.
            return null;
        }

        public void SendCommand(string cmd, string arg)
        {
            // Commands other than show_config are ignored.
            switch (cmd)
            {
                case "show_config":
                {
                    // The check and the set happen under the lock, so concurrent requests start
                    // only one window thread.
                    lock (this)
                    {
                        if (ConfigShown == true)
                            return;
                        ConfigShown = true;
                    }
                    Thread t = new Thread(new ParameterizedThreadStart(ShowConfig));
                    t.Start();
                    break;
                }
            }
        }

        private void ShowConfig(object arg)
        {
            try
            {
                Landevik.WMP.Alarm.ConfigWindow.Show(new Win32Window(Landevik.WMP.AbstractDotNetWMPPlugin.GetWindowsMediaPlayerHandle()));
            }
            finally
            {
                // Clears the flag when Show returns or throws, allowing the next request through.
                ConfigShown = false;
            }
        }
    }
}

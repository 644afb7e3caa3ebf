/*
 * Base class for Windows Media Player plugins that sets their prefix and finds the player's main
 * window. The search walks the top-level windows and caches the first match in a static field for
 * later calls.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using Landevik.Common.Plugins;
using Landevik.Common.Win32;

namespace Landevik.WMP
{
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class AbstractDotNetWMPPlugin : AbstractDotNetPlugin
    {
        public override string PLUGIN_PREFIX { get { return "wmp_"; } }

        private static int WMPMainHandle = 0;

        public static int GetWindowsMediaPlayerHandle()
        {
            try
            {
                // 0 means not yet found, so the search runs again on each call until it succeeds;
                // after that the cached handle is returned.
                if (WMPMainHandle > 0)
                    return WMPMainHandle;

                int wnd = Win32Window.GetTopWindow(Win32Window.GetDesktopWindow());
                StringBuilder title = new StringBuilder(32);
                string titlePart = "Windows Media";

                StringBuilder windowClass = new StringBuilder(32);
                string classPrefix = "WMPlayerApp";

                do
                {
                    // Only the first 31 characters of a title fit the 32-character buffer, so the
                    // match sees just that much.
                    Win32Window.GetWindowText(wnd, title, 32);
                    if (title.ToString().Contains(titlePart))
                    {
                        Win32Window.RealGetWindowClass(wnd, windowClass, 32);
                        if (windowClass.ToString().StartsWith(classPrefix))
                        {
                            WMPMainHandle = wnd;
                            return WMPMainHandle;
                        }
                    }
                    // Flag 2 asks for the next window in Z order; 0 after the last one ends the
                    // loop.
                    wnd = Win32Window.GetWindow(wnd, 2);
                }
                while (wnd != 0);

                return 0;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reports 0, as "not found" does.
                Landevik.Common.Log.LogManager.GetInstance(Landevik.Common.Log.LogManager.DEFAULT_KEY).SetWarning("AbstractDotNetWMPPlugin::GetWindowsMediaPlayerHandle", ex.ToString());
                return 0;
            }
        }
    }
}

// Stand-in for the player (Windows Media Player), which can't run here. It does the player's part
// and no more: it creates the plug-in, uses it only through IWMPPluginUI with a WMPCoreClass from
// stubs/WMPLib, and offers the player's own buttons as typed commands.
using System;
using Landevik.WMP;
using Landevik.WMP.Alarm;
using WMPLib;

namespace WMPHost
{
    public class Program
    {
        [STAThread]
        public static void Main()
        {
            WMPCoreClass core = new WMPCoreClass();
            core.PlayStateChange += delegate(int state)
            {
                Console.WriteLine("[player] " + (WMPPlayState)state + (core.currentMedia == null ? "" : " " + core.currentMedia.sourceURL));
            };

            IWMPPluginUI plugin = new UIAlarm();
            plugin.SetCore(core);
            plugin.Create(IntPtr.Zero);

            Console.WriteLine("Commands: properties, play <file>, stop, quit");
            string line;
            Console.Write("> ");
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                    break;
                if (line == "properties")
                    plugin.DisplayPropertyPage(IntPtr.Zero);
                else if (line == "stop")
                    core.controls.stop();
                else if (line.StartsWith("play "))
                {
                    core.currentMedia = core.newMedia(line.Substring(5).Trim());
                    core.controls.play();
                }
                else if (line.Length > 0)
                    Console.WriteLine("Unknown command: " + line);
                Console.Write("> ");
            }

            plugin.SetCore(null);
            plugin.Destroy();
        }
    }
}

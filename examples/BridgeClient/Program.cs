// Sends a command to the alarm plug-in inside the running player, over its TCP remoting bridge.
// Usage: BridgeClient.exe <command> [argument], e.g. "show_config" opens the alarm list.
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Landevik.WMP.Alarm;

namespace BridgeClient
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: BridgeClient.exe <command> [argument]");
                return 1;
            }

            ChannelServices.RegisterChannel(new TcpClientChannel(), false);
            IWMPBridge bridge = (IWMPBridge)Activator.GetObject(typeof(IWMPBridge), "tcp://localhost:" + WMPBridgeInfo.TCP_PORT + "/" + WMPBridgeInfo.BRIDGE_NAME);
            bridge.SendCommand(args[0], args.Length > 1 ? args[1] : "");
            return 0;
        }
    }
}

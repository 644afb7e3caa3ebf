/*
 * Constants naming the bridge and giving its TCP port.
 */
namespace Landevik.WMP.Alarm
{
    public class WMPBridgeInfo
    {
        public const string BRIDGE_NAME = "WMPAlarm_v1";
        public const int TCP_PORT = 7021;
    }
}

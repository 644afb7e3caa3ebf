/*
 * Fallback values for alarm settings; both saving and the alarm are off.
 */
namespace Landevik.WMP.Alarm
{
    public class AlarmDefaultProperties
    {
        public const bool SaveSettings = false;
        public const bool EnableAlarm = false;
    }
}

using Landevik.Common.Data;
using WMPLib;

namespace Landevik.WMP.Alarm.Events
{
    /// <summary>
    /// Event that ticks when the player's playback becomes stopped.
    /// </summary>
    public class OnStopEvent : AEvent
    {
        private WMPCore core;

        public override void SetProperties(SerializableXMLDictionary<string, object> props)
        {
        }

        public override void Enable()
        {
            // Drops any earlier subscription first, so the event ticks once per stop.
            Disable();

            core = AbstractDotNetWMPUIPlugin.GetInstance().WMPCore;
            core.PlayStateChange += OnPlayStateChange;
        }

        public override void Disable()
        {
            if (core == null)
                return;

            core.PlayStateChange -= OnPlayStateChange;
            core = null;
        }

        private void OnPlayStateChange(int NewState)
        {
            if (NewState == (int)WMPPlayState.wmppsStopped)
                Tick();
        }
    }
}

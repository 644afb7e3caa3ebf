/*
 * An AEvent that ignores its properties and does nothing when enabled or disabled.
 */
using Landevik.Common.Data;

namespace Landevik.WMP.Alarm.Events
{
    public class NothingEvent : AEvent
    {
        public override void SetProperties(SerializableXMLDictionary<string, object> props)
        {

        }

        public override void Enable()
        {
        }

        public override void Disable()
        {
        }
    }
}

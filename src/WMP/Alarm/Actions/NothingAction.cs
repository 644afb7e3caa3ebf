/*
 * An alarm action that does nothing: starting it and giving it properties have no effect.
 */
using Landevik.Common.Data;

namespace Landevik.WMP.Alarm.Actions
{
    public class NothingAction : AAction
    {
        public override void Start()
        {
        }

        public override void SetProperties(SerializableXMLDictionary<string, object> props)
        {
        }
    }
}

using Landevik.Common.Data;

namespace Landevik.WMP.Alarm.Actions
{
    /// <summary>
    /// Base class for what a task does when its event ticks.
    /// </summary>
    public abstract class AAction
    {
        public abstract void SetProperties(SerializableXMLDictionary<string, object> props);

        public abstract void Start();
    }
}

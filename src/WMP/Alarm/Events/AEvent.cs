/*
 * Base for alarm events: subclasses load settings from a dictionary, are switched on and off, and
 * call Tick, which raises OnTick with null arguments.
 */
using System;
using Landevik.Common.Data;

namespace Landevik.WMP.Alarm.Events {
    public abstract class AEvent {
        public abstract void SetProperties(SerializableXMLDictionary<string, object> props);

        public abstract void Enable();
        public abstract void Disable();

        public event EventHandler OnTick;
        protected void Tick() {
            if(OnTick != null)
                OnTick(null, null);
        }
    }
}

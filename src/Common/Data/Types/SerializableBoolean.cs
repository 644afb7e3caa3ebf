/*
 * Wraps a bool in a class so it can be kept as an object in the XML property dictionary; the
 * parameterless constructor is there for XmlSerializer.
 */
using System;
using System.Xml.Serialization;

namespace Landevik.Common.Data.Types
{
    [Serializable]
    [XmlRoot("Boolean", IsNullable = false)]
    public class SerializableBoolean
    {
        private bool val;

        [XmlElement("value")]
        public bool Value
        {
            get { return val; }
            set { val = value; }
        }

        public SerializableBoolean(bool _v)
        {
            val = _v;
        }

        public SerializableBoolean()
        {

        }

        ~SerializableBoolean()
        { }

        public override string ToString()
        {
            // Lowercase, unlike bool.ToString.
            return val ? "true" : "false";
        }
    }
}

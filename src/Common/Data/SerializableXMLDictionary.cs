using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Security.Permissions;

namespace Landevik.Common.Data
{
    /// <summary>
    /// Dictionary written as item/key/value elements. Each value records its runtime type name, so
    /// values of mixed types can be read back.
    /// </summary>
    [Serializable]
    public class SerializableXMLDictionary<K, V> : Dictionary<K, V>, IXmlSerializable
    {

        #region Needed metadata

        private const string NS = "http://xml.vendor.example/serialization";

        private string _ClassFilter;

        public string ClassFilter
        {
            get { return _ClassFilter; }
            set { _ClassFilter = value; }
        }

        #endregion

        #region Utility Methods

        public SerializableXMLDictionary() { }

        /// <summary>
        /// Replaces an existing value, where Add would throw.
        /// </summary>
        public void Set(K key, V val)
        {
            // Overwrite if it already exists
            if (base.ContainsKey(key))
                base.Remove(key);
            base.Add(key, val);
        }

        public V Get(K key, V def)
        {
            return this.Get<V>(key, def);
        }

        // * if key exists, returns data ; 
        // * otherwise returns a default value of T (a new instance for reference types).
        public T Get<T>(K key)
            where T : new()
        {
            T def;

            // Value types get their default, such as 0. Reference types get a new instance from
            // the parameterless constructor.
            if(default(T) != null)
                def = default(T);
            else
                def = Activator.CreateInstance<T>();

            return this.Get<T>(key, def);
        }

        // Same as above but with a default provided by user, without the need of make a new instance for T
        public T Get<T>(K key, T def)
        {
            if (!ContainsKey(key))
                return def;
            // The cast goes through object, so a stored value of another type throws
            // InvalidCastException. For example, a boxed int read as long throws.
            return (T)(object)base[key];
        }

        #endregion

        #region IXmlSerializable members

        void IXmlSerializable.WriteXml(XmlWriter w)
        {
            XmlSerializer serKey = new XmlSerializer(typeof(K));
            XmlSerializer serVal = null;
            V val;

            foreach (K key in base.Keys)
            {
                try
                {
                    // A null value makes GetType throw, so that entry is silently left out of the
                    // output.
                    val = base[key];

                    // don't continue if ClassFilter is set to something and if object's class name doesn't match with it
                    if (ClassFilter != null && ! ClassFilter.Equals(val.GetType().FullName, StringComparison.InvariantCultureIgnoreCase)) continue;

                    // A value that can't be serialized is skipped before its item is opened
                    serVal = new XmlSerializer(val.GetType());
                    w.WriteStartElement("item");

                    // Write key
                    w.WriteStartElement("key");
                    serKey.Serialize(w, key);
                    w.WriteEndElement();

                    // Write value
                    w.WriteStartElement("value");
                    // The "class" attribute must stay the first attribute, because ReadXml reads
                    // it by index 0.
                    w.WriteAttributeString("class", val.GetType().FullName);
                    serVal.Serialize(w, val);
                    w.WriteEndElement();

                    w.WriteEndElement();
                }
                catch
                {
                }
            }
        }

        void IXmlSerializable.ReadXml(XmlReader r)
        {
            string type = null;
            XmlSerializer serKey = new XmlSerializer(typeof(K));
            XmlSerializer serVal = null;

            // An empty element means an empty dictionary. Reading consumes it.
            if (r.IsEmptyElement)
            {
                r.Read();
                return;
            }

            // Items are read until the end tag matching the wrapping element's name.
            string startElement = r.Name;

            r.Read();

            while(! (r.NodeType == XmlNodeType.EndElement && (startElement.Equals(r.Name))) ) {

                try
                {
                    r.ReadStartElement("item");

                    // Getting key
                    r.ReadStartElement("key");
                    K key = (K)serKey.Deserialize(r);
                    r.ReadEndElement();

                    try
                    {
                        // Getting value
                        type = r.GetAttribute(0);
                        r.ReadStartElement("value");
                        // The class is looked for in every loaded assembly, not only in this one
                        serVal = new XmlSerializer(System.Type.GetType(type) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).First(t => t != null));
                        V val = (V)serVal.Deserialize(r);
                        r.ReadEndElement();

                        // Finally adding
                        base.Add(key, val);
                    }
                    catch (Exception)
                    {
                    }

                    // Closes item
                    r.ReadEndElement();
                    r.MoveToContent();
                }
                catch (Exception)
                {
                    // Steps past the unreadable node, so the loop goes on to the next item
                    r.Skip();
                }
            }
            r.ReadEndElement();
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }


        #endregion


        /// <summary>
        /// stop is a count, not an end index. With 5 keys, start 3 and stop 4, stop is clamped to 2
        /// and the keys at positions 3 and 4 are removed.
        /// </summary>
        public void RemoveRange(int start, int stop)
        {
            if (start + stop > Keys.Count)
                stop = Keys.Count - start;

            // The keys are copied first, because removing entries while enumerating Keys would
            // invalidate the enumeration.
            var rmList = new K[Keys.Count];
            Keys.CopyTo(rmList, 0);

            for (var i = 0; i < stop; i++)
                Remove(rmList[start + i]);
        }
    }
}

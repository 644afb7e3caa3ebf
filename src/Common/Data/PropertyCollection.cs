/*
 * Stores named settings of any type in an XML-serializable dictionary, with typed getters that
 * fall back to a default. Set logs every write through the default log. Keys is a live view of the
 * dictionary's keys, so callers that remove entries while walking it must copy it first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Landevik.Common.Data
{
    [Serializable]
    [XmlRoot("collection", IsNullable = false)]
    public class PropertyCollection 
    {
        private SerializableXMLDictionary<string, Object> props;

        [XmlElement("collection")]
        public SerializableXMLDictionary<string, object> Collection
        {
            get { return props; }
            set { props = value; }
        }

        [XmlIgnore()]
        public Dictionary<string, object>.KeyCollection Keys
        {
            get { return props.Keys; }
        }

        public PropertyCollection()
        {
            props = new SerializableXMLDictionary<string, object>();
        }

        ~PropertyCollection()
        {
        }

        public void Set<T>(string key, T obj) 
        {
            Set(key, obj, true);
        }

        public void Set<T>(string key, T obj, bool replace)
        {
            // With replace false, an existing key keeps its value and nothing is logged.
            if (props.ContainsKey(key))
                if (replace) props.Remove(key);
                else return;

            props.Add(key, obj);

            Common.Log.LogManager.GetInstance(Common.Log.LogManager.DEFAULT_KEY).SetInfo("PropertyCollection::Set<" + typeof(T) + ">", "Setting key " + key + " with value '" + obj + "'");
        }
 
        public void Remove(string key)
        {
            if (props.ContainsKey(key))
                props.Remove(key);
        }

        public T Get<T>(string key) where T : class
        {
            // Reference types only, so null can stand as the default.
            return Get<T>(key, null);
        }

        public T Get<T>(string key, T def)
        {
            try
            {
                if (props.ContainsKey(key))
                    return (T)props[key];
            }
            catch (Exception) { }

            return def;
        }

        public void Clear()
        {
            props.Clear();
        }
    }
}

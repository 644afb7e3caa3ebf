using System.IO;
using System.Xml.Serialization;

namespace Landevik.Common.Data
{
    /// <summary>
    /// Writes and reads an object as an XML file. Failures propagate to the caller.
    /// </summary>
    public class XMLObjectSerializer<T>
    {
        public static void SerializeObject(T obj, string fileName)
        {
            Plugins.AbstractDotNetPlugin.CheckPath(Path.GetDirectoryName(Path.GetFullPath(fileName)));
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
        }

        public static T DeserializeObject(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}

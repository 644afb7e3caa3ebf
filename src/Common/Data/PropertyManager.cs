/*
 * Keeps one shared settings object that the XML serializer writes as a configuration element
 * holding a properties element. GetInstance loads it lazily from PropertyFile on first use, and
 * SetInstance replaces it outright. SaveAs can pass a class filter to the collection for the
 * duration of the write, and Load always returns a manager, an empty one when the file is missing
 * or unreadable.
 */
using System;
using System.Xml.Serialization;
using Landevik.Common.Data;
using Landevik.Common.Log;

namespace Landevik.Common.Data
{
    [Serializable]
    [XmlRoot(ElementName = "configuration", IsNullable=false)]
    public class PropertyManager
    {
        protected PropertyCollection props = new PropertyCollection();

        [XmlElement("properties")]
        public PropertyCollection Properties
        {
            get
            {
                return props;
            }
            set
            {
                props = value;
            }
        }

        public static PropertyManager GetInstance()
        {
            if (Instance == null)
            {
                Instance = Load(PropertyFile);
                if (Instance == null)
                    Instance = new PropertyManager();
            }
            return Instance;
        }

        public static void SetInstance(PropertyManager prop)
        {
            Instance = prop;
        }

        #region Xml singleton
        /// <summary>
        /// Built once when the class is first used, from the plugin directory, prefix and
        /// lower-cased basename: a basename "Alarm" ends the path in "alarm_configuration.xml".
        /// </summary>
        public static string PropertyFile = Plugins.AbstractDotNetPlugin.PLUGIN_DIRECTORY + Plugins.Singleton<Plugins.AbstractDotNetPlugin>.GetInstance().PLUGIN_PREFIX + Plugins.Singleton<Plugins.AbstractDotNetPlugin>.GetInstance().PLUGIN_BASENAME.ToLower() + "_configuration.xml";
        private static PropertyManager Instance = null;

        /// <summary>
        /// Protected, so outside code gets instances only through GetInstance, Load or SetInstance.
        /// </summary>
        protected PropertyManager() { }
        ~PropertyManager() { }

        public void SaveAs(String FileName, String ClassFilter)
        {
            try
            {
                Properties.Collection.ClassFilter = ClassFilter;
                XMLObjectSerializer<PropertyManager>.SerializeObject(this, FileName);
                Properties.Collection.ClassFilter = null;
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("PropertyManager::SaveAs(" + FileName + ", " + ClassFilter + ")", ex.ToString());
            }
        }

        public void SaveAs(String FileName)
        {
            SaveAs(FileName, null);
        }

        public static PropertyManager Load(String FileName)
        {
            PropertyManager pm = null;
            try
            {
                pm = XMLObjectSerializer<PropertyManager>.DeserializeObject(FileName);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("PropertyManager::Load(" + FileName + ")", ex.ToString());
            }

            if (pm == null)
                pm = new PropertyManager();

            return pm;
        }
        #endregion
    }
}

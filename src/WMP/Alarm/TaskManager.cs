/*
 * Manages named Task objects as one shared XML-backed instance whose saved form lists only the
 * task names. Each task is stored separately as TaskFolder/<name>.xml: setting TaskList, as
 * deserialization does, loads those files into the dictionary, and SaveAs writes the name list and
 * then every task file. Load swaps in a new shared instance, and Enable and Disable forward to
 * every task.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Landevik.Common.Data;
using Landevik.Common.Plugins;
using Landevik.Common.Log;

namespace Landevik.WMP.Alarm
{
    [XmlRoot(ElementName = "configuration", IsNullable=false)]
    public class TaskManager : Singleton<TaskManager>
    { 
        private SerializableXMLDictionary<String, Task> tasks;

        [XmlIgnore]
        public SerializableXMLDictionary<String, Task> Tasks
        {
            get { return tasks; }
            set { tasks = value; }
        }
        
        [XmlElement("tasklist")]        
        public String[] TaskList
        {
            get
            {
                // Keys are copied in the dictionary's enumeration order, which becomes the order
                // of names in the saved list.
                String[] ary = new String[tasks.Keys.Count];
                tasks.Keys.CopyTo(ary, 0);
                return ary;
            }
            set
            {
                // Assigning a name list loads each task file and adds it to the tasks already held
                // rather than replacing them.
                LoadAllTasks(value);
            }
        }

        public static String TaskFolder = AbstractDotNetPlugin.PLUGIN_DIRECTORY + "tasks" + Path.DirectorySeparatorChar;
        public static String TaskListFile = AbstractDotNetPlugin.PLUGIN_DIRECTORY + Singleton<AbstractDotNetPlugin>.GetInstance().PLUGIN_PREFIX + Singleton<AbstractDotNetPlugin>.GetInstance().PLUGIN_BASENAME.ToLower() + "_tasks.xml";

        #region Flat file stuff

        public void SaveAs(String FileName)
        {
            try
            {
                XMLObjectSerializer<TaskManager>.SerializeObject(this, FileName);
                SaveAllTasks();
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("TaskManager::SaveAs(" + FileName + ")", ex.ToString());
            }
        }

        public static void Load(String FileName)
        {
            TaskManager tm = null;
            try
            {
                tm = XMLObjectSerializer<TaskManager>.DeserializeObject(FileName);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("TaskManager::Load(" + FileName + ")", ex.ToString());
            }

            if (tm == null)
                tm = new TaskManager();

            // The shared instance is replaced even when loading failed, with an empty manager in
            // that case.
            Instance = tm;
        }

        #endregion

        #region Xml singleton

        public TaskManager()
        {
            tasks = new SerializableXMLDictionary<String, Task>();
        }

        ~TaskManager()
        {
        }

        #endregion

        #region Task Management

        private void LoadAllTasks(String[] alltasks)
        {
            if (alltasks == null)
                return;

            AbstractDotNetPlugin.CheckPath(TaskFolder);

            int len = alltasks.Length;
            for (int i = 0; i < len; i++)
            {
                try
                {
                    // A failed Task.Load or a repeated name makes this line throw, and only that
                    // entry is skipped.
                    tasks.Add(alltasks[i], Task.Load(TaskFolder + alltasks[i] + ".xml"));
                }
                catch
                {
                }
            }
        }

        private void SaveAllTasks()
        {
            foreach (KeyValuePair<String, Task> tsk in tasks)
            {
                // Exceptions are not caught here; SaveAs logs them.
                tsk.Value.SaveAs(TaskFolder + tsk.Key + ".xml");
            }
        }

        public void Enable()
        {
            foreach (KeyValuePair<String, Task> tsk in tasks)
            {
                tsk.Value.Enable();
            }
        }

        public void Disable()
        {
            foreach (KeyValuePair<String, Task> tsk in tasks)
            {
                tsk.Value.Disable();
            }
        }

        #endregion
    }
}

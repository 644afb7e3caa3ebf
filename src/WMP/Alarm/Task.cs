using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Landevik.Common.Log;
using Landevik.Common.Data;
using Landevik.Common.Data.Types;
using Landevik.Common.Data.Cron;
using Landevik.WMP.Alarm.Events;
using Landevik.WMP.Alarm.Actions;
using System.Reflection;

namespace Landevik.WMP.Alarm
{
	/// <summary>
	/// A task is a scheduled action that will be invoked when the specified
	/// tick-task is invoked by the event.
	/// </summary>
	[XmlRoot(ElementName = "task", IsNullable=false)]
    public class Task
	{
		#region Serialization
		/// <summary>
		/// Gets all serialization properties
		/// </summary>
		[XmlElement("properties")]
		public SerializableXMLDictionary<string, Object> FullProperties
		{
			// Builds a new merged copy on every get. Edits to the returned dictionary do not reach
			// the task; assign through the setter instead.
			get
			{
				SerializableXMLDictionary<string, Object> properties = new SerializableXMLDictionary<string,Object>();
				foreach (KeyValuePair<string, Object> pair in this.properties)
					properties.Add(pair.Key, pair.Value);
				foreach (KeyValuePair<string, Object> pair in this.eventproperties)
					properties.Add(pair.Key, pair.Value);
				foreach (KeyValuePair<string, Object> pair in this.actionproperties)
					properties.Add(pair.Key, pair.Value);
				return properties;
			}
			set
			{
				// The setter replaces all three sets. A default key that is missing from the
				// stored file is absent afterwards, not restored.
				properties.Clear();
				eventproperties.Clear();
				actionproperties.Clear();
				foreach (KeyValuePair<string, Object> pair in value)
				{
					// The key prefix decides the bucket. Every event and action key must start
					// with "event" or "action", and a base key must not. For example, a base key
					// named "eventual" would be filed with the event properties.
					if (pair.Key.StartsWith("event"))
					{
						eventproperties.Add(pair.Key, pair.Value);
					}
					else if (pair.Key.StartsWith("action"))
					{
						actionproperties.Add(pair.Key, pair.Value);
					}
					else
					{
						properties.Add(pair.Key, pair.Value);
					}
				}
			}
		}
		/// <summary>
		/// Gets or sets basical properties of task.
		/// </summary>
		[XmlIgnore]
		public SerializableXMLDictionary<string, Object> Properties
		{
			set
			{
				this.properties = value;
			}
			get
			{
				return this.properties;
			}
		}
		/// <summary>
		/// Gets or sets extension properties for the event thrower.
		/// </summary>
		[XmlIgnore]
		public SerializableXMLDictionary<string, Object> EventProperties
		{
			set
			{
				this.eventproperties = value;
			}
			get
			{
				return this.eventproperties;
			}
		}
		/// <summary>
		/// Gets or sets extension properties for the task action.
		/// </summary>
		[XmlIgnore]
		public SerializableXMLDictionary<string, Object> ActionProperties
		{
			set
			{
				this.actionproperties = value;
			}
			get
			{
				return this.actionproperties;
			}
		}
		#endregion

		#region Private
		SerializableXMLDictionary<string, Object> properties = new SerializableXMLDictionary<string, Object>();
		SerializableXMLDictionary<string, Object> eventproperties = new SerializableXMLDictionary<string, Object>();
		SerializableXMLDictionary<string, Object> actionproperties = new SerializableXMLDictionary<string, Object>();
		/// <summary>
		/// Runtime switch set by Enable and Disable, separate from the persisted "enabled"
		/// property. Both must be true for SetTrigger to attach the handler.
		/// </summary>
		bool       enabled                = true;
		EventHandler OnEventHandler       = null;
		AEvent evt = null;
		AAction action = null;
		#endregion

		#region Save and Deserialize
		/// <summary>
		/// Serializes the task to the given file.
		/// </summary>
		public void SaveAs(String FileName)
		{
			try
			{
				Landevik.Common.Data.XMLObjectSerializer<Task>.SerializeObject(this, FileName);
			}
			catch (Exception ex)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Task::SaveAs("+FileName+")", ex.ToString());
			}
		}
		/// <summary>
		/// Deserializes a task file for a Task object.
		/// </summary>
        public static Task Load(String FileName)
		{
			// Load never returns null. A missing or unreadable file is logged, and a task with
			// default settings is returned.
			Task task = null;
			try
			{
				task = Landevik.Common.Data.XMLObjectSerializer<Task>.DeserializeObject(FileName);
			}
			catch (Exception ex)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Task::Load("+FileName+")", ex.ToString());
			}
			// Load default settings if the property file has been wronged
			if (task == null)
			{
                task = new Task();
			}
			return task;
		}
		#endregion
		#region Constructor
        public Task()
		{
			OnEventHandler = OnEvent;
			LoadDefaultSettings();
		}
		#endregion

		#region LoadDefaultSettings Method
		/// <summary>
		/// Load the default settings of the task object.
		/// </summary>
		private void LoadDefaultSettings()
		{
			properties.Clear();
			actionproperties.Clear();
			eventproperties.Clear();
			// The id is the creation time in ticks, so two tasks created in the same tick share an
			// id.
			properties.Add("id", DateTime.Now.Ticks.ToString());
			properties.Add("name", "<no name>");
			// A new task starts disabled, with "nothing" as both event and action.
			properties.Add("enabled", new SerializableBoolean(false));
			eventproperties.Add("event", "nothing");
			eventproperties.Add("event_recurrent", new SerializableBoolean(false));
			eventproperties.Add("event_cron", new CronEntry());
			actionproperties.Add("action", "nothing");
			actionproperties.Add("action_forceplay", new SerializableBoolean(false));
			actionproperties.Add("action_media", "");
			actionproperties.Add("action_recover", new SerializableBoolean(false));
			actionproperties.Add("action_recovercron", new CronEntry());
		}
		#endregion
		#region Update Method
		public void Update()
		{
			try
			{
				// The old event is disabled before it is replaced, so it stops ticking.
				if (evt != null)
					evt.Disable();
				// The type is found by name, ignoring case: an "event" value of "X" loads
				// Landevik.WMP.Alarm.Events.XEvent. An unknown name yields null, the next call
				// throws, and the catch below logs the exception, so SetTrigger is not reached.
				evt = (AEvent)Assembly.GetExecutingAssembly().CreateInstance("Landevik.WMP.Alarm.Events." + this.EventProperties.Get<string>("event", "nothing") + "Event", true);
				evt.SetProperties(eventproperties);
				action = (AAction)Assembly.GetExecutingAssembly().CreateInstance("Landevik.WMP.Alarm.Actions." + this.ActionProperties.Get<string>("action", "nothing") + "Action", true);
				action.SetProperties(actionproperties);
				SetTrigger();
			}
			catch (Exception ex)
			{
				LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError("Task::Update", ex.ToString());
			}
		}
		#endregion
		#region SetTrigger
		/// <summary>
		/// Sets the event trigger to this class
		/// </summary>
		private void SetTrigger()
		{
			// Check if enabled
			if (!this.enabled)
				return;
			if (!this.properties.Get<SerializableBoolean>("enabled", new SerializableBoolean(false)).Value)
				return;
            // With no event yet, Update builds one and calls back into this method. If Update
            // fails, evt stays null and nothing retries.
            if (evt == null)
            {
                Update();
                return;
            }
			evt.Enable();
			// Dropped first, so a task enabled again still runs once per tick.
			evt.OnTick -= OnEventHandler;
			evt.OnTick += OnEventHandler;
		}
		/// <summary>
		/// Resets the event trigger to reinvoke the SetTrigger() method.
		/// </summary>
		public void Enable()
		{
			enabled = true;
			SetTrigger();
		}
		public void Disable()
		{
			enabled = false;
            if (evt == null)
                return;
			evt.Disable();
			evt.OnTick -= new EventHandler(OnEvent);
		}
		#endregion
		#region OnEvent Method
		/// <summary>
		/// Gets called on event.
		/// </summary>
		/// <returns>void</returns>
		private void OnEvent(Object sender, EventArgs e)
		{
			// Check the status of event declenchement
			if (this.properties.Get<SerializableBoolean>("enabled").Value == false)
			{
				// The persisted flag is checked again at every tick, so clearing it silences a
				// task that is still subscribed.
				return;
			}
			// If no action, do nothing.
			if (action == null)
			{
				return;
			}
			// Action is ready and can start
			action.Start();
			// Disable if the event is not recurrent
			if (eventproperties.Get<SerializableBoolean>("event_recurrent").Value == false)
			{
				// A one-shot event detaches after its first run. The task stays off until Enable
				// is called.
				Disable();
			}
		}
		#endregion
		#region ToString Method
		/// <summary>
		/// Gets the name of task
		/// </summary>
		/// <returns>the name of task</returns>
		public override string ToString()
		{
            return properties.Get<String>("name", "<no name>");
		}
		#endregion
	}
}

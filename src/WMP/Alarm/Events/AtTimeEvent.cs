using System;

using Landevik.Common.Data;
using Landevik.Common.Data.Cron;

namespace Landevik.WMP.Alarm.Events
{
	/// <summary>
	/// Event that ticks at each occurrence of the "event_cron" schedule.
	/// </summary>
	public class AtTimeEvent : AEvent
	{
		CronEntry tickat;

		public override void SetProperties(SerializableXMLDictionary<string, object> props)
		{
			tickat = props.Get<CronEntry>("event_cron");
		}

		#region Timing

		System.Threading.Timer timer;

		public override void Enable()
		{
			// Drops any existing timer first, so only one timer is ever armed.
			Disable();

			timer = new System.Threading.Timer(new System.Threading.TimerCallback(OnTimeOut), null, tickat.Next, new TimeSpan(-1));
		}

		public override void Disable()
		{
			if (timer == null)
				return;

			timer.Dispose();
			timer = null;
		}

		/// <summary>
		/// Re-arms after Tick, taking the next occurrence from the schedule, unless a handler
		/// disabled the event during Tick.
		/// </summary>
		private void OnTimeOut(object sender)
		{
			Tick();
			if (timer != null)
				Enable();
		}

		#endregion
	}
}

/*
 * Alarm action that closes the player core and then calls the reboot helper; it ignores any
 * supplied properties.
 */
using Landevik.Common.Win32;
using Landevik.Common.Data;
using Landevik.WMP;

namespace Landevik.WMP.Alarm.Actions
{
	public class RebootAction : AAction
	{
		public override void SetProperties (SerializableXMLDictionary<string, object> props)
		{
			
		}

		public override void Start ()
		{
			UIAlarm.GetInstance().WMPCore.close();
			Landevik.Common.Win32.Boot.Reboot();
		}
	}
}

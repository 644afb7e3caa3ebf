using Landevik.Common.Data;
using Landevik.Common.Data.Types;
using Landevik.Common.Win32;

namespace Landevik.WMP.Alarm.Actions
{
    /// <summary>
    /// Hibernates the computer, optionally waking it at the recovery schedule and playing again
    /// once it is back.
    /// </summary>
    public class HibernateAction : AAction
    {
        private bool recover;
        private CronEntry recoverCron;
        private bool forcePlay;

        public override void SetProperties(SerializableXMLDictionary<string, object> props)
        {
            recover = props.Get<SerializableBoolean>("action_recover").Value;
            recoverCron = props.Get<CronEntry>("action_recovercron");
            forcePlay = props.Get<SerializableBoolean>("action_forceplay").Value;
        }

        public override void Start()
        {
            if (recover)
                Boot.SetWakeUpTimer(recoverCron.Next);

            // Returns when the machine is back.
            Boot.Hibernate();

            if (forcePlay)
                AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.controls.play();
        }
    }
}

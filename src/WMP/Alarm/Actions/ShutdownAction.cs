using System;
using Landevik.Common.Data.Types;
using Landevik.Common.Win32;
using Landevik.Common.Data;

namespace Landevik.WMP.Alarm.Actions
{
    /// <summary>
    /// ShutdownAction is a brutal action that closes the player and shuts the computer down.
    /// </summary>
    public class ShutdownAction : AAction
    {
        /// <summary>
        /// This action has no settings; all properties are ignored.
        /// </summary>
        public override void SetProperties(SerializableXMLDictionary<String, Object> props)
        {
            
        }

        /// <summary>
        /// Closes the player first, then calls Boot.Shutdown. Nothing here checks whether the
        /// shutdown succeeds.
        /// </summary>
        public override void Start()
        {
            Landevik.WMP.AbstractDotNetWMPUIPlugin.GetInstance().WMPCore.close();
            Boot.Shutdown();
        }
    }
}

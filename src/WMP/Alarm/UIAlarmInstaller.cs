/*
 * Installer for the alarm plugin that supplies its base name and capability flags to the generic
 * UI plugin installer base.
 */
using System.ComponentModel;

using Microsoft.Win32;
using WMPLib;

namespace Landevik.WMP.Alarm
{
	[RunInstaller(true)]
	public class UIAlarmInstaller : AbstractDotNetWMPUIPluginInstaller<UIAlarm>
	{
		private const string BaseName = "Alarm";
		public override string PLUGIN_BASENAME { get { return BaseName; } }
		/// <summary>
		/// Combining 0x80000000 (has property page) with 1 (background type) gives 0x80000001.
		/// </summary>
		public override uint PLUGIN_PROPERTIES {get {return (uint) WMPPluginFlags.PLUGIN_FLAGS_HASPROPERTYPAGE | (uint)WMPPluginType.PLUGIN_TYPE_BACKGROUND;}}
		
		/// <summary>
		/// Forwards the fixed "Alarm" base name to the base class's locale application.
		/// </summary>
		public static void ApplyLocales()
		{
			ApplyLocales(BaseName);
		}
	}
}

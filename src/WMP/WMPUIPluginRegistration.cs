using System;
using System.Security.Permissions; 
using Microsoft.Win32;
using WMPLib;

namespace Landevik.WMP
{
	/// <summary>
	/// Names of the registry key and values under which the player finds installed UI plug-ins. The
	/// value names must match what the player reads, so changing a string breaks discovery of the
	/// plug-in.
	/// </summary>
	public class WMPUIPluginRegistration
	{
		#region install reg key definitions
		/// <summary>Install registry key</summary>
		public const string PLUGIN_INSTALLREGKEY = @"Software\Microsoft\MediaPlayer\UIPlugins";
		
		/// <summary>Friendly name</summary>
		public const string PLUGIN_INSTALLREGKEY_FRIENDLYNAME = @"FriendlyName";
		
		/// <summary>Description</summary>
		public const string PLUGIN_INSTALLREGKEY_DESCRIPTION = @"Description";
		
		/// <summary>Type of this plugin: /plugin type</summary>
		public const string PLUGIN_INSTALLREGKEY_CAPABILITIES = @"Capabilities";
		
		/// <summary>Uninstall path</summary>
		public const string PLUGIN_INSTALLREGKEY_UNINSTALL = @"UninstallPath";
		#endregion

		#region misc reg key definitions
		/// <summary>Get count of default presets: read-only</summary>
		public const string PLUGIN_MISC_PRESETCOUNT = @"PresetCount";
		
		/// <summary>Get separator-delimited default preset names: read-only</summary>
		public const string PLUGIN_MISC_PRESETNAMES = @"PresetNames";
		
		/// <summary>Set active preset</summary>
		public const string PLUGIN_MISC_CURRENTPRESET = @"CurrentPreset";
		#endregion

		#region separate window reg key definitions
		/// <summary>Is separate window resizable: UI_SEPARATE_WINDOW</summary>
		public const string PLUGIN_SEPARATEWINDOW_RESIZABLE = @"Resizable";
		
		/// <summary>Default separate window width</summary>
		public const string PLUGIN_SEPARATEWINDOW_DEFAULTWIDTH = @"DefaultWidth";
		
		/// <summary>Default separate window height</summary>
		public const string PLUGIN_SEPARATEWINDOW_DEFAULTHEIGHT = @"DefaultHeight";
		
		/// <summary>Minimum separate window width</summary>
		public const string PLUGIN_SEPARATEWINDOW_MINWIDTH = @"MinWidth";
		
		/// <summary>Minimum separate window height</summary>
		public const string PLUGIN_SEPARATEWINDOW_MINHEIGHT = @"MinHeight";
		
		/// <summary>Maximum separate window width</summary>
		public const string PLUGIN_SEPARATEWINDOW_MAXWIDTH = @"MaxWidth";
		
		/// <summary>Maximum separate window height</summary>
		public const string PLUGIN_SEPARATEWINDOW_MAXHEIGHT = @"MaxHeight";
		#endregion
		
		#region runtime reg key definitions
		/// <summary>QueryDestroy key</summary>
		public const string PLUGIN_MISC_QUERYDESTROY = "QueryDestroy";
		#endregion
		
		#region menu context jump
		/// <summary>MediaSendTo key</summary>
		public const string PLUGIN_ALL_MEDIASENDTO = "MediaSendTo";
		
		/// <summary>PlaylistSendTo key</summary>
		public const string PLUGIN_ALL_PLAYLISTSENDTO = "PlaylistSendTo";
		#endregion
	}
}

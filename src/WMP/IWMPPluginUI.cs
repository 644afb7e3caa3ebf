using System;
using System.Runtime.InteropServices;
using WMPLib;

namespace Landevik.WMP
{
	//----------------------------------------------------------------------------
	// IWMPPluginUI (WMP SDK)
	// This interface declaration has been obtained mostly by automatically
	// translating the C++ declaration file:
	// "%programfiles%\Microsoft Windows Media Player SDK\Plugin.h" (default location).
	//
	// The resulting code has been adjusted to match .NET conventions and guidelines.
	//
	// The type mappings have been done with the help of the WMP .NET wrapper
	// emitted by the Guidgen utility. The WMP .NET wrapper is usually found
	// in "WMPLib.dll".
	//
	// Note that the WMP SDK provides a base class to derive user created
	// event handlers: "IWMPUIUserMessages.h".
	//----------------------------------------------------------------------------
	[ComVisible(true), Guid("4C5E8F9F-AD3E-4bf9-9753-FCD30D6D38DD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWMPPluginUI
	{
		/// <summary>
		/// COM contract the player calls on a UI plug-in. The GUID and the method order must stay
		/// as the native interface defines them, because calls go by vtable slot rather than by
		/// name.
		/// </summary>
		void SetCore([MarshalAs(UnmanagedType.Interface)] IWMPCore pCore);
		/// <summary>
		/// Receives the player core that the plug-in uses for later calls.
		/// </summary>
		IntPtr Create(IntPtr hwndParent);
		void Destroy();
		void DisplayPropertyPage(IntPtr hwndParent);
		/// <summary>
		/// Property names are those defined in WMPUIPluginRegistration, for example QueryDestroy.
		/// </summary>
		Object GetProperty(String pwszName);
		void SetProperty(String pwszName, [In] ref Object pvarProperty);
		void TranslateAccelerator(IntPtr lpmsg);
	}

	//----------------------------------------------------------------------------
	// WMPPluginType (WMP SDK)
	//----------------------------------------------------------------------------
	[ComVisible(false)]
	public enum WMPPluginType : uint
	{
		/// <summary>
		/// Values are fixed by the player. Only one type applies per plug-in, and it occupies the
		/// low bits of the registered capabilities.
		/// </summary>
		PLUGIN_TYPE_BACKGROUND			= 1,
		PLUGIN_TYPE_SEPARATEWINDOW		= 2,
		PLUGIN_TYPE_DISPLAYAREA			= 3,
		PLUGIN_TYPE_SETTINGSAREA		= 4,
		PLUGIN_TYPE_METADATAAREA		= 5
	}

	//----------------------------------------------------------------------------
	// WMPPluginFlags (WMP SDK)
	//----------------------------------------------------------------------------
	[ComVisible(false)]
	[Flags()]
	public enum WMPPluginFlags : uint
	{
		/// <summary>
		/// Single-bit flags in the high bits, so they can be OR-ed with a plug-in type without
		/// colliding. For example, 0x80000000 | 1 = 0x80000001.
		/// </summary>
		PLUGIN_FLAGS_HASPROPERTYPAGE		= 0x80000000,
		PLUGIN_FLAGS_INSTALLAUTORUN			= 0x40000000,
		PLUGIN_FLAGS_LAUNCHPROPERTYPAGE		= 0x20000000,
		PLUGIN_FLAGS_ACCEPTSMEDIA			= 0x10000000,
		PLUGIN_FLAGS_ACCEPTSPLAYLISTS		= 0x08000000,
		PLUGIN_FLAGS_HASPRESETS				= 0x04000000
	}
}

/*
 * Base class for a Windows Media Player UI plugin written in .NET. The player hands over or
 * withdraws its core through SetCore and asks for the plugin window through Create and Destroy.
 * Subclasses supply the control and the property-page and property handlers. Activation and
 * deactivation hooks run inside try blocks that log failures at info level, so their exceptions do
 * not reach the player.
 */
using System;
using System.Windows.Forms;

using WMPLib;
using System.Runtime.InteropServices;

using Landevik.Common.Win32;

namespace Landevik.WMP
{
    /// <summary>
    /// With no class interface generated, COM sees only the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public abstract class AbstractDotNetWMPUIPlugin : AbstractDotNetWMPPlugin, IWMPPluginUI
    {
        IntPtr hWndParent;
        protected WMPLib.IWMPCore _wmpcore;
        protected WMPLib.WMPCoreClass _wmpcoreclass;
        protected UserControl m_Control;

        public static AbstractDotNetWMPUIPlugin GetInstance()
        {
            // The shared plugin singleton is cast down, which throws InvalidCastException if it is
            // not a UI plugin.
            return (AbstractDotNetWMPUIPlugin)Landevik.Common.Plugins.Singleton<Landevik.Common.Plugins.AbstractDotNetPlugin>.Instance;
        }

        public abstract UserControl CreateControl();

        #region IWMPPluginUI

        public abstract void DisplayPropertyPage(IntPtr hwndParent);

        public abstract object GetProperty(string pwszName);

        public abstract void SetProperty(string pwszName, [In] ref object pvarProperty);

        public abstract void TranslateAccelerator(IntPtr lpmsg);

        #endregion

        #region Accessors

        public IntPtr WMPProcess
        {
            get { return hWndParent; }
        }

        public UserControl WMPControl
        {
            get { return m_Control; }
        }

        public WMPCore WMPCore
        {
            get { return (WMPCore)_wmpcore; }
        }

        public override bool IsEnabled
        {
            // True exactly while a core is held, that is, between a SetCore call with a core and
            // one with null.
            get { return (_wmpcore != null); }
        }

        #endregion

        #region IWMPPlugin

        public void SetCore([MarshalAs(UnmanagedType.IDispatch)] IWMPCore pCore)
        {
            if (pCore == null)
            {
                // Deactivation runs before the core fields are cleared, so its hook can still
                // reach the core.
                Deactivate();
                _wmpcoreclass = null;
                _wmpcore = null;
                return;
            }

            _wmpcore = pCore;
            Activate();
        }

        public IntPtr Create(IntPtr hwndParent)
        {
            hWndParent = hwndParent;
            IntPtr hWnd = IntPtr.Zero;
            OnCreation();

            m_Control = CreateControl();

            if (m_Control != null)
            {
                // Reading Handle creates the control's window if needed. That window is then
                // reparented into the player's window and returned, or IntPtr.Zero is returned
                // when no control was made.
                hWnd = m_Control.Handle;
                Win32Window.SetParent(hWnd, hwndParent);
            }

            return hWnd;
        }

        public void Destroy()
        {
            OnDestruction();

            if (m_Control != null)
                m_Control.Dispose();

            // Cleared so WMPControl returns null after destruction.
            m_Control = null;
        }

        public void OnCreation()
        {
        }

        public void OnDestruction()
        {
        }

        #endregion

        #region Internal use

        void Activate()
        {
            try
            {
                OnActivation();
            }
            catch (Exception e)
            {
                Landevik.Common.Log.LogManager.GetInstance(Landevik.Common.Log.LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPlugin::Activate", e.ToString());
            }
        }

        void Deactivate()
        {
            try
            {
                OnDeactivation();
            }
            catch (Exception e)
            {
                Landevik.Common.Log.LogManager.GetInstance(Landevik.Common.Log.LogManager.DEFAULT_KEY).SetInfo("AbstractDotNetUIPlugin::Deactivate", e.ToString());
            }
        }
        #endregion
    }
}

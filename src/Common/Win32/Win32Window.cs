/*
 * Wraps a raw window handle so it can be passed wherever WinForms expects an IWin32Window, such as
 * a dialog owner, and exposes user32 imports that walk the window list, read a window's title or
 * class, and move a window under a new parent.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Landevik.Common.Win32
{
    /// <summary>
    /// A window known only by its raw handle, usable as a dialog owner, and the user32 calls that
    /// search and reparent windows.
    /// </summary>
    public class Win32Window : IWin32Window
    {
        private IntPtr handle;

        public Win32Window(IntPtr _handle)
        {
            handle = _handle;
        }

        /// <summary>
        /// Wraps the value in an IntPtr, so handles returned by the int-typed imports below can be
        /// passed in directly.
        /// </summary>
        public Win32Window(int _handle)
            : this(new IntPtr(_handle))
        {
        }

        public IntPtr Handle
        {
            get { return handle; }
        }

        [DllImport("user32.dll")]
        public static extern int GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern int GetTopWindow(int hWnd);

        [DllImport("user32.dll")]
        public static extern int GetWindow(int hWnd, int uCmd);

        /// <summary>
        /// Writes at most nMaxCount characters, including the terminator, into the builder, so its
        /// capacity should be at least nMaxCount.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(int hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int RealGetWindowClass(int hWnd, StringBuilder pszType, int cchType);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
    }
}

using System;
using System.Runtime.InteropServices;
using Landevik.Common.Log;

namespace Landevik.Common.Win32
{
    /// <summary>
    /// Asks Windows to power off, restart or hibernate. A failed call is logged, never thrown,
    /// since the callers run on timer threads.
    /// </summary>
    public class Boot
    {
        private const uint EWX_REBOOT = 0x02;
        private const uint EWX_POWEROFF = 0x08;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(uint uFlags, uint dwReason);

        [DllImport("powrprof.dll", SetLastError = true)]
        private static extern bool SetSuspendState(bool hibernate, bool forceCritical, bool disableWakeEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateWaitableTimer(IntPtr lpTimerAttributes, bool bManualReset, string lpTimerName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetWaitableTimer(IntPtr hTimer, ref long pDueTime, int lPeriod, IntPtr pfnCompletionRoutine, IntPtr lpArgToCompletionRoutine, bool fResume);

        /// <summary>
        /// Kept open so the wake-up stays armed while the machine sleeps.
        /// </summary>
        private static IntPtr wakeUpTimer = IntPtr.Zero;

        public static bool Shutdown()
        {
            return ExitWindows("Boot::Shutdown", EWX_POWEROFF);
        }

        public static bool Reboot()
        {
            return ExitWindows("Boot::Reboot", EWX_REBOOT);
        }

        /// <summary>
        /// Returns once the machine is back, or at once when the call fails.
        /// </summary>
        public static bool Hibernate()
        {
            return Call("Boot::Hibernate", delegate { return SetSuspendState(true, false, false); });
        }

        /// <summary>
        /// Arms a timer that wakes the machine after the delay.
        /// </summary>
        public static bool SetWakeUpTimer(TimeSpan delay)
        {
            return Call("Boot::SetWakeUpTimer", delegate
            {
                if (wakeUpTimer == IntPtr.Zero)
                    wakeUpTimer = CreateWaitableTimer(IntPtr.Zero, true, null);

                // A negative due time is relative, in 100 ns units.
                long dueTime = -delay.Ticks;
                return SetWaitableTimer(wakeUpTimer, ref dueTime, 0, IntPtr.Zero, IntPtr.Zero, true);
            });
        }

        private static bool ExitWindows(string component, uint flags)
        {
            if (!Privileges.ChangePrivilege(Privileges.PRIVILEGE_SHUTDOWN))
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetWarning(component, "Can't enable " + Privileges.PRIVILEGE_SHUTDOWN);

            return Call(component, delegate { return ExitWindowsEx(flags, 0); });
        }

        private static bool Call(string component, Func<bool> call)
        {
            try
            {
                if (call())
                    return true;

                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError(component, "Windows refused the call, error " + Marshal.GetLastWin32Error());
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetError(component, ex.ToString());
            }

            return false;
        }
    }
}

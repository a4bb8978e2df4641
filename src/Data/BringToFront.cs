/*
 * Restores a process's main window and asks Windows to bring it to the foreground, either this
 * process's window or a given process's; the Process overload also pauses 100 ms after each call.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace DirectShowHLS.Data
{
    public class BringToFront
    {
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(HandleRef hWnd, int nCmdShow);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr handle);

        private IntPtr handle;
        /// <summary>
        /// ShowWindow restore command, which shows a minimized or maximized window at its normal
        /// size.
        /// </summary>
        private const int SW_RESTORE = 9;

        public void show()
        {
            handle = Process.GetCurrentProcess().MainWindowHandle;

            ShowWindowAsync(new HandleRef(null, handle), SW_RESTORE);
            SetForegroundWindow(handle);
        }

        public void show(Process p)
        {
            handle = p.MainWindowHandle;

            ShowWindowAsync(new HandleRef(null, handle), SW_RESTORE);
            SetForegroundWindow(handle);

            Thread.Sleep(100);
        }
    }
}

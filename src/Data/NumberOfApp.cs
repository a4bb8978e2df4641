/*
 * Returns true when only one process has this process's name; otherwise brings every such
 * process's main window forward, this one included, waits 1.5 seconds and returns false.
 */
using System.Diagnostics;
using System.Threading;

namespace DirectShowHLS.Data
{
    public static class NumberOfApp
    {
        public static bool isOne()
        {
            var processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);

            if (processes.Length == 1) return true;

            var bringToFront = new BringToFront();

            foreach (var p in processes)
            {
                bringToFront.show(p);
            }

            Thread.Sleep(1500);
            return false;
        }
    }
}

/*
 * Starts the Windows Forms message loop with visual styles enabled and a new Main form as the
 * application window.
 */
using System;
using System.Windows.Forms;


namespace DirectShowHLS
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Main());
        }
    }
}

using System;
using System.Windows.Forms;
using DirectShowHLS.Data;

namespace DirectShowHLS
{
    public partial class Main : Form
    {
        /// <summary>
        /// The file that exists while the stream runs; HTTPServer serves the playlist named after it.
        /// </summary>
        public static string n1 = "";

        /// <summary>
        /// Set by the tray's Exit before Close, so FormClosing can tell a real exit from a close that
        /// only hides the window.
        /// </summary>
        public static bool close = false;

        private TrayNoti tray = new TrayNoti();
        private ServerSet serverSet = new ServerSet();

        public Main()
        {
            InitializeComponent();
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // A second instance ends here; isOne has already brought the first one forward.
            if (!NumberOfApp.isOne())
            {
                close = true;
                Close();
                return;
            }

            tray.start(this);
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!close)
            {
                e.Cancel = true;
                Hide();
                return;
            }

            // The server's accept thread is a foreground thread and would keep the process alive.
            HTTPServer.stop();
        }

        private void bserver_Click(object sender, EventArgs e)
        {
            serverSet.ShowDialog();
        }
    }
}

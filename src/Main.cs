using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DirectShowHLS.Data;

namespace DirectShowHLS
{
    public partial class Main : Form
    {
        /// <summary>
        /// The file that exists while the stream runs; HTTPServer serves the playlist named after it.
        /// </summary>
        public static string streamFile = "";

        /// <summary>
        /// Set by the tray's Exit before Close, so FormClosing can tell a real exit from a close that
        /// only hides the window.
        /// </summary>
        public static bool close = false;

        private TrayNoti tray = new TrayNoti();
        private ServerSet serverSet = new ServerSet();

        // The running converter, and the copy of its error output into streamFile.
        private Process converter = null;
        private Task log = null;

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
            list_devices();
        }

        private void list_devices()
        {
            string path = Environment.CurrentDirectory;

            if (!File.Exists(path + "\\Data\\Converter.dll")) return;

            // The converter names each DirectShow device on its error output as
            // [dshow @ ...] "<name>" (video).
            var command = "\"" + path + "\\Data\\Converter.dll\" -list_devices true -f dshow -i dummy";
            foreach (var line in Setting.run_bat(command, path + "\\Data\\devices"))
            {
                var device = Regex.Match(line, "^\\[dshow @ [^\\]]*\\] \"(.*)\" \\(video\\)$");
                if (device.Success) cbdev.Items.Add(device.Groups[1].Value);
            }

            if (cbdev.Items.Count > 0) cbdev.SelectedIndex = 0;
        }

        private void bstart_Click(object sender, EventArgs e)
        {
            if (converter == null) start_stream(); else stop_stream();
        }

        private void start_stream()
        {
            if (cbdev.SelectedItem == null) return;

            string data = Path.Combine(Environment.CurrentDirectory, "Data");
            Directory.CreateDirectory(Path.Combine(data, "live"));

            // H.264 in HLS segments beside Data/live/live.m3u8; old segments are deleted.
            var info = new ProcessStartInfo(Path.Combine(data, "Converter.dll"),
                "-nostdin -f dshow -i \"video=" + cbdev.SelectedItem + "\" -c:v libx264 -preset veryfast -tune zerolatency -g 50" +
                " -f hls -hls_time 2 -hls_list_size 5 -hls_flags delete_segments \"" + Path.Combine(data, "live", "live.m3u8") + "\"");
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            info.RedirectStandardError = true;

            streamFile = Path.Combine(data, "live.log");
            var file = File.Create(streamFile);

            converter = Process.Start(info);
            log = converter.StandardError.BaseStream.CopyToAsync(file).ContinueWith(t => file.Close());

            bstart.Text = "Stop";
            tray.Setjob("Streaming");
        }

        private void stop_stream()
        {
            if (!converter.HasExited) converter.Kill();
            converter.WaitForExit();
            log.Wait();
            converter = null;

            File.Delete(streamFile);

            bstart.Text = "Start";
            tray.Setjob("Not streaming");
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!close)
            {
                e.Cancel = true;
                Hide();
                return;
            }

            if (converter != null) stop_stream();

            // The server's accept thread is a foreground thread and would keep the process alive.
            HTTPServer.stop();
        }

        private void bsetting_Click(object sender, EventArgs e)
        {
            using (var setting = new Setting())
            {
                setting.device = cbdev.SelectedItem == null ? "" : "video=" + cbdev.SelectedItem;
                setting.path = Environment.CurrentDirectory;
                setting.ShowDialog();
            }
        }

        private void bserver_Click(object sender, EventArgs e)
        {
            serverSet.ShowDialog();
        }
    }
}

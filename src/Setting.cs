/*
 * Lists the capture options of one DirectShow device. On load, if device is set and Converter.dll
 * exists in path's Data folder, the form disables itself and a worker thread runs the converter
 * through a temporary batch file, keeps the lines it wrote to standard error that start with
 * "[dshow", and fills the list box on the UI thread before re-enabling the form. device and path
 * must be set before the form is shown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DirectShowHLS
{
    public partial class Setting : Form
    {
        private static Process process = null;
        private static ProcessStartInfo pinfo = null;
        private static Thread th = null;

        public string device = "";
        public string path = "";

        public Setting()
        {
            InitializeComponent();
        }

        private void Setting_Load(object sender, EventArgs e)
        {
            if (device == "") { Close(); return; }

            lc.Text = device;
            if (!exists()) return;

            Enabled = false;

            th = new Thread(get_set);
            th.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string command = "";
        private static string resultFile = "";

        private void get_set()
        {
            // For path "C:\app" and device "Cam" this is "C:\app\Data\Converter.dll" -f dshow
            // -list_options true -i "Cam".
            command = "\"" + path + "\\Data\\Converter.dll\" -f dshow -list_options true -i \"" + device + "\"";
            resultFile = "\\Data\\res";

            var res = run_bat(command, path + resultFile).Where(m => m.StartsWith("[dshow")).ToList();

            for (var a = 0; a < res.Count; a++)
            {
                try
                {
                    // Keeps the text between the first and second ']', e.g. "[dshow @ 01] abc"
                    // becomes " abc"; a line with no ']' throws on p[1] and stays as it was.
                    var p = res[a].Split(']');
                    res[a] = p[1];
                }
                catch { }
            }

            Func<int> fill = () =>
            {
                lbdet.Items.Clear();

                if (res.Count != 0)
                {
                    foreach (var i in res)
                    {
                        lbdet.Items.Add(i);
                    }
                }
                else
                {
                    lbdet.Items.Add("Nothing founded!");
                }

                ll.Visible = false;
                Enabled = true;

                return 0;
            };

            // Invoke runs fill on the UI thread, since the list box may only be changed there, and
            // waits for it to finish.
            Invoke(fill);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool exists()
        {
            if (!File.Exists(path + "\\Data\\Converter.dll"))
            {
                MessageBox.Show("Converter is not exists!", "Notice");
                Close();
                return false;
            }
            return true;
        }

        internal static System.Collections.Generic.List<string> run_bat(string cmd, string _path)
        {
            // Standard error of the command is redirected into _path, where the lines are read
            // back; both files are deleted afterwards.
            File.WriteAllText(_path + ".bat", cmd + " 2> \"" + _path + "\"");

            pinfo = new ProcessStartInfo();

            pinfo.FileName = "cmd.exe";
            pinfo.Arguments = "/C \"" + _path + "\"";
            pinfo.WindowStyle = ProcessWindowStyle.Hidden;

            process = new Process();

            process.StartInfo = pinfo;
            process.Start();
            process.WaitForExit();
            process.Dispose();

            var lines = new System.Collections.Generic.List<string>();

            if (File.Exists(_path))
            {
                lines = File.ReadLines(_path).ToList();
            }

            File.Delete(_path + ".bat");
            File.Delete(_path);

            return lines;
        }
    }
}

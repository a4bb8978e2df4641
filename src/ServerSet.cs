/*
 * A dialog that starts and stops an HTTP server and shows the addresses clients can reach it at.
 * The public fields start, port and ip keep the server state, and setup rebuilds the controls from
 * them on load and on Refresh. bs_Click chooses start or stop by the button's caption. On start it
 * saves the chosen port and address, starts the server, opens the port and shows the playlist and
 * site URLs. Both copy buttons build their URLs from the saved fields, not from the current
 * controls.
 */
using System;
using System.Windows.Forms;
using TCP_SR.TCP;
using System.Net;
using System.IO;
using NHDshow.Data;
using DirectShowHLS.Data;

namespace DirectShowHLS
{
    public partial class ServerSet : Form
    {
        /// <summary>
        /// Set only after a successful start or stop; setup reads it to show Stop and lock the
        /// server group.
        /// </summary>
        public bool start = false;
        public string port = "9085";
        public string ip = "";

        public ServerSet()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fills the address list from TCP.Get_IP.get_ip and reselects the saved ip, falling back
        /// to the first entry; with no addresses it warns and closes the dialog.
        /// </summary>
        public void setup()
        {
            var list = TCP.Get_IP.get_ip();
            if (list.Count == 0)
            {
                MessageBox.Show("No Network founded!", "Note", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.Close();
                return;
            }
            cbip.Items.Clear();
            int loc = 0;
            int count = 0;
            string text = "";
            foreach (IPAddress address in list)
            {
                text = address.ToString();
                cbip.Items.Add(text);
                // For list [A, B] with ip equal to B, loc becomes 1; with no match, including an
                // empty ip, loc stays 0.
                if (text == ip)
                {
                    loc = count;
                }
                count++;
            }
            cbip.SelectedIndex = loc;
            tbport.Text = port;
            if (start)
            {
                bs.Text = "Stop";
                gbs.Enabled = false;
            }
            else
            {
                bs.Text = "Start";
                gbs.Enabled = true;
            }
        }
        private void OpenPort(int port = 9085)
        {
            PortOpener opener = new PortOpener();
            opener.OpenPort(port,"NHDshow");
        }

        private void ServerSet_Load(object sender, EventArgs e)
        {
            setup();
        }

        private void bref_Click(object sender, EventArgs e)
        {
            setup();
        }

        private void bs_Click(object sender, EventArgs e)
        {
            //server start
            try
            {
                // The caption is the only record of which action a click means, so it must stay
                // exactly "Start" or "Stop".
                if (bs.Text == "Start")
                {
                    this.port = tbport.Text;
                    this.ip = cbip.SelectedItem.ToString();
                    // The wildcard prefix binds every host name on the port; the selected ip is
                    // used only in the displayed URLs.
                    if (HTTPServer.start("http://*:" + this.port + "/"))
                    {
                        //portopener
                        OpenPort(int.Parse(this.port));
                        url.Text = "File: http://" + this.ip + ":" + this.port + "/live.m3u8" + Environment.NewLine + "Site: http://" + this.ip + ":" + this.port + "/live";
                        filecopyb.Visible = true;
                        sitecopyb.Visible = true;
                        gbs.Enabled = false;
                        start = true;
                        bs.Text = "Stop";
                    }
                    else
                    {
                        MessageBox.Show("Server could not start!", "Note", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // If stopping fails, nothing changes and the dialog keeps showing Stop.
                    if (HTTPServer.stop())
                    {
                        filecopyb.Visible = false;
                        sitecopyb.Visible = false;
                        gbs.Enabled = true;
                        url.Text = "URL:";
                        start = false;
                        bs.Text = "Start";
                    }
                }
            }
            catch (Exception ex)
            {
                // A start that fails after the server is up stops it again, so it runs only while
                // the dialog shows Stop.
                if (!start) HTTPServer.stop();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void filecopyb_Click(object sender, EventArgs e)
        {
            string data = "http://" + this.ip + ":" + this.port + "/live.m3u8";
            copyToClipboard(data);
        }

        private void sitecopyb_Click(object sender, EventArgs e)
        {
            string data = "http://" + this.ip + ":" + this.port + "/live";
            copyToClipboard(data);
        }

        private void copyToClipboard(string copy)
        {
            Clipboard.SetText(copy);
            MessageBox.Show("Done!", "Note", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

/*
 * Checks the ServerSet dialog: its button starts HTTPServer on the typed port, adds that port to
 * the firewall's open ports and shows the addresses, stops it on the next click, and rejects a
 * port that is not a number with a message box.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Xunit;

namespace DirectShowHLS.Tests
{
    public class ServerSetTests
    {
        private static bool FirewallHolds(int port, string name)
        {
            // Late binding through dynamic walks GloballyOpenPorts and matches both the port
            // number and the name.
            dynamic manager = Interaction.CreateObject("HNetCfg.FwMgr");
            foreach (dynamic open in manager.LocalPolicy.CurrentProfile.GloballyOpenPorts)
                if (open.Port == port && open.Name == name) return true;
            return false;
        }

        /// <summary>
        /// Runs act, closing each message box that it shows, and gives the caption of the last one.
        /// </summary>
        internal static string Dismissed(Action act)
        {
            string caption = null;
            using (var timer = new Timer { Interval = 50 })
            {
                // The Windows Forms timer ticks on the UI thread, so it fires while act is blocked
                // inside a modal loop that pumps messages, and closing the box lets act return.
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { caption = box.Text; box.Close(); }
                };
                timer.Start();
                act();
            }
            return caption;
        }

        [Fact]
        public void StartServesAndOpensThePortThenStopEndsIt()
        {
            int port = HttpServerTests.FreePort();
            var dialog = new ServerSet();
            dialog.Show();
            Control Find(string name) => dialog.Controls.Find(name, true).Single();
            try
            {
                Find("tbport").Text = port.ToString();
                ((Button)Find("bs")).PerformClick();

                string root = "http://127.0.0.1:" + port + "/";
                Assert.Equal(HttpStatusCode.OK, HttpServerTests.Get(root + "favicon.ico").StatusCode);
                Assert.True(FirewallHolds(port, "NHDshow"));
                Assert.Contains("File: http://" + dialog.ip + ":" + port + "/live.m3u8", Find("url").Text);
                Assert.Contains("Site: http://" + dialog.ip + ":" + port + "/live", Find("url").Text);

                ((Button)Find("bs")).PerformClick();
                Assert.Equal("Start", Find("bs").Text);
                // Once stopped nothing listens, so the request fails without a response and Get
                // rethrows.
                Assert.Throws<WebException>(() => HttpServerTests.Get(root + "favicon.ico"));

                Find("tbport").Text = "port";
                Assert.Equal("Note", Dismissed(((Button)Find("bs")).PerformClick));
                Assert.Equal("Start", Find("bs").Text);
                // A rejected port leaves the server unstarted, so its listener stays null.
                Assert.Null(DirectShowHLS.Data.HTTPServer.listener);
            }
            finally
            {
                // Stopped again in case an assertion failed while the server was running.
                DirectShowHLS.Data.HTTPServer.stop();
                dialog.Dispose();
            }
        }
    }
}

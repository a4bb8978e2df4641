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
            dynamic manager = Interaction.CreateObject("HNetCfg.FwMgr");
            foreach (dynamic open in manager.LocalPolicy.CurrentProfile.GloballyOpenPorts)
                if (open.Port == port && open.Name == name) return true;
            return false;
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
                Assert.Throws<WebException>(() => HttpServerTests.Get(root + "favicon.ico"));
            }
            finally
            {
                DirectShowHLS.Data.HTTPServer.stop();
                dialog.Dispose();
            }
        }
    }
}

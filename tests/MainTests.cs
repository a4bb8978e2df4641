/*
 * Drives the Main form directly: closing it only hides it unless Main.close is set, and the Start
 * button launches the converter from the test output folder and stops it again, with each state
 * checked through HTTPServer.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DirectShowHLS.Data;
using Xunit;

namespace DirectShowHLS.Tests
{
    public class MainTests
    {
        [Fact]
        public void ClosingTheWindowHidesItUntilExit()
        {
            // With the flag clear, FormClosing cancels the close and hides the window, so the form
            // stays alive.
            Main.close = false;
            var main = new Main();
            main.Show();
            Application.DoEvents();

            main.Close();
            Assert.False(main.Visible);
            Assert.False(main.IsDisposed);

            Main.close = true;
            main.Close();
            Assert.True(main.IsDisposed);
            Main.close = false;
        }

        [Fact]
        public void StartStreamsTheDeviceAndStopEndsIt()
        {
            string oldDirectory = Environment.CurrentDirectory;
            // list_devices and start_stream find Data\Converter.dll under the current directory,
            // so it must point at the output folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string live = Path.Combine(Environment.CurrentDirectory, "Data", "live");
            // Removing an earlier run's files keeps the wait below from finding stale segments.
            if (Directory.Exists(live)) Directory.Delete(live, true);
            string root = "http://127.0.0.1:" + HttpServerTests.FreePort() + "/";
            Assert.True(HTTPServer.start(root));
            var main = new Main();
            try
            {
                main.Show();
                var start = (Button)main.Controls.Find("bstart", true).Single();
                start.PerformClick();

                Assert.True(File.Exists(Main.streamFile));
                var until = DateTime.Now.AddSeconds(30);
                while (!(File.Exists(Path.Combine(live, "live.m3u8")) && Directory.GetFiles(live, "*.ts").Any()) && DateTime.Now < until) Thread.Sleep(100);
                Assert.Contains(".ts", HttpServerTests.Body(HttpServerTests.Get(root + "live.m3u8")));

                start.PerformClick();
                // stop_stream deletes the stream file, after which the server answers the playlist
                // with 404.
                Assert.False(File.Exists(Main.streamFile));
                Assert.Equal(HttpStatusCode.NotFound, HttpServerTests.Get(root + "live.m3u8").StatusCode);
            }
            finally
            {
                // The flag makes Close really close, so FormClosing stops any stream and the
                // server.
                Main.close = true;
                main.Close();
                Main.close = false;
                Environment.CurrentDirectory = oldDirectory;
            }
        }
    }
}

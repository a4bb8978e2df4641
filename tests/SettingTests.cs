/*
 * Checks the Setting dialog: with a device and the output folder it lists the device's options
 * without the converter's tags, and it closes itself when no device is set or no converter is
 * found.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DirectShowHLS.Tests
{
    public class SettingTests
    {
        [Fact]
        public void ListsTheDeviceOptionsWithoutTheirTags()
        {
            using (var setting = new Setting())
            {
                setting.device = "video=USB Video Device";
                // Trimmed so the path ends without a separator, the way Main passes
                // Environment.CurrentDirectory.
                setting.path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
                setting.Show();
                var until = DateTime.Now.AddSeconds(20);
                // The test waits, pumping messages, for up to 20 seconds until the dialog becomes
                // enabled, and only then reads the list.
                while (!setting.Enabled && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(20); }

                var lines = ((ListBox)setting.Controls.Find("lbdet", true).Single()).Items.Cast<string>().ToList();
                Assert.Contains("pixel_format=yuyv422  min s=640x360 fps=25 max s=640x360 fps=25", lines.Select(l => l.Trim()));
                Assert.DoesNotContain(lines, l => l.Contains("[dshow"));
            }
        }

        [Fact]
        public void ClosesWithNoDevice()
        {
            var setting = new Setting();
            setting.Show();
            Application.DoEvents();
            // Without a device the dialog closes and disposes itself on showing.
            Assert.True(setting.IsDisposed);
        }

        [Fact]
        public void ClosesWithNoConverterAndStartsNoWorker()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string data = Directory.CreateDirectory(Path.Combine(path, "Data")).FullName;
            // The folder's write time is recorded so that any file created and removed in Data
            // would change it.
            var written = Directory.GetLastWriteTimeUtc(data);
            try
            {
                var setting = new Setting();
                setting.device = "video=USB Video Device";
                setting.path = path;
                Assert.Equal("Notice", ServerSetTests.Dismissed(setting.Show));
                Assert.True(setting.IsDisposed);
                // A worker would write its query into Data at once, and delete it again.
                Thread.Sleep(500);
                Assert.Equal(written, Directory.GetLastWriteTimeUtc(data));
            }
            finally { Directory.Delete(path, true); }
        }
    }
}

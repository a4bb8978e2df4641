using System;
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
                setting.path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
                setting.Show();
                var until = DateTime.Now.AddSeconds(20);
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
            Assert.True(setting.IsDisposed);
        }
    }
}

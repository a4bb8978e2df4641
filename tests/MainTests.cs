using System.Windows.Forms;
using Xunit;

namespace DirectShowHLS.Tests
{
    public class MainTests
    {
        [Fact]
        public void ClosingTheWindowHidesItUntilExit()
        {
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
    }
}

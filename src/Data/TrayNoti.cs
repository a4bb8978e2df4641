/*
 * Shows a tray icon for the Main form using the executable's own icon, with a tooltip, a
 * double-click handler and an Open/Exit context menu. start must run first, since it stores the
 * form that every handler uses.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DirectShowHLS.Data
{
    public class TrayNoti
    {
        private NotifyIcon ni = new NotifyIcon();
        private Main form;

        public void start(Main _form)
        {
            form = _form;

            ni.Visible = true;
            ni.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location);

            createMenu(ni);

            ni.Text = "TalriTra";

            // Double-click also activates the form, unlike the Open menu item.
            ni.DoubleClick += delegate (object sender, System.EventArgs args)
            {
                form.Show();
                form.Activate();
                form.WindowState = FormWindowState.Normal;
            };
        }

        public void Setjob(string job)
        {
            // NotifyIcon rejects tooltip text longer than 63 characters by throwing.
            ni.Text = job;
        }

        private void createMenu(NotifyIcon ni)
        {
            ni.ContextMenu = new ContextMenu();

            ni.ContextMenu.MenuItems.Add("Open", new System.EventHandler(delegate (object sender, System.EventArgs args)
            {
                form.Show();
                form.WindowState = FormWindowState.Normal;
            }));

            ni.ContextMenu.MenuItems.Add("Exit", new System.EventHandler(delegate (object sender, System.EventArgs args)
            {
                form.Hide();
                // Main.close is set before Close so it is already true when the form's closing
                // handlers run.
                Main.close = true;
                form.Close();
            }));
        }
    }
}

using System.Linq;
using System.Windows.Forms;
using ElleLix;

namespace DesktopDriver
{
    /// <summary>The job scenarios; each is run in a fresh process by the tests.</summary>
    public static partial class Scenarios
    {
        /// <summary>Log in with the given user and password and report the main window.</summary>
        public static void Login(string[] args)
        {
            frmMain main = Driver.Login(args[0], args[1]);
            if (main == null)
                return;
            Driver.Wait(() => main.userControl_Directory1.dgv_data.Rows.Count > 0, 30);
            Driver.Say("tabs", string.Join(",", main.tabControl1.TabPages.Cast<TabPage>().Select(t => t.Text)));
            Driver.Say("extension", main.lbl_AgentExtension.Text);
            Driver.Say("trayicon", Driver.Get<NotifyIcon>(main, "notifyIcon1").Visible);
            Driver.Say("dialicon", Driver.Get<NotifyIcon>(main, "DialNotifyIcon").Visible);
            Driver.Say("directory.rows", main.userControl_Directory1.dgv_data.Rows.Count);
        }
    }
}

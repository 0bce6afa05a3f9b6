using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using ElleLix;

namespace DesktopDriver
{
    /// <summary>Job scenarios of the main window: voicemail, recent calls, settings, tray, update.</summary>
    public static partial class Scenarios
    {
        /// <summary>Clicks a cell of a grid as a user does (the grid raises CellClick).</summary>
        static void ClickCell(DataGridView grid, string column, int row)
        {
            Driver.Invoke(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
        }

        /// <summary>Clicks a control as a user does (the control raises Click).</summary>
        static void Click(object control)
        {
            Driver.Invoke(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>The voicemail rows; play downloads the first message and hands it to NAudio; play again, stop.</summary>
        public static void Voicemail(string[] args)
        {
            frmMain main = Driver.Login();
            UserControlVoiceMail vm = main.userControlVoiceMail1;
            Driver.Wait(() => vm.dgv_data.Rows.Count > 0, 30);
            Driver.Say("rows", vm.dgv_data.Rows.Count);
            Driver.Say("from", vm.dgv_data.Rows[0].Cells["colFrom"].Value);
            string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "VoiceMailFiles");

            ClickCell(vm.dgv_data, "colDialIamge", 0);
            Driver.Wait(() => Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0, 10);
            Driver.Pump(1);
            Driver.Say("downloaded", string.Join(",", Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName) : new string[0]));
            Driver.Say("playing", vm.PlayingFileName);
            Driver.Say("state", Driver.Get<System.Collections.IDictionary>(vm, "rowDataHT").Values.Cast<CSRowData>().First().lastState);

            ClickCell(vm.dgv_data, "colDialIamge", 0);
            Driver.Pump(1);
            Driver.Say("playing", vm.PlayingFileName);
            Driver.Say("state", Driver.Get<System.Collections.IDictionary>(vm, "rowDataHT").Values.Cast<CSRowData>().First().lastState);

            ClickCell(vm.dgv_data, "colStopIamge", 0);
            Driver.Pump(1);
            Driver.Say("playing", vm.PlayingFileName);
            Driver.Say("state", Driver.Get<System.Collections.IDictionary>(vm, "rowDataHT").Values.Cast<CSRowData>().First().lastState);
        }
    
        /// <summary>
        /// The recent-call rows, the filter buttons, call back on the first row, the first
        /// recording downloaded into the Downloads folder and played.
        /// </summary>
        public static void RecentCalls(string[] args)
        {
            frmMain main = Driver.Login();
            UserControlRecentCalls rc = main.userControlRecentCalls1;
            main.tabControl1.SelectedTab = main.tabControl1.TabPages.Cast<TabPage>().First(t => t.Text == "History");
            Driver.Wait(() => rc.dgv_data.Rows.Count > 0, 30);
            Driver.Say("rows", rc.dgv_data.Rows.Count);
            foreach (string filter in new[] { "missedCallsBtn", "answeredCallsBtn", "placedCallsBtn", "allCallsBtn" })
            {
                Click(Driver.Get<Button>(rc, filter));
                Driver.Pump(0.3);
                Driver.Say(filter, rc.dgv_data.Rows.Count);
            }

            ClickCell(rc.dgv_data, "colDialIamge", 0);
            Driver.Pump(2);

            Directory.CreateDirectory(KnownFolders.GetPath(KnownFolder.Downloads));
            string downloads = Path.Combine(KnownFolders.GetPath(KnownFolder.Downloads), "rec1.wav");
            ClickCell(rc.dgv_data, "colDownloadImage", 0);
            Driver.Wait(() => File.Exists(downloads), 10);
            Driver.Say("download", File.Exists(downloads) ? downloads : "none");

            string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "VoiceAnsweredHistoryFiles");
            ClickCell(rc.dgv_data, "colPlayIamge", 0);
            Driver.Wait(() => Directory.Exists(folder) && Directory.GetFiles(folder).Length > 0, 10);
            Driver.Pump(1);
            Driver.Say("played", string.Join(",", Directory.Exists(folder) ? Directory.GetFiles(folder).Select(Path.GetFileName) : new string[0]));
            Driver.Say("playing", rc.PlayingFileName);
        }
    
        /// <summary>A setting as Desktop's config file holds it now.</summary>
        static string Saved(string key)
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[key].Value;
        }

        static string Presence(frmMain main)
        {
            return string.Join(",", Driver.Get<DataTable>(main, "dataTablePresence").Rows.Cast<DataRow>().Select(r => r["Number"]));
        }

        /// <summary>
        /// General page, in Settings opened from the header (a modal dialog): Cancel closes
        /// it and the main window is enabled again; then an excluded number, a number pattern and
        /// start with Windows are saved and used, and Cancel closes Settings the same way; then the
        /// second profile is saved and the first profile's subscriptions are no longer renewed; then
        /// logout and a new login read the saved exclusion again.
        /// </summary>
        public static void SettingsGeneral(string[] args)
        {
            const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
            // Windows always has the Run key; Mono's registry starts empty.
            Registry.CurrentUser.CreateSubKey(RunKey).Close();
            frmMain main = Driver.Login();
            Driver.Wait(() => Presence(main).Length > 0, 10);
            Driver.Say("presence", Presence(main));
            FrmSettings settings = main.frmSettings;
            Control header = Driver.Get<Control>(main, "lbl_settings");
            WhenOpen("FrmSettings", form => Click(settings.btn_Cancel), () => Click(header));
            Driver.Say("settings.closed", !settings.Visible && main.Enabled);
            WhenOpen("FrmSettings", form =>
            {
                settings.tb_exclusionNum.Text = "202";
                Click(settings.lbl_addExclusioin);
                settings.tb_Pattern.Text = "0#### ######";
                Click(settings.lbl_AddPattern);
                settings.startupCheckBox.Checked = true;
                Click(settings.btn_Save);
                Driver.Pump(1);
                Click(settings.btn_Cancel);
            }, () => Click(header));
            Driver.Say("settings.closed", !settings.Visible && main.Enabled);
            Driver.Say("saved.ExclusionList", Saved("ExclusionList"));
            Driver.Say("saved.Mask", Saved("Mask"));
            Driver.Say("presence", Presence(main));
            Driver.Say("formats", string.Join("|", ElleLix.AdditionalClasses.Masking.Get_AllFormatedNumbers("02079460000", ElleLix.CRMPopups.CRMHelperCls.AllFormats).Cast<string>()));
            Driver.Say("runkey", Registry.CurrentUser.OpenSubKey(RunKey).GetValue("Desktop"));

            string log = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Logs", "DesktopLog.txt");
            int logLength = File.ReadAllText(log).Length;
            settings.cmb_profile.SelectedIndex = 1;
            Click(settings.btn_Save);
            Driver.Wait(() => main.userControlRecentCalls1.dgv_data.Rows.Count > 0 && File.ReadAllText(log).Substring(logLength).Contains("sip:301@"), 15);
            Driver.Pump(ElleLix.frmMain.ResubTime + 1);
            Driver.Say("resubscribed201", File.ReadAllText(log).Substring(logLength).Contains("Send ResSubscribe For:201"));
            Driver.Say("saved.selectedservice", Saved("selectedservice"));
            Driver.Say("extension", main.lbl_AgentExtension.Text);
            Driver.Say("presence", Presence(main));
            Driver.Say("sip301", File.ReadAllText(log).Substring(logLength).Contains("sip:301@"));
            var tsp = new System.Net.Sockets.TcpClient();
            tsp.Connect("127.0.0.1", Convert.ToInt32(Saved("COMPort")));
            Driver.Say("tsp", tsp.Connected);
            tsp.Close();

            Click(Driver.Get<ToolStripMenuItem>(main, "toolStripMenuItem1"));
            Driver.Pump(1);
            frmLogin login = Driver.Get<frmLogin>(main, "objlogin");
            login.tb_password.Text = "alice123";
            Driver.AnswerMessageBoxes(() => ((Button)Driver.Find(login, "btn_Login")).PerformClick());
            frmMain again = Application.OpenForms.OfType<frmMain>().First(f => f != main);
            Driver.Wait(() => Presence(again).Length > 0, 10);
            Driver.Say("again.exclusions", string.Join(",", again.frmSettings.lb_exclusionList.Items.Cast<object>()));
        }
    
        /// <summary>
        /// Phone and integrations pages and clear saved credentials: each Save writes the
        /// config and sets the running program's values.
        /// </summary>
        public static void SettingsPages(string[] args)
        {
            frmMain main = Driver.Login();
            FrmSettings settings = main.frmSettings;
            settings.Show();
            settings.cb_PhoneEnable.Checked = true;
            settings.tb_PhoneAddress.Text = "127.0.0.1:8089";
            settings.cB_PhoneType.SelectedItem = "Grandstream";
            Click(settings.btn_YealinkSave);
            Driver.Pump(0.5);
            Driver.Say("saved.PhoneEnable", Saved("PhoneEnable"));
            Driver.Say("saved.PhoneSelected", Saved("PhoneSelected"));
            Driver.Say("phone", Driver.Get<bool>(main, "PhoneEnable") + " " + Driver.Get<object>(main, "PhoneSelected"));

            settings.Show();
            settings.userControl_GoogleGSuit_Settings1.tb_ClientId.Text = "gsuite-client";
            Click(settings.btn_SaveOffice365);
            Driver.Pump(0.5);
            Driver.Say("saved.GSuiteClientID", Saved("GSuiteClientID"));
            Driver.Say("gsuite", ElleLix.CRMPopups.GSuite.GSuiteHandler.GSuiteClientID);

            Driver.Say("before.username", Saved("username"));
            Click(settings.btn_ClearCredentials);
            Driver.Pump(0.5);
            frmLogin login = Driver.Get<frmLogin>(main, "objlogin");
            Driver.Say("saved.credentials", Saved("username") + "|" + Saved("userPassword") + "|" + Saved("rememberLogin"));
            Driver.Say("login.fields", login.tb_username.Text + "|" + login.tb_password.Text + "|" + login.cb_remember.Checked);
        }

        /// <summary>The login window at a start; with "remember" it logs in with remember me checked.</summary>
        public static void RememberMe(string[] args)
        {
            var login = new frmLogin();
            login.Show();
            Driver.Pump(0.5);
            Driver.Say("start", login.tb_username.Text + "|" + login.tb_password.Text + "|" + login.cb_remember.Checked);
            if (args[0] != "remember")
                return;
            login.tb_username.Text = "alice";
            login.tb_password.Text = "alice123";
            login.cb_remember.Checked = true;
            Driver.AnswerMessageBoxes(() => ((Button)Driver.Find(login, "btn_Login")).PerformClick());
            Driver.Say("main", Application.OpenForms.OfType<frmMain>().Any());
        }

        /// <summary>
        /// Desktop's Main with "AUTOUpdate", as AutoUpdate starts it, puts back the settings
        /// copy that the update check left ([config].tmp, here with remembered credentials); the
        /// login window then logs in with them.
        /// </summary>
        public static void AutoUpdateStart(string[] args)
        {
            string config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            Configuration copy = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            copy.AppSettings.Settings["rememberLogin"].Value = "true";
            copy.AppSettings.Settings["username"].Value = "alice";
            copy.AppSettings.Settings["userPassword"].Value = frmLogin.Base64Encode("alice123");
            copy.SaveAs(config.ToLower() + ".tmp");
            // Not a WinForms timer: creating one would make Mono read the config before Main does.
            new System.Threading.Thread(() =>
            {
                frmLogin login = null;
                while ((login = Application.OpenForms.OfType<frmLogin>().FirstOrDefault()) == null || !login.IsHandleCreated)
                    System.Threading.Thread.Sleep(200);
                System.Threading.Thread.Sleep(500);
                login.Invoke((Action)(() =>
                {
                    Driver.Say("tmp", File.Exists(config.ToLower() + ".tmp"));
                    Driver.Say("start", login.tb_username.Text + "|" + login.tb_password.Text + "|" + login.cb_remember.Checked);
                    Driver.AnswerMessageBoxes(() => ((Button)Driver.Find(login, "btn_Login")).PerformClick());
                    Driver.Say("main", Application.OpenForms.OfType<frmMain>().Any());
                    Environment.Exit(0);
                }));
            }) { IsBackground = true }.Start();
            Driver.Invoke(typeof(frmLogin).Assembly.GetType("ElleLix.Program"), "Main", new object[] { new[] { "AUTOUpdate" } });
        }

        /// <summary>Opens a window through the action and reports and closes the form of the given type it shows.</summary>
        static void Shows(Action action, string formType)
        {
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (form != null)
                {
                    Driver.Say("shown", formType);
                    form.Close();
                }
            };
            timer.Start();
            action();
            Driver.Pump(1);
            timer.Stop();
        }

        /// <summary>
        /// The window where the saved bounds put it, the tray menu, hide on close, the tray icon's double click,
        /// top-most, logout back to the login window and a new login, then exit saving the window's bounds.
        /// </summary>
        public static void Tray(string[] args)
        {
            frmMain main = Driver.Login();
            Driver.Say("location", main.Location.X + "," + main.Location.Y);
            var menu = Driver.Get<ContextMenuStrip>(main, "contextMenuStrip1");
            Driver.Say("menu", string.Join(",", menu.Items.OfType<ToolStripMenuItem>().Where(i => i.Available).Select(i => i.Text)));
            Shows(() => Click(Driver.Get<ToolStripMenuItem>(main, "mi_Settings")), "FrmSettings");
            Shows(() => Click(Driver.Get<ToolStripMenuItem>(main, "aboutToolStripMenuItem1")), "FrmAbout");

            main.Close();
            Driver.Pump(0.5);
            Driver.Say("closed", main.Visible + " " + main.IsDisposed);
            Driver.Invoke(main, "notifyIcon1_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Driver.Pump(0.5);
            Driver.Say("shown.main", main.Visible);

            var topMost = Driver.Get<ToolStripMenuItem>(main, "MenuItemTopMost");
            Click(topMost);
            Driver.Say("topmost", topMost.Checked + " " + main.TopMost);

            Click(Driver.Get<ToolStripMenuItem>(main, "toolStripMenuItem1"));
            Driver.Pump(1);
            frmLogin login = Driver.Get<frmLogin>(main, "objlogin");
            Driver.Say("logout", login.Visible + " " + main.Visible + " " + login.tb_password.Text.Length);
            login.tb_password.Text = "alice123";
            Driver.AnswerMessageBoxes(() => ((Button)Driver.Find(login, "btn_Login")).PerformClick());
            frmMain again = Application.OpenForms.OfType<frmMain>().First(f => f != main);
            Driver.Say("again", again.Visible + " " + login.Visible);

            again.Location = new Point(140, 90);
            again.Size = new Size(500, 620);
            Driver.Pump(0.5);
            Driver.Say("exit", "now");
            Click(Driver.Get<ToolStripMenuItem>(again, "tipExit"));
        }

        /// <summary>
        /// With a newer version in appconfig.xml the update check asks, downloads the
        /// package into the install folder and starts AutoUpdate with the install folder.
        /// </summary>
        public static void Update(string[] args)
        {
            string folder = Path.GetDirectoryName(Application.ExecutablePath);
            string log = Path.Combine(folder, "Logs", "DesktopLog.txt");
            frmMain main = Driver.Login();
            Driver.AnswerMessageBoxes(() => Driver.Wait(() => File.ReadAllText(log).Contains("AutoUpdate started"), 40), DialogResult.Yes);
            Driver.Say("package", File.Exists(Path.Combine(folder, "update.txt")));
            Driver.Say("trayicon", Driver.Get<NotifyIcon>(main, "notifyIcon1").Visible);
            Driver.Say("autoupdate", File.ReadAllLines(log).LastOrDefault(l => l.Contains("AutoUpdate started")));
        }
    }
}

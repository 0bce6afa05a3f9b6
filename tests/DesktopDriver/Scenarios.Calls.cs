using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ElleLix;

namespace DesktopDriver
{
    /// <summary>Job scenarios of the directory, the Calls tab and dialing.</summary>
    public static partial class Scenarios
    {
        /// <summary>The directory's rows, the search box (args[0]) and the dial cell of the first row it leaves.</summary>
        public static void DirectoryDial(string[] args)
        {
            frmMain main = Driver.Login();
            DataGridView grid = main.userControl_Directory1.dgv_data;
            Driver.Wait(() => grid.Rows.Count > 0, 30);
            Driver.Say("directory.rows", grid.Rows.Count);
            main.userControl_Directory1.searchTextBox.Text = args[0];
            Driver.Say("directory.filtered", string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colName"].Value)));
            ClickCell(grid, "colDialIamge", 0);
            Driver.Pump(3);
        }

        /// <summary>
        /// A call dialled from the directory shows in the Calls tab; Transfer opens the transfer window, whose
        /// row for args[0] is picked and Transfer pressed; then Hangup.
        /// </summary>
        public static void LiveCalls(string[] args)
        {
            frmMain main = Driver.Login();
            DataGridView calls = main.userControlListCalls1.dgv_data;
            DialAndWait(main, 1);
            Driver.Say("calls.called", calls.Rows[0].Cells["colCalled"].Value);
            WhenOpen("frmTransferCallInput", form =>
            {
                var transfer = (frmTransferCallInput)form;
                DataGridView picker = transfer.userControlTransferDirectory1.dgv_data;
                Driver.Say("transfer.choices", string.Join(",", picker.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colType"].Value + ":" + r.Cells["colNumber"].Value
                    + (r.Cells["colStatus"].Value is System.Drawing.Image ? ":" + frmMain.tablePeerStatusName[r.Cells["colNumber"].Value] : ""))));
                picker.CurrentCell = picker.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["colNumber"].Value) == args[0]).Cells["colName"];
                transfer.btn_Transfer.PerformClick();
            }, () => ClickCell(calls, "Transfer", 0));
            Driver.Wait(() => Convert.ToString(calls.Rows[0].Cells["colCalled"].Value) == args[0], 20);
            Driver.Say("calls.called", calls.Rows[0].Cells["colCalled"].Value);
            ClickCell(calls, "Hangup", 0);
            Driver.Wait(() => calls.Rows.Count == 0, 20);
            Driver.Say("calls.rows", calls.Rows.Count);
        }

        /// <summary>
        /// Attended transfer and conference on the desk phone (PhoneEnable, PhoneSelected): with one call the
        /// new-call flow (the transfer window: number args[0], the call button, then the transfer or conference button),
        /// then with two calls the existing-call choice. The desk-phone stand-in prints the keys it receives.
        /// </summary>
        public static void DeskPhone(string[] args)
        {
            frmMain main = Driver.Login();
            DataGridView calls = main.userControlListCalls1.dgv_data;
            DialAndWait(main, 1);
            foreach (string action in new[] { "AttendedTransfer", "ConferenceCall" })
            {
                WhenOpen("frmTransferCallInput", form =>
                {
                    var transfer = (frmTransferCallInput)form;
                    (transfer.isConferenceCall ? transfer.tb_ConfNumber : transfer.tb_AC_Number).Text = args[0];
                    transfer.userControlTransferDirectory1.dgv_data.ClearSelection();
                    (transfer.isConferenceCall ? transfer.btn_Conference_Call : transfer.btn_AC_Call).PerformClick();
                    (transfer.isConferenceCall ? transfer.btn_Conference : transfer.btn_AC_Transfer).PerformClick();
                }, () => ClickCell(calls, action, 0));
            }
            DialAndWait(main, 2);
            foreach (string action in new[] { "AttendedTransfer", "ConferenceCall" })
            {
                WhenOpen("frmAttendedCallTransferOption", form =>
                {
                    var option = (frmAttendedCallTransferOption)form;
                    option.rb_ExistingCall.Checked = true;
                    option.DialogResult = DialogResult.OK;
                }, () => ClickCell(calls, action, 0));
                Driver.Pump(1);
            }
        }

        /// <summary>
        /// DesktopDialer.exe (args[0]) with the link args[1] while Desktop runs; the hotkey, then a copy of
        /// args[2]; the tray dial icon, then a copy of args[3]. Under Mono no window sends the clipboard-viewer
        /// message, and Ctrl+C from the hotkey or the tray icon copies nothing, so the copy and the message are
        /// given here.
        /// </summary>
        public static void Dialing(string[] args)
        {
            frmMain main = Driver.Login();
            Driver.Pump(2);
            Process dialer = Process.Start(new ProcessStartInfo("mono", "\"" + args[0] + "\" \"" + args[1] + "\"") { UseShellExecute = false });
            Driver.Wait(() => dialer.HasExited, 20);
            Driver.Pump(3);

            SendMessage(main, 0x312);
            Clipboard.SetText(args[2]);
            SendMessage(main, 776);
            Driver.Pump(3);

            DateTime before = frmMain.hotkeypressedtime;
            Driver.Invoke(main, "DialNotifyIcon_MouseClick", Driver.Get<NotifyIcon>(main, "DialNotifyIcon"), new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Driver.Say("tray.ctrlc", Driver.Wait(() => frmMain.hotkeypressedtime != before, 3));
            Clipboard.SetText(args[3]);
            SendMessage(main, 776);
            Driver.Pump(3);
        }

        /// <summary>Delivers a window message to the main window's WndProc.</summary>
        static void SendMessage(Form form, int msg)
        {
            Driver.Invoke(form, "WndProc", Message.Create(form.Handle, msg, IntPtr.Zero, IntPtr.Zero));
        }

        /// <summary>Dials the first directory row and waits until the Calls tab lists that many calls.</summary>
        static void DialAndWait(frmMain main, int count)
        {
            DataGridView directory = main.userControl_Directory1.dgv_data;
            Driver.Wait(() => directory.Rows.Count > 0, 30);
            ClickCell(directory, "colDialIamge", 0);
            Driver.Say("calls.shown", Driver.Wait(() => main.userControlListCalls1.dgv_data.Rows.Count == count, 30));
        }

        /// <summary>
        /// Runs the action; once a form of that type opens (a modal window the action shows, on this thread or another),
        /// acts on it once, queued on the form's own message loop so that the UI thread is not blocked, and pumps until
        /// the act is done.
        /// </summary>
        static void WhenOpen(string formType, Action<Form> act, Action action)
        {
            bool started = false, done = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
                if (started || form == null)
                    return;
                started = true;
                form.BeginInvoke((Action)(() =>
                {
                    act(form);
                    done = true;
                }));
            };
            timer.Start();
            try
            {
                action();
                Driver.Wait(() => done, 10);
            }
            finally
            {
                timer.Stop();
            }
            Driver.Say(formType, done);
        }
    }
}

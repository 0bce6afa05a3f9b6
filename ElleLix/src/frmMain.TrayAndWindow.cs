/*
 * Manages the main form's tray icon, menus and window tracking, and a local UDP listener that
 * hands incoming text to Dial. A background thread polls the foreground window once per second and
 * records the last window that isn't the shell, so the tray's dial action can return focus there
 * before starting Dialer.PressCtrlC on a separate thread. That polling thread is tied to a
 * tick-based id in activeWindow_ThreadID: starting a new poller or stopping clears or replaces the
 * id, and any older loop exits at its next check. The UDP client binds to loopback and re-arms its
 * receive inside each callback.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using LogApp;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        private void lbl_DeletePattern_Click(object sender, EventArgs e)
        {
            try
            {
                // A negative SelectedIndex means nothing is selected, so nothing is removed.
                if (frmSettings.lb_PatternList.SelectedIndex >= 0)
                {
                    string item = frmSettings.lb_PatternList.GetItemText(frmSettings.lb_PatternList.SelectedIndex);
                    frmSettings.lb_PatternList.Items.RemoveAt(frmSettings.lb_PatternList.SelectedIndex);
                }
            }
            catch (Exception ex)
            { }
        }



        private string GetActiveWindowTitle()
        {
            // Titles longer than the buffer are cut off at the buffer size rather than failing.
            const int nChars = 256;
            StringBuilder Buff = new StringBuilder(nChars);
            IntPtr handle = GetForegroundWindow();
            if (GetWindowText(handle, Buff, nChars) > 0)
            {
                return Buff.ToString();
            }
            // Null covers both a window with an empty title and a failed call, since both report a
            // length of zero.
            return null;
        }



        private void lbl_settings_Click(object sender, EventArgs e)
        {
            try
            {
                this.frmSettings.ShowDialog();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        private void lbl_About_Click(object sender, EventArgs e)
        {
            try
            {
                FrmAbout about = new FrmAbout();
                about.ShowDialog();
            }
            catch (Exception ex)
            { }
        }

        private void DialNotifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                dialFromNotifyIcon();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Holds the Win key down around a press and release of another key, then releases the Win
        /// key; each release call adds flag 2 to the flags used for its press.
        /// </summary>
        public void dialFromNotifyIcon_()
        {
            try
            {
                keybd_event(VK_LeFT_Win, 0x45, KEYEVENTF_EXTENDEDKEY, 0);
                keybd_event(0x09, 0x8f, 0, 0);
                keybd_event(0x09, 0x8f, 2, 0);
                keybd_event(VK_LeFT_Win, 0x45, KEYEVENTF_EXTENDEDKEY | 2, 0);
                if (ShowDialer == false)
                {
                    objdial.Hide();
                }
            }
            catch (Exception ex)
            { }
        }

        public void dialFromNotifyIcon()
        {
            try
            {
                // LastActiveHandle is filled by GetLastWindow; while it is still zero, focus is
                // left where it is.
                if (LastActiveHandle != IntPtr.Zero)
                {
                    SetForegroundWindow(LastActiveHandle);
                }
                // Runs on its own thread so this tray or menu handler returns without waiting for
                // it.
                var thread = new Thread(Dialer.PressCtrlC);
                thread.Start();
                if (ShowDialer == false)
                {
                    objdial.Hide();
                }
            }
            catch (Exception ex)
            { }
        }




        private void mi_Settings_Click(object sender, EventArgs e)
        {
            try
            {
                // The target handler ignores its arguments, so passing nulls is harmless.
                lbl_settings_Click(null, null);
            }
            catch (Exception ex)
            { }
        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            lbl_About_Click(null, null);
        }

        private void dialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                dialFromNotifyIcon();
            }
            catch (Exception ex)
            {
            }
        }


        private void frmMain_SystemColorsChanged(object sender, EventArgs e)
        {
            try
            {
                // Takes the file name after the last backslash and before the first dot, so a
                // value ending in "\classic.theme" gives "classic" and selects the solid control
                // colour; a missing key yields null, the ToString call throws, and the catch
                // leaves the colours unchanged.
                if (Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Themes", "CurrentTheme", string.Empty).ToString().Split('\\').Last().Split('.').First().ToString().Trim().ToString().ToLower().Equals("classic".Trim().ToLower().ToString()))
                {
                    lbl_About.BackColor = lbl_settings.BackColor = SystemColors.Control;
                    refreshIcon_SetBackColor(SystemColors.Control);
                }
                else
                {
                    lbl_About.BackColor = lbl_settings.BackColor = Color.Transparent;
                    refreshIcon_SetBackColor(Color.Transparent);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a left-button double click opens settings.
                if (e.Button == MouseButtons.Left)
                {
                    SettingMenuItem_Click(null, null);
                }
            }
            catch (Exception ex)
            {
            }
        }

        public void Start_ActiveWindow_Reconnect()
        {
            try
            {
                // Clearing the id first makes any running poller exit within one sleep period, so
                // at most one loop keeps updating the handles after that.
                Stop_ActiveWindow_Reconnect();
                // Tick counts are non-zero, so a started loop never matches the zero that Stop
                // writes.
                activeWindow_ThreadID = DateTime.Now.Ticks;
                thread_ActiveWindow_Reconnect = new Thread(GetLastWindow);
                thread_ActiveWindow_Reconnect.Start(activeWindow_ThreadID);
            }
            catch (Exception en)
            {
                Log4Net.WriteLog(en.ToString(), LogApp.LogType.ERROR);
            }
        }

        public void Stop_ActiveWindow_Reconnect()
        {
            try
            {
                // Only changes the shared id; the loop notices the mismatch after its current
                // sleep, so stopping is not immediate.
                activeWindow_ThreadID = 0;
            }
            catch (Exception en)
            {
                Log4Net.WriteLog(" Exception Ignored", LogApp.LogType.WARN);
            }
        }


        private void frmMain_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipping the minimized state keeps LastBound and LastState at the last normal or
                // maximized geometry, which is what a restore needs.
                if (this.WindowState != FormWindowState.Minimized)
                {
                    this.LastBound = this.Bounds;
                    this.LastState = this.WindowState;
                }
            }
            catch (Exception ex)
            { }
        }

        private void frmMain_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState != FormWindowState.Minimized)
                {
                    this.LastBound = this.Bounds;
                    this.LastState = this.WindowState;
                }
            }
            catch (Exception ex)
            { }
        }

        public void GetLastWindow(object obj)
        {
            try
            {
                long tempThreadId = (long)obj;
                // The loop ends when the app stops running or when a newer Start or a Stop changes
                // the shared id away from this thread's copy.
                while (isAppRunning && (tempThreadId == activeWindow_ThreadID))
                {
                    try
                    {
                        const int nChars = 256;
                        StringBuilder Buff = new StringBuilder(nChars);
                        IntPtr Lasthandle = GetForegroundWindow();

                        // Acts only on a change of foreground window, so an unchanged window
                        // causes no process lookup or log line once per second.
                        if (Lasthandle != IntPtr.Zero && LastHandle != Lasthandle)
                        {
                            uint proccessId = 0;
                            GetWindowThreadProcessId(Lasthandle, out proccessId);
                            Process pr = Process.GetProcessById(((int)proccessId));
                            // LastHandle is updated for every change, including shell windows, so
                            // returning to the same shell window isn't looked up again.
                            LastHandle = Lasthandle;
                            // Shell and desktop processes are excluded so that focus is later
                            // restored to an application window, not to the taskbar or desktop.
                            if (pr.ProcessName.ToLower() != "explorer" && !pr.ProcessName.ToLower().StartsWith("explorer.") && pr.ProcessName.ToLower() != "desktop" && !pr.ProcessName.ToLower().StartsWith("desktop."))
                            {
                                LastActiveHandle = Lasthandle;
                                Log4Net.WriteLog("Process ID:" + proccessId + " NAME:" + pr.ProcessName, LogApp.LogType.WARN);
                            }
                        }

                    }
                    catch (Exception e)
                    {
                        LogApp.Log4Net.WriteLog(e.ToString(), LogApp.LogType.ERROR);
                    }
                    // Sleeps after each poll, including after a failed lookup that was logged
                    // above.
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            { }
        }


        public void Start_Tel_UDPClient()
        {
            try
            {
                // Binding to the loopback address means only processes on this machine can send to
                // the port.
                IPEndPoint localEP = new IPEndPoint(IPAddress.Loopback, frmMain.TelProtocolPort);
                // If the port is already in use the constructor throws, the error is logged and no
                // receive is started.
                UDPClient = new UdpClient(localEP);
                try
                {
                    UDPClient.BeginReceive(new AsyncCallback(ReceiveData), null);
                }
                catch (Exception e)
                {
                    Log4Net.WriteLog(e.ToString(), LogApp.LogType.ERROR);
                }
            }
            catch (Exception en)
            {
                Log4Net.WriteLog(en.ToString(), LogApp.LogType.ERROR);
            }
        }

        private void ReceiveData(IAsyncResult res)
        {
            try
            {
                // EndReceive overwrites this endpoint with the sender's address; the initial value
                // is only a placeholder required by the ref parameter.
                IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, frmMain.TelProtocolPort);
                Byte[] data = UDPClient.EndReceive(res, ref remoteEP);
                // Re-arming before the payload is handled keeps the socket listening even if
                // decoding or Dial fails; if EndReceive itself throws, this line is skipped and
                // listening stops.
                UDPClient.BeginReceive(new AsyncCallback(ReceiveData), null); // Restart listening for udp data packages
                LogApp.Log4Net.WriteLog("DesktopDialer Event Received", LogApp.LogType.WARN);
                // The payload is decoded as UTF-8 and then HTML-decoded, so "&amp;" arrives as
                // "&".
                string message = WebUtility.HtmlDecode(Encoding.UTF8.GetString(data));
                // Dial runs on a new thread so the callback returns at once and further datagrams
                // are not held up.
                var threadField = new Thread(Dial);
                threadField.Start(message);
            }
            catch (Exception en)
            {
                Log4Net.WriteLog(en.ToString(), LogApp.LogType.ERROR);
            }
        }

        public void Stop_Tel_UDPClient()
        {
            try
            {
                // Closing completes any pending receive, whose callback then fails in EndReceive
                // and logs the error instead of re-arming.
                UDPClient.Close();
            }
            catch (Exception en)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The disposing flag limits cleanup of the designer components to explicit disposal,
            // not finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

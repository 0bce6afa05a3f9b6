/*
 * Startup and settings-driven behaviour of the main window. The load handler restores saved window
 * geometry and the settings-dialog contents, picks the active service profile, then starts one
 * background thread per data source, each given a DateTime.Now.Ticks value as its token.
 * Cell-click handlers on the directory, presence, recent-call and voicemail grids dial, play, stop
 * or download on new threads. Saving integration settings persists them, logs in to the CRMs again
 * and replaces the calendar and contact threads by changing their token fields and starting fresh
 * ones. The calendar loop polls every 30 seconds while any calendar source is enabled and its
 * token is current, splitting Office 365 and G Suite events into primary and secondary accounts.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using LogApp;
using System.Reflection;
using ElleLix;
using BrightIdeasSoftware;
using HtmlAgilityPack;

using ElleLix.CRMPopups;
using ElleLix.SettingsData;
using NCrontab;
using Google.Apis.Calendar.v3.Data;
using System.Net.Http;
using ElleLix.Office365;
using ElleLix.Office365.Calendar;
using ElleLix.CRMPopups.GSuite;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Everything before the folder removal sits in one try block. The first exception is
        /// logged and skips every later step, including the thread starts, hotkey registration and
        /// grid handler subscriptions. The folder removal at the end still runs.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            try
            {
                InitializeControllers();

                // Comes before any of the saved-setting fields below, such as MainFormState,
                // MainFormWidth or HotKey, is read.
                Load_AppConfig();

                // Calls the colour-change handler directly, so the current system colours are
                // applied once at startup and not only when they change.
                frmMain_SystemColorsChanged(null, null);

                setSettingDialogueClick();

                setFeature();
                // For a normal window the saved bounds are applied only when both saved dimensions
                // are positive. A zero or negative width or height keeps the designer size and
                // position.
                if (MainFormState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Normal;
                    if (MainFormWidth > 0 && MainFormHeight > 0)
                    {
                        Size sz = new Size();
                        sz.Width = MainFormWidth;
                        sz.Height = MainFormHeight;
                        this.Size = sz;
                        Point pIntPtr = new Point();
                        pIntPtr.X = MainLocationX;
                        pIntPtr.Y = MainLocationY;
                        this.Location = pIntPtr;
                    }
                }
                else
                {
                    // For maximized or minimized states the size is set unconditionally and
                    // WindowState is assigned last, so these bounds are the ones the window
                    // returns to when restored.
                    Size sz = new Size();
                    sz.Width = MainFormWidth;
                    sz.Height = MainFormHeight;
                    this.Size = sz;

                    // A negative coordinate on either axis moves the whole window to (20, 20). For
                    // example, a saved (-8, 300) gives (20, 20), not (20, 300).
                    if (MainLocationX < 0 || MainLocationY < 0)
                    {
                        Point pIntPtr = new Point();
                        pIntPtr.X = 20;
                        pIntPtr.Y = 20;
                        this.Location = pIntPtr;
                    }
                    else
                    {
                        Point pIntPtr = new Point();
                        pIntPtr.X = MainLocationX;
                        pIntPtr.Y = MainLocationY;
                        this.Location = pIntPtr;
                    }
                    this.WindowState = MainFormState;
                }

                // ShowMiniPop decides which of the two radio buttons starts checked.
                frmSettings.Enable_SearchContactControls(SearchContact);
                if (ShowMiniPop == true)
                {
                    frmSettings.rb_ShowMiniPop.Checked = true;
                }
                else
                {
                    frmSettings.rb_ShowContact.Checked = true;
                }
                frmSettings.Fill_comBox_SearchContact(SelectedCRM_Popup);


                // Both tab fields start on the presence header. The same label is clicked
                // programmatically further down to open that tab.
                this.previousTab = this.currentTab = this.lbl_tabPresenceHeader;

                // Comma-separated entries are added as written, so "a, ,b" adds "a" and "b" and
                // skips the blank middle entry. A leading space in an entry is kept, because only
                // the test trims.
                List<string> ArryExList = exclusionList.Split(',').ToList();
                if (ArryExList.Count > 0)
                {
                    foreach (string s in ArryExList)
                    {
                        if (s != null && s.Trim().Length > 0)
                        {
                            frmSettings.lb_exclusionList.Items.Add(s);
                        }
                    }
                }

                // Pattern masks follow the same rule as the exclusion list: blank entries are
                // skipped and the rest are added untrimmed.
                List<string> ArryMask = Mask.Split(',').ToList();
                if (ArryMask.Count > 0)
                {
                    foreach (string myStr in ArryMask)
                    {
                        if (myStr != null && myStr.Trim().Length > 0)
                        {
                            frmSettings.lb_PatternList.Items.Add(myStr);
                        }
                    }
                }

                try
                {
                    // If GetFormatsArryList throws, AllFormats keeps its earlier value and the
                    // load continues.
                    ElleLix.CRMPopups.CRMHelperCls.AllFormats = new ArrayList(GetFormatsArryList());
                }
                catch (Exception ex) { }


                frmSettings.startupCheckBox.Checked = isStartup();
                frmSettings.chk_presence.Checked = Presencevalue;

                frmSettings.tb_setting_url.Text = frmLogin.ConfigUrl;

                // Each service row becomes a combo item made of its Number text and its integer
                // service_id. A row whose service_id does not convert is logged and left out
                // without stopping the load.
                frmSettings.cmb_profile.Items.Clear();
                foreach (DataRow dr in ConfigSettings.tableService.Rows)
                {
                    try
                    {
                        int value = System.Convert.ToInt32(dr["service_id"]);
                        ElleLix.Comboitem item = new ElleLix.Comboitem(dr["Number"].ToString(), value);
                        frmSettings.cmb_profile.Items.Add(item);
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                    }
                }
                // Needs at least one item. With an empty service table this assignment throws, and
                // the outer catch ends the load here.
                frmSettings.cmb_profile.SelectedIndex = 0;

                // Selects the profile whose Id equals the service chosen at login. When none
                // matches, including a negative selectedservice, the first item stays selected and
                // its Id is written back. For example, selectedservice -1 with items 10 and 12
                // ends with selectedservice 10.
                bool isFound = false;
                if (frmLogin.selectedservice >= 0)
                {
                    for (int si = 0; si < frmSettings.cmb_profile.Items.Count; si++)
                    {
                        if ((frmSettings.cmb_profile.Items[si] as ElleLix.Comboitem).Id == frmLogin.selectedservice)
                        {
                            frmSettings.cmb_profile.SelectedIndex = si;
                            isFound = true;
                            break;
                        }
                    }
                }

                if (!isFound)
                {
                    if (frmSettings.cmb_profile.SelectedIndex >= 0)
                    {
                        frmLogin.selectedservice = (frmSettings.cmb_profile.SelectedItem as ElleLix.Comboitem).Id;
                    }
                }

                filePresenceDataGridView();

                CallingDevicesHelper callingDevicesHelper = new CallingDevicesHelper();
                // Uses frmLogin.selectedservice as settled just above, so the calling device
                // follows the profile shown in the combo box.
                callingDevicesHelper.SetCallingDevice(frmLogin.selectedservice, ConfigSettings.tableExtension, ConfigSettings.tableDevices, ConfigSettings.tableDevice);
                // Set before any loader thread starts.
                isLoadThreadRunning = true;

                // Each loader gets the current tick count as its start argument, and the same
                // value is stored in the matching ThreadID field. The calendar loop exits once its
                // argument no longer equals its field. saveOffice365Settings uses this to replace
                // the calendar and contact threads by changing those fields.
                ThreadID_DirectoryThread = DateTime.Now.Ticks;
                DirectoryThread = new Thread(LoadDirectory);
                DirectoryThread.Start(ThreadID_DirectoryThread);


                ThreadID_RecentCallsThread = DateTime.Now.Ticks;
                RecentCallsThread = new Thread(LoadRecentCalls);
                RecentCallsThread.Start(ThreadID_RecentCallsThread);


                ThreadID_VoiceMailThread = DateTime.Now.Ticks;
                VoiceMailThread = new Thread(LoadVoiceMail);
                VoiceMailThread.Start(ThreadID_VoiceMailThread);


                ThreadID_listCallsThread = DateTime.Now.Ticks;
                listCallsThread = new Thread(LoadListCalls);
                listCallsThread.Start(ThreadID_listCallsThread);

                LoginCRMsInThread();

                ThreadID_sfbStatusThread = DateTime.Now.Ticks;
                sfbStatusThread = new Thread(LoadSFB);
                sfbStatusThread.Start(ThreadID_sfbStatusThread);


                ThreadID_office365CalendarThread = DateTime.Now.Ticks;

                office365CalendarThread = new Thread(loadOffice365Calendar);
                office365CalendarThread.Start(ThreadID_office365CalendarThread);

                ThreadID_ContactThread = DateTime.Now.Ticks;

                office365ContactThread = new Thread(loadContacts);
                office365ContactThread.Start(ThreadID_ContactThread);

                // The agent extension label comes from the selected profile. The recent-calls
                // handler compares call parties against this text to choose whom to dial back.
                lbl_AgentExtension.Text = (frmSettings.cmb_profile.SelectedItem as ElleLix.Comboitem).Number;

                // Reuses the tab click handler, with the presence label as sender, to open the
                // presence tab.
                lbl_tabSettingHeader_Click(this.lbl_tabPresenceHeader, null);

                // Any previous registration is dropped first. A new one is made only for key codes
                // 112 to 123, the Windows virtual-key codes F1 to F12, combined with Ctrl, so any
                // other stored value leaves no hotkey.
                UnRegister();
                if (HotKey >= 112 && HotKey <= 123)
                {
                    Register((uint)HOT_KEY_MODIFIERS.MOD_CONTROL, (uint)HotKey);
                }
                // SetClipboardViewer adds this window to the Win32 clipboard viewer chain. It
                // returns the handle of the next viewer in that chain.
                _ClipboardViewerNext = SetClipboardViewer(this.Handle);
                setDialer();

                StartSipControler();
                StartTSPControler();
                Start_Tel_UDPClient();
                // These subscriptions are made once per load. Each handler uses the clicked
                // column's name or tag to decide what a click does.
                this.userControlVoiceMail1.dgv_data.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(userControlVoiceMail1_Cell_Click);
                this.userControl_Directory1.dgv_data.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(userControl_Directory1_Cell_Click);
                ((ObjectListView)this.userControlPresenceList1.dlv_data).CellClick += new EventHandler<CellClickEventArgs>(userControlPresenceList1_Cell_Click);
                this.userControlRecentCalls1.dgv_data.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(userControlHistory1_Cell_Click);

                this.userControlListCalls1.dgv_data.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(UserControlListCall_Cell_Click);
                

                // The update check runs on its own thread, so its message box and download dialog
                // block that thread and not the load.
                Thread Thread_CheckForApp_Update = new Thread(checkforUpdate);
                Thread_CheckForApp_Update.Start();

                isAppRunning = true;
                Start_ActiveWindow_Reconnect();
                registerEvent_refreshIcon_Click();
                this.Refresh();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }

            try
            {
                // Runs in its own try, so it happens even when the load above failed. Each folder
                // beside the executable is deleted recursively with its contents, and any error is
                // ignored.
                if (Directory.Exists(Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceMailFiles\\"))
                {
                    Directory.Delete(Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceMailFiles\\", true);
                }

                if (Directory.Exists(Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceAnsweredHistoryFiles\\"))
                {
                    Directory.Delete(Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceAnsweredHistoryFiles\\", true);
                }
            }
            catch (Exception ex) { }
        }

        public void checkforUpdate()
        {
            try
            {
                DataRow[] dtrow_software = ConfigSettings.tableSoftware.Select("id='sydalor_desktop'");
                string software_id = dtrow_software[0]["software_id"].ToString();

                DataRow[] software_versions = ConfigSettings.tableSoftwareVersion.Select("software_id=" + software_id);
                string cloudVersion = software_versions[0][1].ToString();

                string url = dtrow_software[0]["URL"].ToString();

                Version applicationVersion = Assembly.GetExecutingAssembly().GetName().Version;

                // Version compares component by component, so "2.10" counts as newer than "2.9".
                if (Version.Parse(cloudVersion) > applicationVersion)
                {
                    DialogResult dlgResult = MessageBox.Show("New Version " + cloudVersion + " available for download, do you want to update?", "Desktop", MessageBoxButtons.YesNo);
                    if (dlgResult == DialogResult.Yes)
                    {
                        try
                        {
                            // OpenExeConfiguration(None).FilePath is the path of the executable's
                            // configuration file. It is lowercased and copied to the same path
                            // plus ".tmp", replacing any earlier copy. A failed copy does not stop
                            // the update.
                            string ExeFilePath = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None).FilePath.ToLower(); //assuming application is running from same folder as exe.
                            string ExeFileCopyPath = ExeFilePath + ".tmp";
                            System.IO.File.Copy(ExeFilePath, ExeFileCopyPath, overwrite: true);
                        }
                        catch (Exception ex) { }
                        // The download thread starts before frm is assigned and shown. ShowDialog
                        // blocks this worker thread until StartDownload closes frm.
                        new Thread(StartDownload).Start(url);
                        frm = new Form1();
                        frm.ShowDialog();
                    }

                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// obj is the download URL. The two-second pause comes before frm is used; this leaves time
        /// for checkforUpdate to assign frm, which happens only after this thread starts.
        /// </summary>
        public void StartDownload(object obj)
        {
            try
            {
                string url = obj.ToString();
                object[] notifyIcons = new object[2];
                notifyIcons[0] = DialNotifyIcon;
                notifyIcons[1] = notifyIcon1;
                System.Threading.Thread.Sleep(2000);
                // Passes the URL, the login form's credentials and both notify icons, packed in a
                // two-element array.
                Updates.Download(url, frmLogin.UserName, frmLogin.Password, notifyIcons);
                frm.Close();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }


        /// <summary>
        /// Creates the dialer at its saved position and keeps that position current through
        /// LocationChanged. When the dialer is not shown, its separator and top-most menu item are
        /// hidden as well. The top-most click handler runs in both cases, applying its effect once
        /// at startup.
        /// </summary>
        public void setDialer()
        {
            try
            {
                objdial = new Dialer();
                objdial.Location = new System.Drawing.Point(DialerLocationX, DialerLocationY);
                objdial.LocationChanged += new EventHandler(DialerLocationChangedEvent);

                if (ShowDialer)
                {
                    objdial.Show();
                }
                else
                {
                    toolStripSeparator1.Visible = false;
                    MenuItemTopMost.Visible = false;
                }


                MenuItemTopMost_Click(null, null);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /// <summary>
        /// Copies every move of the dialer into the same location fields that setDialer reads to
        /// place it.
        /// </summary>
        public void DialerLocationChangedEvent(object sender, EventArgs e)
        {

            try
            {
                DialerLocationX = objdial.Location.X;
                DialerLocationY = objdial.Location.Y;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /// <summary>
        /// Header clicks, with RowIndex -1, are ignored. Each action reads its values from the
        /// clicked row on the UI thread, then does the work on a new thread.
        /// </summary>
        public void userControlHistory1_Cell_Click(object sender, DataGridViewCellEventArgs ev)
        {
            try
            {
                if (userControlRecentCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "colDialIamge")
                {
                    if (ev.RowIndex != -1)
                    {
                        DataGridViewRow row = userControlRecentCalls1.dgv_data.Rows[ev.RowIndex];

                        string callerFrom = string.Empty;
                        string callerMakeTo = string.Empty;

                        string localExtNumber = lbl_AgentExtension.Text;

                        callerFrom = Convert.ToString(row.Cells["colCaller"].Value);
                        callerMakeTo = Convert.ToString(row.Cells["colCalled"].Value);

                        // Dial target: when the agent extension is the called party, the caller is
                        // dialled; otherwise the called party is. With extension "201", caller
                        // "201" and called "5550" dials "5550", and caller "5550" with called
                        // "201" also dials "5550". When neither party matches, the called number
                        // is dialled.
                        string makeCallto = callerMakeTo;

                        if (!localExtNumber.Equals(callerMakeTo) && !localExtNumber.Equals(callerFrom))
                        {
                            makeCallto = callerMakeTo;
                        }
                        else if (localExtNumber.Equals(callerMakeTo))
                        {
                            makeCallto = callerFrom;
                        }
                        else if (localExtNumber.Equals(callerFrom))
                        {
                            makeCallto = callerMakeTo;
                        }

                        Thread th = new Thread(Dial);
                        th.Start(makeCallto);
                    }
                }
                else if (userControlRecentCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "colPlayIamge")
                {
                    if (ev.RowIndex != -1)
                    {
                        DataGridViewRow row = userControlRecentCalls1.dgv_data.Rows[ev.RowIndex];

                        // Play and stop both pass the recording cell and the start-time text, so
                        // the same pair identifies one recording for both actions.
                        string str = Convert.ToString(row.Cells["colRecording"].Value);
                        string id = Convert.ToString(row.Cells["colStartTime"].Value);
                        Thread th1 = new Thread(() =>
                        {
                            userControlRecentCalls1.playCallRecording(str, id);
                            return;
                        });
                        th1.Start();
                    }
                }
                else if (userControlRecentCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "colStopIamge")
                {
                    if (ev.RowIndex != -1)
                    {
                        DataGridViewRow row = userControlRecentCalls1.dgv_data.Rows[ev.RowIndex];

                        string path = Convert.ToString(row.Cells["colRecording"].Value);
                        string id = Convert.ToString(row.Cells["colStartTime"].Value);
                        Thread th = new Thread(() =>
                        {
                            userControlRecentCalls1.Stopplay(path, id);
                            return;
                        });
                        th.Start();
                    }
                }
                else if (userControlRecentCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "colDownloadImage")
                {
                    if (ev.RowIndex != -1)
                    {
                        DataGridViewRow row = userControlRecentCalls1.dgv_data.Rows[ev.RowIndex];

                        // Download needs only the recording value.
                        string path = Convert.ToString(row.Cells["colRecording"].Value);

                        Thread th = new Thread(() =>
                        {
                            userControlRecentCalls1.DownloadFile(path);
                            return;
                        });
                        th.Start();
                    }
                }

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /// <summary>
        /// Dialling depends on the view. In Tile view, a double-click anywhere on a row dials. In
        /// Details view, a single click dials only in the column whose Tag is "coldialimage". The
        /// number is the first field of the bound DataRowView's row, trimmed; a row object that is
        /// not a DataRowView throws and is logged.
        /// </summary>
        public void userControlPresenceList1_Cell_Click(object sender, CellClickEventArgs e)
        {
            try
            {
                if (e.ClickCount == 2 && ((ObjectListView)this.userControlPresenceList1.dlv_data).View == View.Tile)
                {
                    if (e.RowIndex > -1)
                    {
                        string CalledNumber = ((e.Item.RowObject) as System.Data.DataRowView).Row.ItemArray[0].ToString().Trim();
                        Thread th = new Thread(Dial);
                        th.Start(CalledNumber);
                    }
                }
                else if (e.ClickCount == 1 && ((ObjectListView)this.userControlPresenceList1.dlv_data).View == View.Details && ((ObjectListView)this.userControlPresenceList1.dlv_data).Columns[e.ColumnIndex].Tag == "coldialimage")
                {
                    if (e.RowIndex > -1)
                    {
                        string CalledNumber = ((e.Item.RowObject) as System.Data.DataRowView).Row.ItemArray[0].ToString().Trim();
                        Thread th = new Thread(Dial);
                        th.Start(CalledNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// A click in the dial-image column of a data row dials that row's colNumber cell on a new
        /// thread. Header clicks do nothing.
        /// </summary>
        public void userControl_Directory1_Cell_Click(object sender, DataGridViewCellEventArgs ev)
        {
            try { 
            if (userControl_Directory1.dgv_data.Columns[ev.ColumnIndex].Name == "colDialIamge")
            {
                if (ev.RowIndex != -1)
                {
                    string CalledNumber = Convert.ToString(userControl_Directory1.dgv_data.Rows[ev.RowIndex].Cells["colNumber"].Value);
                    Thread th = new Thread(Dial);
                    th.Start(CalledNumber);
                }
            }
        }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// In the voicemail grid, the colDialIamge column plays the message and colStopIamge stops
        /// it. Both pass the ColResult value as path and the colTime text as id.
        /// </summary>
        public void userControlVoiceMail1_Cell_Click(object sender, DataGridViewCellEventArgs ev)
        { 
           
            try
            {
                if (userControlVoiceMail1.dgv_data.Columns[ev.ColumnIndex].Name == "colDialIamge")
                {
                    if (ev.RowIndex != -1)
                    {
                        DataGridViewRow row = userControlVoiceMail1.dgv_data.Rows[ev.RowIndex];

                        string path = Convert.ToString(row.Cells["ColResult"].Value);
                        string id = Convert.ToString(row.Cells["colTime"].Value);
                        // The lambda takes an object parameter, so the thread is built with
                        // ParameterizedThreadStart. Start is called with no argument, so the
                        // lambda receives null and ignores it.
                        var th1 = new Thread((unused) =>
                        {
                            userControlVoiceMail1.playVoiceMail(path, id);
                            return;
                        });
                        th1.Start();
                    }
                }
                else if (userControlVoiceMail1.dgv_data.Columns[ev.ColumnIndex].Name == "colStopIamge")
                {
                    if (ev.RowIndex != -1)
                    {
                        DataGridViewRow row = userControlVoiceMail1.dgv_data.Rows[ev.RowIndex];

                        string path = Convert.ToString(row.Cells["ColResult"].Value);
                        string id = Convert.ToString(row.Cells["colTime"].Value);
                        Thread th = new Thread((unused) =>
                        {
                            userControlVoiceMail1.Stopplay(path, id);
                            return;
                        });
                        th.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Settings saving, the CRM login and each thread replacement run in separate try blocks,
        /// so one failure does not skip the rest. The wait cursor is reset on both the success path
        /// and the failure path.
        /// </summary>
        public void saveOffice365Settings(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                #region Save Settings
                try
                {              
                        frmSettings.saveOffice365Settings();

                        //Save CRM Selection
                        try
                        {
                            // The CRM choice is stored only when one is selected; with no
                            // selection the previous value stays.
                            if (frmSettings.cB_Database_CRM.SelectedIndex > -1)
                            {
                                SelectedCRM_Integration = frmSettings.cB_Database_CRM.SelectedItem.ToString();
                                ConfigSettings.SaveSetting("SelectedCRM_Integration", SelectedCRM_Integration);
                            }

                            // Each G Suite option is assigned to its static handler field and
                            // saved as text, for example "True" for a checked box.
                            GSuiteHandler.isGSuiteCalendarEnabled = frmSettings.cB_IsSyncGSuiteCalendars.Checked;
                            ConfigSettings.SaveSetting("isGSuiteCalendarEnabled", GSuiteHandler.isGSuiteCalendarEnabled.ToString());

                            ConfigSettings.SaveSetting("isGSuiteContactsAllowed", frmSettings.cb_IsGSuiteContact.Checked.ToString());
                            GSuiteHandler.isGSuiteContactsAllowed = frmSettings.cb_IsGSuiteContact.Checked;

                            GSuiteHandler.isGSuiteEnabled = frmSettings.userControl_GoogleGSuit_Settings1.cb_IsEnableGSuite.Checked;
                            ConfigSettings.SaveSetting("isGSuiteEnabled", GSuiteHandler.isGSuiteEnabled.ToString());

                            GSuiteHandler.GSuiteClientID = frmSettings.userControl_GoogleGSuit_Settings1.tb_ClientId.Text.Trim();
                            GSuiteHandler.GSuiteClientSecret = frmSettings.userControl_GoogleGSuit_Settings1.tb_ClientSecret.Text.Trim();
                            ConfigSettings.SaveSetting("GSuiteClientID", GSuiteHandler.GSuiteClientID);
                            ConfigSettings.SaveSetting("GSuiteClientSecret", GSuiteHandler.GSuiteClientSecret);
                            //Save CRM
                            frmSettings.saveMSDynamic365Settings();
                            frmSettings.saveWorkbooksSettings();
                            frmSettings.saveFreshdeskSettings();
                            frmSettings.saveHubspotSettings();
                            frmSettings.savePipedriveSettings();

                        }
                        catch (Exception ex)
                        {
                            Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                        }

                        // The success message is shown on a separate thread, and only when
                        // Workbooks is not enabled.
                        if (ElleLix.CRMPopups.WorkbooksCRM.WorkbookData_GetAndLoad.isWorkbooks_Enabled == false)
                        {
                            new Thread(() => {
                                OnUserMsg("Integration Setting Saved Successfully.", 2);
                                return;
                            }).Start();
                        }
                        // The dialog closes even if saving a CRM setting failed, because that
                        // failure was caught inside.
                        frmSettings.Close();                   
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                }
                #endregion

                #region Refresh CRMs
                try
                {
                    LoginCRMsInThread();
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                }
                #endregion

                #region Get Office365Calendar

                CalendarHelper.service = null;
                try
                {
                    pb_CalendarAlarm.Visible = false;
                    // Zeroing the token first makes the old loop fail its token check even if
                    // Abort does not stop it. If anything here throws, the field is still set to
                    // null before a new thread starts with a fresh tick value.
                    ThreadID_office365CalendarThread = 0;
                    office365CalendarThread.Abort();
                    office365CalendarThread = null;
                    
                }
                catch (Exception ex)
                {
                    office365CalendarThread = null;
                }
                ThreadID_office365CalendarThread = DateTime.Now.Ticks;

                office365CalendarThread = new Thread(loadOffice365Calendar);
                office365CalendarThread.Start(ThreadID_office365CalendarThread);
                #endregion


                #region Get Contacts
                Office365ContactHelper.service = null;
                try
                {
                    // Contacts are replaced the same way as the calendar thread. The contact table
                    // is emptied and merged contacts are removed before the new loader starts.
                    ResetAllBools(false);
                    ThreadID_ContactThread = 0;
                    office365ContactThread.Abort();
                    office365ContactThread = null;
                }
                catch (Exception ex)
                {
                    office365ContactThread = null;
                }

                if (dt_Contacts != null)
                {
                    dt_Contacts.Clear();
                }
                ElleLix.AdditionalClasses.ContactsMerger.Remove_MergedContacts("", true);
                ThreadID_ContactThread = DateTime.Now.Ticks;

                office365ContactThread = new Thread(loadContacts);
                office365ContactThread.Start(ThreadID_ContactThread);
                #endregion
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// True when Office 365 is enabled with its calendar option, or G Suite is enabled with its
        /// calendar option; either pair alone is enough. Any exception is logged and gives false.
        /// </summary>
        static bool Get_isCalendar()
        {
           
                bool isCalendarEnabled = false;
            try
            {
                if (ElleLix.CRMPopups.Office365_GraphAPI.Office365Controller.isOffice365Enabled == true && isOffice365Calendar == true)
                {
                    isCalendarEnabled = true;
                }

                if (ElleLix.CRMPopups.GSuite.GSuiteHandler.isGSuiteEnabled == true && ElleLix.CRMPopups.GSuite.GSuiteHandler.isGSuiteCalendarEnabled == true)
                {
                    isCalendarEnabled = true;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                isCalendarEnabled = false;
            }
            return isCalendarEnabled;
        }

        /// <summary>
        /// obj is the tick token passed at start. Each pass sleeps 30 seconds first, then checks
        /// again that a calendar source is enabled and the token is current before fetching, so the
        /// first fetch comes about 30 seconds after start. The loop ends for good when calendars
        /// are disabled or the token changes; only a new thread resumes polling. Errors inside a
        /// pass are logged and the loop continues.
        /// </summary>
        private void loadOffice365Calendar(object obj)
        {
            try
            {
                long callingThread = (long)obj;
                // isrunning is set only when the reload interval is positive.
                if (CalendarLoadInterval > 0)
                {
                    isrunning = true;
                }

                bool isCalenderEnable = Get_isCalendar();
                while (isCalenderEnable == true && callingThread == ThreadID_office365CalendarThread)
                {
                    try
                    {
                        Thread.Sleep(30000);
                        isCalenderEnable = Get_isCalendar();
                        if (isCalenderEnable == true && callingThread == ThreadID_office365CalendarThread)
                        {
                            getCalendar();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Every call loads Office 365 events, and also G Suite events through
        /// getOffice365Calendar. getGSuiteCalendar runs again only when more than
        /// CalendarLoadInterval minutes have passed since LastCalender_DirectLoadTime. For example,
        /// an interval of 5 gives 300 seconds, so with 30-second polling the extra load comes about
        /// every eleventh pass; an interval of 0 or less never adds it.
        /// </summary>
        public void getCalendar()
        {
            try
            {
                getOffice365Calendar();
                int intervalInSeconds = CalendarLoadInterval * 60;
                if(intervalInSeconds > 0)
                {
                    if(DateTime.Now.Subtract(LastCalender_DirectLoadTime).TotalSeconds > intervalInSeconds)
                    {
                        getGSuiteCalendar();
                        LastCalender_DirectLoadTime = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Fetches Office 365 events when both its calendar flag and its enable flag are true, then
        /// G Suite events when both of those flags are true. Each list is split by
        /// IsPrimaryAccount, and each non-empty part goes to setOffice365Calendar. The second
        /// argument is true for the primary part, and the third is true for G Suite events. A null
        /// or empty fetch leads to no call.
        /// </summary>
        public void getOffice365Calendar()
        {
            try
            {
                Log4Net.WriteLog("Getting Office365 Calendar:" + isOffice365Calendar.ToString(), LogApp.LogType.DEBUG);
                if (isOffice365Calendar == true && ElleLix.CRMPopups.Office365_GraphAPI.Office365Controller.isOffice365Enabled == true && isOffice365Calendar == true)
                {
                    List<CalendarAppointment> cal_Events = ElleLix.CRMPopups.Office365_GraphAPI.Office365Controller.get_ListOf_Office365_CalenderEvents();
                    if (cal_Events != null && cal_Events.Count > 0)
                    {
                        List<CalendarAppointment> cal_EventsPrimary = cal_Events.Where(x => x.IsPrimaryAccount.Equals(true)).ToList();
                        if (cal_EventsPrimary != null && cal_EventsPrimary.Count > 0)
                        {
                            setOffice365Calendar(cal_EventsPrimary, true, false);
                        }

                        List<CalendarAppointment> cal_EventsSecondary = cal_Events.Where(x => x.IsPrimaryAccount.Equals(false)).ToList();
                        if (cal_EventsSecondary != null && cal_EventsSecondary.Count > 0)
                        {
                            setOffice365Calendar(cal_EventsSecondary, false, false);
                        }
                    }
                }

                Log4Net.WriteLog("Getting GSuite Calendar:" + GSuiteHandler.isGSuiteCalendarEnabled.ToString(), LogApp.LogType.DEBUG);
                if(GSuiteHandler.isGSuiteCalendarEnabled == true && GSuiteHandler.isGSuiteEnabled == true)
                {
                    List<CalendarAppointment> gsuteCalendarEvents = GSuiteHandler.Load_GSuite_Calenders();
                    if (gsuteCalendarEvents != null && gsuteCalendarEvents.Count > 0)
                    {
                        List<CalendarAppointment> cal_EventsPrimary = gsuteCalendarEvents.Where(x => x.IsPrimaryAccount.Equals(true)).ToList();
                        if (cal_EventsPrimary != null && cal_EventsPrimary.Count > 0)
                        {
                            setOffice365Calendar(cal_EventsPrimary, true, true);
                        }

                        List<CalendarAppointment> cal_EventsSecondary = gsuteCalendarEvents.Where(x => x.IsPrimaryAccount.Equals(false)).ToList();
                        if (cal_EventsSecondary != null && cal_EventsSecondary.Count > 0)
                        {
                            setOffice365Calendar(cal_EventsSecondary, false, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        
        /// <summary>
        /// Does the same G Suite fetch and primary/secondary split as getOffice365Calendar does.
        /// getCalendar calls it on its own once the reload interval has passed.
        /// </summary>
        public void getGSuiteCalendar()
        {
            try
            {
                Log4Net.WriteLog("Getting GSuite Calendar:" + GSuiteHandler.isGSuiteCalendarEnabled.ToString(), LogApp.LogType.DEBUG);
                if (GSuiteHandler.isGSuiteCalendarEnabled == true && GSuiteHandler.isGSuiteEnabled == true)
                {
                    List<CalendarAppointment> gsuteCalendarEvents = GSuiteHandler.Load_GSuite_Calenders();
                    if (gsuteCalendarEvents != null && gsuteCalendarEvents.Count > 0)
                    {
                        List<CalendarAppointment> cal_EventsPrimary = gsuteCalendarEvents.Where(x => x.IsPrimaryAccount.Equals(true)).ToList();
                        if (cal_EventsPrimary != null && cal_EventsPrimary.Count > 0)
                        {
                            setOffice365Calendar(cal_EventsPrimary, true, true);
                        }

                        List<CalendarAppointment> cal_EventsSecondary = gsuteCalendarEvents.Where(x => x.IsPrimaryAccount.Equals(false)).ToList();
                        if (cal_EventsSecondary != null && cal_EventsSecondary.Count > 0)
                        {
                            setOffice365Calendar(cal_EventsSecondary, false, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
    }
}

/*
 * Connects the main form to the telephony layer and turns its call events into on-screen state and
 * contact popups. StartSipControler reads the logged-in service's extension, SIP credentials and
 * peer numbers from the configuration tables, attaches the notify and voicemail handlers and runs
 * the SIP controller on its own thread; StartTSPControler starts a second controller built from
 * COMPort. SipNotifyHandler, moved onto the UI thread, records each extension's last state, drives
 * the agent's status labels and tray icons for their own extension, and sets each extension's
 * presence image through setCurrentCallPresenceStatus and UpdateTable. On a new incoming call it
 * looks the caller up in Outlook or, through ProcessCRM_Popup, in contacts already loaded from the
 * selected CRM, then shows a balloon tip, a popup or a browser page. LastCallerName,
 * LastCallerNumber and the answer flag in CRMHelperCls carry state from one notification of a call
 * to the next.
 */
using ElleLix.CRMPopups;
using ElleLix.Properties;
using ElleLix.SIP;
using LogApp;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ElleLix.Office365;
using ElleLix.AdditionalClasses;
using ContactItem = Microsoft.Office.Interop.Outlook.ContactItem;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        #region SipControler
        /// <summary>
        /// Looks up, in order, the extension row for the service chosen at login, that extension's
        /// SIP credentials, the service's Peers_id and the matching peer rows. Every lookup takes
        /// row 0, so a service with no matching row throws IndexOutOfRangeException, which the
        /// catch logs, and no controller is created or started. UserExtension is set here and is
        /// compared against the Extension of every later notification.
        /// </summary>
        public void StartSipControler()
        {
            try
            {
                int LoggedServices = frmLogin.selectedservice;
                DataRow[] dr = ConfigSettings.tableExtension.Select("[service_id] = " + LoggedServices);
                int extension = Convert.ToInt32(dr[0]["Extension_Id"]);
                UserExtension = dr[0]["Number"].ToString().Trim();

                DataRow[] drSip = ConfigSettings.tableSIP.Select("[Extension_Id] = " + extension);
                string PeerName = drSip[0]["PeerName"].ToString().Trim();
                string Secret = drSip[0]["Secret"].ToString().Trim();
                string Server = drSip[0]["Server"].ToString().Trim();
                // tablePeers supplies the Peers_id for the service; tablePeer is then filtered to
                // rows of that Peers_id whose Type is Extension or User, sorted by Name.
                int LoggedPeer = Convert.ToInt32(ConfigSettings.tablePeers.Select("[service_id] = " + LoggedServices)[0]["Peers_id"]);
                DataRow[] drPeers = ConfigSettings.tablePeer.Select("Peers_id = " + LoggedPeer + " AND (Type = 'Extension' OR Type = 'User')", "Name ASC");
                // The array has one slot per peer row and is filled in name order; i advances only
                // after a number has been stored.
                string[] ExtensionList = new string[drPeers.Length];
                int i = 0;
                foreach (DataRow drp in drPeers)
                {
                    try
                    {
                        string no = drp["Number"].ToString();
                        ExtensionList[i] = no;
                        i++;
                    }
                    catch (Exception ex)
                    {
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
                    }
                }

                // Only with the desktop app feature does the controller receive the peer numbers;
                // otherwise it gets an empty array plus UserExtension.
                if (isDesktopAppFeature)
                {
                    sipController = new csSipController(PeerName, Secret, Server, ExtensionList, UserExtension);
                }
                else
                {
                    sipController = new csSipController(PeerName, Secret, Server, new string[]{}, UserExtension);
                }

                // The events are reached through the type name, so they are static members of
                // csSipController rather than of this instance.
                csSipController.NewNotify += new csSipController.NewNotifyEventHandler(SipNotifyHandler);
                csSipController.NewVoicemail += new csSipController.NewVoicemailEventHandler(VoiceMailNotify);
                // Start runs on a new foreground thread, so this method returns at once, and that
                // thread keeps the process alive until Start returns.
                Thread myth = new Thread(new ThreadStart(sipController.Start));
                myth.Start();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        /// <summary>
        /// Reloads voicemail only when the grid's row count differs from new plus old messages: 3
        /// rows against 2 new and 2 old calls GetMessages, while 4 rows does not. The list passed
        /// holds just the service chosen at login.
        /// </summary>
        public void VoiceMailNotify(bool isMessageWaiting, int newMessages, int oldmessages, string raw)
        {
            try
            {
                if (userControlVoiceMail1.dgv_data.Rows.Count != (newMessages + oldmessages))
                {
                    ArrayList Service_idList = new System.Collections.ArrayList();
                    Service_idList.Add(frmLogin.selectedservice);
                    GetMessages(Service_idList);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }
        #endregion

        #region TSPControler
        public void StartTSPControler()
        {
            try
            {
                // UserExtension is assigned in StartSipControler, so calling this method first
                // passes whatever the field holds at that moment as the only extension.
                objtspServer = new ElleLix.TSPServer.csControler(COMPort, new string[] { UserExtension });
                Thread myth = new Thread(new ThreadStart(objtspServer.StartServer));
                myth.Start();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }
        #endregion

        #region Update Table/Notification
        /// <summary>
        /// Inserts or replaces the status image and its resource name for one extension. Both
        /// tables are changed under the lock on tablePeerStatus, so a reader that needs the image
        /// and name to agree has to take that same lock. Any exception here is swallowed without
        /// logging.
        /// </summary>
        public void UpdateTable(string ext, Image img, string imageName)
        {
            try
            {
                lock (tablePeerStatus)
                {
                    if (tablePeerStatus.Contains(ext))
                    {
                        tablePeerStatus[ext] = img;
                        tablePeerStatusName[ext] = imageName;
                    }
                    else
                    {
                        tablePeerStatus.Add(ext, img);
                        tablePeerStatusName.Add(ext, imageName);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Search From Outlook Contacts
        /// <summary>
        /// Finds an Outlook contact whose mobile, business, second business, home or second home
        /// number matches the caller. It first tries the number exactly as received, then its
        /// digits reformatted by each settings pattern in list order, returning the first hit. A
        /// null num is searched first as an empty string; if that finds nothing, Regex.Replace
        /// throws and the result is null.
        /// </summary>
        public ContactItem SearchFromOutlook(string num)
        {
            string retVar = num;
            string To = num ?? "";
            try
            {
                Microsoft.Office.Interop.Outlook.Application oApp;
                oApp = new Microsoft.Office.Interop.Outlook.Application();
                // Folder_Contacts is a form field, so the default Contacts folder found here stays
                // assigned after the call returns.
                Folder_Contacts = oApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts);

                string str = "[MobileTelephoneNumber]='" + To + "' or [BusinessTelephoneNumber]='" + To + "'" + "or [Business2TelephoneNumber]='" + To + "'" + "or [HomeTelephoneNumber]='" + To + "'" + "or [Home2TelephoneNumber]='" + To + "'";
                ContactItem conItm = (ContactItem)Folder_Contacts.Items.Find(String.Format(str));
                if (conItm != null)
                {
                    return conItm;
                }
                else
                {
                    // Keeps only digits and drops leading zeros, e.g. "0 555 123 4567" becomes
                    // "5551234567".
                    retVar = System.Text.RegularExpressions.Regex.Replace(num, "[^0-9]", "").TrimStart('0');
                    try
                    {
                        retVar = Regex.Replace(retVar, @"[^0-9]", "");
                        // val confirms the digits parse. Each pattern below formats only the last
                        // digits of retVar that fit its placeholders.
                        long val = long.Parse(retVar);
                        foreach (string pattern in this.frmSettings.lb_PatternList.Items)
                        {
                            // Splitting on '#' gives one more piece than there are '#' characters,
                            // so "(###) ###-####" gives 10. If retVar has fewer digits than that,
                            // all of its digits are used.
                            int length = pattern.Split('#').Length - 1;
                            string digits = retVar;
                            if (length > 0 && digits.Length >= length)
                                digits = digits.Substring(digits.Length - length);

                            // The pattern becomes a custom numeric format string: digits
                            // 5551234567 with "(###) ###-####" give "(555) 123-4567", which is
                            // then searched in the same five fields.
                            string newNo = string.Format("{0:" + pattern + "}", long.Parse(digits));
                            str = "[MobileTelephoneNumber]='" + newNo + "' or [BusinessTelephoneNumber]='" + newNo + "'" + "or [Business2TelephoneNumber]='" + newNo + "'" + "or [HomeTelephoneNumber]='" + newNo + "'" + "or [Home2TelephoneNumber]='" + newNo + "'";
                            conItm = (ContactItem)Folder_Contacts.Items.Find(String.Format(str));
                            if (conItm != null)
                                break;
                        }
                        // Returns the first pattern's match, or null when none matched, including
                        // when the pattern list is empty. An empty retVar, or one too long for a
                        // long, makes long.Parse throw, and the catches fall through to return
                        // null.
                        return conItm;
                    }
                    catch (Exception)
                    {
                    }
                    catch
                    {
                    }
                }
            }
            catch { }
            return null;
        }
        #endregion

        #region SIP Notification
        /// <summary>
        /// Raised through NewNotify; when called off the UI thread it re-enters itself through
        /// Invoke, which blocks the calling thread until the UI thread has run it. Everything after
        /// that runs on the UI thread, so labels, icons and grids are touched directly.
        /// </summary>
        public void SipNotifyHandler(ElleLix.SIP.csNotifyData data)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new dUpdateSipNotifyDelegate(this.SipNotifyHandler), new object[] { data });
                }
                else
                {
                    LogApp.Log4Net.WriteLog("New Sip Notify Event Extension:" + data.Extension + " Entity:" + data.Entity + " Note:" + data.Note + " Basic:" + data.Basic + " OtherExtension:" + data.OtherExtension + " isNotify:" + data.isNotify.ToString(), LogApp.LogType.Debug);

                    // tableExtentionState keeps the last trimmed, lower-cased Note per extension,
                    // taken only from notifications flagged isNotify with a non-blank extension.
                    // The first entry ever added sets isListCalled once; later changes for a known
                    // extension overwrite the stored value and log old and new.
                    if (data != null && data.Extension != null && data.Extension.Trim().Length > 0 && data.isNotify == true)
                    {
                        lock (tableExtentionState)
                        {
                            if (tableExtentionState.Contains(data.Extension) == false)
                            {
                                tableExtentionState.Add(data.Extension, data.Note.Trim().ToLower());
                                if (isListCalled == false)
                                {
                                    isListCalled = true;
                                    LogApp.Log4Net.WriteLog("Calling Active CAlls1 For Ext:" + data.Extension, LogApp.LogType.Debug);
                                }
                            }
                            else
                            {
                                string val = data.Note.Trim().ToLower();
                                if (tableExtentionState[data.Extension].ToString() != val)
                                {
                                    LogApp.Log4Net.WriteLog("New State For Ext:" + data.Extension + " old:" + tableExtentionState[data.Extension].ToString() + " new:" + val, LogApp.LogType.Debug);
                                    LogApp.Log4Net.WriteLog("Calling Active CAlls2 For Ext:" + data.Extension + " old:" + tableExtentionState[data.Extension].ToString() + " new:" + val, LogApp.LogType.Debug);
                                    tableExtentionState[data.Extension] = val;
                                }
                            }
                        }
                    }
                    // Only the agent's own extension with Note "newcall" reaches the incoming-call
                    // path. The inner check compares caller name and number, trimmed and
                    // case-insensitively, with the previous call, so a repeated "newcall" for the
                    // same caller only resets the ringing image.
                    if (data.Extension == UserExtension && data.Note.Trim().ToLower() == "newcall")
                    {
                        this.pb_UserStatus.Image = Resources.A_Ringing;
                        if (LastCallerName.Trim().ToUpper() != (data.Entity ?? "").Trim().ToUpper()
                            || LastCallerNumber.Trim().ToUpper() != data.OtherExtension.Trim().ToUpper())
                        {
                            LastCallerNumber = data.OtherExtension;
                            LastCallerName = data.Entity ?? "";

                            lbl_UserStatus.Text = "Ringing";
                            lbl_displayname.Text = data.Entity;
                            lbl_callstatus.Text = "Incoming call from " + data.OtherExtension;
                            notifyIcon1.BalloonTipText = "Incoming call from " + data.OtherExtension;
                            notifyIcon1.BalloonTipTitle = ((data.Entity != null) ? data.Entity : "");

                            // UpdateCli runs on its own thread with the caller's number as its
                            // argument, so this UI-thread handler does not wait for it.
                            Thread newThread = new Thread(new ParameterizedThreadStart(UpdateCli));
                            newThread.Start(data.OtherExtension);
                            LogApp.Log4Net.WriteLog("isElleLixFeature =   " + isElleLixFeature.ToString(), LogApp.LogType.Debug);
                            LogApp.Log4Net.WriteLog("isDesktopAppFeature =   " + isDesktopAppFeature.ToString(), LogApp.LogType.Debug);
                            // The contact lookup needs one of the two feature flags; with the
                            // settings option to search contacts off, the balloon shows the name
                            // the SIP notification carried. OnCall_SetInitials receives the caller
                            // number before the lookup starts.
                            if (isElleLixFeature || isDesktopAppFeature)
                            {
                                bool isSearch_Contact = frmSettings.cb_SearchContact.Checked;
                                LogApp.Log4Net.WriteLog("CheckBox SearchContact = " + isSearch_Contact.ToString(), LogApp.LogType.Debug);
                                if (isSearch_Contact)
                                {
                                    CRMPopups.CRMHelperCls.OnCall_SetInitials(false, data.OtherExtension);
                                    ProcessCRM_Popup(data);
                                }
                                else
                                {
                                    string Msg_Title = data.Entity ?? "";
                                    string Msg_Caller = "Incoming call from " + data.OtherExtension;
                                    Show_BalloonTip(Msg_Caller, Msg_Title);
                                }
                            }
                        }
                    }
                    else if (data.Extension == UserExtension)
                    {
                        // This check is a separate if, so the state chain below is still evaluated
                        // for the same notification; it only sets notifyIcon1's text and title and
                        // does not show the balloon.
                        if (data.Extension == UserExtension && data.Note.Trim().ToLower() == "callplaced")
                        {
                            notifyIcon1.BalloonTipText = "Call Placed at " + data.Entity;
                            notifyIcon1.BalloonTipTitle = ((data.Entity != null) ? data.Entity : "");
                        }
                        if (data.Note.Trim().ToLower() == "not online")
                        {
                            this.pb_UserStatus.Image = Resources.A_Unavaiable;
                            lbl_UserStatus.Text = "Not Online";
                            lbl_displayname.Text = "";
                            lbl_callstatus.Text = "";
                            DialNotifyIcon.Text = lbl_AgentExtension.Text + "\nNot Online";
                            // Going offline closes the CRM popup, as "ready" does further down.
                            CRMPopups.CRMHelperCls.CloseCRMPopup(this);
                        }
                        else if (data.Note.Trim().ToLower() == "ringing")
                        {
                            this.pb_UserStatus.Image = Resources.A_Ringing;
                            // An existing label that already starts with "Ringing" is left as it
                            // is rather than overwritten.
                            if (!lbl_UserStatus.Text.Trim().StartsWith("Ringing"))
                            {
                                lbl_UserStatus.Text = "Ringing";
                            }
                            DialNotifyIcon.Text = lbl_AgentExtension.Text + "\nRinging";
                        }
                        else if (data.Basic.Trim().ToLower() == "confirmed")
                        {
                            this.pb_UserStatus.Image = Resources.A_Busy;
                            lbl_UserStatus.Text = "On the Phone";
                            lbl_displayname.Text = "";
                            lbl_callstatus.Text = "";
                            DialNotifyIcon.Text = lbl_AgentExtension.Text + "\non the phone";
                            if (CRMPopups.CRMHelperCls.CurrentCall_AnswerEventProcessed == false)
                            {
                                CRMPopups.CRMHelperCls.CurrentCall_AnswerEventProcessed = true;
                                ProcessCRM_OnAnswer();
                            }
                        }
                        else if (data.Note.Trim().ToLower() == "on the phone")
                        {
                            this.pb_UserStatus.Image = Resources.A_Busy;
                            lbl_UserStatus.Text = "On the Phone";
                            lbl_displayname.Text = "";
                            lbl_callstatus.Text = "";
                            DialNotifyIcon.Text = lbl_AgentExtension.Text + "\non the phone";
                        }
                        else if (data.Note.Trim().ToLower() == "on hold")
                        {
                            this.pb_UserStatus.Image = Resources.A_Hold;
                            lbl_UserStatus.Text = "On Hold";
                            lbl_displayname.Text = "";
                            lbl_callstatus.Text = "";
                            DialNotifyIcon.Text = lbl_AgentExtension.Text + "\nOn Hold";
                        }
                        else if (data.Note.Trim().ToLower() == "ready")
                        {
                            // Clearing the last caller lets the next "newcall" from the same name
                            // and number pass the repeat check above and pop up again.
                            LastCallerNumber = string.Empty;
                            LastCallerName = string.Empty;

                            this.pb_UserStatus.Image = Resources.A_Idle;
                            lbl_UserStatus.Text = "Ready";
                            lbl_displayname.Text = "";
                            lbl_callstatus.Text = "";
                            DialNotifyIcon.Text = lbl_AgentExtension.Text + "\nReady";
                            CRMPopups.CRMHelperCls.CloseCRMPopup(this);
                        }
                    }
                    // This chain runs for every extension, the agent's own included, and ignores
                    // isNotify. Each state updates the presence list, the shared status tables,
                    // the open transfer or conference form's directory when it has rows, and
                    // changeSfbStatus. Only "not online" passes 0 and "0"; the three call states
                    // ask setCurrentCallPresenceStatus for S_Call or S_Busy.
                    if (data.Note.Trim().ToLower() == "ready")
                    {
                        setPresenceListStatus(Resources.S_Idle, data.Extension, 1, "S_Idle");
                        UpdateTable(data.Extension, Resources.S_Idle, "S_Idle");
                        if (frm_Trans_Conf_Call != null)
                        {
                            if (frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows.Count > 0)
                            {
                                setFormTransferTableStatus(data.Extension, Resources.S_Idle, "1");
                            }
                        }
                        changeSfbStatus(data.Note.Trim().ToLower(), data.Extension);
                    }
                    else if (data.Note.Trim().ToLower() == "not online")
                    {
                        setPresenceListStatus(Resources.S_Unavailable, data.Extension, 0, "S_Unavailable");
                        UpdateTable(data.Extension, Resources.S_Unavailable, "S_Unavailable");
                        if (frm_Trans_Conf_Call != null)
                        {
                            if (frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows.Count > 0)
                            {
                                setFormTransferTableStatus(data.Extension, Resources.S_Unavailable, "0");
                            }
                        }
                        changeSfbStatus(data.Note.Trim().ToLower(), data.Extension);
                    }
                    else if (data.Note.Trim().ToLower() == "on hold")
                    {
                        string imgName = setCurrentCallPresenceStatus(data.Extension);

                        // The returned name serves both as the resource key for the bitmap and as
                        // the name stored by UpdateTable, so it has to match a resource in
                        // Resources.
                        Bitmap img = (Bitmap)Resources.ResourceManager.GetObject(imgName);
                        setPresenceListStatus(img, data.Extension, 1, imgName);
                        UpdateTable(data.Extension, img, imgName);

                        if (frm_Trans_Conf_Call != null)
                        {
                            if (frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows.Count > 0)
                            {
                                setFormTransferTableStatus(data.Extension, img, "1");
                            }
                        }
                        changeSfbStatus(data.Note.Trim().ToLower(), data.Extension);
                    }
                    else if (data.Note.Trim().ToLower() == "on the phone")
                    {
                        string imgName = setCurrentCallPresenceStatus(data.Extension);
                        Bitmap img = (Bitmap)Resources.ResourceManager.GetObject(imgName);
                        setPresenceListStatus(img, data.Extension, 1, imgName);
                        UpdateTable(data.Extension, img, imgName);

                        if (frm_Trans_Conf_Call != null)
                        {
                            if (frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows.Count > 0)
                            {
                                setFormTransferTableStatus(data.Extension, img, "1");
                            }
                        }
                        changeSfbStatus(data.Note.Trim().ToLower(), data.Extension);
                    }
                    else if (data.Note.Trim().ToLower() == "ringing")
                    {
                        string imgName = setCurrentCallPresenceStatus(data.Extension);
                        Bitmap img = (Bitmap)Resources.ResourceManager.GetObject(imgName);
                        setPresenceListStatus(img, data.Extension, 1, imgName);
                        UpdateTable(data.Extension, img, imgName);

                        if (frm_Trans_Conf_Call != null)
                        {
                            if (frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows.Count > 0)
                            {
                                setFormTransferTableStatus(data.Extension, img, "1");
                            }
                        }
                        changeSfbStatus(data.Note.Trim().ToLower(), data.Extension);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        /// <summary>
        /// When ElleLix is on, the given text is shown on DialNotifyIcon. Otherwise notifyIcon1
        /// shows whatever text and title were set on it earlier, and the arguments are ignored.
        /// </summary>
        public void Show_BalloonTip(string TipText, string TipTitle)
        {
            try
            {
                if (isElleLixFeature)
                {
                    DialNotifyIcon.BalloonTipText = TipText;
                    DialNotifyIcon.BalloonTipTitle = TipTitle;
                    // NotifyBalloonInterval is the timeout in milliseconds handed to
                    // NotifyIcon.ShowBalloonTip.
                    DialNotifyIcon.ShowBalloonTip(NotifyBalloonInterval);
                }
                else
                {
                    notifyIcon1.ShowBalloonTip(NotifyBalloonInterval);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        private void ProcessCRM_Popup(ElleLix.SIP.csNotifyData data)
        {
            try
            {
                // Five CRM names, compared exactly and case-sensitively, go to the generic path;
                // any other value of SelectedCRM_Popup, null or empty included, falls back to the
                // Outlook lookup.
                if (SelectedCRM_Popup == "HubSpot")
                {
                    ProcessCRM_Popup_General(data, SelectedCRM_Popup);
                }
                else if (SelectedCRM_Popup == "MS Dynamics 365")
                {
                    ProcessCRM_Popup_General(data, SelectedCRM_Popup);
                }
                else if (SelectedCRM_Popup == "Workbooks")
                {
                    ProcessCRM_Popup_General(data, SelectedCRM_Popup);
                }
                else if (SelectedCRM_Popup == "Freshdesk")
                {
                    ProcessCRM_Popup_General(data, SelectedCRM_Popup);
                }
                else if (SelectedCRM_Popup == "Pipedrive")
                {
                    ProcessCRM_Popup_General(data, SelectedCRM_Popup);
                }
                else
                {
                    ProcessCRM_Popup_Outlook(data);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        #region CRM Outlook
        public void ProcessCRM_Popup_Outlook(ElleLix.SIP.csNotifyData data)
        {
            try
            {
                Microsoft.Office.Interop.Outlook.ContactItem Outlook_findCI;
                Outlook_findCI = SearchFromOutlook(data.OtherExtension);
                if (Outlook_findCI != null)
                {
                    // The name is FirstName plus a space plus LastName, so a null LastName leaves
                    // a trailing space; the same text goes to the label and the balloon title.
                    lbl_displayname.Text = Outlook_findCI.FirstName + " " + ((Outlook_findCI.LastName == null) ? "" : Outlook_findCI.LastName);
                    notifyIcon1.BalloonTipTitle = Outlook_findCI.FirstName + " " + ((Outlook_findCI.LastName == null) ? "" : Outlook_findCI.LastName);

                    // With the mini-popup option on, a balloon shows the name; otherwise the
                    // Outlook contact window opens from a new thread, so the UI thread does not
                    // wait on it.
                    if (frmSettings.rb_ShowMiniPop.Checked)
                    {
                        string Msg_Title = Outlook_findCI.FirstName + " " + ((Outlook_findCI.LastName == null) ? "" : Outlook_findCI.LastName);
                        string Msg_Caller = "Incoming call from " + data.OtherExtension;

                        Show_BalloonTip(Msg_Caller, Msg_Title);
                    }
                    else
                    {
                        // Display takes an optional modal argument; Start() with no argument
                        // passes null to it.
                        Thread th = new Thread(new ParameterizedThreadStart(Outlook_findCI.Display));
                        th.Start();
                    }
                }
                else
                {
                    //If contact not found show Balloon tip
                    string Msg_Title = data.Entity ?? "";
                    string Msg_Caller = "Incoming call from " + data.OtherExtension;
                    Show_BalloonTip(Msg_Caller, Msg_Title);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }
        #endregion

        #region General CRM - CRM Generic
        /// <summary>
        /// Builds every formatted variant of the caller's number from the de-duplicated settings
        /// patterns and searches contacts already loaded from the selected CRM. Apart from MS
        /// Dynamics 365, each search runs only when that CRM's enabled flag is set; otherwise
        /// FoundContacts stays an empty list, which is still passed on to Open_CRM_Popup_General.
        /// </summary>
        private void ProcessCRM_Popup_General(ElleLix.SIP.csNotifyData data, string search_ContactCRM)
        {
            try
            {
                ArrayList PatternList = GetFormatsArryList();
                LogApp.Log4Net.WriteLog("Number to Find From "+ search_ContactCRM  +" Contacts " + data.OtherExtension, LogApp.LogType.Debug);
                ArrayList NumberList = Masking.Get_AllFormatedNumbers(data.OtherExtension, PatternList);

                List<GenericContactUser> FoundContacts = new List<GenericContactUser>();
                if (search_ContactCRM == "MS Dynamics 365")
                {
                    FoundContacts = CRMPopups.MicrosoftDynamics365_CRMClass.SearchFrom_LoadedContact_MSDynamics365(NumberList);
                }
                else if (search_ContactCRM == "Workbooks")
                {
                    if (CRMPopups.WorkbooksCRM.WorkbookData_GetAndLoad.isWorkbooks_Enabled)
                    {
                        FoundContacts = CRMPopups.WorkbooksCRM.WorkbookData_GetAndLoad.SearchFrom_LoadedContact_Workbooks(NumberList);
                    }
                }
                else if (search_ContactCRM == "Freshdesk")
                {
                    if (CRMPopups.Freshdesk_CRM.FreshdeskController.isFreshdesk_Enabled)
                    {
                        FoundContacts = CRMPopups.Freshdesk_CRM.FreshdeskController.SearchFrom_LoadedContact_Freshdesk(NumberList);
                    }
                }
                else if (search_ContactCRM == "HubSpot")
                {
                    if (CRMPopups.Hubspot_CRM.HubSpotController.isHubSpot_Enabled)
                    {
                        FoundContacts = CRMPopups.Hubspot_CRM.HubSpotController.SearchFrom_LoadedContact_Hubspot(NumberList);
                    }
                }
                else if (search_ContactCRM == "Pipedrive")
                {
                    if (CRMPopups.Pipedrive_CRM.Pipedrive_Controller.isPipedrive_Enabled)
                    {
                        FoundContacts = CRMPopups.Pipedrive_CRM.Pipedrive_Controller.SearchFrom_LoadedContact_Pipedrive(NumberList);
                    }
                }

                Open_CRM_Popup_General(FoundContacts, data, search_ContactCRM);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        private void Open_CRM_Popup_General(List<GenericContactUser> FoundContacts, ElleLix.SIP.csNotifyData data, string search_ContactCRM)
        {
            try
            {

                // CloseCRMPopup runs first on every call here, before anything for this call
                // opens. Workbooks alone uses the older path with a balloon or browser page; the
                // other four use the contact popup.
                CRMHelperCls.CloseCRMPopup(this);
                if (search_ContactCRM == "MS Dynamics 365")
                {
                    Open_CRM_Popup_New(FoundContacts, data, search_ContactCRM);
                }
                else if (search_ContactCRM == "Workbooks")
                {
                    Open_CRM_Popup_Old(FoundContacts, data, search_ContactCRM);
                }
                else if (search_ContactCRM == "Freshdesk")
                {
                    Open_CRM_Popup_New(FoundContacts, data, search_ContactCRM);
                }
                else if (search_ContactCRM == "HubSpot")
                {
                    Open_CRM_Popup_New(FoundContacts, data, search_ContactCRM);
                }
                else if (search_ContactCRM == "Pipedrive")
                {
                    Open_CRM_Popup_New(FoundContacts, data, search_ContactCRM);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        //Open the show COntact Screen
        private void Open_CRM_Popup_New(List<GenericContactUser> FoundContacts, ElleLix.SIP.csNotifyData data, string search_ContactCRM)
        {
            try
            {
                // MS Dynamics 365 and Pipedrive always get the popup with the found list, even an
                // empty one; only Freshdesk and HubSpot reach the browser choice below.
                if (search_ContactCRM == "MS Dynamics 365" || search_ContactCRM == "Pipedrive")
                {
                    CRMHelperCls.ShowCRMPopup(this, data.OtherExtension, FoundContacts, search_ContactCRM, 300);
                }
                else
                {
                    //Directly open Contact in browser if Mini Pop is off and only one result
                    bool isContactOpenedInBrowser = false;
                    if (!frmSettings.rb_ShowMiniPop.Checked && FoundContacts != null && FoundContacts.Count == 1)
                    {
                        isContactOpenedInBrowser = true;
                        CRMHelperCls.OpenContact_inBrowser(FoundContacts[0], search_ContactCRM);
                    }

                    //If MiniPOp On or zero/multiple results open ShowCOntact Screen
                    if (!isContactOpenedInBrowser)
                    {
                        CRMHelperCls.ShowCRMPopup(this, data.OtherExtension, FoundContacts, search_ContactCRM, 300);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        //Open the browser to open COntact
        private void Open_CRM_Popup_Old(List<GenericContactUser> FoundContacts, ElleLix.SIP.csNotifyData data, string search_ContactCRM)
        {
            try
            {
                // Only the first found contact is used; any further matches are ignored.
                if (FoundContacts != null && FoundContacts.Count > 0)
                {
                    GenericContactUser FoundContact = FoundContacts[0];
                    string lbl_displayname_TEXT = string.Empty;

                    //Workbooks --> Display Name
                    if (string.IsNullOrEmpty(FoundContact.DisplayName))
                    {
                        // Without a DisplayName the name is built from the parts present:
                        // FirstName "Ann" with no LastName gives "Ann " with a trailing space, and
                        // both empty give an empty string.
                        if (!string.IsNullOrEmpty(FoundContact.FirstName))
                        {
                            lbl_displayname_TEXT = FoundContact.FirstName + " ";
                        }

                        if (!string.IsNullOrEmpty(FoundContact.LastName))
                        {
                            lbl_displayname_TEXT = lbl_displayname_TEXT + FoundContact.LastName;
                        }
                    }
                    else
                    {
                        lbl_displayname_TEXT = FoundContact.DisplayName;
                    }
                    lbl_displayname.Text = lbl_displayname_TEXT;
                    notifyIcon1.BalloonTipTitle = lbl_displayname_TEXT ?? "";
                    LogApp.Log4Net.WriteLog("ShowMiniPop =   " + frmSettings.rb_ShowMiniPop.Checked.ToString(), LogApp.LogType.Debug);

                    // Mini-popup on shows a balloon with the name; off opens the contact in the
                    // browser and shows no balloon.
                    if (frmSettings.rb_ShowMiniPop.Checked)
                    {
                        LogApp.Log4Net.WriteLog("ElleLixFeature =   " + isElleLixFeature.ToString(), LogApp.LogType.Debug);
                        string Msg_Caller = "Incoming call from " + data.OtherExtension;
                        string Msg_Title = lbl_displayname_TEXT ?? "";
                        Show_BalloonTip(Msg_Caller, Msg_Title);
                    }
                    else
                    {
                        CRMHelperCls.OpenContact_inBrowser(FoundContact, search_ContactCRM);
                    }
                }
                else
                {
                    //If contact not found show Balloon tip
                    string Msg_Caller = "Incoming call from " + data.OtherExtension;
                    string Msg_Title = data.Entity ?? "";
                    Show_BalloonTip(Msg_Caller, Msg_Title);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }

        /// <summary>
        /// Copies the settings patterns in order and drops repeats: "###-####", "###-####", "(###)
        /// ###" yields two entries. On an error it logs and returns the patterns gathered so far,
        /// so callers always get a list, possibly empty.
        /// </summary>
        public ArrayList GetFormatsArryList()
        {
            ArrayList PatternList = new ArrayList();
            try
            {
                foreach (string pattern in this.frmSettings.lb_PatternList.Items)
                {
                    if (!PatternList.Contains(pattern))
                    {
                        PatternList.Add(pattern);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
            return PatternList;
        }
        #endregion

        //Called on answered call
        private void ProcessCRM_OnAnswer()
        {
            // Reached once per answered call from the "confirmed" branch of SipNotifyHandler. It
            // acts only when the Show Contact option is set and CRMHelperCls holds a contact for
            // the current call, and even then only Pipedrive opens that contact in the browser;
            // other CRMs do nothing here.
            try
            {
                bool isShowContact = this.frmSettings.rb_ShowContact.Checked;
                GenericContactUser CurrentContact = CRMHelperCls.CurrentCall_Contact;
                if (isShowContact && CurrentContact != null)
                {
                    if (SelectedCRM_Popup == "Pipedrive")
                    {
                        CRMHelperCls.OpenContact_inBrowser(CurrentContact, SelectedCRM_Popup);
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Not Opening Contact in Browser. rb_ShowContact: [ " + isShowContact + " ] or CurrentContact is Null.", LogApp.LogType.Debug);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
        }
        #endregion

        #region Code Added for presenceTable
        /// <summary>
        /// Returns S_Call when the current-calls grid has a row in which both the agent's extension
        /// and dataExtension appear as Caller, Called or Destination, otherwise S_Busy. With the
        /// agent on 201 and a row Caller 201, Destination 305, extension 305 gets S_Call; for the
        /// agent's own extension any row containing 201 matches. An empty grid, a null or
        /// non-DataTable source, or any error gives S_Busy.
        /// </summary>
        public string setCurrentCallPresenceStatus(string dataExtension)
        {
            string imgName = "S_Busy";
            try
            {
                if (userControlListCalls1.dgv_data.DataSource != null)
                {
                    if (userControlListCalls1.dgv_data.Rows.Count > 0)
                    {
                        // Single quotes are doubled because both values are placed inside quoted
                        // literals of a DataTable.Select filter expression.
                        string myExt = lbl_AgentExtension.Text.Trim().Replace("'", "''");
                        dataExtension = (dataExtension ?? "").Replace("'", "''");
                        System.Data.DataTable dtCurcalls = userControlListCalls1.dgv_data.DataSource as System.Data.DataTable;
                        string Script = "(Caller  = '" + myExt + "' OR ";
                        Script += "Called  = '" + myExt + "' OR ";
                        Script += "Destination  = '" + myExt + "') AND (";
                        Script += "Caller  = '" + dataExtension + "' OR ";
                        Script += "Called  = '" + dataExtension + "' OR ";
                        Script += "Destination  = '" + dataExtension + "')";

                        int anyRow = dtCurcalls.Select(Script).Count();
                        if (anyRow > 0)
                        {
                            imgName = "S_Call";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
            return imgName;
        }
        #endregion

        /// <summary>
        /// Loads a comma-separated file with quoted fields into a DataTable whose column names come
        /// from the first line. Any error, a missing file included, is logged and returns whatever
        /// table was built so far; an empty file returns a table with no columns.
        /// </summary>
        private static DataTable GetDataTabletFromCSVFile(string csv_file_path)
        {
            DataTable csvData = new DataTable();
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(csv_file_path))
                {
                    csvReader.SetDelimiters(new string[] { "," });
                    csvReader.HasFieldsEnclosedInQuotes = true;
                    string[] colFields = csvReader.ReadFields();
                    if (colFields == null)
                    {
                        LogApp.Log4Net.WriteLog("No Column Found in CSV. colFields = NULL. CSV File Path: [ " + csv_file_path + " ]", LogApp.LogType.Debug);
                    }
                    else
                    {
                        foreach (string column in colFields)
                        {
                            DataColumn datecolumn = new DataColumn(column);
                            datecolumn.AllowDBNull = true;
                            if (!csvData.Columns.Contains(column))
                            {
                                csvData.Columns.Add(datecolumn);
                            }
                            else
                            {
                                // A repeated header is renamed by appending the current column
                                // count, so headers Name,Phone,Phone give Name, Phone and Phone2.
                                // If that new name is already taken, Add throws and the catch ends
                                // the load.
                                int columnCount = csvData.Columns.Count;
                                string newColumnName = column + columnCount;
                                csvData.Columns.Add(newColumnName);
                                LogApp.Log4Net.WriteLog("Re-named the Duplicate Column = [ " + column + " ] to =  [ " + newColumnName + " ] ", LogApp.LogType.Debug);
                            }
                        }
                        while (!csvReader.EndOfData)
                        {
                            string[] fieldData = csvReader.ReadFields();
                            // Empty fields are passed to the row as null rather than as empty
                            // strings.
                            for (int i = 0; i < fieldData.Length; i++)
                            {
                                if (fieldData[i] == "")
                                {
                                    fieldData[i] = null;
                                }
                            }
                            // A row with more fields than there are columns makes Rows.Add throw,
                            // ending the load with the rows read up to that point; a shorter row
                            // leaves its remaining cells at their default.
                            csvData.Rows.Add(fieldData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Info);
            }
            return csvData;
        }
    }
}

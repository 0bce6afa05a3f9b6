/*
 * Keeps the agent's presence in the local LyncClient in step with their phone extension, and
 * drives desk-phone transfers by sending key-press URLs over HTTP. StartSFB attaches to the client
 * and routes every state change through SubscribetoPresenceIfSignedIn. Availability changes then
 * reach setSfbStatus, which updates the status icon and the agent's presence row. changeSfbStatus
 * publishes Busy while the extension is in use and restores the remembered state when it returns
 * to ready; str_sfbLastState and str_sfbNewState carry that memory between calls.
 * attendedPhoneTransferCall and ConferenceCall count the agent's calls, resolve the phone address
 * through Get_PhoneIP_StatusXML, and hand off to per-phone flows that run on worker threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Timers;
using LogApp;
using System.Xml.XPath;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Runtime.Remoting;
using System.Data;
using System.Threading;
using System.Management;
using System.Media;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;
using ElleLix.AdditionalClasses;
using System.Data.SqlClient;
using System.Collections.Concurrent;
using System.Management.Automation;
using Microsoft.Lync.Model;
using ElleLix.SettingsData;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        #region Logout SFB

        /// <summary>
        /// Attaches to the running LyncClient. When its state is Invalid, both sfb_Client and
        /// sfb_ContactMgr are cleared; the first is cleared through Invoke on the form's thread,
        /// which needs the form handle to exist. Any exception, for example when no client can be
        /// obtained, is logged and the status icon is set to offline. sfb_ContactMgr is set only on
        /// the non-Invalid path.
        /// </summary>
        public void StartSFB()
        {
            try
            {
                sfb_Client = LyncClient.GetClient(false);
                if (sfb_Client.State != ClientState.Invalid)
                {
                    // The current state is handled straight away because StateChanged reports only
                    // later transitions; the handler is attached right after, so later transitions
                    // go through the same method.
                    SubscribetoPresenceIfSignedIn(sfb_Client.State);
                    sfb_Client.StateChanged += this.SfbClientStateChanged;

                    sfb_ContactMgr = sfb_Client.ContactManager;
                }
                else
                {
                    this.Invoke(new Action(() => { sfb_Client = null; }));
                    sfb_ContactMgr = null;
                }

            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog("sfb_Client: " + me.Message, LogType.ERROR);
                pb_sfbStatus.Image = Properties.Resources.sfb_offline;
            }
        }

        /// <summary>
        /// Forwards each client state transition to the same handler StartSFB uses for the initial
        /// state.
        /// </summary>
        private void SfbClientStateChanged(object sender, Microsoft.Lync.Model.ClientStateChangedEventArgs e)
        {
            SubscribetoPresenceIfSignedIn(e.NewState);
        }

        /// <summary>
        /// Has three outcomes. SignedIn refreshes the status, records the self URI, listens for the
        /// self contact's information changes and shows the presence column. SignedOut shows the
        /// offline icon, hides the column and drops the client reference. Any other state only
        /// hides the column. Exceptions are logged, not rethrown.
        /// </summary>
        private void SubscribetoPresenceIfSignedIn(ClientState state)
        {
            try
            {

                if (state == ClientState.SignedIn)
                {
                    setSfbStatus();

                    // SelfSipAddress is taken from the signed-in self contact; it is read only in
                    // the SignedIn branch.
                    SelfSipAddress = sfb_Client.Self.Contact.Uri;

                    sfb_Client.Self.Contact.ContactInformationChanged += Contact_ContactInformationChanged;

                    userControlPresenceList1.colSfbStatus.IsVisible = true;

                    // The list view applies the changed IsVisible flag only when its columns are
                    // rebuilt, so each visibility change here is followed by RebuildColumns.
                    userControlPresenceList1.dlv_data.RebuildColumns();

                }
                else if (state == ClientState.SignedOut)
                {
                    pb_sfbStatus.Image = Properties.Resources.sfb_offline;

                    userControlPresenceList1.colSfbStatus.IsVisible = false;

                    userControlPresenceList1.dlv_data.RebuildColumns();

                    // With sfb_Client null, changeSfbStatus skips publishing and StartSFB has to
                    // run again before presence is handled.
                    sfb_Client = null;
                }
                else
                {
                    userControlPresenceList1.colSfbStatus.IsVisible = false;

                    userControlPresenceList1.dlv_data.RebuildColumns();
                }
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Reacts only when Availability is among the changed information types; changes to any
        /// other contact information are ignored. The refresh happens through setSfbStatus, which
        /// reads the availability again itself.
        /// </summary>
        private void Contact_ContactInformationChanged(object sender, ContactInformationChangedEventArgs e)
        {
            try
            {
                if (e.ChangedContactInformation.Contains(ContactInformationType.Availability))
                {
                    var self_status = (ContactAvailability)sfb_Client.Self.Contact.GetContactInformation(ContactInformationType.Availability);

                    setSfbStatus();
                }
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Mirrors the extension's state into presence, but only for the agent's own extension and
        /// a signed-in client. A "ready" extension restores str_sfbLastState. "not online" changes
        /// nothing. Any other state string publishes Busy, first saving the user's own choice.
        /// Example: LastState and NewState are "Free" and the extension reports a call. The current
        /// availability Free equals NewState, so NewState becomes "Busy" and Busy is published.
        /// setSfbStatus then sees "Busy" equal to NewState and keeps LastState "Free". The next
        /// "ready" publishes Free again.
        /// </summary>
        public void changeSfbStatus(string sipCurrentExtStatus, string Extension)
        {
            try
            {
                // Extension is compared as given, while the label text is trimmed, so a padded
                // Extension never matches.
                if (lbl_AgentExtension.Text.Trim().Equals(Extension))
                {
                    if (sfb_Client != null)
                    {
                        if (sfb_Client.State == ClientState.SignedIn)
                        {

                            // Reads availability before deciding, so a manual change made since
                            // the last publish can be detected below.
                            var sfbStatus = (ContactAvailability)sfb_Client.Self.Contact.GetContactInformation(ContactInformationType.Availability);

                            LogApp.Log4Net.WriteLog("Current Ext State[" + sipCurrentExtStatus + "] SKB[" + sfbStatus.ToString() + "]", LogType.DEBUG);

                            if (sipCurrentExtStatus.ToLower().Equals("ready"))
                            {
                                // Enum.Parse needs str_sfbLastState to hold a ContactAvailability
                                // name. Any other value throws, and the empty catch below ends the
                                // call without publishing.
                                var sfbStatusEnum = (ContactAvailability)Enum.Parse(typeof(ContactAvailability), str_sfbLastState);
                                // BeginPublishContactInformation is asynchronous and is called
                                // with no callback or state, so the outcome of the publish is not
                                // observed here.
                                sfb_Client.Self.BeginPublishContactInformation(
                                    new Dictionary<PublishableContactInformationType, object>
                                    {
                                        {PublishableContactInformationType.Availability, sfbStatusEnum}
                                    }, null, null);

                                // NewState is set to the restored value so that setSfbStatus,
                                // seeing the same availability come back, does not overwrite
                                // LastState.
                                str_sfbNewState = str_sfbLastState;
                            }
                            else if (!sipCurrentExtStatus.ToLower().Equals("not online"))
                            {
                                // The current availability differs from what was last published,
                                // so the user changed it by hand. For example, NewState is "Busy"
                                // and the user picked Away. If LastState still differs from
                                // NewState, Away replaces it and is restored at the next ready.
                                if (!str_sfbNewState.Equals(sfbStatus.ToString()))
                                {
                                    if (!str_sfbLastState.Equals(str_sfbNewState))
                                    {
                                        str_sfbLastState = sfbStatus.ToString();
                                    }
                                    str_sfbNewState = "Busy";
                                }
                                else
                                {
                                    str_sfbNewState = "Busy";
                                }

                                // By this point str_sfbNewState is always "Busy", so this parses
                                // and publishes Busy.
                                var sfbStatusEnum = (ContactAvailability)Enum.Parse(typeof(ContactAvailability), str_sfbNewState);
                                sfb_Client.Self.BeginPublishContactInformation(
                                    new Dictionary<PublishableContactInformationType, object>
                                    {
                                        {PublishableContactInformationType.Availability, sfbStatusEnum}
                                    }, null, null);
                            }
                        }
                    }
                }
            }
            catch (Exception me)
            {

            }
        }

        /// <summary>
        /// Reads the current availability name and remembers it in str_sfbLastState unless it
        /// equals the last value published by changeSfbStatus. It then passes the name and the
        /// agent's presence row, if found, to setSfb_CurrentAgentStatus. A null sfb_Client throws
        /// here, and the empty catch leaves the icon unchanged.
        /// </summary>
        public void setSfbStatus()
        {
            try
            {
                var sfbStatus = (ContactAvailability)sfb_Client.Self.Contact.GetContactInformation(ContactInformationType.Availability);                

                var status = sfbStatus.ToString().Trim();

                LogApp.Log4Net.WriteLog("Current Ext State[" + lbl_currentState.Text + "] SKB[" + status + "]", LogType.DEBUG);

                // Skipping the value this code published itself keeps LastState pointing at the
                // user's own choice rather than at the forced Busy.
                if (!str_sfbNewState.Equals(status))
                {
                    str_sfbLastState = status;
                }

                DataRow drC = null;

                try
                {
                    if (dataTablePresence != null)
                    {
                        // Single quotes are doubled to escape them inside the DataTable.Select
                        // filter literal. A null table leaves drC null. No matching row makes [0]
                        // throw, which is swallowed, so only the icon is updated.
                        drC = dataTablePresence.Select("Number = '" + lbl_AgentExtension.Text.Trim().Replace("'", "''") + "'")[0];
                    }                    
                }
                catch (Exception me)
                {

                }

                setSfb_CurrentAgentStatus(status, drC);
            }
            catch (Exception me)
            {

            }
        }

        /// <summary>
        /// Maps an availability name to an icon and, when a row is given, to a marker string in its
        /// sfbStatus column. Free, Busy and DoNotDisturb each get their own icon. Any name
        /// containing "Away", FreeIdle, and every other value fall through to the away icon. The
        /// checks compare enum names, so callers must pass ContactAvailability.ToString() output,
        /// as setSfbStatus does.
        /// </summary>
        public void setSfb_CurrentAgentStatus(string status, DataRow currentExtRow)
        {
            try
            {
                if (status.Equals(ContactAvailability.Free.ToString()))
                {
                    pb_sfbStatus.Image = Properties.Resources.sfb_online;
                    if (currentExtRow != null)
                    {
                        currentExtRow["sfbStatus"] = "sfb_uOnline";
                    }
                    
                }
                else if (status.Equals(ContactAvailability.Busy.ToString()))
                {
                    pb_sfbStatus.Image = Properties.Resources.sfb_busy;
                    if (currentExtRow != null)
                    {
                        currentExtRow["sfbStatus"] = "sfb_uBusy";
                    }
                    
                }
                else if (status.Equals(ContactAvailability.DoNotDisturb.ToString()))
                {
                    pb_sfbStatus.Image = Properties.Resources.sfb_DoNotDisturb;
                    if (currentExtRow != null)
                    {
                        currentExtRow["sfbStatus"] = "sfb_uDoNotDisturb";
                    }                            
                }
                else if (status.Contains(ContactAvailability.Away.ToString()))
                {
                    pb_sfbStatus.Image = Properties.Resources.sfb_away;
                    if (currentExtRow != null)
                    {
                        currentExtRow["sfbStatus"] = "sfb_uAway";
                    }                        
                }
                else if (status.Equals(ContactAvailability.FreeIdle.ToString()))
                {
                    pb_sfbStatus.Image = Properties.Resources.sfb_away;
                    if (currentExtRow != null)
                    {
                        currentExtRow["sfbStatus"] = "sfb_uAway";
                    }                       
                }
                else
                {
                    pb_sfbStatus.Image = Properties.Resources.sfb_away;
                    if (currentExtRow != null)
                    {
                        currentExtRow["sfbStatus"] = "sfb_uAway";
                    }
                }
            }
            catch (Exception me)
            {

            }
        }
        #endregion

        #region 3CX Phone (WebApi Configuration)
        /// <summary>
        /// Persists the phone settings from the settings form, then copies them into the in-memory
        /// fields and closes the form. The password is saved in the Base64-encoded form from
        /// frmLogin.Base64Encode, but PhonePassword keeps the plain text. If no phone type is
        /// selected, SelectedItem throws after the first two settings are saved; the error is
        /// logged and the form stays open. The cursor is reset whether or not saving succeeded.
        /// </summary>
        public void savePhoneSettings(object sender, EventArgs e)
        {            
            try
            {
                bool pe = frmSettings.cb_PhoneEnable.Checked;
                ConfigSettings.SaveSetting("PhoneEnable", pe.ToString());

                bool uXMLPhnIP = frmSettings.cb_UseXMLPhoneIP.Checked;
                ConfigSettings.SaveSetting("UseXMLPhoneIP", uXMLPhnIP.ToString());

                string pa = frmSettings.tb_PhoneAddress.Text.Trim();
                string pp = frmSettings.tb_PhonePort.Text.Trim();
                string pun = frmSettings.tb_PhoneUserName.Text.Trim();
                string pw = frmSettings.tb_PhonePassword.Text.Trim();
                string ptyp = frmSettings.cB_PhoneType.SelectedItem.ToString();

                ConfigSettings.SaveSetting("PhoneAddress", pa);
                ConfigSettings.SaveSetting("PhonePort", pp);
                ConfigSettings.SaveSetting("PhoneUsername", pun);
                ConfigSettings.SaveSetting("PhonePassword", frmLogin.Base64Encode(pw));
                ConfigSettings.SaveSetting("PhoneSelected", ptyp);
                
                // The confirmation message is raised on its own thread, so saving and closing
                // carry on without waiting for it.
                new Thread(() => OnUserMsg("Phone Setting Saved Successfully.", 2)).Start();
                
                PhoneEnable = pe;
                UseXMLPhoneIP = uXMLPhnIP;
                PhoneAddress = pa;
                PhonePort = pp;
                PhoneUsername = pun;
                PhonePassword = pw;
                // Parsing is case-insensitive. An unknown name throws here after all settings and
                // the other fields are already stored, which leaves PhoneSelected at its old
                // value.
                PhoneSelected = (PhonesType)Enum.Parse(typeof(PhonesType), ptyp, true);

                frmSettings.enablePhoneFields(pe);
                frmSettings.Close();
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }

            this.Cursor = Cursors.Default;
        }        

        /// <summary>
        /// Finds the desk phone's address. It looks up the status URL for frmLogin.selectedservice
        /// in ConfigSettings.tableStatus and substitutes the selected calling device name. It then
        /// downloads the page with the login credentials and reads the "Local Address" entry from
        /// its first definition list. Any failure in that lookup is logged and the configured
        /// PhoneAddress is used instead. When both are blank the result is an empty string.
        /// </summary>
        public string Get_PhoneIP_StatusXML()
        {
            try
            {
                string sIP = string.Empty;
                try
                {
                    int temp_selectedservice = frmLogin.selectedservice;                    

                    // Select returning no row makes [0] throw, which sends the method to the
                    // PhoneAddress fallback.
                    string url = ConfigSettings.tableStatus.Select("[service_id] = " + temp_selectedservice + "")[0]["URL"].ToString();
                    url = url.Replace("%DeviceName%", CallingDevicesHelper.CallingDeviceName_Selected);

                    LogApp.Log4Net.WriteLog("Getting Status With url:" + url, LogType.DEBUG);

                    var client = new WebClient();
                    client.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);

                    this.Cursor = Cursors.WaitCursor;
                    var html = client.DownloadString(url);
                    // When the page contains an error block with a paragraph, the whole response
                    // is logged; parsing continues either way.
                    if (html.ToLower().Contains("<div class=\"error\">") && html.ToLower().Contains("<p>")) 
                    {
                        int startIndex = html.ToLower().IndexOf("<p>") + 3;
                        int endIndex = html.ToLower().IndexOf("</p>");
                        string ex_3c_msg = html.Substring(startIndex, (endIndex - startIndex));

                        LogApp.Log4Net.WriteLog("Get Ip Response:[" + html + "]", LogType.DEBUG);
                    }
                    this.Cursor = Cursors.Default;

                    this.Cursor = Cursors.Default;

                    HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(html);

                    // SelectSingleNode returns null when the page has no dl element, and
                    // SelectNodes returns null when none of the tags exist. Either case throws
                    // below and ends in the fallback.
                    HtmlAgilityPack.HtmlNode rootNode = doc.DocumentNode.SelectSingleNode("//dl");
                    HtmlAgilityPack.HtmlNodeCollection dt = rootNode.SelectNodes("dt");
                    HtmlAgilityPack.HtmlNodeCollection dd = rootNode.SelectNodes("dd");

                    // dt and dd elements are paired by position; Zip stops at the shorter list, so
                    // unmatched trailing elements are ignored.
                    foreach (var item in dt.Zip(dd, (ele_dt, ele_dd) => new { dt = ele_dt.InnerHtml, dd = ele_dd.InnerHtml }))
                    {                        
                        // The term match ignores case but not surrounding whitespace, and the
                        // first match ends the search.
                        if (item.dt.ToLower().Equals("Local Address".ToLower()))
                        {
                            LogApp.Log4Net.WriteLog("1 -  Local Address:" + item.dd, LogType.DEBUG);
                            sIP = item.dd;
                            break;
                        }
                    }
                }
                catch (Exception me)
                {                    
                    LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
                    LogApp.Log4Net.WriteLog("Exception in Getting PhoneIP With url, Now given phone IP Will be Used ", LogType.DEBUG);

                    sIP = string.Empty;
                    this.Cursor = Cursors.Default;
                }

                // The lookup gave nothing, so the manually configured address is used.
                if (string.IsNullOrWhiteSpace(sIP))
                {
                    sIP = PhoneAddress;
                    LogApp.Log4Net.WriteLog("2 -  PhoneAddress:" + sIP, LogType.DEBUG);
                }                

                if (string.IsNullOrWhiteSpace(sIP))
                {                    
                    return string.Empty;
                }

                return sIP;
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
                return string.Empty;
            }
        }

        /// <summary>
        /// 3CX transfer call through phone 
        /// </summary>
        public void attendedPhoneTransferCall()
        {
            try
            {
                string phonIpXML = Get_PhoneIP_StatusXML();
                string phoneUserName = PhoneUsername;
                string phonePassword = PhonePassword;
                
                // Counts the rows in the call list where the agent's trimmed extension is the
                // caller or the called party and both fields are non-blank. Zero rows means no
                // transfer is started. One row goes straight to a new-call transfer. More than one
                // lets the agent choose between a new call and an existing call.
                int rowCount = 0;
                string agentExtenstion = lbl_AgentExtension.Text.Trim();
                foreach (DataGridViewRow row in this.userControlListCalls1.dgv_data.Rows)
                {
                    string crlName = Convert.ToString(row.Cells["colCaller"].Value);
                    string crdName = Convert.ToString(row.Cells["colCalled"].Value);
                    string dstName = Convert.ToString(row.Cells["colDestination"].Value);

                    if (agentExtenstion.Equals(crlName) || agentExtenstion.Equals(crdName))
                    {
                        if (!string.IsNullOrWhiteSpace(crlName) && !string.IsNullOrWhiteSpace(crdName))
                        {
                            rowCount++;
                        }
                    }
                }

                string selectedCaller = string.Empty;

                // url is passed empty; each phone-specific flow builds its own URL from the phone
                // address.
                string url = string.Empty;

                if (rowCount == 1)
                {
                    newAttendedCallTransfer(url, phonIpXML, phoneUserName, phonePassword, rowCount);
                }
                else if (rowCount > 1)                
                {
                    using (frmAttendedCallTransferOption frm = new frmAttendedCallTransferOption())
                    {
                        frm.lbl_Option.Text = "Select Transfer Option.";
                        // If the dialog is cancelled, or neither option is checked, nothing is
                        // sent to the phone.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (frm.rb_NewCall.Checked)
                            {
                                newAttendedCallTransfer(url, phonIpXML, phoneUserName, phonePassword, rowCount);
                            }
                            else if (frm.rb_ExistingCall.Checked)
                            {
                                existingAttendedCallTransfer(url, phonIpXML, phoneUserName, phonePassword);
                            }
                        }
                    }
                }
            }
            catch (Exception me)
            {
                this.Cursor = Cursors.Default;
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
            finally
            {
                try
                {
                    // Pauses the calling thread for five seconds after every attempt, including
                    // when no call was counted or an exception was logged.
                    Thread.Sleep(5000);
                }
                catch (Exception me)
                {
                    
                }                
            }
        }

        /// <summary>
        /// Starts the flow matching PhoneSelected on a new thread, so the modal dialog it opens
        /// runs on that thread. Phone types other than the two shown here do nothing.
        /// </summary>
        public void newAttendedCallTransfer(string url, string phoneIp, string phoneUserName, string phonePassword, int currentCallsLength)
        {
            try
            {
                if (PhoneSelected == PhonesType.Yealink)
                {
                    new Thread(() => newAttendedCallTransfer_Yealink(url, phoneIp, phoneUserName, phonePassword, currentCallsLength)).Start();
                }
                else if (PhoneSelected == PhonesType.Grandstream)
                {
                    new Thread(() => newAttendedCallTransfer_Grandstream(url, phoneIp, phoneUserName, phonePassword, currentCallsLength)).Start();
                }
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Same dispatch as newAttendedCallTransfer but for the no-dialog existing-call sequence;
        /// unlisted phone types are ignored.
        /// </summary>
        public void existingAttendedCallTransfer(string url, string phoneIp, string phoneUserName, string phonePassword)
        {
            try
            {
                if (PhoneSelected == PhonesType.Yealink)
                {
                    new Thread(() => existingAttendedCallTransfer_Yealink(url, phoneIp, phoneUserName, phonePassword)).Start();
                }
                else if (PhoneSelected == PhonesType.Grandstream)
                {
                    new Thread(() => existingAttendedCallTransfer_Grandstream(url, phoneIp, phoneUserName, phonePassword)).Start();
                }
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Opens a transfer dialog whose Call and Transfer buttons send key actions to the phone
        /// one URL at a time, replacing [ActionValue] in the base URL. Each step is sent only when
        /// the previous response was "ok" in any letter case. url and response are captured by both
        /// button handlers, so the Transfer button acts on whatever the Call button last received.
        /// </summary>
        public void newAttendedCallTransfer_Yealink(string url, string phoneIp, string phoneUserName, string phonePassword, int currentCallsLength)
        {
            try
            {                
                #region

                frm_Trans_Conf_Call = new frmTransferCallInput();
                frm_Trans_Conf_Call.isAttendedTransferCall = true;

                setForm_Trans_Conf_Call(frm_Trans_Conf_Call, "");

                string tempUrl = string.Empty;
                string oldScript = Yealink_PhoneActionURI;
                if (phoneIp.Trim().ToLower().StartsWith("https:") || phoneIp.Trim().ToLower().StartsWith("http:"))
                {
                    if (phoneIp.Trim().EndsWith("/"))
                    {
                        tempUrl = phoneIp + oldScript;
                    }
                    else
                    {
                        tempUrl = phoneIp + "/" + oldScript;
                    }
                }
                else
                {
                    tempUrl = "http://" + phoneIp + "/" + oldScript;
                }

                #region " Attended XFER "                

                string response = string.Empty;

                // With one active call the sequence is F_TRANSFER, the number, a pause of
                // SleepBtwNumberDialAndSend_AttentedXFER_Yealink milliseconds, then OK. With more
                // than one call an OK is sent after F_TRANSFER and before the number. The pause
                // blocks the dialog's thread while it lasts.
                frm_Trans_Conf_Call.btn_AC_Call.Click += delegate(Object o, EventArgs e)
                {
                    try
                    {
                        string numberToDial = frm_Trans_Conf_Call.str_NumToCall.Trim();

                        if (!string.IsNullOrEmpty(numberToDial))
                        {
                            url = tempUrl.Replace("[ActionValue]", "F_TRANSFER");

                            response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                            if (response.ToLower().Equals("ok".ToLower()))
                            {
                                if (currentCallsLength == 1)
                                {
                                    url = tempUrl.Replace("[ActionValue]", numberToDial);

                                    response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                                    if (response.ToLower().Equals("ok".ToLower()))
                                    {
                                        Thread.Sleep(SleepBtwNumberDialAndSend_AttentedXFER_Yealink);
                                        LogApp.Log4Net.WriteLog("1-SleepBtwNumberDialAndSend_AttentedXFER_Yealink: " + SleepBtwNumberDialAndSend_AttentedXFER_Yealink, LogType.DEBUG);

                                        url = tempUrl.Replace("[ActionValue]", "OK");

                                        response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);
                                    }
                                }
                                else
                                {
                                    url = tempUrl.Replace("[ActionValue]", "OK");

                                    response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                                    if (response.ToLower().Equals("ok".ToLower()))
                                    {
                                        url = tempUrl.Replace("[ActionValue]", numberToDial);

                                        response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                                        if (response.ToLower().Equals("ok".ToLower()))
                                        {
                                            Thread.Sleep(SleepBtwNumberDialAndSend_AttentedXFER_Yealink);

                                            LogApp.Log4Net.WriteLog("2-SleepBtwNumberDialAndSend_AttentedXFER_Yealink: " + SleepBtwNumberDialAndSend_AttentedXFER_Yealink, LogType.DEBUG);
                                            url = tempUrl.Replace("[ActionValue]", "OK");

                                            response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty number sends nothing to the phone and only shows a prompt.
                            OnUserDial("Text field should not be empty", frmLogin.BaloonInterval);
                        }
                    }
                    catch (Exception me)
                    {
                        
                    }
                };

                // F_TRANSFER is sent again only when the Call sequence last got "ok"; pressing
                // Transfer before any successful step just closes the dialog.
                frm_Trans_Conf_Call.btn_AC_Transfer.Click += delegate(Object o, EventArgs e)
                {
                    try
                    {
                        if (response.ToLower().Equals("ok".ToLower()))
                        {                            
                            url = tempUrl.Replace("[ActionValue]", "F_TRANSFER");

                            response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);
                        }
                        frm_Trans_Conf_Call.Close();
                    }
                    catch (Exception me)
                    {

                    }                   
                };

                frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.CellDoubleClick += new DataGridViewCellEventHandler(delegate(Object sender, DataGridViewCellEventArgs ev)
                {                    
                    if (ev.RowIndex != -1)
                    {
                        string contactNumber = Convert.ToString(frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows[ev.RowIndex].Cells["colNumber"].Value);
                    }
                });

                #endregion                

                // ShowDialog blocks this worker thread until the dialog closes. The shared field
                // is then disposed and cleared, so it refers to a dialog only while one is open.
                frm_Trans_Conf_Call.ShowDialog();
                frm_Trans_Conf_Call.Dispose();
                frm_Trans_Conf_Call = null;

                #endregion
            }

            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Sends F_TRANSFER, DOWN and OK in order, without a dialog. Each key is sent only after an
        /// "ok" response, so a non-ok answer stops the sequence silently. Only exceptions are
        /// logged.
        /// </summary>
        public void existingAttendedCallTransfer_Yealink(string url, string phoneIp, string phoneUserName, string phonePassword)
        {
            try
            {                
                string tempUrl = string.Empty;

                string oldScript = Yealink_PhoneActionURI;
                if (phoneIp.Trim().ToLower().StartsWith("https:") || phoneIp.Trim().ToLower().StartsWith("http:"))
                {
                    if (phoneIp.Trim().EndsWith("/"))
                    {
                        tempUrl = phoneIp + oldScript;
                    }
                    else
                    {
                        tempUrl = phoneIp + "/" + oldScript;
                    }
                }
                else
                {
                    tempUrl = "http://" + phoneIp + "/" + oldScript;
                }

                string response = string.Empty;

                url = tempUrl.Replace("[ActionValue]", "F_TRANSFER");

                response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                if (response.ToLower().Equals("ok".ToLower()))
                {
                    url = tempUrl.Replace("[ActionValue]", "DOWN");

                    response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                    if (response.ToLower().Equals("ok".ToLower()))
                    {
                        url = tempUrl.Replace("[ActionValue]", "OK");

                        response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);                        
                    }
                }

                return;
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Grandstream form of the new-call transfer. ApplyValidIP_ToURL builds two base URLs, one
        /// for key actions and one for placing a call, and [PASSWORD] in each is replaced with the
        /// plain PhonePassword. Call sends XFER, pauses
        /// SleepBtwNumberDialAndSend_AttentedXFER_Grandstream milliseconds when it is above zero,
        /// then dials the number through the make-call URL. Transfer sends XFER again after an
        /// "ok". Non-ok answers are logged with numbered messages.
        /// </summary>
        public void newAttendedCallTransfer_Grandstream(string url, string phoneIp, string phoneUserName, string phonePassword, int currentCallsLength)
        {
            try
            {
                #region

                frm_Trans_Conf_Call = new frmTransferCallInput();
                frm_Trans_Conf_Call.isAttendedTransferCall = true;

                setForm_Trans_Conf_Call(frm_Trans_Conf_Call, "");

                string tempUrl = GenericPhoneHandler.ApplyValidIP_ToURL(Grandstream_GPXSeries_PhoneActionURI, phoneIp);
                tempUrl = tempUrl.Replace("[PASSWORD]", phonePassword);

                string tempUrl_make_call = GenericPhoneHandler.ApplyValidIP_ToURL(Grandstream_GPXSeries_PhoneActionURI_make_call, phoneIp);
                tempUrl_make_call = tempUrl_make_call.Replace("[PASSWORD]", phonePassword);

                #region " Attended XFER "                

                string response = string.Empty;

                frm_Trans_Conf_Call.btn_AC_Call.Click += delegate(Object o, EventArgs e)
                {
                    try
                    {
                        string numberToDial = frm_Trans_Conf_Call.str_NumToCall.Trim();

                        if (!string.IsNullOrEmpty(numberToDial))
                        {
                            url = tempUrl.Replace("[ActionValue]", "XFER");

                            response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                            if (response.ToLower().Equals("ok".ToLower()))
                            {
                                // A zero or negative setting skips the pause entirely instead of
                                // passing it to Thread.Sleep.
                                if (SleepBtwNumberDialAndSend_AttentedXFER_Grandstream > 0)
                                {
                                    LogApp.Log4Net.WriteLog("1-SleepBtwNumberDialAndSend_AttentedXFER_Grandstream: " + SleepBtwNumberDialAndSend_AttentedXFER_Grandstream, LogType.DEBUG);
                                    Thread.Sleep(SleepBtwNumberDialAndSend_AttentedXFER_Grandstream);                                    
                                }
                                
                                // The number goes through the make-call template rather than the
                                // key-action template used for XFER.
                                url = tempUrl_make_call.Replace("[ActionValue]", numberToDial);

                                response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);
                            }
                            else
                            {
                                LogApp.Log4Net.WriteLog(response.ToString(), LogType.DEBUG);
                                LogApp.Log4Net.WriteLog("2 Grandstream: Failed in attempt to Push: XFER  ".ToString() + "", LogType.DEBUG);
                            }                            
                        }
                        else
                        {
                            OnUserDial("Text field should not be empty", frmLogin.BaloonInterval);
                        }
                    }
                    catch (Exception me)
                    {

                    }
                };

                frm_Trans_Conf_Call.btn_AC_Transfer.Click += delegate(Object o, EventArgs e)
                {
                    try
                    {
                        if (response.ToLower().Equals("ok".ToLower()))
                        {
                            url = tempUrl.Replace("[ActionValue]", "XFER");

                            response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                            if (!response.ToLower().Equals("ok".ToLower()))
                            {
                                LogApp.Log4Net.WriteLog(response.ToString(), LogType.DEBUG);
                                LogApp.Log4Net.WriteLog("3 Grandstream: Failed in attempt to Push: XFER  ".ToString() + "", LogType.DEBUG);                                
                            }
                        }

                        frm_Trans_Conf_Call.Close();
                    }
                    catch (Exception me)
                    {

                    }
                };

                frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.CellDoubleClick += new DataGridViewCellEventHandler(delegate(Object sender, DataGridViewCellEventArgs ev)
                {                    
                    if (ev.RowIndex != -1)
                    {
                        string contactNumber = Convert.ToString(frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows[ev.RowIndex].Cells["colNumber"].Value);
                    }
                });

                #endregion

                frm_Trans_Conf_Call.ShowDialog();
                frm_Trans_Conf_Call.Dispose();
                frm_Trans_Conf_Call = null;

                #endregion
            }

            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Builds the base URL with the same scheme and slash rules as the Yealink flows rather
        /// than ApplyValidIP_ToURL, and substitutes the password. It then sends XFER followed by
        /// LINE1. Each failure is logged with its own numbered message, and LINE1 is sent only
        /// after an "ok" from XFER.
        /// </summary>
        public void existingAttendedCallTransfer_Grandstream(string url, string phoneIp, string phoneUserName, string phonePassword)
        {
            try
            {
                string tempUrl = string.Empty;

                string oldScript = Grandstream_GPXSeries_PhoneActionURI;
                if (phoneIp.Trim().ToLower().StartsWith("https:") || phoneIp.Trim().ToLower().StartsWith("http:"))
                {
                    if (phoneIp.Trim().EndsWith("/"))
                    {
                        tempUrl = phoneIp + oldScript;
                    }
                    else
                    {
                        tempUrl = phoneIp + "/" + oldScript;
                    }
                }
                else
                {
                    tempUrl = "http://" + phoneIp + "/" + oldScript;
                }

                tempUrl = tempUrl.Replace("[PASSWORD]", phonePassword);

                string response = string.Empty;

                url = tempUrl.Replace("[ActionValue]", "XFER");

                response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                if (response.ToLower().Equals("ok".ToLower()))
                {
                    url = tempUrl.Replace("[ActionValue]", "LINE1");

                    response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                    if (!response.ToLower().Equals("ok".ToLower()))
                    {
                        LogApp.Log4Net.WriteLog(response.ToString(), LogType.DEBUG);
                        LogApp.Log4Net.WriteLog("5 Grandstream: Failed in attempt to Push: LINE1  ".ToString() + "", LogType.DEBUG);
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog(response.ToString(), LogType.DEBUG);
                    LogApp.Log4Net.WriteLog("4 Grandstream: Failed in attempt to Push: XFER  ".ToString() + "", LogType.DEBUG);
                }

                return;
            }
            catch (Exception me)
            {
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
        }        
        #endregion

        #region 3CX Phone (WebApi Configuration) conference

        /// <summary>
        /// 3CX conference call through phone 
        /// </summary>
        public void ConferenceCall()
        {
            try
            {
                string phonIpXML = Get_PhoneIP_StatusXML();
                string phoneUserName = PhoneUsername;
                string phonePassword = PhonePassword;
                int rowCount = 0;

                // Counts the agent's calls the same way as attendedPhoneTransferCall, then hands
                // off to newConferenceCall or existingConferenceCall. With zero calls it does
                // nothing. With one call it goes straight to a new call. With more than one the
                // option dialog decides.
                string agentExtenstion = lbl_AgentExtension.Text.Trim();
                foreach (DataGridViewRow row in this.userControlListCalls1.dgv_data.Rows)
                {
                    string crlName = Convert.ToString(row.Cells["colCaller"].Value);
                    string crdName = Convert.ToString(row.Cells["colCalled"].Value);
                    string dstName = Convert.ToString(row.Cells["colDestination"].Value);

                    if (agentExtenstion.Equals(crlName) || agentExtenstion.Equals(crdName))
                    {
                        if (!string.IsNullOrWhiteSpace(crlName) && !string.IsNullOrWhiteSpace(crdName))
                        {
                            rowCount++;
                        }
                    }
                }

                string selectedCaller = string.Empty;

                string url = string.Empty;

                LogApp.Log4Net.WriteLog("Conf. Call Attempt", LogType.DEBUG);
                // The attempt is logged with every parameter except the password, which is
                // replaced by a fixed placeholder.
                LogApp.Log4Net.WriteLog("[ url: " + url + " ] [ phoneIp: " + phonIpXML + " ] [ phoneUserName: " + phoneUserName + " ] [ phonePassword: Dont Log PWD ] [ rowCount: " + rowCount, LogType.DEBUG);

                if (rowCount == 1)
                {
                    newConferenceCall(url, phonIpXML, phoneUserName, phonePassword, rowCount);
                }
                else if (rowCount > 1)
                {
                    using (frmAttendedCallTransferOption frm = new frmAttendedCallTransferOption())
                    {
                        frm.lbl_Option.Text = "Select Conference Option.";
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            if (frm.rb_NewCall.Checked)
                            {
                                newConferenceCall(url, phonIpXML, phoneUserName, phonePassword, rowCount);
                            }
                            else if (frm.rb_ExistingCall.Checked)
                            {
                                existingConferenceCall(url, phonIpXML, phoneUserName, phonePassword);
                            }
                        }
                    }
                }
            }
            catch (Exception me)
            {
                this.Cursor = Cursors.Default;
                LogApp.Log4Net.WriteLog(me.ToString(), LogType.ERROR);
            }
            finally
            {
                try
                {                    
                    // Holds the calling thread for five seconds after each conference attempt,
                    // whatever its outcome.
                    Thread.Sleep(5000);
                }
                catch (Exception me)
                {
                    
                }                
            }
        }
        #endregion
    }
}

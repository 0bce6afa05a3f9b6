/*
 * Turns a copied or typed phone number into dialling, hang-up and transfer requests, and handles
 * the main window's tray, close and logout behaviour. A registered hotkey makes WndProc send a
 * synthetic Ctrl+C; the clipboard notification that follows within one second runs
 * GetClipboardData. That reads the text, cleans it with applyCountry_AreaCode and then
 * performChecksForOmittingInvalidCharacters, and hands it to DialClipboard on a worker thread.
 * Dial, Hangup and TransferCall follow the same pattern: a bool flag guards against overlapping
 * requests, the request goes to ConfigSettings with the login credentials, and the outcome is
 * shown through OnUserDial, which marshals onto the UI thread and replaces the single shared alert
 * window.
 */
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ElleLix.CRMPopups.Office365_GraphAPI;
using ElleLix.AdditionalClasses;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        #region Dialing Functions
        /// <summary>
        /// Runs on the UI thread from WndProc after the hotkey's copy. The cleaned number is
        /// dialled on separate threads so the message loop is not blocked while ConfigSettings.Dial
        /// runs.
        /// </summary>
        public void GetClipboardData()
        {
            try
            {
                string number = "";
                LogApp.Log4Net.WriteLog("Getting Clipboard Data", LogApp.LogType.Info);
                // A default empty DataObject lets the GetDataPresent check below run even when
                // Clipboard.GetDataObject throws, for example when another process holds the
                // clipboard. In that case number stays "".
                IDataObject iData = new DataObject();
                try
                {
                    iData = Clipboard.GetDataObject();
                }
                catch (Exception ex)
                {
                    LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                }
                // Only plain text is read. Files, images or rich content with no text form leave
                // number as "", and the empty-number branch below handles it.
                if (iData.GetDataPresent(DataFormats.Text))
                {
                    number = (string)iData.GetData(DataFormats.Text);
                }

                string strOutputNumber = string.Empty;
                string originalNumber = number;
                // Order matters. applyCountry_AreaCode keeps a leading '+' and strips everything
                // else but digits, and performChecksForOmittingInvalidCharacters then turns that
                // '+' into "00". Example: "+12 (0)34-5678" becomes "+12345678" and then
                // "0012345678".
                number = applyCountry_AreaCode(number);
                number = performChecksForOmittingInvalidCharacters(number);

                strOutputNumber = number;
                if (strOutputNumber != null && strOutputNumber.Trim() != string.Empty)
                {
                    number = strOutputNumber;
                }

                // Cleaning leaves "" when the copied text had no digits at all. The raw text is
                // then passed to DialClipboard so the "Invalid number" message shows what the user
                // actually copied.
                if (number == string.Empty)
                {
                    LogApp.Log4Net.WriteLog("''" + originalNumber + "'' is not a valid number to dial:" + number, LogApp.LogType.Info);
                    Thread responceThread = new Thread(new ParameterizedThreadStart(DialClipboard));
                    responceThread.Start((object)originalNumber);
                    // Moving the hotkey time five minutes back closes the one-second window that
                    // WndProc checks. Later clipboard changes from ordinary copying therefore do
                    // not start another dial.
                    hotkeypressedtime = DateTime.Now.AddMinutes(-5);
                }
                LogApp.Log4Net.WriteLog("Got Clipboard Data", LogApp.LogType.Info);
                // The cleaned number goes to DialClipboard on its own thread. If another
                // DialClipboard or Dial is still running, isdialing makes this call return without
                // doing anything.
                Thread responceThread1 = new Thread(new ParameterizedThreadStart(DialClipboard));
                responceThread1.Start((object)number);
                hotkeypressedtime = DateTime.Now.AddMinutes(-5);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Expects a number that has already been cleaned. It only validates, dials and reports.
        /// The isdialing flag is shared with Dial and is cleared in finally, so even after an
        /// exception the next dial attempt is allowed.
        /// </summary>
        public void DialClipboard(object obj)
        {
            if (!isdialing)
            {
                isdialing = true;
                try
                {
                    #region DialClipboard
                    string number = obj.ToString();
                    // The pattern has one group of alternatives: 0-prefixed national forms of
                    // fixed length, with or without single spaces; an international form made of
                    // "00" or "+", a code from the fixed list and 6 to 16 further digits with
                    // optional spaces; or short numbers of 2 to 5 digits that start with 1-9. It
                    // has no ^ or $ anchors, so IsMatch is true when any substring fits. For
                    // example "12" passes through the short-number branch.
                    Regex r = new Regex("((?:((?:(?:0[123456789]\\d{9})|(?:0[123456789]\\d{8})|(?:0[5789]\\d \\d{4} \\d{4})|(?:0[5789]\\d{2} \\d{3} \\d{4})|(?:0[5789]\\d{3} \\d{6})|(?:02\\d \\d{4} \\d{4})|(?:01[123456789]1 \\d{3} \\d{4})|(?:011[123456789] \\d{3} \\d{4})|(?:01[023456789]\\d{2} \\d{6})|(?:01[023456789]\\d{2} \\d{5}))|(?:((?:00 ?)|\\+)(1|6|7|20|27|30|31|32|33|34|36|39|40|41|43|44|45|46|47|48|49|51|52|53|54|55|56|57|60|61|62|63|64|65|66|81|82|84|86|90|91|92|93|94|95|98|212|213|216|218|220|221|222|223|224|225|226|227|228|229|230|231|232|233|234|235|236|237|238|239|240|241|242|243|244|245|246|247|248|249|250|251|252|253|254|255|256|257|258|260|261|262|263|264|265|266|267|268|269|290|291|298|299|350|351|352|353|354|355|356|357|358|359|370|371|372|373|374|375|376|377|378|380|381|385|386|387|389|397|420|421|423|500|501|502|503|504|505|506|507|508|509|582|590|591|592|593|594|595|596|597|598|599|672|673|674|675|676|677|678|679|680|682|683|684|685|686|687|688|689|690|691|692|850|852|855|856|871|872|873|874|880|886|960|961|962|963|964|965|966|967|968|971|972|973|974|975|976|977|993|994|995|996|998) ?\\d( ?\\d){5,15})))|(?:[123456789]\\d{1,4})|(?:1\\d{2,5}))");
                    LogApp.Log4Net.WriteLog("checking number:" + number + " isValid:" + r.IsMatch(number).ToString() + " ", LogApp.LogType.Info);

                    if (r.IsMatch(number))
                    {
                        // Shows the "Dialing" alert before the blocking Dial call, and
                        // DialInterval sets how long it stays. OnUserDial invokes onto the UI
                        // thread, so calling it from this worker thread is allowed.
                        OnUserDial("Dialing : " + number, DialInterval);
                        LogApp.Log4Net.WriteLog("Dialing Number:" + number, LogApp.LogType.Info);
                        // Dial uses the service, user name and password captured at login and the
                        // calling device currently selected in settings. A false result leaves the
                        // reason, if any, in ConfigSettings.errormsg.
                        bool success = ConfigSettings.Dial(frmLogin.selectedservice, frmLogin.UserName, frmLogin.Password, number, ElleLix.SettingsData.CallingDevicesHelper.CallingDeviceName_Selected);
                        if (!success)
                        {
                            // A non-blank errormsg from ConfigSettings is shown as is. Otherwise a
                            // generic connectivity message is used. Both stay on screen for the
                            // login form's balloon interval.
                            if (ConfigSettings.errormsg.Trim().Length > 0)
                            {
                                LogApp.Log4Net.WriteLog(ConfigSettings.errormsg, LogApp.LogType.Info);
                                OnUserDial(ConfigSettings.errormsg, frmLogin.BaloonInterval);
                            }
                            else
                            {
                                OnUserDial("The Desktop was unable to dial successfully. Please ensure that you are connected to Internet. If this problem persists, please contact your system administrator.", frmLogin.BaloonInterval);
                            }
                        }
                        else
                        {
                            try
                            {
                                // On success the "Dialing" alert is closed at once. The empty
                                // catch covers the cases where the alert was never created or has
                                // already been closed or disposed.
                                alert.Close();
                            }
                            catch (System.Exception) { }
                        }
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("Invalid Number:" + number, LogApp.LogType.Info);
                        OnUserDial("Invalid number: " + number, frmLogin.BaloonInterval);
                    }
                    #endregion DialClipboard
                }
                catch (Exception ex)
                {
                    LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                }
                finally
                {
                    isdialing = false;
                }
            }
        }
        /// <summary>
        /// Entry point for a number that did not come from the clipboard. It applies the same
        /// cleaning as GetClipboardData, then the same validation and dial steps as DialClipboard,
        /// and shares the isdialing flag so only one dial runs at a time across both paths.
        /// </summary>
        public void Dial(object obj)
        {
            if (!isdialing)
            {
                isdialing = true;
                try
                {
                    string number = obj.ToString();
                    // Perform number validation here

                    string strOutputNumber = string.Empty;

                    // Same two-step cleaning as in GetClipboardData. A leading '+' survives the
                    // first step and becomes "00" in the second, so the number reaching the
                    // pattern contains digits only.
                    number = applyCountry_AreaCode(number);
                    number = performChecksForOmittingInvalidCharacters(number);

                    strOutputNumber = number;
                    if (strOutputNumber != null && strOutputNumber.Trim() != string.Empty)
                    {
                        number = strOutputNumber;
                    }

                    Regex r = new Regex("((?:((?:(?:0[123456789]\\d{9})|(?:0[123456789]\\d{8})|(?:0[5789]\\d \\d{4} \\d{4})|(?:0[5789]\\d{2} \\d{3} \\d{4})|(?:0[5789]\\d{3} \\d{6})|(?:02\\d \\d{4} \\d{4})|(?:01[123456789]1 \\d{3} \\d{4})|(?:011[123456789] \\d{3} \\d{4})|(?:01[023456789]\\d{2} \\d{6})|(?:01[023456789]\\d{2} \\d{5}))|(?:((?:00 ?)|\\+)(1|6|7|20|27|30|31|32|33|34|36|39|40|41|43|44|45|46|47|48|49|51|52|53|54|55|56|57|60|61|62|63|64|65|66|81|82|84|86|90|91|92|93|94|95|98|212|213|216|218|220|221|222|223|224|225|226|227|228|229|230|231|232|233|234|235|236|237|238|239|240|241|242|243|244|245|246|247|248|249|250|251|252|253|254|255|256|257|258|260|261|262|263|264|265|266|267|268|269|290|291|298|299|350|351|352|353|354|355|356|357|358|359|370|371|372|373|374|375|376|377|378|380|381|385|386|387|389|397|420|421|423|500|501|502|503|504|505|506|507|508|509|582|590|591|592|593|594|595|596|597|598|599|672|673|674|675|676|677|678|679|680|682|683|684|685|686|687|688|689|690|691|692|850|852|855|856|871|872|873|874|880|886|960|961|962|963|964|965|966|967|968|971|972|973|974|975|976|977|993|994|995|996|998) ?\\d( ?\\d){5,15})))|(?:[123456789]\\d{1,4})|(?:1\\d{2,5}))");
                    LogApp.Log4Net.WriteLog("checking number:" + number + " isValid:" + r.IsMatch(number).ToString() + " ", LogApp.LogType.Info);

                    // After cleaning, only the digit-only branches of the pattern can match the
                    // whole string. Because there are no anchors, any run of 2 to 5 digits
                    // starting with 1-9 is still enough for a match.
                    if (r.IsMatch(number))
                    {
                        OnUserDial("Dialing : " + number, DialInterval);
                        LogApp.Log4Net.WriteLog("Dialing Number:" + number, LogApp.LogType.Info);
                        // The parameters are identical to those in DialClipboard. The call blocks
                        // this worker thread until the telephony service answers.
                        bool success = ConfigSettings.Dial(frmLogin.selectedservice, frmLogin.UserName, frmLogin.Password, number, ElleLix.SettingsData.CallingDevicesHelper.CallingDeviceName_Selected);
                        if (!success)
                        {
                            if (ConfigSettings.errormsg.Trim().Length > 0)
                            {
                                LogApp.Log4Net.WriteLog(ConfigSettings.errormsg, LogApp.LogType.Info);
                                OnUserDial(ConfigSettings.errormsg, frmLogin.BaloonInterval);
                            }
                            else
                            {
                                OnUserDial("The Desktop was unable to dial successfully. Please ensure that you are connected to Internet. If this problem persists, please contact your system administrator.", frmLogin.BaloonInterval);
                            }
                        }
                        else
                        {
                            try
                            {
                                alert.Close();
                            }
                            catch (System.Exception) { }
                        }
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("Invalid Number:" + number, LogApp.LogType.Info);
                        OnUserDial("Invalid number: " + number, frmLogin.BaloonInterval);
                    }
                }
                catch (Exception ex)
                {
                    LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                }
                finally
                {
                    isdialing = false;
                }
            }
        }
        /// <summary>
        /// Ends the call whose identifier is passed as obj, usually the ID cell of the active-calls
        /// grid. isHangingUp is separate from isdialing, so a hang-up can run while a dial is in
        /// progress, but not while another hang-up is.
        /// </summary>
        public void Hangup(object obj)
        {
            if (!isHangingUp)
            {
                isHangingUp = true;
                try
                {
                    string callId = obj.ToString();
                    // The "Hanging Up" alert appears before the request and is closed on success,
                    // so it works as a progress indicator.
                    OnUserDial("Hanging Up", DialInterval);
                    // HangUp takes only the call identifier and the login credentials; no number
                    // or device is involved. On failure the reason is read from
                    // ConfigSettings.errormsg.
                    bool success = ConfigSettings.HangUp(frmLogin.selectedservice, frmLogin.UserName, frmLogin.Password, callId);
                    if (!success)
                    {
                        if (ConfigSettings.errormsg.Trim().Length > 0)
                        {
                            LogApp.Log4Net.WriteLog(ConfigSettings.errormsg, LogApp.LogType.Info);
                            OnUserDial(ConfigSettings.errormsg, frmLogin.BaloonInterval);
                        }
                        else
                        {
                            OnUserDial("The Desktop was unable to hang up the call. If this problem persists, please contact your system administrator.", frmLogin.BaloonInterval);
                        }
                    }
                    else
                    {
                        try
                        {
                            alert.Close();
                        }
                        catch (System.Exception) { }
                    }
                }
                catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error); }
                finally
                {
                    isHangingUp = false;
                }
            }
        }
        /// <summary>
        /// Transfers the existing call objCallId to objNumber. The number goes through the same
        /// cleaning and pattern as Dial, and isTransferring stops a second transfer from starting
        /// until this one finishes or throws.
        /// </summary>
        public void TransferCall(object objCallId, object objNumber)
        {
            if (!isTransferring)
            {
                isTransferring = true;
                try
                {
                    #region TransferCall
                    string callId = objCallId.ToString();
                    string number = objNumber.ToString();

                    // Perform number validation here

                    string strOutputNumber = string.Empty;

                    // The destination number is cleaned; the call identifier is passed through
                    // unchanged.
                    number = applyCountry_AreaCode(number);
                    number = performChecksForOmittingInvalidCharacters(number);

                    strOutputNumber = number;
                    if (strOutputNumber != null && strOutputNumber.Trim() != string.Empty)
                    {
                        number = strOutputNumber;
                    }

                    Regex r = new Regex("((?:((?:(?:0[123456789]\\d{9})|(?:0[123456789]\\d{8})|(?:0[5789]\\d \\d{4} \\d{4})|(?:0[5789]\\d{2} \\d{3} \\d{4})|(?:0[5789]\\d{3} \\d{6})|(?:02\\d \\d{4} \\d{4})|(?:01[123456789]1 \\d{3} \\d{4})|(?:011[123456789] \\d{3} \\d{4})|(?:01[023456789]\\d{2} \\d{6})|(?:01[023456789]\\d{2} \\d{5}))|(?:((?:00 ?)|\\+)(1|6|7|20|27|30|31|32|33|34|36|39|40|41|43|44|45|46|47|48|49|51|52|53|54|55|56|57|60|61|62|63|64|65|66|81|82|84|86|90|91|92|93|94|95|98|212|213|216|218|220|221|222|223|224|225|226|227|228|229|230|231|232|233|234|235|236|237|238|239|240|241|242|243|244|245|246|247|248|249|250|251|252|253|254|255|256|257|258|260|261|262|263|264|265|266|267|268|269|290|291|298|299|350|351|352|353|354|355|356|357|358|359|370|371|372|373|374|375|376|377|378|380|381|385|386|387|389|397|420|421|423|500|501|502|503|504|505|506|507|508|509|582|590|591|592|593|594|595|596|597|598|599|672|673|674|675|676|677|678|679|680|682|683|684|685|686|687|688|689|690|691|692|850|852|855|856|871|872|873|874|880|886|960|961|962|963|964|965|966|967|968|971|972|973|974|975|976|977|993|994|995|996|998) ?\\d( ?\\d){5,15})))|(?:[123456789]\\d{1,4})|(?:1\\d{2,5}))");
                    LogApp.Log4Net.WriteLog("checking number:" + number + " isValid:" + r.IsMatch(number).ToString() + " ", LogApp.LogType.Info);

                    if (r.IsMatch(number))
                    {
                        OnUserDial("Transferring : " + number, DialInterval);
                        LogApp.Log4Net.WriteLog("transferring Number:" + number, LogApp.LogType.Info);
                        // The argument order here is number first, then call identifier, which
                        // differs from the order TransferCall itself takes.
                        bool success = ConfigSettings.TransferCall(frmLogin.selectedservice, frmLogin.UserName, frmLogin.Password, number, callId);
                        if (!success)
                        {
                            if (ConfigSettings.errormsg.Trim().Length > 0)
                            {
                                LogApp.Log4Net.WriteLog(ConfigSettings.errormsg, LogApp.LogType.Info);
                                OnUserDial(ConfigSettings.errormsg, frmLogin.BaloonInterval);
                            }
                            else
                            {
                                // This fallback text is used only when ConfigSettings left
                                // errormsg blank after a failed transfer.
                                OnUserDial("The Desktop was unable to transfer call successfully. Please ensure that you are connected to Internet. If this problem persists, please contact your system administrator.", frmLogin.BaloonInterval);
                            }
                        }
                        else
                        {
                            try
                            {
                                alert.Close();
                            }
                            catch (System.Exception) { }
                        }
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("Invalid Number:" + number, LogApp.LogType.Info);
                        OnUserDial("Invalid number: " + number, frmLogin.BaloonInterval);
                    }
                    #endregion TransferCall
                }
                catch (Exception ex)
                {
                    LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                }
                finally
                {
                    isTransferring = false;
                }
            }
        }
        /// <summary>
        /// Handles clicks on the active-calls grid. Actions are offered only for calls that involve
        /// this agent, meaning the caller or the called party equals the extension shown in
        /// lbl_AgentExtension. Clicks on other rows, or on columns other than the four action
        /// columns, do nothing.
        /// </summary>
        public void UserControlListCall_Cell_Click(object sender, DataGridViewCellEventArgs ev)
        {
            try
            {
                string agentExtension = lbl_AgentExtension.Text.Trim();
                // A header click has RowIndex -1, which makes this row lookup throw. The outer
                // catch logs it, so the later RowIndex checks only ever see data rows. A null cell
                // value also throws at ToString and is logged the same way.
                string Caller = userControlListCalls1.dgv_data.Rows[ev.RowIndex].Cells["colCaller"].Value.ToString().Trim();
                string Called = userControlListCalls1.dgv_data.Rows[ev.RowIndex].Cells["colCalled"].Value.ToString().Trim();
                if (Caller.Equals(agentExtension) || Called.Equals(agentExtension))
                {
                    if (userControlListCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "Hangup")
                    {
                        if (ev.RowIndex != -1)
                        {
                            DataGridViewRow dr = userControlListCalls1.dgv_data.Rows[ev.RowIndex];
                            string callID = Convert.ToString(dr.Cells["ID"].Value);
                            // Hangup blocks until the service answers, so it runs on a new thread
                            // and the grid stays responsive.
                            new Thread(() =>
                            {
                                Hangup(callID);
                            }).Start();
                        }
                    }
                    else if (userControlListCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "Transfer")
                    {
                        if (ev.RowIndex != -1)
                        {
                            string callID = Convert.ToString(userControlListCalls1.dgv_data.Rows[ev.RowIndex].Cells["ID"].Value);
                            // A new transfer form is built for each click and wired by
                            // setForm_Trans_Conf_Call before ShowDialog. The form is disposed and
                            // the field cleared afterwards, so event handlers never build up
                            // across transfers, and setFormTransferTableStatus has no form to
                            // update while none is open.
                            frm_Trans_Conf_Call = new frmTransferCallInput();
                            setForm_Trans_Conf_Call(frm_Trans_Conf_Call, callID);
                            // ShowDialog blocks this handler until the form closes. A transfer
                            // started from the form keeps running on its own thread after that.
                            frm_Trans_Conf_Call.ShowDialog();
                            frm_Trans_Conf_Call.Dispose();
                            frm_Trans_Conf_Call = null;
                        }
                    }
                    else if (userControlListCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "AttendedTransfer")
                    {
                        if (ev.RowIndex != -1)
                        {
                            // Attended transfer and conference need the phone feature to be
                            // enabled in settings. Otherwise only a message is shown, raised from
                            // a background thread and marshalled to the UI by OnUserMsg.
                            if (PhoneEnable)
                            {
                                attendedPhoneTransferCall();
                            }
                            else
                            {
                                new Thread(() =>
                                {
                                    OnUserMsg("Please Enable Phone From Settings.", 2);
                                }).Start();
                            }
                        }
                    }
                    else if (userControlListCalls1.dgv_data.Columns[ev.ColumnIndex].Name == "ConferenceCall")
                    {
                        if (ev.RowIndex != -1)
                        {
                            if (PhoneEnable)
                            {
                                ConferenceCall();
                            }
                            else
                            {
                                new Thread(() =>
                                {
                                    OnUserMsg("Please Enable Phone From Settings.", 2);
                                }).Start();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error); }
        }
        /// <summary>
        /// Passes a presence update for one extension to the transfer form's directory control.
        /// When no transfer form is open, frm_Trans_Conf_Call is null; the resulting exception is
        /// logged and the update is dropped.
        /// </summary>
        public void setFormTransferTableStatus(string extension, Image image, string visible)
        {
            try
            {
                frm_Trans_Conf_Call.userControlTransferDirectory1.setFormTransferTableStatus(extension, image, visible);
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error); }
        }
        #endregion

        #region UI Controls
        /// <summary>
        /// Fills the transfer form's directory and wires its events. It must run before ShowDialog,
        /// because the handlers capture callID and the form instance. The inner try lets event
        /// wiring go ahead even if building the directory table fails.
        /// </summary>
        public void setForm_Trans_Conf_Call(frmTransferCallInput frmTransferCall, string callID)
        {
            try
            {
                try
                {
                    // The combined table has text columns only. Type tells the two sources apart:
                    // "ext" rows come from presence data and "dir" rows from the directory grid.
                    DataTable dtTable = (new DataTable());
                    dtTable.Columns.Add("Name", typeof(String));//0
                    dtTable.Columns.Add("Number", typeof(String));//1
                    dtTable.Columns.Add("Type", typeof(String));//2
                    dtTable.Columns.Add("Visible", typeof(String));//3

                    LogApp.Log4Net.WriteLog("FillPresense:" + dataTablePresence?.Rows.Count, LogApp.LogType.Info);

                    if (dataTablePresence != null)
                    {
                        if (dataTablePresence.Rows.Count > 0)
                        {
                            // Sorting a copy leaves the shared presence table and any view bound
                            // to it untouched. ToTable materialises the sorted order so the loop
                            // reads rows in that order.
                            DataTable dt = dataTablePresence.Copy();
                            dt.DefaultView.Sort = "Number ASC"; // preferably should sort in ascending order
                            DataTable dtSorted = dt.DefaultView.ToTable();

                            foreach (DataRow row in dtSorted.Rows)
                            {
                                string strNumber = row["Number"].ToString();
                                string strName = row["Name"].ToString();
                                string strVisible = row["Visible"].ToString();

                                DataRow dtRow = dtTable.NewRow();

                                dtRow["Name"] = strName;
                                dtRow["Number"] = strNumber;
                                dtRow["Type"] = "ext";
                                dtRow["Visible"] = strVisible;

                                dtTable.Rows.Add(dtRow);
                            }
                        }
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("FillPresense:NULL", LogApp.LogType.Info);
                    }

                    // The directory grid's DataSource is read as a DataTable. If it is bound to
                    // anything else, the as-cast gives null and only presence rows are added.
                    DataTable dtDirectory = userControl_Directory1.dgv_data.DataSource as DataTable;

                    if (dtDirectory != null && dtDirectory.Rows.Count > 0)
                    {
                        DataTable dt = dtDirectory.Copy();
                        dt.DefaultView.Sort = "DirectoryName ASC"; // preferably should sort in ascending order
                        DataTable dtSorted = dt.DefaultView.ToTable();

                        foreach (DataRow row in dtSorted.Rows)
                        {
                            string strNumber = row["Number"].ToString();
                            string strName = row["DirectoryName"].ToString();

                            DataRow dtRow = dtTable.NewRow();

                            dtRow["Name"] = strName;
                            dtRow["Number"] = strNumber;
                            dtRow["Type"] = "dir";
                            // The integer 1 is stored as the text "1" because the Visible column
                            // is typed String, so directory entries are always marked visible.
                            dtRow["Visible"] = 1;

                            dtTable.Rows.Add(dtRow);
                        }
                    }

                    frmTransferCall.userControlTransferDirectory1.dgv_data.DataSource = dtTable;
                    frmTransferCall.userControlTransferDirectory1.dgv_data.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.25f, FontStyle.Bold);
                    // Sorting is turned off on the name column so that the order built above,
                    // presence extensions first and then directory entries, is what the user sees.
                    frmTransferCall.userControlTransferDirectory1.dgv_data.Columns["colName"].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error); }

                // The Transfer button uses whatever the user typed. The transfer runs on a new
                // thread and the form closes at once, so the outcome is reported by TransferCall's
                // alerts and not by the form.
                frmTransferCall.btn_Transfer.Click += delegate (object o, EventArgs e)
                {
                    string no = frmTransferCall.str_NumToCall.Trim();

                    if (!string.IsNullOrEmpty(no))
                    {
                        new Thread(() =>
                        {
                            TransferCall(callID, no);
                        }).Start();
                        frmTransferCall.Close();
                    }
                    else
                    {
                        OnUserDial("Text field should not be empty", frmLogin.BaloonInterval);
                    }
                };

                // Double-click-to-transfer is attached only for a plain transfer. In attended or
                // conference mode, a double-click on a row does not start a transfer.
                if (!frmTransferCall.isAttendedTransferCall && !frmTransferCall.isConferenceCall)
                {
                    frmTransferCall.userControlTransferDirectory1.dgv_data.CellDoubleClick += new DataGridViewCellEventHandler((object sender, DataGridViewCellEventArgs ev) =>
                    {
                        // RowIndex -1 is a header double-click and is ignored. For data rows the
                        // number comes from the row's colNumber cell.
                        if (ev.RowIndex != -1)
                        {
                            DataGridViewRow dr = frmTransferCall.userControlTransferDirectory1.dgv_data.Rows[ev.RowIndex];
                            string number = Convert.ToString(dr.Cells["colNumber"].Value);
                            new Thread(() =>
                            {
                                TransferCall(callID, number);
                            }).Start();
                            frmTransferCall.Close();
                        }
                    });
                }

                // Looks up presence again on each keystroke and puts the result in the form's
                // picture box.
                frmTransferCall.tb_Number.TextChanged += delegate (object o, EventArgs e)
                {
                    string strText = frmTransferCall.tb_Number.Text.Trim();
                    Image img = searchPresence(strText);
                    frmTransferCall.pb_presence.Image = img;
                };
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error); }
        }
        /// <summary>
        /// Returns null for every input, so the presence image on the transfer form is cleared each
        /// time the number text changes.
        /// </summary>
        public Image searchPresence(string number)
        {
            return null;
        }
        /// <summary>
        /// The single entry point for status alerts from any thread. Off the UI thread it calls
        /// itself again through Invoke and waits until the alert is shown. On the UI thread it
        /// closes the current alert and shows a new one, so only one alert is on screen at a time.
        /// </summary>
        public void OnUserDial(string noToDial, int interval)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new ShowPopDelegate(OnUserDial),
                        new object[] { noToDial, interval });
                }
                else
                {
                    try
                    {
                        // The first time alert is null, and later it may already be closed. The
                        // empty catch lets the new alert be created in either case.
                        alert.Close();
                    }
                    catch (System.Exception) { }
                    alert = new frmAlert(noToDial, interval);
                    alert.Show();
                }
            }
            catch (System.Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error); }
        }
        /// <summary>
        /// Works like OnUserDial but also disposes the previous alert before replacing it, and
        /// marshals through its own delegate type.
        /// </summary>
        public void OnUserMsg(string noToDial, int interval)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new dShowPopDelegate(OnUserMsg)
                        , new object[] { noToDial, interval });
                }
                else
                {
                    try
                    {
                        alert.Close();
                        alert.Dispose();
                    }
                    catch (System.Exception) { }
                    alert = new frmAlert(noToDial, interval);
                    alert.Show();
                }
            }
            catch (System.Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error); }
        }
        #endregion

        #region NumberValidation
        /// <summary>
        /// Removes everything but digits after turning each '+' into "00". Example: "+12 (0)34 56"
        /// becomes "0012 (0)34 56", then "0012(0)3456", then "00123456". A null input throws inside
        /// the try, and the method returns "".
        /// </summary>
        private string performChecksForOmittingInvalidCharacters(string strActualDialledNumber)
        {
            string strNumberToDial = strActualDialledNumber;

            string strOutputNumber = string.Empty;

            try
            {
                strNumberToDial = strNumberToDial.Replace("+", "00");
                strNumberToDial = strNumberToDial.Replace(" ", "");
                // "(0)" is removed as a whole before the digit filter. Otherwise its zero would
                // stay in the number.
                strNumberToDial = strNumberToDial.Replace("(0)", "");

                char[] chrActiveDialledNumber = strNumberToDial.ToCharArray();

                for (int i = 0; i < chrActiveDialledNumber.Length; i++)
                {
                    // char.IsNumber is broader than '0'-'9'. It also accepts other Unicode numeric
                    // characters, and those are kept in the output.
                    if (char.IsNumber(chrActiveDialledNumber[i]) == true)
                    {
                        strOutputNumber = strOutputNumber + Convert.ToString(chrActiveDialledNumber[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrorMessage = ex.Message;
            }

            return strOutputNumber;
        }

        /// <summary>
        /// Strips the text to digits but keeps one leading '+' when the trimmed input starts with
        /// it. For example " +12-34 " becomes "+1234" and "(12) 34" becomes "1234". A null input
        /// throws at Trim, and null is returned unchanged.
        /// </summary>
        private string applyCountry_AreaCode(string strActualDialedNumber)
        {
            string strOutgoingNumber = string.Empty;
            string strCountryCode = string.Empty;
            string strAreaCode = string.Empty;
            string strPrefix = string.Empty;

            try
            {
                if (strActualDialedNumber.Trim().StartsWith("+") == false)
                {
                    strActualDialedNumber = returnOnlyNumbers(strActualDialedNumber);
                }
                else
                {
                    //= '+' related numbers only
                    strActualDialedNumber = returnOnlyNumbers(strActualDialedNumber);
                    // returnOnlyNumbers has just dropped the '+', so it is put back here for the
                    // next step, which rewrites it as "00".
                    strActualDialedNumber = "+" + strActualDialedNumber;
                }
            }
            catch (Exception ex)
            {
                string strErrorMessage = ex.Message;
            }

            return strActualDialedNumber;
        }

        /// <summary>
        /// Digit filter shared with applyCountry_AreaCode. Spaces and the "(0)" trunk marker go
        /// first, then only characters that satisfy char.IsNumber are kept, in their original
        /// order. Input with no digits gives "".
        /// </summary>
        private string returnOnlyNumbers(string strOriginalText)
        {
            string strConvertedNumberOnly = string.Empty;

            try
            {
                strOriginalText = strOriginalText.Replace(" ", "").Replace("(0)", "");

                char[] chrActiveDialledNumber = strOriginalText.ToCharArray();

                for (int i = 0; i < chrActiveDialledNumber.Length; i++)
                {
                    if (char.IsNumber(chrActiveDialledNumber[i]) == true)
                    {
                        strConvertedNumberOnly = strConvertedNumberOnly + Convert.ToString(chrActiveDialledNumber[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrorMessage = ex.Message;
            }

            return strConvertedNumberOnly;
        }
        #endregion

        #region methods overides and events
        /// <summary>
        /// Win32 call that fills the rectangle with the window's bounds in screen coordinates.
        /// </summary>
        [DllImport("user32")]
        static extern bool GetWindowRect(IntPtr hwnd, ref Rectangle rectangle);

        /// <summary>
        /// Intercepts the hotkey and clipboard-chain messages. Every message, handled here or not,
        /// still reaches base.WndProc through the finally block, so normal form behaviour does not
        /// depend on these branches succeeding.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            Rectangle x = new Rectangle();
            GetWindowRect(m.HWnd, ref x);

            try
            {
                // WM_HOTKEY: the time is recorded first, then Ctrl+C is synthesized as press Ctrl,
                // press C, release C, release Ctrl (flag 2 is key-up). The focused application
                // copies its selection, and that copy produces the clipboard notification handled
                // below.
                if (m.Msg == 0x312)//WM_HOTKEY
                {
                    LogApp.Log4Net.WriteLog("HotKey Pressed", LogApp.LogType.Info);
                    hotkeypressedtime = DateTime.Now;
                    keybd_event(VK_CONTROL, 0, 0, 0);
                    keybd_event(VK_C, 0, 0, 0);
                    keybd_event(VK_C, 0, 2, 0);//KEYEVENTF_KEYUP
                    keybd_event(VK_CONTROL, 0, 2, 0);//KEYEVENTF_KEYUP
                }
                else if (m.Msg == 776)//WM_DRAWCLIPBOARD
                {
                    LogApp.Log4Net.WriteLog("Clipboard Event Received", LogApp.LogType.Info);
                    // Only a clipboard change within 1000 ms of the hotkey starts a dial.
                    // GetClipboardData then sets the hotkey time five minutes back, so later
                    // copies within the same second do not dial again.
                    if (DateTime.Now.Subtract(hotkeypressedtime).TotalMilliseconds <= 1000)
                    {
                        GetClipboardData();
                    }
                    // Members of the clipboard viewer chain must pass each notification on to the
                    // next viewer. Otherwise windows later in the chain stop receiving clipboard
                    // updates.
                    SendMessage(_ClipboardViewerNext, m.Msg, m.WParam, m.LParam);
                }
                else if (m.Msg == 781)//WM_CHANGECBCHAIN
                {
                    // WM_CHANGECBCHAIN: when the window being removed is our direct successor, its
                    // own successor (LParam) becomes ours. Otherwise the notice is passed on so
                    // the right member can relink.
                    if (m.WParam == _ClipboardViewerNext)
                    {
                        _ClipboardViewerNext = m.LParam;
                    }
                    else
                    {
                        SendMessage(_ClipboardViewerNext, m.Msg, m.WParam, m.LParam);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            finally
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Brings the hidden window back at a fixed 635x400 size. The selected tab is saved and
        /// restored around featureSetting so the user stays on the page that was open.
        /// </summary>
        private void SettingMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                this.Size = new System.Drawing.Size(635, 400);
                this.Show();
                TabPage page = tabControl1.SelectedTab;
                featureSetting();
                tabControl1.SelectedTab = page;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Full exit from the tray menu. Thread IDs are zeroed, window bounds and state are saved
        /// to settings, the settings form is closed, and both tray icons are hidden and disposed so
        /// none stays in the notification area.
        /// </summary>
        private void tipExit_Click(object sender, EventArgs e)
        {
            try
            {
                ThreadID_DirectoryThread = 0;
                ThreadID_listCallsThread = 0;
                ThreadID_office365CalendarThread = 0;
                ThreadID_ContactThread = 0;
                ThreadID_RecentCallsThread = 0;
                ThreadID_sfbStatusThread = 0;
                ThreadID_VoiceMailThread = 0;

                // LastBound and LastState are written as text, the state as its integer value,
                // under the Main* keys. A save failure throws into the outer catch and skips the
                // rest of the shutdown steps.
                ConfigSettings.SaveSetting("MainLocationX", Convert.ToString(LastBound.X));
                ConfigSettings.SaveSetting("MainLocationY", Convert.ToString(LastBound.Y));
                ConfigSettings.SaveSetting("MainFormWidth", Convert.ToString(LastBound.Width));
                ConfigSettings.SaveSetting("MainFormHeight", Convert.ToString(LastBound.Height));
                ConfigSettings.SaveSetting("MainFormState", Convert.ToString((int)LastState));

                frmSettings.Close();
                frmSettings = null;
                notifyIcon1.Visible = false;
                notifyIcon1.Dispose();
                DialNotifyIcon.Visible = false;
                DialNotifyIcon.Dispose();
                isrunning = false;

                //Try catch added for SFB18 Memory Usage
                try
                {
                    sfb_Client = null;
                }
                catch (Exception) { }
                Application.Exit();
                // Environment.Exit ends the process straight away, after Application.Exit has
                // asked message loops to close.
                Environment.Exit(0);

                isLoadThreadRunning = false;

                try
                {
                    DirectoryThread.Abort();
                }
                catch (Exception) { }

                try
                {
                    RecentCallsThread.Abort();
                }
                catch (Exception) { }

                try
                {
                    VoiceMailThread.Abort();
                }
                catch (Exception) { }

                try
                {
                    listCallsThread.Abort();
                }
                catch (Exception) { }

                try
                {
                    sfbStatusThread.Abort();
                }
                catch (Exception) { }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hides to the tray and does not close. The window stays alive and shows a one-second
        /// balloon so the user knows the application is still running.
        /// </summary>
        private void pnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
                notifyIcon1.BalloonTipTitle = "Desktop";
                notifyIcon1.BalloonTipText = "Application Running...";
                notifyIcon1.ShowBalloonTip(1000);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Closes the settings form. If it is null or already disposed, the exception is logged.
        /// </summary>
        private void pn_Cancelbtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.frmSettings.Close();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Two kinds of close share this handler. isclosing is false for a plain close, such as the
        /// title-bar X, so the close is cancelled and the window goes to the tray. dbPanel1_Click
        /// sets isclosing first, so a logout runs the teardown branch.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // On Windows shutdown the process exits immediately so it cannot hold up the
                // session ending.
                if (e.CloseReason == CloseReason.WindowsShutDown)
                {
                    Close();
                    Environment.Exit(0);
                }
                if (!isclosing)
                {
                    e.Cancel = true;
                    pnClose_Click(null, null);
                }
                else
                {
                    // Logout teardown: the UDP, SIP and TSP controllers are stopped and the client
                    // unregistered. The login form is shown again with its password cleared and
                    // the dial window is closed. isclosing is reset so that a later plain close
                    // hides to the tray again.
                    isListCalled = false;
                    Stop_Tel_UDPClient();
                    StopSipControler();
                    StopTSPControler();
                    isclosing = false;
                    UnRegister();

                    objlogin.tb_password.Text = "";
                    objlogin.Show();

                    objdial.Close();
                    isAppRunning = false;
                    Stop_ActiveWindow_Reconnect();
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Logout button. isclosing is set before anything else so the Close call at the end takes
        /// the teardown branch in frmMain_FormClosing and not the hide-to-tray branch.
        /// </summary>
        private void dbPanel1_Click(object sender, EventArgs e)
        {
            isclosing = true;
            try
            {
                isrunning = false;

                sfb_Client = null;

                // Resetting the load flags with false makes the next login fetch contacts from the
                // web again, not reuse what was loaded in this session.
                ResetAllBools(false);

                ElleLix.Office365.Calendar.CalendarHelper.service = null;
                ElleLix.Office365.Office365ContactHelper.service = null;

                // Each background thread field is set to null whether the calls in the try succeed
                // or throw, so no old thread reference survives the logout.
                try
                {
                    office365CalendarThread.Abort();
                    office365CalendarThread.Suspend();
                    office365CalendarThread = null;
                }
                catch (Exception)
                {
                    office365CalendarThread = null;
                }

                try
                {
                    ResetAllBools(false);
                    office365ContactThread.Abort();
                    office365ContactThread.Suspend();
                    office365ContactThread = null;
                }
                catch (Exception)
                {
                    office365ContactThread = null;
                }

                // Each CRM controller is closed in its own try, so a failure in one does not stop
                // the others from closing.
                try { office365_Controller.CloseOffice365Controller(true); } catch (Exception) { }
                try { Dynamics365_Controller.CloseMSDynamics365Controller(true); } catch (Exception) { }
                try { freshdeskController.CloseFreshdeskController(); } catch (Exception) { }
                try { hubspotController.CloseHubspotController(); } catch (Exception) { }
                try { pipedriveController.ClosePipedriveController(); } catch (Exception) { }

                Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Resets the contact-loading state of every integration. With false, each CRM controller's
        /// ContactsState also goes back to Load_FromWeb. With true, only the loaded flags are set
        /// and ContactsState is left as it was.
        /// </summary>
        private void ResetAllBools(bool value)
        {
            try
            {
                if (value == false)
                {
                    CRMPopups.Office365_GraphAPI.Office365Controller.ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;
                    CRMPopups.MicrosoftDynamics365_CRMClass.ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;
                    CRMPopups.Freshdesk_CRM.FreshdeskController.ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;
                    CRMPopups.Hubspot_CRM.HubSpotController.ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;
                    CRMPopups.Pipedrive_CRM.Pipedrive_Controller.ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;
                }

                ElleLix.Office365.LyncHelper.isContactLoaded = value;

                ElleLix.Office365.Outlook.OutlookHelper.isContactLoaded = value;
                ElleLix.Office365.Office365ContactHelper.isContactLoaded = value;
                ElleLix.Office365.Office365UserHelper.isContactLoaded = value;

                ElleLix.CRMPopups.GSuite.GSuiteHandler.isContactLoaded_OnGUI = value;

                ElleLix.CRMPopups.WorkbooksCRM.WorkbookData_GetAndLoad.isContactsLoaded = value;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void MenuItemTopMost_Click(object sender, EventArgs e)
        {
        }
        #endregion
    }
}

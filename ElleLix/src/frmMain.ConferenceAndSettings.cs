/*
 * Drives conference calls on Yealink and Grandstream desk phones through HTTP action URLs, runs
 * the background refresh loops for the main form's lists, saves the settings form and rebuilds the
 * presence list. newConferenceCall and existingConferenceCall pick the vendor method from
 * PhoneSelected and run it on a new thread. The vendor methods build a base URL from the phone
 * address and an action template, fill in the [ActionValue] placeholder for each key press or
 * number, and send each step with GenericPhoneHandler.httpWEbRequest, mostly going on only when
 * the reply is "ok". The Load methods are thread bodies that keep refreshing while their thread ID
 * field still equals the ID they were started with and their auto-refresh flag is set.
 * pn_Savebtn_Click writes each setting through ConfigSettings and then calls
 * filePresenceDataGridView to rebuild the presence table, which setPresenceListStatus later
 * updates one number at a time.
 */
using ElleLix.AdditionalClasses;
using NAudio.Mixer;
using System;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.Security.Cryptography;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using LogApp;
using ElleLix.Properties;
using System.Linq;
using System.Windows.Forms.VisualStyles;
using ElleLix.CRMPopups;
using Microsoft.Win32;


namespace ElleLix
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts the new-conference flow for the selected phone vendor on a fresh thread, so the
        /// caller returns at once while the dialog and HTTP requests run on that thread. Only
        /// Yealink and Grandstream are handled; for any other PhoneSelected value nothing happens.
        /// The try here covers only creating and starting the thread, because the vendor methods
        /// catch and log their own exceptions.
        /// </summary>
        public void newConferenceCall(string url,string phoneIp, string phoneUserName, string phonePassword, int currentCallsLength)
        {
            try
            {
                if (PhoneSelected == PhonesType.Yealink)
                {
                    new Thread(() =>
                    {
                        newConferenceCall_Yealink(url, phoneIp, phoneUserName, phonePassword, currentCallsLength);
                    }).Start();
                }
                else if (PhoneSelected == PhonesType.Grandstream)
                {
                    new Thread(() =>
                    {
                        newConferenceCall_Grandstream(url, phoneIp, phoneUserName, phonePassword, currentCallsLength);
                    }).Start();
                }
                
            }
            catch(Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Same dispatch as newConferenceCall, but for merging into a conference that already
        /// exists, which needs no number input. Any phone type other than Yealink or Grandstream
        /// does nothing.
        /// </summary>
        public void existingConferenceCall(string url, string phoneIp, string phoneUserName, string phonePassword)
        {
            try
            {

                if (PhoneSelected == PhonesType.Yealink)
                {
                    new Thread(() =>
                    {
                        existingConferenceCall_Yealink(url, phoneIp, phoneUserName, phonePassword);
                    }).Start();
                }
                else if (PhoneSelected == PhonesType.Grandstream)
                {
                    new Thread(() =>
                    {
                        existingConferenceCall_Grandstream(url, phoneIp, phoneUserName, phonePassword);
                    }).Start();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }


        /// <summary>
        /// Shows a modal number-input dialog and wires its two buttons: the dial button sends the
        /// conference key and dials the typed number, and the merge button sends the conference key
        /// again and closes the dialog. The url parameter is used only as a working variable, since
        /// every step overwrites it. The method does not return until the dialog closes, after
        /// which it disposes the dialog and clears frm_Trans_Conf_Call.
        /// </summary>
        public void newConferenceCall_Yealink(string url, string phoneIp, string phoneUserName, string phonePassword, int currentCallsLength)
        {
            try
            {

                frm_Trans_Conf_Call = new frmTransferCallInput();
                frm_Trans_Conf_Call.isConferenceCall = true;
                // The merge button stays disabled until the dial handler below finishes its dial
                // steps, so the second click cannot come first.
                frm_Trans_Conf_Call.btn_Conference.Enabled = false;
                setForm_Trans_Conf_Call(frm_Trans_Conf_Call, "");

                string tempUrl = String.Empty;
                string urlOption = Yealink_PhoneActionURI;

                if ((phoneIp.Trim().ToLower().StartsWith("https:")) | (phoneIp.Trim().ToLower().StartsWith("http:")))
                {
                    if (phoneIp.Trim().EndsWith("/"))
                    {
                        tempUrl = phoneIp + urlOption;
                    }
                    else
                    {
                        tempUrl = phoneIp + "/" + urlOption;
                    }
                }
                else
                {
                    tempUrl = "http://" + phoneIp + "/" + urlOption;
                }



                // Captured by both button handlers, so it carries the last phone reply from the
                // dial click over to the merge click, which acts only if that reply was "ok".
                string response_conference = String.Empty;

                // Each step is sent only after the previous reply was "ok". With exactly one
                // current call the order is F_CONFERENCE, number, pause, OK; with any other count
                // an extra OK goes between F_CONFERENCE and the number. If the first F_CONFERENCE
                // reply is not "ok", the handler ends with nothing logged and the buttons
                // unchanged.
                frm_Trans_Conf_Call.btn_Conference_Call.Click += (o, e) =>
                {
                    try
                    {
                        string str_NumToCall = string.Empty;
                        str_NumToCall = frm_Trans_Conf_Call.str_NumToCall.Trim();
                        // A number that is empty after trimming shows a balloon message and sends
                        // nothing to the phone.
                        if (!String.IsNullOrEmpty(str_NumToCall))
                        {

                            // Replace returns a new string, so tempUrl stays the template and
                            // every step starts from the same base with only [ActionValue]
                            // changed.
                            url = tempUrl.Replace("[ActionValue]", "F_CONFERENCE");

                            response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                            // Both sides are lowered, so "OK", "Ok" and "ok" are all accepted as
                            // success.
                            if (response_conference.ToLower().Equals("ok".ToLower()))
                            {
                                if (currentCallsLength == 1)
                                {
                                    url = tempUrl.Replace("[ActionValue]", str_NumToCall);    //Dial

                                    response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                                    if (response_conference.ToLower().Equals("ok".ToLower()))
                                    {

                                        // Waits SleepBtwNumberDialAndSend_CONF_Yealink
                                        // milliseconds between entering the number and sending OK.
                                        // Unlike the Grandstream flow there is no check for a
                                        // value above zero here.
                                        Thread.Sleep(SleepBtwNumberDialAndSend_CONF_Yealink);

                                        Log4Net.WriteLog("1-SleepBtwNumberDialAndSend_CONF_Yealink: " + SleepBtwNumberDialAndSend_CONF_Yealink, LogType.INFO);

                                        

                                        // The reply to this OK is stored in response_conference
                                        // but not tested here; the buttons switch anyway, and the
                                        // merge handler reads this stored reply later.
                                        url = tempUrl.Replace("[ActionValue]", "OK");    //Dial

                                        response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);


                                        // After the dial steps the dial button is disabled and the
                                        // merge button enabled, so each dialog dials once.
                                        frm_Trans_Conf_Call.btn_Conference_Call.Enabled = false;
                                        frm_Trans_Conf_Call.btn_Conference.Enabled = true;


                                    }
                                    else
                                    {
                                        // When dialing fails, the raw reply is logged and the
                                        // buttons stay as they were, so the user can press the
                                        // dial button again.
                                        Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                                        Log4Net.WriteLog("1 Yealink: Failed in Dialing notoConference".ToString(), LogType.INFO);
                                    }

                                }
                                else
                                {
                                    // Example with currentCallsLength 2: the requests go
                                    // F_CONFERENCE, OK, number, pause, OK, one more than the
                                    // single-call path.
                                    url = tempUrl.Replace("[ActionValue]", "OK");

                                    response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);
                                    if (response_conference.ToLower().Equals("ok".ToLower()))
                                    {
                                        
                                        url = tempUrl.Replace("[ActionValue]", str_NumToCall);    //Dial

                                        response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                                        if (response_conference.ToLower().Equals("ok".ToLower()))
                                        {

                                            Thread.Sleep(SleepBtwNumberDialAndSend_CONF_Yealink);

                                            Log4Net.WriteLog("2-SleepBtwNumberDialAndSend_CONF_Yealink: " + SleepBtwNumberDialAndSend_CONF_Yealink, LogType.INFO);


                                            url = tempUrl.Replace("[ActionValue]", "OK");    //Dial

                                            response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);


                                            frm_Trans_Conf_Call.btn_Conference_Call.Enabled = false;
                                            frm_Trans_Conf_Call.btn_Conference.Enabled = true;
                                        }
                                        else
                                        {
                                            Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                                            Log4Net.WriteLog("2 Yealink: Failed in Dialing notoConference".ToString(), LogType.INFO);
                                        }
                                    }


                                }
                            }
                        }
                        else
                        {
                            // Shows the warning for frmLogin.BaloonInterval instead of sending
                            // anything.
                            OnUserDial("Text field should not be empty", frmLogin.BaloonInterval);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                    }
                };

                // Sends F_CONFERENCE once more only if the last stored reply was "ok". The dialog
                // is then closed whatever the result, which lets ShowDialog below return.
                frm_Trans_Conf_Call.btn_Conference.Click += (o, e) =>
                {
                    try
                    {
                        if (response_conference.ToLower().Equals("ok".ToLower()))
                        {
                            url = tempUrl.Replace("[ActionValue]", "F_CONFERENCE");    //Click Conference Soft

                            response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                            if (!response_conference.ToLower().Equals("ok".ToLower()))
                            {
                                Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                                Log4Net.WriteLog("3 Yealink: Failed in attempt to F_CONFERENCE".ToString(), LogType.INFO);
                            }
                        }
                        frm_Trans_Conf_Call.Close();
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                    }
                };

                frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.CellDoubleClick += (sender, ev) =>
                {
                    if (ev.RowIndex != -1)
                    {
                        String username = Convert.ToString(frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows[ev.RowIndex].Cells["colNumber"].Value);
                    }
                };

                // ShowDialog blocks this worker thread until one of the handlers above closes the
                // dialog; then the form is disposed and the shared field reset to null.
                frm_Trans_Conf_Call.ShowDialog();

                frm_Trans_Conf_Call.Dispose();
                frm_Trans_Conf_Call = null;

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }


        

        /// <summary>
        /// Merges into an existing conference without any dialog by sending three actions in order,
        /// F_CONFERENCE, DOWN and OK, each only after the previous reply was "ok". Only a failure
        /// of the first step is logged; later failures just stop the sequence.
        /// </summary>
        public void existingConferenceCall_Yealink(string url, string phoneIp, string phoneUserName, string phonePassword)
        {
            try
            {

                string tempUrl = String.Empty;
                string urlOption = Yealink_PhoneActionURI;

                if ((phoneIp.Trim().ToLower().StartsWith("https:")) | (phoneIp.Trim().ToLower().StartsWith("http:")))
                {
                    if (phoneIp.Trim().EndsWith("/"))
                    {
                        tempUrl = phoneIp + urlOption;
                    }
                    else
                    {
                        tempUrl = phoneIp + "/" + urlOption;
                    }
                }
                else
                {
                    tempUrl = "http://" + phoneIp + "/" + urlOption;
                }

              
                string response_conference = String.Empty;

                
               
                // Both the first request and its "ok" check must succeed before the DOWN and OK
                // steps run.
                url = tempUrl.Replace("[ActionValue]", "F_CONFERENCE");

                response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                if (response_conference.ToLower().Equals("ok".ToLower()))
                {
                    url = tempUrl.Replace("[ActionValue]", "DOWN");    //Move to Confrence Calls
                    string response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                    if (response.ToLower().Equals("ok".ToLower()))
                    {
                        url = tempUrl.Replace("[ActionValue]", "OK");
                        response = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);
                    }

                }
                else
                {
                    // Logs the raw reply first, then a numbered message that tells this failure
                    // point apart from the others in the log.
                    Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                    Log4Net.WriteLog("4 Yealink: Failed in attempt to F_CONFERENCE".ToString(), LogType.INFO);
                }


                

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }







        /// <summary>
        /// Grandstream version of the new-conference dialog. It uses two templates:
        /// Grandstream_GPXSeries_PhoneActionURI for key presses and
        /// Grandstream_GPXSeries_PhoneActionURI_make_call for dialing. Both go through
        /// GenericPhoneHandler.ApplyValidIP_ToURL and get [PASSWORD] filled in. The dial click
        /// sends CONF, an optional pause, then the number; the merge click sends CONF again and
        /// closes the dialog.
        /// </summary>
        public void newConferenceCall_Grandstream(string url, string phoneIp, string phoneUserName, string phonePassword, int currentCallsLength)
        {
            try
            {

                frm_Trans_Conf_Call = new frmTransferCallInput();
                frm_Trans_Conf_Call.isConferenceCall = true;
                frm_Trans_Conf_Call.btn_Conference.Enabled = false;
                setForm_Trans_Conf_Call(frm_Trans_Conf_Call, "");

                string tempUrl = String.Empty;
                tempUrl = GenericPhoneHandler.ApplyValidIP_ToURL(Grandstream_GPXSeries_PhoneActionURI, phoneIp);
                // The phone password is written into the URL text itself, in addition to being
                // passed to httpWEbRequest with the user name.
                tempUrl = tempUrl.Replace("[PASSWORD]", phonePassword);


                string tempUrl_make_call = String.Empty;
                tempUrl_make_call = GenericPhoneHandler.ApplyValidIP_ToURL(Grandstream_GPXSeries_PhoneActionURI_make_call, phoneIp);
                tempUrl_make_call = tempUrl_make_call.Replace("[PASSWORD]", phonePassword);


                // Shared by both handlers, as in the Yealink flow: the merge click acts only if
                // the last reply stored here was "ok".
                string response_conference = String.Empty;
                
                frm_Trans_Conf_Call.btn_Conference_Call.Click += (o, e) =>
                {

                    try
                    {
                        string str_NumToCall = string.Empty;
                        str_NumToCall = frm_Trans_Conf_Call.str_NumToCall.Trim();
                        if (!String.IsNullOrEmpty(str_NumToCall))
                        {
                            // Unlike the Yealink flow, there is a single path with no branch on
                            // currentCallsLength.
                            url = tempUrl.Replace("[ActionValue]", "CONF");
                            response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                                    #region "Phone Logic"

                                    if (response_conference.ToLower().Equals("ok".ToLower()))
                                    {

                                        // The pause comes between CONF and dialing, and only when
                                        // the setting is positive. This skips a zero wait and
                                        // keeps a negative value away from Thread.Sleep, which
                                        // throws for negatives other than -1.
                                        if (SleepBtwNumberDialAndSend_CONF_Grandstream > 0)
                                        {
                                            Log4Net.WriteLog("1-SleepBtwNumberDialAndSend_CONF_Grandstream: " + SleepBtwNumberDialAndSend_CONF_Grandstream, LogType.INFO);
                                            Thread.Sleep(SleepBtwNumberDialAndSend_CONF_Grandstream);
                                        }

                                            // Dialing uses the make_call template, and the number
                                            // is put in place of [ActionValue] there.
                                            url = tempUrl_make_call.Replace("[ActionValue]", str_NumToCall);    //Dial
                                            response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);




                                            // The buttons switch once CONF succeeded, whatever the
                                            // dial reply was; that dial reply is what the merge
                                            // handler then tests.
                                            frm_Trans_Conf_Call.btn_Conference_Call.Enabled = false;
                                            frm_Trans_Conf_Call.btn_Conference.Enabled = true;
                                    }
                                    else
                                    {
                                        Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                                        Log4Net.WriteLog("2 Grandstream: Failed in attempt CONF  ".ToString(), LogType.INFO);
                                    }





                                    #endregion
                        }
                        else
                        {
                            OnUserDial("Text field should not be empty", frmLogin.BaloonInterval);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                };

                // Presses CONF again if the last stored reply was "ok", logs a failure, and closes
                // the dialog in every case.
                frm_Trans_Conf_Call.btn_Conference.Click += (o, e) =>
                {
                    try
                    {
                        if (response_conference.ToLower().Equals("ok".ToLower()))
                        {
                            #region Phone Logic

                            url = tempUrl.Replace("[ActionValue]", "CONF");    //Click Conference Soft
                            response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                            if (!response_conference.ToLower().Equals("ok".ToLower()))
                            {
                                Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                                Log4Net.WriteLog("3 Grandstream: Failed in attempt CONF  ".ToString(), LogType.INFO);
                            }

                            #endregion
                        }
                        frm_Trans_Conf_Call.Close();
                    }
                    catch (Exception ex)
                    {
                    }
                };

                frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.CellDoubleClick += (sender, ev) =>
                {
                    if (ev.RowIndex != -1)
                    {
                        String username = Convert.ToString(frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows[ev.RowIndex].Cells["colNumber"].Value);
                    }
                };

                // Blocks this worker thread until the dialog closes; the form is then disposed and
                // the field cleared.
                frm_Trans_Conf_Call.ShowDialog();

                frm_Trans_Conf_Call.Dispose();
                frm_Trans_Conf_Call = null;

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
       
        /// <summary>
        /// Merges into an existing Grandstream conference by sending CONF and then LINE1. LINE1 is
        /// sent only if CONF returned "ok", and each failure is logged with its own numbered
        /// message. The base URL is built with the same http-prefix rule as the Yealink methods,
        /// not with ApplyValidIP_ToURL.
        /// </summary>
        public void existingConferenceCall_Grandstream(string url, string phoneIp, string phoneUserName, string phonePassword)
        {
            try
            {

                string tempUrl = String.Empty;
                string urlOption = Grandstream_GPXSeries_PhoneActionURI;

                if ((phoneIp.Trim().ToLower().StartsWith("https:")) | (phoneIp.Trim().ToLower().StartsWith("http:")))
                {
                    if (phoneIp.Trim().EndsWith("/"))
                    {
                        tempUrl = phoneIp + urlOption;
                    }
                    else
                    {
                        tempUrl = phoneIp + "/" + urlOption;
                    }
                }
                else
                {
                    tempUrl = "http://" + phoneIp + "/" + urlOption;
                }
                // [PASSWORD] is filled in once, so the CONF and LINE1 requests both carry the
                // password in the URL.
                tempUrl = tempUrl.Replace("[PASSWORD]", phonePassword);


                string response_conference = String.Empty;

               

                url = tempUrl.Replace("[ActionValue]", "CONF");    //Click Conference Soft
                response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                if (response_conference.ToLower().Equals("ok".ToLower()))
                {

                    url = tempUrl.Replace("[ActionValue]", "LINE1");    //Click Conference Line
                    response_conference = GenericPhoneHandler.httpWEbRequest(url, phoneUserName, phonePassword);

                    if (!response_conference.ToLower().Equals("ok".ToLower()))
                    {
                        Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                        Log4Net.WriteLog("5 Grandstream: Failed in attempt to Push:  LINE1  ".ToString(), LogType.INFO);
                    }



                }
                else
                {
                    Log4Net.WriteLog(response_conference.ToString(), LogType.INFO);
                    Log4Net.WriteLog("4 Grandstream: Failed in attempt to Push: CONF  ".ToString(), LogType.INFO);
                }




            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

       

        /// <summary>
        /// method is used to load Directory
        /// </summary>
        /// <param name="obj"></param>
        public void LoadDirectory(object obj)
        {
            try
            {
                Int64 tempCurrentThreadID = (Int64)obj;

                // The only parameter is the current frmLogin.selectedservice. The list is rebuilt
                // on every pass, so a service changed in settings is picked up on the next
                // refresh.
                ArrayList parameters = new ArrayList();
                parameters.Add(frmLogin.selectedservice);
                GetDirectory(parameters);

                int duration = Int32.Parse(ConfigurationManager.AppSettings["DirectoryUpdateInterval"].Trim()); ;
                while (tempCurrentThreadID == ThreadID_DirectoryThread && isAutoDirectoryRefresh == true)
                {
                    try
                    {
                        // The setting is in seconds: for example a value of 300 sleeps 300000
                        // milliseconds.
                        Thread.Sleep(1000 * duration);
                        parameters = new ArrayList();
                        parameters.Add(frmLogin.selectedservice);
                        GetDirectory(parameters);
                    }
                    catch (System.Exception exp)
                    {
                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// method is used to load Voice mail
        /// </summary>
        /// <param name="obj"></param>
        public void LoadVoiceMail(object obj)
        {
            try
            {
                Int64 tempCurrentThreadID = (Int64)obj;

                ArrayList parameters = new ArrayList();
                parameters.Add(frmLogin.selectedservice);
                GetMessages(parameters);

                int duration = Int32.Parse(ConfigurationManager.AppSettings["VoiceMailUpdateInterval"].Trim()); ;

                while (tempCurrentThreadID == ThreadID_VoiceMailThread && isAutoVoiceMailRefresh == true)
                {
                    try
                    {
                        Thread.Sleep(1000 * duration);
                        parameters = new ArrayList();
                        parameters.Add(frmLogin.selectedservice);
                        GetMessages(parameters);
                    }
                    catch (System.Exception exp)
                    {
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// method is used to load recentcalls
        /// </summary>
        /// <param name="obj"></param>
        public void LoadRecentCalls(object obj)
        {
            try
            {

                Int64 tempCurrentThreadID = (Int64)obj;

                LogApp.Log4Net.WriteLog("1", LogType.INFO);

                LogApp.Log4Net.WriteLog("2", LogType.INFO);

                Button allCallsBtn = userControlRecentCalls1.allCallsBtn;
                Button missedCallsBtn = userControlRecentCalls1.missedCallsBtn;
                userControlRecentCalls1.placedCallsBtn.Enabled = userControlRecentCalls1.answeredCallsBtn.Enabled = allCallsBtn.Enabled = missedCallsBtn.Enabled = false;

                ArrayList parameters = new ArrayList();
                parameters.Add(frmLogin.selectedservice);
                GetRecentCalls(parameters);

                userControlRecentCalls1.placedCallsBtn.Enabled = userControlRecentCalls1.answeredCallsBtn.Enabled = allCallsBtn.Enabled = missedCallsBtn.Enabled = true;

                int duration = Int32.Parse(ConfigurationManager.AppSettings["RecentCallUpdateInterval"].Trim());
                while (tempCurrentThreadID == ThreadID_RecentCallsThread && isAutoRrecentCallRefresh == true)
                {

                    try
                    {
                        Thread.Sleep(1000 * duration);

                        parameters = new ArrayList();
                        parameters.Add(frmLogin.selectedservice);
                        GetRecentCalls(parameters);

                        // After each refresh, the filter handler is run again with the current
                        // filterButton, so the list keeps the filter the user last chose.
                        userControlRecentCalls1.RecentCallFilterButtons(userControlRecentCalls1.filterButton, null);
                    }
                    catch (Exception exp)
                    {
                        LogApp.Log4Net.WriteLog(exp.ToString(), LogType.ERROR);
                    }
                }
            }
            catch (Exception exp)
            {
                LogApp.Log4Net.WriteLog(exp.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// method is used to load listcalls
        /// </summary>
        /// <param name="obj"></param>
        public void LoadListCalls(object obj)
        {
            try
            {
                Int64 tempCurrentThreadID = (Int64)obj;

                int duration = Int32.Parse(ConfigurationManager.AppSettings["ListCallUpdateInterval"].Trim());
                while (tempCurrentThreadID == ThreadID_listCallsThread && isAutoListCallRefresh == true)
                {
                    try
                    {
                        Thread.Sleep(1000 * duration);
                       
                        GetListCalls(UserExtension);
                    }
                    catch (System.Exception exp)
                    {
                        LogApp.Log4Net.WriteLog(exp.ToString(), LogType.ERROR);
                    }

                }
            }
            catch (System.Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }


        /// <summary>
        /// method is used to close frmMain
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label10_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Saves the settings form. Each value is copied from a frmSettings control into a field
        /// and written with ConfigSettings.SaveSetting. A change of service also restarts the SIP
        /// and TSP controllers and reloads recent calls, messages and directory at once on this
        /// thread. The confirmation message and cursor reset are in a separate try, so they still
        /// happen after an error in the first block has been logged.
        /// </summary>
        private void pn_Savebtn_Click(object sender, EventArgs e)
        {
            bool isExtensionUpdated = false;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Only a change in the trimmed config URL sets this flag, and then the message
                // asks for a restart.
                if (frmLogin.ConfigUrl != frmSettings.tb_setting_url.Text.Trim())
                {
                    isExtensionUpdated = true;
                }
                ConfigSettings.SaveSetting("configurl", frmSettings.tb_setting_url.Text.Trim());
                frmLogin.ConfigUrl = frmSettings.tb_setting_url.Text.Trim();

                int value = -1;
                // With no profile selected the saved service is "-1". If the previous service was,
                // say, 3, the change block below runs with -1.
                if (frmSettings.cmb_profile.SelectedIndex >= 0)
                {
                    value = (frmSettings.cmb_profile.SelectedItem as Comboitem).Id;
                }
                ConfigSettings.SaveSetting("selectedservice", value + "");


                // Both controllers are stopped before either is restarted, and setFeature runs
                // first so the restart uses the new service's features.
                if (frmLogin.selectedservice != value)
                {
                    frmLogin.selectedservice = value;
                    setFeature();
                    StopSipControler();
                    StopTSPControler();
                    StartSipControler();
                    StartTSPControler();

                    ArrayList parameters = new ArrayList();
                    parameters.Add(frmLogin.selectedservice);
                    GetRecentCalls(parameters);
                    GetMessages(parameters);
                    GetDirectory(parameters);
                }

                SearchContact = frmSettings.cb_SearchContact.Checked;
                ConfigSettings.SaveSetting("SearchContact", SearchContact.ToString());

                ShowMiniPop = frmSettings.rb_ShowMiniPop.Checked;
                ConfigSettings.SaveSetting("ShowMiniPop", ShowMiniPop.ToString());

                try
                {
                    if (frmSettings.comBox_SearchContact.SelectedIndex > -1)
                    {
                        SelectedCRM_Popup = frmSettings.comBox_SearchContact.SelectedItem.ToString();
                        ConfigSettings.SaveSetting("SelectedCRM_Popup", SelectedCRM_Popup);
                    }
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                }
                

                // Items are joined with a trailing comma: "101" and "102" give "101,102,", and an
                // empty list saves an empty string.
                exclusionList = "";
                foreach (var item in frmSettings.lb_exclusionList.Items)
                {
                    exclusionList = exclusionList + item.ToString() + ",";
                }
                ConfigSettings.SaveSetting("ExclusionList", exclusionList);
                

                Presencevalue = frmSettings.chk_presence.Checked;
                ConfigSettings.SaveSetting("Presencevalue", Presencevalue+"");

               // The dialer position is saved from the current fields, not from any control on the
               // settings form.
               ConfigSettings.SaveSetting("DialerLocationX", DialerLocationX+"");
                ConfigSettings.SaveSetting("DialerLocationY", DialerLocationY + "");


                // Stored in the same trailing-comma form as the exclusion list.
                Mask = "";
                foreach (var item in frmSettings.lb_PatternList.Items)
                {
                    Mask = Mask + item.ToString() + ",";
                }
                ConfigSettings.SaveSetting("Mask", Mask);



                try
                {
                    // Rebuilt after the new Mask is saved. If GetFormatsArryList throws, the
                    // previous AllFormats stays in place.
                    CRMHelperCls.AllFormats = new ArrayList(GetFormatsArryList());
                }
                catch (Exception ex)
                {

                }
                
               
               
                // Adds or removes the Windows startup entry to match the checkbox. Each helper
                // logs its own errors, so the outer empty catches rarely matter.
                if (frmSettings.startupCheckBox.Checked)
                {
                    try
                    {
                        SetStartup();
                    }
                    catch (Exception ex) { }
                    
                }
                else
                {
                    try
                    {
                        deleteStartup();
                    }
                    catch (Exception ex) { }
                }

                // Rebuilds the presence list last, so it uses the exclusion list and Presencevalue
                // just saved.
                filePresenceDataGridView();

                
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            try
            {
                if (isExtensionUpdated)
                {
                    // The message runs on its own thread; the second argument is 3 for the restart
                    // notice and 2 for the plain one.
                    new Thread(() =>
                    {
                        this.OnUserMsg("Setting Saved Successfully. Please Restart the Application.", 3);
                    }).Start();
                }
                else
                {
                    new Thread(() =>
                    {
                        this.OnUserMsg("Setting Saved Successfully.", 2);
                    }).Start();
                }
                this.Cursor = Cursors.Default;


                // Reapplies feature-dependent settings after everything above has been saved.
                featureSetting();
                // The settings form stays open and is redrawn after the feature changes.
                frmSettings.Refresh();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }


        /// <summary>
        /// method is used for startup application
        /// </summary>
        private void SetStartup()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(StartupKey, true);
                rk.SetValue(StartupValue, Application.ExecutablePath.ToString());
            }
            catch(Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// method is used to check if application startup is set or not
        /// </summary>
        /// <returns></returns>
        private bool isStartup()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(StartupKey, true);
                object result = rk.GetValue(StartupValue);

                if (result == null)
                    return false;
                else if (!result.ToString().Trim().ToLower().Contains(Application.ExecutablePath.ToString().Trim().ToLower()))
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return false;
        }

        /// <summary>
        /// method is used to delete startup from application
        /// </summary>

        private void deleteStartup()
        {
            try
            {
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(StartupKey, true);
                rk.DeleteValue(StartupValue);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }


        /// <summary>
        /// Builds the presence table for the selected profile. It finds Peers_id through the first
        /// tablePeers row for the service, takes the Extension and User peers sorted by name, keeps
        /// only Number and Name, and adds status columns. Then it drops excluded numbers, fills
        /// Status and Visible, and binds a copy to the list. It throws, and only logs, when no
        /// profile is selected, the service has no tablePeers row, or no peers match, since
        /// CopyToDataTable fails on an empty set.
        /// </summary>
        private void filePresenceDataGridView()
        {
            try
            {
                lbl_AgentExtension.Text = (frmSettings.cmb_profile.SelectedItem as Comboitem).Number;

                int serviceId = (frmSettings.cmb_profile.SelectedItem as Comboitem).Id;
                int Peers_id = Convert.ToInt32(ConfigSettings.tablePeers.Select("service_id = " + serviceId)[0]["Peers_id"]);
                DataRow[] dataRows = ConfigSettings.tablePeer.Select("Peers_id = " + Peers_id + " AND (Type = 'Extension' OR Type = 'User')", "Name ASC");
                DataTable dataSource = dataRows.CopyToDataTable();
                // Sized for every column except Number and Name, so the source must contain both.
                // Example: columns Peers_id, Number, Name and Type give an array of two, holding
                // Peers_id and Type.
                string[] removeColumn = new string[dataSource.Columns.Count - 2];
                int currentPostion = 0;
                foreach (DataColumn item in dataSource.Columns)
                {
                    if (item.ColumnName != "Number" && item.ColumnName != "Name")
                    {
                        removeColumn[currentPostion] = item.ColumnName;
                        currentPostion += 1;
                    }
                }
                for (int i = 0; i < removeColumn.Length; i++)
                {
                    dataSource.Columns.Remove(removeColumn[i]);
                }

                // Every added column is a string. The calendar columns start as "N/A" and null
                // below.
                dataSource.Columns.Add("Status", typeof(string));
                dataSource.Columns.Add("Visible", typeof(string));
                dataSource.Columns.Add("sfbStatus", typeof(string));
                dataSource.Columns.Add("TeamsStatus", typeof(string));

                
                dataSource.Columns.Add("o365Calendar", typeof(string));
                dataSource.Columns.Add("o365CalendarDetail", typeof(string));




                foreach (DataRow item in dataSource.Rows)
                {
                    // Exclusion is checked against the settings list box items, not the saved
                    // comma string. The number must match an item exactly.
                    if (!frmSettings.lb_exclusionList.Items.Contains(item["Number"].ToString()))
                    {
                        // Visible starts from the Presencevalue setting, and a known status of
                        // S_Idle, S_Call or S_Busy then forces it to "1".
                        if (Presencevalue)
                            item["Visible"] = "1";
                        else
                            item["Visible"] = "0";

                        string str = item["Number"].ToString();
                        if (tablePeerStatus.Contains(str.Trim()))
                        {

                            string temp = tablePeerStatusName[str.Trim()] as string;
                            item["Status"] = temp;
                            if (temp.Equals("S_Idle") || temp.Equals("S_Call") || temp.Equals("S_Busy"))
                            {
                                item["Visible"] = "1";
                            }
                        }
                        else
                        {
                            // A number with no status yet is entered into the status tables as
                            // unavailable, so later updates can find it.
                            UpdateTable(str.Trim(), Resources.S_Unavailable, "S_Unavailable");
                            item["Status"] = "S_Unavailable";
                        }

                        item["o365Calendar"] = "N/A";
                        item["o365CalendarDetail"] = null;

                    }
                    else
                    {
                        item.Delete();
                    }
                }
                // Commits the edits and deletions made in the loop, so the copies below hold only
                // the kept rows.
                dataSource.AcceptChanges();

                // The group range and the bound list each get their own copy.
                // setPresenceListStatus edits only dataTablePresence, not the copy passed to
                // Load_GroupRange.
                DataTable DT = dataSource.Copy();
                
                userControlPresenceList1.Load_GroupRange(DT);


                dataTablePresence = dataSource.Copy();




                userControlPresenceList1.dlv_data.DataSource = dataTablePresence;
                userControlPresenceList1.dlv_data.Sort(userControlPresenceList1.colNumber, System.Windows.Forms.SortOrder.Ascending);


                // When presence display is off, the view shows only rows whose Visible is "1",
                // which are the idle, calling or busy ones.
                if (Presencevalue == false)
                {
                    dataTablePresence.DefaultView.RowFilter = string.Format(@"Visible = '1'");
                }


                userControlPresenceList1.ApplyRange_Filter();


                userControlPresenceList1.colName.HeaderFont = new Font("Arial", 9.25f, FontStyle.Bold);
                userControlPresenceList1.colNumber.HeaderFont = new Font("Arial", 9.25f, FontStyle.Bold);


               

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

        }

        /// <summary>
        /// Sets Visible to pvalue and Status to imgname on every row whose Number equals the given
        /// string exactly; for example pvalue 1 is stored as "1". If the bound view shows no items
        /// while the table has rows, the whole list is rebuilt through filePresenceDataGridView,
        /// which replaces dataTablePresence.
        /// </summary>
        public void setPresenceListStatus(Image imageName, string number, int pvalue, string imgname)
        {
            try
            {
                foreach (DataRow item in dataTablePresence.Rows)
                {
                    if (item["Number"].ToString() == number)
                    {
                        item["Visible"] = pvalue + "";
                        item["Status"] = imgname;
                    }

                }
                if (userControlPresenceList1.dlv_data.Items.Count == 0)
                {
                    if (dataTablePresence.Rows.Count > 0)
                    {
                        LogApp.Log4Net.WriteLog("PresenceList Data List View Items.Count:" + userControlPresenceList1.dlv_data.Items.Count + " Total:" + dataTablePresence.Rows.Count, LogType.INFO);
                        filePresenceDataGridView();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }


        #region Global Veriables For Hot Key

        /// <summary>
        /// Registers a global hot key on this form's window handle, passing key1 and key2 on as the
        /// two key arguments. The ID is the form type's hash code, and UnRegister uses the same
        /// expression, so the two calls pair up within one run.
        /// </summary>
        public void Register(uint key1, uint key2)
        {
            try
            {
                RegisterHotKey(Handle, GetType().GetHashCode(), key1, key2);
            }
            catch(Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Releases the hot key registered by Register, using the same handle and type-hash ID.
        /// </summary>
        public void UnRegister()
        {
            try
            {
                UnregisterHotKey(Handle, GetType().GetHashCode());
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        
        #endregion
    }
}

/*
 * Links phone-call events to CRM integrations. It resets per-call state, shows a popup for one
 * contact or for several on the UI thread, and opens CRM pages in a browser. It also queues the
 * IDs of live calls that involve the user's extension, then logs the answered ones to the enabled
 * CRMs on a background thread. Static fields hold the shared state: the call-ID queue, the busy
 * flag, the current contact and the popup form references. Set_CallForLog_FromCurrentCalls must
 * queue an ID before LogCalls_StartThread can log it, and an ID leaves the queue only after
 * logging succeeds. LogCallInfo carries one call row to the CRMs, and frmCreateNewContact collects
 * a name and phone before opening a create-contact page through OpenCreateContact_inBrowser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Web;
using ElleLix.Office365;


namespace ElleLix.CRMPopups
{
    public class CRMHelperCls
    {


        #region "Properties"
        public static ArrayList AllFormats = new ArrayList();
        /// <summary>
        /// Contact tied to the current call; ShowCRMPopup and OpenContact_inBrowser set it, and
        /// CloseCRMPopup clears it.
        /// </summary>
        public static GenericContactUser CurrentCall_Contact = null;
        /// <summary>
        /// CloseCRMPopup resets this to false when a call's popups are closed.
        /// </summary>
        public static bool CurrentCall_AnswerEventProcessed = false;
        /// <summary>
        /// Set by Set_Contact_Current and left unchanged when no contact matches the given ID.
        /// </summary>
        public static GenericContactUser ContactCurrent = null;

        /// <summary>
        /// Call IDs (strings) waiting to be logged to a CRM; they are added by
        /// Set_CallForLog_FromCurrentCalls and removed only after a successful LogCall_Silently,
        /// with adds and removes done under a lock on this list.
        /// </summary>
        private static ArrayList CallIds_ToBeLogged = new ArrayList();

        /// <summary>
        /// Blocks LogCalls_StartThread from starting another worker; the worker sets it true and
        /// its finally block resets it.
        /// </summary>
        private static bool isProsessing = false;
        /// <summary>
        /// Starts ten minutes before class initialization and is set to the current time each time
        /// a logging thread is started.
        /// </summary>
        private static DateTime LastLogCallsTime = DateTime.Now.AddMinutes(-10);
        #endregion



        #region "CRM Options and functions"

        private static frmPopAlert frmPopContact = null;
        private static frmPopAlertMultiple frmPopContact_Multiple = null;

        /// <summary>
        /// Cached create-contact URL for the current call; OnCall_SetInitials clears it and
        /// OpenCreateContact_inBrowser fills it.
        /// </summary>
        public static string NewContactURL_Current = "";

        #region "OnCall_SetInitials"
        /// <summary>
        /// Called at the start of a call. Clearing the cached URL makes the next create-contact
        /// request build a fresh URL. Direction and other party then go to Dynamics first and
        /// Pipedrive second, so an exception in the first skips the second and is only logged.
        /// </summary>
        public static void OnCall_SetInitials(bool IsOutbound, string OtherParty)
        {
            try
            {
                NewContactURL_Current = "";

                MicrosoftDynamics365_CRMClass.OnCall_SetInitialFields_MSDynamics365CRM(IsOutbound, OtherParty);
                Pipedrive_CRM.Pipedrive_Controller.OnCall_SetInitialFields(IsOutbound, OtherParty);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "Set_Contact_Current"
        public static void Set_Contact_Current(string ContactID, List<GenericContactUser> _contacts)
        {
            try
            {
                // Takes the first contact whose ContactID matches exactly; a null list throws and
                // ends up in the log.
                List<GenericContactUser> contacts_temp = _contacts.Cast<GenericContactUser>().Where(con => con.ContactID == ContactID).ToList();

                if (contacts_temp.Count > 0)
                {
                    ContactCurrent = contacts_temp[0];
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "Set_CallForLog_FromCurrentCalls"

        /// <summary>
        /// Queues calls only when at least one CRM has call logging on. Rows qualify when the
        /// extension is Caller, Called or Destination and State is "Up" in one of three casings.
        /// For MyExt "101" the filter reads: ( Caller = '101' OR Called = '101' OR Destination =
        /// '101' ) AND ( State in ('Up','up','UP') ).
        /// </summary>
        public static void Set_CallForLog_FromCurrentCalls(string MyExt, DataTable table_ListCalls)
        {
            try
            {
                if (isLogCalls() == true)
                {
                    // Doubling single quotes keeps the extension inside the DataTable expression's
                    // string literal; null becomes an empty string.
                    string SafeExt = (MyExt ?? "").Replace("'", "''");

                    string CallFilter = "( ";
                    CallFilter = CallFilter + "Caller = '" + SafeExt + "' OR ";
                    CallFilter = CallFilter + "Called = '" + SafeExt + "' OR ";
                    CallFilter = CallFilter + "Destination = '" + SafeExt + "'";
                    CallFilter = CallFilter + " ) AND ( ";
                    CallFilter = CallFilter + "State in ('Up','up','UP')";
                    CallFilter = CallFilter + " )";


                    foreach (DataRow row in table_ListCalls.Select(CallFilter))
                    {
                        string UniqueID = row["Call ID"].ToString();

                        // Skips IDs already queued, so each call ID appears in the queue once.
                        if (CallIds_ToBeLogged.Contains(UniqueID) == false)
                        {
                            lock (CallIds_ToBeLogged)
                            {
                                CallIds_ToBeLogged.Add(UniqueID);
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "LogCalls_StartThread"

        /// <summary>
        /// Starts a worker only when none is running and the recent-calls table has rows; nothing
        /// happens for a null or empty table.
        /// </summary>
        public static void LogCalls_StartThread(string MyExt, DataTable table_RecentCalls)
        {
            try
            {

                if (isProsessing == false && table_RecentCalls != null && table_RecentCalls.Rows.Count > 0)
                {
                    LogApp.Log4Net.WriteLog("Checking Started for LogingCall Silently.", LogApp.LogType.Error);

                    LastLogCallsTime = DateTime.Now;

                    // The worker reads this copy, so later changes to the caller's table do not
                    // affect a pass already running.
                    DataTable dt_RecentCalls = table_RecentCalls.Copy();

                    // ParameterizedThreadStart passes a single object, so the extension and table
                    // are packed at index 0 and 1, which is the order LogCalls_FromRecentCalls
                    // unpacks.
                    List<Object> _objOn = new List<Object>();
                    _objOn.Add(MyExt);
                    _objOn.Add(dt_RecentCalls);

                    Thread thread_LogCalls = new Thread(new ParameterizedThreadStart(LogCalls_FromRecentCalls));
                    thread_LogCalls.Start((Object)_objOn);

                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

        }

        /// <summary>
        /// Background worker: it selects answered recent calls whose IDs are queued, builds a
        /// LogCallInfo for each and removes an ID once a CRM logging call reports success.
        /// </summary>
        private static void LogCalls_FromRecentCalls(Object obj)
        {
            try
            {
                isProsessing = true;


                List<Object> objlst = (List<Object>)(obj);
                string MyExt = (string)objlst[0];
                DataTable table_RecentCalls = (DataTable)objlst[1];


                if (isLogCalls() == true)
                {
                    if (CallIds_ToBeLogged != null && CallIds_ToBeLogged.Count > 0)
                    {
                        // Builds a quoted IN list. IDs a1 and b'2 give 'a1','b''2', and after the
                        // trailing comma is trimmed the result is ('a1','b''2').
                        string QueryIn = "";

                        lock (CallIds_ToBeLogged)
                        {
                            foreach (String UniqueID in CallIds_ToBeLogged)
                            {
                                QueryIn = QueryIn + "'" + UniqueID.Replace("'", "''") + "',";
                            }
                        }

                        QueryIn = QueryIn.Trim(new char[] { ',' });
                        QueryIn = "(" + QueryIn + ")";


                        // Brackets are needed because these column names contain spaces. Calls
                        // whose Result is not Answered are left in the queue.
                        string CallFilter = "[Call ID] in " + QueryIn;
                        CallFilter += " and [Result] = 'Answered' ";


                        foreach (DataRow dr_Call in table_RecentCalls.Select(CallFilter))
                        {
                            string UniqueID = dr_Call["Call ID"].ToString();

                            // Checks the queue again because the list can change between building
                            // the filter and reaching this row.
                            if (CallIds_ToBeLogged.Contains(UniqueID))
                            {
                                string Caller = dr_Call["Caller"].ToString();
                                string Called = dr_Call["Called"].ToString();
                                string Destination = dr_Call["Destination"].ToString();
                                string Duration = dr_Call["Duration"].ToString();
                                string Recording = dr_Call["Recording"].ToString();

                                string StrCol = "Caller Name";
                                // The optional name, result and start-time columns become empty
                                // strings when null.
                                string CallerName = dr_Call.IsNull(StrCol) ? string.Empty : dr_Call[StrCol].ToString();

                                StrCol = "Called Name";
                                string CalledName = dr_Call.IsNull(StrCol) ? string.Empty : dr_Call[StrCol].ToString();

                                StrCol = "Destination Name";
                                string DestinationName = dr_Call.IsNull(StrCol) ? string.Empty : dr_Call[StrCol].ToString();

                                StrCol = "Result";
                                string CallResult = dr_Call.IsNull(StrCol) ? string.Empty : dr_Call[StrCol].ToString();

                                StrCol = "Start Time";
                                string StartTime = dr_Call.IsNull(StrCol) ? string.Empty : dr_Call[StrCol].ToString();



                                // A call counts as outbound only when Caller equals MyExt exactly.
                                // With MyExt "101", a row with Caller "101" and Called "202" gives
                                // outbound with other party "202". A row with Caller "303" gives
                                // inbound with other party "303".
                                bool _IsOutbund = true;
                                string OtherParty = "";
                                if (Caller != MyExt)
                                {
                                    _IsOutbund = false;
                                }

                                if (_IsOutbund == true)
                                {
                                    OtherParty = Called;
                                }
                                else
                                {
                                    OtherParty = Caller;
                                }


                                LogCallInfo _logCallInfo = new LogCallInfo(UniqueID, Caller, Called, Destination, Duration, Recording, MyExt, OtherParty, _IsOutbund, CallerName, CalledName, DestinationName, CallResult, StartTime);

                                Boolean _Done = LogCall_Silently(_logCallInfo);

                                // Only a successful log removes the ID; a failed one stays queued
                                // and is tried again on a later pass while its row is still among
                                // the recent calls.
                                if (_Done)
                                {
                                    lock (CallIds_ToBeLogged)
                                    {
                                        CallIds_ToBeLogged.Remove(UniqueID);
                                    }

                                    LogApp.Log4Net.WriteLog(" Call Logged. CallID: [ " + UniqueID + " ]", LogApp.LogType.Error);
                                }
                            }

                        }

                    }
                }

                return;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                isProsessing = false;
            }
            finally
            {
                // Runs on both the normal and the exception path, so the next LogCalls_StartThread
                // can start a worker.
                isProsessing = false;
            }
        }


        /// <summary>
        /// True when HubSpot, Freshdesk or Pipedrive is both enabled and set to log calls; an
        /// exception gives false.
        /// </summary>
        private static Boolean isLogCalls()
        {
            Boolean isLog = false;

            try
            {
                if (Hubspot_CRM.HubSpotController.isHubSpot_Enabled == true && Hubspot_CRM.HubSpotController.HubSpot_IsLogCalls == true)
                {
                    isLog = true;
                }
                else if (Freshdesk_CRM.FreshdeskController.isFreshdesk_Enabled == true && Freshdesk_CRM.FreshdeskController.Freshdesk_IsLogCalls == true)
                {
                    isLog = true;
                }
                else if (Pipedrive_CRM.Pipedrive_Controller.isPipedrive_Enabled == true && Pipedrive_CRM.Pipedrive_Controller.Pipedrive_IsLogCalls == true)
                {
                    isLog = true;
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                isLog = false;
            }
            return isLog;
        }

        /// <summary>
        /// Calls every CRM that has logging on, in the order HubSpot, Freshdesk, Pipedrive. Each
        /// result overwrites _Done, so the return value is the result from the last CRM called. For
        /// example, if HubSpot succeeds and Pipedrive fails, the method returns false.
        /// </summary>
        private static Boolean LogCall_Silently(LogCallInfo _logCallInfo)
        {
            Boolean _Done = false;

            try
            {
                LogApp.Log4Net.WriteLog("LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogApp.LogType.Error);

                if (Hubspot_CRM.HubSpotController.isHubSpot_Enabled == true && Hubspot_CRM.HubSpotController.HubSpot_IsLogCalls == true)
                {
                    _Done = Hubspot_CRM.HubSpotController.LogCall_Silently(_logCallInfo);
                }

                if (Freshdesk_CRM.FreshdeskController.isFreshdesk_Enabled == true && Freshdesk_CRM.FreshdeskController.Freshdesk_IsLogCalls == true)
                {
                    _Done = Freshdesk_CRM.FreshdeskTasks.LogCall_Silently(_logCallInfo);
                }
                if (Pipedrive_CRM.Pipedrive_Controller.isPipedrive_Enabled == true && Pipedrive_CRM.Pipedrive_Controller.Pipedrive_IsLogCalls == true)
                {
                    _Done = Pipedrive_CRM.Pipedrive_Tasks.LogCall_Silently(_logCallInfo);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return _Done;
        }



        #endregion

        #region "Show And Close Form"

        /// <summary>
        /// These delegates match the popup methods' signatures, so each method can call itself
        /// again through Control.Invoke on the UI thread.
        /// </summary>
        private delegate void dShowCRM_MiniPopup(Form _frmSender, string _CLI, GenericContactUser _contactstemp, string _searched_ContactCRM, int _interval_Close);
        private delegate void dShowCRM_MiniPopup_Multiple(Form _frmSender, string _CLI, List<GenericContactUser> _contactstemp, string _searched_ContactCRM, int _interval_Close);
        private delegate void d_CloseCRM_MiniPopup(Form _frmSender);
        private delegate void d_CloseCRM_MiniPopup_Multiple(Form _frmSender);


        #region "ShowCRMPopup"
        /// <summary>
        /// A null list or a list of zero or one contact gives the single popup, with null when
        /// there is no contact. Two or more contacts give the multiple popup, and the first contact
        /// becomes the current call's contact.
        /// </summary>
        public static void ShowCRMPopup(Form frmSender, string CLI, List<GenericContactUser> contactstemp, string searched_ContactCRM, int interval_Close)
        {
            try
            {
                if (contactstemp == null)
                {
                    LogApp.Log4Net.WriteLog("GenericContact Obj Passed is NUll. No Contact Found.", LogApp.LogType.Warn);
                }

                if (contactstemp == null || contactstemp.Count <= 1)
                {
                    GenericContactUser contactSingle = null;
                    if (contactstemp != null && contactstemp.Count == 1)
                    {
                        contactSingle = contactstemp[0];
                    }

                    ShowCRM_MiniPopup(frmSender, CLI, contactSingle, searched_ContactCRM, interval_Close);
                    CurrentCall_Contact = contactSingle;
                }
                else
                {
                    ShowCRM_MiniPopup_Multiple(frmSender, CLI, contactstemp, searched_ContactCRM, interval_Close);
                    CurrentCall_Contact = contactstemp[0];
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "CloseCRMPopup"

        /// <summary>
        /// Closes both popup kinds and resets per-call state, ready for the next call.
        /// </summary>
        public static void CloseCRMPopup(Form frmSender)
        {
            try
            {
                CloseCRM_MiniPopup(frmSender);
                CloseCRM_MiniPopup_Multiple(frmSender);
                CurrentCall_Contact = null;
                CurrentCall_AnswerEventProcessed = false;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "CRM Mini Popup"

        /// <summary>
        /// When called from another thread, this re-enters itself through frmSender.Invoke and
        /// waits, so the form is created and shown on frmSender's UI thread.
        /// </summary>
        private static void ShowCRM_MiniPopup(Form frmSender, string CLI, GenericContactUser contactstemp, String searched_ContactCRM, int interval_Close)
        {
            try
            {
                if (frmSender.InvokeRequired)
                {
                    frmSender.Invoke(new dShowCRM_MiniPopup(ShowCRM_MiniPopup), new object[] { frmSender, CLI, contactstemp, searched_ContactCRM, interval_Close });
                }
                else
                {
                    if (frmPopContact_Multiple != null)
                    {
                        CloseCRM_MiniPopup(frmSender);
                    }

                    // The new form replaces the stored reference that CloseCRM_MiniPopup later
                    // closes.
                    frmPopContact = new frmPopAlert(CLI, contactstemp, searched_ContactCRM, interval_Close);
                    frmPopContact.Show();
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Closes the stored single-contact popup on the UI thread. Exceptions are logged without
        /// their details.
        /// </summary>
        private static void CloseCRM_MiniPopup(Form frmSender)
        {
            try
            {
                if (frmSender.InvokeRequired)
                {
                    frmSender.Invoke(new d_CloseCRM_MiniPopup(CloseCRM_MiniPopup), new object[] { frmSender });
                }
                else
                {
                    if (frmPopContact != null)
                    {
                        frmPopContact.Close();
                    }
                }
            }
            catch (Exception)
            {
                LogApp.Log4Net.WriteLog("Exception In frmPopContact Closing", LogApp.LogType.Error);
            }
        }
        #endregion

        #region "CRM Mini Popup - Multiple"

        private static void ShowCRM_MiniPopup_Multiple(Form frmSender, string CLI, List<GenericContactUser> contactstemp, String searched_ContactCRM, int interval_Close)
        {
            try
            {
                if (frmSender.InvokeRequired)
                {
                    frmSender.Invoke(new dShowCRM_MiniPopup_Multiple(ShowCRM_MiniPopup_Multiple), new object[] { frmSender, CLI, contactstemp, searched_ContactCRM, interval_Close });
                }
                else
                {
                    // Closes any multiple-contact popup already shown before showing the new one.
                    if (frmPopContact_Multiple != null)
                    {
                        CloseCRM_MiniPopup_Multiple(frmSender);
                    }

                    frmPopContact_Multiple = new frmPopAlertMultiple(CLI, contactstemp, searched_ContactCRM, interval_Close);
                    frmPopContact_Multiple.Show();
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Closes the stored multiple-contact popup on the UI thread in the same way as
        /// CloseCRM_MiniPopup.
        /// </summary>
        private static void CloseCRM_MiniPopup_Multiple(Form frmSender)
        {
            try
            {
                if (frmSender.InvokeRequired)
                {
                    frmSender.Invoke(new d_CloseCRM_MiniPopup_Multiple(CloseCRM_MiniPopup_Multiple), new object[] { frmSender });
                }
                else
                {
                    if (frmPopContact_Multiple != null)
                    {
                        frmPopContact_Multiple.Close();
                    }
                }
            }
            catch (Exception)
            {
                LogApp.Log4Net.WriteLog("Exception In frmPopContact_Multiple Closing", LogApp.LogType.Error);
            }
        }
        #endregion

        #endregion

        #region "OpenInBrowser"

        #region "OpenCreateContact_inBrowser"

        /// <summary>
        /// Once a URL is cached for the current call, it is reused no matter which number, CRM or
        /// URL is passed, until OnCall_SetInitials clears it. HubSpot builds the URL from the
        /// number, while Freshdesk and Pipedrive use the URL they are given.
        /// </summary>
        public static void OpenCreateContact_inBrowser(string ContactNum, string search_ContactCRM, string CreatedURL)
        {
            try
            {
                LogApp.Log4Net.WriteLog("Opening CreateContact in Browser. Search_ContactCRM: [ " + search_ContactCRM + " ]", LogApp.LogType.Error);

                string ContactURL = string.Empty;

                if (!string.IsNullOrWhiteSpace(NewContactURL_Current))
                {
                    ContactURL = NewContactURL_Current;
                }
                else
                {
                    if (search_ContactCRM == "HubSpot")
                    {
                        ContactURL = Hubspot_CRM.HubSpotController.Get_CreateContactURL_Final(ContactNum);
                    }
                    else if (search_ContactCRM == "Freshdesk")
                    {
                        ContactURL = CreatedURL;
                    }
                    else if (search_ContactCRM == "Pipedrive")
                    {
                        ContactURL = CreatedURL;
                    }

                    // An unknown CRM name caches an empty URL, and the whitespace check above then
                    // lets the next request build one again.
                    NewContactURL_Current = ContactURL;
                }

                // A blank URL skips the browser step.
                if (!string.IsNullOrWhiteSpace(ContactURL))
                {
                    OpenURLinBrowser(ContactURL);
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "OpenLogCall_inBrowser"

        /// <summary>
        /// Only "MS Dynamics 365" opens anything here. A null contact or null ID sends an empty ID
        /// to the URL builder.
        /// </summary>
        public static void OpenLogCall_inBrowser(GenericContactUser FoundContact, string search_ContactCRM)
        {
            try
            {
                LogApp.Log4Net.WriteLog("Opening LogCall in Browser. Search_ContactCRM: [ " + search_ContactCRM + " ]", LogApp.LogType.Error);

                string ContactURL = string.Empty;
                string ContactID = string.Empty;

                if (FoundContact != null && FoundContact.ContactID != null)
                {
                    ContactID = FoundContact.ContactID;
                }

                if (search_ContactCRM == "MS Dynamics 365")
                {
                    ContactURL = MicrosoftDynamics365_CRMClass.GetLogCallURL_Final(ContactID);
                    OpenURLinBrowser(ContactURL);
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "OpenContact_inBrowser"

        /// <summary>
        /// Workbooks and HubSpot open the URL stored on the contact; Dynamics, Freshdesk and
        /// Pipedrive build a URL from ContactID. For these names, a null contact throws before
        /// CurrentCall_Contact is set.
        /// </summary>
        public static void OpenContact_inBrowser(GenericContactUser FoundContact, string search_ContactCRM)
        {
            try
            {
                LogApp.Log4Net.WriteLog("Opening Contact in Browser. Search_ContactCRM: [ " + search_ContactCRM + " ]", LogApp.LogType.Warn);

                string ContactURL = string.Empty;

                if (search_ContactCRM == "MS Dynamics 365")
                {
                    ContactURL = MicrosoftDynamics365_CRMClass.GetContactURL_Final(FoundContact.ContactID);
                    OpenURLinBrowser(ContactURL);
                }
                else if (search_ContactCRM == "Workbooks")
                {
                    OpenURLinBrowser(FoundContact.ContactURL);
                }
                else if (search_ContactCRM == "Freshdesk")
                {
                    OpenURLinBrowser(Freshdesk_CRM.FreshdeskController.GetContactURL_Final(FoundContact.ContactID));
                }
                else if (search_ContactCRM == "HubSpot")
                {
                    OpenURLinBrowser(FoundContact.ContactURL);
                }
                else if (search_ContactCRM == "Pipedrive")
                {
                    OpenURLinBrowser(Pipedrive_CRM.Pipedrive_Controller.GetContactURL_Final(FoundContact.ContactID));
                }

                CurrentCall_Contact = FoundContact;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion

        #region "OpenURLinBrowser"

        /// <summary>
        /// Failures to start the process are logged, not thrown, so callers carry on.
        /// </summary>
        public static void OpenURLinBrowser(string URL)
        {
            try
            {
                LogApp.Log4Net.WriteLog("Opening Contact URL in Browser: " + URL, LogApp.LogType.Warn);
                System.Diagnostics.Process.Start(URL);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        #endregion

        #endregion
        #endregion

    }

    #region "LogCallInfo"
    /// <summary>
    /// Holds one call row as strings read from the recent-calls table, plus the direction and other
    /// party worked out by LogCalls_FromRecentCalls, and passes them to the CRM logging calls.
    /// </summary>
    public class LogCallInfo
    {
        public string CallerName = string.Empty;
        public string CalledName = string.Empty;
        public string DestinationName = string.Empty;

        public string CallID = string.Empty;
        public string Caller = string.Empty;
        public string Called = string.Empty;
        public string Destination = string.Empty;
        public string Duration = string.Empty;
        public string Recording = string.Empty;

        public string MyExt = string.Empty;
        public string OtherPary = string.Empty;
        /// <summary>
        /// Set by the constructor; true means the user's extension placed the call.
        /// </summary>
        public Boolean IsOutbund = true;

        public string CallState = string.Empty;
        public string StartTime = string.Empty;


        /// <summary>
        /// Fourteen mostly string parameters matched by position, so swapped arguments still
        /// compile. CallState receives the row's Result value, for example Answered.
        /// </summary>
        public LogCallInfo(string _CallID, string _Caller, string _Called, string _Destination, string _Duration, string _Recording, string _MyExt, string _OtherPary, Boolean _IsOutbund, string _CallerName, string _CalledName, string _DestinationName, string _CallState, string _StartTime)
        {
            try
            {
                this.CallID = _CallID;
                this.Caller = _Caller;
                this.Called = _Called;
                this.Destination = _Destination;
                this.Duration = _Duration;
                this.Recording = _Recording;
                this.MyExt = _MyExt;
                this.OtherPary = _OtherPary;
                this.IsOutbund = _IsOutbund;
                this.CallerName = _CallerName;
                this.CalledName = _CalledName;
                this.DestinationName = _DestinationName;
                this.CallState = _CallState;
                this.StartTime = _StartTime;
            }

            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Builds the text written to the log before each silent log attempt; on an exception it
        /// returns whatever was built so far.
        /// </summary>
        public override string ToString()
        {
            string objInfo = "";
            try
            {
                objInfo = objInfo + " MyExt [ " + MyExt + " ], ";
                objInfo = objInfo + " OtherPary [ " + OtherPary + " ], ";

                objInfo = objInfo + " CallID [ " + CallID + " ], ";
                objInfo = objInfo + " Caller [ " + Caller + " ], ";
                objInfo = objInfo + " Called [ " + Called + " ], ";
                objInfo = objInfo + " Destination [ " + Destination + " ], ";
                objInfo = objInfo + " Duration [ " + Duration + " ], ";
                objInfo = objInfo + " StartTime [ " + StartTime + " ], ";
                objInfo = objInfo + " Recording [ " + Recording + " ], ";
                objInfo = objInfo + " IsOutbund [ " + IsOutbund.ToString() + " ], ";
                objInfo = objInfo + " CallerName [ " + CallerName + " ], ";
                objInfo = objInfo + " CalledName [ " + CalledName + " ], ";
                objInfo = objInfo + " DestinationName [ " + DestinationName + " ], ";
                objInfo = objInfo + " CallState [ " + CallState + " ] ";
            }

            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
            return objInfo;
        }
    }
    #endregion

    #region "frmCreateNewContact"

    public partial class frmCreateNewContact : Form
    {
        /// <summary>
        /// Used by CloseAlertForm to call itself again on the form's UI thread.
        /// </summary>
        private delegate void DelegateUpdateClose();

        /// <summary>
        /// CRM name chosen by the caller; it picks the create-contact URL builder in
        /// OpenCreateContactForm.
        /// </summary>
        private string ContactCRM_Current = string.Empty;

        private string PhoneNum = "";
        private string FirstName = "";
        private string LastName = "";
        private string FullName = "";

        /// <summary>
        /// Fills the phone box only when a non-blank number is given; otherwise the user must type
        /// one.
        /// </summary>
        public frmCreateNewContact(string _PhoneNum, string searched_ContactCRM)
        {

            try
            {
                ContactCRM_Current = searched_ContactCRM;

                InitializeComponent();




                if (!string.IsNullOrWhiteSpace(_PhoneNum))
                {
                    PhoneNum = _PhoneNum;
                    tb_Phone.Text = _PhoneNum;
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        #region "Controls Events"
        /// <summary>
        /// Builds the full name from the trimmed first and last names. "Ann" and "" give "Ann", ""
        /// and "Lee" give "Lee", and both give "Ann Lee". The name is checked before the phone, and
        /// either being blank shows an error and keeps the form open.
        /// </summary>
        private void btn_Create_Click(object sender, EventArgs e)
        {
            try
            {
                string phone = tb_Phone.Text.Trim();

                string firstName = tb_firstName.Text.Trim();
                string lastName = tb_lastName.Text.Trim();
                string fullName = string.Empty;

                if (!string.IsNullOrWhiteSpace(firstName))
                {
                    fullName = firstName + " ";
                    // These fields change only when the box is non-blank, so a value from an
                    // earlier click stays if the box is later emptied.
                    FirstName = firstName;
                }
                if (!string.IsNullOrWhiteSpace(lastName))
                {
                    fullName += lastName;
                    LastName = lastName;
                }
                fullName = fullName.Trim();
                FullName = fullName;

                if (string.IsNullOrWhiteSpace(fullName))
                {
                    MessageBox.Show("Please provide a name.", "Sydalor Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (string.IsNullOrWhiteSpace(phone))
                {
                    MessageBox.Show("Please provide a phone number.", "Sydalor Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The trimmed text box value replaces the number given to the constructor.
                PhoneNum = phone;

                // The create-contact page opens before the form closes.
                OpenCreateContactForm();

                CloseAlertForm();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        #endregion

        #region "Actions"
        /// <summary>
        /// Only Freshdesk and Pipedrive build a URL; any other CRM name does nothing.
        /// OpenCreateContact_inBrowser still opens a cached URL first if one exists for the current
        /// call.
        /// </summary>
        private void OpenCreateContactForm()
        {
            try
            {
                string CreateContactURL = string.Empty;

                if (ContactCRM_Current == "Freshdesk")
                {
                    CreateContactURL = Freshdesk_CRM.FreshdeskTasks.Get_CreateContactURL_Final(FullName, PhoneNum);
                    CRMHelperCls.OpenCreateContact_inBrowser(PhoneNum, ContactCRM_Current, CreateContactURL);
                }
                else if (ContactCRM_Current == "Pipedrive")
                {
                    CreateContactURL = Pipedrive_CRM.Pipedrive_Tasks.Get_CreateContactURL_Final(FullName, PhoneNum);
                    CRMHelperCls.OpenCreateContact_inBrowser(PhoneNum, ContactCRM_Current, CreateContactURL);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            try
            {
                CloseAlertForm();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Safe to call from any thread. Off the UI thread it runs again through Invoke and
        /// returns, so Close runs only once, on the UI thread.
        /// </summary>
        public void CloseAlertForm()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new DelegateUpdateClose(this.CloseAlertForm));
                    return;
                }

                Close();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        #endregion
    }
    #endregion
}

/*
 * Connects the phone client to HubSpot. It reads feature switches and endpoint templates from app
 * settings into static fields, then runs a background polling thread that has HubSpotLoader fetch
 * all contacts and caches the parsed result for caller lookup and for merging into the form's
 * directory. LoadConfigurations_Hubspot must run before StartCRM, because StartCRM starts polling
 * only when the enabled flag is set and the API key is non-blank. The loader reports back through
 * ProceedAfterLoad_Hubspot_Contacts_All, which replaces the static cache and advances
 * ContactsState, and the polling thread reads that state to pick its refresh interval. The static
 * helpers search that cache to log calls, look up call dispositions and create new contacts,
 * filling the [APIKEY], [VID] and [PORTALID] placeholders in the URL templates.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Configuration;
using System.Linq;
using Newtonsoft.Json;
using ElleLix.AdditionalClasses;
using ElleLix.Office365;

namespace ElleLix.CRMPopups.Hubspot_CRM
{
    /// <summary>
    /// This class will host Hubspot API and provide Interfaces to needs
    /// </summary>
    public class HubSpotController
    {
        /// <summary>
        /// These static flags and templates are shared by every instance and by the static helpers.
        /// They keep their defaults until LoadConfigurations_Hubspot runs.
        /// </summary>
        public static bool isHubSpot_Enabled = false;
        public static bool isHubSpot_ContactsAllowed = false;
        public static bool HubSpot_IsLogCalls = false;

        /// <summary>
        /// Callers fill placeholders in these templates with string.Replace before each request:
        /// [APIKEY] everywhere, [VID] and [PORTALID] for single contacts, and [RECORDINDEX] for
        /// contact paging in the loader.
        /// </summary>
        public static string HubSpot_APIKEY = string.Empty;
        public static string HubSpot_GetContactsURL = string.Empty;
        public static string HubSpot_FindContactURL = string.Empty;
        public static string HubSpot_NewContactURL = string.Empty;
        public static string HubSpot_LogCallURL = string.Empty; 
        public static string HubSpot_GetDispositionsURL = string.Empty;
        public static string HubSpot_ContactURL = string.Empty;

        private frmMain frm;
        /// <summary>
        /// This field is static, so the static members and every controller share the loader
        /// created by the most recent constructor call.
        /// </summary>
        private static HubSpotLoader hubspotLoader;

        /// <summary>
        /// This is the contact cache searched by the popup lookup. StartCRM and
        /// ProceedAfterLoad_Hubspot_Contacts_All replace it with a new list; they do not edit it in
        /// place.
        /// </summary>
        private static List<GenericContactUser> Hubspot_Contacts_List = new List<GenericContactUser>();
        /// <summary>
        /// Load_FromWeb makes the polling thread reload after 10 seconds instead of 900. During a
        /// load the state moves to Loading_FromWeb, then Loaded_FromWeb, then Updated_ToGUI.
        /// </summary>
        public static DataLoadingState ContactsState = DataLoadingState.Load_FromWeb;

        /// <summary>
        /// Get_Disposition_ID fills this list on first use. A failed or empty fetch leaves it
        /// empty, so the next lookup fetches again.
        /// </summary>
        private static List<Dispositions_HS> Dispositions_All = new List<Dispositions_HS>();
        /// <summary>
        /// These labels are matched, ignoring case, against the labels of the fetched dispositions.
        /// The shown code uses only Connected.
        /// </summary>
        static class Dispositions_Valid
        {
            public const string Connected = "Connected";
            public const string No_answer = "No answer";
        }

        /// <summary>
        /// The polling thread compares this time with the current time to decide when the contacts
        /// are due for another load.
        /// </summary>
        private DateTime Last_ContactsLoad_Time = DateTime.Now;

        private System.Threading.Thread thread_HubspotTimer;
        /// <summary>
        /// Generation number of the current polling thread. A thread keeps running only while this
        /// equals the tick value it was started with, so setting it to 0 or to a new value ends the
        /// old thread within about one second.
        /// </summary>
        private static long HubspotTimer_ThreadID = 0;
        public HubSpotController(frmMain _frm)
        {
            try
            {

                // The form is needed later to merge loaded contacts into its directory.
                frm = _frm;
                // The loader gets a back reference so it can hand parsed contacts to this
                // controller when a download finishes.
                hubspotLoader = new HubSpotLoader(this);

            }
            catch (Exception ex)
            {

                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.CRMPOPUP);
            }

        }
        public static void LoadConfigurations_Hubspot()
        {
            try
            {
                // A missing key makes Trim throw; the exception is logged, and that key and every
                // key after it keep their earlier values. Convert.ToBoolean accepts only "true" or
                // "false" in any letter case, so any other text fails the same way.
                isHubSpot_Enabled = Convert.ToBoolean(ConfigurationManager.AppSettings["isHubSpot_Enabled"].Trim());
                isHubSpot_ContactsAllowed = Convert.ToBoolean(ConfigurationManager.AppSettings["isHubSpot_ContactsAllowed"].Trim());
                HubSpot_IsLogCalls = Convert.ToBoolean(ConfigurationManager.AppSettings["HubSpot_IsLogCalls"].Trim());

                HubSpot_APIKEY = ConfigurationManager.AppSettings["HubSpot_APIKEY"].Trim();
                HubSpot_GetContactsURL = ConfigurationManager.AppSettings["HubSpot_GetContactsURL"].Trim();
                HubSpot_FindContactURL = ConfigurationManager.AppSettings["HubSpot_FindContactURL"].Trim();
                HubSpot_NewContactURL = ConfigurationManager.AppSettings["HubSpot_NewContactURL"].Trim();
                HubSpot_LogCallURL = ConfigurationManager.AppSettings["HubSpot_LogCallURL"].Trim(); 
                HubSpot_GetDispositionsURL = ConfigurationManager.AppSettings["HubSpot_GetDispositionsURL"].Trim();
                HubSpot_ContactURL = ConfigurationManager.AppSettings["HubSpot_ContactURL"].Trim();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.CRMPOPUP);
            }
        }
        public void StartCRM()
        {
            try
            {
                // The cache is cleared and the state set to Load_FromWeb before the thread starts,
                // so lookups find no contacts until the first load completes.
                Hubspot_Contacts_List = new List<GenericContactUser>();
                ContactsState = DataLoadingState.Load_FromWeb;

                string HubSpot_APIKEY_CL = HubSpot_APIKEY.Trim();

                var _isHubspotEnabled = isHubSpot_Enabled;

                // If the enabled flag is off or the key is blank, no thread starts and the cache
                // stays empty.
                if (_isHubspotEnabled && !string.IsNullOrWhiteSpace(HubSpot_APIKEY_CL))
                {

                    LogApp.Log4Net.WriteLog("StartCRM: _isHubspotEnabled [ " + _isHubspotEnabled.ToString() + " ] ", LogApp.LogType.CRMPOPUP);
                    Start_HubspotTimer();
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.CRMPOPUP);
            }
        }
        public void CloseHubspotController()
        {
            try
            { 

                // Neither thread is interrupted. Each one leaves its loop when it next compares
                // its generation number, and after that the contacts merged under the HubSpot
                // label are removed from the directory.
                hubspotLoader.StopLoader();
                Stop_HubspotTimer();
                ContactsMerger.Remove_MergedContacts("HubSpot", false);

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.CRMPOPUP);
            }
        }
         
         
        //------------------------- For POPUP-------------------------
        public static List<GenericContactUser> SearchFrom_LoadedContact_Hubspot(System.Collections.ArrayList Numberstofind)
        {
            // Searches only the cached contacts, with no web request. It returns a new list of
            // every match, or an empty list when the cache is empty, nothing matches or the lookup
            // throws.
            List<GenericContactUser> Founduser = new List<GenericContactUser>();
            try
            {
                // Cast throws if any element is not a string, and the catch then returns the empty
                // list.
                List<String> ListNumbers = new List<string>(Numberstofind.Cast<string>());

                if (Hubspot_Contacts_List != null && Hubspot_Contacts_List.Count > 0)
                {
                    // A search number of seven or more characters after trimming matches any
                    // contact number whose DisplayNumber ends with it: "5551234567" matches
                    // "+15551234567". Shorter numbers, such as the extension "101", must equal the
                    // trimmed DisplayNumber exactly, so "101" does not match "2101".
                    var FoundDataList = Hubspot_Contacts_List.Where(x => x.UserContactNumbers
                    .Any(y => ListNumbers
                    .Any(z => (z.Trim().Length >= 7 && y.DisplayNumber.EndsWith(z)) || (z.Trim().Length < 7 && (y.DisplayNumber.Trim() == z.Trim()))))).ToList();

                    if (FoundDataList != null && FoundDataList.Count > 0)
                    {
                        Founduser = new List<GenericContactUser>(FoundDataList);
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("Hubspot_Contacts_List : No Contact Found for POPUP ", LogApp.LogType.CRMDetail);
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Hubspot_Contacts_List is Null or Empty  ", LogApp.LogType.CRMDetail);
                } 
            }
            catch (Exception exx)
            {
                LogApp.Log4Net.WriteLog("Can't get contact data from Hubspot CRM.", LogApp.LogType.CRMDetail);
                LogApp.Log4Net.WriteLog(exx.ToString(), LogApp.LogType.CRMPOPUP);
            }
            return Founduser;
        }

        //------------------------- For CDR and Modules-------------------------


        public static bool LogCall_Silently(LogCallInfo _logCallInfo)
        {
            // Returns true only when a cached contact matches the other party and the post comes
            // back OK. It does not create a missing contact.
            bool isLoginSucceed = false;

            try
            {
                LogApp.Log4Net.WriteLog("Hubspot LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogApp.LogType.CRMPOPUP);
                
                // The search uses every format that Masking produces for the other party's number
                // with CRMHelperCls.AllFormats.
                List<GenericContactUser> Founduser = SearchFrom_LoadedContact_Hubspot(Masking.Get_AllFormatedNumbers(_logCallInfo.OtherPary, CRMHelperCls.AllFormats));
                if (Founduser.Count > 0)
                {
                    // If several cached contacts share the number, the call is logged only against
                    // the first one in cache order.
                    GenericContactUser userContact = Founduser[0];
                    LogApp.Log4Net.WriteLog("Hubspot LogingCall Silently: To Contact: ID: [ " + userContact.ContactID + " ] ContactURL: [ " + userContact.ContactURL + " ]", LogApp.LogType.CRMPOPUP);

                    string Postdata =
                        Get_LogCall_JsonDataString(userContact, _logCallInfo);

                    // The first element of the result is compared with "OK", the name of
                    // HttpStatusCode.OK. Any other value counts as failure and is logged.
                    var LogCallAPIResult = HubSpotResponseClasses.httpWEbRequest_PostContact_List(HubSpot_LogCallURL.Replace("[APIKEY]", HubSpot_APIKEY), Postdata);

                    if (LogCallAPIResult[0] == HttpStatusCode.OK.ToString())
                    {
                        isLoginSucceed = true;
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("LogingCall Silently Failed in Hubspot : logCallInfo [ " + _logCallInfo.ToString() + " ]", LogApp.LogType.CRMPOPUP);
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog("LogingCall Silently Failed, Contact Not Found From Hubspot : logCallInfo [ " + _logCallInfo.ToString() + " ]", LogApp.LogType.CRMPOPUP);
                }
            }
            catch (Exception ee)
            {
                LogApp.Log4Net.WriteLog(ee.ToString(), LogApp.LogType.CRMPOPUP);
            }

            return isLoginSucceed;
        }

        //==============================FOR LOG CALL============================================================

        private static string Get_LogCall_JsonDataString(GenericContactUser _contactUser, LogCallInfo _logCallInfo)
        {
            // Builds the JSON for one call: a CALL engagement tied to the contact's numeric ID,
            // with metadata for the numbers, a text body, the duration, the recording link and the
            // disposition. Any exception, such as a ContactID that is not a number in int range,
            // returns an empty string.
            string _json = string.Empty;

            try
            {
                string UserName = string.Empty;


                // When UserName is set it ends with a space so a number can follow it. For
                // example, FirstName "Ann" with an empty LastName gives "Ann ", and a contact with
                // no name at all gives "".
                if (!string.IsNullOrWhiteSpace(_contactUser.DisplayName))
                {
                    UserName = _contactUser.DisplayName + " ";
                }
                else
                {
                    string UsName = "";

                    if (!string.IsNullOrWhiteSpace(_contactUser.FirstName))
                    {
                        UsName = _contactUser.FirstName + " ";
                    }
                    if (!string.IsNullOrWhiteSpace(_contactUser.LastName))
                    {
                        UsName = UsName + _contactUser.LastName;
                    }
                    if (!string.IsNullOrWhiteSpace(UsName))
                    {
                        UsName = UsName.Trim();
                        UserName = UsName + " ";
                    }
                }

                Engagement_HS engagement_hs = new Engagement_HS();
                engagement_hs.active = true;
                engagement_hs.type = "CALL";

                int contactId = Convert.ToInt32(_contactUser.ContactID);
                Associations_HS associations_hs = new Associations_HS();
                associations_hs.contactIds = new List<int>();
                associations_hs.contactIds.Add(contactId);

                string fromNumber = _logCallInfo.MyExt;
                string toNumber = _logCallInfo.Called;


                // Outbound is the default: the call runs from the own extension to the dialed
                // number, giving a body such as "Call Logged from Bob 101. Call to Ann 5551234.
                // <br>".
                string body = "Call Logged from " + _logCallInfo.CallerName + " " + fromNumber + ". ";
                body = body + "Call to " + UserName + _logCallInfo.Called + ". <br>";

                // Inbound calls swap the direction, from the caller to the own extension. The
                // local side is named by DestinationName when it is present, otherwise by
                // CalledName.
                if (!_logCallInfo.IsOutbund)
                {
                    fromNumber = _logCallInfo.Caller;
                    toNumber = _logCallInfo.MyExt;

                    string CalledNm = _logCallInfo.CalledName + " ";
                    if (!string.IsNullOrWhiteSpace(_logCallInfo.DestinationName))
                    {
                        CalledNm = _logCallInfo.DestinationName + " ";
                    }

                    body = "Call Logged from " + CalledNm + toNumber + ". ";
                    body = body + "Call from " + UserName + _logCallInfo.Caller + ". <br>"; 
                    
                }

                // The call state goes into the body text only. The disposition below is set from
                // the Connected label whatever this state holds.
                body = body + "Call was " + _logCallInfo.CallState + ".";


                long durationInMS = 0;
                try
                {
                    // Duration must parse as a TimeSpan; "00:01:30", for example, gives 90000 ms.
                    // Null or unparsable text is logged and sent as 0.
                    durationInMS = Convert.ToInt64(TimeSpan.Parse(_logCallInfo.Duration).TotalMilliseconds);
                }
                catch (Exception ex)
                {
                    LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
                }
                string recordingUrl = _logCallInfo.Recording;

                // The desktop access token is appended as a query string even when Recording is
                // empty. The log line writes *** in place of the token.
                recordingUrl = recordingUrl + "?token=" + ConfigSettings.Token_DesktopAccess;
                LogApp.Log4Net.WriteLog("Hubspot LogingCall Silently: Complete Final RecordingUrl: [  " + _logCallInfo.Recording + "?token=***  ]", LogApp.LogType.CRMDetail);


                Metadata_HS metadata_hs = new Metadata_HS();
                metadata_hs.toNumber = toNumber;
                metadata_hs.fromNumber = fromNumber;
                metadata_hs.status = "COMPLETED";
                metadata_hs.durationMilliseconds = durationInMS;
                metadata_hs.recordingUrl = recordingUrl;
                metadata_hs.body = body;
                // This is an empty string when no undeleted disposition labeled Connected exists.
                metadata_hs.disposition = Get_Disposition_ID(Dispositions_Valid.Connected);

                var RData = new LogCallData_HS();
                RData.engagement = engagement_hs;
                RData.associations = associations_hs;
                RData.metadata = metadata_hs;


                _json = JsonConvert.SerializeObject(RData);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }

            return _json;
        }

        private static string Get_Disposition_ID(string Disp_Valid)
        {
            string DispID = string.Empty;
            try
            {
                // The list is fetched only while the cache is empty. A fetch that fails or returns
                // nothing leaves it empty, so every call retries until one succeeds.
                if (Dispositions_All == null || Dispositions_All.Count < 1)
                {
                    Dispositions_All = Get_Dispositions();
                }

                if (Dispositions_All.Count > 0)
                {
                    foreach (var rec in Dispositions_All)
                    {
                        // The first undeleted entry whose label matches, ignoring case, wins. A
                        // null label throws, and the method returns an empty ID.
                        if ((!rec.deleted) && (rec.label.ToLower() == Disp_Valid.ToLower()))
                        {
                            DispID = rec.id;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
            return DispID;
        }

        private static List<Dispositions_HS> Get_Dispositions()
        {
            List<Dispositions_HS> RetData = new List<Dispositions_HS>();

            try
            {
                // A null or empty response, a deserialization failure or any other exception
                // yields an empty list rather than null.
                string apiresult = HubSpotResponseClasses.httpWEbRequest(HubSpot_GetDispositionsURL.Replace("[APIKEY]", HubSpot_APIKEY));
                var dataRes = JsonConvert.DeserializeObject<List<Dispositions_HS>>(apiresult);
                if (dataRes != null && dataRes.Count > 0)
                {
                    RetData = dataRes;
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
            return RetData;
        }


        public static string Get_CreateContactURL_Final(string phoneNum)
        {
            // Creates a contact that has only a phone property, reads its vid from the create
            // response, and fetches that contact by vid to get its portal ID. It returns the
            // contact page URL, or an empty string when the create is not OK or anything throws.
            string url = string.Empty;
            try
            {
                LogApp.Log4Net.WriteLog("Creating NewContact: [" + phoneNum + "]", LogApp.LogType.CRMDetail);

                Property_HubContact_HS property = new Property_HubContact_HS();

                property.property = "phone";
                property.value = phoneNum;

                NewContactData_HS newContactData = new NewContactData_HS();
                newContactData.properties = new List<Property_HubContact_HS>();
                newContactData.properties.Add(property);

                string json = JsonConvert.SerializeObject(newContactData);


                List<string> CreateContactResult = HubSpotResponseClasses.httpWEbRequest_PostContact_List(HubSpot_NewContactURL.Replace("[APIKEY]", HubSpot_APIKEY), json);

                if (CreateContactResult[0] == HttpStatusCode.OK.ToString())
                {
                    LogApp.Log4Net.WriteLog("NewContact Created : [" + phoneNum + "]. Now Getting Contact URL to Open.", LogApp.LogType.CRMDetail);

                    // Element 1 of the post result is deserialized as the create response; its vid
                    // fills the [VID] placeholder of the find-contact template.
                    Responce_NewContactData_HS dataRes = JsonConvert.DeserializeObject<Responce_NewContactData_HS>(CreateContactResult[1]);

                    string newContarctData = HubSpotResponseClasses.httpWEbRequest(HubSpot_FindContactURL.Replace("[APIKEY]", HubSpot_APIKEY).Replace("[VID]", dataRes.vid));

                    Contact Newcontact = JsonConvert.DeserializeObject<Contact>(newContarctData);


                    string URL = Get_ContactPage_URL(Newcontact.portal_id.ToString(), Newcontact.vid.ToString());

                    url = URL;

                    LogApp.Log4Net.WriteLog("NewContact Created Url: [  " + URL + "  ]", LogApp.LogType.CRMDetail);

                    // Setting Load_FromWeb cuts the polling interval to 10 seconds, so the cache
                    // is reloaded soon after the create.
                    ContactsState = DataLoadingState.Load_FromWeb;
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Failed: NewContact Creation : [" + phoneNum + "].", LogApp.LogType.CRMDetail);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }

            return url;
        }

        /// <summary>
        /// Fills [PORTALID] and [VID] in the contact page template, so portal "123" and vid "456"
        /// replace those two tokens. A null template throws and an empty string is returned.
        /// </summary>
        public static string Get_ContactPage_URL(string _PortalID, string _VID)
        {
            string _url = string.Empty;

            try
            {
                _url = HubSpot_ContactURL.Replace("[PORTALID]", _PortalID).Replace("[VID]", _VID);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }

            return _url;
        }


        /// <summary>
        /// The loader calls this on its request thread when a download finishes. It swaps in a copy
        /// of FoundData, marks the state Loaded_FromWeb and then merges the contacts into the
        /// directory. A null FoundData throws in the copy and leaves both the cache and the state
        /// unchanged.
        /// </summary>
        public void ProceedAfterLoad_Hubspot_Contacts_All(List<GenericContactUser> FoundData)
        {
            try
            {
                lock (Hubspot_Contacts_List)
                {
                    Hubspot_Contacts_List = new List<GenericContactUser>(FoundData);
                }
                LogApp.Log4Net.WriteLog("Completed Loading Hubspot Contacts.", LogApp.LogType.CRMDetail);
                ContactsState = DataLoadingState.Loaded_FromWeb;

                MergeContatsToDir(FoundData);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }

        private void MergeContatsToDir(List<GenericContactUser> userList)
        {
            try
            {

                // Merging needs both the enabled and the contacts-allowed flags and a non-empty
                // list. Otherwise the state stays Loaded_FromWeb, and the cache still serves
                // lookups.
                if (isHubSpot_Enabled && isHubSpot_ContactsAllowed)
                {
                    if (userList != null && userList.Count > 0)
                    {
                        frm.MergeContatsToDir(userList, "HubSpot");

                        ContactsState = DataLoadingState.Updated_ToGUI;
                    }
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }

        /// <summary>
        /// Sets Loading_FromWeb, which keeps the polling interval at 900 seconds while the download
        /// runs. It then hands the URL, with the key filled in, to the loader's request thread.
        /// </summary>
        private void Load_ListOf_Hubspot_Contacts_All()
        {
            try
            {
                LogApp.Log4Net.WriteLog("Loading Hubspot Contacts.", LogApp.LogType.CRMDetail);
                ContactsState = DataLoadingState.Loading_FromWeb;

                string URL = HubSpot_GetContactsURL;
                URL = URL.Replace("[APIKEY]", HubSpot_APIKEY);

                hubspotLoader.StartLoader(URL);

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }
        /// <summary>
        /// Returns the template with [APIKEY] filled in, or null when the template itself is null.
        /// </summary>
        private static string GetHubspot_APIURL(string _URL)
        {
            string URL = null;

            try
            {
                _URL = _URL.Replace("[APIKEY]", HubSpot_APIKEY);
                URL = _URL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }

            return URL;
        }
        public DataLoadingState GetDataLoadingState()
        {
            // The default is returned only if reading the state throws.
            DataLoadingState Result = DataLoadingState.Load_FromWeb;
            try
            {
                Result = ContactsState;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.CRMPOPUP);
            }
            return Result;
        }

        /// <summary>
        /// A restart issues a new generation number from DateTime.Now.Ticks, so any earlier thread
        /// sees a mismatch and exits at its next check.
        /// </summary>
        private void Start_HubspotTimer()
        {
            try
            {
                this.Last_ContactsLoad_Time = DateTime.Now;

                Stop_HubspotTimer();
                HubspotTimer_ThreadID = DateTime.Now.Ticks;
                thread_HubspotTimer = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(HubspotTimer_Handler));
                thread_HubspotTimer.Start(HubspotTimer_ThreadID);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }
        private void Stop_HubspotTimer()
        {
            try
            {
                HubspotTimer_ThreadID = 0;
            }
            catch (Exception)
            {
                LogApp.Log4Net.WriteLog(" Exception Ignored", LogApp.LogType.CRMDetail);
            }
        }
        /// <summary>
        /// Ticks once a second. The first tick loads at once; later ticks reload once more than 900
        /// seconds have passed, or more than 10 seconds while the state is Load_FromWeb. If the
        /// enabled flag is cleared, the controller closes itself, which resets the generation
        /// number and ends this loop.
        /// </summary>
        private void HubspotTimer_Handler(object obj)
        {
            try
            {
                long thisTimerID = (long)obj;
                bool IsFirstTime = true;
                while (thisTimerID == HubspotTimer_ThreadID)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);

                        // The number is checked again after the sleep, so a thread stopped during
                        // the sleep does no further work.
                        if (thisTimerID == HubspotTimer_ThreadID)
                        {
                            var _isHubSpot_Enabled = isHubSpot_Enabled;
                            if (_isHubSpot_Enabled)
                            {
                                int howLongRefreshContacts = 900;
                                if (ContactsState == DataLoadingState.Load_FromWeb)
                                {
                                    howLongRefreshContacts = 10;
                                }

                                if ((DateTime.Now.Subtract(this.Last_ContactsLoad_Time).TotalSeconds > howLongRefreshContacts ) || IsFirstTime)
                                {
                                    Load_ListOf_Hubspot_Contacts_All();

                                    // The time is taken after the load request is handed off, not
                                    // when the download finishes.
                                    Last_ContactsLoad_Time = DateTime.Now;
                                }
                                IsFirstTime = false;
                            }
                            else
                            {
                                CloseHubspotController();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }
    }
}

/*
 * Keeps the Pipedrive integration's settings, contact cache and polling thread in state that the
 * helper and loader also read. LoadConfigurations_Pipedrive fills the static settings from app
 * config. StartCRM then checks the key through Pipedrive_Tasks, stores the returned company domain
 * and starts a background loop. That loop asks Pipedrive_Loader to download all persons, and the
 * loader calls back into ProceedAfterLoad_Pipedrive_Contacts_All to replace the cache and merge
 * the contacts into the main form. Caller lookups read the cache through
 * SearchFrom_LoadedContact_Pipedrive, and ClosePipedriveController stops the loader and the loop
 * and removes the merged contacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleLix.CRMPopups.Pipedrive_CRM
{
    public class Pipedrive_Controller
    {
        #region Variables
        frmMain frm;
        /// <summary>
        /// Static, but each new controller replaces it, so the static PipedriveConnection_Testing
        /// goes through the loader created most recently.
        /// </summary>
        static Pipedrive_Loader PipedriveLoader;
        /// <summary>
        /// Thread running PipedriveTimer_Handler. It is never joined or aborted; the loop stops
        /// through PipedriveTimer_ThreadID instead.
        /// </summary>
        System.Threading.Thread thread_PipedriveTimer;

        public static Pipedrive_ClassJson.MeData_Pipedrive MeData = null;
        /// <summary>
        /// Set by StartCRM from the value Pipedrive_Tasks returns for the key. Pipedrive_Helper
        /// puts it in place of [DOMAIN] in the persons and open-person URLs, so it stays empty
        /// until a start succeeds.
        /// </summary>
        public static string Pipedrive_CompanyDomain = string.Empty;

        public static bool isPipedrive_Enabled = false;
        public static bool isPipedrive_ContactsAllowed = false;
        public static bool Pipedrive_IsLogCalls = false;
        /// <summary>
        /// Pipedrive_Helper puts this value in place of the [APIKEY] placeholder in request URLs
        /// just before sending.
        /// </summary>
        public static string Pipedrive_APIKey = string.Empty;
        /// <summary>
        /// URL templates. The domain URL carries a [DOMAIN] placeholder. Pipedrive_Helper appends
        /// the sub URLs either to it or to Pipedrive_APIURL.
        /// </summary>
        public static string Pipedrive_DomainURL = string.Empty;
        public static string Pipedrive_APIURL = string.Empty;
        public static string Pipedrive_GetMe_SubURL = string.Empty;
        public static string Pipedrive_GetPersons_SubURL = string.Empty;
        public static string Pipedrive_CreatePerson_SubURL = string.Empty;
        public static string Pipedrive_OpenPerson_URL = string.Empty;
        public static string Pipedrive_LogCall_SubURL = string.Empty;
        /// <summary>
        /// The current call's details, overwritten by OnCall_SetInitialFields for each call.
        /// </summary>
        static string OtherPartyNumber = string.Empty;
        static bool CurrentCall_IsOutbound = false;

        #region Contacts Related
        /// <summary>
        /// Cache of parsed contacts. It is replaced wholesale on each full load, appended to for
        /// single new persons, and read by the static search.
        /// </summary>
        static List<Office365.GenericContactUser> Pipedrive_Contacts_List = new List<Office365.GenericContactUser>();
        /// <summary>
        /// Load progress. StartCRM resets it to Load_FromWeb, a load request sets Loading_FromWeb,
        /// a finished download sets Loaded_FromWeb and a merge into the form sets Updated_ToGUI.
        /// The timer uses it to choose its reload interval.
        /// </summary>
        public static AdditionalClasses.DataLoadingState ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;
        /// <summary>
        /// Time of the last load request; the timer measures the reload interval from here.
        /// </summary>
        DateTime Last_ContactsLoad_Time = DateTime.Now;
        #endregion
        #region Timers
        /// <summary>
        /// Token of the live timer loop. Start_PipedriveTimer writes a fresh ticks value and Stop
        /// writes 0. A loop exits once this no longer equals the token it was started with.
        /// </summary>
        static long PipedriveTimer_ThreadID = 0;
        #endregion
        #endregion

        #region Functions
        public Pipedrive_Controller(frmMain _frm)
        {
            try
            {
                frm = _frm;
                // The loader keeps this controller so it can hand finished downloads back through
                // ProceedAfterLoad_Pipedrive_Contacts_All.
                PipedriveLoader = new Pipedrive_Loader(this);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// A missing key makes Trim() throw, and an unparsable flag makes Convert.ToBoolean throw.
        /// Either one stops the remaining assignments, so settings after the failing one keep their
        /// previous values, and the error is only logged.
        /// </summary>
        public static void LoadConfigurations_Pipedrive()
        {
            try
            {
                isPipedrive_Enabled = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isPipedrive_Enabled"].Trim());
                isPipedrive_ContactsAllowed = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isPipedrive_ContactsAllowed"].Trim());
                Pipedrive_IsLogCalls = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["Pipedrive_IsLogCalls"].Trim());

                Pipedrive_APIKey = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_APIKey"].Trim();

                Pipedrive_DomainURL = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_DomainURL"].Trim();
                Pipedrive_APIURL = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_APIURL"].Trim();
                Pipedrive_GetMe_SubURL = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_GetMe_SubURL"].Trim();
                Pipedrive_GetPersons_SubURL = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_GetPersons_SubURL"].Trim();
                Pipedrive_CreatePerson_SubURL = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_CreatePerson_SubURL"].Trim();
                Pipedrive_OpenPerson_URL = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_OpenPerson_URL"].Trim();
                Pipedrive_LogCall_SubURL = System.Configuration.ConfigurationManager.AppSettings["Pipedrive_LogCall_SubURL"].Trim();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Records the direction and other party's number of the call being handled, replacing the
        /// previous call's values.
        /// </summary>
        public static void OnCall_SetInitialFields(bool IsOutbound, string OtherParty_PhoneNumber)
        {
            try
            {
                OtherPartyNumber = OtherParty_PhoneNumber;
                CurrentCall_IsOutbound = IsOutbound;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Clears the cache and state first, so a restart begins with an empty list. The timer
        /// starts only when the integration is enabled, the key is not blank and the
        /// Pipedrive_Tasks lookup returns a non-blank domain. Otherwise nothing further happens and
        /// no contacts load.
        /// </summary>
        public void StartCRM()
        {
            try
            {
                Pipedrive_Contacts_List = new List<Office365.GenericContactUser>();
                ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;

                string _APIKey = Pipedrive_APIKey.Trim();
                bool _isPipedriveEnabled = isPipedrive_Enabled;
                if (_isPipedriveEnabled == true && !string.IsNullOrWhiteSpace(_APIKey))
                {
                    LogApp.Log4Net.WriteLog("StartCRM: _isPipedriveEnabled [ " + _isPipedriveEnabled.ToString() + " ] ", LogApp.LogType.ERROR);

                    // The lookup returns the company domain as a string. A non-blank result is
                    // taken to mean the key works, and it becomes Pipedrive_CompanyDomain.
                    string IsPipedriveAPIKeyValid = Pipedrive_Tasks.GetPipedrive_GetMe_Domain(_APIKey, false);
                    if (!string.IsNullOrWhiteSpace(IsPipedriveAPIKeyValid))
                    {
                        Pipedrive_CompanyDomain = IsPipedriveAPIKeyValid;

                        Start_PipedriveTimer();
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Sets the loader's stop flag so a download in progress discards its results. It also ends
        /// the timer loop by clearing its token and removes the contacts merged under the
        /// "Pipedrive" tag. The cache list itself is left as it is.
        /// </summary>
        public void ClosePipedriveController()
        {
            try
            {
                PipedriveLoader.ForceStopLoader();

                Stop_PipedriveTimer();
                AdditionalClasses.ContactsMerger.Remove_MergedContacts("Pipedrive", false);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Returns a new list holding the cached contacts that have at least one number whose
        /// DisplayNumber equals an entry of Numberstofind. ArrayList.Contains compares with Equals,
        /// so matching is exact: "+15551234" does not match "5551234". An empty cache, no match or
        /// an exception each give an empty list, never null.
        /// </summary>
        public static List<Office365.GenericContactUser> SearchFrom_LoadedContact_Pipedrive(System.Collections.ArrayList Numberstofind)
        {
            List<Office365.GenericContactUser> Records = new List<Office365.GenericContactUser>();

            try
            {
                if (Pipedrive_Contacts_List != null && Pipedrive_Contacts_List.Count > 0)
                {
                    List<Office365.GenericContactUser> FilteredContactsInfo = Pipedrive_Contacts_List.Where(x => x.UserContactNumbers.Any(y => Numberstofind.Contains(y.DisplayNumber))).ToList();

                    if (FilteredContactsInfo != null && FilteredContactsInfo.Count > 0)
                    {
                        Records = new List<Office365.GenericContactUser>(FilteredContactsInfo);
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("Pipedrive_Contacts_List : No Contact Found for POPUP ", LogApp.LogType.WARN);
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Pipedrive_Contacts_List is Null or Empty  ", LogApp.LogType.WARN);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog("Can't get contact data from Pipedrive CRM.", LogApp.LogType.WARN);
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Records;
        }

        /// <summary>
        /// Builds the person page link from the configured template, the stored company domain and
        /// ContactID. Returns empty if building throws.
        /// </summary>
        public static string GetContactURL_Final(string ContactID)
        {
            string ContactLink = string.Empty;
            try
            {
                string FinalURL = Pipedrive_Helper.GetPipedrive_OpenPersonURL(ContactID);
                LogApp.Log4Net.WriteLog("ContactLink: [" + FinalURL + "]", LogApp.LogType.WARN);
                ContactLink = FinalURL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return ContactLink;
        }

        #region Load All Contacts From Pipedrive
        /// <summary>
        /// Callback run on the loader's download thread. It replaces the cache with a copy of
        /// FoundData, marks the state Loaded_FromWeb and then pushes the same list to the form. An
        /// empty FoundData clears the cache but is not merged into the form.
        /// </summary>
        public void ProceedAfterLoad_Pipedrive_Contacts_All(List<Office365.GenericContactUser> FoundData)
        {
            try
            {
                lock (Pipedrive_Contacts_List)
                {
                    Pipedrive_Contacts_List = new List<Office365.GenericContactUser>(FoundData);
                }
                LogApp.Log4Net.WriteLog("Completed Loading Pipedrive Contacts.", LogApp.LogType.WARN);

                ContactsState = AdditionalClasses.DataLoadingState.Loaded_FromWeb;
                MergeContatsToDir(FoundData);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Pushes contacts to the main form under the "Pipedrive" tag only when the integration and
        /// contacts are both enabled and the list is not empty. Only then does the state move to
        /// Updated_ToGUI.
        /// </summary>
        void MergeContatsToDir(List<Office365.GenericContactUser> userList)
        {
            try
            {
                if (isPipedrive_Enabled == true && isPipedrive_ContactsAllowed == true)
                {
                    if (userList != null && userList.Count > 0)
                    {
                        frm.MergeContatsToDir(userList, "Pipedrive");
                        ContactsState = AdditionalClasses.DataLoadingState.Updated_ToGUI;
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Converts one newly created person with the loader's parser and adds it to the cache. The
        /// form receives a snapshot of the cache plus the new contact. When the cache was empty the
        /// snapshot stays empty, so the form merge is skipped even though the cache now holds one
        /// contact. A person with no usable number parses to an empty list, and nothing changes.
        /// </summary>
        public void MergeNewContactTo_ExistingContacts(Pipedrive_ClassJson.PersonData_Pipedrive New_Contact)
        {
            try
            {
                List<Pipedrive_ClassJson.PersonData_Pipedrive> Contacts = new List<Pipedrive_ClassJson.PersonData_Pipedrive>();
                Contacts.Add(New_Contact);

                List<Office365.GenericContactUser> Converted_Users = PipedriveLoader.Parse_Pipedrive_Contacts(Contacts);
                if (Converted_Users != null && Converted_Users.Count > 0)
                {
                    Office365.GenericContactUser userData = Converted_Users[0];
                    List<Office365.GenericContactUser> List_userData = new List<Office365.GenericContactUser>();

                    lock (Pipedrive_Contacts_List)
                    {
                        // The snapshot is taken under the lock before the add, so the new contact
                        // is appended to it separately below.
                        List_userData = new List<Office365.GenericContactUser>(Pipedrive_Contacts_List);
                        Pipedrive_Contacts_List.Add(userData);
                    }

                    if (List_userData != null && List_userData.Count > 0)
                    {
                        List_userData.Add(userData);
                    }
                    MergeContatsToDir(List_userData);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Marks loading as in progress and hands the loader the persons URL, built with the
        /// current company domain. The loader downloads on its own thread, so this returns right
        /// away.
        /// </summary>
        void Load_ListOf_Pipedrive_Contacts_All()
        {
            try
            {
                LogApp.Log4Net.WriteLog("Loading Pipedrive Contacts.", LogApp.LogType.WARN);

                ContactsState = AdditionalClasses.DataLoadingState.Loading_FromWeb;
                string PersonsUrl = Pipedrive_Helper.GetPipedrive_AllPersonsURL(Pipedrive_CompanyDomain);

                #region Thread Load with Classes
                PipedriveLoader.StartLoader(PersonsUrl);
                #endregion
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        #endregion

        /// <summary>
        /// Reads the shared static state; falls back to Load_FromWeb only if reading throws.
        /// </summary>
        public AdditionalClasses.DataLoadingState GetDataLoadingState()
        {
            AdditionalClasses.DataLoadingState State = AdditionalClasses.DataLoadingState.Load_FromWeb;
            try
            {
                State = ContactsState;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
            return State;
        }

        /// <summary>
        /// Checks a key without changing the saved settings, through the loader created by the last
        /// constructor. Any exception, including one raised before a loader exists, is logged and
        /// gives false.
        /// </summary>
        public static Boolean PipedriveConnection_Testing(string api_key)
        {
            Boolean IsValidCredentials = false;

            try
            {
                LogApp.Log4Net.WriteLog("Testing: PipedriveConnection.", LogApp.LogType.WARN);
                string _APIKey = api_key;

                IsValidCredentials = PipedriveLoader.PipedriveConnection_Testing(_APIKey);
                LogApp.Log4Net.WriteLog("Testing: Pipedrive Connection. IsValidCredentials: [ " + IsValidCredentials.ToString() + " ]", LogApp.LogType.WARN);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                IsValidCredentials = false;
            }
            return IsValidCredentials;
        }

        #region Timers Start Stop
        /// <summary>
        /// Restarts the polling loop. It records the load time, invalidates any running loop's
        /// token, then starts a new thread with a fresh ticks-based token. An older thread sees the
        /// changed token after its current one-second sleep and exits.
        /// </summary>
        void Start_PipedriveTimer()
        {
            try
            {
                Last_ContactsLoad_Time = DateTime.Now;

                Stop_PipedriveTimer();

                PipedriveTimer_ThreadID = System.DateTime.Now.Ticks;
                thread_PipedriveTimer = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(PipedriveTimer_Handler));
                thread_PipedriveTimer.Start(PipedriveTimer_ThreadID);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        void Stop_PipedriveTimer()
        {
            try
            {
                PipedriveTimer_ThreadID = 0;
            }
            catch (Exception)
            {
                LogApp.Log4Net.WriteLog(" Exception Ignored", LogApp.LogType.WARN);
            }
        }

        /// <summary>
        /// Polling loop. Once a second it checks its token. While the integration is enabled, it
        /// reloads contacts on the first pass, then again when more than 10800 seconds (three
        /// hours) have passed since the last load, or 10 seconds while the state is still
        /// Load_FromWeb. If the integration is disabled it closes the controller, which clears the
        /// token and ends the loop.
        /// </summary>
        void PipedriveTimer_Handler(object obj)
        {
            try
            {
                var TimerTaskId = ((long)obj);//Get this thread id
                bool isFirst = true;
                while (TimerTaskId == PipedriveTimer_ThreadID)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        // Checked again after sleeping, because Stop or a restart may have changed
                        // the token in the meantime.
                        if (TimerTaskId == PipedriveTimer_ThreadID)
                        {
                            if (isPipedrive_Enabled == true)
                            {
                                Int32 Reload_ContactsInterval = 10800;

                                if (ContactsState == AdditionalClasses.DataLoadingState.Load_FromWeb)
                                {
                                    Reload_ContactsInterval = 10;//10 sec if fetching is not started 1st time
                                }

                                // Example: on the first pass isFirst is true, so loading starts at
                                // once. Load_ListOf_Pipedrive_Contacts_All sets Loading_FromWeb,
                                // so the next reload waits until more than 10800 seconds have
                                // passed.
                                if (System.DateTime.Now.Subtract(Last_ContactsLoad_Time).TotalSeconds > Reload_ContactsInterval || isFirst == true)
                                {
                                    Load_ListOf_Pipedrive_Contacts_All();

                                    Last_ContactsLoad_Time = System.DateTime.Now;
                                }
                                isFirst = false;
                            }
                            else
                            {
                                ClosePipedriveController();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error in one pass is logged, and the loop goes on with the next
                        // second.
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        #endregion

        #endregion
    }
}

/*
 * Loads Freshdesk contacts on a background polling thread, keeps them in a static list for
 * caller-number lookups, and pushes them into the main form's directory. StartCRM reads the static
 * settings, so LoadConfigurations_Freshdesk has to run first. StartCRM resets the cache and starts
 * the timer thread; the thread asks Freshdesk_Loader for all pages, and the results come back
 * through ProceedAfterLoad_Freshdesk_Contacts_All, which replaces the list and merges it into the
 * directory. ContactsState moves from Load_FromWeb to Loading_FromWeb, Loaded_FromWeb and
 * Updated_ToGUI, and the timer reads it to choose its reload interval. CloseFreshdeskController
 * stops the loader and the thread and removes the "Freshdesk" directory rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleLix.CRMPopups.Freshdesk_CRM
{
    /// <summary>
    /// Glue between the main form, the page loader and the static settings. Settings and the loaded
    /// contact list are static, so every instance shares them.
    /// </summary>
    public class FreshdeskController
    {
        #region Variables
        /// <summary>
        /// Set once in the constructor; the directory merge goes through this form.
        /// </summary>
        frmMain frm;
        /// <summary>
        /// Static but assigned in the constructor, so each new controller replaces the loader that
        /// every instance uses.
        /// </summary>
        static Freshdesk_Loader FreshdeskLoader;
        /// <summary>
        /// The thread is stopped only through FreshdeskTimer_ThreadID; this handle is never joined
        /// or aborted here.
        /// </summary>
        System.Threading.Thread thread_FreshdeskTimer;

        public static bool isFreshdesk_Enabled = false;
        public static bool isFreshdesk_ContactsAllowed = false;
        public static bool Freshdesk_IsLogCalls = false;
        public static string Freshdesk_APIKey = string.Empty;
        /// <summary>
        /// The account's domain as typed in the settings, put in place of [DOMAIN] in
        /// Freshdesk_DomainURL.
        /// </summary>
        public static string Freshdesk_Domain = string.Empty;
        public static string Freshdesk_DomainURL = string.Empty;
        public static string Freshdesk_GetMe_SubURL = string.Empty;
        public static string Freshdesk_GetContacts_SubURL = string.Empty;
        public static string Freshdesk_CreateContact_SubURL = string.Empty;
        public static string Freshdesk_OpenContact_SubURL = string.Empty;
        public static string Freshdesk_CreateTicket_SubURL = string.Empty;

        #region Contacts Related
        /// <summary>
        /// Holds only contacts that have at least one phone number. It is replaced as a whole after
        /// each full load.
        /// </summary>
        static List<Office365.GenericContactUser> Freshdesk_Contacts_List = new List<Office365.GenericContactUser>();
        /// <summary>
        /// Shared by all instances. While it is Load_FromWeb the timer retries every 10 s instead
        /// of every 900 s.
        /// </summary>
        public static AdditionalClasses.DataLoadingState ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;
        /// <summary>
        /// Per instance. Start_FreshdeskTimer resets it, but the first timer pass loads anyway
        /// because of isFirst.
        /// </summary>
        DateTime Last_ContactsLoad_Time = DateTime.Now;
        #endregion
        #region Timers
        /// <summary>
        /// Generation token for the timer thread. A running thread keeps looping only while this
        /// still equals the ticks value it was started with.
        /// </summary>
        static long FreshdeskTimer_ThreadID = 0;
        #endregion
        #endregion

        #region Functions
        public FreshdeskController(frmMain _frm)
        {
            try
            {
                frm = _frm;
                // The loader is given this controller, which is how its parsed results and
                // completion reach ProceedAfterLoad_Freshdesk_Contacts_All.
                FreshdeskLoader = new Freshdesk_Loader(this);
            }
            catch (Exception ex)
            {
                // Only logged, so frm may already be set while the loader is not.
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Reads every setting from app config. A missing key makes Trim throw, and the catch
        /// leaves that field and all later ones at their current values.
        /// </summary>
        public static void LoadConfigurations_Freshdesk()
        {
            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any case, so "True" gives true.
                // Text such as "1" throws FormatException. The flags are read before the URLs, so
                // a bad flag also leaves every URL field unread.
                isFreshdesk_Enabled = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isFreshdesk_Enabled"].Trim());
                isFreshdesk_ContactsAllowed = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isFreshdesk_ContactsAllowed"].Trim());
                Freshdesk_IsLogCalls = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["Freshdesk_IsLogCalls"].Trim());

                Freshdesk_APIKey = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_APIKey"].Trim();
                Freshdesk_Domain = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_Domain"].Trim();

                Freshdesk_DomainURL = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_DomainURL"].Trim();
                Freshdesk_GetMe_SubURL = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_GetMe_SubURL"].Trim();
                Freshdesk_GetContacts_SubURL = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_GetContacts_SubURL"].Trim();
                Freshdesk_CreateContact_SubURL = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_CreateContact_SubURL"].Trim();
                Freshdesk_OpenContact_SubURL = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_OpenContact_SubURL"].Trim();
                Freshdesk_CreateTicket_SubURL = System.Configuration.ConfigurationManager.AppSettings["Freshdesk_CreateTicket_SubURL"].Trim();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Clears the cached contacts. The timer starts only when the integration is enabled and
        /// both the domain and the API key are set.
        /// </summary>
        public void StartCRM()
        {
            try
            {
                // The cache is cleared before the enabled check, so a disabled or unconfigured
                // start still leaves lookups with nothing to find.
                Freshdesk_Contacts_List = new List<Office365.GenericContactUser>();
                ContactsState = AdditionalClasses.DataLoadingState.Load_FromWeb;

                bool _isFreshdeskEnabled = isFreshdesk_Enabled;
                if (_isFreshdeskEnabled == true && !string.IsNullOrWhiteSpace(Freshdesk_APIKey) && !string.IsNullOrWhiteSpace(Freshdesk_Domain))
                {
                    LogApp.Log4Net.WriteLog("StartCRM: _isFreshdeskEnabled [ " + _isFreshdeskEnabled.ToString() + " ] ", LogApp.LogType.WARN);
                    Start_FreshdeskTimer();
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        public void CloseFreshdeskController()
        {
            try
            {
                // The loader is stopped first, then the timer token is cleared.
                // Freshdesk_Contacts_List itself is not emptied here.
                FreshdeskLoader.ForceStopLoader();

                Stop_FreshdeskTimer();
                // The "Freshdesk" key must match the name MergeContatsToDir passes to the form.
                AdditionalClasses.ContactsMerger.Remove_MergedContacts("Freshdesk", false);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Returns the contacts whose DisplayNumber exactly equals one of the numbers given. The
        /// result is always a new list, empty when nothing matches or on error.
        /// </summary>
        public static List<Office365.GenericContactUser> SearchFrom_LoadedContact_Freshdesk(System.Collections.ArrayList Numberstofind)
        {
            List<Office365.GenericContactUser> Records = new List<Office365.GenericContactUser>();
            try
            {
                if (Freshdesk_Contacts_List != null && Freshdesk_Contacts_List.Count > 0)
                {
                    // ArrayList.Contains compares with Equals, so "+15551234" does not match a
                    // stored "15551234". A contact whose UserContactNumbers is null throws, and
                    // the catch then returns the empty list.
                    List<Office365.GenericContactUser> FilteredContactsInfo = Freshdesk_Contacts_List.Where(x => x.UserContactNumbers.Any(y => Numberstofind.Contains(y.DisplayNumber))).ToList();

                    if (FilteredContactsInfo != null && FilteredContactsInfo.Count > 0)
                    {
                        // A copy, so the caller cannot change the filtered result through the
                        // cache.
                        Records = new List<Office365.GenericContactUser>(FilteredContactsInfo);
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("Freshdesk_Contacts_List : No Contact Found for POPUP ", LogApp.LogType.WARN);
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Freshdesk_Contacts_List is Null or Empty  ", LogApp.LogType.WARN);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog("Can't get contact data from Freshdesk CRM.", LogApp.LogType.WARN);
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Records;
        }

        public static string GetContactURL_Final(string ContactID)
        {
            string ContactLink = string.Empty;
            try
            {
                // On an exception the empty string is returned instead of a link.
                string FinalURL = Freshdesk_Helper.GetFreshdesk_OpenContactURL(ContactID);
                LogApp.Log4Net.WriteLog("ContactLink: [" + FinalURL + "]", LogApp.LogType.WARN);
                ContactLink = FinalURL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return ContactLink;
        }

        #region Load All Contacts From Freshdesk
        public void ProceedAfterLoad_Freshdesk_Contacts_All(List<Office365.GenericContactUser> FoundData)
        {
            try
            {
                lock (Freshdesk_Contacts_List)
                {
                    // The field is replaced with a new list instead of being edited, so a reader
                    // that already holds the old reference keeps an unchanging list.
                    Freshdesk_Contacts_List = new List<Office365.GenericContactUser>(FoundData);
                }
                LogApp.Log4Net.WriteLog("Completed Loading Freshdesk Contacts.", LogApp.LogType.WARN);

                // Set before the merge. It rises to Updated_ToGUI only if the merge runs. Either
                // way it is no longer Load_FromWeb, so the timer switches to the 900 s interval.
                ContactsState = AdditionalClasses.DataLoadingState.Loaded_FromWeb;
                // The loader's own list is passed here, not the copy stored in the cache.
                MergeContatsToDir(FoundData);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Pushes contacts to the form's directory under the "Freshdesk" source. It does nothing
        /// when contacts are turned off or the list is empty.
        /// </summary>
        void MergeContatsToDir(List<Office365.GenericContactUser> userList)
        {
            try
            {
                if (isFreshdesk_Enabled == true && isFreshdesk_ContactsAllowed == true)
                {
                    if (userList != null && userList.Count > 0)
                    {
                        frm.MergeContatsToDir(userList, "Freshdesk");
                        // Stays Loaded_FromWeb when contacts are turned off or the list is empty.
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
        /// Adds one contact created from a popup without reloading everything, so a second call
        /// from the same number finds it. A contact with no number is dropped.
        /// </summary>
        public void MergeNewContactTo_ExistingContacts(Freshdesk_ClassJson.ContactData_Freshdesk New_Contact)
        {
            try
            {
                List<Freshdesk_ClassJson.ContactData_Freshdesk> Contacts = new List<Freshdesk_ClassJson.ContactData_Freshdesk>();
                Contacts.Add(New_Contact);

                // Only the first converted user is added, because exactly one contact goes in.
                List<Office365.GenericContactUser> Converted_Users = FreshdeskLoader.Parse_Freshdesk_Contacts(Contacts);
                if (Converted_Users != null && Converted_Users.Count > 0)
                {
                    List<Office365.GenericContactUser> List_userData;
                    lock (Freshdesk_Contacts_List)
                    {
                        // A new list is built and then swapped in, keeping the replace-not-edit
                        // rule of the cache.
                        List_userData = new List<Office365.GenericContactUser>(Freshdesk_Contacts_List);
                        List_userData.Add(Converted_Users[0]);
                        Freshdesk_Contacts_List = List_userData;
                    }
                    // The whole list is pushed, not only the new contact, because the merge takes
                    // one integration's full set.
                    MergeContatsToDir(new List<Office365.GenericContactUser>(List_userData));
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Only starts the background page download. Completion is reported later through
        /// ProceedAfterLoad_Freshdesk_Contacts_All.
        /// </summary>
        void Load_ListOf_Freshdesk_Contacts_All()
        {
            try
            {
                LogApp.Log4Net.WriteLog("Loading Freshdesk Contacts.", LogApp.LogType.WARN);

                // From here until something sets another state, the timer uses the 900 s interval,
                // not the 10 s retry.
                ContactsState = AdditionalClasses.DataLoadingState.Loading_FromWeb;
                FreshdeskLoader.StartLoader(Freshdesk_Helper.GetFreshdesk_AllContactsURL());
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        #endregion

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
        /// Checks the typed domain and key by asking for the signed-in agent. Only HTTP 200 counts
        /// as a working connection. The stored settings are not changed.
        /// </summary>
        public static Boolean FreshdeskConnection_Testing(string domain, string api_key)
        {
            Boolean IsValidCredentials = false;
            try
            {
                LogApp.Log4Net.WriteLog("Testing: Freshdesk Connection.", LogApp.LogType.WARN);

                // It uses the domain and key passed in, so settings can be tested before they are
                // saved.
                AdditionalClasses.HttpResponse_Custom _response = Freshdesk_Helper.httpWEbRequest(Freshdesk_Helper.GetFreshdesk_GetMeURL(domain), api_key);
                IsValidCredentials = !_response.isError;

                LogApp.Log4Net.WriteLog("Testing: Freshdesk Connection. IsValidCredentials: [ " + IsValidCredentials.ToString() + " ]", LogApp.LogType.WARN);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                IsValidCredentials = false;
            }
            return IsValidCredentials;
        }

        #region Timers Start Stop
        void Start_FreshdeskTimer()
        {
            try
            {
                Last_ContactsLoad_Time = DateTime.Now;

                // Clearing the token first makes any older handler fail its loop check, so it
                // exits within about one sleep.
                Stop_FreshdeskTimer();

                // Ticks are never zero, so a live token cannot equal the stopped value 0 that
                // Stop_FreshdeskTimer writes.
                FreshdeskTimer_ThreadID = System.DateTime.Now.Ticks;
                thread_FreshdeskTimer = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(FreshdeskTimer_Handler));
                thread_FreshdeskTimer.Start(FreshdeskTimer_ThreadID);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        void Stop_FreshdeskTimer()
        {
            try
            {
                // Every running handler compares its own token with this field, so writing 0 ends
                // them all at their next check.
                FreshdeskTimer_ThreadID = 0;
            }
            catch (Exception)
            {
                LogApp.Log4Net.WriteLog(" Exception Ignored", LogApp.LogType.WARN);
            }
        }

        /// <summary>
        /// Polls once per second. It loads right away on the first pass, then every 900 s, or
        /// every 10 s while the state is still Load_FromWeb. Disabling the integration stops it.
        /// </summary>
        void FreshdeskTimer_Handler(object obj)
        {
            try
            {
                // The token the thread was started with. It is compared with the shared field on
                // each pass.
                var TimerTaskId = ((long)obj);
                bool isFirst = true;
                while (TimerTaskId == FreshdeskTimer_ThreadID)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        // Checked again after the sleep, so a thread stopped during its sleep does
                        // not start a load.
                        if (TimerTaskId == FreshdeskTimer_ThreadID)
                        {
                            if (isFreshdesk_Enabled == true)
                            {
                                Int32 Reload_ContactsInterval = 900;

                                if (ContactsState == AdditionalClasses.DataLoadingState.Load_FromWeb)
                                {
                                    Reload_ContactsInterval = 10;
                                }

                                // Example: in state Load_FromWeb with the last load at t, a pass
                                // at t+11 s sees 11 > 10 and reloads. Once the state has moved on,
                                // it waits until more than 900 s have passed.
                                if (System.DateTime.Now.Subtract(Last_ContactsLoad_Time).TotalSeconds > Reload_ContactsInterval || isFirst == true)
                                {
                                    Load_ListOf_Freshdesk_Contacts_All();
                                    Last_ContactsLoad_Time = System.DateTime.Now;
                                }
                                isFirst = false;
                            }
                            else
                            {
                                // This clears the token, so this same thread leaves its loop at
                                // the next check.
                                CloseFreshdeskController();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The inner catch keeps the loop alive after a failed pass. The next pass
                        // runs one second later.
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

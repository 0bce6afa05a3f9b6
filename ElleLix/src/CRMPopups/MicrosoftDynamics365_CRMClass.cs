/*
 * Connects a desktop client to a Dynamics 365 organization service using settings from the app
 * config file. It pulls every contact that has any phone field, caches them in a static list and
 * merges them into the main form's directory. It also builds browser links to contact pages and to
 * phone-call activity records. LoadConfigurations_MicrosoftDynamics365 reads the settings and
 * prepares the link templates; StartCRM then connects synchronously (WhoAmI plus an app-module
 * check) and starts a polling thread that reloads contacts on an interval. For each call,
 * OnCall_SetInitialFields_MSDynamics365CRM records the number and direction, and the first
 * GetLogCallURL_Final creates one phonecall activity that later requests reuse. Nearly all state
 * is static, so every instance shares one connection, one contact cache and one current-call
 * context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel.Description;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Crm.Sdk.Messages;

using ElleLix.AdditionalClasses;
using ElleLix.Office365;

using LogApp;



namespace ElleLix.CRMPopups
{
    /// <summary>
    /// Connection, cache and call context live in static fields shared by all instances; the
    /// instance fields only drive the polling thread and its merge status.
    /// </summary>
    public class MicrosoftDynamics365_CRMClass
    {
        /// <summary>
        /// Set by SetURL to "host:port" of MSDynamic365_URL_CRM and substituted for the [HOSTURL]
        /// placeholder in both link templates.
        /// </summary>
        static string MSDynamic365_HostURL = string.Empty;

        /// <summary>
        /// Organization service URL; SetURL and ConnectToMSDynamics365CRM both parse it with Uri,
        /// so it must be read before either runs.
        /// </summary>
        public static string MSDynamic365_URL_CRM = string.Empty;

        public static string MSDynamic365_Domain_CRM = string.Empty;
        public static string MSDynamic365_User_CRM = string.Empty;
        public static string MSDynamic365_Password_CRM = string.Empty;
        public static string MSDynamic365_AppID_CRM = string.Empty;
        public static string MSDynamic365_LogCall_Subject_CRM = string.Empty;
        /// <summary>
        /// Checked by the polling thread every second; when it turns false the thread calls
        /// CloseMSDynamics365Controller(false), which also ends the thread.
        /// </summary>
        public static bool isMSDynamic365_Enabled = false;
        public static bool isMSDynamic365_ContactsAllowed = false;



        /// <summary>
        /// Null until ConnectToMSDynamics365CRM succeeds in building a proxy; cleared by
        /// CloseMSDynamics365Controller(true) and Stop_ToMSDynamics365CRM. Every CRM query and
        /// create in this class goes through it.
        /// </summary>
        static IOrganizationService _service;
        /// <summary>
        /// Static, so the most recently constructed instance's form is the one used for merging
        /// contacts and for the invalid AppID message.
        /// </summary>
        static frmMain frm;

        /// <summary>
        /// Moves Load_FromWeb (StartCRM) to Loading_FromWeb (load begins) to Loaded_FromWeb (fetch
        /// done) to Updated_ToGUI (merged). The polling thread treats Load_FromWeb as "not loaded
        /// yet" and retries on a 10-second interval.
        /// </summary>
        public static DataLoadingState ContactsState = DataLoadingState.Load_FromWeb;
        /// <summary>
        /// Null until StartCRM; each successful load replaces it with a new list instead of editing
        /// it in place, so a reader keeps whichever list it fetched.
        /// </summary>
        static List<GenericContactUser> MSDynamic365_ContactsList = null;
        public static List<GenericContactUser> MSDynamic365_Contacts_List
        {
            get { return MSDynamic365_ContactsList; }
        }


        /// <summary>
        /// Set once per connect; decides whether [APPID] in the links becomes
        /// "appid=&lt;id&gt;&amp;" or is removed.
        /// </summary>
        static bool AppID_isValid = false;

        /// <summary>
        /// Reset to false before each load and set true only after a non-empty merge; while false
        /// the polling interval drops to 10 seconds.
        /// </summary>
        bool isMerged = false;
        /// <summary>
        /// Reference point for the polling interval; updated after each load finishes, so the
        /// interval counts from completion.
        /// </summary>
        DateTime Last_ContactsLoad_Time = DateTime.Now;
        DateTime LastMSDynamics_ReconnectTime = DateTime.Now;

        System.Threading.Thread thread_MSDynamic365Timer; //MSDynamic365Timer_Handler
        /// <summary>
        /// Key of the live polling loop. The loop runs only while the key it was started with
        /// equals this value, so writing 0 or a new tick count ends older loops after their current
        /// one-second sleep.
        /// </summary>
        static Int64 MSDynamic365Timer_ThreadID = 0;

        System.Threading.Thread thread_MicrosoftDynamics_Reconnect; //MicrosoftDynamics_Reconnect_Handler
        /// <summary>
        /// Same key scheme as MSDynamic365Timer_ThreadID, for the reconnect loop.
        /// </summary>
        static Int64 MicrosoftDynamics_ThreadID = 0;

        /// <summary>
        /// Set true by each connect attempt and false by Stop_ToMSDynamics365CRM; read by the
        /// reconnect loop.
        /// </summary>
        static bool Connect_MicrosoftDynamics365 = false;
        static bool IsMicrosoftDynamics365_Connected = false;
        /// <summary>
        /// True only while ConnectToMSDynamics365CRM is running; the finally block there clears it
        /// even when connecting throws.
        /// </summary>
        static bool IsConnecting = false;

        /// <summary>
        /// Signed-in CRM user from WhoAmI; phone-call records can only be created while this is
        /// non-empty.
        /// </summary>
        static Guid UserID_Me = Guid.Empty;
        /// <summary>
        /// Per-call cache of the phonecall record ID: cleared at call start, set after a successful
        /// create, so repeated log-call links during one call reuse one record.
        /// </summary>
        static Guid CurrentPhoneCall_LogCall_GUID = Guid.Empty;
        static String LogCall_OtherPartyNumber = string.Empty;
        static bool CurrentCall_IsOutbound = false;

        /// <summary>
        /// Only stores the form in the static field; no connection or thread starts here.
        /// </summary>
        public MicrosoftDynamics365_CRMClass(frmMain _frm)
        {
            try
            {
                frm = _frm;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Reads every Dynamics setting from appSettings in order and then builds the links. A
        /// missing key makes its Trim throw; the catch logs it, settings read before that key keep
        /// their new values, later ones keep their old values, and SetURL does not run.
        /// </summary>
        public static void LoadConfigurations_MicrosoftDynamics365()
        {
            try
            {
                isMSDynamic365_Enabled = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isMSDynamic365_Enabled"].Trim());
                isMSDynamic365_ContactsAllowed = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isMSDynamic365_ContactsAllowed"].Trim());
                MSDynamic365_Domain_CRM = System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_Domain_CRM"].Trim();
                MSDynamic365_URL_CRM = System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_URL_CRM"].Trim();
                MSDynamic365_User_CRM = System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_User_CRM"].Trim();
                // The password is kept Base64-encoded in the config and decoded through
                // frmLogin.Base64Decode before use.
                MSDynamic365_Password_CRM = frmLogin.Base64Decode(System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_Password_CRM"].ToString().Trim());
                MSDynamic365_AppID_CRM = System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_AppID_CRM"].Trim();
                MSDynamic365_LogCall_Subject_CRM = System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_LogCall_Subject_CRM"].Trim();


                // Runs after the URL is loaded because SetURL derives the host and scheme from it.
                SetURL();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Order matters: the cache is reset first so lookups see an empty list rather than stale
        /// data, the links are rebuilt, the connection is made on the calling thread, and only then
        /// does polling start. The first polling pass loads contacts within about a second.
        /// </summary>
        public void StartCRM()
        {
            try
            {
                MSDynamic365_ContactsList = new List<GenericContactUser>();
                ContactsState = DataLoadingState.Load_FromWeb;
                SetURL();
                ConnectToMSDynamics365CRM();
                Start_MSDynamic365Timer();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Ends the polling loop at its next tick, optionally drops the service, and removes
        /// contacts merged under the "MS Dynamics 365" source name. The cached list itself is kept,
        /// so popup lookups still find those contacts.
        /// </summary>
        public void CloseMSDynamics365Controller(bool isLogoutOffice365)
        {
            try
            {
                Stop_MSDynamic365Timer();
                if (isLogoutOffice365)
                {
                    _service = null;
                }
                ContactsMerger.Remove_MergedContacts( "MS Dynamics 365" , false);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Reads the two link templates, derives MSDynamic365_HostURL and forces each template to
        /// the CRM URL's scheme. Example: a CRM URL with host "crmhost" and no explicit port under
        /// https gives "crmhost:443", because Uri.Port reports the scheme's default port.
        /// </summary>
        static void SetURL()
        {
            try
            {
                Dynamics365_WebLinks.ContactLink = System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_ContactLink"].Trim(); ;
                Dynamics365_WebLinks.LogCallLink = System.Configuration.ConfigurationManager.AppSettings["MSDynamic365_LogCallLink"].Trim(); ;

                // If the CRM URL is not a valid absolute URI this throws; the templates have
                // already been read, so they keep their configured scheme and the host keeps its
                // previous value.
                Uri uri_for_MSDynamic365_URL_CRM = new Uri(MSDynamic365_URL_CRM);
                MSDynamic365_HostURL = uri_for_MSDynamic365_URL_CRM.Host + ":" + uri_for_MSDynamic365_URL_CRM.Port ;

                Dynamics365_WebLinks.ContactLink = SetURIScheme(Dynamics365_WebLinks.ContactLink , uri_for_MSDynamic365_URL_CRM.Scheme);
                Dynamics365_WebLinks.LogCallLink = SetURIScheme(Dynamics365_WebLinks.LogCallLink, uri_for_MSDynamic365_URL_CRM.Scheme);

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.Error);
            }
        }

        static string SetURIScheme(string URL , string TargetScheme)
        {
            string modURL = URL;

            try
            {


                if (TargetScheme.Trim().ToLower() == "https")
                {
                    if (modURL.Trim().ToLower().StartsWith("http:"))
                    {
                        // Substring(5) drops exactly "http:"; the "//" remains and follows the new
                        // "https:" prefix.
                        modURL = "https:" + modURL.Trim().Substring(5);
                    }
                }
                else
                {
                    if (modURL.Trim().ToLower().StartsWith("https:"))
                    {
                        // Substring(6) drops exactly "https:".
                        modURL = "http:" + modURL.Trim().Substring(6);
                    }
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                modURL = URL;
            }

            return modURL;
        }


         /// <summary>
         /// Builds a username/password organization proxy, verifies it with WhoAmI and validates
         /// the configured AppID. Runs synchronously, so the caller waits for these network round
         /// trips. All four connection settings must be non-empty, otherwise the connection is
         /// marked as down without contacting the server.
         /// </summary>
         static void ConnectToMSDynamics365CRM()
        {
            try
            {

                IsConnecting = true;
                Connect_MicrosoftDynamics365 = true;
                // Sets TLS 1.2 process-wide before any CRM request, which affects every other
                // ServicePointManager-based connection in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


                if (MSDynamic365_Domain_CRM != string.Empty && MSDynamic365_URL_CRM != string.Empty && MSDynamic365_User_CRM != string.Empty && MSDynamic365_Password_CRM != string.Empty)
                {
                    ClientCredentials crmcredentials = new ClientCredentials();
                    crmcredentials.UserName.UserName = MSDynamic365_User_CRM; 
                    crmcredentials.UserName.Password = MSDynamic365_Password_CRM; ;
                    Uri organizationUri = new Uri(MSDynamic365_URL_CRM);
                    OrganizationServiceProxy _serviceProxy = new OrganizationServiceProxy(organizationUri, null, crmcredentials, null);
                    _serviceProxy.EnableProxyTypes();

                    // The service is stored before WhoAmI because WhoAmI_GetUserId and
                    // isValid_AppID read the static field or take it from here.
                    _service = _serviceProxy;

                    // A successful round trip with a non-empty user ID is the only thing that
                    // counts as connected.
                    IsMicrosoftDynamics365_Connected = WhoAmI_GetUserId();

                    // Runs whether or not WhoAmI succeeded; a failed app query yields an empty
                    // collection, so the AppID is then treated as invalid.
                    AppID_isValid = isValid_AppID(MSDynamic365_AppID_CRM, _service);

                    Log4Net.WriteLog("MSDynamics365 CRM Connection Result = " + IsMicrosoftDynamics365_Connected.ToString(), LogApp.LogType.Trace);
                }
                else
                {
                    IsMicrosoftDynamics365_Connected = false;
                    Log4Net.WriteLog("Empty ClientCredentials are not Valid for MSDynamic365 Connection.", LogApp.LogType.Trace);
                }

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog("MSDynamics365 CRM Connection Result = " + IsMicrosoftDynamics365_Connected.ToString(), LogApp.LogType.Trace);
                Log4Net.WriteLog(ex.Message, LogApp.LogType.Error);
            }
            finally
            {
                IsConnecting = false;
            }
        }

        /// <summary>
        /// Executes WhoAmI and stores the returned user ID in UserID_Me as a side effect. Returns
        /// false for an empty ID or any exception; on an exception UserID_Me keeps whatever it held
        /// before.
        /// </summary>
        static bool WhoAmI_GetUserId()
        {
            
            try
            {
                WhoAmIRequest request = new WhoAmIRequest();
                WhoAmIResponse response = (WhoAmIResponse)_service.Execute(request);
                UserID_Me = response.UserId;
             
                if (UserID_Me == Guid.Empty)
                {
                    return false;
                }
                else
                {
                    return true;
                }
                
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogApp.LogType.Error);                
                return false;
            }

        }


        /// <summary>
        /// Ends the reconnect loop, clears the connect flag it checks and drops the service, so
        /// later CRM calls fail until ConnectToMSDynamics365CRM runs again.
        /// </summary>
        void Stop_ToMSDynamics365CRM()
        {
            try
            {
                Stop_MicrosoftDynamics_Reconnect();
                Connect_MicrosoftDynamics365 = false;

                _service = null;

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }


        /// <summary>
        /// Maps the search enum to a CRM entity logical name; any value other than Accounts yields
        /// "contact".
        /// </summary>
        static string GetEntityTypeString(SearchEntityTypes SearchEntityType)
        {
            string entityTypeString = "contact";
            try
            {
                if (SearchEntityType == SearchEntityTypes.Contacts)
                {
                    entityTypeString = "contact";
                }
                if (SearchEntityType == SearchEntityTypes.Accounts)
                {
                    entityTypeString = "account";
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return entityTypeString;
        }



        /// <summary>
        /// Filters the cached contacts to those with at least one DisplayNumber equal to an entry
        /// of Numberstofind. ArrayList.Contains uses Equals, so matching is exact text with no
        /// normalisation: "1001" matches "1001" but not "10-01". Returns a new list, empty when the
        /// cache is null, empty or has no match, or when the search throws.
        /// </summary>
        public static List<GenericContactUser> SearchFrom_LoadedContact_MSDynamics365(ArrayList Numberstofind)
        {

            List<GenericContactUser> contactList = new List<GenericContactUser>();

            try
            {
                if (MSDynamic365_Contacts_List != null && MSDynamic365_Contacts_List.Count > 0)
                {
                    List<GenericContactUser> filteredContact =
                        (from x in MSDynamic365_Contacts_List
                         where
                         (
                         x.UserContactNumbers.Any(y => Numberstofind.Contains(y.DisplayNumber))
                         )
                         select x).ToList();

                    if (filteredContact != null && filteredContact.Count > 0)
                    {
                        contactList = new List<GenericContactUser>(filteredContact);
                    }
                    else
                    {
                        Log4Net.WriteLog("MSDynamic365_Contacts_List : No Contact Found for POPUP ", LogApp.LogType.Trace);
                    }
                }
                else
                {
                    Log4Net.WriteLog("MSDynamic365_Contacts_List is Null or Empty  ", LogApp.LogType.Trace);
                }



            }
            catch (Exception ex)
            {
                Log4Net.WriteLog("Can't get contact data from MicrosoftDynamics365 CRM.", LogApp.LogType.Trace);
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return contactList;
        }



        

        /// <summary>
        /// Fills the contact link template. Example: with AppID "abc" valid, [APPID] becomes
        /// "appid=abc&amp;" and [CONTACTID] the contact's ID; with an invalid or empty AppID the
        /// placeholder is simply removed. Returns an empty string if the template is null or
        /// anything else throws.
        /// </summary>
        public static string GetContactURL_Final(string ContactID)
        {            
            string finalURL = string.Empty;
            try
            {
                string modURL = Dynamics365_WebLinks.ContactLink;
                modURL = modURL.Replace("[HOSTURL]", MSDynamic365_HostURL);
                modURL = modURL.Replace("[CONTACTID]", ContactID);

                string appID = MSDynamic365_AppID_CRM;                
                if (AppID_isValid) { string appidString = "appid=" + appID.Trim() +"&" ; modURL = modURL.Replace("[APPID]", appidString); } else { modURL = modURL.Replace("[APPID]", ""); }

                Log4Net.WriteLog("ContactLink: [" + modURL + "]", LogApp.LogType.Trace);
                finalURL = modURL;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return finalURL;
        }

        /// <summary>
        /// Creates or reuses the current call's phonecall record and fills the log-call template
        /// with its ID. An empty ContactID is allowed and yields a record without the contact
        /// party.
        /// </summary>
        public static string GetLogCallURL_Final(string ContactID)
        {
            string finalURL = string.Empty;
            try
            {

                if (string.IsNullOrWhiteSpace(ContactID))
                {
                    Log4Net.WriteLog("Contact do not exist so creating new LogCall record without contact information.", LogApp.LogType.Trace);
                }

                // If creation fails or no CRM user is known, this returns Guid.Empty and the link
                // is still built with that value.
                Guid phoneCall_LogCallID = Get_PhoneCall_LogCall_GUID(ContactID);
                string str_phoneCall_LogCallID = phoneCall_LogCallID.ToString();
                string modURL = Dynamics365_WebLinks.LogCallLink;

                modURL = modURL.Replace("[HOSTURL]", MSDynamic365_HostURL);
                modURL = modURL.Replace("[PHONECALLID]", str_phoneCall_LogCallID);

                string appID = MSDynamic365_AppID_CRM;
                if (AppID_isValid) { string appidString = "appid=" + appID.Trim() + "&"; modURL = modURL.Replace("[APPID]", appidString); } else { modURL = modURL.Replace("[APPID]", ""); }

                Log4Net.WriteLog("LogCallLink: [" + modURL + "]", LogApp.LogType.Trace);
                finalURL = modURL;

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return finalURL;
        }

        /// <summary>
        /// Hands the list to the form only when the integration and contact sharing are both
        /// enabled and the list is non-empty. Only then do the state and isMerged advance, so an
        /// empty result keeps the timer on its 10-second retry.
        /// </summary>
        void MergeContatsToDir(List<GenericContactUser> contactList)
        {
            try
            {
                if (isMSDynamic365_Enabled && isMSDynamic365_ContactsAllowed)
                {
                    if (contactList != null && contactList.Count > 0)
                    {
                        frm.MergeContatsToDir(contactList, "MS Dynamics 365");
                        ContactsState = DataLoadingState.Updated_ToGUI;
                        isMerged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Fetches all phone-bearing contacts, swaps them into the static cache and merges them
        /// into the directory. When the fetch fails it returns an empty list and leaves the
        /// previous cache untouched; the state then stays Loading_FromWeb.
        /// </summary>
        List<GenericContactUser> Load_ListOf_MicrosoftDynamics365_Contacts_All()
        {
            List<GenericContactUser> mergedContactList = null; ;

            try
            {
                Log4Net.WriteLog("Loading MicrosoftDynamics365 Contacts.", LogApp.LogType.Trace); ;

                ContactsState = DataLoadingState.Loading_FromWeb;

                mergedContactList = new List<GenericContactUser>();

                List<GenericContactUser> GetListOf_MicrosoftDynamics365_Contacts = new List<GenericContactUser>();


                List<GenericContactUser> tempList = SearchContactFromMicrosoftDynamics365_All();                                
                GetListOf_MicrosoftDynamics365_Contacts = tempList;
                if (tempList == null)
                {
                    Log4Net.WriteLog("MicrosoftDynamics365 Contacts could not be loaded. Keeping the previous list.", LogApp.LogType.Trace);
                    return mergedContactList;
                }

                // The cache is replaced with a fresh copy instead of being cleared and refilled,
                // so readers never see a partly built list.
                lock (MSDynamic365_ContactsList)
                {
                    MSDynamic365_ContactsList = new List<GenericContactUser>(tempList);
                }

                mergedContactList.AddRange(GetListOf_MicrosoftDynamics365_Contacts);
                Log4Net.WriteLog("Completed Loading MicrosoftDynamics365 Contacts.", LogApp.LogType.Trace);
                ContactsState = DataLoadingState.Loaded_FromWeb;
                MergeContatsToDir(mergedContactList);


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return mergedContactList;
        }

        /// <summary>
        /// Queries all contacts with at least one non-null phone attribute and parses them. Zero
        /// matches return an empty list; any failure returns null, which the caller treats as "keep
        /// the previous list".
        /// </summary>
        static List<GenericContactUser> SearchContactFromMicrosoftDynamics365_All()
        {
            List<GenericContactUser> contactList = new List<GenericContactUser>();
            try
            {
                EntityCollection entityCollection = null;
                // These names match the attributes Parse_MicrosoftDynamics365 reads; adding a
                // phone field needs both this list and the parser updated.
                ArrayList ar = new ArrayList();
                ar.Add("telephone1");
                ar.Add("business2");
                ar.Add("telephone2");
                ar.Add("home2");
                ar.Add("mobilephone");
                ar.Add("telephone3");
                ar.Add("address1_telephone1");
                ar.Add("address1_telephone2");
                ar.Add("address1_telephone3");
                ar.Add("address2_telephone1");
                ar.Add("address2_telephone2");
                ar.Add("address2_telephone3");
                ar.Add("address3_telephone1");
                ar.Add("address3_telephone2");
                ar.Add("address3_telephone3");
                // If the query fails, a null collection is returned, and the Count check below
                // throws. The catch then returns null, so the caller keeps its loaded list.
                entityCollection = GetEntityCollection_All(_service, SearchEntityTypes.Contacts, ar, new ColumnSet(true));

                if (entityCollection.Entities.Count > 0)
                {
                    contactList = Parse_MicrosoftDynamics365(entityCollection);
                }

                Log4Net.WriteLog(contactList.Count.ToString() + " Contacts Found", LogApp.LogType.Trace);
                return contactList;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog("Can't get contact data from MicrosoftDynamics365 CRM.", LogApp.LogType.Trace);
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return null;
        }

        /// <summary>
        /// Builds an OR of nested one-condition OR filters, one "not null" per attribute, so a
        /// record matches if any listed attribute has a value. It returns a single RetrieveMultiple
        /// result, or null on any error, including a null service before the first connect.
        /// </summary>
        static EntityCollection GetEntityCollection_All(IOrganizationService service, SearchEntityTypes entityName, ArrayList attributeName, ColumnSet cols)
        {
            try
            {
                string enityNameStr = GetEntityTypeString(entityName);
                Log4Net.WriteLog("Searching Record From entityName : [ " + entityName + " ] ", LogApp.LogType.Trace);
                QueryExpression query = new QueryExpression(enityNameStr);
                query.ColumnSet = cols;
                query.Criteria = new FilterExpression(LogicalOperator.Or);
                foreach (string s in attributeName)
                {
                    FilterExpression fe = new FilterExpression(LogicalOperator.Or);
                    Log4Net.WriteLog("Searching Attribute Name : [ " + s + " ] Condition [ NotNull ]", LogApp.LogType.Trace);
                    fe.AddCondition(s, ConditionOperator.NotNull);

                    query.Criteria.AddFilter(fe);
                }

                Log4Net.WriteLog("Searching Query:" + query.Criteria.ToString(), LogApp.LogType.Trace);
                return service.RetrieveMultiple(query);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                return null;
            }
        }

        /// <summary>
        /// Turns each entity into a GenericContactUser: the record ID, a display name, first and
        /// last names, then each present phone attribute with a fixed label. An exception mid-loop
        /// returns the contacts parsed so far.
        /// </summary>
        private static List<GenericContactUser> Parse_MicrosoftDynamics365(EntityCollection entityCollection)
        {
            List<GenericContactUser> contactList = new List<GenericContactUser>();
            try
            {
                if (entityCollection.Entities.Count > 0)
                {
                    foreach (Entity entity in entityCollection.Entities)
                    {

                        string ContactID = string.Empty;
                        string fullname = string.Empty;
                        string firstName = string.Empty;
                        string lastName = string.Empty;
                        ContactID = entity.Id.ToString();


                        // Records without "fullname", such as accounts, take their display name
                        // from "name"; with neither, the name stays empty.
                        if (entity.Attributes.Contains("fullname"))
                        {
                            fullname = entity.Attributes["fullname"].ToString().Trim();
                        }
                        else if (entity.Attributes.Contains("name"))
                        {
                            fullname = entity.Attributes["name"].ToString().Trim();
                        }

                        if (entity.Attributes.Contains("firstname"))
                        {
                            firstName = entity.Attributes["firstname"].ToString().Trim();
                        }
                        if (entity.Attributes.Contains("lastname"))
                        {
                            lastName = entity.Attributes["lastname"].ToString().Trim();
                        }
                        if (entity.Attributes.Contains("emailaddress1"))
                        {
                            string emailAddress = entity.Attributes["emailaddress1"].ToString().Trim();
                        }
                        else if (entity.Attributes.Contains("emailaddress2"))
                        {
                            string emailAddress = entity.Attributes["emailaddress2"].ToString().Trim();
                        }
                        else if (entity.Attributes.Contains("emailaddress3"))
                        {
                            string emailAddress = entity.Attributes["emailaddress3"].ToString().Trim();
                        }

                        string phoneNumber = string.Empty;
                        GenericContactUser G_ContactUser = new GenericContactUser();
                        G_ContactUser.ContactID = ContactID;
                        G_ContactUser.DisplayName = fullname;
                        G_ContactUser.FirstName = firstName;
                        G_ContactUser.LastName = lastName;


                        // Phone attributes are checked in a fixed order, and each present one is
                        // passed to setContactNumber with its display label.
                        if (entity.Attributes.Contains("telephone1"))
                        {
                            phoneNumber = entity.Attributes["telephone1"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Business Phone"); 
                        }
                        if (entity.Attributes.Contains("business2"))
                        {
                            phoneNumber = entity.Attributes["business2"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Business Phone2");
                        }
                        if (entity.Attributes.Contains("telephone2"))
                        {
                            phoneNumber = entity.Attributes["telephone2"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Home Phone");
                        }
                        if (entity.Attributes.Contains("home2"))
                        {
                            phoneNumber = entity.Attributes["home2"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Home Phone2");
                        }
                        if (entity.Attributes.Contains("mobilephone"))
                        {
                            phoneNumber = entity.Attributes["mobilephone"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Mobile Phone");
                        }
                        if (entity.Attributes.Contains("telephone3"))
                        {
                            phoneNumber = entity.Attributes["telephone3"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Telephone3");
                        }
                        if (entity.Attributes.Contains("address1_telephone1"))
                        {
                            phoneNumber = entity.Attributes["address1_telephone1"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 1: Phone"); ;
                        }
                        if (entity.Attributes.Contains("address1_telephone2"))
                        {
                            phoneNumber = entity.Attributes["address1_telephone2"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 1: Telephone 2");
                        }
                        if (entity.Attributes.Contains("address1_telephone3"))
                        {
                            phoneNumber = entity.Attributes["address1_telephone3"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 1: Telephone 3");
                        }
                        if (entity.Attributes.Contains("address2_telephone1"))
                        {
                            phoneNumber = entity.Attributes["address2_telephone1"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 2: Telephone 1");
                        }
                        if (entity.Attributes.Contains("address2_telephone2"))
                        {
                            phoneNumber = entity.Attributes["address2_telephone2"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 2: Telephone 2");
                        }
                        if (entity.Attributes.Contains("address2_telephone3"))
                        {
                            phoneNumber = entity.Attributes["address2_telephone3"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 2: Telephone 3");
                        }
                        if (entity.Attributes.Contains("address3_telephone1"))
                        {
                            phoneNumber = entity.Attributes["address3_telephone1"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 3: Telephone 1");
                        }
                        if (entity.Attributes.Contains("address3_telephone2"))
                        {
                            phoneNumber = entity.Attributes["address3_telephone2"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 3: Telephone 2");
                        }
                        if (entity.Attributes.Contains("address3_telephone3"))
                        {
                            phoneNumber = entity.Attributes["address3_telephone3"].ToString().Trim();
                            G_ContactUser.setContactNumber(phoneNumber, "Address 3: Telephone 3");
                        }

                        // This source tag is the same string used when merging into the directory
                        // and when removing merged contacts on close.
                        G_ContactUser.UserType= "MS Dynamics 365";

                        contactList.Add(G_ContactUser);
                    }//Loop

                }//IF
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);

            }
            return contactList;
        }

        /// <summary>
        /// Must be called at the start of each call: it clears the cached phonecall ID so the next
        /// log-call link creates a new record carrying this call's number and direction.
        /// </summary>
        public static void OnCall_SetInitialFields_MSDynamics365CRM(bool IsOutbound,string OtherParty_PhoneNumber)
        {
            try
            {
                CurrentPhoneCall_LogCall_GUID = Guid.Empty;
                LogCall_OtherPartyNumber = OtherParty_PhoneNumber;
                CurrentCall_IsOutbound = IsOutbound;

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        /// <summary>
        /// Returns the current call's phonecall ID, creating the record on first use. Creation
        /// needs a known CRM user. A ContactId that does not parse as a GUID is treated as no
        /// contact. The other party is always looked up as a contact entity here.
        /// </summary>
        static Guid Get_PhoneCall_LogCall_GUID(string ContactId)
        {
            try
            {

                SearchEntityTypes OtherParty_EntityType = SearchEntityTypes.Contacts;
                
                string PhoneNumber = LogCall_OtherPartyNumber;
                bool IsOutbound = CurrentCall_IsOutbound;
                Guid x = CurrentPhoneCall_LogCall_GUID;

                if (x == Guid.Empty )
                {
                    if (UserID_Me != Guid.Empty)
                    {
                        Guid OtherParty_GUID = Guid.Empty;
                        if (!string.IsNullOrWhiteSpace(ContactId))
                        {
                            Guid.TryParse(ContactId , out OtherParty_GUID);
                        }

                        string LogCall_Subject = Get_MSDynamics365_LogCall_Subject();
                        x = GetAndCreate_PhoneCall_LogCall_GUID(UserID_Me, OtherParty_EntityType, OtherParty_GUID, PhoneNumber, LogCall_Subject, IsOutbound);

                        return x;
                    }
                    else
                    {
                        Log4Net.WriteLog("Could Not Open LogCall Form: CRM UserID is Empty.", LogApp.LogType.Trace);
                        return Guid.Empty;
                    }

                }
                else
                {
                    Log4Net.WriteLog("Returning Existing Logcall GUID: " + x.ToString(), LogApp.LogType.Error);
                    return x;
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Builds a phonecall activity whose parties depend on direction: outbound puts the user in
        /// "from" and the contact in "to"; inbound reverses them. A missing contact just omits that
        /// party. directioncode true marks the call as outgoing. The new ID is cached for reuse; a
        /// failure clears the cache so the next request tries again.
        /// </summary>
        static Guid GetAndCreate_PhoneCall_LogCall_GUID(Guid UserID, SearchEntityTypes entityName, Guid OtherParty_GUID ,string PhoneNumber, string LogCall_Subject ,bool IsOutbound)
        {  
                
            try
            {
                string enityNameStr = GetEntityTypeString(entityName);

                Entity fromActivityParty = new Entity("activityparty");
                Entity toActivityParty = new Entity("activityparty");
                Entity phonecall = new Entity("phonecall");

                if (IsOutbound)
                {

                    fromActivityParty["partyid"] = new EntityReference("systemuser", UserID);
                    phonecall["from"] = new[] { fromActivityParty };

                    if (OtherParty_GUID != Guid.Empty)
                    {
                        toActivityParty["partyid"] = new EntityReference(enityNameStr, OtherParty_GUID);
                        phonecall["to"] = new[] { toActivityParty };
                    }

                    phonecall["directioncode"] = true;
                }
                else
                {
                    if (OtherParty_GUID != Guid.Empty)
                    {
                        fromActivityParty["partyid"] = new EntityReference(enityNameStr, OtherParty_GUID);
                        phonecall["from"] = new[] { fromActivityParty };
                    }


                    toActivityParty["partyid"] = new EntityReference("systemuser", UserID);
                    phonecall["to"] = new[] { toActivityParty };
                    phonecall["directioncode"] = false;
                }


                phonecall["subject"] = LogCall_Subject;
                phonecall["phonenumber"] = PhoneNumber;

                // Create returns the ID of the new record; an exception here falls to the catch,
                // which logs and returns Guid.Empty.
                Guid phoneCall_LogCallID = _service.Create(phonecall);
                Log4Net.WriteLog("Added New Call log Activity: [OtherParty PhoneNumber = [ " + PhoneNumber + " ]  OtherParty_GUID =  [ " + OtherParty_GUID.ToString()+ " ]  [IsOutbound =" + IsOutbound.ToString() + "]  [ LogCall_Subject = " + LogCall_Subject + " ]", LogApp.LogType.Trace);

                CurrentPhoneCall_LogCall_GUID = phoneCall_LogCallID;
                return phoneCall_LogCallID;

            }         
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                Log4Net.WriteLog("Adding New Call log Activity Failed: [OtherParty PhoneNumber=" + PhoneNumber + "] ", LogApp.LogType.Trace);
                CurrentPhoneCall_LogCall_GUID = Guid.Empty;
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Returns the configured subject, or an empty string when none is set. Every
        /// "[DateTimeKey]" in it is replaced with the local time in the current culture's default
        /// format.
        /// </summary>
        public static string  Get_MSDynamics365_LogCall_Subject()
        {
            string LogCall_Subject_final = "";
            try
            {
                string LogCall_Subject_Config = MSDynamic365_LogCall_Subject_CRM;

                if (!string.IsNullOrWhiteSpace(LogCall_Subject_Config)) //Can Contain Key [DateTimeKey]
                {
                    
                    LogCall_Subject_final = LogCall_Subject_Config;
                    if (LogCall_Subject_final.Contains("[DateTimeKey]"))
                    {
                        string DateTimeString = System.DateTime.Now.ToString();
                        LogCall_Subject_final = LogCall_Subject_final.Replace("[DateTimeKey]", DateTimeString);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return LogCall_Subject_final;

        }


        /// <summary>
        /// Accepts the AppID only if it equals, as exact text, the ID of some appmodule record.
        /// Guid.ToString() gives lowercase hex with hyphens, so the configured value must use that
        /// form. An unknown non-empty AppID also shows a message on the form; an empty one quietly
        /// selects the default interface.
        /// </summary>
        private static bool isValid_AppID(string AppID, IOrganizationService service)
        {
            bool isValid = false;

            try
            {
                string messageToPrint = "";
                if (!string.IsNullOrWhiteSpace(AppID))
                {

                    List<Entity> AppID_list = GetEC_AllApps_WithAllColumns(service).Entities.Where(entity => entity.Id.ToString().Equals(AppID)).ToList();

                    if (AppID_list.Count > 0)
                    {
                        isValid = true;
                        messageToPrint = "AppID [ " + AppID + " ] is valid Dynamics 365 AppID.";
                    }
                    else
                    {
                        messageToPrint = "AppID [ " + AppID + " ] is not a valid Dynamics 365 AppID. AppID not found in all apps of current Dynamics 365 account.";
                        GenericWork.OnMsgShow("AppID [ " + AppID + " ] is invalid. Please provide a valid AppID for Dynamics 365 Unified Interface. Keep the field empty for default Interface.", 10, frm);
                    }
                }
                else
                {
                    messageToPrint = "AppID IsNullOrWhiteSpace, not a valid Dynamics 365 AppID. default Dynamics 365 Interface will be visible in browser.";
                }

                Log4Net.WriteLog(messageToPrint, LogApp.LogType.Trace);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

            return isValid;
        }

        /// <summary>
        /// Retrieves every appmodule record with all columns; the OR filter has no conditions and
        /// matches everything. A failure returns an empty collection, so no AppID matches.
        /// </summary>
        private static EntityCollection GetEC_AllApps_WithAllColumns(IOrganizationService service)
        {
            try
            {
                QueryExpression query = new QueryExpression("appmodule");
                query.ColumnSet = new ColumnSet(true);
                query.Criteria = new FilterExpression(LogicalOperator.Or);

                return service.RetrieveMultiple(query);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                return new EntityCollection();
            }
        }

        /// <summary>
        /// Restarts polling: it resets the interval start, ends any older loop by replacing the
        /// key, then starts a new thread carrying the new tick-count key.
        /// </summary>
        void Start_MSDynamic365Timer()
        {

            try
            {
                Last_ContactsLoad_Time = DateTime.Now;
                Stop_MSDynamic365Timer();

                MSDynamic365Timer_ThreadID = DateTime.Now.Ticks;
                thread_MSDynamic365Timer = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(MSDynamic365Timer_Handler));
                thread_MSDynamic365Timer.Start(MSDynamic365Timer_ThreadID);

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        /// <summary>
        /// Only invalidates the key; the thread is not joined and exits after its current sleep or
        /// load finishes.
        /// </summary>
        void Stop_MSDynamic365Timer()
        {
            try
            {
                MSDynamic365Timer_ThreadID = 0;
            }
            catch (Exception)
            {
                Log4Net.WriteLog(" Exception Ignored", LogApp.LogType.Trace);
            }

        }

        /// <summary>
        /// Wakes every second while its key is current. Interval: 60 × ContactsSyncTimeFromCRM
        /// seconds, e.g. 5 gives 300 s, shortened to 10 s while nothing is merged or the state is
        /// Load_FromWeb. The first pass loads at once. When the integration is disabled it closes
        /// the controller, which also ends this loop.
        /// </summary>
        void MSDynamic365Timer_Handler(object obj)
        {
            try
            {

                Int64 Key = (Int64)obj;
                bool isFirst = true;
                while (Key == MSDynamic365Timer_ThreadID)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);// 1000 = 1second
                        // The key is checked again after sleeping, because a stop or restart
                        // during the sleep must prevent this loop from loading.
                        if (Key == MSDynamic365Timer_ThreadID)
                        {
                            if (isMSDynamic365_Enabled == true)
                            {
                                int ContactsSyncTimeFromCRM = frmMain.ContactsSyncTimeFromCRM;
                                int timeDiffToguardInSeconds = 60 * ContactsSyncTimeFromCRM;
                                if (isMerged == false || ContactsState == DataLoadingState.Load_FromWeb)
                                {
                                    timeDiffToguardInSeconds = 10;
                                }

                                if (DateTime.Now.Subtract(Last_ContactsLoad_Time).TotalSeconds > timeDiffToguardInSeconds || isFirst == true)
                                {
                                    Log4Net.WriteLog("MSDynamic365 Executing to get data from web. ContactsSyncTimeFromCRM: [ " + ContactsSyncTimeFromCRM + " ] Minutes.", LogApp.LogType.Trace);
                                    // Cleared before the load so a failed or empty load leaves the
                                    // timer on its 10-second retry.
                                    isMerged = false;

                                    List<GenericContactUser> contactList = Load_ListOf_MicrosoftDynamics365_Contacts_All();

                                    Last_ContactsLoad_Time = DateTime.Now;
                                }
                                isFirst = false;
                            }
                            else
                            {
                                CloseMSDynamics365Controller(false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

        }

        /// <summary>
        /// Same restart pattern as Start_MSDynamic365Timer, with its own key and a new thread.
        /// </summary>
        void Start_MicrosoftDynamics_Reconnect()
        {

            try
            {
                LastMSDynamics_ReconnectTime = DateTime.Now;
                Stop_MicrosoftDynamics_Reconnect();

                MicrosoftDynamics_ThreadID = DateTime.Now.Ticks;
                thread_MicrosoftDynamics_Reconnect = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(MicrosoftDynamics_Reconnect_Handler));
                thread_MicrosoftDynamics_Reconnect.Start(MicrosoftDynamics_ThreadID);

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
        void Stop_MicrosoftDynamics_Reconnect()
        {
            try
            {
                MicrosoftDynamics_ThreadID = 0;
            }
            catch (Exception)
            {
                Log4Net.WriteLog(" Exception Ignored", LogApp.LogType.Trace);
            }

        }

        /// <summary>
        /// Wakes every 5 seconds and runs only while its start key equals
        /// MicrosoftDynamics_ThreadID; Stop_MicrosoftDynamics_Reconnect or a restart ends it after
        /// the current sleep.
        /// </summary>
        void MicrosoftDynamics_Reconnect_Handler(object obj)
        {
            try
            {

                Int64 Key = (Int64)obj;
                while (Key == MicrosoftDynamics_ThreadID)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(5000);
                        if (Key == MicrosoftDynamics_ThreadID)
                        {

                            if (Connect_MicrosoftDynamics365 == true && IsConnecting == false)
                            {
                                if (MSDynamic365_Contacts_List != null)
                                {
                                    int ContactsCount = MSDynamic365_Contacts_List.Count;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }

        }


    }

}

/*
 * Signs in to Google with OAuth, using the configured client ID and secret, then reads the user's
 * contacts that have phone numbers and the events running right now in every calendar on the
 * user's calendar list. Contact loading is driven by a Windows Forms timer: starting it loads at
 * once and then every 15 minutes, and a load that builds a contact list stops the timer.
 * Authentication, contact paging, conversion and calendar parsing are chained calls that log
 * exceptions and hand back null or an empty list instead of throwing. The loaded list, the loading
 * flag and the timer are static, so every instance shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ElleLix.Office365;
using ElleLix.Office365.Calendar;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Http;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Google.Apis.Util.Store;
using Google.Contacts;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;
using LogApp;

namespace ElleLix.CRMPopups.GSuite
{
    /// <summary>
    /// Only the timer start and tick handlers are instance methods, and they act on static state,
    /// so two instances drive one shared timer and one shared contact list.
    /// </summary>
    public class GSuiteHandler
    {
        // Fields
        public static bool isGSuiteCalendarEnabled = false, isGSuiteEnabled = false, isGSuiteContactsAllowed = false, isContactLoaded_OnGUI = false, isContactLoaded_FromWeb = false;
        /// <summary>
        /// Stays null until the first successful load. Each success swaps in a new list, and a
        /// failure leaves the previous list in place, so readers keep the last good result.
        /// </summary>
        private static List<GenericContactUser> GSuite_ContactsList = null;

        /// <summary>
        /// auth_GSuite reads these on every call, so a change takes effect at the next
        /// authentication.
        /// </summary>
        public static string GSuiteClientID = string.Empty, GSuiteClientSecret = string.Empty;
        /// <summary>
        /// Both scopes are read-only, and both authorization methods request the same set, so one
        /// stored token serves the contact and calendar calls alike.
        /// </summary>
        static string[] scopes = new string[] { "https://www.googleapis.com/auth/contacts.readonly",
                                             CalendarService.Scope.CalendarReadonly };
        static string ApplicationName = "DesktopApp";
        /// <summary>
        /// Set by Load_GSuite_Contacts and reset in its finally block, so a timer tick never starts
        /// a second load while one is under way.
        /// </summary>
        private static bool LoadingContacts = false;


        /// <summary>
        /// Returns the shared list itself rather than a copy, and null before the first load. Since
        /// each load swaps the field rather than editing the list, a caller holding an old
        /// reference keeps the old contents.
        /// </summary>
        public static List<GenericContactUser> GSuite_Contacts_List
        {
            get
            {
                return GSuite_ContactsList;
            }
        }
        /// <summary>
        /// One static timer for all instances. GSuiteData_EndTimer disposes it, and
        /// ReadGSuiteData_StartTimer replaces it.
        /// </summary>
        private static System.Windows.Forms.Timer GSuiteData_timer = null;

       
        
        /// <summary>
        /// Blocks on AuthorizeAsync, which reuses the token saved under the key "user" in the file
        /// data store or else asks the user to consent. Returns null if the token is still expired
        /// after a refresh and a wait, or if any step throws.
        /// </summary>
        private static UserCredential auth_GSuite()
        {
            try
            {
                LogApp.Log4Net.WriteLog("Trying to Auth GSuite.", LogApp.LogType.DefaultLog);
                // Clearing the flag here means a load that fails after authentication, or is still
                // running, reports that no contacts have been loaded.
                isContactLoaded_FromWeb = false;
                
                String clientId = GSuiteClientID; //from Google Developer console
                String clientSecret = GSuiteClientSecret; //from Google Developer console
                 // Using .Result blocks the calling thread. A failure surfaces as an
                 // AggregateException, which the catch below logs before returning null.
                 UserCredential credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                    new ClientSecrets
                    {
                        ClientId = clientId,
                        ClientSecret = clientSecret
                    },
                    scopes,
                    "user",
                    CancellationToken.None,
                    new FileDataStore("test", false)).Result;

                if (credential.Token.IsExpired(SystemClock.Default))
                {
                    LogApp.Log4Net.WriteLog("UserCredential Are Expired.  Trying RefreshTokenAsync", LogApp.LogType.DefaultLog);
                    // The refresh is waited on here, so it has finished before the next expiry check.
                    credential.RefreshTokenAsync(CancellationToken.None).Wait();
                }

                if (credential.Token.IsExpired(SystemClock.Default))
                {
                    LogApp.Log4Net.WriteLog("Sleep 2s for waiting for RefreshTokenAsync", LogApp.LogType.DefaultLog);

                    // This fixed two-second wait runs only when the refresh did not renew the
                    // token, before it is checked for the last time. The wait blocks the calling
                    // thread.
                    Thread.Sleep(2000);
                }

                // Third and final expiry check. A null result here reaches RunContactsRequest or
                // RunCalendarRequest as a null credential.
                if (credential.Token.IsExpired(SystemClock.Default))
                {
                    LogApp.Log4Net.WriteLog("Failed to RefreshTokenAsync", LogApp.LogType.DefaultLog);

                    return null;
                }

                LogApp.Log4Net.WriteLog("GSuite authenticated.", LogApp.LogType.DefaultLog);
                return credential;

            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return null;
            }
        }

        /// <summary>
        /// Get User Credential
        /// </summary>
        private static UserCredential auth_GSuite_2ndAttempt(string clientId, string clientSecret)
        {
            // Differs from auth_GSuite in two ways: it takes the client ID and secret as
            // arguments, and it stores the token under the key "test", so its sign-in is kept
            // apart from the one under "user". It does no expiry check or refresh.
            try
            {
                UserCredential credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                   new ClientSecrets
                   {
                       ClientId = clientId,
                       ClientSecret = clientSecret
                   },
                   scopes,
                   "test",
                   CancellationToken.None,
                   new FileDataStore("test", false)).Result;
                return credential;
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return null;
            }
        }

        /// <summary>
        /// Get GSuite Contacts
        /// </summary>
        static void RunContactsRequest(UserCredential credential)
        {
            // Copies the access and refresh tokens into GData OAuth2 parameters. With a null
            // credential, reading Token throws, the catch logs it, no list is loaded and the timer
            // keeps running.
            try
            {
                OAuth2Parameters parameters = new OAuth2Parameters();
                parameters.AccessToken = credential.Token.AccessToken;
                parameters.RefreshToken = credential.Token.RefreshToken;

                ContactsRequest cr = new ContactsRequest(new RequestSettings("OtherGSUITAPP", parameters));

              
                ExecuteQueryResults(cr);

                
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog("A Google Apps error occurred.", LogApp.LogType.DefaultLog);
                LogApp.Log4Net.WriteLog(e.ToString(), LogApp.LogType.DefaultLog);
              
            }
        }


        /// <summary>
        /// Get GSuite Contacts
        /// </summary>
        static void ExecuteQueryResults(ContactsRequest cr)
        {
            // Pages through the user's default contacts feed, keeps only entries with a phone
            // number, converts them and publishes the result.
            try
            {

              
               
               
                ContactsQuery query = new ContactsQuery(ContactsQuery.CreateContactsUri("default"));
                // GData start indexes count from 1.
                query.StartIndex = 1;
                cr.Settings.AutoPaging = true;
                cr.Settings.PageSize = 25;
                cr.Settings.Maximum = 25;
               
                Feed<Contact> feed = null;
                IEnumerable<Contact> ContactsFiltered = null;
                do
                {
                    feed = cr.Get<Contact>(query);
                    // Advances by the feed's page size. With pages of 25 and TotalResults of 60,
                    // pages are read at 1, 26 and 51, and the loop stops once the index reaches
                    // 76.
                    query.StartIndex = query.StartIndex + feed.PageSize;
                    // Where and Concat are lazy, so no filtering runs until
                    // getListOf_GSuite_Contacts enumerates the chained sequence.
                    var feed_Filteres = feed.Entries.Where(x => x.Phonenumbers.Count > 0);
                    // The first page starts the chain and later pages are appended to it. The
                    // do-while reads at least one page, so the chain is never null afterwards.
                    if (ContactsFiltered == null)
                        ContactsFiltered = feed_Filteres;
                    else
                        ContactsFiltered = ContactsFiltered.Concat(feed_Filteres);

                } while (query.StartIndex < feed.TotalResults);


                  
                var List_of_Contacts = getListOf_GSuite_Contacts(ContactsFiltered);
                // A null list means the conversion threw. The old list and a running timer are
                // then left as they were, so the next tick tries again.
                if (List_of_Contacts != null)
                {
                    isContactLoaded_FromWeb = true;
                    GSuite_ContactsList = new List<GenericContactUser>(List_of_Contacts);
                    // Stopping the timer here makes one successful load final until
                    // ReadGSuiteData_StartTimer is called again.
                    GSuiteData_EndTimer();
                }
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                isContactLoaded_FromWeb = false;
            }
        }

        /// <summary>
        /// Get GSuite Contacts
        /// </summary>
        private static List<GenericContactUser> getListOf_GSuite_Contacts(IEnumerable<Contact> ContactsFiltered)
        {
            // Maps each contact to a GenericContactUser tagged "Google Contact". If any step
            // throws, it returns null, and the entries built so far are discarded.
            try
            {
                List<GenericContactUser> listOf_GSuite_Contacts = new List<GenericContactUser>();

                foreach (Contact item in ContactsFiltered)
                {

                    GenericContactUser user_GSuite = new GenericContactUser();
                    // A contact without a Name is still added, with no names and no phone numbers
                    // set, because the phone loop sits inside this check.
                    if (item.Name != null)
                    {
                        Name GSuite_Name = item.Name;
                        user_GSuite.DisplayName = GSuite_Name.FullName;
                        user_GSuite.FirstName = GSuite_Name.GivenName;
                        user_GSuite.LastName = GSuite_Name.FamilyName;

                        foreach (PhoneNumber GSuite_Phone in item.Phonenumbers)
                        {
                            var phoneNumber = GSuite_Phone.Value;
                            string phoneNumberType = string.Empty;

                            // A non-blank custom label takes priority over the rel value.
                            if (GSuite_Phone.Label != null && GSuite_Phone.Label.Trim() != string.Empty)
                            {
                                phoneNumberType = GSuite_Phone.Label;
                            }
                            else if (GSuite_Phone.Rel != null)
                            {
                                // The rel is matched by suffix: one ending in "mobile" becomes
                                // "Mobile". A rel with any other ending leaves the type as an
                                // empty string.
                                if (GSuite_Phone.Rel.EndsWith("home"))
                                {
                                    phoneNumberType = "Home";
                                }
                                else if (GSuite_Phone.Rel.EndsWith("work"))
                                {
                                    phoneNumberType = "Work";
                                }
                                else if (GSuite_Phone.Rel.EndsWith("other"))
                                {
                                    phoneNumberType = "Other";
                                }
                                else if (GSuite_Phone.Rel.EndsWith("main"))
                                {
                                    phoneNumberType = "Main";
                                }
                                else if (GSuite_Phone.Rel.EndsWith("mobile"))
                                {
                                    phoneNumberType = "Mobile";
                                }
                            }
                            else { phoneNumberType = "Other"; } // Let's add this so even if not specified someting comes up .. the 1-3 digit phone numbers didnt show up otherwise..

                            user_GSuite.setContactNumber(phoneNumber, phoneNumberType);
                        }


                    }
                    user_GSuite.UserType = "Google Contact";
                    listOf_GSuite_Contacts.Add(user_GSuite);
                }

                return listOf_GSuite_Contacts;
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return null;
            }
        }
        /// <summary>
        /// Get GSuite Calender
        /// </summary>
        private static List<CalendarAppointment> RunCalendarRequest(UserCredential credential)
        {
            // Creates a Calendar API service authorized by the credential, lists the user's
            // calendars and collects the events in progress on each. Any exception returns null,
            // which discards appointments already gathered from earlier calendars.
            try
            {
                List<CalendarAppointment> listOf_CalendarAppointments = new List<CalendarAppointment>();
                // Create Google Calendar API service.
                var service = new CalendarService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = credential,
                    ApplicationName = ApplicationName,
                });


              

                var calendarListRequest = service.CalendarList.List().Execute();
                if (calendarListRequest != null)
                {
                    LogApp.Log4Net.WriteLog("Total Calenders Found: " + calendarListRequest.Items.Count, LogApp.LogType.FileLoggingWithPopUp);
                }
                      // find events from all calender.   

                foreach (var calendarListEntry in calendarListRequest.Items)
                {
                    EventsResource.ListRequest request = service.Events.List(calendarListEntry.Id); //from calendarList.items
                    // Per the Calendar API, TimeMin bounds an event's end and TimeMax bounds its
                    // start. This one-second window from now therefore returns events running at
                    // this moment, or starting within that second.
                    request.TimeMin = DateTime.Now;
                    request.TimeMax = DateTime.Now + TimeSpan.FromSeconds(1);
                    request.ShowDeleted = false;
                    // SingleEvents expands recurring events into separate instances, which the API
                    // requires before results can be ordered by start time.
                    request.SingleEvents = true;
                    // No further pages are requested, so at most 10 events are read per calendar.
                    request.MaxResults = 10;
                    request.OrderBy = EventsResource.ListRequest.OrderByEnum.StartTime;

                    // List events.
                    Events events = request.Execute();

                    LogApp.Log4Net.WriteLog("Ongoing events: " + calendarListEntry.Id, LogApp.LogType.FileLoggingWithPopUp);

                    if (events.Items != null && events.Items.Count > 0)
                    {
                        LogApp.Log4Net.WriteLog("Total Ongoing events Found: " + events.Items.Count, LogApp.LogType.FileLoggingWithPopUp);
                        // The calendar ID is treated as an email address and looked up among the
                        // contacts. This pages the contacts feed again for every calendar that has
                        // events.
                        var Contact_OFSpecific = GetContactOFSpecificEmail(credential, calendarListEntry.Id);
                        String Contact_FullName = "";
                        if (Contact_OFSpecific != null)
                        {
                            // A found contact without a Name gives an empty organiser name.
                            Contact_FullName = Contact_OFSpecific.Name != null ? (Contact_OFSpecific.Name.FullName ?? string.Empty) : string.Empty;
                            LogApp.Log4Net.WriteLog("Contact_FullName : [ " + Contact_FullName +" ] Found For Calender List Entry:  Email Address (calendarListEntry.Id) : [ " + calendarListEntry.Id + " ]", LogApp.LogType.FileLoggingWithPopUp);
                        }
                        else
                        {
                            LogApp.Log4Net.WriteLog("No Contact Found For Calender List Entry:  Email Address (calendarListEntry.Id) : [ " + calendarListEntry.Id + " ]", LogApp.LogType.FileLoggingWithPopUp);
                        }
                        // The organiser name is the contact's full name, or empty when no contact
                        // matched. An empty result from parsing is skipped.
                        var USer_GSuite_CalenderEvents = Parse_GSuiteCalendarAppointments(events, Contact_FullName, calendarListEntry);
                        if (USer_GSuite_CalenderEvents != null && USer_GSuite_CalenderEvents.Count > 0)
                            listOf_CalendarAppointments.AddRange(USer_GSuite_CalenderEvents);

                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("No upcoming events found.", LogApp.LogType.FileLoggingWithPopUp);

                    }
                }
                return listOf_CalendarAppointments;
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return null;
            }
        }
        /// <summary>
        /// Get GSuite Calender
        /// </summary>
        private static List<CalendarAppointment> Parse_GSuiteCalendarAppointments(Events events, String Contact_FullName, CalendarListEntry calendarListEntry)
        {
            // The list is created outside the try, so a failure part-way still returns the
            // appointments already parsed.
            List<CalendarAppointment> listOf_CalendarAppointments = new List<CalendarAppointment>();

            try
            {
                if (events.Items != null && events.Items.Count > 0)
                {
                    foreach (var eventItem in events.Items)
                    {
                        // Each event has its own try, so one event that throws is logged and
                        // skipped while the rest are kept.
                        try
                        {
                            CalendarAppointment CalendarAppointment = new CalendarAppointment();

                            // Timed events carry Start.DateTime, and all-day events carry only the
                            // Start.Date string. GetValidDateTime_GSuite picks whichever is set.
                            DateTime StartTime = GetValidDateTime_GSuite(eventItem.Start.DateTime, eventItem.Start.Date);
                            CalendarAppointment.StartTime = StartTime;
                            DateTime EndTimE = GetValidDateTime_GSuite(eventItem.End.DateTime, eventItem.End.Date);
                            CalendarAppointment.EndTime = EndTimE;

                            CalendarAppointment.OrganizerName = Contact_FullName ?? string.Empty;
                            CalendarAppointment.Subject = eventItem.Summary ?? string.Empty;
                            CalendarAppointment.Location = eventItem.Location ?? string.Empty;
                            CalendarAppointment.IsGSuiteCalender = true;
                            // Primary is nullable, so a calendar that does not mark it counts as
                            // not primary.
                            CalendarAppointment.IsPrimaryAccount = calendarListEntry.Primary ?? false;
                            LogApp.Log4Net.WriteLog("Getting Calender [ Calender ID : " + calendarListEntry.Id + " ]  eventItem.Summary [ " + eventItem.Summary +" ] [ Contact_FullName : " + Contact_FullName +" ]", LogApp.LogType.FileLoggingWithPopUp);
                            listOf_CalendarAppointments.Add(CalendarAppointment);
                        }
                        catch (Exception obj)
                        {
                            LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                        }

                    }
                }
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
            }
            return listOf_CalendarAppointments;
        }
        /// <summary>
        /// Get GSuite Calender
        /// </summary>
        private static DateTime GetValidDateTime_GSuite(DateTime? dateTime_Exact, String date_WholeDay)
        {
            // The current time is the fallback, both when neither value is set and when parsing
            // throws.
            DateTime time = DateTime.Now;
            try
            {

                // A timed value is returned as given. When only the whole-day string is set, a
                // value in yyyy-MM-dd form parses to midnight of that day. When both are null, the
                // current time is used.
                time = (dateTime_Exact == null && date_WholeDay != null ? DateTime.ParseExact(date_WholeDay, "yyyy-MM-dd", null) : dateTime_Exact) ?? DateTime.Now;
                return time;
               
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return time;
            }
        }

        /// <summary>
        /// Get Contact of specific Email
        /// </summary>
        private static Contact GetContactOFSpecificEmail(UserCredential credential, String CalenderMailID)
        {
            // Pages the contacts feed the same way as ExecuteQueryResults, but stops at the first
            // page holding a match and returns that page's first match. It returns null when
            // nothing matches or any call throws.
            try
            {
                OAuth2Parameters parameters = new OAuth2Parameters();
                parameters.AccessToken = credential.Token.AccessToken;
                parameters.RefreshToken = credential.Token.RefreshToken;

                ContactsRequest cr = new ContactsRequest(new RequestSettings("OtherGSUITAPP", parameters));


                ContactsQuery query = new ContactsQuery(ContactsQuery.CreateContactsUri("default"));
                query.StartIndex = 1;
                cr.Settings.AutoPaging = true;
                cr.Settings.PageSize = 25;
                cr.Settings.Maximum = 25;

                Feed<Contact> feed = null;
                do
                {

                    feed = cr.Get<Contact>(query);
                    query.StartIndex = query.StartIndex + feed.PageSize;
                  
                    // A match is a case-sensitive substring test, so an address that holds the ID
                    // with different letter case does not match.
                    var feed_Filteres = feed.Entries.Where(
                        x => x.Emails.Any(y => y.Address.Contains(CalenderMailID))
                        );

                    
                    if (feed_Filteres != null && feed_Filteres.ToList().Count >0)
                    {
                        Contact getting_Contact = feed_Filteres.ToList()[0];
                        LogApp.Log4Net.WriteLog("", LogApp.LogType.FileLoggingWithPopUp);

                        return getting_Contact;
                    }

                } while (query.StartIndex < feed.TotalResults);

                return null;

            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog("A Google Apps error occurred.", LogApp.LogType.DefaultLog);
                LogApp.Log4Net.WriteLog(e.ToString(), LogApp.LogType.DefaultLog);

                return null;
            }
        }

        /// <summary>
        /// Load GSuite Contact
        /// </summary>
        private static void Load_GSuite_Contacts()
        {
            // The flag is reset in finally, so a load that throws still lets later ticks run.
            try
            {
               
                LoadingContacts = true;
                var auth = auth_GSuite();
                RunContactsRequest(auth);
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogApp.LogType.DefaultLog);
            }
            finally
            {
                LoadingContacts = false;
            }
          

        }
        /// <summary>
        /// Load GSuite calender
        /// </summary>
        public static List<CalendarAppointment> Load_GSuite_Calenders()
        {
            // Authenticates on every call, reusing the stored token, and returns null on failure.
            // The contact timer never triggers this.
            try
            {
                var credential_Gsuite = auth_GSuite();
                return RunCalendarRequest(credential_Gsuite);
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return null;
            }
        }


        /// <summary>
        /// Start GSuite Emaila nd Contact data Refreshing service 
        /// </summary>
        public void ReadGSuiteData_StartTimer()
        {
            // Ending any existing timer first keeps a single live timer.
            try
            {
                GSuiteData_EndTimer();

                GSuiteData_timer = new System.Windows.Forms.Timer();
                GSuiteData_timer.Interval = 900000; // 900000 = 15 mins
                GSuiteData_timer.Tick += GSuiteData_tmr_Tick;
                GSuiteData_timer.Enabled = true;


                // Loads at once rather than waiting 15 minutes. If this first load succeeds,
                // ExecuteQueryResults stops the timer that was just created.
                GSuiteData_tmr_Tick(null, null);
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return;
            }


        }

        private void GSuiteData_tmr_Tick(object sender, EventArgs e)
        {
            try
            {
                // A tick that arrives while a load is running does nothing. The next load waits
                // for a later tick.
                if (!LoadingContacts)
                    Load_GSuite_Contacts();
            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);
                return;

            }


        }
        /// <summary>
        /// End GSuite Emaila nd Contact data Refreshing service 
        /// </summary>
        private static void GSuiteData_EndTimer()
        {
            // Acts only on a timer that exists and is enabled. A disposed timer reports Enabled as
            // false, so repeat calls do nothing until a new timer is created.
            try
            {
                if (GSuiteData_timer != null && GSuiteData_timer.Enabled)
                {
                    GSuiteData_timer.Stop();
                    GSuiteData_timer.Enabled = false;
                    GSuiteData_timer.Dispose();

                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.DefaultLog);
            }

        }
        /// <summary>
        /// Returns true only when o365Calendar is exactly "alarm" and the trimmed
        /// o365CalendarDetail ends with ",GSuit Calendar", spelled and cased as written. A missing
        /// column makes the DataRow indexer throw, which is logged and gives false.
        /// </summary>
        public static bool IsGSuiteCalenderVisible(DataRow dataRow)
        {
            bool show_col = false;
            try
            {
                if ((dataRow["o365Calendar"].ToString() == "alarm" && dataRow["o365CalendarDetail"].ToString().Trim().EndsWith(",GSuit Calendar")))
                {
                    show_col = true;

                }

            }
            catch (Exception obj)
            {
                LogApp.Log4Net.WriteLog(obj.ToString(), LogApp.LogType.DefaultLog);

            }
            return show_col;
        }
    }

  



}

/*
 * Runs the Office 365 (Microsoft Graph) link for the main form. A login resets the cached data and
 * starts a background polling thread. On its own interval, that thread refreshes the token, Teams
 * presence, calendar events and users/contacts. Users and contacts are parsed into
 * GenericContactUser lists, cached in static fields, and merged into the form's directory under
 * the "MS Office 365" source; presence changes go to the form's presence handler. Calendar events
 * from each calendar owner become CalendarAppointment items, keeping at most one per organizer or
 * attendee name per load. The form, connection handler, caches and config flags are static and
 * shared by every instance, so the constructor must run before the static getters, and
 * LoadConfigurations_Office365 supplies the flags the timer reads.
 */
using ElleLix.AdditionalClasses;
using ElleLix.CRMPopups.Office365_GraphAPI.GraphResponces;
using ElleLix.Office365;
using ElleLix.Office365.Calendar;
using LogApp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;

namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    public class Office365Controller
    {
        /// <summary>
        /// Signature used to re-enter LoginOffice365 on the form's UI thread through Invoke; it
        /// must match LoginOffice365's parameters in order and type.
        /// </summary>
        private delegate void dLoginOffice365(string _ClID, bool _isResetAccount, bool _isO365Enabled, System.Windows.Forms.Form _HandleFm);

        /// <summary>
        /// Static, so each new controller overwrites the form that every instance and the
        /// background thread use.
        /// </summary>
        public static frmMain frm;
        /// <summary>
        /// Replaced by every constructor call; until one runs, the static getters hit a null
        /// handler, and their catch blocks log the error and return empty results.
        /// </summary>
        public static Office365ConnectionHandler connectionHandler;

        /// <summary>
        /// The three caches are swapped for new lists rather than edited in place; readers lock
        /// whichever list object is current at that moment and hand out copies.
        /// </summary>
        static List<GenericContactUser> Users_Current = new List<GenericContactUser>();
        static List<GenericContactUser> Contacts_Current = new List<GenericContactUser>();
        static List<CalendarAppointment> CalenderEvents_Current = new List<CalendarAppointment>();

        public static string Office365_ClientID = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// Gates contact merging and the timer loop; when it is false, the next timer tick closes
        /// the controller.
        /// </summary>
        public static bool isOffice365Enabled = false;
        public static bool isMSTeamsPresenceEnabled = false;

        /// <summary>
        /// Mailbox addresses whose calendar views are queried; reused between loads unless a reload
        /// is asked for or the list is empty.
        /// </summary>
        ArrayList Calender_Owners = new ArrayList();
        /// <summary>
        /// Organizer/attendee names that already produced an appointment in the current calendar
        /// load; reset at the start of each load, so the dedup spans all owners within one load.
        /// </summary>
        ArrayList Calender_Added_Users = new ArrayList();

        /// <summary>
        /// Not reset by Start_Office365Timer, so the first token check runs once more than 60 s
        /// have passed since this instance was created.
        /// </summary>
        private DateTime Last_TokenCheck_Time = DateTime.Now;
        private DateTime Last_ContactsLoad_Time = DateTime.Now;
        private DateTime Last_PresencsLoad_Time = DateTime.Now;
        private DateTime Last_CalenderEventLoad_Time = DateTime.Now;

        /// <summary>
        /// Advanced whenever a Graph call returns at least one value (users, contacts or
        /// presences).
        /// </summary>
        public static DateTime Last_DataAccess_Time = DateTime.Now;

        /// <summary>
        /// False makes the timer retry the contact load every 10 s instead of every 600 s; it turns
        /// true only after a non-empty merge into the directory.
        /// </summary>
        private bool isMerged = false;
        /// <summary>
        /// Written by the presence parser and read right after it, so the grid is repainted only
        /// when some status actually changed.
        /// </summary>
        private bool isPresenceChanged = false;

        /// <summary>
        /// The shown code moves this through Loading_FromWeb, then Loaded_FromWeb, then
        /// Updated_ToGUI once a merge succeeds; Load_FromWeb also selects the 10 s retry interval.
        /// </summary>
        public static DataLoadingState ContactsState = DataLoadingState.Load_FromWeb;

        /// <summary>
        /// Thread handle; stopping is done only through the ID token below, not through this
        /// handle.
        /// </summary>
        System.Threading.Thread thread_Office365Timer;
        /// <summary>
        /// Stop token: the polling loop runs only while the value it was started with still equals
        /// this field; zeroing it or starting a new thread makes the old loop exit on its next
        /// check.
        /// </summary>
        static long Office365Timer_ThreadID = 0;

        #region Init

        /// <summary>
        /// Stores the form and creates a fresh connection handler; both land in static fields
        /// shared by every instance.
        /// </summary>
        public Office365Controller(frmMain _frm)
        {
            try
            {
                frm = _frm;
                connectionHandler = new Office365ConnectionHandler();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogType.ERROR);
            }
        }

        /// <summary>
        /// Reads the settings in order; a missing key (null Trim) or a non-boolean value throws,
        /// the exception is logged, and every setting after the failing one keeps its previous
        /// value. For example, if "SFBContact" is missing, isOffice365Calendar is updated, but
        /// isSFBContact, isOffice365Contact, isOutlookContact and CalendarLoadInterval are not.
        /// </summary>
        public static void LoadConfigurations_Office365()
        {
            try
            {
                Office365_ClientID = ConfigurationManager.AppSettings["Office365_ClientID"].Trim();
                isOffice365Enabled = Convert.ToBoolean(ConfigurationManager.AppSettings["isOffice365Enabled"].Trim());
                isMSTeamsPresenceEnabled = Convert.ToBoolean(ConfigurationManager.AppSettings["isMSTeamsPresenceEnabled"].Trim());

                frmMain.isOffice365Calendar = Convert.ToBoolean(ConfigurationManager.AppSettings["Office365Calendar"].Trim());
                frmMain.isSFBContact = Convert.ToBoolean(ConfigurationManager.AppSettings["SFBContact"].Trim());
                frmMain.isOffice365Contact = Convert.ToBoolean(ConfigurationManager.AppSettings["Office365Contact"].Trim());
                frmMain.isOutlookContact = Convert.ToBoolean(ConfigurationManager.AppSettings["OutlookContact"].Trim());
                // Taken as minutes; the timer multiplies it by 60 to get seconds.
                frmMain.CalendarLoadInterval = int.Parse(ConfigurationManager.AppSettings["Office365CalendarInterval"].Trim());
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogType.ERROR);
            }
        }

        /// <summary>
        /// Assigns new empty lists instead of clearing the old ones, so copies already returned to
        /// callers stay intact.
        /// </summary>
        public void Reset_CurrentData()
        {
            try
            {
                Users_Current = new List<GenericContactUser>();
                Contacts_Current = new List<GenericContactUser>();
                CalenderEvents_Current = new List<CalendarAppointment>();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogType.ERROR);
            }
        }


        #endregion Init

        #region Main_Methods

        /// <summary>
        /// Does anything only when enabled, given a non-blank client ID, and not already connected;
        /// in that case it clears the caches, logs in through the handler with the given form, and
        /// starts the polling thread. An already connected state leaves the running timer
        /// untouched.
        /// </summary>
        public void LoginOffice365(string _ClientID, bool isResetAccount, bool isO365Enabled, System.Windows.Forms.Form HandleFm)
        {
            try
            {
                if (frm.InvokeRequired)
                {
                    // Invoke blocks until the same call finishes on the UI thread; the return
                    // stops the off-thread call from running the body a second time.
                    frm.Invoke(new dLoginOffice365(LoginOffice365), new object[] { _ClientID, isResetAccount, isO365Enabled, HandleFm });
                    return;
                }
                if (isO365Enabled && !string.IsNullOrWhiteSpace(_ClientID))
                {
                    Log4Net.WriteLog("Trying to connect office 365: isO365Enabled [ " + isO365Enabled + " ] ClientID [ " + _ClientID + " ]", LogType.ERROR);

                    if (connectionHandler.ConnectionState != ConnectionState_Office365.Connected)
                    {
                        Reset_CurrentData();

                        connectionHandler.LoginOffice365(_ClientID, isResetAccount, HandleFm);
                       
                        Start_Office365Timer();
                    }                    
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogType.ERROR);
            }
        }

        /// <summary>
        /// Also called from the polling thread when Office 365 is disabled; zeroing the token there
        /// makes that same loop end after the current tick.
        /// </summary>
        public void CloseOffice365Controller(bool isLogoutOffice365)
        {
            try
            {                
                Stop_Office365Timer();
                if (isLogoutOffice365)
                {
                    connectionHandler.LogoutOffice365();
                }
                
                // Uses the same source label as the merge call, so only contacts merged from here
                // are removed.
                ContactsMerger.Remove_MergedContacts("MS Office 365");

                frm.Presence_GuiHandler.Show_colTeamsStatus(false);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogType.ERROR);
            }
        }

        /// <summary>
        /// Falls back to Disconnected when reading the handler's state throws, for example before
        /// any constructor has run.
        /// </summary>
        public ConnectionState_Office365 GetConnectionState()
        {
            ConnectionState_Office365 status = ConnectionState_Office365.Disconnected;
            try
            {
                status = connectionHandler.ConnectionState;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.Message, LogType.ERROR);
            }
            return status;
        }

        /// <summary>
        /// Skips the merge when either flag is off or the list is null or empty; ContactsState then
        /// stays Loaded_FromWeb and isMerged stays false, so the timer keeps the 10 s retry
        /// interval.
        /// </summary>
        private void MergeContatsToDir(List<GenericContactUser> userList)
        {
            try
            {
                if (isOffice365Enabled && frmMain.isOffice365Contact)
                {
                    if (userList != null && userList.Count > 0)
                    {
                        frm.MergeContatsToDir(userList, "MS Office 365");

                        ContactsState = DataLoadingState.Updated_ToGUI;
                        isMerged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Returns a new list combining the cached users and contacts while connected; otherwise it
        /// logs and returns an empty list, without touching Graph.
        /// </summary>
        public static List<GenericContactUser> getListOfOffice365Contacts()
        {
            List<GenericContactUser> Users = new List<GenericContactUser>();
            try
            {
                if (connectionHandler.ConnectionState == ConnectionState_Office365.Connected)
                {
                    lock (Users_Current)
                    {
                        Users = Get_ListOf_Office365_Contacts_All();
                    }
                }
                else
                {
                    Log4Net.WriteLog("Office 365 not connected or invalid token.", LogType.ERROR);
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }


            return Users;
        }

        /// <summary>
        /// Adds users first and then contacts; AddRange copies the elements into the new list, so
        /// the caller can change the result without changing the caches.
        /// </summary>
        static List<GenericContactUser> Get_ListOf_Office365_Contacts_All()
        {
            List<GenericContactUser> AllUsers = null;
            try
            {
                Log4Net.WriteLog("Getting Office365 Contacts All Data.", LogType.DEBUG);
                AllUsers = new List<GenericContactUser>();

                List<GenericContactUser> _current_Users_Copy = new List<GenericContactUser>();

                if (Users_Current != null && Users_Current.Count > 0)
                {
                    _current_Users_Copy = Users_Current;
                    AllUsers.AddRange(_current_Users_Copy);
                }


                if (Contacts_Current != null && Contacts_Current.Count > 0)
                {
                    _current_Users_Copy = Contacts_Current;
                    AllUsers.AddRange(_current_Users_Copy);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

            return AllUsers;
        }

        /// <summary>
        /// Fetches users, then contacts, from Graph. Each part is parsed into a new cache list, and
        /// the combined list is merged into the directory. If either call returns null, its parser
        /// logs the error and yields an empty list, so that cache becomes empty but the load
        /// carries on. An exception escaping before the state is set to Loaded_FromWeb leaves it at
        /// Loading_FromWeb, and the merge does not run.
        /// </summary>
        List<GenericContactUser> Load_ListOf_Office365_Contacts_All()
        {
            List<GenericContactUser> AllUsers = null;
            try
            {
                Log4Net.WriteLog("Loading Office365 Contacts/Users.", LogType.DEBUG);

                ContactsState = DataLoadingState.Loading_FromWeb;

                AllUsers = new List<GenericContactUser>();


                List<GenericContactUser> _current_Users_Copy = new List<GenericContactUser>();


                //1.Get Users
                Responce_Users resUsers = connectionHandler.GetUsers();
                // The response is parsed before its null check; a null response makes the parser
                // throw inside its own try and return an empty list.
                List<GenericContactUser> Users_Users = Parse_Office365_Contacts(resUsers);
                if (resUsers != null && resUsers.Value != null && resUsers.Value.Length > 0)
                {
                    Last_DataAccess_Time = DateTime.Now;
                }

                _current_Users_Copy = Users_Users;
                // Locks the list readers may currently hold, then points the field at a fresh
                // copy; readers that took the old reference keep a consistent list.
                lock (Users_Current)
                {
                    Users_Current = new List<GenericContactUser>(Users_Users);
                }
                AllUsers.AddRange(_current_Users_Copy);



                //2. Get Contacts
                Responce_Contacts resContacts = connectionHandler.GetContacts();
                if (resContacts != null && resContacts.Value != null && resContacts.Value.Length > 0)
                {
                    Last_DataAccess_Time = DateTime.Now;
                }
                
                List<GenericContactUser> Users_Contacts = Parse_Office365_Contacts(resContacts);

                _current_Users_Copy = Users_Contacts;
                lock (Contacts_Current)
                {
                    Contacts_Current = new List<GenericContactUser>(Users_Contacts);
                }
                AllUsers.AddRange(_current_Users_Copy);


                Log4Net.WriteLog("Completed Loading Office365 Contacts/Users.", LogType.DEBUG);

                ContactsState = DataLoadingState.Loaded_FromWeb;
                MergeContatsToDir(AllUsers);

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return AllUsers;
        }

        /// <summary>
        /// Maps each Graph user to a GenericContactUser: the mobile number first, then each
        /// non-blank business phone, each with its label. A user with a mobile number and business
        /// phones ["", "123"] ends up with two numbers, "Mobile Phone" and one "Business Phone". A
        /// null BusinessPhones array throws into the outer catch, which returns the users already
        /// added and drops the rest.
        /// </summary>
        List<GenericContactUser> Parse_Office365_Contacts(Responce_Users _users)
        {
            List<GenericContactUser> Users = new List<GenericContactUser>();
            try
            {
                // A null response or a null Value array throws here, and the method returns an
                // empty list.
                if (_users.Value.Length > 0)
                {
                    string _allUsers_csv = string.Empty;

                    foreach (Value_Users _user in _users.Value)
                    {
                        string _id = string.Empty;
                        string _displayName = string.Empty;
                        string _surname = string.Empty;
                        string _givenName = string.Empty;
                        string _email = string.Empty;

                        _id = _user.Id.ToString();
                        _displayName = _user.DisplayName;
                        _surname = _user.Surname;
                        _givenName = _user.GivenName;

                        string _number = string.Empty;
                        GenericContactUser genericUser = new GenericContactUser();
                        genericUser.ContactID = _id;
                        genericUser.DisplayName = _displayName;
                        genericUser.FirstName = _surname;
                        genericUser.LastName = _givenName;

                        //Mobile Phone
                        if (!string.IsNullOrWhiteSpace(_user.MobilePhone))
                        {
                            _number = _user.MobilePhone;
                            genericUser.setContactNumber(_number, "Mobile Phone");
                        }

                        //Business Phone
                        foreach (string _busPhone in _user.BusinessPhones)
                        {
                            if (!string.IsNullOrWhiteSpace(_busPhone))
                            {
                                _number = _busPhone;
                                genericUser.setContactNumber(_number, "Business Phone");
                            }
                        }
                        // The type label tells directory users from personal contacts, which get
                        // "Contact Office365".
                        genericUser.UserType = "User Office365";
                        Users.Add(genericUser);
                    }
                }

                Log4Net.WriteLog("Total Office365 Contacts(Users as Contacts) Parsed: [ " + Users.Count + " ]", LogType.DEBUG);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return Users;
        }

        /// <summary>
        /// Same mapping for personal contacts, except that home phones are also read and both phone
        /// arrays are null-checked, so a contact missing them is kept. Numbers are added in the
        /// order mobile, home, business.
        /// </summary>
        List<GenericContactUser> Parse_Office365_Contacts(Responce_Contacts _contacts)
        {
            List<GenericContactUser> Users = new List<GenericContactUser>();
            try
            {
                if (_contacts.Value.Length > 0)
                {
                    string _allUsers_csv = string.Empty;

                    foreach (Value_Contacts _contact in _contacts.Value)
                    {
                        string _id = string.Empty;
                        string _displayName = string.Empty;
                        string _surname = string.Empty;
                        string _givenName = string.Empty;
                        string _email = string.Empty;

                        _id = _contact.Id.ToString();
                        _displayName = _contact.DisplayName;
                        _surname = _contact.Surname;
                        _givenName = _contact.GivenName;

                        string _number = string.Empty;
                        GenericContactUser genericUser = new GenericContactUser();
                        genericUser.ContactID = _id;
                        genericUser.DisplayName = _displayName;
                        genericUser.FirstName = _surname;
                        genericUser.LastName = _givenName;

                        //Mobile Phone
                        if (!string.IsNullOrWhiteSpace(_contact.MobilePhone))
                        {
                            _number = _contact.MobilePhone;
                            genericUser.setContactNumber(_number, "Mobile Phone");
                        }

                        //Home Phones
                        if (_contact.HomePhones != null && _contact.HomePhones.Length > 0)
                        {
                            foreach (string _busPhone in _contact.HomePhones)
                            {
                                if (!string.IsNullOrWhiteSpace(_busPhone))
                                {
                                    _number = _busPhone;
                                    genericUser.setContactNumber(_number, "Home Phone");
                                }
                            }
                        }

                        //Business Phones
                        if (_contact.BusinessPhones != null && _contact.BusinessPhones.Length > 0)
                        {
                            foreach (string _busPhone in _contact.BusinessPhones)
                            {
                                if (!string.IsNullOrWhiteSpace(_busPhone))
                                {
                                    _number = _busPhone;
                                    genericUser.setContactNumber(_number, "Business Phone");
                                }
                            }
                        }

                        genericUser.UserType = "Contact Office365";
                        Users.Add(genericUser);
                    }
                }

                Log4Net.WriteLog("Total Office365 Contacts Parsed: [ " + Users.Count + " ]", LogType.DEBUG);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return Users;
        }


        #endregion Main_Methods

        #region MSTeams Presence

        /// <summary>
        /// Refreshes statuses for the cached users and pushes them to the grid only when at least
        /// one changed, showing or hiding the Teams column to match the setting.
        /// </summary>
        void Set_Office365_MSTeamsPresence()
        {
            try
            {
                List<GenericContactUser> Users = Get_Office365_MSTeamsPresence(Users_Current);
                if (isPresenceChanged)
                {
                    frm.Presence_GuiHandler.Set_TeamsStatus_All_Rows(Users);
                    frm.Presence_GuiHandler.Show_colTeamsStatus(isMSTeamsPresenceEnabled);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Works on a copy of the given users. If the copy is empty, it fetches and parses users
        /// from Graph and stores them as Users_Current, so later ticks reuse them. It then asks
        /// Graph for the presences of all their IDs as one string built by the helper and applies
        /// them.
        /// </summary>
        List<GenericContactUser> Get_Office365_MSTeamsPresence(List<GenericContactUser> _Current_Users)
        {
            List<GenericContactUser> Users = null;
            try
            {
                Log4Net.WriteLog("Getting Office365 MSTeamsPresence.", LogType.DEBUG);


                Users = new List<GenericContactUser>();
                List<GenericContactUser> _chekcing_users = new List<GenericContactUser>();

                if (_chekcing_users != null)
                {
                    _chekcing_users = new List<GenericContactUser>(_Current_Users);
                }

                if (_chekcing_users.Count < 1)
                {
                    Responce_Users resUsers = connectionHandler.GetUsers();
                    List<GenericContactUser> Users_Users = Parse_Office365_Contacts(resUsers);
                    // Assigned without taking the Users_Current lock that the other writers and
                    // readers use.
                    Users_Current = new List<GenericContactUser>(Users_Users);

                    _chekcing_users = new List<GenericContactUser>(Users_Users);
                }

                if (_chekcing_users.Count > 0)
                {
                    string ids = Office365HelperCode.GetAllUsersID(_chekcing_users);
                    Responce_Presence resPresences = connectionHandler.GetPresences(ids);
                    if (resPresences != null && resPresences.Value != null && resPresences.Value.Length > 0)
                    {
                        Last_DataAccess_Time = DateTime.Now;
                    }

                    // The returned list holds the same user entries as the cache, with statuses
                    // updated by the parser below.
                    List<GenericContactUser> Users_Presence_Users = Parse_Office365_Contacts(_chekcing_users, resPresences);
                    Users.AddRange(Users_Presence_Users);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return Users;
        }

        /// <summary>
        /// Resets isPresenceChanged, then, for each user, finds the presence whose Id equals the
        /// user's ContactID. A different Availability is written into UserStatus and sets the flag;
        /// an equal one, or no match, leaves the user unchanged. Every user is added to the result
        /// either way, so a user whose status goes from "Away" to "Available" is counted the same
        /// as one that stays "Away", but only the first sets the flag. A null presence response
        /// throws on the first user, and the catch returns the users added so far.
        /// </summary>
        List<GenericContactUser> Parse_Office365_Contacts(List<GenericContactUser> _users, Responce_Presence _presences)
        {
            List<GenericContactUser> Users = new List<GenericContactUser>();
            try
            {
                isPresenceChanged = false;
                foreach (GenericContactUser _user in _users)
                {
                    GenericContactUser user = _user;
                    foreach (Value_Presence _presence in _presences.Value)
                    {
                        if (_presence.Id == _user.ContactID)
                        {
                            if (user.UserStatus == _presence.Availability)
                            {
                                break;
                            }

                            user.UserStatus = _presence.Availability;
                            isPresenceChanged = true;
                            break;
                        }
                    }
                    Users.Add(user);
                }

                Log4Net.WriteLog("MSTeamsPresence Total users presence Parsed: [ " + Users.Count + " ]", LogType.DEBUG);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return Users;
        }


        #endregion MSTeams Presence

        #region Calendar_Events

        /// <summary>
        /// While connected, returns a copy of the cached events taken under the cache lock;
        /// otherwise it logs and returns an empty list.
        /// </summary>
        public static List<CalendarAppointment> get_ListOf_Office365_CalenderEvents()
        {
            List<CalendarAppointment> CalenderEvents = new List<CalendarAppointment>();
            try
            {
                if (connectionHandler.ConnectionState == ConnectionState_Office365.Connected)
                {
                    lock (CalenderEvents_Current)
                    {
                        CalenderEvents = new List<CalendarAppointment>(CalenderEvents_Current);
                    }
                }
                else
                {
                    Log4Net.WriteLog("Office 365 not connected or invalid token.", LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return CalenderEvents;
        }

        /// <summary>
        /// Clears the per-load name set and re-reads the calendar owners when asked or when none
        /// are known. It then fetches each owner's calendar view and collects the parsed
        /// appointments. The timer always passes true, so owners are re-read on every calendar
        /// interval.
        /// </summary>
        List<CalendarAppointment> Load_ListOf_Office365_CalenderEvents_All(bool isReloadMyCalendars)
        {
            List<CalendarAppointment> AllEvents = null;
            try
            {
                Log4Net.WriteLog("Getting Office365 Calender Events All Data.", LogType.DEBUG);

                Calender_Added_Users = new ArrayList();
                AllEvents = new List<CalendarAppointment>();

                if (isReloadMyCalendars || Calender_Owners.Count < 1)
                {
                    Responce_MyCalenders resCalender = connectionHandler.GetMyCalendars();
                    Calender_Owners = Office365HelperCode.Get_All_Calender_OwnerAddress(resCalender);
                }

                foreach (string _owner in Calender_Owners)
                {
                    Responce_CalenderEvents resCalenderEvents = connectionHandler.GetCalendarView_Events(_owner);
                    // The account's own username is compared with each organizer/attendee address
                    // to mark primary-account entries.
                    List<CalendarAppointment> CalenderEvents = Parse_Office365CalendarAppointments_ALL(connectionHandler.MyAccountUsername, resCalenderEvents);
                    if (CalenderEvents.Count > 0)
                    {
                        AllEvents.AddRange(CalenderEvents);
                    }
                }

                // The cache is replaced even when the load found nothing, so an empty result
                // clears the events shown to callers.
                lock (CalenderEvents_Current)
                {
                    CalenderEvents_Current = new List<CalendarAppointment>();
                    if (AllEvents != null && AllEvents.Count > 0)
                    {
                        CalenderEvents_Current = new List<CalendarAppointment>(AllEvents);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return AllEvents;
        }

        /// <summary>
        /// Tries to add each event's organizer and then each attendee. The per-event try means an
        /// event with a null Attendees list still keeps its organizer entry and only skips its
        /// attendees, while other events go on being parsed.
        /// </summary>
        List<CalendarAppointment> Parse_Office365CalendarAppointments_ALL(string me, Responce_CalenderEvents calenderEvents)
        {
            List<CalendarAppointment> CalendarList = new List<CalendarAppointment>();

            try
            {
                if (calenderEvents.Value != null && calenderEvents.Value.Length > 0)
                {
                    foreach (Value_CalenderEvents eventItem in calenderEvents.Value)
                    {
                        try
                        {
                            AddTo_CalendarList_IfNew(me, eventItem, eventItem.Organizer.EmailAddress, CalendarList);

                            foreach (Attendee attendee in eventItem.Attendees)
                            {
                                AddTo_CalendarList_IfNew(me, eventItem, attendee.EmailAddress, CalendarList);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return CalendarList;
        }

        /// <summary>
        /// Adds an appointment for this person only if the name has not produced one earlier in the
        /// same load. If "A" organizes a 9:00 event and attends an 11:00 event, only whichever
        /// comes first in owner and response order is kept. The name is recorded only after the
        /// item is fully built, so an event that throws (for example, a null Location) leaves that
        /// name free for a later event.
        /// </summary>
        void AddTo_CalendarList_IfNew(string MyEmail, Value_CalenderEvents eventItem, EmailAddress emailAddress, List<CalendarAppointment> calendarList)
        {
            try
            {
                if (!Calender_Added_Users.Contains(emailAddress.Name))
                {
                    CalendarAppointment calendarItem = new CalendarAppointment();

                    calendarItem.StartTime = Office365HelperCode.Get_DateTime_From_DateTimeOffset(eventItem.Start.DateTime);
                    calendarItem.EndTime = Office365HelperCode.Get_DateTime_From_DateTimeOffset(eventItem.End.DateTime);
                    calendarItem.OrganizerName = emailAddress.Name;
                    calendarItem.Subject = eventItem.Subject;
                    calendarItem.Location = eventItem.Location.DisplayName;
                    calendarItem.IsPrimaryAccount = false;

                    // Exact, case-sensitive string comparison with the account username.
                    if (emailAddress.Address == MyEmail)
                    {
                        calendarItem.IsPrimaryAccount = true;
                    }

                    Log4Net.WriteLog("Office365 Calender: Event Added  [ Contact_FullName : " + emailAddress.Name + " ] [ eventItem.Subject [ " + eventItem.Subject + " ] [ Calender Event ICalUId : " + eventItem.ICalUId + " ]  ", LogType.DEBUG);
                    Calender_Added_Users.Add(emailAddress.Name);
                    calendarList.Add(calendarItem);
                }
                else
                {
                    Log4Net.WriteLog("Office365 Calender: Name : [ " + emailAddress.Name + " ] already have a event so this Event is Not Added. Office365 Calender Event [ Contact_FullName : " + emailAddress.Name + " ] [ eventItem.Subject [ " + eventItem.Subject + " ] [ Calender Event ICalUId : " + eventItem.ICalUId + " ]  ", LogType.DEBUG);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

        }


        #endregion Calendar_Evenets

        #region FUNCTION_AND_PROCEDURES

        /// <summary>
        /// Resets the load timestamps, invalidates any running loop, and starts a new thread
        /// carrying a fresh token. The first pass still loads everything at once because of the
        /// loop's first flag.
        /// </summary>
        public void Start_Office365Timer()
        {
            try
            {
                Last_ContactsLoad_Time = DateTime.Now;
                Last_PresencsLoad_Time = DateTime.Now;
                Last_CalenderEventLoad_Time = DateTime.Now;

                Stop_Office365Timer();
                // Tick counts are non-zero, so a freshly started loop never matches the stopped
                // value 0.
                Office365Timer_ThreadID = DateTime.Now.Ticks;
                thread_Office365Timer = new System.Threading.Thread(Office365Timer_Handler);
                thread_Office365Timer.Start(Office365Timer_ThreadID);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

        }

        /// <summary>
        /// Does not wait for the thread; the loop notices the change after its current sleep or
        /// tick and exits.
        /// </summary>
        void Stop_Office365Timer()
        {
            try
            {
                Office365Timer_ThreadID = 0;
            }
            catch (Exception)
            {
                Log4Net.WriteLog(" Exception Ignored", LogType.DEBUG);
            }
        }

        /// <summary>
        /// Wakes once a second. While enabled, it checks the token after more than 60 s, presence
        /// after more than 4 s, calendar events every CalendarLoadInterval minutes, and contacts
        /// every 600 s, or every 10 s until a merge succeeds. The first pass runs presence,
        /// calendar and contacts at once. When Office 365 is disabled it closes the controller,
        /// which zeroes the token and ends the loop.
        /// </summary>
        void Office365Timer_Handler(object obj)
        {
            try
            {
                long OldThreadID = (long)obj;
                bool first = true;
                while (OldThreadID == Office365Timer_ThreadID)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);

                        // Rechecked after the sleep so a stop during the sleep takes effect
                        // without running another round of Graph calls.
                        if (OldThreadID == Office365Timer_ThreadID)
                        {
                            if (isOffice365Enabled)
                            {
                                //1. Refresh Connections
                                if (DateTime.Now.Subtract(Last_TokenCheck_Time).TotalSeconds > 60)
                                {
                                    connectionHandler.Check_Connect_RefreshToken();
                                    Last_TokenCheck_Time = DateTime.Now;
                                }

                                // When presence is disabled, its timestamp is not advanced, so
                                // after the first 4 s the column-hide call runs on every tick.
                                if ((DateTime.Now.Subtract(Last_PresencsLoad_Time).TotalSeconds > 4) || first)
                                {
                                    if (isMSTeamsPresenceEnabled)
                                    {
                                        Log4Net.WriteLog("Office365: Timer To Get Office365 MSTeams Presence.", LogType.DEBUG);
                                        Set_Office365_MSTeamsPresence();
                                        Last_PresencsLoad_Time = DateTime.Now;
                                    }
                                    else
                                    {
                                        frm.Presence_GuiHandler.Show_colTeamsStatus(isMSTeamsPresenceEnabled);
                                    }
                                }

                                // For example, a CalendarLoadInterval of 5 gives a reload whenever
                                // more than 300 s have passed.
                                int CalenderInterval_Seconds = frmMain.CalendarLoadInterval * 60;
                                if ((DateTime.Now.Subtract(Last_CalenderEventLoad_Time).TotalSeconds > CalenderInterval_Seconds) || first)
                                {
                                    Log4Net.WriteLog("Office365: Timer To Get Office365 CalenderEvents.", LogType.DEBUG);
                                    Load_ListOf_Office365_CalenderEvents_All(true);
                                    Last_CalenderEventLoad_Time = DateTime.Now;
                                }

                                // Contacts are normally reloaded after more than 600 s; until a
                                // merge has succeeded, or while the state is still Load_FromWeb,
                                // they are retried after more than 10 s.
                                int ContactsLoad_Interval_Seconds = 600;//10 minutes; 
                                if (isMerged == false || ContactsState == DataLoadingState.Load_FromWeb)
                                {
                                    ContactsLoad_Interval_Seconds = 10;
                                }
                                if ((DateTime.Now.Subtract(Last_ContactsLoad_Time).TotalSeconds > ContactsLoad_Interval_Seconds) || first)
                                {
                                    Log4Net.WriteLog("Office365: Timer To Get Office365 Contacts.", LogType.DEBUG);
                                    // Cleared before loading, so a load that does not reach a
                                    // successful merge drops the next interval to 10 s.
                                    isMerged = false;
                                    Load_ListOf_Office365_Contacts_All();
                                    Last_ContactsLoad_Time = DateTime.Now;
                                }

                                // Cleared only in the enabled branch, after all three first-time
                                // loads have been attempted.
                                first = false;
                            }
                            else
                            {
                                CloseOffice365Controller(false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catching per tick keeps the loop alive after a failed Graph call; it
                        // still runs while the token matches.
                        Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }



#endregion FUNCTION_AND_PROCEDURES








    }
}

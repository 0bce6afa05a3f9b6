using System;
using System.Collections.Generic;
using System.Linq;
using ElleLix.Office365;
using Newtonsoft.Json;

namespace ElleLix.CRMPopups.WorkbooksCRM
{
    /// <summary>
    /// Loads the Workbooks people with phone numbers for the directory and the popup search. It is
    /// driven by the directory's contact loader rather than by a timer of its own.
    /// </summary>
    public class WorkbookData_GetAndLoad
    {
        frmMain frm;

        public static bool isWorkbooks_Enabled = false;
        public static bool isWorkbooks_ContactsAllowed = false;
        /// <summary>
        /// Set after a completed load. The directory's loader keeps asking while this is false,
        /// and logout or a settings save clear it so the next pass loads again.
        /// </summary>
        public static bool isContactsLoaded = false;

        public static string Workbooks_APIKey = string.Empty;
        public static string Workbooks_APIURL = string.Empty;
        public static string Workbooks_GetPeople_SubURL = string.Empty;
        public static string Workbooks_OpenPerson_URL = string.Empty;

        /// <summary>
        /// Holds only people with at least one number. It is replaced as a whole after each load.
        /// </summary>
        static List<GenericContactUser> Workbooks_Contacts_List = new List<GenericContactUser>();

        const Int32 PageLimit = 100;

        public WorkbookData_GetAndLoad(frmMain _frm)
        {
            try
            {
                frm = _frm;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Reads every setting from app config. A missing key makes Trim throw, and the catch
        /// leaves that field and all later ones at their current values.
        /// </summary>
        public static void LoadConfigurations_Workbooks()
        {
            try
            {
                isWorkbooks_Enabled = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isWorkbooks_Enabled"].Trim());
                isWorkbooks_ContactsAllowed = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["isWorkbooks_ContactsAllowed"].Trim());

                Workbooks_APIKey = System.Configuration.ConfigurationManager.AppSettings["Workbooks_APIKey"].Trim();
                Workbooks_APIURL = System.Configuration.ConfigurationManager.AppSettings["Workbooks_APIURL"].Trim();
                Workbooks_GetPeople_SubURL = System.Configuration.ConfigurationManager.AppSettings["Workbooks_GetPeople_SubURL"].Trim();
                Workbooks_OpenPerson_URL = System.Configuration.ConfigurationManager.AppSettings["Workbooks_OpenPerson_URL"].Trim();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.Message, LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Loads all people once and returns them; after that it returns an empty list until
        /// isContactsLoaded is cleared, so the directory does not get them twice. Runs on the
        /// caller's thread.
        /// </summary>
        public List<GenericContactUser> GetWorkbookData()
        {
            List<GenericContactUser> userList = new List<GenericContactUser>();
            try
            {
                if (isWorkbooks_Enabled && !isContactsLoaded && !string.IsNullOrWhiteSpace(Workbooks_APIKey))
                {
                    LogApp.Log4Net.WriteLog("Loading Workbooks Contacts.", LogApp.LogType.WARN);

                    List<Workbooks_ClassJson.PersonData_Workbooks> People = Download_Workbooks_People();
                    if (People != null)
                    {
                        userList = Parse_Workbooks_Contacts(People);

                        lock (Workbooks_Contacts_List)
                        {
                            Workbooks_Contacts_List = new List<GenericContactUser>(userList);
                        }
                        isContactsLoaded = true;

                        LogApp.Log4Net.WriteLog("Completed Loading Workbooks Contacts. Count: [ " + userList.Count + " ].", LogApp.LogType.WARN);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return userList;
        }

        /// <summary>
        /// Returns the contacts whose DisplayNumber exactly equals one of the numbers given. The
        /// result is always a new list, empty when nothing matches or on error.
        /// </summary>
        public static List<GenericContactUser> SearchFrom_LoadedContact_Workbooks(System.Collections.ArrayList Numberstofind)
        {
            List<GenericContactUser> Records = new List<GenericContactUser>();
            try
            {
                if (Workbooks_Contacts_List != null && Workbooks_Contacts_List.Count > 0)
                {
                    List<GenericContactUser> FilteredContactsInfo = Workbooks_Contacts_List.Where(x => x.UserContactNumbers.Any(y => Numberstofind.Contains(y.DisplayNumber))).ToList();
                    if (FilteredContactsInfo != null && FilteredContactsInfo.Count > 0)
                    {
                        Records = new List<GenericContactUser>(FilteredContactsInfo);
                    }
                    else
                    {
                        LogApp.Log4Net.WriteLog("Workbooks_Contacts_List : No Contact Found for POPUP ", LogApp.LogType.WARN);
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Workbooks_Contacts_List is Null or Empty  ", LogApp.LogType.WARN);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Records;
        }

        /// <summary>
        /// Requests pages of people until all "total" records have come or a page is short.
        /// Returns null when any page fails, so a partial load is not taken for a complete one.
        /// </summary>
        List<Workbooks_ClassJson.PersonData_Workbooks> Download_Workbooks_People()
        {
            List<Workbooks_ClassJson.PersonData_Workbooks> AllPeople = new List<Workbooks_ClassJson.PersonData_Workbooks>();
            try
            {
                string PeopleURL = WorkbooksController.GetWorkbooks_PeopleURL();
                Int32 Start = 0;
                while (true)
                {
                    string pageUrl = PeopleURL.Replace("[STARTINDEX]", Start.ToString()).Replace("[LIMIT]", PageLimit.ToString());

                    AdditionalClasses.HttpResponse_Custom HttpResponse = WorkbooksController.httpWEbRequest(pageUrl, Workbooks_APIKey);
                    if (HttpResponse.isError)
                    {
                        LogApp.Log4Net.WriteLog("Workbooks API returns error. failed to load contacts from API.", LogApp.LogType.WARN);
                        return null;
                    }

                    var responseObject = JsonConvert.DeserializeObject<Workbooks_ClassJson.PeopleData_Workbooks_Response>(HttpResponse.responseData);
                    if (responseObject == null || !responseObject.success)
                    {
                        LogApp.Log4Net.WriteLog("Workbooks API returns success false. failed to load contacts from API.", LogApp.LogType.WARN);
                        return null;
                    }

                    List<Workbooks_ClassJson.PersonData_Workbooks> page = responseObject.data ?? new List<Workbooks_ClassJson.PersonData_Workbooks>();
                    AllPeople.AddRange(page);
                    LogApp.Log4Net.WriteLog("Workbooks Start [ " + Start + " ]. Contacts Found Count: [ " + page.Count + " ] Total: [ " + responseObject.total + " ].", LogApp.LogType.WARN);

                    Start += page.Count;
                    if (page.Count < PageLimit || Start >= responseObject.total || !PeopleURL.Contains("[STARTINDEX]"))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                return null;
            }
            return AllPeople;
        }

        /// <summary>
        /// Maps people to generic contacts and drops those with neither a telephone nor a mobile
        /// number. ContactURL is the person's page, which the Workbooks popup opens.
        /// </summary>
        List<GenericContactUser> Parse_Workbooks_Contacts(List<Workbooks_ClassJson.PersonData_Workbooks> AllContacts)
        {
            List<GenericContactUser> userList = new List<GenericContactUser>();
            foreach (var person in AllContacts)
            {
                try
                {
                    GenericContactUser user = new GenericContactUser();
                    user.ContactID = person.id.ToString();
                    user.FirstName = string.IsNullOrEmpty(person.person_first_name) ? string.Empty : person.person_first_name;
                    user.LastName = string.IsNullOrEmpty(person.person_last_name) ? string.Empty : person.person_last_name;
                    user.DisplayName = string.IsNullOrWhiteSpace(person.name) ? (user.FirstName + " " + user.LastName).Trim() : person.name;

                    if (!string.IsNullOrWhiteSpace(person.main_location_telephone))
                    {
                        user.setContactNumber(person.main_location_telephone.Trim(), "Phone");
                    }
                    if (!string.IsNullOrWhiteSpace(person.main_location_mobile))
                    {
                        user.setContactNumber(person.main_location_mobile.Trim(), "Mobile");
                    }

                    user.ContactURL = WorkbooksController.GetWorkbooks_OpenPersonURL(user.ContactID);
                    user.UserType = "Workbooks";
                    if (user.getContactNumbers().Count > 0)
                    {
                        userList.Add(user);
                    }
                }
                catch (Exception ex)
                {
                    LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                }
            }
            return userList;
        }
    }
}

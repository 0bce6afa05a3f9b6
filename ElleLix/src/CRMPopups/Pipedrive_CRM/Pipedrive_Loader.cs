/*
 * Downloads all Pipedrive persons page by page on a background thread and converts them into
 * GenericContactUser records for the controller. StartLoader resets the page cursor and the
 * collected list. The download method then fetches one page, appends its persons, copies the
 * response's pagination into the shared cursor and calls itself for the next page. When the last
 * page arrives and no forced stop was asked for, the collected persons are parsed and handed to
 * the controller's ProceedAfterLoad_Pipedrive_Contacts_All. The controller also calls the parser
 * directly for single new persons.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ElleLix.Office365;

namespace ElleLix.CRMPopups.Pipedrive_CRM
{
    public class Pipedrive_Loader
    {
        /// <summary>
        /// Set by ForceStopLoader and cleared by StartLoader. It is checked after each page
        /// response and again before results are handed over.
        /// </summary>
        bool ForcedStop = false;
        /// <summary>
        /// Page cursor shared by GetNextPageURL and the download method; each response replaces it
        /// with the server's pagination.
        /// </summary>
        Pipedrive_ClassJson.Pagination_Pipedrive pagination;
        /// <summary>
        /// Persons collected across all pages of the current run.
        /// </summary>
        List<Pipedrive_ClassJson.PersonData_Pipedrive> Contacts_AllReqData;
        Pipedrive_Controller PipedriveController;
        /// <summary>
        /// Counts the pages requested in this run; it appears only in log lines.
        /// </summary>
        Int32 APIReqests_Total = 0;

        string GetPersonsURL = string.Empty;

        public Pipedrive_Loader(Pipedrive_Controller pipeController)
        {
            try
            {
                pagination = new Pipedrive_ClassJson.Pagination_Pipedrive();
                PipedriveController = pipeController;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Starts a new run. It clears the stop flag, counter and collected list, points the cursor
        /// at the first page with a page size of 500, and marks more items as available so
        /// GetNextPageURL builds a URL. It then downloads on a new thread and returns.
        /// </summary>
        public void StartLoader(string _GetPersonsURL)
        {
            try
            {
                ForcedStop = false;
                GetPersonsURL = _GetPersonsURL;

                APIReqests_Total = 0;
                Contacts_AllReqData = new List<Pipedrive_ClassJson.PersonData_Pipedrive>();

                pagination.next_start = 0;
                pagination.limit = 500;
                pagination.more_items_in_collection = true;//initial true

                Thread obj = new Thread(Download_Pipedrive_Persons);
                obj.Start();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Only sets the flag. The HTTP request in flight still finishes, and the run stops at its
        /// next check.
        /// </summary>
        public void ForceStopLoader()
        {
            try
            {
                ForcedStop = true;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Runs once, at the end of a complete download. Unless a stop was asked for, it parses
        /// everything collected and passes the result to the controller; a stopped run's data is
        /// discarded.
        /// </summary>
        void StopOnCompleteLoad()
        {
            try
            {
                LogApp.Log4Net.WriteLog("Pipedrive Total Contacts Found Count: [ " + Contacts_AllReqData.Count + " ].", LogApp.LogType.WARN);

                if (ForcedStop == false)
                {
                    List<GenericContactUser> userList = Parse_Pipedrive_Contacts(Contacts_AllReqData);

                    LogApp.Log4Net.WriteLog("Filtered And Parsed: Pipedrive Contacts Count: [ " + userList.Count + " ].", LogApp.LogType.WARN);

                    PipedriveController.ProceedAfterLoad_Pipedrive_Contacts_All(userList);
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Pipedrive Forcefully Stopped.", LogApp.LogType.WARN);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Fetches one page and calls itself for the next, so a run of N pages nests N calls. Only
        /// the innermost call, the one that sees more_items_in_collection false, sets
        /// IsProcessRunTillEnd and calls StopOnCompleteLoad. The outer calls unwind with it still
        /// false, so the handover happens once. An HTTP error, a forced stop or an exception on any
        /// page ends the run without handing anything to the controller.
        /// </summary>
        void Download_Pipedrive_Persons()
        {
            bool IsProcessRunTillEnd = false;
            try
            {
                APIReqests_Total++;

                string _APIKey = Pipedrive_Controller.Pipedrive_APIKey;
                string nextPageUrl = GetNextPageURL(GetPersonsURL);

                AdditionalClasses.HttpResponse_Custom HttpResponse = Pipedrive_Helper.httpWEbRequest(nextPageUrl, _APIKey);
                if (ForcedStop == false && HttpResponse.isError == false)
                {
                    Pipedrive_ClassJson.PersonsData_Pipedrive_Response responseObject = Newtonsoft.Json.JsonConvert.DeserializeObject<Pipedrive_ClassJson.PersonsData_Pipedrive_Response>(HttpResponse.responseData);

                    List<Pipedrive_ClassJson.PersonData_Pipedrive> ContactDetails = responseObject.data;
                    if (ContactDetails != null && ContactDetails.Count > 0)
                    {
                        Contacts_AllReqData.AddRange(ContactDetails);

                        LogApp.Log4Net.WriteLog("Pipedrive Page [ " + APIReqests_Total + " ]. Contacts Found Count: [ " + ContactDetails.Count + " ]. CurrentLink: [ " + nextPageUrl + " ].", LogApp.LogType.WARN);
                    }

                    // The response's pagination replaces the cursor, so its next_start and limit
                    // decide the URL of the next request.
                    pagination = responseObject.additional_data.pagination;
                    if (pagination.more_items_in_collection == true)
                    {
                        Download_Pipedrive_Persons();
                    }
                    else
                    {
                        IsProcessRunTillEnd = true;
                    }
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Pipedrive API returns error. failed to load contacts from API.", LogApp.LogType.WARN);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            try
            {
                if (IsProcessRunTillEnd == true)
                {
                    StopOnCompleteLoad();
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Fills [STARTINDEX] and [LIMIT] from the cursor. With a template reading
        /// "start=[STARTINDEX]&amp;limit=[LIMIT]", next_start 500 and limit 500 give
        /// "start=500&amp;limit=500". When the cursor reports no more items, it returns an empty
        /// string.
        /// </summary>
        string GetNextPageURL(string GetPersonsURL)
        {
            string NextLink = "";
            try
            {
                string FinalNextPage_Link = GetPersonsURL;
                if (pagination.more_items_in_collection == true)
                {
                    FinalNextPage_Link = FinalNextPage_Link.Replace("[STARTINDEX]", pagination.next_start.ToString());
                    FinalNextPage_Link = FinalNextPage_Link.Replace("[LIMIT]", pagination.limit.ToString());
                    NextLink = FinalNextPage_Link;
                }

                LogApp.Log4Net.WriteLog("Pipedrive CRM: Getting NextLink for Next Page Data [ " + FinalNextPage_Link + " ]", LogApp.LogType.WARN);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return NextLink;
        }

        /// <summary>
        /// Maps each person to a GenericContactUser tagged "Pipedrive" and keeps only those with at
        /// least one non-empty phone value. A person whose conversion throws, for instance one with
        /// a null phone list, is logged and skipped. A failure outside the loop returns null.
        /// </summary>
        public List<GenericContactUser> Parse_Pipedrive_Contacts(List<Pipedrive_ClassJson.PersonData_Pipedrive> AllContacts)
        {
            try
            {
                List<GenericContactUser> userList = new List<GenericContactUser>();
                foreach (var contact in AllContacts)
                {
                    try
                    {
                        GenericContactUser user = new GenericContactUser();
                        user.ContactID = contact.id.ToString();

                        user.FirstName = string.IsNullOrEmpty(contact.first_name) ? string.Empty : contact.first_name;
                        user.LastName = string.IsNullOrEmpty(contact.last_name) ? string.Empty : contact.last_name;

                        string DisplayName = "";
                        // Example: with name empty, first name "Ann" and last name empty,
                        // DisplayName becomes "Ann" once the trim removes the joining space.
                        if (string.IsNullOrEmpty(contact.name))
                        {
                            DisplayName = (user.FirstName + " " + user.LastName).Trim();
                        }
                        else
                        {
                            DisplayName = contact.name;
                        }
                        user.DisplayName = DisplayName;

                        #region Numbers
                        foreach (var Infophone in contact.phone)
                        {
                            string NumberToProcess = string.Empty;
                            string NumberType = "Phone";

                            NumberToProcess = string.IsNullOrEmpty(Infophone.value) == true ? string.Empty : Infophone.value;
                            if (!string.IsNullOrEmpty(Infophone.label))
                            {
                                string _NT = Infophone.label;
                                // Capitalizes only the first letter of the label, so "work"
                                // becomes "Work"; numbers without a label stay "Phone".
                                if (_NT.Length > 0) { _NT = char.ToUpper(_NT[0]) + _NT.Substring(1); }
                                NumberType = _NT;
                            }

                            SetContactNumber(user, NumberToProcess, NumberType);
                        }
                        #endregion

                        #region Set URL or not

                        user.ContactURL = "";

                        #endregion

                        user.UserType = "Pipedrive";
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
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Adds the number only when it is not empty, and reports whether it was added.
        /// </summary>
        bool SetContactNumber(GenericContactUser user, string NumberToProcess, string NumberType)
        {
            try
            {
                bool IsNumberNeedToBeIncluded = true;
                if (string.IsNullOrEmpty(NumberToProcess))
                {
                    IsNumberNeedToBeIncluded = false;
                }

                if (IsNumberNeedToBeIncluded == true)
                {
                    user.setContactNumber(NumberToProcess, NumberType);
                }

                return IsNumberNeedToBeIncluded;

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                return false;
            }
        }

        /// <summary>
        /// Treats any non-blank domain that Pipedrive_Tasks returns for api_key as valid
        /// credentials. It passes true as the second argument where StartCRM passes false.
        /// </summary>
        public Boolean PipedriveConnection_Testing(string api_key)
        {
            Boolean IsValidCredentials = false;

            try
            {
                LogApp.Log4Net.WriteLog("Testing: Pipedrive Connection.", LogApp.LogType.WARN);

                string IsPipedriveAPIKeyValid = CRMPopups.Pipedrive_CRM.Pipedrive_Tasks.GetPipedrive_GetMe_Domain(api_key, true);
                if (!string.IsNullOrWhiteSpace(IsPipedriveAPIKeyValid))
                {
                    IsValidCredentials = true;
                    LogApp.Log4Net.WriteLog("Testing: Pipedrive Connection. Test OK!  Me Company DomainUR: [ " + IsPipedriveAPIKeyValid + " ]", LogApp.LogType.WARN);
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                IsValidCredentials = false;
            }
            return IsValidCredentials;
        }
    }
}

/*
 * Loads the whole Freshdesk contact list in the background into the cache that number lookups
 * search. StartLoader resets state and starts a thread running Download_Freshdesk_Contacts, which
 * requests pages through Freshdesk_Helper.httpWEbRequest and collects the raw contacts in
 * Contacts_AllReqData. Only a run that reaches the last page without a stop request continues to
 * StopOnCompleteLoad. That method maps the contacts with Parse_Freshdesk_Contacts and passes them
 * to FreshdeskController.ProceedAfterLoad_Freshdesk_Contacts_All, still on the worker thread.
 * ForceStopLoader only sets a flag checked between pages, so a request already in flight still
 * completes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ElleLix.Office365;

namespace ElleLix.CRMPopups.Freshdesk_CRM
{
    /// <summary>
    /// Downloads all contacts page by page on a worker thread and hands the parsed list to the
    /// controller once the last page has arrived.
    /// </summary>
    public class Freshdesk_Loader
    {
        /// <summary>
        /// Checked before each page and again after the loop. Setting it blocks delivery even when
        /// the last page has already arrived.
        /// </summary>
        bool ForcedStop = false;
        /// <summary>
        /// Raw contacts of one run, created anew on every StartLoader call.
        /// </summary>
        List<Freshdesk_ClassJson.ContactData_Freshdesk> Contacts_AllReqData;
        FreshdeskController freshdeskController;

        /// <summary>
        /// Freshdesk returns at most 100 records per page; pages are numbered from 1.
        /// </summary>
        const Int32 PageLimit = 100;

        /// <summary>
        /// Template holding the [PAGE] and [LIMIT] placeholders, filled in per request.
        /// </summary>
        string GetContactsURL = string.Empty;

        public Freshdesk_Loader(FreshdeskController _freshdeskController)
        {
            try
            {
                freshdeskController = _freshdeskController;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        public void StartLoader(string _GetContactsURL)
        {
            try
            {
                // Cleared so a loader stopped earlier can be started again.
                ForcedStop = false;
                GetContactsURL = _GetContactsURL;
                Contacts_AllReqData = new List<Freshdesk_ClassJson.ContactData_Freshdesk>();

                // The thread is not marked as background, so by default it keeps the process alive
                // until the download ends.
                Thread obj = new Thread(Download_Freshdesk_Contacts);
                obj.Start();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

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
        /// Requests pages until one comes back shorter than the page size. An error on any page
        /// ends the load without delivery, and the old cache stays.
        /// </summary>
        void Download_Freshdesk_Contacts()
        {
            try
            {
                string _APIKey = FreshdeskController.Freshdesk_APIKey;
                Int32 Page = 1;
                bool IsProcessRunTillEnd = false;

                while (ForcedStop == false)
                {
                    // Example: on page 3, [PAGE] becomes "3" and [LIMIT] becomes "100".
                    string pageUrl = GetContactsURL.Replace("[PAGE]", Page.ToString()).Replace("[LIMIT]", PageLimit.ToString());

                    AdditionalClasses.HttpResponse_Custom HttpResponse = Freshdesk_Helper.httpWEbRequest(pageUrl, _APIKey);
                    if (HttpResponse.isError == true)
                    {
                        LogApp.Log4Net.WriteLog("Freshdesk API returns error. failed to load contacts from API.", LogApp.LogType.WARN);
                        // Leaving the loop here keeps IsProcessRunTillEnd false, so nothing is
                        // delivered.
                        break;
                    }

                    // A body that is not a JSON array throws. The outer catch logs it and the load
                    // ends without delivery.
                    List<Freshdesk_ClassJson.ContactData_Freshdesk> ContactDetails = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Freshdesk_ClassJson.ContactData_Freshdesk>>(HttpResponse.responseData);
                    if (ContactDetails != null && ContactDetails.Count > 0)
                    {
                        Contacts_AllReqData.AddRange(ContactDetails);
                        LogApp.Log4Net.WriteLog("Freshdesk Page [ " + Page + " ]. Contacts Found Count: [ " + ContactDetails.Count + " ].", LogApp.LogType.WARN);
                    }

                    // A template without [PAGE] returns the same page every time, so it is read
                    // only once.
                    if (ContactDetails == null || ContactDetails.Count < PageLimit || !GetContactsURL.Contains("[PAGE]"))
                    {
                        IsProcessRunTillEnd = true;
                        break;
                    }
                    // Reached only after a full page. For example, 250 contacts take pages 1 and 2
                    // (100 each) and page 3 (50), then stop. Exactly 200 contacts need a third
                    // request, which returns an empty array and ends the loop.
                    Page++;
                }

                if (IsProcessRunTillEnd == true && ForcedStop == false)
                {
                    // Runs on the worker thread, so the controller callback runs off the thread
                    // that called StartLoader.
                    StopOnCompleteLoad();
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        void StopOnCompleteLoad()
        {
            try
            {
                LogApp.Log4Net.WriteLog("Freshdesk Total Contacts Found Count: [ " + Contacts_AllReqData.Count + " ].", LogApp.LogType.WARN);

                // Mapping can drop contacts, so the two logged counts may differ.
                List<GenericContactUser> userList = Parse_Freshdesk_Contacts(Contacts_AllReqData);

                LogApp.Log4Net.WriteLog("Filtered And Parsed: Freshdesk Contacts Count: [ " + userList.Count + " ].", LogApp.LogType.WARN);

                freshdeskController.ProceedAfterLoad_Freshdesk_Contacts_All(userList);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Maps contacts to generic contacts and drops those with neither a phone nor a mobile
        /// number. The phone number is added before the mobile number.
        /// </summary>
        public List<GenericContactUser> Parse_Freshdesk_Contacts(List<Freshdesk_ClassJson.ContactData_Freshdesk> AllContacts)
        {
            List<GenericContactUser> userList = new List<GenericContactUser>();
            try
            {
                foreach (var contact in AllContacts)
                {
                    try
                    {
                        GenericContactUser user = new GenericContactUser();
                        user.ContactID = contact.id.ToString();

                        // Example: " Ana Maria Lopez " is trimmed, giving FirstName "Ana" and
                        // LastName "Maria Lopez". A single word leaves LastName empty. Because of
                        // the trim, the first space can never be at index 0.
                        string Name = string.IsNullOrEmpty(contact.name) ? string.Empty : contact.name.Trim();
                        user.DisplayName = Name;
                        int space = Name.IndexOf(' ');
                        user.FirstName = space > 0 ? Name.Substring(0, space) : Name;
                        user.LastName = space > 0 ? Name.Substring(space + 1).Trim() : string.Empty;

                        SetContactNumber(user, contact.phone, "Phone");
                        SetContactNumber(user, contact.mobile, "Mobile");

                        // Left empty here. Open links are built later from ContactID, as
                        // FreshdeskTasks does through FreshdeskController.GetContactURL_Final.
                        user.ContactURL = "";
                        user.UserType = "Freshdesk";
                        // Contacts with no number are dropped, because no number lookup could ever
                        // match them.
                        if (user.getContactNumbers().Count > 0)
                        {
                            userList.Add(user);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The try is per contact, so one bad record is skipped without losing the
                        // rest of the list.
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return userList;
        }

        bool SetContactNumber(GenericContactUser user, string NumberToProcess, string NumberType)
        {
            try
            {
                // Blank or whitespace values are skipped so that empty fields never become contact
                // numbers.
                if (string.IsNullOrWhiteSpace(NumberToProcess))
                {
                    return false;
                }
                user.setContactNumber(NumberToProcess.Trim(), NumberType);
                return true;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                return false;
            }
        }
    }
}

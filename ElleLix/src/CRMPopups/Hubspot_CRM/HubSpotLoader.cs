/*
 * Fetches every HubSpot contact on a short-lived background thread and converts the contacts into
 * GenericContactUser entries for the controller. StartLoader stores the URL, with the key filled
 * in, and starts a thread that waits two seconds and downloads all pages into the static
 * HubspotContacts list. The thread then stops itself and passes the parsed contacts to
 * HubSpotController.ProceedAfterLoad_Hubspot_Contacts_All. Stopping works through a shared
 * generation number: StopLoader sets it to 0, and the thread exits when it next compares its own
 * number. Paging relies on a [RECORDINDEX] placeholder in the URL, filled first with 0 and then
 * with each response's vid_offset.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Newtonsoft.Json;
using LogApp;
using System.Net.Http.Headers;
using ElleLix.AdditionalClasses;
using ElleLix.Office365;


namespace ElleLix.CRMPopups.Hubspot_CRM
{
    /// <summary>
    /// This class will host Hubspot API and provide Interfaces to needs
    /// </summary>
    internal class HubSpotLoader
    {
        private HubSpotController hubspotController;
        /// <summary>
        /// Contacts URL with the key filled in. StopLoader clears it.
        /// </summary>
        private string HubSpotAPI_URL = "";

        /// <summary>
        /// Every number accepted by SetContactNumber during the current load. StartLoader resets
        /// it.
        /// </summary>
        ArrayList AllNumbers = new ArrayList();
        
        
        /// <summary>
        /// Raw downloaded contacts. The list is static, so every loader shares it, and
        /// LoadData_HubSpot resets it before each download.
        /// </summary>
        private static List<Contact> HubspotContacts;
        
        private System.Threading.Thread thread_APIReqestTimer;
        /// <summary>
        /// Generation number of the current request thread. A thread runs only while this matches
        /// the tick value it started with.
        /// </summary>
        private static long APIReqestTimer_ThreadID;

        public HubSpotLoader(HubSpotController _hubspotController)
        {
            try
            {
                hubspotController = _hubspotController; 
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }
        public void StartLoader(string BasicURL)
        {
            try
            {
                AllNumbers = new ArrayList();

                HubSpotAPI_URL = BasicURL;
                Start_APIReqestTimer();

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }
        public void StopLoader()
        {
            try
            {
                HubSpotAPI_URL = "";
                Stop_APIReqestTimer();

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }
        /// <summary>
        /// The loader is stopped before parsing, so the request thread leaves its loop after this
        /// single pass. The parsed list then goes to the controller.
        /// </summary>
        private void StopOnCompleteLoad()
        {
            try
            {
                StopLoader();
                LogApp.Log4Net.WriteLog("Hubspot Total Contacts Found Count: [ " + HubspotContacts.Count + " ].", LogApp.LogType.CRMDetail);

                List<GenericContactUser> _someContacts = Parse_Hubspot_Contacts(HubspotContacts);
                LogApp.Log4Net.WriteLog("Hubspot Contacts Parsed: Count: [ " + _someContacts.Count + " ].", LogApp.LogType.CRMDetail);

                hubspotController.ProceedAfterLoad_Hubspot_Contacts_All(_someContacts);

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }


        /// <summary>
        /// Contacts without a phone or mobile number are dropped, and a contact whose data throws
        /// is logged and skipped. Null is returned only when the loop itself fails, for example
        /// when AllContacts is null.
        /// </summary>
        private List<GenericContactUser> Parse_Hubspot_Contacts(List<Contact> AllContacts)
        {

            try
            {
                List<GenericContactUser> Hubspot_Contacts_List = new List<GenericContactUser>();

                foreach (var hubSpotContact in AllContacts)
                {
                    try
                    {
                        GenericContactUser user = new GenericContactUser();



                        user.ContactID = hubSpotContact.vid.ToString();

                        /////////////// NAME ///////////////////
                        
                        string FName = null;
                        string LName = null;

                        if ((hubSpotContact.properties.firstname != null))
                        {
                            FName = hubSpotContact.properties.firstname.value;
                        }

                        if ((hubSpotContact.properties.lastname != null))
                        {
                            LName = hubSpotContact.properties.lastname.value;
                        }

                        user.FirstName = string.IsNullOrEmpty(FName) ? string.Empty : FName;
                        user.LastName = string.IsNullOrEmpty(LName) ? string.Empty : LName;
                        // First name "Ann" with no last name gives "Ann", because the joined "Ann
                        // " is trimmed.
                        user.DisplayName = (user.FirstName + " " + user.LastName).Trim();



                        /////////////// CONTACT NUMBERS ///////////////////

                        string NumType = string.Empty;
                        string NumToUse = string.Empty;



                        string PhoneVal = null;
                        string MobileVal = null;

                        if ((hubSpotContact.properties.phone != null))
                        {
                            PhoneVal = hubSpotContact.properties.phone.value;
                        }

                        if ((hubSpotContact.properties.mobilephone != null))
                        {
                            MobileVal = hubSpotContact.properties.mobilephone.value;
                        }

                        // SetContactNumber skips empty values, so each contact gets zero, one or
                        // two numbers.
                        NumToUse = string.IsNullOrEmpty(PhoneVal) ? string.Empty : PhoneVal;
                        NumType = "Phone";
                        SetContactNumber(user, NumToUse, NumType);

                        NumToUse = string.IsNullOrEmpty(MobileVal) ? string.Empty : MobileVal;
                        NumType = "Mobile";
                        SetContactNumber(user, NumToUse, NumType);

                        /////////////// CONTACTURL  ///////////////////

                        string _ContactURL = HubSpotController.Get_ContactPage_URL(hubSpotContact.portal_id.ToString(), hubSpotContact.vid.ToString());
                        if (_ContactURL != null)
                        {
                            user.ContactURL = _ContactURL;
                        }


                        // This label matches the one the controller passes when merging and
                        // removing HubSpot contacts.
                        user.UserType = "HubSpot";

                        if (user.getContactNumbers().Count > 0)
                        {
                            Hubspot_Contacts_List.Add(user);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
                    }
                }

                return Hubspot_Contacts_List;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
                return null;
            }
        }





        //------------------------- FOR ALL CONTACTS -------------------------

        private bool SetContactNumber(GenericContactUser user, string NumberToProcess, string NumberType)
        {
            // Returns false and stores nothing for a null or empty number. Otherwise it sets the
            // number on the user and also records it in AllNumbers.
            try
            {
                bool isGood = true;
                if (string.IsNullOrEmpty(NumberToProcess)) { isGood = false; }
                if (isGood)
                {
                    user.setContactNumber(NumberToProcess, NumberType);
                    AllNumbers.Add(NumberToProcess);
                }
                return isGood;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
                return false;
            }
        }

        private void LoadData_HubSpot()
        {
            try
            {

                // The list is reset first because GetData_HubSpot downloads only into an empty
                // list. The reset makes it fetch afresh each time.
                HubspotContacts = new List<Contact>();

                GetData_HubSpot();

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }

        /// <summary>
        /// Masks the API key in URLs before they are logged. With no key configured, the URL is
        /// logged unchanged.
        /// </summary>
        private static string HideApiKey(string url)
        {
            string key = HubSpotController.HubSpot_APIKEY;
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(key))
            {
                return url;
            }
            return url.Replace(key, "***");
        }

        private void GetData_HubSpot()
        {
            try
            {
                if ((HubspotContacts == null || HubspotContacts.Count == 0))
                {
                    HubspotContacts = new List<Contact>();

                    string PostData = HubSpotAPI_URL;
                    LogApp.Log4Net.WriteLog("Hitting HubSpot_API_URL: " + HideApiKey(PostData), LogApp.LogType.CRMDetail);

                    string query = PostData;
                    // Without a [RECORDINDEX] placeholder only this single request is made. With
                    // the placeholder, the first page is requested at offset 0.
                    if (PostData.Contains("[RECORDINDEX]"))
                    {
                        query = PostData.Replace("[RECORDINDEX]", "0");
                    }

                    var apiresult = HubSpotResponseClasses.httpWEbRequest(query);

                    if (apiresult != null && apiresult.Trim().Length > 0)
                    {
                        var data = JsonConvert.DeserializeObject<HubSpotResponse>(apiresult);

                        // A page without contacts adds nothing, but its paging fields are still
                        // followed.
                        if (data.Contacts != null)
                        {
                            HubspotContacts.AddRange(data.Contacts);

                            LogApp.Log4Net.WriteLog("Hubspot Request Status: has_more:" + data.has_more + " offset:" + data.vid_offset + " Current Total:" + HubspotContacts.Count + " query:" + HideApiKey(query), LogApp.LogType.CRMDetail);
                        }

                        // Paging continues while has_more is true and vid_offset is not negative,
                        // and each request uses the previous page's vid_offset. An empty response
                        // or any exception stops paging and keeps the contacts gathered so far.
                        while ((data.has_more == true && (data.vid_offset >= 0)) && PostData.Contains("[RECORDINDEX]"))
                        {
                            try
                            {
                                if (PostData.Contains("[RECORDINDEX]"))
                                {
                                    query = PostData.Replace("[RECORDINDEX]", "" + data.vid_offset);
                                }


                                LogApp.Log4Net.WriteLog("Hubspot Request Status: has_more:" + data.has_more + " offset:" + data.vid_offset + " Total Found:" + HubspotContacts.Count + " query:" + HideApiKey(query), LogApp.LogType.CRMDetail);


                                apiresult = HubSpotResponseClasses.httpWEbRequest(query);
                                if (apiresult != null && apiresult.Trim().Length > 0)
                                {
                                    data = JsonConvert.DeserializeObject<HubSpotResponse>(apiresult);
                                    if (data.Contacts != null)
                                    {
                                        HubspotContacts.AddRange(data.Contacts);
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }

        //---------------------[Start StopAPIReqestTimer] ------------

        private void Start_APIReqestTimer()
        {
            try
            {
                // Stop is called first to retire any running thread before the new generation
                // number is issued.
                Stop_APIReqestTimer();
                APIReqestTimer_ThreadID = DateTime.Now.Ticks;
                thread_APIReqestTimer = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(APIReqestTimer_Handler));
                thread_APIReqestTimer.Start(APIReqestTimer_ThreadID);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.CRMPOPUP);
            }
        }
        private void Stop_APIReqestTimer()
        {
            try
            {
                APIReqestTimer_ThreadID = 0;
            }
            catch (Exception)
            {
                LogApp.Log4Net.WriteLog("Exception Ignored", LogApp.LogType.CRMDetail);
            }
        }
        /// <summary>
        /// Sleeps two seconds and, if still current, downloads and parses once. StopOnCompleteLoad
        /// resets the generation number, so the loop ends after that pass.
        /// </summary>
        private void APIReqestTimer_Handler(object obj)
        {
            try
            {
                long thisTimerID = (long)obj;
                while (thisTimerID == APIReqestTimer_ThreadID)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(2000);
                        if (thisTimerID == APIReqestTimer_ThreadID)
                        {
                            LoadData_HubSpot();
                            StopOnCompleteLoad();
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

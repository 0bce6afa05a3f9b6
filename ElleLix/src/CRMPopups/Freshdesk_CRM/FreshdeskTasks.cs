/*
 * Creates Freshdesk contacts and logs finished calls as Freshdesk tickets. Each path serializes a
 * Freshdesk_ClassJson request and POSTs it through Freshdesk_Helper.httpWEbRequest_PostData_List
 * with FreshdeskController.Freshdesk_APIKey. Only the status name "Created" counts as success.
 * Call logging looks up the other party only in the contacts FreshdeskController already holds in
 * memory, so a number that has not been loaded yet produces no ticket. Every method catches and
 * logs its own exceptions and returns its default value (empty string, false or null) instead of
 * throwing.
 */
using System;
using System.Net;
using ElleLix.AdditionalClasses;
using ElleLix.Office365;
using LogApp;
using Newtonsoft.Json;

namespace ElleLix.CRMPopups.Freshdesk_CRM
{
    public class FreshdeskTasks
    {
        /// <summary>
        /// Creates a contact with the name and number and returns the URL to open it, or an empty
        /// string if creation fails. The new contact is also added to the loaded contacts so later
        /// number searches find it without a reload.
        /// </summary>
        public static string Get_CreateContactURL_Final(string name, string phoneNum)
        {
            // Stays empty unless the reply is Created and carries a positive id, so callers detect
            // failure by testing for an empty string.
            string ContactURL = string.Empty;
            try
            {
                Log4Net.WriteLog("Creating Freshdesk NewContact: [" + phoneNum + "]", LogType.CreateContact);

                Freshdesk_ClassJson.NewContactData_Freshdesk contactObj = new Freshdesk_ClassJson.NewContactData_Freshdesk();
                contactObj.name = name;
                contactObj.phone = phoneNum;

                string _postData = JsonConvert.SerializeObject(contactObj);

                // The helper returns [status name, body]. HttpWebRequest throws for 4xx and 5xx
                // replies and the helper swallows that exception, so a rejected request arrives
                // here as "ExpectationFailed" with an empty body and takes the failure branch.
                var _responseList = Freshdesk_Helper.httpWEbRequest_PostData_List(Freshdesk_Helper.GetFreshdesk_CreateContactURL(), FreshdeskController.Freshdesk_APIKey, _postData);

                // Freshdesk answers a created contact with 201 Created.
                if (_responseList[0] == HttpStatusCode.Created.ToString())
                {
                    Log4Net.WriteLog("NewContact Created Freshdesk : [" + phoneNum + "]. Now Getting Contact URL to Open.", LogType.CreateContact);

                    // The create reply is the contact object itself, so it is read into the same
                    // shape the loader uses. An empty body deserializes to null, which the next
                    // check handles.
                    var newContact = JsonConvert.DeserializeObject<Freshdesk_ClassJson.ContactData_Freshdesk>(_responseList[1]);
                    // An id of 0 means the reply had no id, since 0 is the default of long, and no
                    // URL can be built from it.
                    if (newContact != null && newContact.id > 0)
                    {
                        ContactURL = FreshdeskController.GetContactURL_Final(newContact.id.ToString());

                        // frmMain.freshdeskController is the shared controller instance, so
                        // merging the contact here lets later number lookups, including
                        // LogCall_Silently, find it without a reload.
                        frmMain.freshdeskController.MergeNewContactTo_ExistingContacts(newContact);
                    }
                    else
                    {
                        Log4Net.WriteLog("Failed: Freshdesk NewContact Creation : name [" + name + "] phoneNum[" + phoneNum + "].", LogType.CreateContact);
                    }
                }
                else
                {
                    Log4Net.WriteLog("Failed: Freshdesk NewContact Creation : name [" + name + "] phoneNum[" + phoneNum + "].", LogType.CreateContact);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
            return ContactURL;
        }

        #region LogCall Silently
        /// <summary>
        /// Logs a finished call as a closed phone ticket of the first loaded contact matching the
        /// other party's number. Returns true once Freshdesk answers 201 Created.
        /// </summary>
        public static bool LogCall_Silently(LogCallInfo _logCallInfo)
        {
            bool isAdded = false;
            try
            {
                Log4Net.WriteLog("Creating Freshdesk Ticket For LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.General);

                // Matches against the loaded cache only. No API search is made, so a contact
                // missing from the cache ends in the "Contact Not Found" log.
                GenericContactUser contactUser = Get_ContactFromSearched_Freshdesk(_logCallInfo.OtherPary);
                if (contactUser != null)
                {
                    // requester_id in the ticket comes from the matched contact's ContactID.
                    string _postData = Get_LogCall_JsonDataString(contactUser, _logCallInfo);

                    var _responseList = Freshdesk_Helper.httpWEbRequest_PostData_List(Freshdesk_Helper.GetFreshdesk_CreateTicketURL(), FreshdeskController.Freshdesk_APIKey, _postData);

                    if (_responseList[0] == HttpStatusCode.Created.ToString())
                    {
                        // isAdded is set before the reply is parsed, so a reply body that fails to
                        // deserialize still returns true; the exception is only logged.
                        isAdded = true;
                        var _response = JsonConvert.DeserializeObject<Freshdesk_ClassJson.TicketData_Freshdesk_Response>(_responseList[1]);
                        Log4Net.WriteLog("Success: Freshdesk Ticket ID: [ " + (_response != null ? _response.id.ToString() : "") + " ] For Contact ID: [ " + contactUser.ContactID + " ]", LogType.CreateContact);
                    }
                    else
                    {
                        Log4Net.WriteLog("Failed: Creating Freshdesk Ticket For LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);
                    }
                }
                else
                {
                    Log4Net.WriteLog("LogingCall Silently Failed, Contact Not Found From Freshdesk : logCallInfo [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
            return isAdded;
        }

        /// <summary>
        /// Builds the ticket JSON. Outbound calls go from the own extension to the called number;
        /// inbound calls swap them, as the other CRMs' call logs do.
        /// </summary>
        private static string Get_LogCall_JsonDataString(GenericContactUser _contactUser, LogCallInfo _logCallInfo)
        {
            string _JsonDataString = string.Empty;
            try
            {
                string OtherPartyName = string.Empty;
                // The trailing space lets the name and the number join with one space. Without a
                // display name, the subject reads "Call to <number>" directly.
                if (!string.IsNullOrWhiteSpace(_contactUser.DisplayName))
                {
                    OtherPartyName = _contactUser.DisplayName + " ";
                }

                // Outbound example: CallerName "Sam", MyExt "201", contact "Help Desk", Called
                // "5551234" gives "Call Logged from Sam 201. Call to Help Desk 5551234."
                string subject = "Call Logged from " + _logCallInfo.CallerName + " " + _logCallInfo.MyExt + ". ";
                subject += "Call to " + OtherPartyName + _logCallInfo.Called + ".";

                // Inbound calls replace the whole subject. The own side is named by
                // DestinationName when present and by CalledName otherwise, and the other party's
                // number comes from Caller instead of Called.
                if (!_logCallInfo.IsOutbund)
                {
                    string _CalledName = _logCallInfo.CalledName + " ";
                    if (!string.IsNullOrWhiteSpace(_logCallInfo.DestinationName)) _CalledName = _logCallInfo.DestinationName + " ";

                    subject = "Call Logged from " + _CalledName + _logCallInfo.MyExt + ". ";
                    subject += "Call from " + OtherPartyName + _logCallInfo.Caller + ".";
                }

                // Added after either branch, so every subject ends with the call state.
                subject = subject + " Call was " + _logCallInfo.CallState + ".";

                Freshdesk_ClassJson.TicketData_Freshdesk_PostRequest ticket = new Freshdesk_ClassJson.TicketData_Freshdesk_PostRequest();
                // Convert.ToInt64 throws on a non-numeric ContactID, and the catch then returns an
                // empty string. IDs made by the loader come from long.ToString(), so they parse.
                ticket.requester_id = Convert.ToInt64(_contactUser.ContactID);
                ticket.subject = subject;
                ticket.description = Get_CallInfo_Body(OtherPartyName, _logCallInfo);
                // The enum members are cast to the integer codes the ticket JSON carries. The
                // ticket is created already Closed with Phone as its source.
                ticket.priority = (int)PRIORITY_Freshdesk.Low;
                ticket.status = (int)STATUS_Freshdesk.Closed;
                ticket.source = (int)SOURCE_Freshdesk.Phone;

                _JsonDataString = JsonConvert.SerializeObject(ticket);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
            return _JsonDataString;
        }

        /// <summary>
        /// Builds the HTML ticket body with the call fields. When a recording exists, its link
        /// carries the desktop access token as a query parameter.
        /// </summary>
        private static string Get_CallInfo_Body(string OtherPartyName, LogCallInfo _logCallInfo)
        {
            string _body = string.Empty;
            try
            {
                string _tempBody = "Call Info: <br><br>";
                _tempBody += "OtherParty Name (CRM Name): " + OtherPartyName + ". <br>";
                _tempBody += "Caller Name: " + _logCallInfo.CallerName + ". <br>";
                _tempBody += "Caller: " + _logCallInfo.Caller + ". <br>";
                _tempBody += "Called Name: " + _logCallInfo.CalledName + ". <br>";
                _tempBody += "Called: " + _logCallInfo.Called + ". <br>";
                _tempBody += "Destination Name: " + _logCallInfo.DestinationName + ". <br>";
                _tempBody += "Destination: " + _logCallInfo.Destination + ". <br>";
                _tempBody += "Call State: " + _logCallInfo.CallState + ". <br>";
                _tempBody += "Call Start Time: " + _logCallInfo.StartTime + ". <br>";
                _tempBody += "Call Duration: " + _logCallInfo.Duration + ". <br>";

                // Without a recording the body has no link line and the gap is only logged.
                if (!string.IsNullOrWhiteSpace(_logCallInfo.Recording))
                {
                    string _RecURL = _logCallInfo.Recording + "?token=" + ConfigSettings.Token_DesktopAccess;
                    _tempBody += "Recording URL: <a href=\"" + _RecURL + "\">Recording_Link</a>. <br>";
                }
                else
                {
                    Log4Net.WriteLog("Freshdesk: For Ticket Body: Recording URL in recentcalls.csv is Empty ", LogType.General);
                }

                // Assigned only after the whole body is built, so an exception midway returns an
                // empty string rather than a partial body.
                _body = _tempBody;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
            return _body;
        }

        /// <summary>
        /// Returns the first match across every number format of the number, or null.
        /// </summary>
        private static GenericContactUser Get_ContactFromSearched_Freshdesk(String _Num)
        {
            GenericContactUser contactFind = null;
            try
            {
                // The number is expanded into every format listed in CRMHelperCls.AllFormats
                // before the search, so a contact stored in any of those forms matches. When
                // several contacts match, the first one returned wins.
                var _contactsSearched = FreshdeskController.SearchFrom_LoadedContact_Freshdesk(Masking.Get_AllFormatedNumbers(_Num, CRMHelperCls.AllFormats));
                if (_contactsSearched.Count > 0)
                {
                    contactFind = _contactsSearched[0];
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }
            return contactFind;
        }
        #endregion
    }
}

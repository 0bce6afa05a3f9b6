/*
 * Works with the Pipedrive REST API: it reads the account behind the API key, creates person
 * contacts, and logs finished calls with an optional audio recording. Call logging runs
 * LogCall_Silently, then Get_ContactFromSearched_Pipedrive to find the person among already loaded
 * contacts. Next, Get_LogCall_JsonDataString builds the payload with the time helpers and the note
 * builder, a POST sends it, and LogCall_Adds_Audio_Recording_to_CallLog downloads the recording
 * and re-uploads it as multipart form data. Shared state lives in Pipedrive_Controller: the API
 * key, plus MeData, which GetPipedrive_GetMe_Domain fills and the payload reads for its user id.
 * Every method catches and logs its own exceptions and returns a fallback value instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ElleLix.AdditionalClasses;
using LogApp;
using System.Net;
using System.IO;
using ElleLix.Office365;
using ElleLix;
using Newtonsoft.Json;
using ElleLix.Properties;
using System.Web;


namespace ElleLix.CRMPopups.Pipedrive_CRM
{
    public class Pipedrive_Tasks
    {
        /// <summary>
        /// Calls the Pipedrive me endpoint with the given key and returns company_domain. It
        /// returns an empty string when the helper reports an error, data is missing, the domain is
        /// blank, or anything throws. With isTesting true it only reports the domain, so a key can
        /// be tried without changing the shared MeData.
        /// </summary>
        public static string GetPipedrive_GetMe_Domain(string apikey, bool isTesting)
        {
            string companyDomain = String.Empty;
            try
            {

                var _response = Pipedrive_Helper.httpWEbRequest(Pipedrive_Helper.GetPipedrive_GetMeURL(), apikey);

                if (!_response.isError)
                {
                    var _Me = JsonConvert.DeserializeObject<Pipedrive_ClassJson.MeData_Pipedrive_Response>(_response.responseData);

                    if (_Me.data != null)
                    {
                        if (!string.IsNullOrWhiteSpace(_Me.data.company_domain))
                        {
                            companyDomain = _Me.data.company_domain;
                        }

                        if (!isTesting)
                        {
                            // Get_LogCall_JsonDataString later reads MeData for user_id, so call
                            // logging depends on this having run with isTesting false.
                            Pipedrive_Controller.MeData = _Me.data;
                            Log4Net.WriteLog("Pipedrive GetMe: company_domain: [ " + _Me.data.company_domain + " ]  Email: [ " + _Me.data.email + " ] ", LogType.General);
                        }


                    }

                }



            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }

            return companyDomain;
        }


        /// <summary>
        /// Creates a Pipedrive person from a name and phone number and returns the URL that opens
        /// that person. It returns an empty string when creation fails. The number is sent exactly
        /// as given.
        /// </summary>
        public static string Get_CreateContactURL_Final(string name, string phoneNum)
        {
            string ContactURL = string.Empty;
            try
            {
                string formattedNumber = phoneNum;

                Log4Net.WriteLog("Creating Pipedrive NewContact: [" + formattedNumber + "]", LogType.CreateContact);

                Pipedrive_ClassJson.NewContactData_Pipedrive peopleObj = new Pipedrive_ClassJson.NewContactData_Pipedrive();
                peopleObj.name = name;
                peopleObj.phone = formattedNumber;
                peopleObj.visible_to = 3;

                string _postData = JsonConvert.SerializeObject(peopleObj);

                // The helper's list holds the HTTP status name at index 0 and the response body at
                // index 1. Creation counts only when the status is Created, not OK.
                var _responseList = Pipedrive_Helper.httpWEbRequest_PostData_List(Pipedrive_Helper.GetPipedrive_CreatePersonURL(), Pipedrive_Controller.Pipedrive_APIKey, _postData);


                if (_responseList[0] == HttpStatusCode.Created.ToString())
                {
                    Log4Net.WriteLog("NewContact Created Pipedrive : [" + formattedNumber + "]. Now Getting Contact URL to Open.", LogType.CreateContact);
                    var _json = _responseList[1];

                    var _response = JsonConvert.DeserializeObject<Pipedrive_ClassJson.NewPersonsData_Pipedrive_Response>(_json);

                    if (_response.success)
                    {
                        var newPerson = _response.data;


                        // Only a body with success true produces a URL and the merge into the
                        // controller's existing contacts. The URL is built from the id of the
                        // person returned in the response.
                        ContactURL = Pipedrive_Controller.GetContactURL_Final(newPerson.id.ToString());

                        frmMain.pipedriveController.MergeNewContactTo_ExistingContacts(newPerson);

                    }
                    else
                    {
                        Log4Net.WriteLog("Failed: Pipedrive NewContact Creation : name [" + name + "] phoneNum[" + formattedNumber + "].", LogType.CreateContact);
                    }



                }
                else
                {
                    Log4Net.WriteLog("Failed: Pipedrive NewContact Creation : name [" + name + "] phoneNum[" + formattedNumber + "].", LogType.CreateContact);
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
        /// Logs a finished call to Pipedrive without user interaction. It returns true once the
        /// call-log POST answers OK, even if the body then reports success false or the recording
        /// upload fails. It returns false when no loaded contact matches the other party's number.
        /// </summary>
        public static bool LogCall_Silently(LogCallInfo _logCallInfo)
        {
            bool isAdded = false;

            try
            {

                Log4Net.WriteLog("Creating Pipedrive Ticket For LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.General);


                GenericContactUser contactUser = Get_ContactFromSearched_Pipedrive(_logCallInfo.OtherPary);


                if (contactUser != null)
                {

                    string _postData = Get_LogCall_JsonDataString(contactUser, _logCallInfo);

                    var _responseList = Pipedrive_Helper.httpWEbRequest_PostData_List(Pipedrive_Helper.GetPipedrive_LogCallURL(), Pipedrive_Controller.Pipedrive_APIKey, _postData);


                    if (_responseList[0] == HttpStatusCode.OK.ToString())
                    {

                        isAdded = true;

                        var _json = _responseList[1];

                        var _response = JsonConvert.DeserializeObject<Pipedrive_ClassJson.LogCallData_Pipedrive_Response>(_json);

                        if (_response.success)
                        {
                            // The recording is attached only after a successful body, using the
                            // call-log data it returned. The attachment result is logged but does
                            // not change isAdded.
                            if (!string.IsNullOrWhiteSpace(_logCallInfo.Recording))
                            {
                                var _logCallData = _response.data;

                                LogCall_Adds_Audio_Recording_to_CallLog(_logCallInfo, _logCallData);
                            }
                            else
                            {
                                Log4Net.WriteLog("Pipedrive: Recording Audio Logging Failed: Recording URL in recentcalls.csv is Empty ", LogType.General);
                            }

                        }
                        else
                        {
                            Log4Net.WriteLog("Failed:  LogCallData_Pipedrive_Response [ False ]: Creating Pipedrive Add a call log For LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);


                        }

                    }
                    else
                    {
                        Log4Net.WriteLog("Failed: Creating Pipedrive Add a call log For LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);
                    }

                }
                else
                {
                    Log4Net.WriteLog("LogingCall Silently Failed, Contact Not Found From Pipedrive : logCallInfo [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }


            return isAdded;
        }



        /// <summary>
        /// Builds the JSON body for a Pipedrive call log. It returns an empty string if anything
        /// throws, for example when Pipedrive_Controller.MeData is null.
        /// </summary>
        private static string Get_LogCall_JsonDataString(GenericContactUser _contactUser, LogCallInfo _logCallInfo)
        {

            string _JsonDataString = string.Empty;

            try
            {


                int user_id = Pipedrive_Controller.MeData.id;

                // OtherPartyName ends in a space so it can sit directly before a number in the
                // subject. DisplayName wins; otherwise first and last names are joined and
                // trimmed. A contact with only a last name gives "Last ", and one with no names
                // leaves the value empty.
                string OtherPartyName = string.Empty;
                if (!string.IsNullOrWhiteSpace(_contactUser.DisplayName))
                {
                    OtherPartyName = _contactUser.DisplayName + " ";
                }
                else
                {
                    string _tempNameHolder = "";
                    if (!string.IsNullOrWhiteSpace(_contactUser.FirstName))
                    {
                        _tempNameHolder = _contactUser.FirstName + " ";

                    }


                    if (!string.IsNullOrWhiteSpace(_contactUser.LastName))
                    {
                        _tempNameHolder += _contactUser.LastName;

                    }

                    if (!string.IsNullOrWhiteSpace(_tempNameHolder))
                    {

                        _tempNameHolder = _tempNameHolder.Trim();

                        OtherPartyName = _tempNameHolder + " ";

                    }
                }




                string subject = "Call Logged from Sydalor Desktop.";
                string from_phone_number = _logCallInfo.MyExt;

                string to_phone_number = _logCallInfo.Called;


                // For outbound calls, from is the own extension and to is the dialled number. For
                // example: "Call Logged from CallerName 101. Call to ContactName 5551234." Inbound
                // calls below swap the numbers and the wording.
                subject = "Call Logged from " + _logCallInfo.CallerName + " " + from_phone_number + ". ";
                subject += "Call to " + OtherPartyName + _logCallInfo.Called + ".";

                if (!_logCallInfo.IsOutbund)
                {
                    from_phone_number = _logCallInfo.Caller;

                    to_phone_number = _logCallInfo.MyExt;

                    string _CalledName = _logCallInfo.CalledName + " ";

                    // For inbound calls, a non-blank DestinationName replaces CalledName as the
                    // label for the own extension.
                    if (!string.IsNullOrWhiteSpace(_logCallInfo.DestinationName)) _CalledName = _logCallInfo.DestinationName + " ";

                    subject = "Call Logged from " + _CalledName + to_phone_number + ". ";
                    subject += "Call from " + OtherPartyName + _logCallInfo.Caller + ".";
                }

                subject = subject + " Call was " + _logCallInfo.CallState + ".";

                string duration = "1";
                try
                {

                    TimeSpan _tsDuratation = new TimeSpan(0, 0, 1);

                    // Duration must be a TimeSpan string. For example, "00:02:05" gives 125 total
                    // seconds, sent as the string "125".
                    TimeSpan.TryParse(_logCallInfo.Duration, out _tsDuratation);

                    duration = Convert.ToInt64(_tsDuratation.TotalSeconds).ToString();


                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.General);
                }


                string start_time = Get_CallInfo_Time_Formated(_logCallInfo.StartTime);

                // The end time is the start time plus the duration, both parsed from the call
                // info, then formatted the same way as start_time.
                string end_time = Get_CallInfo_EndTime(_logCallInfo.StartTime, _logCallInfo.Duration);


                string note = Get_CallInfo_Body(OtherPartyName, _logCallInfo);


                // Outcome is always connected, whatever CallState says. CallState appears only in
                // the subject and the note.
                _JsonDataString = JsonConvert.SerializeObject(new Pipedrive_ClassJson.LogCallData_Pipedrive_PostRequest()
                {
                    user_id = user_id,
                    subject = subject,
                    duration = duration,
                    outcome = Pipedrive_ClassJson.Outcome_Pipedrive.connected,
                    from_phone_number = from_phone_number,
                    to_phone_number = to_phone_number,
                    start_time = start_time,
                    end_time = end_time,
                    person_id = _contactUser.ContactID,
                    note = note

                });

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }


            return _JsonDataString;


        }


        /// <summary>
        /// Builds the HTML note: one labelled line per call field separated by &lt;br&gt;, plus a
        /// recording link when one exists. Field values are inserted as they are, without encoding.
        /// </summary>
        private static string Get_CallInfo_Body(string OtherPartyName, LogCallInfo _logCallInfo)
        {

            string _body = string.Empty;
            try
            {



                string _tempBody = " <br><br>Call Info: <br><br>";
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


                if (!string.IsNullOrWhiteSpace(_logCallInfo.Recording))
                {
                    var Re_FileName = _logCallInfo.Recording;
                    string _RecURL = Re_FileName;
                    {
                        // The link carries ConfigSettings.Token_DesktopAccess as a token query
                        // parameter, built the same way as the download URL in
                        // LogCall_Adds_Audio_Recording_to_CallLog.
                        _RecURL = Re_FileName + "?token=" + ConfigSettings.Token_DesktopAccess;
                    }
                    string _recUrl = "<a href=\"" + _RecURL + "\">Recording_Link</a>";
                    _tempBody += "Recording URL: " + _recUrl + ". <br>";
                }
                else
                {
                    Log4Net.WriteLog("Pipedrive: For Call Note Body: Recording URL in recentcalls.csv is Empty ", LogType.General);
                }



                _body = _tempBody;

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }

            return _body;

        }


        /// <summary>
        /// Expands the number into every format in CRMHelperCls.AllFormats and searches only the
        /// contacts already loaded in Pipedrive_Controller. It returns the first match, or null
        /// when there is none.
        /// </summary>
        private static GenericContactUser Get_ContactFromSearched_Pipedrive(String _Num)
        {
            GenericContactUser contactFind = null;
            try
            {


                var _contactsSearched = Pipedrive_Controller.SearchFrom_LoadedContact_Pipedrive(Masking.Get_AllFormatedNumbers(_Num, CRMHelperCls.AllFormats));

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



        /// <summary>
        /// For example, start "10:00:00" and duration "00:01:30" give an end of 10:01:30 on the
        /// same day. The sum is turned back into text and reparsed by Get_CallInfo_Time_Formated,
        /// so it relies on the current culture reading its own DateTime output.
        /// </summary>
        private static string Get_CallInfo_EndTime(string _StartTime, string _Duration)
        {

            string _endationTime = string.Empty;
            try
            {

                TimeSpan _tsDuratation = new TimeSpan(0, 0, 1);
                TimeSpan.TryParse(_Duration, out _tsDuratation);

                DateTime dt = System.DateTime.Now;

                DateTime.TryParse(_StartTime, out dt);

                _endationTime = Get_CallInfo_Time_Formated(dt.Add(_tsDuratation).ToString());


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }

            return _endationTime;

        }



        /// <summary>
        /// Parses any text DateTime.TryParse accepts and writes it in 24-hour yyyy-MM-dd HH:mm:ss
        /// form. For example, 3:05:00 PM becomes 15:05:00 in the time part.
        /// </summary>
        private static string Get_CallInfo_Time_Formated(string _Time)
        {


            string _formdTime = string.Empty;
            try
            {
                DateTime dt = System.DateTime.Now;

                DateTime.TryParse(_Time, out dt);

                _formdTime = dt.ToString("yyyy-MM-dd HH:mm:ss");


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }

            return _formdTime;
        }



        #region Pipedrive LogCall Upload Recording File

        /// <summary>
        /// Attaches the call's recording to the Pipedrive call log with the given id. It returns
        /// true only when the upload answers OK and the body reports success.
        /// </summary>
        private static bool LogCall_Adds_Audio_Recording_to_CallLog(LogCallInfo _logCallInfo, Pipedrive_ClassJson.LogCallData_Pipedrive _CallLogData)
        {
            bool _isAudioLoggedCalLog = false;

            try
            {

                var Re_FileName = _logCallInfo.Recording;
                string _RecURL = Re_FileName;
                {
                    // This tokenised URL is used both to name the file and to download it inside
                    // FormUpload_PostData_AudioFile.
                    _RecURL = Re_FileName + "?token=" + ConfigSettings.Token_DesktopAccess;

                }


                var _responseList = FormUpload_PostData_AudioFile(Pipedrive_Helper.GetPipedrive_LogCall_AttachAudio_URL(_CallLogData.id), Pipedrive_Controller.Pipedrive_APIKey, _RecURL);

                if (_responseList[0] == HttpStatusCode.OK.ToString())
                {

                    var _json = _responseList[1];

                    var _response = JsonConvert.DeserializeObject<Pipedrive_ClassJson.LogCallData_Pipedrive_AudioRecordingResponse>(_json);

                    if (_response.success)
                    {

                        _isAudioLoggedCalLog = true;

                        Log4Net.WriteLog("Success: Pipedrive Attach an audio file to the call log For Contact ID: [ " + _CallLogData.person_id + " ]  Call Log ID: [ " + _CallLogData.id + " ]  LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);


                    }

                    else
                    {
                        Log4Net.WriteLog("Failed: Pipedrive Attach an audio file to the call log For LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);


                    }

                }
                else
                {
                    Log4Net.WriteLog("Failed: Pipedrive Attach an audio file to the call log For LogingCall Silently: [ " + _logCallInfo.ToString() + " ]", LogType.CreateContact);
                }



            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }




            return _isAudioLoggedCalLog;

        }



        /// <summary>
        /// Downloads the audio at _AudioFileURL and posts it as multipart form data to _url. It
        /// returns a two-item list: the status name, then the body.
        /// </summary>
        private static List<string> FormUpload_PostData_AudioFile(string _url, string _APIKey, string _AudioFileURL)
        {

            List<string> _returnData = new List<string>();

            try
            {
                // The list is preset to ExpectationFailed and an empty body, so callers can index
                // both items even when something throws before a response arrives.
                _returnData.Add(HttpStatusCode.ExpectationFailed.ToString());
                _returnData.Add(string.Empty);


                // The [APIKEY] placeholder in the template is replaced by the key. The log line
                // below writes the template, not the filled URL.
                string url = _url.Replace("[APIKEY]", _APIKey);

                Log4Net.WriteLog("Pipedrive Api: Post Data for URL [ " + _url + " ]  ", LogType.CreateContact);


                var Re_FileName = _AudioFileURL;
                string _RecURL = Re_FileName;

                Uri uriPut2 = new Uri(_RecURL);

                // LocalPath drops the query string, so the token stays out of the file name. For
                // example, a path ending in call_12.wav gives file name call_12.wav, fileformat
                // call_12 and content type audio/wav. A relative or malformed URL makes the Uri
                // constructor throw, which leaves the preset result.
                string FilePathPut = uriPut2.LocalPath;
                string FileName = System.IO.Path.GetFileName(FilePathPut);
                string FileName_WithoutEXT = System.IO.Path.GetFileNameWithoutExtension(FilePathPut);
                string FileExt = System.IO.Path.GetExtension(FilePathPut);
                FileExt = FileExt.Trim().Trim(new char[] { '.' });


                string ContentType = "audio/" + FileExt;



                // The whole recording is held in memory. A failed download yields zero bytes, and
                // the upload still goes ahead.
                byte[] _bytesAllData = Get_RecordingFileData_FromURL(_AudioFileURL);


                Dictionary<string, object> _postParameters = new Dictionary<string, object>();

                _postParameters.Add("filename", FileName);
                _postParameters.Add("fileformat", FileName_WithoutEXT);


                _postParameters.Add("file", new MultipartFormPost_WebRequest_FilePost.FileParameter(_bytesAllData, FileName, ContentType));


                string postURL = url;
                string userAgent = GenericWork.Get_UserAgent_ForWebRequest();


                Log4Net.WriteLog("Pipedrive Api: Post AudioFile Call Log, Data: URL [ " + _url + " ]  FileName [ " + FileName + " ]  FileName_WithoutEXT [ " + FileName_WithoutEXT + " ]  FileExt [ " + FileExt + " ]  ContentType [ " + ContentType + " ]  Audio File Bytes data.Length [ " + _bytesAllData.Length + " ] ", LogType.CreateContact);

                using (HttpWebResponse webResponse = MultipartFormPost_WebRequest_FilePost.MultipartFormDataPost(postURL, userAgent, _postParameters))
                {
                    // Index 0 gets the response's status name, and index 1 gets its body read as
                    // UTF-8 below.
                    _returnData[0] = webResponse.StatusCode.ToString();

                    var _ContentType = webResponse.ContentType.Trim().ToLower();


                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        var responseJson = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                        _returnData[1] = responseJson;
                    }


                    webResponse.Close();


                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }

            return _returnData;

        }




        private static byte[] Get_RecordingFileData_FromURL(string _URL)
        {

            byte[] _recordingData = new byte[0];
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    // DownloadData reads the entire response into one array. On any failure, the
                    // empty array set above is returned.
                    _recordingData = webClient.DownloadData(_URL);
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }


            return _recordingData;
        }




        #endregion


        #endregion


    }
}

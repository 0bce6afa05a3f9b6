/*
 * Performs plain HTTP GET and JSON POST calls for the Pipedrive code and builds its request URLs
 * from the controller's static configuration. Request URLs may contain an [APIKEY] placeholder,
 * which is replaced just before sending. The link builders fill [DOMAIN] and [CONTACTID]
 * placeholders from the configured templates and the stored company domain. GET results come back
 * in an HttpResponse_Custom carrying an error flag, a message and the body, and each status-200
 * GET also logs the rate-limit headers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ElleLix.CRMPopups.Pipedrive_CRM
{
    public class Pipedrive_Helper
    {
        #region HTTP Connectivity

        /// <summary>
        /// Sends a GET and returns the body as UTF-8 text with isError false on status 200. The URL
        /// is logged before the [APIKEY] substitution. HttpWebRequest throws a WebException for
        /// error status codes, so those reach the outer catch, which sets isError and the exception
        /// message. A non-200 code that does not throw returns isError true with
        /// "HttpStatusCode_NOT_OK".
        /// </summary>
        public static AdditionalClasses.HttpResponse_Custom httpWEbRequest(string url, string _APIKey)
        {
            AdditionalClasses.HttpResponse_Custom ReturnData = new AdditionalClasses.HttpResponse_Custom();
            try
            {
                LogApp.Log4Net.WriteLog("Pipedrive Api: Getting Data form URL [ " + url + " ]  ", LogApp.LogType.ERROR);
                url = url.Replace("[APIKEY]", _APIKey);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                httpWebRequest.Method = "GET";
                httpWebRequest.KeepAlive = true;
                string UserAgent = AdditionalClasses.GenericWork.Get_UserAgent_ForWebRequest();
                httpWebRequest.UserAgent = UserAgent;

                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        // A failure while reading the body is logged and leaves ReturnData as the
                        // default-constructed object.
                        try
                        {
                            using (Stream stream = httpResponse.GetResponseStream())
                            {
                                string _UnprocessedResponse = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                                ReturnData = new AdditionalClasses.HttpResponse_Custom(false, "", _UnprocessedResponse, httpResponse);

                                WriteResponseHeaders(httpResponse);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                        }
                    }
                    else
                    {
                        ReturnData = new AdditionalClasses.HttpResponse_Custom(true, "HttpStatusCode_NOT_OK", "", httpResponse);
                    }
                }
            }
            catch (Exception ex)
            {
                ReturnData.isError = true;
                ReturnData.error = ex.Message;

                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return ReturnData;
        }

        /// <summary>
        /// POSTs _Data as JSON and returns a two-element list: the response status name and the
        /// response body. Both slots are filled in advance, so after any exception the caller gets
        /// "ExpectationFailed" and an empty body. The same applies to error status codes, because
        /// GetResponse throws for them.
        /// </summary>
        public static List<String> httpWEbRequest_PostData_List(string url, string _APIKey, string _Data)
        {
            List<String> ReturnData = new List<String>();
            try
            {
                ReturnData.Add(HttpStatusCode.ExpectationFailed.ToString());
                ReturnData.Add("");

                LogApp.Log4Net.WriteLog("Pipedrive Api: Post Data for URL [ " + url + " ]  ", LogApp.LogType.ERROR);
                url = url.Replace("[APIKEY]", _APIKey);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));

                httpWebRequest.Headers.Clear();

                httpWebRequest.Method = "POST";
                httpWebRequest.KeepAlive = true;

                string UserAgent = AdditionalClasses.GenericWork.Get_UserAgent_ForWebRequest();
                httpWebRequest.UserAgent = UserAgent;

                // The body is encoded as UTF-8.
                // ContentLength must match this byte count.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(_Data);

                httpWebRequest.ContentType = "application/json";
                httpWebRequest.ContentLength = bytes.Length;

                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }

                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    ReturnData[0] = httpResponse.StatusCode.ToString();
                    string responseContentType = httpResponse.ContentType.Trim().ToLower();

                    //response
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        string _FullResponse = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                        ReturnData[1] = _FullResponse;
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return ReturnData;
        }

        /// <summary>
        /// Logs the rate-limit headers of a GET response. WebHeaderCollection.GetValues returns
        /// null for a header that is absent, so each value is kept only when present and not blank;
        /// missing ones log as empty brackets.
        /// </summary>
        static void WriteResponseHeaders(HttpWebResponse response)
        {
            try
            {
                string X_Ratelimit_Remaining = "";
                string X_Ratelimit_Total = "";
                string Ratelimit_RestTime = "";

                string[] Ratelimit = response.Headers.GetValues("X-RateLimit-Limit");
                string[] ratelimit_remaining = response.Headers.GetValues("X-Ratelimit-Remaining");
                string[] ratelimit_reset = response.Headers.GetValues("X-RateLimit-Reset");

                if (ratelimit_remaining != null && ratelimit_remaining[0] != null && !string.IsNullOrWhiteSpace(ratelimit_remaining[0]))
                {
                    X_Ratelimit_Remaining = ratelimit_remaining[0];
                }
                if (Ratelimit != null && Ratelimit[0] != null && !string.IsNullOrWhiteSpace(Ratelimit[0]))
                {
                    X_Ratelimit_Total = Ratelimit[0];
                }
                if (ratelimit_reset != null && ratelimit_reset[0] != null && !string.IsNullOrWhiteSpace(ratelimit_reset[0]))
                {
                    Ratelimit_RestTime = ratelimit_reset[0];
                }

                LogApp.Log4Net.WriteLog("Pipedrive API Response Headers, X-Ratelimit-Remaining: [ " + X_Ratelimit_Remaining + " ]  X-Ratelimit-Total: [ " + X_Ratelimit_Total + " ]  Ratelimit_RestTime: [ " + Ratelimit_RestTime + " ] ", LogApp.LogType.WARN);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        #endregion

        #region Links
        public static string GetPipedrive_GetMeURL()
        {
            string Pipedrive_GetMe_URL = string.Empty;
            try
            {
                // Joins the API base and sub path with no separator, so the configured values must
                // carry their own slash.
                Pipedrive_GetMe_URL = Pipedrive_Controller.Pipedrive_APIURL + Pipedrive_Controller.Pipedrive_GetMe_SubURL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Pipedrive_GetMe_URL;
        }

        public static string GetPipedrive_AllPersonsURL(string _DOMAIN)
        {
            string Pipedrive_GetPersons_URL = string.Empty;
            try
            {
                // Only [DOMAIN] is filled here. Any [STARTINDEX], [LIMIT] or [APIKEY] placeholders
                // in the sub URL are left for the loader and httpWEbRequest to fill.
                Pipedrive_GetPersons_URL = Pipedrive_Controller.Pipedrive_DomainURL.Replace("[DOMAIN]", _DOMAIN) + Pipedrive_Controller.Pipedrive_GetPersons_SubURL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Pipedrive_GetPersons_URL;
        }

        public static string GetPipedrive_CreatePersonURL()
        {
            string Pipedrive_CreatePerson_URL = string.Empty;
            try
            {
                // Plain concatenation, as in the GetMe link.
                Pipedrive_CreatePerson_URL = Pipedrive_Controller.Pipedrive_APIURL + Pipedrive_Controller.Pipedrive_CreatePerson_SubURL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Pipedrive_CreatePerson_URL;
        }

        public static string GetPipedrive_OpenPersonURL(string ContactID)
        {
            string URL_OpenPerson = string.Empty;
            try
            {
                // Uses the stored Pipedrive_CompanyDomain rather than a parameter, so before
                // StartCRM succeeds [DOMAIN] is replaced with an empty string.
                URL_OpenPerson = Pipedrive_Controller.Pipedrive_DomainURL.Replace("[DOMAIN]", Pipedrive_Controller.Pipedrive_CompanyDomain) + Pipedrive_Controller.Pipedrive_OpenPerson_URL;
                URL_OpenPerson = URL_OpenPerson.Replace("[CONTACTID]", ContactID);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return URL_OpenPerson;
        }

        public static string GetPipedrive_LogCallURL()
        {
            string Pipedrive_LogCall_URL = string.Empty;
            try
            {
                Pipedrive_LogCall_URL = Pipedrive_Controller.Pipedrive_APIURL + Pipedrive_Controller.Pipedrive_LogCall_SubURL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Pipedrive_LogCall_URL;
        }

        /// <summary>
        /// Turns the call-log URL into the recordings URL for one log by inserting "/ID/recordings"
        /// before "?api_token=". Example: base "…/X?api_token=[APIKEY]" with ID "42" gives
        /// "…/X/42/recordings?api_token=[APIKEY]". A base without "?api_token=" is returned
        /// unchanged.
        /// </summary>
        public static string GetPipedrive_LogCall_AttachAudio_URL(string LogCall_ID)
        {
            string Pipedrive_LogCall_URL = string.Empty;
            try
            {
                string BaseLink = GetPipedrive_LogCallURL();
                string PartToReplace = "/" + LogCall_ID + "/recordings?api_token=";
                Pipedrive_LogCall_URL = BaseLink.Replace("?api_token=", PartToReplace);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return Pipedrive_LogCall_URL;
        }
        #endregion
    }
}

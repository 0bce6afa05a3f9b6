/*
 * Wraps HttpWebRequest for the Freshdesk REST calls and builds endpoint URLs from templates held
 * on FreshdeskController. GET returns an HttpResponse_Custom, which the loader consumes. POST
 * returns a two-string list, which FreshdeskTasks consumes. Both send the Basic authorization
 * header from Get_AuthorizationHeader and a user agent from GenericWork. Neither throws: errors
 * are logged and folded into the return value. The URL builders substitute [DOMAIN], and
 * [CONTACTID] where needed, and leave any other placeholders for the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ElleLix.CRMPopups.Freshdesk_CRM
{
    /// <summary>
    /// Static HTTP and URL helpers. Freshdesk takes the API key as the user name of Basic
    /// authentication with "X" as the password. "[DOMAIN]" in Freshdesk_DomainURL is replaced with
    /// the configured domain.
    /// </summary>
    public class Freshdesk_Helper
    {
        #region HTTP Connectivity

        static string Get_AuthorizationHeader(string _APIKey)
        {
            // Example: key "abc" becomes "abc:X", which encodes to "Basic YWJjOlg=". ASCII
            // encoding turns any non-ASCII character of the key into '?'.
            return "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(_APIKey + ":X"));
        }

        /// <summary>
        /// Runs a GET and wraps the outcome. A failure is returned as isError true with the
        /// exception message instead of being thrown.
        /// </summary>
        public static AdditionalClasses.HttpResponse_Custom httpWEbRequest(string url, string _APIKey)
        {
            AdditionalClasses.HttpResponse_Custom ReturnData = new AdditionalClasses.HttpResponse_Custom();
            try
            {
                LogApp.Log4Net.WriteLog("Freshdesk Api: Getting Data form URL [ " + url + " ]  ", LogApp.LogType.WARN);

                // new Uri throws on an empty or malformed URL, for example when URL building
                // failed and returned an empty string. The catch turns that into an isError
                // result.
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                httpWebRequest.Method = "GET";
                httpWebRequest.KeepAlive = true;
                httpWebRequest.Accept = "application/json";
                httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, Get_AuthorizationHeader(_APIKey));
                httpWebRequest.UserAgent = AdditionalClasses.GenericWork.Get_UserAgent_ForWebRequest();

                // GetResponse throws for 4xx and 5xx, so only non-error statuses other than 200
                // reach the "HttpStatusCode_NOT_OK" branch.
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (Stream stream = httpResponse.GetResponseStream())
                        {
                            // The body is decoded as UTF-8 whatever charset the reply declares.
                            string _UnprocessedResponse = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                            ReturnData = new AdditionalClasses.HttpResponse_Custom(false, "", _UnprocessedResponse, httpResponse);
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
                // This sets the flags on whichever result object exists at that point, so callers
                // must check isError before they use responseData.
                ReturnData.isError = true;
                ReturnData.error = ex.Message;

                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return ReturnData;
        }

        /// <summary>
        /// POSTs a UTF-8 JSON body. It returns a two-item list: the status name and the response
        /// body. On failure the list stays as ExpectationFailed with an empty body.
        /// </summary>
        public static List<String> httpWEbRequest_PostData_List(string url, string _APIKey, string _Data)
        {
            List<String> ReturnData = new List<String>();
            try
            {
                // Defaults go in first so the list always holds two items, even when an exception
                // occurs before any reply. Callers can index [0] and [1] without checks.
                ReturnData.Add(HttpStatusCode.ExpectationFailed.ToString());
                ReturnData.Add("");

                LogApp.Log4Net.WriteLog("Freshdesk Api: Post Data for URL [ " + url + " ]  ", LogApp.LogType.WARN);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                httpWebRequest.Method = "POST";
                httpWebRequest.KeepAlive = true;
                httpWebRequest.Headers.Add(HttpRequestHeader.Authorization, Get_AuthorizationHeader(_APIKey));
                httpWebRequest.UserAgent = AdditionalClasses.GenericWork.Get_UserAgent_ForWebRequest();

                byte[] bytes = Encoding.UTF8.GetBytes(_Data);
                httpWebRequest.ContentType = "application/json";
                // ContentLength is the UTF-8 byte count, not the character count: "é" counts as 2.
                httpWebRequest.ContentLength = bytes.Length;

                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                }

                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    // The enum name is stored, e.g. 201 becomes "Created", and callers compare it
                    // against HttpStatusCode.Created.ToString().
                    ReturnData[0] = httpResponse.StatusCode.ToString();

                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        ReturnData[1] = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return ReturnData;
        }
        #endregion

        #region Links
        /// <summary>
        /// Example: template "https://[DOMAIN].freshdesk.com/" with domain "acme" and sub URL
        /// "api/v2/contacts" gives "https://acme.freshdesk.com/api/v2/contacts".
        /// </summary>
        public static string GetFreshdesk_URL(string _DOMAIN, string SubURL)
        {
            string URL = string.Empty;
            try
            {
                // If the domain template is null, Replace throws, the exception is logged, and an
                // empty URL is returned.
                URL = FreshdeskController.Freshdesk_DomainURL.Replace("[DOMAIN]", _DOMAIN) + SubURL;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return URL;
        }

        public static string GetFreshdesk_GetMeURL(string _DOMAIN)
        {
            // Unlike the other builders, this one takes the domain from the caller instead of
            // FreshdeskController.Freshdesk_Domain.
            return GetFreshdesk_URL(_DOMAIN, FreshdeskController.Freshdesk_GetMe_SubURL);
        }

        /// <summary>
        /// Paging placeholders [PAGE] and [LIMIT] stay in the URL for the loader to fill.
        /// </summary>
        public static string GetFreshdesk_AllContactsURL()
        {
            return GetFreshdesk_URL(FreshdeskController.Freshdesk_Domain, FreshdeskController.Freshdesk_GetContacts_SubURL);
        }

        public static string GetFreshdesk_CreateContactURL()
        {
            return GetFreshdesk_URL(FreshdeskController.Freshdesk_Domain, FreshdeskController.Freshdesk_CreateContact_SubURL);
        }

        public static string GetFreshdesk_CreateTicketURL()
        {
            return GetFreshdesk_URL(FreshdeskController.Freshdesk_Domain, FreshdeskController.Freshdesk_CreateTicket_SubURL);
        }

        public static string GetFreshdesk_OpenContactURL(string ContactID)
        {
            string URL = GetFreshdesk_URL(FreshdeskController.Freshdesk_Domain, FreshdeskController.Freshdesk_OpenContact_SubURL);
            // The contact id is substituted after the domain, e.g. ID "42" fills [CONTACTID] in
            // the open-contact sub URL.
            return URL.Replace("[CONTACTID]", ContactID);
        }
        #endregion
    }
}

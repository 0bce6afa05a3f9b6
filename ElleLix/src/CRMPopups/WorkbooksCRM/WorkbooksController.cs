using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace ElleLix.CRMPopups.WorkbooksCRM
{
    /// <summary>
    /// HTTP and URL helpers for Workbooks, and the connection test of the settings page. The API
    /// key goes into the URL in place of "[APIKEY]".
    /// </summary>
    public static class WorkbooksController
    {
        /// <summary>
        /// Runs a GET and wraps the outcome. A failure is returned as isError true with the
        /// exception message instead of being thrown.
        /// </summary>
        public static AdditionalClasses.HttpResponse_Custom httpWEbRequest(string url, string _APIKey)
        {
            AdditionalClasses.HttpResponse_Custom ReturnData = new AdditionalClasses.HttpResponse_Custom();
            try
            {
                // The URL is logged before the key is put in, so the key is not written to the log.
                LogApp.Log4Net.WriteLog("Workbooks Api: Getting Data form URL [ " + url + " ]  ", LogApp.LogType.WARN);
                url = url.Replace("[APIKEY]", _APIKey);

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                httpWebRequest.Method = "GET";
                httpWebRequest.KeepAlive = true;
                httpWebRequest.Accept = "application/json";
                httpWebRequest.UserAgent = AdditionalClasses.GenericWork.Get_UserAgent_ForWebRequest();

                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        using (Stream stream = httpResponse.GetResponseStream())
                        {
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
                ReturnData.isError = true;
                ReturnData.error = ex.Message;

                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            return ReturnData;
        }

        /// <summary>
        /// The people URL with its paging placeholders, e.g. "[STARTINDEX]" and "[LIMIT]", left in.
        /// </summary>
        public static string GetWorkbooks_PeopleURL()
        {
            return WorkbookData_GetAndLoad.Workbooks_APIURL + WorkbookData_GetAndLoad.Workbooks_GetPeople_SubURL;
        }

        public static string GetWorkbooks_OpenPersonURL(string ContactID)
        {
            return WorkbookData_GetAndLoad.Workbooks_OpenPerson_URL.Replace("[CONTACTID]", ContactID);
        }

        /// <summary>
        /// Asks for one person with the typed key. The key works when the reply is HTTP 200 with
        /// success true.
        /// </summary>
        public static Boolean WorkbooksConnection_Testing(string api_key)
        {
            Boolean IsValidCredentials = false;
            try
            {
                LogApp.Log4Net.WriteLog("Testing: Workbooks Connection.", LogApp.LogType.WARN);

                string url = GetWorkbooks_PeopleURL().Replace("[STARTINDEX]", "0").Replace("[LIMIT]", "1");
                AdditionalClasses.HttpResponse_Custom _response = httpWEbRequest(url, api_key);
                if (!_response.isError)
                {
                    var _people = JsonConvert.DeserializeObject<Workbooks_ClassJson.PeopleData_Workbooks_Response>(_response.responseData);
                    IsValidCredentials = (_people != null && _people.success);
                }

                LogApp.Log4Net.WriteLog("Testing: Workbooks Connection. IsValidCredentials: [ " + IsValidCredentials.ToString() + " ]", LogApp.LogType.WARN);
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

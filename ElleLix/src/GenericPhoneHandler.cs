using System;
using System.Net;
using LogApp;

namespace ElleLix
{
    /// <summary>
    /// HTTP requests to the desk phone (Yealink and Grandstream action URLs).
    /// </summary>
    public static class GenericPhoneHandler
    {
        /// <summary>
        /// Sends a GET with the phone's credentials and returns the HTTP status name, so a 200
        /// answer gives "OK" whatever the body holds. A failed request returns the error text.
        /// </summary>
        public static string httpWEbRequest(string url, string username, string password)
        {
            string result = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Method = "GET";
                request.Credentials = new NetworkCredential(username, password);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    result = response.StatusCode.ToString();
                }
            }
            catch (Exception ex)
            {
                result = ex.Message;
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return result;
        }

        /// <summary>
        /// Joins the phone address and the action URI: an address with http: or https: is used
        /// as it is, with a "/" added unless it ends with one; any other address gets "http://".
        /// </summary>
        public static string ApplyValidIP_ToURL(string urlOption, string phoneIp)
        {
            string tempUrl = string.Empty;
            if (phoneIp.Trim().ToLower().StartsWith("https:") || phoneIp.Trim().ToLower().StartsWith("http:"))
            {
                if (phoneIp.Trim().EndsWith("/"))
                {
                    tempUrl = phoneIp + urlOption;
                }
                else
                {
                    tempUrl = phoneIp + "/" + urlOption;
                }
            }
            else
            {
                tempUrl = "http://" + phoneIp + "/" + urlOption;
            }
            return tempUrl;
        }
    }
}

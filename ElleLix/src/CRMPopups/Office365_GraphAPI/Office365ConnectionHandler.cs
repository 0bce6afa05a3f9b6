/*
 * Signs in to Office 365 with MSAL and reads users, contacts, presence and calendars from
 * Microsoft Graph. LoginOffice365 starts Login_Async in the background, and callers poll
 * ConnectionState until it becomes Connected or Failed. SetToken stores the token, its expiry and
 * the account in fields. The Graph methods send that token through httpWEbRequest, and
 * Check_Connect_RefreshToken renews it in place. LogoutOffice365 removes the cached accounts and
 * clears every one of those fields. Each Graph read catches its own exceptions and logs them.
 */
using ElleLix.CRMPopups.Office365_GraphAPI.GraphResponces;
using LogApp;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    /// <summary>
    /// Signs in to Office 365 through MSAL (App.PublicClientApp) and reads users, contacts,
    /// presence and calendars from Microsoft Graph with the access token. A failed read returns
    /// null, which the controller logs.
    /// </summary>
    public class Office365ConnectionHandler
    {
        /// <summary>
        /// Base of the v1.0 endpoint; every request URL appends a relative path to it, so it must
        /// keep its trailing slash.
        /// </summary>
        private const string GraphURL = "https://graph.microsoft.com/v1.0/";

        /// <summary>
        /// The same scope list is used for the interactive, silent and refresh requests. A token
        /// obtained here therefore covers every Graph call below, and changing the list can make
        /// the user consent again.
        /// </summary>
        private static readonly string[] Scopes = new string[] { "User.Read", "User.Read.All", "Contacts.Read", "Presence.Read.All", "Calendars.Read", "Calendars.Read.Shared" };

        /// <summary>
        /// Written by LoginOffice365, Login_Async, LogoutOffice365 and Check_Connect_RefreshToken;
        /// outside code only reads it through ConnectionState.
        /// </summary>
        private ConnectionState_Office365 connectionState = ConnectionState_Office365.Disconnected;
        private string AccessToken = string.Empty;
        /// <summary>
        /// Starts at MinValue so isTokenInvalid reports true before the first sign-in and after
        /// logout.
        /// </summary>
        private DateTimeOffset AccessTokenExpiresOn = DateTimeOffset.MinValue;
        /// <summary>
        /// Set by SetToken; Check_Connect_RefreshToken does nothing while it is null.
        /// </summary>
        private IAccount Account = null;

        public ConnectionState_Office365 ConnectionState
        {
            get { return connectionState; }
        }

        /// <summary>
        /// Filled from the signed-in account by SetToken and emptied by LogoutOffice365.
        /// </summary>
        public string MyAccountUsername = string.Empty;

        public Office365ConnectionHandler()
        {
        }

        #region Login Logout

        /// <summary>
        /// Starts the sign-in and returns at once with the state Connecting; the state becomes
        /// Connected or Failed when the sign-in ends. A cached account is used silently, otherwise
        /// the Microsoft sign-in window opens over frm. isResetAccount forgets the cached accounts
        /// first, so another account can be chosen.
        /// </summary>
        public void LoginOffice365(string clientId, bool isResetAccount, System.Windows.Forms.Form frm)
        {
            try
            {
                // Set before the task starts, so a caller polling right after this call sees
                // Connecting rather than the previous state.
                connectionState = ConnectionState_Office365.Connecting;
                // The task is not awaited. Login_Async catches its own exceptions and reports its
                // outcome only through connectionState.
                Task loginTask = Login_Async(clientId, isResetAccount, frm);
            }
            catch (Exception ex)
            {
                connectionState = ConnectionState_Office365.Failed;
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private async Task Login_Async(string clientId, bool isResetAccount, System.Windows.Forms.Form frm)
        {
            try
            {
                // App is constructed with clientId before App.PublicClientApp is read.
                new App(clientId);
                IPublicClientApplication app = App.PublicClientApp;

                // The accounts are read before the reset so that the loop below removes each one
                // of them from the cache.
                IEnumerable<IAccount> accounts = await app.GetAccountsAsync();
                if (isResetAccount)
                {
                    foreach (IAccount acc in accounts)
                    {
                        await app.RemoveAsync(acc);
                    }
                    // An empty list makes firstAccount null, which skips the silent attempt and
                    // forces the interactive window.
                    accounts = new List<IAccount>();
                }

                AuthenticationResult result = null;
                IAccount firstAccount = accounts.FirstOrDefault();
                if (firstAccount != null)
                {
                    try
                    {
                        // Returns the cached token or renews it without UI. Only
                        // MsalUiRequiredException is caught here; any other failure reaches the
                        // outer catch and sets Failed.
                        result = await app.AcquireTokenSilent(Scopes, firstAccount).ExecuteAsync();
                    }
                    catch (MsalUiRequiredException ex)
                    {
                        Log4Net.WriteLog("Office 365 silent sign-in needs the user: " + ex.Message, LogType.General);
                    }
                }

                if (result == null)
                {
                    var builder = app.AcquireTokenInteractive(Scopes);
                    if (isResetAccount)
                    {
                        // After a reset the window asks the user to pick an account instead of
                        // signing in with the last one.
                        builder = builder.WithPrompt(Prompt.SelectAccount);
                    }
                    if (frm != null)
                    {
                        // Parents the sign-in window to frm; with frm null the window opens
                        // without a parent.
                        builder = builder.WithParentActivityOrWindow(frm.Handle);
                    }
                    result = await builder.ExecuteAsync();
                }

                // The token is stored before the state becomes Connected, so a caller that sees
                // Connected finds the token already set.
                SetToken(result);
                connectionState = ConnectionState_Office365.Connected;
                Log4Net.WriteLog("Office 365 Connected: [ " + MyAccountUsername + " ]", LogType.General);
            }
            catch (Exception ex)
            {
                connectionState = ConnectionState_Office365.Failed;
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Forgets the cached accounts and the token.
        /// </summary>
        public void LogoutOffice365()
        {
            try
            {
                IPublicClientApplication app = App.PublicClientApp;
                if (app != null)
                {
                    // Blocks the calling thread until the account list and each removal complete.
                    foreach (IAccount acc in app.GetAccountsAsync().Result)
                    {
                        app.RemoveAsync(acc).Wait();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            // These resets sit outside the try, so the local state is cleared even when removing
            // the cached accounts fails.
            AccessToken = string.Empty;
            AccessTokenExpiresOn = DateTimeOffset.MinValue;
            Account = null;
            MyAccountUsername = string.Empty;
            connectionState = ConnectionState_Office365.Disconnected;
        }

        /// <summary>
        /// Renews the token silently while connected; MSAL returns the cached one until it is near
        /// expiry. When the user has to sign in again, the state becomes Disconnected.
        /// </summary>
        public void Check_Connect_RefreshToken()
        {
            try
            {
                // Only a connected session with a known account is renewed; in any other state the
                // method does nothing.
                if (connectionState == ConnectionState_Office365.Connected && Account != null)
                {
                    // .Result wraps a failure in an AggregateException, which is why the catch
                    // also checks InnerException.
                    AuthenticationResult result = App.PublicClientApp.AcquireTokenSilent(Scopes, Account).ExecuteAsync().Result;
                    SetToken(result);
                }
            }
            catch (Exception ex)
            {
                if (ex is MsalUiRequiredException || ex.InnerException is MsalUiRequiredException)
                {
                    // Only a required user sign-in disconnects. Other failures, such as network
                    // errors, are logged and leave the state Connected.
                    connectionState = ConnectionState_Office365.Disconnected;
                }
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// True when there is no token or it has expired.
        /// </summary>
        public bool isTokenInvalid()
        {
            // An empty token or an expiry at or before now counts as invalid. For example, the
            // initial MinValue always gives true.
            return string.IsNullOrWhiteSpace(AccessToken) || AccessTokenExpiresOn <= DateTimeOffset.UtcNow;
        }

        /// <summary>
        /// Expects a successful result; a null result would throw, and both callers handle that in
        /// their own catch.
        /// </summary>
        private void SetToken(AuthenticationResult result)
        {
            AccessToken = result.AccessToken;
            AccessTokenExpiresOn = result.ExpiresOn;
            Account = result.Account;
            MyAccountUsername = result.Account != null ? result.Account.Username : string.Empty;
        }

        #endregion Login Logout

        #region Graph Requests

        public Responce_Users GetUsers()
        {
            Responce_Users all = null;
            try
            {
                // Requests up to 999 users per page and only the listed fields. With pages that
                // size, 2500 users take three requests: 999, 999 and 502.
                string url = GraphURL + "users?$select=id,displayName,givenName,surname,mobilePhone,businessPhones&$top=999";
                List<Value_Users> values = new List<Value_Users>();
                while (!string.IsNullOrWhiteSpace(url))
                {
                    // If any page fails or deserializes to null, the exception skips the rest, and
                    // the method returns null instead of a partial list.
                    Responce_Users page = JsonConvert.DeserializeObject<Responce_Users>(httpWEbRequest("GET", url, null));
                    if (page.Value != null)
                    {
                        values.AddRange(page.Value);
                    }
                    // The loop ends when the reply carries no next link.
                    url = page.NextLink;
                }
                // The combined reply holds the users of all pages; its next link is left unset.
                all = new Responce_Users();
                all.Value = values.ToArray();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return all;
        }

        public Responce_Contacts GetContacts()
        {
            Responce_Contacts all = null;
            try
            {
                // Pages through the signed-in user's contacts the same way GetUsers pages through
                // users, and also selects homePhones.
                string url = GraphURL + "me/contacts?$select=id,displayName,givenName,surname,mobilePhone,homePhones,businessPhones&$top=999";
                List<Value_Contacts> values = new List<Value_Contacts>();
                while (!string.IsNullOrWhiteSpace(url))
                {
                    Responce_Contacts page = JsonConvert.DeserializeObject<Responce_Contacts>(httpWEbRequest("GET", url, null));
                    if (page.Value != null)
                    {
                        values.AddRange(page.Value);
                    }
                    url = page.NextLink;
                }
                all = new Responce_Contacts();
                all.Value = values.ToArray();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return all;
        }

        /// <summary>
        /// ids is the comma-separated list from Office365HelperCode.GetAllUsersID, sent in one request.
        /// </summary>
        public Responce_Presence GetPresences(string ids)
        {
            Responce_Presence res = null;
            try
            {
                // Empty entries are dropped, so "a,,b," becomes ["a","b"] and an empty string
                // sends an empty array. A null ids throws, which is logged, and null is returned.
                string body = JsonConvert.SerializeObject(new { ids = ids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries) });
                // Every id goes in a single POST body shaped as {"ids":[...]}.
                res = JsonConvert.DeserializeObject<Responce_Presence>(httpWEbRequest("POST", GraphURL + "communications/getPresencesByUserId", body));
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return res;
        }

        public Responce_MyCalenders GetMyCalendars()
        {
            Responce_MyCalenders res = null;
            try
            {
                // A single request with no paging; only the first page of calendars is read.
                res = JsonConvert.DeserializeObject<Responce_MyCalenders>(httpWEbRequest("GET", GraphURL + "me/calendars?$select=name,owner", null));
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return res;
        }

        /// <summary>
        /// The owner's events from now until the next calendar load (the configured interval in
        /// minutes), in UTC.
        /// </summary>
        public Responce_CalenderEvents GetCalendarView_Events(string owner)
        {
            Responce_CalenderEvents res = null;
            try
            {
                DateTime start = DateTime.UtcNow;
                // With an interval of 15, the window runs from now to 15 minutes ahead.
                DateTime end = start.AddMinutes(frmMain.CalendarLoadInterval);
                // The owner address is escaped so that its characters cannot break the URL path.
                string url = GraphURL + "users/" + Uri.EscapeDataString(owner) + "/calendarView"
                    + "?startDateTime=" + start.ToString("yyyy-MM-ddTHH:mm:ssZ")
                    + "&endDateTime=" + end.ToString("yyyy-MM-ddTHH:mm:ssZ")
                    + "&$select=subject,start,end,location,organizer,attendees,iCalUId&$top=100";
                res = JsonConvert.DeserializeObject<Responce_CalenderEvents>(httpWEbRequest("GET", url, null));
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return res;
        }

        /// <summary>
        /// Sends one Graph request with the bearer token and returns the body. A non-success status
        /// throws, which the callers log.
        /// </summary>
        private string httpWEbRequest(string method, string url, string jsonBody)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
            request.Method = method;
            request.Accept = "application/json";
            request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + AccessToken);
            // Asks Graph to return event times in UTC.
            // Office365HelperCode.Get_DateTime_From_DateTimeOffset assumes UTC when it converts
            // them to local time.
            request.Headers.Add("Prefer", "outlook.timezone=\"UTC\"");
            request.UserAgent = AdditionalClasses.GenericWork.Get_UserAgent_ForWebRequest();

            // GET calls pass null and send no body.
            if (jsonBody != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(jsonBody);
                request.ContentType = "application/json";
                // The length is the UTF-8 byte count, not the character count; "é" counts as 2.
                request.ContentLength = bytes.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }

            // For a non-success status, GetResponse throws a WebException before any body is read.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                return new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            }
        }

        #endregion Graph Requests
    }
}

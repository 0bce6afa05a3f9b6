/*
 * Builds one MSAL public client application for Office 365 sign-in and keeps it in static fields,
 * so every caller reads the same instance through PublicClientApp. Each new App replaces both the
 * shared client id and the shared client.
 */
using LogApp;
using Microsoft.Identity.Client;
using System;
using System.Collections.Concurrent;
using System.Security.Claims;

namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    public class App
    {

        private static string ClientId = "YOUR_OFFICE365_CLIENT_ID";
        private static string Tenant = "common";
        private static string Instance = "https://login.microsoftonline.com/";




        public App(string _cid)
        {
            try
            {
                string cid = _cid;

                if (!string.IsNullOrWhiteSpace(cid))
                {
                    // A blank id keeps whatever ClientId already holds, so a later constructor
                    // call with an empty id reuses the previous one.
                    ClientId = cid;
                }
                else
                {
                    Log4Net.WriteLog("Office 365 ClientID is Empty.", LogType.General);
                }




                // The authority joins Instance and Tenant, and true asks MSAL to validate it. If
                // Build throws, the catch logs it and _clientApp keeps its earlier value, which is
                // null the first time.
                _clientApp = PublicClientApplicationBuilder
                    .Create(ClientId)
                    .WithAuthority(Instance + Tenant, true)
                    .WithDefaultRedirectUri()
                    .Build();

                TokenCacheHelper.EnableSerialization(_clientApp.UserTokenCache);


                Log4Net.WriteLog("PublicClientApplicationBuilder Using Office 365 ClientID: [ " + ClientId + " ]", LogType.General);

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.General);
            }

        }



        private static IPublicClientApplication _clientApp;

        public static IPublicClientApplication PublicClientApp { get { return _clientApp; } }
    }

}

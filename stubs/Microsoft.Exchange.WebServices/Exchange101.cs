// Plain stand-ins for the helper types of the "Exchange 101" EWS code samples (namespace Exchange101),
// used by ElleLix's Office365ContactHelper. There is no Exchange server here.
using System;
using System.Net;
using Microsoft.Exchange.WebServices.Data;

namespace Exchange101
{
    public class UserDataFromConsole
    {
        internal string EmailAddress { get; private set; }

        public Uri AutodiscoverUrl { get; set; }

        public static UserDataFromConsole GetUserData(string emailAddress, string password)
        {
            return new UserDataFromConsole { EmailAddress = emailAddress };
        }
    }

    public static class Service
    {
        /// <summary>
        /// Autodiscover needs the server, so without an AutodiscoverUrl this throws; with one, the
        /// service is returned and its first call throws.
        /// </summary>
        public static ExchangeService ConnectToService(UserDataFromConsole userData, object listener)
        {
            if (userData.AutodiscoverUrl == null)
            {
                throw new WebException("Autodiscover for " + userData.EmailAddress + " cannot reach an Exchange server.", WebExceptionStatus.ConnectFailure);
            }
            return new ExchangeService(userData.AutodiscoverUrl);
        }
    }
}

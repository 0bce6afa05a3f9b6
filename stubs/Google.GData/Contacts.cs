// A plain stand-in for the Google Data (GData) .NET client (Google.GData.Contacts, Google.Contacts), used by ElleLix.
// Google's contacts feed cannot be reached here: ContactsRequest.Get throws, as the real one does when the
// request fails.
using System.Collections.Generic;
using System.Net;
using Google.GData.Client;
using Google.GData.Contacts;
using Google.GData.Extensions;

namespace Google.GData.Contacts
{
    public class ContactsQuery
    {
        public ContactsQuery(string queryUri)
        {
            QueryUri = queryUri;
        }

        internal string QueryUri { get; }

        public int StartIndex { get; set; }

        public static string CreateContactsUri(string userID)
        {
            return "https://www.google.com/m8/feeds/contacts/" + userID + "/full";
        }
    }
}

namespace Google.Contacts
{
    public class ContactsRequest
    {
        public ContactsRequest(RequestSettings settings)
        {
            Settings = settings;
        }

        public RequestSettings Settings { get; }

        public Feed<T> Get<T>(ContactsQuery q)
        {
            throw new WebException("The Google contacts feed " + q.QueryUri + " cannot be reached.", WebExceptionStatus.ConnectFailure);
        }
    }

    public class Contact
    {
        public Name Name { get; set; }

        public IList<PhoneNumber> Phonenumbers { get; } = new List<PhoneNumber>();

        public IList<EMail> Emails { get; } = new List<EMail>();
    }
}

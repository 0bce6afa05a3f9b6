// A plain stand-in for the Google Data (GData) .NET client (Google.GData.Client), used by ElleLix.
using System.Collections.Generic;

namespace Google.GData.Client
{
    public class OAuth2Parameters
    {
        public string AccessToken { get; set; }

        public string RefreshToken { get; set; }
    }

    public class RequestSettings
    {
        public RequestSettings(string applicationName, OAuth2Parameters parameters)
        {
        }

        public bool AutoPaging { get; set; }

        public int PageSize { get; set; }

        public int Maximum { get; set; }
    }

    /// <summary>
    /// A page of a feed; with Google out of reach none is ever returned.
    /// </summary>
    public class Feed<T>
    {
        public IEnumerable<T> Entries { get; } = new List<T>();

        public int PageSize { get; }

        public int TotalResults { get; }
    }
}

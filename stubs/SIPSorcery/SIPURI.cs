// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// a SIP URI (scheme, user, host[:port], then parameters and headers kept as written).
using System;

namespace SIPSorcery.SIP
{
    public class SIPURI
    {
        private string m_scheme = "sip";
        private string m_parameters = string.Empty;

        public string User;

        /// <summary>
        /// Host and port as one value ("host" or "host:port"), so setting "ip:port" replaces both.
        /// </summary>
        public string Host;

        private SIPURI()
        { }

        /// <summary>
        /// Parses "scheme:[user@]host[:port][;params][?headers]". Throws FormatException when there
        /// is no scheme or no host.
        /// </summary>
        public static SIPURI ParseSIPURI(string uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }
            string text = uri.Trim();
            int colon = text.IndexOf(':');
            if (colon <= 0)
            {
                throw new FormatException("No scheme in SIP URI: " + uri);
            }
            SIPURI sipURI = new SIPURI();
            sipURI.m_scheme = text.Substring(0, colon);
            string rest = text.Substring(colon + 1);

            int headersStart = rest.IndexOf('?');
            string beforeHeaders = headersStart >= 0 ? rest.Substring(0, headersStart) : rest;
            int at = beforeHeaders.LastIndexOf('@');
            if (at >= 0)
            {
                sipURI.User = rest.Substring(0, at);
                rest = rest.Substring(at + 1);
            }
            int paramsStart = rest.IndexOfAny(new char[] { ';', '?' });
            sipURI.Host = paramsStart >= 0 ? rest.Substring(0, paramsStart) : rest;
            sipURI.m_parameters = paramsStart >= 0 ? rest.Substring(paramsStart) : string.Empty;
            if (sipURI.Host.Length == 0)
            {
                throw new FormatException("No host in SIP URI: " + uri);
            }
            return sipURI;
        }

        public override string ToString()
        {
            return m_scheme + ":" + (string.IsNullOrEmpty(User) ? string.Empty : User + "@") + Host + m_parameters;
        }
    }
}

// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// digest challenges and credentials (RFC 2617, MD5, with or without qop=auth).
using System;
using System.Security.Cryptography;
using System.Text;

namespace SIPSorcery.SIP
{
    /// <summary>
    /// Which credential header a digest answers with. A parsed WWW-Authenticate (or
    /// Authorization) gives Authorize; a Proxy-Authenticate (or Proxy-Authorization) gives
    /// ProxyAuthorization.
    /// </summary>
    public enum SIPAuthorisationHeadersEnum
    {
        Authorize,
        ProxyAuthorization,
    }

    public class SIPAuthenticationHeader
    {
        public SIPAuthorisationDigest SIPDigest;

        public SIPAuthenticationHeader(SIPAuthorisationDigest sipDigest)
        {
            SIPDigest = sipDigest;
        }

        /// <summary>
        /// The whole header line, for instance "Authorization: Digest username=...", without CRLF.
        /// </summary>
        public override string ToString()
        {
            return SIPDigest.HeaderName + ": " + SIPDigest.ToString();
        }
    }

    public class SIPAuthorisationDigest
    {
        private const string NONCE_COUNT = "00000001";
        private const string QOP_AUTH = "auth";
        private const string ALGORITHM_MD5 = "MD5";

        private bool m_challenge;
        private string m_username;
        private string m_password;
        private string m_uri;
        private string m_method;
        private string m_algorithm;

        public SIPAuthorisationHeadersEnum AuthorisationResponseType;
        public string Realm;
        public string Nonce;
        public string Opaque;
        /// <summary>
        /// The qop of the challenge; a credential answers with qop=auth when it lists "auth".
        /// </summary>
        public string Qop;
        public string Cnonce;
        public string Response;

        private SIPAuthorisationDigest()
        { }

        public SIPAuthorisationDigest(SIPAuthorisationHeadersEnum authorisationType, string realm, string username, string password, string uri, string nonce, string method)
        {
            AuthorisationResponseType = authorisationType;
            Realm = realm;
            m_username = username;
            m_password = password;
            m_uri = uri;
            Nonce = nonce;
            m_method = method;
        }

        /// <summary>
        /// The RFC 2617 response: MD5(HA1:nonce:HA2), or MD5(HA1:nonce:nc:cnonce:auth:HA2) with
        /// qop=auth and nc=00000001, where HA1 = MD5(username:realm:password) and HA2 = MD5(method:uri).
        /// </summary>
        public string Digest
        {
            get
            {
                string ha1 = GetMD5Hash(m_username + ":" + Realm + ":" + m_password);
                string ha2 = GetMD5Hash(m_method + ":" + m_uri);
                if (QopAuth != null)
                {
                    return GetMD5Hash(ha1 + ":" + Nonce + ":" + NONCE_COUNT + ":" + Cnonce + ":" + QOP_AUTH + ":" + ha2);
                }
                return GetMD5Hash(ha1 + ":" + Nonce + ":" + ha2);
            }
        }

        private string QopAuth
        {
            get
            {
                if (Qop != null)
                {
                    foreach (string qop in Qop.Split(','))
                    {
                        if (String.Equals(qop.Trim(), QOP_AUTH, StringComparison.OrdinalIgnoreCase))
                        {
                            return QOP_AUTH;
                        }
                    }
                }
                return null;
            }
        }

        internal string HeaderName
        {
            get
            {
                if (AuthorisationResponseType == SIPAuthorisationHeadersEnum.ProxyAuthorization)
                {
                    return m_challenge ? "Proxy-Authenticate" : "Proxy-Authorization";
                }
                return m_challenge ? "WWW-Authenticate" : "Authorization";
            }
        }

        private static string GetMD5Hash(string value)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder hash = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(value)))
                {
                    hash.Append(b.ToString("x2"));
                }
                return hash.ToString();
            }
        }

        /// <summary>
        /// Parses the value of a WWW-Authenticate, Proxy-Authenticate, Authorization or
        /// Proxy-Authorization header (headerName in lower case).
        /// </summary>
        internal static SIPAuthorisationDigest ParseDigest(string headerName, string value)
        {
            SIPAuthorisationDigest digest = new SIPAuthorisationDigest();
            digest.m_challenge = headerName.EndsWith("authenticate");
            digest.AuthorisationResponseType = headerName.StartsWith("proxy") ? SIPAuthorisationHeadersEnum.ProxyAuthorization : SIPAuthorisationHeadersEnum.Authorize;
            string text = value.Trim();
            if (text.StartsWith("Digest", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Substring("Digest".Length);
            }
            foreach (string parameter in SIPHeader.SplitList(text))
            {
                int equals = parameter.IndexOf('=');
                if (equals <= 0)
                {
                    continue;
                }
                string parameterValue = parameter.Substring(equals + 1).Trim();
                if (parameterValue.Length >= 2 && parameterValue.StartsWith("\"") && parameterValue.EndsWith("\""))
                {
                    parameterValue = parameterValue.Substring(1, parameterValue.Length - 2);
                }
                switch (parameter.Substring(0, equals).Trim().ToLowerInvariant())
                {
                    case "realm": digest.Realm = parameterValue; break;
                    case "nonce": digest.Nonce = parameterValue; break;
                    case "opaque": digest.Opaque = parameterValue; break;
                    case "qop": digest.Qop = parameterValue; break;
                    case "cnonce": digest.Cnonce = parameterValue; break;
                    case "response": digest.Response = parameterValue; break;
                    case "username": digest.m_username = parameterValue; break;
                    case "uri": digest.m_uri = parameterValue; break;
                    case "algorithm": digest.m_algorithm = parameterValue; break;
                }
            }
            return digest;
        }

        /// <summary>
        /// "Digest " and the parameters: for a credential username, realm, nonce, uri, response,
        /// then cnonce, nc and qop when qop=auth is used, opaque when given, and algorithm; for a
        /// challenge realm, nonce, qop, opaque and algorithm as received.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder("Digest ");
            if (m_challenge)
            {
                text.Append("realm=\"" + Realm + "\",nonce=\"" + Nonce + "\"");
                if (Qop != null)
                {
                    text.Append(",qop=\"" + Qop + "\"");
                }
                if (Opaque != null)
                {
                    text.Append(",opaque=\"" + Opaque + "\"");
                }
                if (m_algorithm != null)
                {
                    text.Append(",algorithm=" + m_algorithm);
                }
                return text.ToString();
            }
            text.Append("username=\"" + m_username + "\",realm=\"" + Realm + "\",nonce=\"" + Nonce + "\",uri=\"" + m_uri + "\",response=\"" + Response + "\"");
            if (QopAuth != null)
            {
                text.Append(",cnonce=\"" + Cnonce + "\",nc=" + NONCE_COUNT + ",qop=" + QOP_AUTH);
            }
            if (Opaque != null)
            {
                text.Append(",opaque=\"" + Opaque + "\"");
            }
            text.Append(",algorithm=" + (m_algorithm ?? ALGORITHM_MD5));
            return text.ToString();
        }
    }
}

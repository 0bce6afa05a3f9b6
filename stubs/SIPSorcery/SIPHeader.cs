// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// the header block of a SIP message. Known headers (Via, From, To, Call-ID, CSeq, Contact,
// Expires, Subscription-State and the digest headers) are parsed into fields; every other header
// is kept as written, and all of them render back in the order they were read.
using System;
using System.Collections.Generic;
using System.Text;

namespace SIPSorcery.SIP
{
    /// <summary>
    /// This stub gives fields only to the headers listed below and keeps every other header as a
    /// raw line, whereas SIPSorcery's SIPHeader also parses headers such as Max-Forwards,
    /// Content-Type and User-Agent into properties of their own.
    /// </summary>
    public class SIPHeader
    {
        private const string CRLF = "\r\n";
        private const string VIA = "Via";
        private const string FROM = "From";
        private const string TO = "To";
        private const string CALLID = "Call-ID";
        private const string CSEQ = "CSeq";
        private const string CONTACT = "Contact";
        private const string EXPIRES = "Expires";
        private const string SUBSCRIPTIONSTATE = "Subscription-State";
        private const string AUTH = "Authorization";
        private static readonly string[] m_knownHeaders = { VIA, FROM, TO, CALLID, CSEQ, CONTACT, EXPIRES, SUBSCRIPTIONSTATE, AUTH };

        public SIPViaSet Vias = new SIPViaSet();
        public SIPFromHeader From;
        public SIPToHeader To;
        public string CallId;
        public int CSeq;
        public SIPMethodsEnum CSeqMethod = SIPMethodsEnum.UNKNOWN;
        public List<SIPContactHeader> Contact = new List<SIPContactHeader>();
        /// <summary>
        /// -1 while no Expires header is present.
        /// </summary>
        public int Expires = -1;
        public string SubscriptionState;
        public SIPAuthenticationHeader AuthenticationHeader;
        /// <summary>
        /// A second credential line, rendered after AuthenticationHeader (for instance the proxy
        /// credential kept from a 407 when a 401 follows).
        /// </summary>
        public SIPAuthenticationHeader AuthenticationHeader2;

        private string m_cseqMethodText;
        /// <summary>
        /// Header order as read: a known header's name, or null with the whole line of an unknown one.
        /// </summary>
        private List<KeyValuePair<string, string>> m_order = new List<KeyValuePair<string, string>>();
        private int m_contentLength = -1;

        internal int ContentLength
        {
            get { return m_contentLength; }
        }

        private SIPHeader()
        { }

        internal static SIPHeader ParseSIPHeaders(List<string> lines)
        {
            SIPHeader header = new SIPHeader();
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                if (colon <= 0)
                {
                    throw new FormatException("Bad SIP header line: " + line);
                }
                string name = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                string known = null;
                switch (name.ToLowerInvariant())
                {
                    case "via":
                    case "v":
                        foreach (string via in SplitList(value))
                        {
                            header.Vias.Via.Add(SIPViaHeader.ParseSIPViaHeader(via));
                        }
                        known = VIA;
                        break;
                    case "from":
                    case "f":
                        header.From = SIPFromHeader.ParseFromHeader(value);
                        known = FROM;
                        break;
                    case "to":
                    case "t":
                        header.To = SIPToHeader.ParseToHeader(value);
                        known = TO;
                        break;
                    case "call-id":
                    case "i":
                        header.CallId = value;
                        known = CALLID;
                        break;
                    case "cseq":
                        string[] cseq = value.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        header.CSeq = Int32.Parse(cseq[0]);
                        header.m_cseqMethodText = cseq.Length > 1 ? cseq[1] : string.Empty;
                        header.CSeqMethod = SIPRequest.GetMethod(header.m_cseqMethodText);
                        known = CSEQ;
                        break;
                    case "contact":
                    case "m":
                        foreach (string contact in SplitList(value))
                        {
                            header.Contact.Add(SIPContactHeader.ParseContactHeader(contact));
                        }
                        known = CONTACT;
                        break;
                    case "expires":
                        header.Expires = Int32.Parse(value);
                        known = EXPIRES;
                        break;
                    case "subscription-state":
                        header.SubscriptionState = value;
                        known = SUBSCRIPTIONSTATE;
                        break;
                    case "www-authenticate":
                    case "proxy-authenticate":
                    case "authorization":
                    case "proxy-authorization":
                        SIPAuthenticationHeader auth = new SIPAuthenticationHeader(SIPAuthorisationDigest.ParseDigest(name.ToLowerInvariant(), value));
                        if (header.AuthenticationHeader == null)
                        {
                            header.AuthenticationHeader = auth;
                        }
                        else
                        {
                            header.AuthenticationHeader2 = auth;
                        }
                        known = AUTH;
                        break;
                    case "content-length":
                    case "l":
                        header.m_contentLength = Int32.Parse(value);
                        continue;
                }
                if (known == null)
                {
                    header.m_order.Add(new KeyValuePair<string, string>(null, name + ": " + value));
                }
                else if (!header.m_order.Contains(new KeyValuePair<string, string>(known, null)))
                {
                    header.m_order.Add(new KeyValuePair<string, string>(known, null));
                }
            }
            return header;
        }

        /// <summary>
        /// All header lines, each ending in CRLF, with Content-Length last.
        /// </summary>
        internal string ToString(int contentLength)
        {
            StringBuilder text = new StringBuilder();
            List<string> rendered = new List<string>();
            foreach (KeyValuePair<string, string> entry in m_order)
            {
                if (entry.Key == null)
                {
                    text.Append(entry.Value + CRLF);
                }
                else
                {
                    RenderHeader(entry.Key, text);
                    rendered.Add(entry.Key);
                }
            }
            foreach (string known in m_knownHeaders)
            {
                if (!rendered.Contains(known))
                {
                    RenderHeader(known, text);
                }
            }
            text.Append("Content-Length: " + contentLength + CRLF);
            return text.ToString();
        }

        private void RenderHeader(string known, StringBuilder text)
        {
            switch (known)
            {
                case VIA:
                    foreach (SIPViaHeader via in Vias.Via)
                    {
                        text.Append(via.ToString() + CRLF);
                    }
                    break;
                case FROM:
                    if (From != null)
                    {
                        text.Append("From: " + From.ToString() + CRLF);
                    }
                    break;
                case TO:
                    if (To != null)
                    {
                        text.Append("To: " + To.ToString() + CRLF);
                    }
                    break;
                case CALLID:
                    if (CallId != null)
                    {
                        text.Append("Call-ID: " + CallId + CRLF);
                    }
                    break;
                case CSEQ:
                    if (m_cseqMethodText != null || CSeq != 0)
                    {
                        string method = CSeqMethod != SIPMethodsEnum.UNKNOWN ? CSeqMethod.ToString() : m_cseqMethodText;
                        text.Append("CSeq: " + CSeq + " " + method + CRLF);
                    }
                    break;
                case CONTACT:
                    if (Contact.Count > 0)
                    {
                        text.Append("Contact: " + String.Join(", ", Contact) + CRLF);
                    }
                    break;
                case EXPIRES:
                    if (Expires >= 0)
                    {
                        text.Append("Expires: " + Expires + CRLF);
                    }
                    break;
                case SUBSCRIPTIONSTATE:
                    if (SubscriptionState != null)
                    {
                        text.Append("Subscription-State: " + SubscriptionState + CRLF);
                    }
                    break;
                case AUTH:
                    if (AuthenticationHeader != null)
                    {
                        text.Append(AuthenticationHeader.ToString() + CRLF);
                    }
                    if (AuthenticationHeader2 != null)
                    {
                        text.Append(AuthenticationHeader2.ToString() + CRLF);
                    }
                    break;
            }
        }

        /// <summary>
        /// Splits a header value at the commas that are outside quotes and angle brackets.
        /// </summary>
        internal static List<string> SplitList(string value)
        {
            List<string> items = new List<string>();
            bool quoted = false;
            bool bracketed = false;
            int start = 0;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\\' && quoted)
                {
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '<')
                {
                    bracketed = true;
                }
                else if (!quoted && c == '>')
                {
                    bracketed = false;
                }
                else if (!quoted && !bracketed && c == ',')
                {
                    items.Add(value.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            items.Add(value.Substring(start).Trim());
            items.RemoveAll(item => item.Length == 0);
            return items;
        }

        /// <summary>
        /// ";name=value;flag" into (name, value) pairs in order; a flag has a null value.
        /// </summary>
        internal static List<KeyValuePair<string, string>> ParseParameters(string text)
        {
            List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
            foreach (string part in text.Split(';'))
            {
                string parameter = part.Trim();
                if (parameter.Length == 0)
                {
                    continue;
                }
                int equals = parameter.IndexOf('=');
                if (equals < 0)
                {
                    parameters.Add(new KeyValuePair<string, string>(parameter, null));
                }
                else
                {
                    parameters.Add(new KeyValuePair<string, string>(parameter.Substring(0, equals).Trim(), parameter.Substring(equals + 1).Trim()));
                }
            }
            return parameters;
        }

        internal static string ToString(List<KeyValuePair<string, string>> parameters)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> parameter in parameters)
            {
                text.Append(";" + parameter.Key + (parameter.Value == null ? string.Empty : "=" + parameter.Value));
            }
            return text.ToString();
        }

        /// <summary>
        /// Splits a name-addr or addr-spec ("Name" &lt;uri&gt;;params, Name&lt;uri&gt;;params or uri;params)
        /// into display name (null when none), URI and the parameter text after it.
        /// </summary>
        internal static void ParseNameAddr(string value, out string name, out SIPURI uri, out string parameters)
        {
            string text = value.Trim();
            name = null;
            if (text.StartsWith("\""))
            {
                int end = 1;
                while (end < text.Length && text[end] != '"')
                {
                    end += text[end] == '\\' ? 2 : 1;
                }
                name = text.Substring(1, Math.Min(end, text.Length) - 1);
                text = end < text.Length ? text.Substring(end + 1).Trim() : string.Empty;
            }
            int open = text.IndexOf('<');
            if (open >= 0)
            {
                int close = text.IndexOf('>', open);
                if (close < 0)
                {
                    throw new FormatException("No closing '>' in: " + value);
                }
                if (name == null && open > 0)
                {
                    name = text.Substring(0, open).Trim();
                }
                uri = SIPURI.ParseSIPURI(text.Substring(open + 1, close - open - 1));
                parameters = text.Substring(close + 1).Trim();
            }
            else
            {
                int semicolon = text.IndexOf(';');
                uri = SIPURI.ParseSIPURI(semicolon >= 0 ? text.Substring(0, semicolon) : text);
                parameters = semicolon >= 0 ? text.Substring(semicolon) : string.Empty;
            }
        }

        internal static string ToString(string name, SIPURI uri)
        {
            return (string.IsNullOrEmpty(name) ? string.Empty : "\"" + name + "\" ") + "<" + uri.ToString() + ">";
        }
    }

    public class SIPViaSet
    {
        /// <summary>
        /// Via headers in message order, topmost first.
        /// </summary>
        public List<SIPViaHeader> Via = new List<SIPViaHeader>();

        public SIPViaHeader TopViaHeader
        {
            get { return Via.Count > 0 ? Via[0] : null; }
        }

        public SIPViaHeader BottomViaHeader
        {
            get { return Via.Count > 0 ? Via[Via.Count - 1] : null; }
        }
    }

    public class SIPViaHeader
    {
        private string m_protocol;
        private string m_sentBy;
        private List<KeyValuePair<string, string>> m_parameters;

        public string Branch
        {
            get { return GetParameter("branch"); }
        }

        /// <summary>
        /// The received parameter, null when the Via has none.
        /// </summary>
        public string ReceivedFromIPAddress
        {
            get { return GetParameter("received"); }
        }

        /// <summary>
        /// The rport value, 0 when the Via has no rport value.
        /// </summary>
        public int ReceivedFromPort
        {
            get
            {
                int port;
                Int32.TryParse(GetParameter("rport"), out port);
                return port;
            }
        }

        private SIPViaHeader()
        { }

        internal static SIPViaHeader ParseSIPViaHeader(string value)
        {
            SIPViaHeader via = new SIPViaHeader();
            string text = value.Trim();
            int space = text.IndexOfAny(new char[] { ' ', '\t' });
            if (space <= 0)
            {
                throw new FormatException("Bad Via header: " + value);
            }
            via.m_protocol = text.Substring(0, space);
            text = text.Substring(space + 1).Trim();
            int semicolon = text.IndexOf(';');
            via.m_sentBy = semicolon >= 0 ? text.Substring(0, semicolon).Trim() : text;
            via.m_parameters = SIPHeader.ParseParameters(semicolon >= 0 ? text.Substring(semicolon) : string.Empty);
            return via;
        }

        private string GetParameter(string name)
        {
            foreach (KeyValuePair<string, string> parameter in m_parameters)
            {
                if (String.Equals(parameter.Key, name, StringComparison.OrdinalIgnoreCase))
                {
                    return parameter.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// The whole header line, "Via: SIP/2.0/UDP host:port;params", without CRLF.
        /// </summary>
        public override string ToString()
        {
            return "Via: " + m_protocol + " " + m_sentBy + SIPHeader.ToString(m_parameters);
        }
    }

    public class SIPContactHeader
    {
        private string m_name;
        private string m_parameters;

        public SIPURI ContactURI;

        private SIPContactHeader()
        { }

        internal static SIPContactHeader ParseContactHeader(string value)
        {
            SIPContactHeader contact = new SIPContactHeader();
            SIPHeader.ParseNameAddr(value, out contact.m_name, out contact.ContactURI, out contact.m_parameters);
            return contact;
        }

        /// <summary>
        /// The header value, "Name" &lt;uri&gt;;params, without the "Contact: " name.
        /// </summary>
        public override string ToString()
        {
            return SIPHeader.ToString(m_name, ContactURI) + m_parameters;
        }
    }

    public class SIPFromHeader
    {
        private string m_name;
        private List<KeyValuePair<string, string>> m_parameters;

        public SIPURI FromURI;
        public string FromTag;

        private SIPFromHeader()
        { }

        internal static SIPFromHeader ParseFromHeader(string value)
        {
            SIPFromHeader from = new SIPFromHeader();
            string parameters;
            SIPHeader.ParseNameAddr(value, out from.m_name, out from.FromURI, out parameters);
            from.m_parameters = SIPHeader.ParseParameters(parameters);
            from.FromTag = TakeTag(from.m_parameters);
            return from;
        }

        /// <summary>
        /// Removes the tag parameter from the list and returns its value (null when absent).
        /// </summary>
        internal static string TakeTag(List<KeyValuePair<string, string>> parameters)
        {
            int index = parameters.FindIndex(parameter => String.Equals(parameter.Key, "tag", StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                return null;
            }
            string tag = parameters[index].Value;
            parameters.RemoveAt(index);
            return tag;
        }

        public override string ToString()
        {
            return SIPHeader.ToString(m_name, FromURI) + (string.IsNullOrEmpty(FromTag) ? string.Empty : ";tag=" + FromTag) + SIPHeader.ToString(m_parameters);
        }
    }

    public class SIPToHeader
    {
        private string m_name;
        private List<KeyValuePair<string, string>> m_parameters;

        public SIPURI ToURI;
        public string ToTag;

        private SIPToHeader()
        { }

        internal static SIPToHeader ParseToHeader(string value)
        {
            SIPToHeader to = new SIPToHeader();
            string parameters;
            SIPHeader.ParseNameAddr(value, out to.m_name, out to.ToURI, out parameters);
            to.m_parameters = SIPHeader.ParseParameters(parameters);
            to.ToTag = SIPFromHeader.TakeTag(to.m_parameters);
            return to;
        }

        public override string ToString()
        {
            return SIPHeader.ToString(m_name, ToURI) + (string.IsNullOrEmpty(ToTag) ? string.Empty : ";tag=" + ToTag) + SIPHeader.ToString(m_parameters);
        }
    }
}

// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// SIP requests and responses parsed from and rendered to text.
using System;
using System.Collections.Generic;
using System.Text;

namespace SIPSorcery.SIP
{
    public enum SIPMethodsEnum
    {
        UNKNOWN,
        SUBSCRIBE,
        NOTIFY,
    }

    /// <summary>
    /// What requests and responses share: the header block and the body.
    /// </summary>
    public abstract class SIPMessage
    {
        private const string CRLF = "\r\n";
        private const string SIP_VERSION = "SIP/2.0";

        public SIPHeader Header;
        public string Body = string.Empty;

        internal static bool IsResponse(string text)
        {
            return text.TrimStart('\r', '\n').StartsWith(SIP_VERSION + " ", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads the start line, the header lines (folded lines joined) and the body. The text may
        /// end without the blank line after the headers; a body longer than Content-Length is cut.
        /// </summary>
        protected static string Parse(SIPMessage message, string text)
        {
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }
            text = text.TrimStart('\r', '\n');
            string head = text;
            string body = string.Empty;
            int end = text.IndexOf(CRLF + CRLF);
            int separator = 4;
            if (end < 0)
            {
                end = text.IndexOf("\n\n");
                separator = 2;
            }
            if (end >= 0)
            {
                head = text.Substring(0, end);
                body = text.Substring(end + separator);
            }

            List<string> lines = new List<string>();
            foreach (string rawLine in head.Split('\n'))
            {
                string line = rawLine.TrimEnd('\r');
                if (line.Length == 0)
                {
                    continue;
                }
                if ((line[0] == ' ' || line[0] == '\t') && lines.Count > 1)
                {
                    lines[lines.Count - 1] += " " + line.Trim();
                }
                else
                {
                    lines.Add(line);
                }
            }
            if (lines.Count == 0)
            {
                throw new FormatException("Empty SIP message.");
            }
            string startLine = lines[0];
            lines.RemoveAt(0);
            message.Header = SIPHeader.ParseSIPHeaders(lines);

            byte[] bodyBytes = Encoding.UTF8.GetBytes(body);
            if (message.Header.ContentLength >= 0 && message.Header.ContentLength < bodyBytes.Length)
            {
                body = Encoding.UTF8.GetString(bodyBytes, 0, message.Header.ContentLength);
            }
            message.Body = body;
            return startLine;
        }

        /// <summary>
        /// Start line, headers, Content-Length, a blank line, then the body.
        /// </summary>
        protected string ToString(string startLine)
        {
            string body = Body ?? string.Empty;
            return startLine + CRLF + Header.ToString(Encoding.UTF8.GetByteCount(body)) + CRLF + body;
        }
    }

    public class SIPRequest : SIPMessage
    {
        private string m_methodText;

        public SIPMethodsEnum Method;
        public SIPURI URI;

        private SIPRequest()
        { }

        internal static SIPMethodsEnum GetMethod(string method)
        {
            SIPMethodsEnum value;
            if (method.Length > 0 && Char.IsLetter(method[0]) && Enum.TryParse(method, false, out value) && value != SIPMethodsEnum.UNKNOWN)
            {
                return value;
            }
            return SIPMethodsEnum.UNKNOWN;
        }

        /// <summary>
        /// Parses "METHOD uri SIP/2.0" plus headers and body; throws FormatException on a bad start line.
        /// </summary>
        public static SIPRequest ParseSIPRequest(string sipMessage)
        {
            SIPRequest request = new SIPRequest();
            string[] startLine = Parse(request, sipMessage).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (startLine.Length != 3 || !startLine[2].StartsWith("SIP/", StringComparison.OrdinalIgnoreCase))
            {
                throw new FormatException("Bad SIP request line.");
            }
            request.m_methodText = startLine[0];
            request.Method = GetMethod(startLine[0]);
            request.URI = SIPURI.ParseSIPURI(startLine[1]);
            return request;
        }

        public override string ToString()
        {
            string method = Method != SIPMethodsEnum.UNKNOWN ? Method.ToString() : m_methodText;
            return ToString(method + " " + URI.ToString() + " SIP/2.0");
        }
    }

    public class SIPResponse : SIPMessage
    {
        public int StatusCode;
        /// <summary>
        /// The reason phrase of the status line ("OK", "Unauthorized", ...).
        /// </summary>
        public string Status;

        private SIPResponse()
        { }

        /// <summary>
        /// Parses "SIP/2.0 code reason" plus headers and body; throws FormatException on a bad status line.
        /// </summary>
        public static SIPResponse ParseSIPResponse(string sipMessage)
        {
            SIPResponse response = new SIPResponse();
            string[] statusLine = Parse(response, sipMessage).Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (statusLine.Length < 2 || !statusLine[0].StartsWith("SIP/", StringComparison.OrdinalIgnoreCase))
            {
                throw new FormatException("Bad SIP status line.");
            }
            response.StatusCode = Int32.Parse(statusLine[1]);
            response.Status = statusLine.Length > 2 ? statusLine[2].Trim() : string.Empty;
            return response;
        }

        public override string ToString()
        {
            return ToString("SIP/2.0 " + StatusCode + " " + Status);
        }
    }
}

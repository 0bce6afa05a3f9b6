// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// the transport that parses what its channels receive and raises it as a request or a response.
// It resolves nothing; callers send through a channel to an end point they give.
using System;
using System.Collections.Generic;
using System.Net;

namespace SIPSorcery.SIP
{
    public delegate SIPDNSLookupResult ResolveSIPEndPointDelegate(SIPURI uri, bool async);
    public delegate void SIPTransportRequestDelegate(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPRequest sipRequest);
    public delegate void SIPTransportResponseDelegate(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPResponse sipResponse);

    /// <summary>
    /// Named as the resolver's return type only.
    /// </summary>
    public class SIPDNSLookupResult
    { }

    /// <summary>
    /// Named as a parameter type of trace handlers only.
    /// </summary>
    public enum SIPValidationFieldsEnum
    { }

    /// <summary>
    /// Passed to the SIPTransport constructor only; messages are not tracked as transactions.
    /// </summary>
    public class SIPTransactionEngine
    { }

    public class SIPTransport
    {
        private List<SIPChannel> m_channels = new List<SIPChannel>();
        private volatile bool m_shutdown;

        public event SIPTransportRequestDelegate SIPTransportRequestReceived;
        public event SIPTransportResponseDelegate SIPTransportResponseReceived;

        public SIPTransport(ResolveSIPEndPointDelegate sipResolver, SIPTransactionEngine transactionEngine)
        { }

        public void AddSIPChannel(SIPChannel sipChannel)
        {
            lock (m_channels)
            {
                m_channels.Add(sipChannel);
            }
            sipChannel.MessageReceived = MessageReceived;
        }

        /// <summary>
        /// Raises SIPTransportResponseReceived or SIPTransportRequestReceived on the channel's
        /// receive thread. Blank keep-alives and text that does not parse are dropped.
        /// </summary>
        private void MessageReceived(SIPChannel sipChannel, IPEndPoint remoteEndPoint, string message)
        {
            if (m_shutdown || message.Trim().Length == 0)
            {
                return;
            }
            SIPEndPoint remoteSIPEndPoint = new SIPEndPoint(remoteEndPoint);
            if (SIPMessage.IsResponse(message))
            {
                SIPResponse sipResponse;
                try
                {
                    sipResponse = SIPResponse.ParseSIPResponse(message);
                }
                catch (Exception)
                {
                    return;
                }
                SIPTransportResponseDelegate responseReceived = SIPTransportResponseReceived;
                if (responseReceived != null)
                {
                    responseReceived(sipChannel.SIPChannelEndPoint, remoteSIPEndPoint, sipResponse);
                }
            }
            else
            {
                SIPRequest sipRequest;
                try
                {
                    sipRequest = SIPRequest.ParseSIPRequest(message);
                }
                catch (Exception)
                {
                    return;
                }
                SIPTransportRequestDelegate requestReceived = SIPTransportRequestReceived;
                if (requestReceived != null)
                {
                    requestReceived(sipChannel.SIPChannelEndPoint, remoteSIPEndPoint, sipRequest);
                }
            }
        }

        /// <summary>
        /// Stops raising events and closes the channels.
        /// </summary>
        public void Shutdown()
        {
            m_shutdown = true;
            lock (m_channels)
            {
                foreach (SIPChannel sipChannel in m_channels)
                {
                    sipChannel.Close();
                }
                m_channels.Clear();
            }
        }
    }
}

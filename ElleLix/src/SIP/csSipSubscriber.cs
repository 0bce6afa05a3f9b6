/*
 * Keeps one SIP subscription alive against a registrar for one watched extension, as a presence,
 * dialog or message-summary subscription. The constructor picks the local address, and Start opens
 * a SIPSorcery transport and channel and sends the first SUBSCRIBE. That request is written out as
 * raw text, parsed, and stored in tableSipRequests under its Call-ID. Incoming 401 and 407 replies
 * amend the stored request with digest credentials and resend it. Incoming NOTIFY requests are
 * matched by Call-ID, turned into notifications through ParseXML and answered with 200 OK, and a
 * terminated subscription is sent again. C_SEQ, tableSipRequests and the SubscribeUser instance
 * are shared by all these paths.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using SIPSorcery.SIP;
using LogApp;
using SIPSorcery.Sys;
using System.Data;
using System.Threading;
using System.Net.Sockets;
using System.Net;

namespace ElleLix.SIP
{
    /// <summary>
    /// One instance serves one target extension and one subscriber type, and owns its own
    /// transport, channel, request table and CSeq counter.
    /// </summary>
    public class csSipSubscriber
    {
        /// <summary>
        /// Text form of the local address, fixed in the constructor by GetLocalIP and passed by
        /// Start to InitializeSIP, which parses it and binds the channel to it.
        /// </summary>
        private string LocalIP = String.Empty;
        /// <summary>
        /// Registrar as given by the caller, either an IP literal or a host name; it is written
        /// into every request URI and To/From header built here, while packets go to remoteEP
        /// resolved from it.
        /// </summary>
        private string Registrar = String.Empty;
        /// <summary>
        /// Account name used as the From user, in the Contact URI and in digest credentials;
        /// Password is read only when answering 401 and 407 challenges.
        /// </summary>
        private string User = String.Empty;
        private string Password = String.Empty;
        private string UserExtension = String.Empty;
        /// <summary>
        /// Extension being watched; Start passes it to the SubscribeUser as its target and logs it.
        /// </summary>
        public string OtherExtension = String.Empty;
        /// <summary>
        /// Created by InitializeSIP; its request and response events drive NOTIFY and challenge
        /// handling, while every send goes directly through localchannel.
        /// </summary>
        public SIPTransport Transport;
        public SIPMessage msg;
        /// <summary>
        /// Registrar endpoint: the IP parsed from Registrar or, failing that, the first DNS
        /// address, with frmMain.SipServerPort. Every SUBSCRIBE and every NOTIFY reply goes here;
        /// only challenge resends use the endpoint the response arrived from.
        /// </summary>
        public System.Net.IPEndPoint remoteEP;
        /// <summary>
        /// Bound with port 0, so the operating system picks a free port, which then appears in the
        /// Via header through localchannel.SIPChannelEndPoint.
        /// </summary>
        private System.Net.IPEndPoint localEndPoint;
        /// <summary>
        /// TCP or UDP channel chosen by frmMain.SipTransport; it stays null until InitializeSIP
        /// succeeds, and each sending method dereferences it inside its own try block, so a failed
        /// setup only produces logged errors.
        /// </summary>
        public SIPChannel localchannel;
        /// <summary>
        /// Set to true only when Registrar could not be parsed as an IP and was resolved through
        /// DNS instead.
        /// </summary>
        public bool UsingHost = false;
        /// <summary>
        /// Holds the per-subscription identifiers (Call-IDs, branch, tag, expiry) and the retry
        /// state AuthCount and GenerateNewCallID; it is created in Start, so Add, AddDialog and
        /// AddVoiceMail must not run before Start.
        /// </summary>
        private SubscribeUser user;
        /// <summary>
        /// CSeq counter shared by the three subscribe builders and the challenge handler. A
        /// subscribe raises it twice, once before the wrap check and once inside the CSeq header,
        /// so starting from 0 the first request carries CSeq 2. Each challenge resend raises it
        /// once more.
        /// </summary>
        private int C_SEQ = 0;
        /// <summary>
        /// Outgoing SUBSCRIBE requests keyed by Call-ID. Challenge replies look up and amend the
        /// stored request. NOTIFY handling uses membership to decide whether to parse the body, and
        /// copies the dialog tags into the stored entry. The builders lock the table; the event
        /// handlers read it without the lock.
        /// </summary>
        private Hashtable tableSipRequests = new Hashtable();

        /// <summary>
        /// Starts at 5060 and is overwritten by GetLocalIP with the port the OS picked for a probe
        /// UDP socket; the TCP path leaves it unchanged.
        /// </summary>
        int LocalPort = 5060;

        /// <summary>
        /// Tells the widget if the source is of type Lync, Voice Mail, Dialog, or Other Extension
        /// </summary>
        public SubscriberTypes SubscriberType = SubscriberTypes.OTHER_EXTENSION;

        /// <summary>
        /// Resolves the local address before any field is set, using the registrar argument
        /// directly, so construction may open a socket; nothing is bound or sent until Start.
        /// </summary>
        public csSipSubscriber(string username,
            string password,
            string registrar,
            string userextension,
            string otherextension, SubscriberTypes stype)
        {
            UsingHost = false;
            LocalIP = GetLocalIP(registrar);
            User = username;
            Password = password;
            UserExtension = userextension;
            Registrar = registrar;
            OtherExtension = otherextension;
            SubscriberType = stype;
            LogApp.Log4Net.WriteLog("Local Ip Get:" + LocalIP + " User:" + User + " UserExtension:" + UserExtension + " Registrar:" + Registrar, LogType.DEBUG);
        }

        /// <summary>
        /// Finds which local address the OS would use to reach the registrar by connecting a
        /// throw-away socket and reading its local endpoint. On any exception it logs and returns
        /// the loopback default it started with. As a side effect, the UDP paths store the probe
        /// socket's port in LocalPort.
        /// </summary>
        public string GetLocalIP(string registrar)
        {
            string LocalIP = "127.0.0.1";
            try
            {
                // A configured frmMain.LocalIPAddress wins over detection. The UDP probe still
                // runs, only to fill LocalPort, and its failures are ignored, so the configured
                // address is returned regardless.
                if (frmMain.LocalIPAddress.Length > 0)
                {
                    try
                    {
                        using (UdpClient udpClient = new UdpClient())
                        {
                            // Connect on a UDP socket sends no packet; it only fixes the default
                            // peer, which makes the stack choose a route and a local endpoint.
                            udpClient.Connect(registrar, frmMain.SipServerPort);
                            LocalPort = Convert.ToInt32(udpClient.Client.LocalEndPoint.ToString().Split(':')[1]);
                            udpClient.Close();
                        }
                    }
                    catch (Exception ee)
                    {

                    }
                    return frmMain.LocalIPAddress;
                }
                // With TCP the probe is a real connection to the registrar's SIP port, so an
                // unreachable server throws; the exception is logged and the loopback default is
                // returned.
                if (frmMain.SipTransport == SIPTransports.TCP)
                {
                    using (TcpClient tcpClient = new TcpClient())
                    {
                        tcpClient.Connect(registrar, frmMain.SipServerPort);
                        LocalIP = tcpClient.Client.LocalEndPoint.ToString().Split(':')[0];
                        tcpClient.Close();
                    }
                    return LocalIP;
                }
                // Detection used when no address is configured and the transport is not TCP: it
                // reads both the address and the port of the probe socket.
                using (UdpClient udpClient = new UdpClient())
                {
                    udpClient.Connect(registrar, frmMain.SipServerPort);
                    LocalPort = Convert.ToInt32(udpClient.Client.LocalEndPoint.ToString().Split(':')[1]);
                    LocalIP = udpClient.Client.LocalEndPoint.ToString().Split(':')[0];
                    udpClient.Close();
                }
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
            return LocalIP;
        }

        /// <summary>
        /// Sets up the transport and channel, creates the SubscribeUser with frmMain.ExpireTime,
        /// then sends the first subscribe matching SubscriberType. The order matters because the
        /// builders read localchannel, remoteEP and user. Any exception is logged and the
        /// subscription simply does not start.
        /// </summary>
        public void Start()
        {
            try
            {
                LogApp.Log4Net.WriteLog("Starting Subcription for:" + OtherExtension, LogType.INFO);
                InitializeSIP(LocalIP);
                user = new SubscribeUser(User, OtherExtension, frmMain.ExpireTime, false);
                // DIALOG and VOICE_MAIL get their own event package; every other type,
                // OTHER_EXTENSION included, falls through to the presence subscribe in Add.
                if (SubscriberType == SubscriberTypes.DIALOG)
                {
                    AddDialog(OtherExtension);
                }
                else if (SubscriberType == SubscriberTypes.VOICE_MAIL)
                {
                    AddVoiceMail(OtherExtension);
                }
                else
                {
                    Add(OtherExtension);
                }
                LogApp.Log4Net.WriteLog("Started Subcription for:" + OtherExtension, LogType.INFO);
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Resolves the registrar endpoint, binds a local channel of the configured transport on an
        /// OS-chosen port, and wires the transport's request and response events to this instance.
        /// Errors are logged rather than thrown, so the caller cannot tell that setup failed.
        /// </summary>
        public void InitializeSIP(string LocalIp)
        {
            try
            {
                int Port = 5060;
                try
                {
                    // A Registrar given as an IP literal is used directly; IPAddress.Parse throws
                    // for a host name, which sends control to the DNS fallback.
                    remoteEP = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(Registrar), frmMain.SipServerPort);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Takes the first address the resolver returns. If the lookup fails or
                        // returns no address, the exception is rethrown into the outer handler and
                        // remoteEP is left unset.
                        System.Net.IPAddress[] ipadd = System.Net.Dns.GetHostAddresses(Registrar);
                        remoteEP = new System.Net.IPEndPoint(ipadd[0], frmMain.SipServerPort);
                        UsingHost = true;
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
                // Port 0 asks the operating system for any free port, replacing the 5060 the
                // variable started with.
                Port = 0;
                localEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(LocalIp), Port);
                // ResolveSIPService is given as the resolver; every send in this class instead
                // uses localchannel.Send with an explicit endpoint.
                Transport = new SIPTransport(new SIPSorcery.SIP.ResolveSIPEndPointDelegate(ResolveSIPService), new SIPTransactionEngine());
                // Both handlers run for each message the transport receives on the channel added
                // below, and they filter on method and status themselves.
                Transport.SIPTransportRequestReceived += new SIPTransportRequestDelegate(Transport_SIPTransportRequestReceived);
                Transport.SIPTransportResponseReceived += new SIPTransportResponseDelegate(Transport_SIPTransportResponseReceived);
                // Any setting other than TCP gets a UDP channel.
                if (frmMain.SipTransport == SIPTransports.TCP)
                {
                    localchannel = new SIPTCPChannel(localEndPoint);
                }
                else//default should be UDP
                {
                    localchannel = new SIPUDPChannel(localEndPoint);
                }
                Transport.AddSIPChannel(localchannel);
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }


        public void OnSTUNRequestReceived(IPEndPoint localSIPEndPoint, System.Net.IPEndPoint remoteEndPoint, Byte[] Buffer, int bufferlenght)
        {
        }

        public void OnSIPResponseOutTraceEvent(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPResponse request)
        {
        }

        public void OnSIPResponseInTraceEvent(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPResponse request)
        {
        }

        public void OnSIPRequestOutTraceEvent(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPRequest request)
        {
        }

        public void OnSIPRequestInTraceEvent(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPRequest request)
        {
        }

        public void OnSIPBadResponseInTraceEvent(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, string msg, SIPValidationFieldsEnum errorfiled, string rawmsg)
        {
        }

        public void OnSIPBadRequestInTraceEvent(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, string msg, SIPValidationFieldsEnum errorfiled, string rawmsg)
        {
        }

        /// <summary>
        /// Returns null for every input; a null URI only causes an ArgumentNullException that is
        /// caught at once and logged.
        /// </summary>
        public static SIPDNSLookupResult ResolveSIPService(SIPURI sipURI, bool async)
        {
            try
            {
                if (sipURI == null)
                {
                    throw new ArgumentNullException("sipURI", "Cannot resolve SIP service on a null URI.");
                }
            }

            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
            return null;
        }

        /// <summary>
        /// Shuts the transport down before closing the channel. If Start never created the
        /// transport, the null dereference is logged and the channel is not closed.
        /// </summary>
        public void Stop()
        {
            try
            {
                Transport.Shutdown();
                localchannel.Close();
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Sends a presence SUBSCRIBE for user.To, the target set in Start; the to argument is not
        /// read. It advances C_SEQ, replaces the Call-ID when an earlier reply or a termination
        /// asked for it, and writes the request text by hand. The text is then parsed with
        /// SIPSorcery, recorded under its Call-ID and sent to remoteEP.
        /// </summary>
        public void Add(string to)
        {
            try
            {
                // When neither feature flag is on, nothing is sent and C_SEQ is left unchanged.
                if (!frmMain.isDesktopAppFeature && !frmMain.isElleLixFeature)
                    return;
                C_SEQ++;
                // The wrap happens before the second increment: with C_SEQ equal to MaxSeq, the
                // increment above gives MaxSeq+1, it resets to 1, and the header below carries 2.
                if (C_SEQ > frmMain.MaxSeq)
                {
                    C_SEQ = 1;
                }
                // The old Call-ID is captured first so its table entry can be removed after
                // RegenrateIDs replaces it; afterwards this local is used only for logging.
                string CallID = user.CallID;

                // GenerateNewCallID is raised by a failed SUBSCRIBE reply or a terminated NOTIFY.
                // Dropping the old entry means later NOTIFYs carrying the old Call-ID are still
                // acknowledged but no longer parsed.
                if (user.GenerateNewCallID == true)
                {
                    user.RegenrateIDs();
                    lock (tableSipRequests)
                    {
                        if (tableSipRequests.Contains(CallID))
                        {
                            try
                            {
                                tableSipRequests.Remove(CallID);
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }
                    CallID = user.CallID;
                }
                string SipRequest = string.Empty;
                {
                    // The TCP form puts transport=TCP in the request URI and adds a loose-routing
                    // Route header for the registrar; the UDP form omits both. Contact names the
                    // registrar's address and SIP port rather than the local one, the From tag
                    // comes from user.ToTag, and the CSeq header performs the second increment of
                    // C_SEQ.
                    if (frmMain.SipTransport == SIPTransports.TCP)
                    {
                        SipRequest = "SUBSCRIBE sip:" + user.To + "@" + Registrar + ";transport=TCP"
                            + " SIP/2.0\r\n"
                            + "Via: SIP/2.0/TCP " + localchannel.SIPChannelEndPoint.Address.ToString() + ":" + localchannel.SIPChannelEndPoint.Port + ";branch=" + user.BranchId + ";rport\r\n"
                            + "Max-Forwards: 70\r\n"
                            + "Contact: <sip:" + User + "@" + remoteEP.Address.ToString() + ":" + frmMain.SipServerPort + ">\r\n"
                            + "To: <sip:" + user.To + "@" + Registrar + ">\r\n"
                            + "From: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + user.ToTag + "\r\n"
                            + "Call-ID: " + user.CallID + "\r\n"
                            + "CSeq: " + ++C_SEQ + " SUBSCRIBE\r\n"
                            + "Expires: " + user.KeepAlive + "\r\n";
                        // Requests PIDF bodies; the non-dialog branch of ParseXML expects the
                        // presence, tuple and status elements of that format.
                        SipRequest = SipRequest + "Accept:  application/pidf+xml\r\n";
                        SipRequest = SipRequest + "Allow: INVITE, ACK, CANCEL, OPTIONS, BYE, REFER, NOTIFY, MESSAGE, SUBSCRIBE, INFO\r\n";
                        // The User-Agent version is built from the major, minor and build numbers
                        // of the entry assembly.
                        System.Version ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        SipRequest = SipRequest + "User-Agent: Sydalor Desktop/" + ver.Major + "." + ver.Minor + "." + ver.Build + "\r\n";
                        SipRequest = SipRequest + "Route: <sip:" + Registrar + ";lr>\r\n";
                        SipRequest = SipRequest + "Event: presence\r\n";
                        SipRequest = SipRequest + "Content-Length: 0";
                    }
                    else
                    {
                        SipRequest = "SUBSCRIBE sip:" + user.To + "@" + Registrar
                            + " SIP/2.0\r\n"
                            + "Via: SIP/2.0/UDP " + localchannel.SIPChannelEndPoint.Address.ToString() + ":" + localchannel.SIPChannelEndPoint.Port + ";branch=" + user.BranchId + ";rport\r\n"
                            + "Max-Forwards: 70\r\n"
                            + "Contact: <sip:" + User + "@" + remoteEP.Address.ToString() + ":" + frmMain.SipServerPort + ">\r\n"
                            + "To: <sip:" + user.To + "@" + Registrar + ">\r\n"
                            + "From: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + user.ToTag + "\r\n"
                            + "Call-ID: " + user.CallID + "\r\n"
                            + "CSeq: " + ++C_SEQ + " SUBSCRIBE\r\n"
                            + "Expires: " + user.KeepAlive + "\r\n";
                        SipRequest = SipRequest + "Accept:  application/pidf+xml\r\n";
                        SipRequest = SipRequest + "Allow: INVITE, ACK, CANCEL, OPTIONS, BYE, REFER, NOTIFY, MESSAGE, SUBSCRIBE, INFO\r\n";
                        System.Version ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        SipRequest = SipRequest + "User-Agent: Sydalor Desktop/" + ver.Major + "." + ver.Minor + "." + ver.Build + "\r\n";
                        SipRequest = SipRequest + "Event: presence\r\n";
                        SipRequest = SipRequest + "Content-Length: 0";
                    }
                }

                // Parsing the hand-built text yields a SIPRequest object that challenge handling
                // can later amend field by field; malformed text throws here and nothing is sent.
                SIPRequest req = SIPRequest.ParseSIPRequest(SipRequest);
                lock (tableSipRequests)
                {
                    // The table is capped by clearing it completely once it holds 100 entries,
                    // which also forgets the Call-IDs of this instance's own earlier
                    // subscriptions.
                    if (tableSipRequests.Count >= 100)
                    {
                        tableSipRequests.Clear();
                    }
                    // An existing entry for the same Call-ID is kept rather than replaced. A
                    // resubscribe on an unchanged Call-ID therefore leaves challenge handling
                    // working on the first stored request, with whatever tags NOTIFY handling
                    // copied into it.
                    if (tableSipRequests.Contains(user.CallID) == false)
                    {
                        tableSipRequests.Add(user.CallID, req);
                    }
                }
                // Reset so that each fresh subscribe allows up to three authenticated resends
                // before the response handler gives up.
                user.AuthCount = 0;

                // The request is sent as text on the channel directly to the registrar endpoint.
                localchannel.Send(remoteEP, req.ToString());
                // The C_SEQ logged here equals the CSeq header value, because no other increment
                // happens in between on this path.
                LogApp.Log4Net.WriteLog("Sending Subscribe To:" + user.To + " SEq:" + C_SEQ + " CallId:" + CallID + " To:" + remoteEP.ToString(), LogType.INFO);
                LogApp.Log4Net.WriteLog(req.ToString(), LogType.DEBUG);
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Follows the same sequence as Add, but for the dialog event package and keyed by
        /// user.DCallID, a Call-ID separate from the presence one. This lets a DIALOG subscriber
        /// hold presence and dialog subscriptions side by side in the table.
        /// </summary>
        public void AddDialog(string to)
        {
            try
            {
                if (!frmMain.isDesktopAppFeature && !frmMain.isElleLixFeature)
                    return;
                C_SEQ++;
                if (C_SEQ > frmMain.MaxSeq)
                {
                    C_SEQ = 1;
                }
                // Captured before RegenrateIDs so that the old dialog entry can be found and
                // removed.
                string CallID = user.DCallID;

                if (user.GenerateNewCallID == true)
                {
                    user.RegenrateIDs();
                    lock (tableSipRequests)
                    {
                        if (tableSipRequests.Contains(CallID))
                        {
                            try
                            {
                                LogApp.Log4Net.WriteLog("Removing Request for CallID:" + CallID, LogType.INFO);
                                tableSipRequests.Remove(CallID);
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }
                    CallID = user.DCallID;
                }
                string SipRequest = string.Empty;
                {
                    if (frmMain.SipTransport == SIPTransports.TCP)
                    {
                        SipRequest = "SUBSCRIBE sip:" + user.To + "@" + Registrar + ";transport=TCP"
                            + " SIP/2.0\r\n"
                            + "Via: SIP/2.0/TCP " + localchannel.SIPChannelEndPoint.Address.ToString() + ":" + localchannel.SIPChannelEndPoint.Port + ";branch=" + user.BranchId + ";rport\r\n"
                            + "Max-Forwards: 70\r\n"
                            + "Contact: <sip:" + User + "@" + remoteEP.Address.ToString() + ":" + frmMain.SipServerPort + ">\r\n"
                            + "To: <sip:" + user.To + "@" + Registrar + ">\r\n"
                            + "From: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + user.ToTag + "\r\n"
                            + "Call-ID: " + user.DCallID + "\r\n"
                            + "CSeq: " + ++C_SEQ + " SUBSCRIBE\r\n"
                            + "Expires: " + user.KeepAlive + "\r\n";
                        // Requests dialog-info bodies, which ParseXML reads through its dialog
                        // branch.
                        SipRequest = SipRequest + "Accept: application/dialog-info+xml\r\n";
                        SipRequest = SipRequest + "Allow: INVITE, ACK, CANCEL, OPTIONS, BYE, REFER, NOTIFY, MESSAGE, SUBSCRIBE, INFO\r\n";
                        System.Version ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        SipRequest = SipRequest + "User-Agent: Sydalor Desktop/" + ver.Major + "." + ver.Minor + "." + ver.Build + "\r\n";
                        SipRequest = SipRequest + "Route: <sip:" + Registrar + ";lr>\r\n";
                        SipRequest = SipRequest + "Event: dialog\r\n";
                        SipRequest = SipRequest + "Content-Length: 0";
                    }
                    else
                    {
                        // The UDP dialog request orders its headers differently, carries no Allow
                        // header, and sets Expires near the end.
                        SipRequest = "SUBSCRIBE sip:" + user.To + "@" + Registrar
                            + " SIP/2.0\r\n"
                            + "Via: SIP/2.0/UDP " + localchannel.SIPChannelEndPoint.Address.ToString() + ":" + localchannel.SIPChannelEndPoint.Port + ";branch=" + user.BranchId + ";rport\r\n"
                            + "From: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + user.ToTag + "\r\n"
                            + "To: <sip:" + user.To + "@" + Registrar + ">\r\n"
                            + "Call-ID: " + user.DCallID + "\r\n"
                            + "CSeq: " + ++C_SEQ + " SUBSCRIBE\r\n"
                            + "Max-Forwards: 70\r\n"
                            + "Contact: <sip:" + User + "@" + remoteEP.Address.ToString() + ":" + frmMain.SipServerPort + ">\r\n";
                        SipRequest = SipRequest + "Event: dialog\r\n";
                        SipRequest = SipRequest + "Accept: application/dialog-info+xml\r\n";
                        System.Version ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        SipRequest = SipRequest + "User-Agent: Sydalor Desktop/" + ver.Major + "." + ver.Minor + "." + ver.Build + "\r\n";
                        SipRequest = SipRequest + "Expires: " + user.KeepAlive + "\r\n";
                        SipRequest = SipRequest + "Content-Length: 0";
                    }
                }

                SIPRequest req = SIPRequest.ParseSIPRequest(SipRequest);
                lock (tableSipRequests)
                {
                    if (tableSipRequests.Count >= 100)
                    {
                        tableSipRequests.Clear();
                    }
                    // Keyed by DCallID, so dialog NOTIFYs are matched by the dialog Call-ID.
                    if (tableSipRequests.Contains(user.DCallID) == false)
                    {
                        tableSipRequests.Add(user.DCallID, req);
                    }
                }
                user.AuthCount = 0;
                localchannel.Send(remoteEP, req.ToString());
                LogApp.Log4Net.WriteLog("Sending Subscribe To:" + user.To + " SEq:" + C_SEQ + " CallId:" + CallID, LogType.INFO);
                LogApp.Log4Net.WriteLog(req.ToString(), LogType.DEBUG);
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Follows the same sequence as Add for the message-summary event package, using
        /// user.CallID as the key; the NOTIFY bodies it brings are plain text handled by the
        /// Messages-Waiting branch of ParseXML.
        /// </summary>
        public void AddVoiceMail(string to)
        {
            try
            {
                if (!frmMain.isDesktopAppFeature && !frmMain.isElleLixFeature)
                    return;
                C_SEQ++;
                if (C_SEQ > frmMain.MaxSeq)
                {
                    C_SEQ = 1;
                }
                string CallID = user.CallID;

                if (user.GenerateNewCallID == true)
                {
                    user.RegenrateIDs();
                    lock (tableSipRequests)
                    {
                        if (tableSipRequests.Contains(CallID))
                        {
                            try
                            {
                                LogApp.Log4Net.WriteLog("Removing Request for CallID:" + CallID, LogType.INFO);
                                tableSipRequests.Remove(CallID);
                            }
                            catch (Exception e)
                            {

                            }
                        }
                    }
                    CallID = user.CallID;
                }
                string SipRequest = string.Empty;
                {
                    if (frmMain.SipTransport == SIPTransports.TCP)
                    {
                        SipRequest = "SUBSCRIBE sip:" + user.To + "@" + Registrar + ";transport=TCP"
                            + " SIP/2.0\r\n"
                            + "Via: SIP/2.0/TCP " + localchannel.SIPChannelEndPoint.Address.ToString() + ":" + localchannel.SIPChannelEndPoint.Port + ";branch=" + user.BranchId + ";rport\r\n"
                            + "Max-Forwards: 70\r\n"
                            + "Contact: <sip:" + User + "@" + remoteEP.Address.ToString() + ":" + frmMain.SipServerPort + ">\r\n"
                            + "To: <sip:" + user.To + "@" + Registrar + ">\r\n"
                            + "From: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + user.ToTag + "\r\n"
                            + "Call-ID: " + user.CallID + "\r\n"
                            + "CSeq: " + ++C_SEQ + " SUBSCRIBE\r\n"
                            + "Expires: " + user.KeepAlive + "\r\n";
                        SipRequest = SipRequest + "Accept: application/simple-message-summary\r\n";
                        SipRequest = SipRequest + "Allow: INVITE, ACK, CANCEL, OPTIONS, BYE, REFER, NOTIFY, MESSAGE, SUBSCRIBE, INFO\r\n";
                        System.Version ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        SipRequest = SipRequest + "User-Agent: Sydalor Desktop/" + ver.Major + "." + ver.Minor + "." + ver.Build + "\r\n";
                        SipRequest = SipRequest + "Route: <sip:" + Registrar + ";lr>\r\n";
                        SipRequest = SipRequest + "Event: message-summary\r\n";
                        SipRequest = SipRequest + "Content-Length: 0";
                    }
                    else
                    {
                        // CallRegistrar is a local copy of Registrar, used in the UDP request URI
                        // and the To and From headers.
                        string CallRegistrar = Registrar;
                        SipRequest = "SUBSCRIBE sip:" + user.To + "@" + CallRegistrar
                            + " SIP/2.0\r\n"
                            + "Via: SIP/2.0/UDP " + localchannel.SIPChannelEndPoint.Address.ToString() + ":" + localchannel.SIPChannelEndPoint.Port + ";branch=" + user.BranchId + ";rport\r\n"
                            + "Max-Forwards: 70\r\n"
                            + "Contact: <sip:" + User + "@" + remoteEP.Address.ToString() + ":" + frmMain.SipServerPort + ">\r\n"
                            + "To: <sip:" + user.To + "@" + CallRegistrar + ">\r\n"
                            + "From: \"" + User + "\"<sip:" + User + "@" + CallRegistrar + ">;tag=" + user.ToTag + "\r\n"
                            + "Call-ID: " + user.CallID + "\r\n"
                            + "CSeq: " + ++C_SEQ + " SUBSCRIBE\r\n"
                            + "Expires: " + user.KeepAlive + "\r\n";
                        SipRequest = SipRequest + "Accept: application/simple-message-summary\r\n";
                        SipRequest = SipRequest + "Allow: INVITE, ACK, CANCEL, OPTIONS, BYE, REFER, NOTIFY, MESSAGE, SUBSCRIBE, INFO\r\n";
                        System.Version ver = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        SipRequest = SipRequest + "User-Agent: Sydalor Desktop/" + ver.Major + "." + ver.Minor + "." + ver.Build + "\r\n";
                        SipRequest = SipRequest + "Event: message-summary\r\n";
                        SipRequest = SipRequest + "Content-Length: 0";
                    }
                }

                SIPRequest req = SIPRequest.ParseSIPRequest(SipRequest);
                lock (tableSipRequests)
                {
                    if (tableSipRequests.Count >= 100)
                    {
                        tableSipRequests.Clear();
                    }
                    if (tableSipRequests.Contains(user.CallID) == false)
                    {
                        tableSipRequests.Add(user.CallID, req);
                    }
                }
                user.AuthCount = 0;

                localchannel.Send(remoteEP, req.ToString());
                LogApp.Log4Net.WriteLog("Sending Subscribe To:" + user.To + " SEq:" + C_SEQ + " CallId:" + CallID, LogType.INFO);
                LogApp.Log4Net.WriteLog(req.ToString(), LogType.DEBUG);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Has the same branches as Transport_SIPTransportResponseReceived, except that the 401
        /// path overwrites any proxy credential instead of moving it to AuthenticationHeader2, and
        /// neither challenge path changes or clears the header after sending. InitializeSIP wires
        /// the other method to the transport.
        /// </summary>
        public void Transport_SIPTransportResponseReceived_(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPResponse sipResponse)
        {
            try
            {
                string toUsername = sipResponse.Header.To.ToURI.User;
                SubscribeUser user = this.user;
                if (sipResponse.StatusCode == 401 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    user.AuthCount++;
                    if (user.AuthCount > 3)
                    {
                        LogApp.Log4Net.WriteLog("Auth Max Attempts made so stopping", LogType.INFO);
                        return;
                    }
                    SIPRequest sipRequest = tableSipRequests[sipResponse.Header.CallId] as SIPRequest;
                    sipRequest.Header.AuthenticationHeader = new SIPAuthenticationHeader(new SIPAuthorisationDigest(sipResponse.Header.AuthenticationHeader.SIPDigest.AuthorisationResponseType, sipResponse.Header.AuthenticationHeader.SIPDigest.Realm,
                        User,
                      Password, sipResponse.Header.To.ToURI.ToString(), sipResponse.Header.AuthenticationHeader.SIPDigest.Nonce, SIPMethodsEnum.SUBSCRIBE.ToString()));
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Opaque = sipResponse.Header.AuthenticationHeader.SIPDigest.Opaque;
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Qop = sipResponse.Header.AuthenticationHeader.SIPDigest.Qop;
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Cnonce = Crypto.GetRandomInt().ToString();
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Response = sipRequest.Header.AuthenticationHeader.SIPDigest.Digest;
                    sipRequest.Header.Expires = user.KeepAlive;
                    sipRequest.Header.CallId = sipResponse.Header.CallId;
                    sipRequest.Header.CSeq = ++C_SEQ;
                    sipRequest.Header.Contact[0].ContactURI.Host = sipResponse.Header.Vias.TopViaHeader.ReceivedFromIPAddress + ":" + sipResponse.Header.Vias.TopViaHeader.ReceivedFromPort;


                    localchannel.Send(remoteEndPoint.GetIPEndPoint(), sipRequest.ToString());
                }
                else if (sipResponse.StatusCode == 407 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    user.AuthCount++;
                    if (user.AuthCount > 3)
                    {
                        LogApp.Log4Net.WriteLog("Auth Max Attempts made so stopping", LogType.INFO);
                        return;
                    }
                    SIPRequest sipRequest = tableSipRequests[sipResponse.Header.CallId] as SIPRequest;
                    sipRequest.Header.AuthenticationHeader = new SIPAuthenticationHeader(new SIPAuthorisationDigest(SIPAuthorisationHeadersEnum.ProxyAuthorization, sipResponse.Header.AuthenticationHeader.SIPDigest.Realm,
                        User,
                       Password, sipResponse.Header.To.ToURI.ToString(), sipResponse.Header.AuthenticationHeader.SIPDigest.Nonce, SIPMethodsEnum.SUBSCRIBE.ToString()));
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Opaque = sipResponse.Header.AuthenticationHeader.SIPDigest.Opaque;
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Qop = sipResponse.Header.AuthenticationHeader.SIPDigest.Qop;
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Cnonce = Crypto.GetRandomInt().ToString();
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Response = sipRequest.Header.AuthenticationHeader.SIPDigest.Digest;
                    sipRequest.Header.Expires = user.KeepAlive;
                    sipRequest.Header.CallId = sipResponse.Header.CallId;
                    sipRequest.Header.CSeq = ++C_SEQ;
                    sipRequest.Header.Contact[0].ContactURI.Host = sipResponse.Header.Vias.TopViaHeader.ReceivedFromIPAddress + ":" + sipResponse.Header.Vias.TopViaHeader.ReceivedFromPort;


                    localchannel.Send(remoteEndPoint.GetIPEndPoint(), sipRequest.ToString());
                }
                else if (sipResponse.StatusCode == 481 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    user.GenerateNewCallID = true;
                }
                else if (sipResponse.StatusCode !=200 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    user.GenerateNewCallID = true;
                }
                else
                {
                    LogApp.Log4Net.WriteLog(string.Format("Error {0} {1}.", sipResponse.StatusCode, sipResponse.Status), LogType.DEBUG);
                }
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Turns a NOTIFY body into a notification. Message-summary text goes to
        /// csSipController.OnVoiceNotify on the calling thread, while dialog-info and presence XML
        /// each start a new thread running csSipController.NotifyThread with a csNotifyData.
        /// Failures outside the per-line loop are logged and raise no notification.
        /// </summary>
        public void ParseXML(string xml)
        {
            try
            {
                // Case-insensitive prefix test after trimming; any body that does not start with
                // Messages-Waiting: is treated as XML.
                if (xml.Trim().ToUpper().StartsWith("Messages-Waiting:".ToUpper()))
                {
                    LogApp.Log4Net.WriteLog("new xml["+xml +"]", LogType.INFO);
                    // Splitting on the characters CR and LF separately leaves an empty entry
                    // between each pair, and the length check below skips those entries.
                    string[] ss = xml.Split("\r\n".ToCharArray());
                    bool b_newMail = false;
                    string s_voiceMessage = "";
                    int i_messageCount = 0;
                    int i_totalMessage = 0;
                    for (int i = 0; i < ss.Length; i++)
                    {
                        try
                        {
                            if (ss[i].Trim().Length > 0)
                            {
                                //Voice-Message: 2/6 (0/0) 
                                if (ss[i].Trim().ToUpper().Contains("Voice-Message:".ToUpper()))
                                {
                                    // For "Voice-Message: 2/6 (0/0)" the text after the first
                                    // colon, trimmed, is "2/6 (0/0)". '/' sits at index 1, and '('
                                    // at index 4 replaces the space at index 3 as the end marker.
                                    // The first count is 2, and the second comes from "6 ", which
                                    // Convert.ToInt32 accepts as 6.
                                    s_voiceMessage = ss[i].Substring(ss[i].IndexOf(":") + 1).Trim();
                                    int index = s_voiceMessage.IndexOf('/');
                                    int indexOfSpace = s_voiceMessage.IndexOf(' ');
                                    if (s_voiceMessage.Contains("(")) indexOfSpace = s_voiceMessage.IndexOf('(');
                                    i_messageCount = Convert.ToInt32( s_voiceMessage.Substring(0, index));
                                    // For a value such as "2/6" there is neither a space nor a
                                    // parenthesis, so the end index is -1 and Substring throws.
                                    // The line's catch then leaves the total at 0, while the first
                                    // count is already set to 2.
                                    i_totalMessage = Convert.ToInt32(s_voiceMessage.Substring(index + 1, indexOfSpace - (index + 1)));                                    
                                }
                                else if (ss[i].Trim().ToUpper().Contains("Messages-Waiting:".ToUpper()))
                                {
                                    // Any value containing YES, in any case, counts as new mail;
                                    // otherwise b_newMail stays false.
                                    if (ss[i].Substring(ss[i].IndexOf(":") + 1).Trim().ToUpper().Contains("YES"))
                                    {
                                        b_newMail = true;
                                    }
                                }
                            }
                        }
                        catch (Exception ec)
                        {

                        }
                    }
                    // Raised once per body with the values from the last Voice-Message line, or
                    // with zeros and an empty string if none was parsed.
                    csSipController.OnVoiceNotify(b_newMail, i_messageCount, i_totalMessage, s_voiceMessage);
                }
                else
                {
                    // Removing prefixes makes the inferred table names plain local names, and the
                    // Tables lookups below depend on those names.
                    string expressionToRemoveNamespace = @"(</?)(\w+:)"; //remove namespaces ('<namespace:tagName>' becomes '<tagName>' and '</namespace:tagName>' becomes '</tagName>')
                    xml = Regex.Replace(xml, expressionToRemoveNamespace, "$1");

                    StringReader sr = new StringReader(xml);
                    DataSet ds = new DataSet();
                    // ReadXml infers tables from the element structure and links nested elements
                    // through generated columns named after the parent with an _Id suffix, such as
                    // the presence_Id and tuple_Id used below.
                    ds.ReadXml(sr);

                    if (ds.Tables.Contains("dialog"))
                    {
                        // Only the first dialog element is read; its id is treated as the
                        // extension and compared with URI users below.
                        string extension = ds.Tables["dialog"].Rows[0]["id"].ToString();
                        string dialogstate = ds.Tables["dialog"].Rows[0]["state"].ToString();

                        // A confirmed dialog is reported as connected without looking at the
                        // parties.
                        if (dialogstate.Trim().ToLower() == "confirmed")
                        {
                            // Each notification runs NotifyThread on a new thread, so ParseXML
                            // returns without waiting for it.
                            new Thread(new ParameterizedThreadStart(csSipController.NotifyThread)).Start(new csNotifyData(extension, "", "connected", dialogstate,string.Empty,false));
                        }
                        else if (ds.Tables.Contains("remote"))
                        {
                            DataTable dt1 = ds.Tables["remote"];
                            DataTable dt2 = ds.Tables["local"];
                            // Identity rows are tied to their parent remote or local element
                            // through the generated remote_id and local_id columns, which the
                            // Select filters use.
                            if (ds.Tables.Contains("identity"))
                            {
                                DataTable dt3 = ds.Tables["identity"];
                                string remote_id = dt1.Rows[0]["remote_id"].ToString();
                                string local_id = dt2.Rows[0]["local_id"].ToString();
                                string displayname = dt3.Select("remote_id=" + remote_id)[0]["display"].ToString();
                                string remoteid = dt3.Select("remote_id=" + remote_id)[0]["identity_text"].ToString();
                                string localid = dt3.Select("local_id=" + local_id)[0]["identity_text"].ToString();

                                SIPURI localsip = SIPURI.ParseSIPURI(localid);

                                SIPURI remotesip = SIPURI.ParseSIPURI(remoteid);
                                // When neither party's user equals the dialog id, the watched
                                // extension is reported as placing a call. Otherwise a newcall
                                // event is raised with the remote user, but only when the local
                                // and remote identities differ.
                                if (localsip.User != extension && remotesip.User != extension)
                                {
                                    new Thread(new ParameterizedThreadStart(csSipController.NotifyThread)).Start(new csNotifyData(extension, displayname, "callplaced", dialogstate, string.Empty, false));
                                }
                                else
                                {
                                    string displayNameLocal = dt3.Select("local_id=" + local_id)[0]["display"].ToString();
                                    if (localid.Trim() != remoteid.Trim())
                                    {
                                        new Thread(new ParameterizedThreadStart(csSipController.NotifyThread)).Start(new csNotifyData(extension, displayname, "newcall", dialogstate, remotesip.User,false));
                                    }
                                }
                            }
                        }
                    }
                    else                    
                    {
                        // Presence branch: the first presence row gives note and entity, the first
                        // tuple under it gives the id passed as the extension, and the status row
                        // under that tuple gives basic. A missing note, tuple or status makes a
                        // lookup throw, which is logged and raises no notification.
                        DataTable dt1 = ds.Tables["presence"];
                        DataTable dt2 = ds.Tables["tuple"];
                        DataTable dt3 = ds.Tables["status"];

                        DataRow dr = dt1.Rows[0];
                        string note = dr["note"].ToString();
                        string presence_Id = dr["presence_Id"].ToString();
                        string entity = dr["entity"].ToString();

                        // Select matches the generated numeric key, e.g. presence_Id 0 selects the
                        // tuples nested in the first presence element.
                        DataRow[] drs = dt2.Select("[presence_Id] = " + presence_Id);

                        string tuple_Id = drs[0]["tuple_Id"].ToString();
                        string id = drs[0]["id"].ToString();

                        string basic = dt3.Select("[tuple_id] = " + tuple_Id)[0]["basic"].ToString();
                        // Presence passes true as the last argument, where the dialog branches
                        // pass false.
                        new Thread(new ParameterizedThreadStart(csSipController.NotifyThread)).Start(new csNotifyData(id, entity, note, basic, "", true));
                    }
                }
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Performs the same steps as Transport_SIPTransportRequestReceived; InitializeSIP wires
        /// the other method to the transport.
        /// </summary>
        public void Transport_SIPTransportRequestReceived_(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPRequest sipRequest)
        {
            try
            {
                if (sipRequest.Method == SIPMethodsEnum.NOTIFY)
                {
                    if (tableSipRequests.Contains(sipRequest.Header.CallId))
                    {
                        string address = sipRequest.Header.Contact[0].ToString();
                        string sub = sipRequest.Header.SubscriptionState;//active;expires=86397;
                        ParseXML(sipRequest.Body.TrimStart(Environment.NewLine.ToCharArray()));

                    }

                    string toUsername = sipRequest.Header.From.FromURI.User;

                    if (tableSipRequests.Contains(sipRequest.Header.CallId))
                    {
                        try
                        {
                            SIPRequest sipRequest1 = tableSipRequests[sipRequest.Header.CallId] as SIPRequest;
                            sipRequest1.Header.From.FromTag = sipRequest.Header.To.ToTag;
                            sipRequest1.Header.To.ToTag = sipRequest.Header.From.FromTag;
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    string SipResponse = string.Empty;
                    if (frmMain.SipTransport == SIPTransports.TCP)
                    {
                        SipResponse = "SIP/2.0 200 OK\r\n" +
                            "Via: SIP/2.0/TCP " + Registrar + ":" + frmMain.SipServerPort + ";rport=" + frmMain.SipServerPort + ";branch=" + sipRequest.Header.Vias.BottomViaHeader.Branch + "\r\n" +
                            "Contact: " + sipRequest.URI.ToString() + "\r\n" +
                            "To: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + sipRequest.Header.To.ToTag + "\r\n" +
                            "From: <sip:" + toUsername + "@" + Registrar + ">;tag=" + sipRequest.Header.From.FromTag + "\r\n" +
                            "Call-ID: " + sipRequest.Header.CallId + "\r\n" +
                            "CSeq: " + sipRequest.Header.CSeq + " NOTIFY\r\n" +
                            "Content-Length: 0";
                    }
                    else
                    {
                        SipResponse = "SIP/2.0 200 OK\r\n";
                        foreach (SIPViaHeader item in sipRequest.Header.Vias.Via)
                        {
                            SipResponse = SipResponse + item.ToString() + "\r\n";
                        }


                        SipResponse = SipResponse +
                            "Contact: " + sipRequest.URI.ToString() + "\r\n" +
                            "To: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + sipRequest.Header.To.ToTag + "\r\n" +
                            "From: <sip:" + toUsername + "@" + Registrar + ">;tag=" + sipRequest.Header.From.FromTag + "\r\n" +
                            "Call-ID: " + sipRequest.Header.CallId + "\r\n" +
                            "CSeq: " + sipRequest.Header.CSeq + " NOTIFY\r\n" +
                            "Content-Length: 0";
                    }
                    SIPResponse SipResponseStr = SIPResponse.ParseSIPResponse(SipResponse);
                    localchannel.Send(remoteEP, SipResponseStr.ToString());
                    try
                    {
                        if (sipRequest.Header.SubscriptionState.ToLower().Contains("terminated"))
                        {
                            LogApp.Log4Net.WriteLog("Subscription For Call ID Terminated:" + user.CallID, LogType.INFO);
                            user.GenerateNewCallID = true;
                            if (SubscriberType == SubscriberTypes.OTHER_EXTENSION)
                            {
                                Add(user.To);
                            }else if (SubscriberType == SubscriberTypes.DIALOG)
                            {
                                Add(user.To);
                                AddDialog(user.To);
                            }
                            else
                            {
                                AddVoiceMail(user.To);
                            }
                        }
                    }
                    catch (Exception e)
                    {

                    }
                    LogApp.Log4Net.WriteLog("" + Environment.NewLine + SipResponseStr.ToString(), LogType.DEBUG);
                }
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Handles every response the transport receives but acts only on SUBSCRIBE ones. Digest
        /// challenges are answered by amending and resending the stored request, any other non-200
        /// status marks the Call-ID for renewal, and the rest is logged at debug level.
        /// </summary>
        public void Transport_SIPTransportResponseReceived(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPResponse sipResponse)
        {
            try
            {
                string toUsername = sipResponse.Header.To.ToURI.User;
                SubscribeUser user = this.user;
                // For a 401, the credential header type is taken from the challenge itself.
                if (sipResponse.StatusCode == 401 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    // AuthCount is reset to 0 by every fresh subscribe, so the fourth challenge in
                    // a row ends the exchange without a resend.
                    user.AuthCount++;
                    if (user.AuthCount > 3)
                    {
                        LogApp.Log4Net.WriteLog("Auth Max Attempts made so stopping", LogType.INFO);
                        return;
                    }
                    // The stored request is found by the response's Call-ID. If it was never
                    // stored, or was dropped by the 100-entry clear, the cast yields null and the
                    // next dereference throws, which is logged.
                    SIPRequest sipRequest = tableSipRequests[sipResponse.Header.CallId] as SIPRequest;
                    // A proxy credential left over from an earlier 407 is moved to
                    // AuthenticationHeader2 before the main slot is replaced, so it is not lost
                    // when the 401 credential is built.
                    if (sipRequest.Header.AuthenticationHeader != null && sipRequest.Header.AuthenticationHeader.SIPDigest.AuthorisationResponseType == SIPAuthorisationHeadersEnum.ProxyAuthorization)
                    {
                        sipRequest.Header.AuthenticationHeader2 = sipRequest.Header.AuthenticationHeader;
                    }
                    // Digest inputs are the challenge's realm and nonce, this account's User and
                    // Password, the response's To URI as the digest URI, and SUBSCRIBE as the
                    // method.
                    sipRequest.Header.AuthenticationHeader = new SIPAuthenticationHeader(new SIPAuthorisationDigest(sipResponse.Header.AuthenticationHeader.SIPDigest.AuthorisationResponseType, sipResponse.Header.AuthenticationHeader.SIPDigest.Realm,
                        User,
                      Password, sipResponse.Header.To.ToURI.ToString(), sipResponse.Header.AuthenticationHeader.SIPDigest.Nonce, SIPMethodsEnum.SUBSCRIBE.ToString()));
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Opaque = sipResponse.Header.AuthenticationHeader.SIPDigest.Opaque;
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Qop = sipResponse.Header.AuthenticationHeader.SIPDigest.Qop;
                    // Opaque, qop and a fresh random client nonce are set before Digest is read on
                    // the next line, because with qop present the digest response covers the
                    // client nonce.
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Cnonce = Crypto.GetRandomInt().ToString();
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Response = sipRequest.Header.AuthenticationHeader.SIPDigest.Digest;
                    sipRequest.Header.Expires = user.KeepAlive;
                    sipRequest.Header.CallId = sipResponse.Header.CallId;
                    // The resend takes a new CSeq from the shared counter, e.g. after a subscribe
                    // sent with CSeq 2 the first resend carries 3.
                    sipRequest.Header.CSeq = ++C_SEQ;
                    // The Contact host is replaced by the address and port the server reports in
                    // the received and rport parameters of the top Via, that is, where the server
                    // saw the request come from.
                    sipRequest.Header.Contact[0].ContactURI.Host = sipResponse.Header.Vias.TopViaHeader.ReceivedFromIPAddress + ":" + sipResponse.Header.Vias.TopViaHeader.ReceivedFromPort;
                    // The resend goes back to where the challenge came from, which need not be
                    // remoteEP.
                    localchannel.Send(remoteEndPoint.GetIPEndPoint(), sipRequest.ToString());
                    if (sipRequest.Header.AuthenticationHeader != null)
                    {
                        try
                        {
                            sipRequest.Header.AuthenticationHeader.SIPDigest.AuthorisationResponseType = SIPAuthorisationHeadersEnum.Authorize;
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    // Both credential slots are cleared after sending, so the stored request holds
                    // no credentials when the next challenge amends it.
                    sipRequest.Header.AuthenticationHeader2 = null;
                    sipRequest.Header.AuthenticationHeader = null;
                }
                else if (sipResponse.StatusCode == 407 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    user.AuthCount++;
                    if (user.AuthCount > 3)
                    {
                        LogApp.Log4Net.WriteLog("Auth Max Attempts made so stopping", LogType.INFO);
                        return;
                    }
                    SIPRequest sipRequest = tableSipRequests[sipResponse.Header.CallId] as SIPRequest;

                    // A 407 is a proxy challenge, so the header type is always ProxyAuthorization,
                    // whatever type the challenge itself names.
                    sipRequest.Header.AuthenticationHeader = new SIPAuthenticationHeader(new SIPAuthorisationDigest(SIPAuthorisationHeadersEnum.ProxyAuthorization, sipResponse.Header.AuthenticationHeader.SIPDigest.Realm,
                        User,
                       Password, sipResponse.Header.To.ToURI.ToString(), sipResponse.Header.AuthenticationHeader.SIPDigest.Nonce, SIPMethodsEnum.SUBSCRIBE.ToString()));
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Opaque = sipResponse.Header.AuthenticationHeader.SIPDigest.Opaque;
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Qop = sipResponse.Header.AuthenticationHeader.SIPDigest.Qop;
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Cnonce = Crypto.GetRandomInt().ToString();
                    sipRequest.Header.AuthenticationHeader.SIPDigest.Response = sipRequest.Header.AuthenticationHeader.SIPDigest.Digest;
                    sipRequest.Header.Expires = user.KeepAlive;
                    sipRequest.Header.CallId = sipResponse.Header.CallId;
                    sipRequest.Header.CSeq = ++C_SEQ;
                    sipRequest.Header.Contact[0].ContactURI.Host = sipResponse.Header.Vias.TopViaHeader.ReceivedFromIPAddress + ":" + sipResponse.Header.Vias.TopViaHeader.ReceivedFromPort;

                    localchannel.Send(remoteEndPoint.GetIPEndPoint(), sipRequest.ToString());
                    // Unlike the 401 path, this path leaves the proxy header on the stored
                    // request, so a following 401 finds it and moves it to AuthenticationHeader2.
                    if (sipRequest.Header.AuthenticationHeader != null)
                    {
                        try
                        {
                            sipRequest.Header.AuthenticationHeader.SIPDigest.AuthorisationResponseType = SIPAuthorisationHeadersEnum.ProxyAuthorization;
                        }
                        catch (Exception e)
                        {

                        }
                    }
                }
                else if (sipResponse.StatusCode == 481 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    // Only the flag is set here; the new Call-ID is made the next time Add,
                    // AddDialog or AddVoiceMail runs.
                    user.GenerateNewCallID = true;
                }
                else if (sipResponse.StatusCode != 200 && sipResponse.Header.CSeqMethod == SIPMethodsEnum.SUBSCRIBE)
                {
                    // Every other status on a SUBSCRIBE also flags renewal, including provisional
                    // 1xx replies and 202; only exactly 200 falls through to the debug log.
                    user.GenerateNewCallID = true;
                }
                else
                {
                    // Reached for 200 replies and for responses to methods other than SUBSCRIBE;
                    // in both cases the message reads "Error" but is only logged.
                    LogApp.Log4Net.WriteLog(string.Format("Error {0} {1}.", sipResponse.StatusCode, sipResponse.Status), LogType.DEBUG);
                }
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Answers incoming NOTIFY requests and ignores every other method without a response. A
        /// NOTIFY whose Call-ID is in tableSipRequests has its body parsed and its tags copied into
        /// the stored request. Every NOTIFY, known or not, gets a hand-built 200 OK sent to
        /// remoteEP, and a terminated subscription state triggers a new subscribe.
        /// </summary>
        public void Transport_SIPTransportRequestReceived(SIPEndPoint localSIPEndPoint, SIPEndPoint remoteEndPoint, SIPRequest sipRequest)
        {
            try
            {
                if (sipRequest.Method == SIPMethodsEnum.NOTIFY)
                {
                    if (tableSipRequests.Contains(sipRequest.Header.CallId))
                    {
                        string address = sipRequest.Header.Contact[0].ToString();
                        string sub = sipRequest.Header.SubscriptionState;//active;expires=86397;
                        // Using Environment.NewLine as a character array removes any leading CR or
                        // LF characters in any mix, not just one newline sequence.
                        ParseXML(sipRequest.Body.TrimStart(Environment.NewLine.ToCharArray()));

                    }

                    string toUsername = sipRequest.Header.From.FromURI.User;

                    if (tableSipRequests.Contains(sipRequest.Header.CallId))
                    {
                        try
                        {
                            // The stored request takes the NOTIFY's To tag as its From tag and the
                            // NOTIFY's From tag as its To tag, so a later challenge resend built
                            // from it carries this dialog's tags.
                            SIPRequest sipRequest1 = tableSipRequests[sipRequest.Header.CallId] as SIPRequest;
                            sipRequest1.Header.From.FromTag = sipRequest.Header.To.ToTag;
                            sipRequest1.Header.To.ToTag = sipRequest.Header.From.FromTag;
                        }
                        catch (Exception e)
                        {

                        }
                    }
                    string SipResponse = string.Empty;
                    // Over TCP the reply carries one Via built from Registrar and the server port,
                    // using the branch of the bottom received Via; over UDP every received Via is
                    // copied as it arrived.
                    if (frmMain.SipTransport == SIPTransports.TCP)
                    {
                        SipResponse = "SIP/2.0 200 OK\r\n" +
                            "Via: SIP/2.0/TCP " + Registrar + ":" + frmMain.SipServerPort + ";rport=" + frmMain.SipServerPort + ";branch=" + sipRequest.Header.Vias.BottomViaHeader.Branch + "\r\n" +
                            "Contact: " + sipRequest.URI.ToString() + "\r\n" +
                            "To: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + sipRequest.Header.To.ToTag + "\r\n" +
                            "From: <sip:" + toUsername + "@" + Registrar + ">;tag=" + sipRequest.Header.From.FromTag + "\r\n" +
                            "Call-ID: " + sipRequest.Header.CallId + "\r\n" +
                            "CSeq: " + sipRequest.Header.CSeq + " NOTIFY\r\n" +
                            "Content-Length: 0";
                    }
                    else
                    {
                        SipResponse = "SIP/2.0 200 OK\r\n";
                        foreach (SIPViaHeader item in sipRequest.Header.Vias.Via)
                        {
                            SipResponse = SipResponse + item.ToString() + "\r\n";
                        }


                        // To and From mirror the NOTIFY: To is this account with the NOTIFY's To
                        // tag, From is the sender's user at Registrar with its From tag, and CSeq
                        // echoes the NOTIFY's number.
                        SipResponse = SipResponse +
                            "Contact: " + sipRequest.URI.ToString() + "\r\n" +
                            "To: \"" + User + "\"<sip:" + User + "@" + Registrar + ">;tag=" + sipRequest.Header.To.ToTag + "\r\n" +
                            "From: <sip:" + toUsername + "@" + Registrar + ">;tag=" + sipRequest.Header.From.FromTag + "\r\n" +
                            "Call-ID: " + sipRequest.Header.CallId + "\r\n" +
                            "CSeq: " + sipRequest.Header.CSeq + " NOTIFY\r\n" +
                            "Content-Length: 0";
                    }
                    // Parsing the built text turns it into a SIP response before it is sent; the
                    // reply goes to remoteEP even when the NOTIFY came from another address.
                    SIPResponse SipResponseStr = SIPResponse.ParseSIPResponse(SipResponse);
                    localchannel.Send(remoteEP, SipResponseStr.ToString());
                    try
                    {
                        // A case-insensitive substring match on Subscription-State; a missing
                        // header throws inside this inner try, which only skips the renewal.
                        if (sipRequest.Header.SubscriptionState.ToLower().Contains("terminated"))
                        {
                            // The Call-ID logged here is the old one, because regeneration happens
                            // inside the builder called next.
                            LogApp.Log4Net.WriteLog("Subscription For Call ID Terminated:" + user.CallID, LogType.INFO);
                            user.GenerateNewCallID = true;
                            // A DIALOG subscriber renews both its presence and dialog
                            // subscriptions, even though Start sent only the dialog one.
                            // VOICE_MAIL and any type other than these two go to AddVoiceMail,
                            // whereas Start sent such other types to Add.
                            if (SubscriberType == SubscriberTypes.OTHER_EXTENSION)
                            {
                                Add(user.To);
                            }else if (SubscriberType == SubscriberTypes.DIALOG)
                            {
                                Add(user.To);
                                AddDialog(user.To);
                            }
                            else
                            {
                                AddVoiceMail(user.To);
                            }
                        }
                    }
                    catch (Exception e)
                    {

                    }
                    LogApp.Log4Net.WriteLog("" + Environment.NewLine + SipResponseStr.ToString(), LogType.DEBUG);
                }
            }
            catch (Exception e)
            {
                LogApp.Log4Net.WriteLog(e.ToString(), LogType.ERROR);
            }

        }
    }
}

// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// UDP and TCP channels bound to a local end point, sending text and handing what arrives to the
// transport.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SIPSorcery.SIP
{
    /// <summary>
    /// This stub's SIPEndPoint holds only an address and a port, while SIPSorcery's SIPEndPoint
    /// also carries the transport protocol, so code built on this stub cannot tell a UDP end point
    /// from a TCP one by the end point alone.
    /// </summary>
    public class SIPEndPoint
    {
        public IPAddress Address;
        public int Port;

        internal SIPEndPoint(IPEndPoint endPoint)
        {
            Address = endPoint.Address;
            Port = endPoint.Port;
        }

        public IPEndPoint GetIPEndPoint()
        {
            return new IPEndPoint(Address, Port);
        }
    }

    public abstract class SIPChannel
    {
        /// <summary>
        /// The end point really bound (the port the system chose when 0 was asked for).
        /// </summary>
        public SIPEndPoint SIPChannelEndPoint;

        /// <summary>
        /// Set by SIPTransport.AddSIPChannel; gets (channel, remote end point, message text).
        /// </summary>
        internal Action<SIPChannel, IPEndPoint, string> MessageReceived;

        protected volatile bool m_closed;

        public abstract void Send(IPEndPoint destinationEndPoint, string message);

        public abstract void Close();

        protected void OnMessageReceived(IPEndPoint remoteEndPoint, string message)
        {
            Action<SIPChannel, IPEndPoint, string> messageReceived = MessageReceived;
            if (messageReceived != null && !m_closed)
            {
                messageReceived(this, remoteEndPoint, message);
            }
        }

        protected static void StartThread(ThreadStart start, string name)
        {
            Thread thread = new Thread(start);
            thread.Name = name;
            thread.IsBackground = true;
            thread.Start();
        }
    }

    /// <summary>
    /// One UDP socket: each datagram received is one message.
    /// </summary>
    public class SIPUDPChannel : SIPChannel
    {
        private Socket m_socket;

        public SIPUDPChannel(IPEndPoint endPoint)
        {
            m_socket = new Socket(endPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            m_socket.Bind(endPoint);
            SIPChannelEndPoint = new SIPEndPoint((IPEndPoint)m_socket.LocalEndPoint);
            StartThread(Listen, "SIPUDPChannel " + m_socket.LocalEndPoint);
        }

        private void Listen()
        {
            byte[] buffer = new byte[65535];
            while (!m_closed)
            {
                EndPoint remoteEndPoint = new IPEndPoint(m_socket.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, 0);
                int count;
                try
                {
                    count = m_socket.ReceiveFrom(buffer, ref remoteEndPoint);
                }
                catch (SocketException)
                {
                    // An ICMP port-unreachable for an earlier send shows up here on some systems;
                    // the socket stays usable.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                try
                {
                    OnMessageReceived((IPEndPoint)remoteEndPoint, Encoding.UTF8.GetString(buffer, 0, count));
                }
                catch (Exception)
                { }
            }
        }

        public override void Send(IPEndPoint destinationEndPoint, string message)
        {
            m_socket.SendTo(Encoding.UTF8.GetBytes(message), destinationEndPoint);
        }

        public override void Close()
        {
            m_closed = true;
            m_socket.Close();
        }
    }

    /// <summary>
    /// A TCP listener on the local end point plus one connection per remote end point, opened on
    /// the first Send to it or accepted from it. Messages in a stream are delimited by Content-Length.
    /// </summary>
    public class SIPTCPChannel : SIPChannel
    {
        private TcpListener m_listener;
        private Dictionary<IPEndPoint, TcpClient> m_connections = new Dictionary<IPEndPoint, TcpClient>();

        public SIPTCPChannel(IPEndPoint endPoint)
        {
            m_listener = new TcpListener(endPoint);
            m_listener.Start();
            SIPChannelEndPoint = new SIPEndPoint((IPEndPoint)m_listener.LocalEndpoint);
            StartThread(Accept, "SIPTCPChannel " + m_listener.LocalEndpoint);
        }

        private void Accept()
        {
            while (!m_closed)
            {
                try
                {
                    AddConnection(m_listener.AcceptTcpClient());
                }
                catch (Exception)
                {
                    if (m_closed)
                    {
                        break;
                    }
                }
            }
        }

        private void AddConnection(TcpClient client)
        {
            IPEndPoint remoteEndPoint = (IPEndPoint)client.Client.RemoteEndPoint;
            lock (m_connections)
            {
                m_connections[remoteEndPoint] = client;
            }
            StartThread(() => Read(client, remoteEndPoint), "SIPTCPChannel " + remoteEndPoint);
        }

        private void Read(TcpClient client, IPEndPoint remoteEndPoint)
        {
            MemoryStream pending = new MemoryStream();
            byte[] buffer = new byte[8192];
            try
            {
                NetworkStream stream = client.GetStream();
                int count;
                while (!m_closed && (count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    pending.Write(buffer, 0, count);
                    string message;
                    while ((message = TakeMessage(pending)) != null)
                    {
                        try
                        {
                            OnMessageReceived(remoteEndPoint, message);
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
            catch (Exception)
            { }
            lock (m_connections)
            {
                TcpClient current;
                if (m_connections.TryGetValue(remoteEndPoint, out current) && current == client)
                {
                    m_connections.Remove(remoteEndPoint);
                }
            }
            client.Close();
        }

        /// <summary>
        /// Removes and returns the first whole message in the buffer (leading CR/LF keep-alives are
        /// dropped), or returns null while the headers or the Content-Length bytes of the body are
        /// still incomplete.
        /// </summary>
        private static string TakeMessage(MemoryStream pending)
        {
            byte[] data = pending.ToArray();
            int start = 0;
            while (start < data.Length && (data[start] == '\r' || data[start] == '\n'))
            {
                start++;
            }
            int headerEnd = -1;
            for (int i = start; i + 3 < data.Length; i++)
            {
                if (data[i] == '\r' && data[i + 1] == '\n' && data[i + 2] == '\r' && data[i + 3] == '\n')
                {
                    headerEnd = i + 4;
                    break;
                }
            }
            string message = null;
            int used = start;
            if (headerEnd >= 0)
            {
                string head = Encoding.UTF8.GetString(data, start, headerEnd - start);
                int contentLength = 0;
                foreach (string line in head.Split('\n'))
                {
                    int colon = line.IndexOf(':');
                    string name = colon > 0 ? line.Substring(0, colon).Trim() : string.Empty;
                    if (String.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase) || String.Equals(name, "l", StringComparison.OrdinalIgnoreCase))
                    {
                        Int32.TryParse(line.Substring(colon + 1).Trim(), out contentLength);
                    }
                }
                if (data.Length - headerEnd >= contentLength)
                {
                    message = Encoding.UTF8.GetString(data, start, headerEnd - start + contentLength);
                    used = headerEnd + contentLength;
                }
            }
            pending.SetLength(0);
            pending.Write(data, used, data.Length - used);
            return message;
        }

        public override void Send(IPEndPoint destinationEndPoint, string message)
        {
            TcpClient client;
            lock (m_connections)
            {
                if (!m_connections.TryGetValue(destinationEndPoint, out client))
                {
                    client = new TcpClient(new IPEndPoint(SIPChannelEndPoint.Address, 0));
                    client.Connect(destinationEndPoint);
                    AddConnection(client);
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(message);
            lock (client)
            {
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }

        public override void Close()
        {
            m_closed = true;
            m_listener.Stop();
            lock (m_connections)
            {
                foreach (TcpClient client in m_connections.Values)
                {
                    client.Close();
                }
                m_connections.Clear();
            }
        }
    }
}

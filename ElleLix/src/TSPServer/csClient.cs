/*
 * Handles one TCP connection to the TSP server. Start launches a thread that polls the socket
 * every 10 ms and decodes frames of one type byte, a two-byte length from BitConverter, then that
 * many ASCII bytes. Each decoded ClientMessage is handed to the parent csControler together with
 * this client's ID. SendMessage encodes the same frame on a new thread for each call. When
 * receiving ends for any reason, or a send fails, the parent is asked to remove this client by ID.
 * The receive loop, WaitForData and Stop all share the IsRunning flag.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace ElleLix.TSPServer
{
    #region csClient
    public class csClient
    {
        private TcpClient Client;
        private csControler objParent;
        private StreamReader streamreader;
        private string ID = string.Empty;

        /// <summary>
        /// Stop clears this flag, which ends the receive loop and any WaitForData at their next
        /// check.
        /// </summary>
        public bool IsRunning;

        public csClient(TcpClient client, csControler parent, string id)
        {
            Client = client;
            objParent = parent;
            ID = id;
        }

        #region Start / Stop

        public void Start()
        {
            try
            {
                // Set before the thread starts so the receive loop does not exit on its first
                // test.
                IsRunning = true;
                Thread thread = new Thread(new ThreadStart(StartReceiving));
                thread.Start();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        public void Stop()
        {
            try
            {
                IsRunning = false;
                Client.Close();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        #endregion

        public void StartReceiving()
        {
            try
            {
                // Frame example: bytes 0x07, 0x03, 0x00, 'A', 'B', 'C' decode on a little-endian
                // machine as type 7 with length 3 and message "ABC".
                NetworkStream stream = Client.GetStream();

                while (IsRunning && Client.Connected)
                {
                    if (stream.DataAvailable)
                    {
                        // The first byte becomes the MessageType; later bytes may not have arrived
                        // yet, hence each WaitForData.
                        MessageType _MessageType = (MessageType)stream.ReadByte();

                        // we need to wait a bit for the bytes to appear in the stream
                        WaitForData(stream);

                        // read length
                        byte[] bLength = new byte[2];
                        bLength[0] = (byte)stream.ReadByte();

                        WaitForData(stream);

                        bLength[1] = (byte)stream.ReadByte();

                        // allocate a string
                        byte[] MessageString = new byte[BitConverter.ToInt16(bLength, 0)];

                        for (int i = 0; i < MessageString.Length; i++)
                        {
                            WaitForData(stream);
                            MessageString[i] = (byte)stream.ReadByte();
                        }

                        // Encoding.ASCII turns bytes above 127 into '?'.
                        ClientMessage objMessage = new ClientMessage(_MessageType, System.Text.Encoding.ASCII.GetString(MessageString, 0, MessageString.Length));
                        objParent.NewMessage(objMessage, ID);
                    }
                    Thread.Sleep(10);   // nothing to do here, go back to sleep
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            finally
            {
                // Runs both when the loop ends normally and when WaitForData throws, so the parent
                // always drops this ID.
                objParent.RemoveClient(ID);
            }

            Client = null;
            IsRunning = false;
        }

        /// <summary>
        /// Spins in 2 ms steps until a byte is readable. It throws IOException if the client is
        /// stopped or disconnected; Poll returning readable while Available is 0 means the peer
        /// closed the connection.
        /// </summary>
        private void WaitForData(NetworkStream stream)
        {
            while (!stream.DataAvailable)
            {
                if (!IsRunning || Client == null || !Client.Connected ||
                    (Client.Client.Poll(0, SelectMode.SelectRead) && Client.Available == 0))
                    throw new IOException("Connection closed while reading a message.");
                Thread.Sleep(2);
            }
        }

        #region Send Message
        
        /// <summary>
        /// Returns at once, and the frame is written on its own thread.
        /// </summary>
        public void SendMessage(MessageType type, string msg)
        {
            try
            {
                LogApp.Log4Net.WriteLog("Sending Message To Client:" + ID +
                                        " Type:" + type.ToString() +
                                        " Message:" + msg, LogApp.LogType.INFORMATION);
                Thread thread = new Thread(new ParameterizedThreadStart(SendMessageThread));
                thread.Start(new ClientMessage(type, msg));
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        public void SendMessageThread(object obj)
        {
            try
            {
                ClientMessage objSendMessage = obj as ClientMessage;

                byte[] bMessage = System.Text.Encoding.ASCII.GetBytes(objSendMessage.Message);
                // Three header bytes plus the payload, so "ABC" produces a 6-byte buffer.
                byte[] buffer = new byte[bMessage.Length + (sizeof(byte) + sizeof(Int16))];
                byte[] bType = new byte[] { (byte)objSendMessage.MsgType };
                byte[] bLength = BitConverter.GetBytes((Int16)bMessage.Length);

                Buffer.BlockCopy(bType, 0, buffer, 0, sizeof(byte));
                Buffer.BlockCopy(bLength, 0, buffer, sizeof(byte), bLength.Length);
                Buffer.BlockCopy(bMessage, 0, buffer, sizeof(byte) + sizeof(Int16), bMessage.Length);

                NetworkStream stream = Client.GetStream();

                stream.Write(buffer, 0, buffer.Length);
                stream.Flush();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                // A failed write is treated as a lost connection.
                objParent.RemoveClient(ID);
            }
        }

        #endregion
    }

    public class ClientMessage
    {
        /// <summary>
        /// Both defaults are overwritten by the constructor.
        /// </summary>
        public MessageType MsgType = MessageType.REQUEST_DEVICES;
        public string Message = string.Empty;

        public ClientMessage(MessageType type, string msg)
        {
            Message = msg;
            MsgType = type;
        }
    }
    #endregion
}

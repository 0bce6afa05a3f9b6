/*
 * Runs a TCP server that accepts clients, tracks each one by its remote endpoint string, answers
 * device-list requests and broadcasts call events to every connected client. AcceptClient arms the
 * next accept after each connection, and all client records live in one hashtable keyed by
 * endpoint. SendEvent numbers each call, hangs up the previous ringing call first, then broadcasts
 * the new one and starts a thread that sends a delayed hangup unless a newer call has taken its
 * place in LastRingCallID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using LogApp;
namespace ElleLix.TSPServer
{
   //csControler Class will handle all incoming connection
    public class csControler
    {
        private TcpListener objServer;

        public int Port = 5000;
        public string[] Devices;

        /// <summary>
        /// Static, so every controller instance shares the same numbering. IDs run from 1 to 49999,
        /// so 0 never appears as a call ID.
        /// </summary>
        public static int CALLID=0;
        private bool isRunning=false;

        /// <summary>
        /// Zero means no ring is outstanding; otherwise it holds the ID of the last call sent, and
        /// SendHangup compares against it to decide whether its delayed hangup is still due.
        /// </summary>
        public int LastRingCallID = 0;
        private string LastRingDevice;

        /// <summary>
        /// Maps each client's remote endpoint text, in host:port form, to its csClient.
        /// </summary>
        private Hashtable tableClient = new Hashtable();

        public csControler(int listport, string[] Ext)
        {
            Port = listport;
            Devices = Ext;
        }
        public void StartServer()
        {
            try
            {
                // Restarting while a listener exists first stops it and disconnects every current
                // client.
                if (objServer != null)
                {
                    StopServer();
                }
                objServer = new TcpListener(Port);
                objServer.Start();
                objServer.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                objServer.BeginAcceptTcpClient(new AsyncCallback(AcceptClient), null);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        //AcceptClient is the callback when a new client is connecting
        private void AcceptClient(IAsyncResult asyncResult)
        {
            try
            {
                TcpClient objClient = objServer.EndAcceptTcpClient(asyncResult);//Get the accepted client

                //Add into new csClient class, we need to register the events and message handles
                csClient pClient = new csClient(objClient, this, objClient.Client.RemoteEndPoint.ToString());

                Log4Net.WriteLog("New Client From:" + objClient.Client.RemoteEndPoint.ToString(), LogType.INFO);

                // If the endpoint key is already in the table, Add throws, and the client is
                // logged as an error and never started.
                lock (tableClient)//Use lock to be thread safe
                {
                    tableClient.Add(objClient.Client.RemoteEndPoint.ToString(), pClient);
                }
                pClient.Start();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
            finally
            {
                // Runs whether or not this connection succeeded, so one failed client does not
                // stop the listener from accepting the next one.
                try
                {
                    objServer.BeginAcceptTcpClient(new AsyncCallback(AcceptClient), null);
                }
                catch(Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
                }
            }
        }
        public void StopServer()
        {
            try
            {
                this.isRunning = false;
                objServer.Stop();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
            objServer = null;
            try
            {
                lock (tableClient)
                {//Notify all the clients, server is stoped
                    foreach(DictionaryEntry de in tableClient)
                    {
                        try
                        {
                            (de.Value as csClient).Stop();
                        }
                        catch (Exception) { }
                    }
                    // A new empty table is assigned after every client has been told to stop.
                    tableClient = new Hashtable();//Clear all the connections
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        /// <summary>
        /// An unknown ID makes the lookup return null, which throws inside the try and is logged,
        /// so the table is left unchanged.
        /// </summary>
        public void RemoveClient(string ID)
        {
            try
            {
                lock (tableClient)
                {
                    Log4Net.WriteLog("Removing Client ID:" + ID, LogType.INFO);
                    (tableClient[ID] as csClient).Stop();
                    tableClient.Remove(ID);//Remove from client table
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        public void NewMessage(ClientMessage msg,string ID)
        {
            try
            {
                //Parse the received message
                if (msg.MsgType == MessageType.REQUEST_DEVICES)
                {
                    // With devices 201 and 202 the reply is CONFIG,201,202; with no devices it is
                    // just CONFIG.
                    string SendMsg = CallTypes.CONFIG.ToString();
                    for (int i = 0; i < this.Devices.Length; i++)
                    {
                        SendMsg += "," + this.Devices[i];
                    }
                    SendMSG(MessageType.RESPONSE, SendMsg, ID);//SendBack the Callers extensions
                    
                }
                //Parse the message
                Log4Net.WriteLog("New Message From:" + ID + " MsgType:" + msg.MsgType.ToString() + " msg:" + msg.Message, LogType.INFO);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }

        public void SendEvent(CallTypes calltype,string device,string cli,string ddi)
        {
            try
            {
                // A counter of 49999 increments to 50000 and is reset to 1, so IDs stay between 1
                // and 49999.
                CALLID++;
                if(CALLID>=50000)
                {
                    CALLID = 1;
                }
                lock (tableClient)
                {
                    // Fields are type, device, call ID, CLI and DDI, in that order; SendHangup
                    // reads the device and call ID back from positions 1 and 2.
                    string eventMsg = calltype.ToString() + "," + device + "," + CALLID + "," + cli + "," + ddi;
                    
                    // A call still marked as ringing gets a hangup sent to every client, so the
                    // previous ring is closed before the new one is announced.
                    if(LastRingCallID!=0)
                    {
                        string eventMsgH = CallTypes.HANGUP + "," + LastRingDevice + "," + LastRingCallID;

                        foreach (DictionaryEntry de in tableClient)
                        {
                            try
                            {
                                SendMSG(MessageType.EVENT, eventMsgH, de.Key.ToString());
                            }
                            catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.ERRROR); }
                        }
                    }
                    // Recorded before the broadcast so that the delayed hangup thread started
                    // below compares against this call.
                    LastRingCallID = CALLID;
                    LastRingDevice = device;
                    foreach (DictionaryEntry de in tableClient)
                    {
                        try {
                            SendMSG(MessageType.EVENT, eventMsg, de.Key.ToString());
                        }
                        catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.ERRROR); }
                    }
                    // Each event gets its own thread, which receives the full event text and
                    // parses it after the delay.
                    Thread trd = new Thread(new ParameterizedThreadStart(this.SendHangup));
                    trd.Start(eventMsg);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        public void SendHangup(object obj)
        {
            try
            {
                string[] vals = obj.ToString().Split(',');
                // SendHangupAfter is in seconds; with 30 the thread sleeps 30000 ms.
                Thread.Sleep(frmMain.SendHangupAfter * 1000);
                string call = vals[2];
                string device = vals[1];
                // Only the newest call is hung up here. If a later SendEvent has replaced
                // LastRingCallID, it already sent this call's hangup, so this thread sends
                // nothing.
                if (Convert.ToInt32(call) == LastRingCallID)
                {
                    LastRingCallID = 0;
                    string eventMsg = CallTypes.HANGUP + "," + device + "," + call;

                    foreach (DictionaryEntry de in tableClient)
                    {
                        try
                        {
                            SendMSG(MessageType.EVENT, eventMsg, de.Key.ToString());
                        }
                        catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.ERRROR); }
                    }
                }
            }
            catch (Exception) {
            }
        }

        /// <summary>
        /// Looks up one client by ID and takes no lock itself; an unknown ID throws inside the try
        /// and is only logged.
        /// </summary>
        public void SendMSG(MessageType type,string Message,string ID)
        {
            try
            {
                (tableClient[ID] as csClient).SendMessage(type, Message);//Use the client handle to send message
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        /// <summary>
        /// Sends to each csClient directly while holding the table lock, rather than looking each
        /// client up again through SendMSG.
        /// </summary>
        public void SendMSGALL(MessageType type, string Message)
        {
            try
            {
                lock (tableClient)
                {
                    foreach (DictionaryEntry de in tableClient)
                    {//Send to Everyone
                        try
                        {
                            (de.Value as csClient).SendMessage(type, Message);//Use the client handle to send message
                        }
                        catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.ERRROR); }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
    }
}

/*
 * Runs SIP presence and voicemail subscriptions for one user extension and passes what arrives on
 * as static events. csNotifyData is the payload for NewNotify. csSipController keeps every
 * csSipSubscriber in one hashtable: Start fills it, the resubscribe thread walks it each round,
 * and Stop shuts each entry down. NotifyThread and OnVoiceNotify are static and raise static
 * events, so callers need no controller instance, and a handler attached once receives
 * notifications from every controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using LogApp;
namespace ElleLix.SIP
{
    public class csNotifyData
    {//Build the NotifyData Class OutGoing and Registration (Busy,Ringing,Idle,Dialing,Connected...)
        public bool isNotify=false;
        public string Extension { get; set; }
        public string Entity { get; set; }
        public string Note { get; set; }
        public string Basic { get; set; }

        public string OtherExtension=String.Empty;

        /// <summary>
        /// Parameter order differs from field order: id is stored in Extension and other in
        /// OtherExtension.
        /// </summary>
        public csNotifyData(string id,string entity, string note, string basic, string other, bool isnotify)
        {
            this.isNotify = isnotify;
            this.Extension = id;
            this.Entity = entity;
            this.Note = note;
            this.Basic = basic;
            this.OtherExtension = other;
        }
    }
    //csSipController is the class will engineer with SIP to get the Notify state for all the configured extensions
    public class csSipController
    {
        public delegate void NewNotifyEventHandler(csNotifyData eventArgs);
        /// <summary>
        /// Carries the waiting flag, the new and old message counts, and the raw text, all passed
        /// to handlers unchanged.
        /// </summary>
        public delegate void NewVoicemailEventHandler(Boolean isMessageWaiting,int newMessages, int oldMessages,string raw);

        /// <summary>
        /// Loop condition of ResubscribeThreadHandler; it is checked only at the top of each round,
        /// so a round that has already woken from its sleep still runs to the end unless the thread
        /// is aborted.
        /// </summary>
        private bool isrunning = false;
        private string Registrar = String.Empty;
        private string User = String.Empty;
        private string Password = String.Empty;

        private Thread objResubThread=null;
        public static event NewNotifyEventHandler NewNotify;
        public static event NewVoicemailEventHandler NewVoicemail;

        private string UserExtension = String.Empty;

        /// <summary>
        /// Set only in the constructor, when frmMain.ResubTime is above zero; with zero or less,
        /// Start never launches the resubscribe thread.
        /// </summary>
        private bool Send_Re_Sub = false;

        //List of all Peer extensions
        private string[] Peers;
        //Table include all Subscribers for each extension
        private Hashtable tableUsers = new Hashtable();

        public csSipController(string username,string password, string registrar,string[] peers,string userextension)
        {
            try
            {
                if(frmMain.ResubTime>0)
                {
                    this.Send_Re_Sub = true;
                }
                Peers = peers;
                this.UserExtension = userextension;
                User = username;
                Password = password;
                UserExtension = userextension;
                Registrar = registrar;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        public void Start()
        {
            try
            {
                // With UserExtension 201 the own-extension, dialog and voicemail subscribers are
                // stored under 201_1, 201_2 and 201_3, and all three use the user's own extension
                // as their target.
                csSipSubscriber own = new csSipSubscriber(User, Password, Registrar, UserExtension, UserExtension,SubscriberTypes.OWN_EXTENSION);
                this.tableUsers.Add(this.UserExtension + "_1", own);
                own.Start();

                csSipSubscriber dialog = new csSipSubscriber(User, Password, Registrar, UserExtension, UserExtension, SubscriberTypes.DIALOG);
                this.tableUsers.Add(this.UserExtension + "_2", dialog);
                dialog.Start();

                csSipSubscriber voicemail = new csSipSubscriber(User, Password, Registrar, UserExtension, UserExtension, SubscriberTypes.VOICE_MAIL);
                this.tableUsers.Add(this.UserExtension + "_3", voicemail);
                voicemail.Start();

                if (frmMain.CheckPeerPresence)//Check if the other extensions will be active ?
                {//Loop for other Extensions and check Busy,Ringing,Idle,Dialinig
                    for (int p = 0; p < Peers.Length; p++)
                    {
                        // Each peer has its own try block. A duplicate peer makes Add throw after
                        // its subscriber is built, so that subscriber is logged and never started,
                        // and the loop moves on to the next peer.
                        try
                        {
                            // The comparison trims the peer, but the untrimmed string is used as
                            // both the table key and the subscription target.
                            if (Peers[p].Trim() != UserExtension)
                            {//Don't subscribe for the same extension !
                                csSipSubscriber subscriber = new csSipSubscriber(User, Password, Registrar, UserExtension, Peers[p],SubscriberTypes.OTHER_EXTENSION);
                                this.tableUsers.Add(Peers[p], subscriber);
                                subscriber.Start();
                            }
                        }
                        catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.ERRROR); }
                    }
                }
                if (this.Send_Re_Sub)
                {//Resend the subscriber 
                    this.StartThread();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        public void StopThread()
        {
            try
            {
                this.isrunning = false;
                this.objResubThread.Abort();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
            this.objResubThread = null;
        }
        public void StartThread()
        {
            try
            {
                // Any running resubscribe thread is aborted and dropped first, so calling this
                // again leaves only one thread refreshing the table.
                this.StopThread();
                this.isrunning = true;
                this.objResubThread = new Thread(new ThreadStart(this.ResubscribeThreadHandler));
                this.objResubThread.Start();

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        public void ResubscribeThreadHandler()
        {
            try
            {
                while (isrunning)
                {
                    try
                    {
                        // ResubTime is in seconds; a value of 60 waits 60000 ms before each round,
                        // the first round included.
                        Thread.Sleep(1000*frmMain.ResubTime);
                        foreach (DictionaryEntry de in tableUsers)
                        {
                            try
                            {//Check to See if UsingHost is true then we resolve the new IP
                                // For a subscriber that reaches the registrar by host name, the
                                // name is resolved again on every round and only the first
                                // returned address is compared with the current remote endpoint.
                                // If they differ, the old transport and channel are closed with
                                // their errors ignored, and Start is called again on the same
                                // subscriber.
                                if ((de.Value as csSipSubscriber).UsingHost)
                                {
                                    IPAddress[] vals = Dns.GetHostAddresses(Registrar);
                                    if( (de.Value as csSipSubscriber).remoteEP.Address.ToString()!=vals[0].ToString())
                                    {
                                        Log4Net.WriteLog("Previous IP Registrar:" + (de.Value as csSipSubscriber).remoteEP.Address.ToString() + " New:" + vals[0].ToString(), LogType.INFO);

                                        try
                                        {
                                            (de.Value as csSipSubscriber).Transport.Shutdown();
                                            (de.Value as csSipSubscriber).localchannel.Close();
                                        }
                                        catch(Exception) { }

                                        (de.Value as csSipSubscriber).Start();
                                    }
                                }
                            }
                            catch (Exception) { }
                            try
                            {
                                Log4Net.WriteLog("Send ResSubscribe For:" + de.Key.ToString(), LogType.DEBUG);

                                // A 100 ms pause before each entry spreads the refresh requests
                                // out so they are not all sent at once.
                                Thread.Sleep(100);
                                // Voicemail entries are refreshed with AddVoiceMail and dialog
                                // entries with AddDialog. Own-extension and peer entries are
                                // refreshed with Add. Each call passes the subscriber's
                                // OtherExtension.
                                if((de.Value as csSipSubscriber).SubscriberType==SubscriberTypes.VOICE_MAIL)
                                {
                                    (de.Value as csSipSubscriber).AddVoiceMail((de.Value as csSipSubscriber).OtherExtension);
                                }
                                else if ((de.Value as csSipSubscriber).SubscriberType == SubscriberTypes.DIALOG)
                                {
                                    (de.Value as csSipSubscriber).AddDialog((de.Value as csSipSubscriber).OtherExtension);
                                }
                                else
                                {
                                    (de.Value as csSipSubscriber).Add((de.Value as csSipSubscriber).OtherExtension);
                                }
                            }
                            catch (Exception ex){ Log4Net.WriteLog(ex.ToString(), LogType.ERRROR); }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }

        }
        public void Stop()
        {
            try
            {
                // The resubscribe thread is stopped before the subscribers so that it cannot
                // restart a subscriber that is being shut down.
                StopThread();
                foreach (DictionaryEntry de in tableUsers)
                {
                    try
                    {
                        (de.Value as csSipSubscriber).Stop();
                    }
                    catch (Exception ex) { Log4Net.WriteLog(ex.ToString(), LogType.ERRROR); }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        /// <summary>
        /// Takes an object so that it matches a ParameterizedThreadStart signature; an argument
        /// that is not csNotifyData reaches the handlers as null.
        /// </summary>
        public static void NotifyThread(object obj)
        {
            try
            {
                csNotifyData ntData = obj as csNotifyData;
                if (NewNotify != null)
                {//Trigger a NewNotify to all connected Clients
                    NewNotify(ntData);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
        /// <summary>
        /// Raises NewVoicemail with the arguments unchanged; if no handlers are attached it does
        /// nothing.
        /// </summary>
        public static void OnVoiceNotify(Boolean isMessageWaiting, int NewMessages, int OldMessages,string Voice_Messages)
        {
            try
            {
                if (NewVoicemail != null)
                {//Trigger a NewVoicemail to all connected Clients
                    NewVoicemail(isMessageWaiting,NewMessages,OldMessages,Voice_Messages);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERRROR);
            }
        }
    }
}

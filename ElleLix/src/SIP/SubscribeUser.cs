/*
 * Holds the identity of one SIP subscription: from and to addresses, expiry in seconds, a dialog
 * flag, and the branch, call and tag identifiers that RegenrateIDs refreshes together. The
 * constructor creates a fresh set of identifiers before it copies its arguments, and any exception
 * in either step is swallowed.
 */
using System;
using System.Linq;
using SIPSorcery.SIP;

namespace ElleLix.SIP
{
    public class SubscribeUser
    {
        public string From = String.Empty;
        public string To = String.Empty;
        public int KeepAlive = 3600;//3600 sec
        public bool IsDialog = false;

        public string BranchId = String.Empty;
        public string CallID = string.Empty;
        public string DCallID = string.Empty;

        public string ToTag = string.Empty;
        public DateTime SubTime = DateTime.Now;

        public bool GenerateNewCallID = false;//Do we have to generate a new Call ID

        public int AuthCount = 0;// Keep track of 401 Errors ?

        /// <summary>
        /// Replaces the branch ID, both call IDs and the To tag in one step, sets SubTime to now,
        /// and clears GenerateNewCallID and AuthCount so the next subscription starts with no
        /// authentication retries counted.
        /// </summary>
        public void RegenrateIDs()
        {
            try
            {
                this.BranchId = CallProperties.CreateBranchId();
                this.CallID = CallProperties.CreateNewCallId();
                this.DCallID = CallProperties.CreateNewCallId();
                
                this.ToTag = CallProperties.CreateNewTag();

                this.SubTime = DateTime.Now;
                this.GenerateNewCallID = false;

                //Reset Auth Count
                this.AuthCount = 0;
            }
            catch (Exception) { }
        }

        //Constructore
        public SubscribeUser(string from,string to, int keepalive,bool isdialog)
        {
            try
            {
                RegenrateIDs();

                From = from;
                To = to;
                KeepAlive = keepalive;
                IsDialog = isdialog;
            }
            catch (Exception) { }
        }
    }
}

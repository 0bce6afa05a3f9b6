// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// fresh Via branch, Call-ID and tag values for a new subscription dialog.
using System;
using SIPSorcery.Sys;

namespace SIPSorcery.SIP
{
    public static class CallProperties
    {
        /// <summary>
        /// RFC 3261 branch: the "z9hG4bK" magic cookie followed by a unique part.
        /// </summary>
        public static string CreateBranchId()
        {
            return "z9hG4bK" + Guid.NewGuid().ToString("N");
        }

        public static string CreateNewCallId()
        {
            return Guid.NewGuid().ToString();
        }

        public static string CreateNewTag()
        {
            return Crypto.GetRandomInt().ToString();
        }
    }
}

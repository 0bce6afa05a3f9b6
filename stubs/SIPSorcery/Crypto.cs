// Small replacement for the SIPSorcery library, written for ElleLix's calls:
// the random numbers used for digest cnonces and SIP ids.
using System;
using System.Security.Cryptography;

namespace SIPSorcery.Sys
{
    public static class Crypto
    {
        private static readonly RNGCryptoServiceProvider m_random = new RNGCryptoServiceProvider();

        /// <summary>
        /// A non-negative random int from a cryptographic generator.
        /// </summary>
        public static int GetRandomInt()
        {
            byte[] bytes = new byte[4];
            lock (m_random)
            {
                m_random.GetBytes(bytes);
            }
            return BitConverter.ToInt32(bytes, 0) & 0x7FFFFFFF;
        }
    }
}

/*
 * Saves the MSAL user token cache to disk between runs. EnableSerialization registers two
 * callbacks on the cache: one loads the file before MSAL reads the cache, and the other writes it
 * back after MSAL changes the cache. The file is protected with DPAPI for the current Windows
 * user.
 */
using LogApp;
using Microsoft.Identity.Client;
using System;
using System.IO;
using System.Security.Cryptography;

namespace ElleLix.CRMPopups.Office365_GraphAPI
{
    /// <summary>
    /// Keeps the MSAL user token cache in a file beside the program, encrypted for the current
    /// Windows user, so a sign-in survives restarts.
    /// </summary>
    public static class TokenCacheHelper
    {
        /// <summary>
        /// The path is built from the assembly's location, so each install folder keeps its own
        /// cache.
        /// </summary>
        public static readonly string CacheFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location + ".msalcache.bin3";

        /// <summary>
        /// Makes file reads and writes within this process run one at a time.
        /// </summary>
        private static readonly object FileLock = new object();

        public static void EnableSerialization(ITokenCache tokenCache)
        {
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }

        private static void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            try
            {
                lock (FileLock)
                {
                    // Data protected under another Windows user fails to unprotect. That failure
                    // is logged, and the cache stays as it was.
                    args.TokenCache.DeserializeMsalV3(File.Exists(CacheFilePath)
                        ? ProtectedData.Unprotect(File.ReadAllBytes(CacheFilePath), null, DataProtectionScope.CurrentUser)
                        : null);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Writes the file only when MSAL reports that the cache changed.
        /// </summary>
        private static void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            try
            {
                if (args.HasStateChanged)
                {
                    lock (FileLock)
                    {
                        // The whole cache is serialized and protected again, and the file is
                        // overwritten each time.
                        File.WriteAllBytes(CacheFilePath, ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
    }
}

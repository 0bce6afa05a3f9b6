using System;

namespace ElleLix
{
    public static class OsVersionHelper
    {
        /// <summary>
        /// True on a 64-bit Windows, also when this process runs as 32-bit.
        /// </summary>
        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}

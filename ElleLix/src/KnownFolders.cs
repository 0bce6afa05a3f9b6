using System;
using System.IO;
using System.Runtime.InteropServices;
using LogApp;

namespace ElleLix
{
    /// <summary>
    /// Finds the path of a user folder. On Windows it asks the shell (SHGetKnownFolderPath);
    /// elsewhere, or when that fails, it is the user's home folder plus the folder's name, e.g.
    /// ~/Downloads.
    /// </summary>
    public static class KnownFolders
    {
        /// <summary>
        /// The shell's folder ids, in the order of the KnownFolder values.
        /// </summary>
        private static readonly string[] _knownFolderGuids = new string[]
        {
            "{56784854-C6CB-462B-8169-88E350ACB882}", // Contacts
            "{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}", // Desktop
            "{FDD39AD0-238F-46AF-ADB4-6C85480369C7}", // Documents
            "{374DE290-123F-4565-9164-39C4925E467B}", // Downloads
            "{1777F761-68AD-4D8A-87BD-30B759FA33DD}", // Favorites
            "{BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968}", // Links
            "{4BD8D571-6D19-48D3-BE97-422220080E43}", // Music
            "{33E28130-4E1E-4676-835A-98395C3BC3BB}", // Pictures
            "{4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4}", // SavedGames
            "{7D1D3A04-DEBB-4115-95CF-2F29DA2920DA}", // SavedSearches
            "{18989B1D-99B5-455B-841C-AB7C74E4DDFC}"  // Videos
        };

        [DllImport("shell32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        public static string GetPath(KnownFolder knownFolder)
        {
            string path = string.Empty;
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    IntPtr outPath;
                    int result = SHGetKnownFolderPath(new Guid(_knownFolderGuids[(int)knownFolder]), 0, IntPtr.Zero, out outPath);
                    if (result >= 0)
                    {
                        path = Marshal.PtrToStringUni(outPath);
                        Marshal.FreeCoTaskMem(outPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), knownFolder.ToString());
            }
            return path;
        }
    }
}

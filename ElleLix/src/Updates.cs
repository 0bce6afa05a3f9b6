using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows.Forms;
using LogApp;

namespace ElleLix
{
    /// <summary>
    /// Fetches the update package and hands over to AutoUpdate.exe, which stops Desktop.exe,
    /// copies its own folder into the install folder and starts Desktop.exe again.
    /// </summary>
    public static class Updates
    {
        /// <summary>
        /// Downloads the zip package with the user's credentials, unpacks it beside AutoUpdate.exe
        /// (the install folder), hides the tray icons and starts AutoUpdate.exe with the install
        /// folder. Any failure is logged and the update is not started.
        /// </summary>
        public static void Download(string url, string userName, string password, object[] notifyIcons)
        {
            try
            {
                string installFolder = Directory.GetParent(Application.ExecutablePath).ToString();
                // AutoUpdate skips files ending in zip, so the package itself is not copied.
                string packagePath = Path.Combine(installFolder, "Update.zip");

                Log4Net.WriteLog("Downloading update from url:" + url, LogType.INFO);
                using (WebClient webClient = new WebClient())
                {
                    webClient.Credentials = new NetworkCredential(userName, password);
                    if (File.Exists(packagePath))
                    {
                        File.Delete(packagePath);
                    }
                    webClient.DownloadFile(url, packagePath);
                }

                using (ZipArchive archive = ZipFile.OpenRead(packagePath))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        string entryPath = Path.Combine(installFolder, entry.FullName.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar));
                        if (entry.Name.Length == 0)
                        {
                            Directory.CreateDirectory(entryPath);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                        // The old file is deleted rather than overwritten in place, so a file the
                        // running program has mapped keeps its old contents until the restart.
                        if (File.Exists(entryPath))
                        {
                            File.Delete(entryPath);
                        }
                        entry.ExtractToFile(entryPath);
                    }
                }

                foreach (object notifyIcon in notifyIcons)
                {
                    if (notifyIcon is NotifyIcon)
                    {
                        ((NotifyIcon)notifyIcon).Visible = false;
                    }
                }

                ProcessStartInfo objStartInfo = new ProcessStartInfo()
                {
                    FileName = Path.Combine(installFolder, "AutoUpdate.exe"),
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    Arguments = "\"" + installFolder + "\""
                };
                Process.Start(objStartInfo);
                Log4Net.WriteLog("AutoUpdate started for folder:" + installFolder, LogType.INFO);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
    }
}

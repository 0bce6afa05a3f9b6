/*
 * Copies the files sitting next to this executable over an installed copy of an application, then
 * restarts that application. Main takes the target folder from its first argument and force-kills
 * any running Desktop.exe through taskkill. After a pause it copies the top-level non-zip files
 * and the files one folder level down into the target, then starts Desktop.exe. Exceptions are
 * swallowed at every step, so a failed copy is skipped and the program exits without reporting
 * anything.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

namespace AutoUpdate
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no arguments nothing is killed, copied or started.
            if (args != null && args.Length > 0)
            {
                string strDirectoryPath = args[0];

                try
                {
                    KillProcess();
                    // The pause gives the killed process time to exit and release its files before
                    // they are overwritten; a file still locked makes its copy below fail and be
                    // skipped.
                    Thread.Sleep(2000);
                }
                catch (Exception ex)
                { }
                try
                {
                    // Copy files
                    DirectoryInfo dir = new DirectoryInfo(Directory.GetParent(Application.ExecutablePath).ToString());
                    // The source is the updater's own folder: its top-level files and its
                    // immediate subfolders.
                    DirectoryInfo[] dirFolder = dir.GetDirectories();
                    FileInfo[] dirFiles = dir.GetFiles();
                    // Run from the install folder itself there is nothing to copy: Windows refuses
                    // to copy a file onto itself, but Mono empties it.
                    if (Path.GetFullPath(strDirectoryPath).TrimEnd(Path.DirectorySeparatorChar) == dir.FullName.TrimEnd(Path.DirectorySeparatorChar))
                    {
                        dirFolder = new DirectoryInfo[0];
                        dirFiles = new FileInfo[0];
                    }

                    for (int i = 0; i < dirFiles.Length; i++)
                    {
                        try
                        {
                            // Files whose extension ends in "zip" in any case are left out; for
                            // example "Update.ZIP" gives ".ZIP", lowered to ".zip", so it is
                            // skipped.
                            if (!dirFiles[i].Extension.Trim().ToLower().EndsWith("zip"))
                            {
                                // Passing true overwrites any file of the same name already in the
                                // target.
                                dirFiles[i].CopyTo(strDirectoryPath + Path.DirectorySeparatorChar + dirFiles[i].Name, true);
                            }
                        }
                        catch (Exception ex)
                        { }

                    }

                    for (int i = 0; i < dirFolder.Length; i++)
                    {
                        try
                        {
                            if (!Directory.Exists(strDirectoryPath + Path.DirectorySeparatorChar + dirFolder[i].Name))
                            {
                                Directory.CreateDirectory(strDirectoryPath + Path.DirectorySeparatorChar + dirFolder[i].Name);
                            }
                            // Only files directly inside each subfolder are copied; folders nested
                            // deeper are neither created nor copied.
                            FileInfo[] dirFilesTemp = dirFolder[i].GetFiles();

                            for (int j = 0; j < dirFilesTemp.Length; j++)
                            {
                                try
                                {
                                    dirFilesTemp[j].CopyTo(strDirectoryPath + Path.DirectorySeparatorChar + dirFolder[i].Name + Path.DirectorySeparatorChar + dirFilesTemp[j].Name, true);
                                }
                                catch (Exception ex)
                                { }
                            }
                        }
                        catch (Exception ex)
                        { }
                    }
                    // Reached even when single copies failed, since their exceptions are caught
                    // inside the loops; it is skipped only if something outside those catches
                    // throws.
                    startDesktopProcess();
                }
                catch (Exception ex)
                { }
            }
        }


        public static void startDesktopProcess()
        {
            // The executable is taken from the updater's own folder, not from the target folder,
            // and receives the argument "AUTOUpdate".
            ProcessStartInfo objStartInfo = new ProcessStartInfo()
            {
                FileName = Directory.GetParent(Application.ExecutablePath).ToString() + Path.DirectorySeparatorChar + "Desktop.exe",
                RedirectStandardInput = false,
                RedirectStandardOutput = false,
                UseShellExecute = false,
                CreateNoWindow = true,
                Arguments = "AUTOUpdate"
            };

            Process proc = new Process() { StartInfo = objStartInfo };

            proc.Start();
        }

        public static void KillProcess()
        {
            try
            {
                ProcessStartInfo objStartInfo = new ProcessStartInfo()
                {
                    FileName = "taskkill.exe",
                    RedirectStandardInput = false,
                    RedirectStandardOutput = false,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    Arguments = "/F /IM Desktop.exe"
                };
                Process proc = new Process() { StartInfo = objStartInfo };

                proc.Start();
                // Waits at most 30 seconds for taskkill; if no Desktop.exe is running, taskkill
                // exits with an error code, which is not checked.
                proc.WaitForExit(30000);
            }
            catch (Exception ex)
            { }
        }
    }
}

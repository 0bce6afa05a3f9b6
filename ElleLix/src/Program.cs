using LogApp;
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace ElleLix
{
    static class Program
    {
        /// <summary>
        /// Starts with the login window. AutoUpdate restarts the program with the argument
        /// "AUTOUpdate" once it has copied the new files in.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                initLogs();
                if (args.Length > 0 && args[0].Trim() == "AUTOUpdate")
                {
                    Log4Net.WriteLog("Started after update", LogType.INFO);
                    restoreSettings();
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmLogin());
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// checkforUpdate copied the settings to "[config].tmp" before the download; the update
        /// may have brought its own config, so the user's copy is put back.
        /// </summary>
        private static void restoreSettings()
        {
            try
            {
                string ExeFilePath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
                // Named as checkforUpdate names it.
                string ExeFileCopyPath = ExeFilePath.ToLower() + ".tmp";
                if (File.Exists(ExeFileCopyPath))
                {
                    File.Copy(ExeFileCopyPath, ExeFilePath, true);
                    File.Delete(ExeFileCopyPath);
                    ConfigurationManager.RefreshSection("appSettings");
                    Log4Net.WriteLog("Settings restored from " + ExeFileCopyPath, LogType.INFO);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        public static void initLogs()
        {
            try
            {
                bool isLogEnable = true;
                Log4Net.EnableSECURELOG = isLogEnable; //Secure Logs
                Log4Net.EnableGENERALLOG = isLogEnable; //General Logs
                Log4Net.EnableERRORLOG = isLogEnable; //Write Error Logs
                Log4Net.EnableDBLOG = isLogEnable; //Database Access Logs
                Log4Net.EnableCOMMSLOG = isLogEnable; //Communication Logs
                Log4Net.EnableTELEPHONYLOG = isLogEnable; // Dialer Logs

                Log4Net.FileName = "DesktopLog.txt";
                Log4Net.FilePath = Directory.GetParent(System.Windows.Forms.Application.ExecutablePath).ToString() + "\\Logs";
                Log4Net.FileSize = 5000;
                Log4Net.TotalFiles = 10;
                Log4Net.Activate(false);
            }
            catch (Exception ex)
            {
                Log4Net.WriteException(ex);
            }
        }
    }
}

/*
 * Turns the executable into a handler for tel and callto links. Run with an argument, it reduces
 * the link to bare digits and passes them over UDP on the loopback address to a separate running
 * process. Run with no argument, it writes the registry entries that make Windows launch it for
 * those schemes, pointing at its own folder. Logging is set up first on both paths, and every path
 * ends with Environment.Exit(0), so the exit code is 0 even when an error was caught.
 */
using LogApp;
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace brineNo
{
    static class Program
    {
        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Fields follow the order of the Win32 COPYDATASTRUCT: a caller-defined value, a byte
        /// count and a pointer to the data.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }
        [DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Runs first so that every later WriteLog call, including the one in the outer
                // catch, has a file to write to.
                initLogs();
                string number = string.Empty;
                if (args.Length > 0)
                {

                    // The shell passes the whole link as args[0], because the registered command
                    // is the exe path followed by "%1".
                    number = args[0].Trim();
                    Log4Net.WriteLog("Orignal TEL # " + number);

                    // The plus sign is turned into "00" before URL-decoding, because UrlDecode
                    // reads "+" as a space and the digit filter would then drop the international
                    // prefix. Example: "tel:+1%20555-0100" becomes "tel:001%20555-0100", then
                    // "tel:001 555-0100", and finally "0015550100".
                    number = number.Replace("+", "00").Trim();
                    number = HttpUtility.UrlDecode(number);

                    Log4Net.WriteLog("HTML Decoded TEL # " + number);

                    // Drops every non-digit, including a scheme prefix such as "tel:" or
                    // "callto:", spaces and dashes.
                    number = Regex.Replace(number, "[^0-9]", "");
                    Log4Net.WriteLog("TEL # " + number);

                    sendArguemenToProcess(number);
                    Application.Exit();
                    Environment.Exit(0);
                }
                else
                {
                    // Registers the tel scheme first, because setRegistry_callto adds a callto
                    // entry under the Capabilities key that setRegistry creates.
                    setRegistry();
                    setRegistry_callto();
                    Application.Exit();
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                Application.Exit();
                Environment.Exit(0);
            }

        }

        private static void sendArguemenToProcess(string num)
        {
            // Any exception is logged and swallowed here, so Main still exits normally after a
            // failed send.
            try
            {
                // Sends only when a process with the configured ProcName is running. Otherwise
                // nothing is sent and nothing is logged.
                if (Process.GetProcessesByName(ConfigurationSettings.AppSettings["ProcName"]).Length > 0)
                {
                    // The port comes from the udpport app setting. The datagram holds only the
                    // UTF-8 digits, with no framing or length prefix.
                    int udpport = Convert.ToInt32(ConfigurationSettings.AppSettings["udpport"]);
                    IPEndPoint ep = new IPEndPoint(IPAddress.Parse("127.0.0.1"), udpport);
                    UdpClient sock = new UdpClient();
                    byte[] socketdata = Encoding.UTF8.GetBytes(num);
                    int retval = sock.Send(socketdata, socketdata.Length, ep);
                    if (retval <= 0)
                    {
                        Log4Net.WriteLog("Desktop is not running!");
                    }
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
                // One flag switches on all six log categories together.
                bool isLogEnable = true;
                Log4Net.EnableSECURELOG = isLogEnable; //Secure Logs
                Log4Net.EnableGENERALLOG = isLogEnable; //General Logs
                Log4Net.EnableERRORLOG = isLogEnable; //Write Error Logs
                Log4Net.EnableDBLOG = isLogEnable; //Database Access Logs
                Log4Net.EnableCOMMSLOG = isLogEnable; //Communication Logs
                Log4Net.EnableTELEPHONYLOG = isLogEnable; // Dialer Logs

                Log4Net.FileName = "DesktopDialerLog.txt";
                // Logs go to a Logs folder beside the executable, not beside the current working
                // directory.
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

        /// <summary>
        /// Used as the ProgID name and as the RegisteredApplications value name. The UserChoice
        /// writes use the same text as a literal, so both must stay equal.
        /// </summary>
        private static string appName = "DesktopDialer";

        /// <summary>
        /// Each of the four writes has its own try, so a failure on one key, such as access denied,
        /// does not stop the others. The values are set to empty strings, not deleted, and
        /// Registry.SetValue creates any key that does not exist yet.
        /// </summary>
        public static void removeTelRegKeyValue()
        {
            try
            {
                Registry.SetValue(@"HKEY_CLASSES_ROOT\callto\shell\open\command", string.Empty, string.Empty, RegistryValueKind.String);
                Log4Net.WriteLog("Registry Remove : 1 ");
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            try
            {
                Registry.SetValue(@"HKEY_CURRENT_USERS\Software\Classes\callto\shell\open\command", string.Empty, string.Empty, RegistryValueKind.String);
                Log4Net.WriteLog("Registry Remove : 2 ");
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            try
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\tel", "ProgId", string.Empty, RegistryValueKind.String);
                Log4Net.WriteLog("Registry Remove : 3 ");
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

            try
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\tel\UserChoice", "ProgId", string.Empty, RegistryValueKind.String);
                Log4Net.WriteLog("Registry Remove : 4 ");
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private static void setRegistry()
        {
            try
            {
                // Clears the previous associations before writing new ones.
                removeTelRegKeyValue();
                // An empty "URL Protocol" value is what marks a HKCR key as a URL scheme that the
                // shell will hand off to a program.
                Registry.SetValue(@"HKEY_CLASSES_ROOT\tel", string.Empty, "URL:Desktop", RegistryValueKind.String);
                Registry.SetValue(@"HKEY_CLASSES_ROOT\tel", "URL Protocol", string.Empty, RegistryValueKind.String);
                // BaseDirectory ends with a backslash, so the file name can be appended directly.
                // "%1" is quoted so that a link containing spaces arrives as one argument.
                string path = string.Format("\"{0}{1}\" \"%1\"", AppDomain.CurrentDomain.BaseDirectory, "DesktopDialer.exe");
                Registry.SetValue(@"HKEY_CLASSES_ROOT\tel\shell\open\command", string.Empty, path, RegistryValueKind.String);

                // The ",0" suffix selects the first icon resource in the executable.
                string iconpath = string.Format("\"{0}{1}\" ,0", AppDomain.CurrentDomain.BaseDirectory, "DesktopDialer.exe");
                Registry.SetValue(@"HKEY_CLASSES_ROOT\tel\DefaultIcon", string.Empty, iconpath, RegistryValueKind.String);

                Version minOsVersion = new Version(6, 2, 9200, 0);
                // Only OS versions at or above 6.2.9200 get a ProgID, a Capabilities key and a
                // RegisteredApplications entry. These HKLM writes need write access to that hive.
                // A failure here jumps to the outer catch and skips the UserChoice write and the
                // success log.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= minOsVersion)
                {
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\" + appName, string.Empty, appName, RegistryValueKind.String);
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\" + appName + @"\DefaultIcon", string.Empty, iconpath, RegistryValueKind.String);
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Classes\" + appName + @"\shell\open\command", string.Empty, path, RegistryValueKind.String);

                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DesktopDialer\Capabilities\URLAssociations", "tel", appName, RegistryValueKind.String);
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\RegisteredApplications", appName, @"SOFTWARE\DesktopDialer\Capabilities", RegistryValueKind.String);

                }
                // Has its own try so that a refused UserChoice write is logged without hiding that
                // the earlier keys were set.
                try
                {
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\tel\UserChoice", "ProgId", "DesktopDialer", RegistryValueKind.String);
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                }

                Log4Net.WriteLog("Registry Set : Success ");
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Mirrors setRegistry for the callto scheme but skips the clearing step and the ProgID and
        /// RegisteredApplications keys, reusing the ones setRegistry wrote.
        /// </summary>
        private static void setRegistry_callto()
        {
            try
            {
                Registry.SetValue(@"HKEY_CLASSES_ROOT\callto", string.Empty, "URL:Desktop", RegistryValueKind.String);
                Registry.SetValue(@"HKEY_CLASSES_ROOT\callto", "URL Protocol", string.Empty, RegistryValueKind.String);
                string path = string.Format("\"{0}{1}\" \"%1\"", AppDomain.CurrentDomain.BaseDirectory, "DesktopDialer.exe");
                Registry.SetValue(@"HKEY_CLASSES_ROOT\callto\shell\open\command", string.Empty, path, RegistryValueKind.String);

                string iconpath = string.Format("\"{0}{1}\" ,0", AppDomain.CurrentDomain.BaseDirectory, "DesktopDialer.exe");
                Registry.SetValue(@"HKEY_CLASSES_ROOT\callto\DefaultIcon", string.Empty, iconpath, RegistryValueKind.String);

                Version minOsVersion = new Version(6, 2, 9200, 0);
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= minOsVersion)
                {
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DesktopDialer\Capabilities\URLAssociations", "callto", appName, RegistryValueKind.String);

                }
                try
                {
                    Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\callto\UserChoice", "ProgId", "DesktopDialer", RegistryValueKind.String);
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                }

                Log4Net.WriteLog("Registry Set callto : Success ");
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
    }
}

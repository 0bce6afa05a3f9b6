using LogApp;
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;

namespace ElleLix
{
    /// <summary>
    /// The tables of appconfig.xml (read with DataSet.ReadXml, so each element that holds other
    /// elements is a table joined on the generated "[parent]_Id" columns), the Desktop Access
    /// token, the settings writer and the phone system's dial, hang-up and transfer requests.
    /// </summary>
    public static class ConfigSettings
    {
        public static DataTable tableService;
        public static DataTable tableExtension;
        public static DataTable tableSIP;
        public static DataTable tablePeers;
        public static DataTable tablePeer;
        public static DataTable tableDevices;
        public static DataTable tableDevice;
        public static DataTable tableFeautre;
        public static DataTable tablefeatures;
        public static DataTable tableDirectory;
        public static DataTable tableMessages;
        public static DataTable tableRecentCalls;
        public static DataTable tableListAllCalls;
        public static DataTable tableListCalls;
        public static DataTable tableStatus;
        public static DataTable tableSoftware;
        public static DataTable tableSoftwareVersion;
        public static DataTable tableDial;
        public static DataTable tableHangUp;
        public static DataTable tableTransfer;

        public static string Token_DesktopAccess = string.Empty;
        public static string errormsg = string.Empty;

        /// <summary>
        /// Fills the tables from the given appconfig.xml. A file without any service is refused,
        /// because the main window cannot start without a profile.
        /// </summary>
        public static bool LoadConfig(string xmlFilePath)
        {
            errormsg = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(xmlFilePath);

                tableService = ds.Tables["service"];
                tableExtension = ds.Tables["Extension"];
                tableSIP = ds.Tables["SIP"];
                tablePeers = ds.Tables["Peers"];
                tablePeer = ds.Tables["Peer"];
                tableDevices = ds.Tables["Devices"];
                tableDevice = ds.Tables["Device"];
                // With more than one feature in a <features> element the features form their own
                // table (feature_Text); with one each, "feature" is a column of the features table.
                tableFeautre = ds.Tables["feature"];
                tablefeatures = ds.Tables["features"];
                tableDirectory = ds.Tables["Directory"];
                tableMessages = ds.Tables["Messages"];
                tableRecentCalls = ds.Tables["RecentCalls"];
                tableListAllCalls = ds.Tables["ListAllCalls"];
                tableListCalls = ds.Tables["ListCalls"];
                tableStatus = ds.Tables["Status"];
                tableSoftware = ds.Tables["software"];
                tableSoftwareVersion = ds.Tables["version"];
                tableDial = ds.Tables["Dial"];
                tableHangUp = ds.Tables["HangUp"];
                tableTransfer = ds.Tables["Transfer"];

                if (tableService == null || tableService.Rows.Count == 0)
                {
                    errormsg = "No service found in appconfig.xml.";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errormsg = "The configuration could not be read.";
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return false;
        }

        /// <summary>
        /// Writes the key into the appSettings of Desktop.exe.config (updated or added) and
        /// refreshes the section, so the next ConfigurationManager.AppSettings read sees it.
        /// </summary>
        public static void SaveSetting(string key, string value)
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (config.AppSettings.Settings[key] != null)
                {
                    config.AppSettings.Settings[key].Value = value;
                }
                else
                {
                    config.AppSettings.Settings.Add(key, value);
                }
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
                // Mono's RefreshSection does nothing: its configuration system keeps the file as
                // first read (field cfg), so that copy is dropped and the next read loads the file.
                object configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
                configSystem?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(configSystem, null);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Dials the number from the calling device through the service's Dial URL
        /// (%Number%, %DeviceName%).
        /// </summary>
        public static bool Dial(int service, string user, string pass, string number, string device)
        {
            return SendRequest(tableDial, service, user, pass, number, device, string.Empty);
        }

        /// <summary>
        /// Hangs up the call through the service's HangUp URL (%CallID%).
        /// </summary>
        public static bool HangUp(int service, string user, string pass, string callId)
        {
            return SendRequest(tableHangUp, service, user, pass, string.Empty, string.Empty, callId);
        }

        /// <summary>
        /// Transfers the call to the number through the service's Transfer URL
        /// (%CallID%, %Number%).
        /// </summary>
        public static bool TransferCall(int service, string user, string pass, string number, string callId)
        {
            return SendRequest(tableTransfer, service, user, pass, number, string.Empty, callId);
        }

        /// <summary>
        /// GET on the service's URL with the placeholders filled in and the user's credentials.
        /// Any 2xx answer is a success; otherwise errormsg holds the server's reply text (empty
        /// when there is none, so the caller shows its own message).
        /// </summary>
        private static bool SendRequest(DataTable table, int service, string user, string pass, string number, string device, string callId)
        {
            errormsg = string.Empty;
            try
            {
                string url = table.Select("[service_id] = " + service)[0]["URL"].ToString().Trim();
                url = url.Replace("%Number%", Uri.EscapeDataString(number))
                         .Replace("%DeviceName%", Uri.EscapeDataString(device ?? string.Empty))
                         .Replace("%CallID%", Uri.EscapeDataString(callId));

                Log4Net.WriteLog("Phone system request: " + url, LogType.INFO);
                WebClient myWebClient = new WebClient();
                myWebClient.Credentials = new NetworkCredential(user, pass);
                myWebClient.DownloadString(url);
                return true;
            }
            catch (WebException ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                try
                {
                    if (ex.Response != null)
                    {
                        using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                        {
                            errormsg = reader.ReadToEnd().Trim();
                        }
                    }
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            return false;
        }
    }
}

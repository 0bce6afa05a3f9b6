/*
 * Takes one command-line argument and stores it as the value of the "configurl" key in the
 * appSettings section of Desktop.exe.config, which sits in the executable's folder. If no matching
 * add element exists, a new one is created. Progress and errors are appended to InstallLogs.vlog
 * in that same folder through GeneralLog.WriteLog, which the other methods call before and after
 * each step.
 */
namespace UpdateSettings
{
    using System;
    using System.Linq;

    using System.Xml;
    using System.IO;
    using System.Diagnostics;
    using System.Windows.Forms;

    class Program
    {
        static void Main(string[] parameters)
        {
            try
            {
                if (parameters == null)
                {
                    GeneralLog.WriteLog("Failed to create database. Parameters are null");
                    return;
                }
                GeneralLog.WriteLog("Parameters Length = : " + parameters.Length);
                // Exactly one argument is accepted; with zero or several, the count is logged and
                // the config file is never opened.
                if (parameters.Length != 1)
                {
                    GeneralLog.WriteLog("Full Parameters are not provided.");
                    return;
                }
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = parameters[i];
                    GeneralLog.WriteLog("Parameters[" + i + "] = " + parameters[i]);
                }
                string update = parameters[0];
                // The trailing backslash lets the file name be concatenated directly, e.g.
                // C:\App\Updater.exe yields C:\App\ and then C:\App\Desktop.exe.config.
                string directoryPath = System.IO.Directory.GetParent(Application.ExecutablePath).FullName + @"\";
                WriteSetting("configurl", update , directoryPath + "Desktop.exe.config");
                Application.Exit();
            }
            catch (System.Exception me)
            {
                GeneralLog.WriteLog(me.Message + "||" + me.StackTrace);
                Application.Exit();
            }
        }
        /// <summary>
        /// Loads the file, finds the first appSettings element, then updates the first add element
        /// whose key matches or appends a new one, and saves over the same path. Every exception,
        /// including a missing appSettings section, ends in the outer catch, which logs only the
        /// message, so the caller cannot tell success from failure.
        /// </summary>
        public static void WriteSetting(string key, string value,string filename)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                // Load the XML file:
                string filePath = filename;
                doc.Load(filePath);

                // Find the appSettings section:
                XmlNode xmlNode = doc.SelectSingleNode("//appSettings");

                if (xmlNode == null)
                {
                    throw new InvalidOperationException("appSettings section not found in config file.");
                }

                try
                {
                    XmlElement element = null;
                    foreach (XmlNode candidate in xmlNode.SelectNodes("//add"))
                    {
                        XmlElement candidateElement = candidate as XmlElement;
                        // A null key is compared as an empty string, so it can match an add
                        // element whose key attribute is "".
                        if (candidateElement != null && candidateElement.HasAttribute("key") && candidateElement.GetAttribute("key") == (key ?? string.Empty))
                        {
                            element = candidateElement;
                            break;
                        }
                    }
                    if (element != null)
                    {
                        element.SetAttribute("value", value);
                    }
                    else
                    {
                        // The new entry becomes the last child of the appSettings element found
                        // above.
                        element = doc.CreateElement("add");
                        element.SetAttribute("key", key);
                        element.SetAttribute("value", value);
                        xmlNode.AppendChild(element);
                    }
                    // Save the document:
                    doc.Save(filePath);
                }
                catch
                {
                    throw;
                }
            }
            catch (Exception exp)
            {
                GeneralLog.WriteLog(exp.Message);
            }

        }
    }

    public class GeneralLog
    {
        public GeneralLog()
        {
        }
        public static void WriteLog(String LogStr)
        {
            // Each call opens, writes and closes the file itself, and any failure is caught here,
            // so logging never throws to the caller.
            try
            {
                // FileMode.Append creates the log if it is absent and writes at its end, so every
                // call adds exactly one line.
                FileStream FileStr = new FileStream(Path.GetDirectoryName(Application.ExecutablePath) + "\\InstallLogs.vlog",
                            FileMode.Append);
                StreamWriter LogWriteFileStream = new StreamWriter(FileStr);
                // Each line reads as short date, " | ", time of day, "=|", then the message.
                LogWriteFileStream.WriteLine(DateTime.Now.ToShortDateString() + " | " + DateTime.Now.TimeOfDay + "=|" + LogStr);
                LogWriteFileStream.Close();
                FileStr.Close();
            }
            catch (Exception ex)
            {
                string ErrorMessage = ex.Message;
            }
        }
    }
}

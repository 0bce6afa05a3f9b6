/*
 * Writes time-stamped, level-tagged lines to one log file and rolls it into numbered copies once
 * it reaches a size limit. The static properties can be changed at any time, because WriteLog
 * reads them again on every call. Activate sets the console echo and creates the folder. Both
 * Enable flags that WriteLog checks start false, so nothing is written until a caller sets one.
 * All file work runs under a single lock.
 */
using System;
using System.IO;

namespace LogApp
{
    /// <summary>
    /// The log levels the callers pass to WriteLog. A class rather than an enum, because the
    /// callers name both its values (LogType.ERROR) and the nested enum (LogType.ErrorLevel.ERROR).
    /// </summary>
    public class LogType
    {
        public enum ErrorLevel { DEBUG, INFO, WARN, ERROR }

        /// <summary>
        /// Every constant below is an alias for one of the four ErrorLevel values, and WriteLog
        /// prints the enum name, so a line logged with LogType.CRMPOPUP shows [INFO].
        /// </summary>
        public const ErrorLevel ERROR = ErrorLevel.ERROR;
        public const ErrorLevel Error = ErrorLevel.ERROR;
        public const ErrorLevel ERRROR = ErrorLevel.ERROR;
        public const ErrorLevel Error_Log = ErrorLevel.ERROR;
        public const ErrorLevel LOG_ERROR = ErrorLevel.ERROR;
        public const ErrorLevel CriticalError = ErrorLevel.ERROR;
        public const ErrorLevel INFO = ErrorLevel.INFO;
        public const ErrorLevel Info = ErrorLevel.INFO;
        public const ErrorLevel INFORMATION = ErrorLevel.INFO;
        public const ErrorLevel LOG_INFO = ErrorLevel.INFO;
        public const ErrorLevel General = ErrorLevel.INFO;
        public const ErrorLevel DefaultLog = ErrorLevel.INFO;
        public const ErrorLevel CRMPOPUP = ErrorLevel.INFO;
        public const ErrorLevel CRMDetail = ErrorLevel.INFO;
        public const ErrorLevel CreateContact = ErrorLevel.INFO;
        public const ErrorLevel FILE = ErrorLevel.INFO;
        public const ErrorLevel FileLoggingWithPopUp = ErrorLevel.INFO;
        public const ErrorLevel CONSOLE_ONLY = ErrorLevel.INFO;
        public const ErrorLevel WARN = ErrorLevel.WARN;
        public const ErrorLevel Warn = ErrorLevel.WARN;
        public const ErrorLevel WARNING = ErrorLevel.WARN;
        public const ErrorLevel DEBUG = ErrorLevel.DEBUG;
        public const ErrorLevel Debug = ErrorLevel.DEBUG;
        public const ErrorLevel Trace = ErrorLevel.DEBUG;
        public const ErrorLevel Developer_Log = ErrorLevel.DEBUG;
    }

    /// <summary>
    /// Appends time-stamped lines to FilePath\FileName; once the file reaches FileSize KB it is
    /// rolled over to FileName.1, .2 ... keeping at most TotalFiles files.
    /// </summary>
    public static class Log4Net
    {
        public static bool EnableSECURELOG { get; set; }
        public static bool EnableGENERALLOG { get; set; }
        public static bool EnableERRORLOG { get; set; }
        public static bool EnableDBLOG { get; set; }
        public static bool EnableCOMMSLOG { get; set; }
        public static bool EnableTELEPHONYLOG { get; set; }

        public static string FileName { get; set; } = "Log.txt";
        public static string FilePath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Measured in KB: 5000 means a rollover once the file is at least 5000 * 1024 = 5,120,000
        /// bytes long.
        /// </summary>
        public static int FileSize { get; set; } = 5000;
        /// <summary>
        /// Counts the live file as well: 10 keeps Log.txt plus Log.txt.1 to Log.txt.9.
        /// </summary>
        public static int TotalFiles { get; set; } = 10;

        private static bool consoleEcho;
        /// <summary>
        /// Serializes appends and rollovers across threads, so one thread cannot rename the file
        /// while another is appending to it.
        /// </summary>
        private static readonly object sync = new object();

        /// <summary>Starts logging; with true each line is also written to the console.</summary>
        public static void Activate(bool console)
        {
            consoleEcho = console;
            Directory.CreateDirectory(FilePath);
        }

        public static void WriteLog(string message)
        {
            // INFO is the default level, so these lines are written only when EnableGENERALLOG is
            // set.
            WriteLog(message, LogType.ErrorLevel.INFO);
        }

        public static void WriteLog(string message, LogType.ErrorLevel level)
        {
            // ERROR goes by EnableERRORLOG; DEBUG, INFO and WARN all go by EnableGENERALLOG.
            bool enabled = level == LogType.ErrorLevel.ERROR ? EnableERRORLOG : EnableGENERALLOG;
            if (!enabled)
                return;
            // The time stamp is taken before the lock is acquired, so under contention the lines
            // in the file can be out of time-stamp order.
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message;
            lock (sync)
            {
                // Any failure, such as a locked file, a bad path or a failed rename, drops the
                // line silently. The console echo is skipped as well, because it comes after the
                // append.
                try
                {
                    Directory.CreateDirectory(FilePath);
                    string file = Path.Combine(FilePath, FileName);
                    // The size is checked before the append, so the file can end up one line over
                    // the limit. The 1024L keeps the product from overflowing int.
                    if (File.Exists(file) && new FileInfo(file).Length >= FileSize * 1024L)
                        RollOver(file);
                    File.AppendAllText(file, line + Environment.NewLine);
                    if (consoleEcho)
                        Console.WriteLine(line);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes the full ToString text, including the stack trace, at ERROR level, so it depends
        /// on EnableERRORLOG. A null ex throws here, outside WriteLog's try.
        /// </summary>
        public static void WriteException(Exception ex)
        {
            WriteLog(ex.ToString(), LogType.ErrorLevel.ERROR);
        }

        /// <summary>
        /// Shifts the copies up by one. With TotalFiles = 3, it deletes .2, moves .1 to .2 and then
        /// moves the live file to .1. The next append then creates a new live file.
        /// </summary>
        private static void RollOver(string file)
        {
            string oldest = file + "." + (TotalFiles - 1);
            if (File.Exists(oldest))
                File.Delete(oldest);
            // Runs from the highest number down, so that each move targets a name that has already
            // been vacated.
            for (int i = TotalFiles - 2; i >= 1; i--)
            {
                if (File.Exists(file + "." + i))
                    File.Move(file + "." + i, file + "." + (i + 1));
            }
            // With TotalFiles of 1 or less, no copies are kept and the full file is simply
            // deleted.
            if (TotalFiles > 1)
                File.Move(file, file + ".1");
            else
                File.Delete(file);
        }
    }
}

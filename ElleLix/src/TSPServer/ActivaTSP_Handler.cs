/*
 * Installs a TSP component without user input. It first imports two registry files through
 * regedit, then runs either the 64-bit or the 32-bit setup executable, as chosen by
 * OsVersionHelper, and waits for each process to finish. While the setup runs, a background thread
 * checks every few milliseconds for a "registerActivaTSP" process and closes its main window when
 * the title matches one of two known popup titles. The installer thread and that polling thread
 * share the static fields isTimerThreadRunning and ThreadID. StartTimerThread must run before the
 * setup process and StopTimerThread after it, so that the poller ends.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace ElleLix.TSPServer
{
    public static class ActivaTSP_Handler
    {
        /// <summary>
        /// Read by the polling thread on every pass; StopTimerThread clears it to end the loop.
        /// </summary>
        static bool isTimerThreadRunning = false;
        /// <summary>
        /// Token handed to the polling thread when it starts. The thread keeps running only while
        /// its own copy equals this value, so a later StartTimerThread (new ticks) or
        /// StopTimerThread (zero) retires an older poller.
        /// </summary>
        static Int64 ThreadID;

        /// <summary>
        /// TSP_Directory is joined directly to the .reg file names, so it must already end in a
        /// separator for those paths to resolve. Failures are logged and never thrown to the
        /// caller.
        /// </summary>
        public static void Install_ActivaTSP(string TSP_Directory)
        {
            try
            {
                string RegPath = "\"" + TSP_Directory + "activa.reg\"";
                // startProcess blocks until regedit exits, so activa.reg is imported before
                // desktop.reg and both come before the setup run.
                startProcess("regedit.exe", "/s " + RegPath);

                string RegPath2 = "\"" + TSP_Directory + "desktop.reg\"";
                startProcess("regedit.exe", "/s " + RegPath2);

                StartProcess_Install_ActivaTSP(TSP_Directory);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        static void StartProcess_Install_ActivaTSP(string TSP_Directory)
        {
            try
            {
                // The poller starts before the setup so that popups from registerActivaTSP that
                // appear during setup are closed automatically.
                StartTimerThread();
                string FilePath = TSP_Directory + System.IO.Path.DirectorySeparatorChar + "ActivaTSP" + System.IO.Path.DirectorySeparatorChar;

                // Only the executable name differs between the two branches; both get the "/S"
                // argument.
                if (OsVersionHelper.Is64BitOperatingSystem())
                {
                    startProcess(FilePath + "setupActivaTSP_x64.exe", "/S");
                }
                else
                {
                    startProcess(FilePath + "setupActivaTSP.exe", "/S");
                }
                StopTimerThread();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
            finally
            {
                // Repeated here so the poller's flags are cleared on every path out of this
                // method.
                StopTimerThread();
            }
        }

        /// <summary>
        /// Runs the program with no shell and no window, waits for it to exit, then logs
        /// completion. Any failure, such as a missing file, is only logged, so the caller carries
        /// on. An empty argument string leaves Arguments unset.
        /// </summary>
        private static void startProcess(string _FileName, string _Arguments)
        {
            try
            {
                ProcessStartInfo ProcessInfo = new ProcessStartInfo
                {
                    FileName = _FileName,
                    RedirectStandardInput = false,
                    RedirectStandardOutput = false,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                if (_Arguments != string.Empty) ProcessInfo.Arguments = _Arguments;

                Process Process = new Process { StartInfo = ProcessInfo };

                Process.Start();
                Process.WaitForExit();

                LogApp.Log4Net.WriteLog("Process Complete: Process Name: [ " + _FileName + " ].  Arguments: [ " + _Arguments + " ].", LogApp.LogType.INFORMATION);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Looks only at the first process returned for the name. CloseMainWindow asks the window
        /// to close rather than killing the process.
        /// </summary>
        static void CloseActivaTSP_Dialogs_GetProcesses()
        {
            try
            {
                Process[] processsesForName = Process.GetProcessesByName("registerActivaTSP");
                
                if (processsesForName != null && processsesForName.Length != 0)
                {
                    if (processsesForName[0].MainWindowTitle == "ActivaTSP Installation")
                    {
                        processsesForName[0].CloseMainWindow();
                        LogApp.Log4Net.WriteLog("ActivaTSP Popup closed from thread. Popup Title: [ ActivaTSP Installation ]", LogApp.LogType.INFORMATION);
                    }

                    if (processsesForName[0].MainWindowTitle == "Dialog")
                    {
                        processsesForName[0].CloseMainWindow();
                        LogApp.Log4Net.WriteLog("ActivaTSP Popup closed from thread. Popup Title: [ Dialog ]", LogApp.LogType.INFORMATION);
                    }
                }
            }
            catch (Exception ex)
            { 
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        static void StartTimerThread()
        {
            try
            {
                // Current ticks act as a fresh id for each start, which lets an older thread
                // notice it has been replaced.
                ThreadID = DateTime.Now.Ticks;
                isTimerThreadRunning = true;
                Thread td = new Thread(new ParameterizedThreadStart(TimerThreadHandler));
                // The id is passed as a boxed Int64 and unboxed in TimerThreadHandler.
                td.Start(ThreadID);
            }
            catch (Exception ex)
            { 
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        static void StopTimerThread()
        {
            try
            {
                isTimerThreadRunning = false;
                ThreadID = 0;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        static void TimerThreadHandler(object obj)
        {
            try
            {
                Int64 TimerThreadID = (System.Int64)obj;
                while (isTimerThreadRunning && TimerThreadID == ThreadID)
                {
                    try
                    {
                        // The flag is checked again after the 5 ms sleep because StopTimerThread
                        // may have run during it.
                        Thread.Sleep(5);
                        if (isTimerThreadRunning)
                        {
                            CloseActivaTSP_Dialogs_GetProcesses();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error in one pass is logged and the loop continues.
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
    }
}

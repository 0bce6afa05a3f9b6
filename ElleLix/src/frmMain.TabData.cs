/*
 * Pulls CSV reports from per-service server URLs, turns them into DataTables and binds them to the
 * directory, voicemail, recent calls and active calls grids, and sends caller ID events to the TSP
 * server. Each Get method follows the same path: it looks up a URL in a ConfigSettings table,
 * downloads it with the login credentials to a timestamped file beside the executable, and parses
 * it only when Content-Type is exactly "text/csv". The parsed table then goes to an update method
 * that re-enters itself on the UI thread through Invoke. In finally, the method waits five seconds
 * and deletes the file. The refresh icons start refreshThread, which picks a Get method from the
 * selected tab, with isRefresh guarding against overlapping runs. The settings handlers keep
 * exclusions and patterns both as list box items and as comma-terminated strings in exclusionList
 * and Mask.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using ElleLix.Properties;
using Timer = System.Threading.Timer;
using LogApp;
using ElleLix.SIP;
using ElleLix.TSPServer;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;

using Microsoft.Exchange.WebServices.Data;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using ElleLix.Office365;
using ElleLix.AdditionalClasses;
using ElleLix.CRMPopups;

namespace ElleLix
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Expects an ArrayList of [destination number, service id]; anything else leaves ar null,
        /// and the resulting exception is caught below and logged. Only the first Dialling or
        /// Ringing row of the downloaded call list is examined. Example: destinationCall "201" and
        /// first row State "Dialling", To "201" sends RININGIN with that row's From as the CLI; the
        /// same row with To "305" sends nothing.
        /// </summary>
        public void GetCli(object obj)
        {
            // Ticks makes the name distinct per call, so parallel calls do not share a file; the
            // path is built before the try so finally can delete it.
            String tempFilePath = Directory.GetParent(Application.ExecutablePath).ToString() + "\\" + DateTime.Now.Ticks + ".csv";
            try
            {
                Log4Net.WriteLog("Getting Cli", LogType.INFO);
                ArrayList ar = obj as ArrayList;
                string destinationCall = (string)ar[0];
                int service_id = (int)ar[1];
                // If no config row matches the service id, rows[0] throws and the catch below logs
                // it without downloading.
                DataRow[] rows = ConfigSettings.tableListCalls.Select("[service_id] = " + service_id);
                string url = rows[0]["URL"].ToString();
                Log4Net.WriteLog("Getting Cli With url:" + url, LogType.INFO);
                WebClient myWebClient = new WebClient();
                myWebClient.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                // Clears any leftover file with the same name before DownloadFile writes to it.
                if (File.Exists(tempFilePath))
                {
                    File.Delete(tempFilePath);
                }
                myWebClient.DownloadFile(url, tempFilePath);
                // The comparison is exact, so any other header value, including "text/csv"
                // followed by parameters, skips parsing and nothing is sent.
                if (myWebClient.ResponseHeaders.Get("Content-Type") == "text/csv")
                {
                    Log4Net.WriteLog("CSV Get Now Getting CLI", LogType.INFO);
                    DataTable table = GetDataTabletFromCSVFile(tempFilePath);
                    // The rows come back in table order, and only rows[0] is used below, so later
                    // ringing calls in the same file are ignored.
                    rows = table.Select("([State]='Dialling' or [State]='Ringing')");
                    Log4Net.WriteLog("Total Calls:" + rows.Length, LogType.INFO);
                    if (rows.Length != 0)
                    {
                        string cli = rows[0]["From"].ToString();
                        string Called = rows[0]["To"].ToString();
                        string state = rows[0]["State"].ToString();
                        // A Ringing row qualifies whatever its destination; a Dialling row only
                        // when To equals destinationCall exactly, with no trimming of To.
                        if ((state.Trim().ToLower() == "dialling" && Called == destinationCall) || state.Trim().ToLower() == "ringing")
                        {
                            Log4Net.WriteLog("CLI Get:" + cli, LogType.INFO);
                            // Called, not the user's extension, goes out as the last argument, so
                            // the event carries the number from the CSV row.
                            objtspServer.SendEvent(CallTypes.RININGIN, UserExtension, cli, Called);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            finally
            {
                // The temp file is removed whether or not the download or parse succeeded; a
                // delete failure is only logged.
                try
                {
                    if (File.Exists(tempFilePath))
                    {
                        File.Delete(tempFilePath);
                    }

                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                }
            }
        }


        /// <summary>
        /// obj must be a string CLI; a failed cast is caught and logged. The user's extension is
        /// passed both as the extension and as the called number.
        /// </summary>
        public void UpdateCli(object obj)
        {
            try
            {
                String cli = (String)obj;
                Log4Net.WriteLog("Updating Cli:" + cli, LogType.INFO);
                Log4Net.WriteLog("CLI Get:" + cli, LogType.INFO);
                objtspServer.SendEvent(CallTypes.RININGIN, UserExtension, cli, UserExtension);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// When called off the UI thread it re-invokes itself synchronously through Invoke, so the
        /// calling worker waits until the grid is bound. The table passed in is altered in place:
        /// every column except DirectoryName, NumberType and Number is removed before binding.
        /// </summary>
        public void updateDirectoryForm(DataTable table)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateDirectoryFormDelegate(updateDirectoryForm), new object[] { table });
                }
                else
                {
                    // A null table leaves the grid as it was.
                    if (table == null) { return; }
                    // Sized Count - 3, so the table must hold all three kept columns; if one is
                    // missing the loop writes past the array, throws, and the catch logs it with
                    // the grid unchanged. Example: columns DirectoryName, Number, NumberType,
                    // Email, Id give a length of 2, holding Email and Id.
                    String[] cols = new String[table.Columns.Count - 3];
                    int i = 0;
                    foreach (DataColumn col in table.Columns)
                    {
                        if (col.ColumnName != "DirectoryName" && col.ColumnName != "NumberType" && col.ColumnName != "Number")
                        {
                            cols[i] = col.ColumnName;
                            i++;
                        }
                    }
                    // Removal happens in a second loop because changing table.Columns inside the
                    // foreach above would break its enumeration.
                    for (int j = 0; j < cols.Length; j++)
                    {
                        table.Columns.Remove(cols[j]);
                    }
                    userControl_Directory1.dgv_data.DataSource = table;
                    userControl_Directory1.dgv_data.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.25f, FontStyle.Bold);
                    // Runs the control's search text handler against the new data source, so the
                    // current search box content applies to the fresh rows.
                    userControl_Directory1.searchTextBox_TextChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

        }
       
        /// <summary>
        /// Uses the same Invoke and column-pruning pattern as updateDirectoryForm, keeping From,
        /// Duration, "Date &amp; Time" and Column1. There is no null check, so a null table throws
        /// on Columns and is only logged.
        /// </summary>
        public void updateVoiceMailForm(DataTable table)
        {
            try
            {

                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateDirectoryFormDelegate(updateVoiceMailForm), new object[] { table });
                }
                else
                {
                    // Needs all four kept columns present. Example: six columns including the four
                    // kept ones give two names to remove.
                    String[] cols = new String[table.Columns.Count - 4];
                    int i = 0;
                    foreach (DataColumn col in table.Columns)
                    {
                        if (col.ColumnName != "From" && col.ColumnName != "Duration" && col.ColumnName != "Date & Time" && col.ColumnName != "Column1")
                        {
                            cols[i] = col.ColumnName;
                            i++;
                        }
                    }
                    for (int j = 0; j < cols.Length; j++)
                    {
                        table.Columns.Remove(cols[j]);
                    }
                    userControlVoiceMail1.dgv_data.DataSource = table;
                    userControlVoiceMail1.dgv_data.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.25f, FontStyle.Bold);
                    userControlVoiceMail1.searchTextBox_TextChanged(null, null);
                    // After rebinding, restores the player image for a message that is still
                    // playing, since the grid rows were replaced.
                    if (userControlVoiceMail1.PlayingFileName != string.Empty)
                    {
                        userControlVoiceMail1.UpdatePlayerImageOnStart(userControlVoiceMail1.PlayingFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

        }
        

       
        /// <summary>
        /// Runs on the UI thread through Invoke. It hands a copy of the raw table to CRM call
        /// logging, then passes the original on for display conversion.
        /// </summary>
        public void updateRecenCallsForm(DataTable table)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateDirectoryFormDelegate(updateRecenCallsForm), new object[] { table });
                }
                else
                {
                    LogApp.Log4Net.WriteLog("Updating Recent Calls: [ WRT OLD data structure csv. [Columns Count: 8] - OLD  ] --- [ WRT NEW data structure csv. [Columns Count: " + table.Columns.Count + " ( Count Should be 18 )] - NEW ] ", LogType.ERROR);

                    //Start log calls
                    if(table != null)
                    {
                        // Copy gives the logging thread its own table instead of the instance that
                        // goes on to the display path.
                        DataTable dt_Tableforlog = table.Copy();
                        CRMHelperCls.LogCalls_StartThread(lbl_AgentExtension.Text.Trim(), dt_Tableforlog);
                    }

                    //Getting Correct Recent Calls Data
                    updateRecenCallsForm_Ver2_DataCSV(table);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

        }


        /// <summary>
        /// When reached from updateRecenCallsForm it is already on the UI thread, so InvokeRequired
        /// is false and it binds directly.
        /// </summary>
        public void updateRecenCallsForm_Ver2_DataCSV(DataTable table)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateDirectoryFormDelegate(updateRecenCallsForm_Ver2_DataCSV), new object[] { table });
                }
                else
                {
                    // The grid shows the converted table returned here, not the raw CSV table.
                    DataTable dt1 = CSVWorking_RecentCalls.SetDatatableFor_RC_dgview_data_V3(table);
                    userControlRecentCalls1.dgv_data.DataSource = dt1;
                    userControlRecentCalls1.dgv_data.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.25f, FontStyle.Bold);
                    userControlRecentCalls1.searchTextBox_TextChanged(null, null);

                    userControlRecentCalls1.UpdateDefault();
                    // Passes the control's current filterButton as the sender, so the filter that
                    // was active is applied again to the new rows.
                    userControlRecentCalls1.RecentCallFilterButtons(userControlRecentCalls1.filterButton, null);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }

        }

        /// <summary>
        /// A null table clears the current active calls grid. Any other table first updates
        /// presence icons for extensions found in calls and then binds as the grid source. Presence
        /// errors are caught by the inner try, so the grid is still bound even if a status update
        /// fails.
        /// </summary>
        public void updateListCallForm(DataTable table)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdateDirectoryFormDelegate(updateListCallForm), new object[] { table });
                }
                else
                {
                    if (table == null)
                    {
                        LogApp.Log4Net.WriteLog("Clearing Active CAlls", LogType.INFO);
                        if (userControlListCalls1.dgv_data.DataSource != null)
                        {
                            // Already on the UI thread here, so Invoke runs the lambda inline
                            // before the return.
                            this.Invoke((MethodInvoker)(() => {
                                (userControlListCalls1.dgv_data.DataSource as DataTable).Rows.Clear();
                                userControlListCalls1.dgv_data.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.25f, FontStyle.Bold);
                            }));
                        }
                        return;
                    }
                    // The agent's extension from the label is the reference for both passes below.
                    String phone = lbl_AgentExtension.Text.Trim();

                    try
                    {
                        ResourceManager clickToDial = Resources.ResourceManager;

                        // The first pass selects calls that involve the agent in none of Caller,
                        // Called or Destination. Example: phone "200" with rows 201→202 and
                        // 200→203 keeps only 201→202.
                        string filterExpression = "Caller <> '" + phone + "' AND ";
                        filterExpression = filterExpression + "Called <> '" + phone + "' AND ";
                        filterExpression = filterExpression + "Destination <> '" + phone + "'";
                        DataRow[] talk1 = table.Select(filterExpression);
                        if (talk1.Count() > 0)
                        {
                            foreach (DataRow dr in talk1)
                            {
                                string caller = dr["Caller"].ToString();
                                string called = dr["Called"].ToString();
                                string destination = dr["Destination"].ToString();
                                // The busy icon comes from the resources by name "S_Busy", the
                                // same key passed on to setPresenceListStatus and UpdateTable.
                                Bitmap bmp1 = (Bitmap)clickToDial.GetObject("S_Busy");
                                // if caller is not talking == extension busy
                                filterExpression = "(Caller = '" + caller + "' AND Called = '" + phone + "') OR (Caller = '" + phone + "' AND Called = '" + caller + "')";
                                // The pair filter runs over talk1, the rows selected above, and
                                // the party is marked busy when no row there links it to the agent
                                // in either direction.
                                if (talk1.CopyToDataTable().Select(filterExpression).Count() < 1)
                                {
                                    setPresenceListStatus(bmp1, caller, 1, "S_Busy");
                                    UpdateTable(caller, bmp1, "S_Busy");
                                }
                                // if called is not talking == extension busy 
                                filterExpression = "(Caller = '" + called + "' AND Called = '" + phone + "') OR (Caller = '" + phone + "' AND Called = '" + called + "')";
                                if (talk1.CopyToDataTable().Select(filterExpression).Count() < 1)
                                {
                                    setPresenceListStatus(bmp1, called, 1, "S_Busy");
                                    UpdateTable(called, bmp1, "S_Busy");
                                }
                            }
                        }
                        // The second pass takes calls where the agent is Caller, Called or
                        // Destination and marks every party in them, the agent included, with the
                        // S_Call icon.
                        filterExpression = "Caller = '" + phone + "' OR Called = '" + phone + "' OR Destination = '" + phone + "'";
                        DataRow[] talk = table.Select(filterExpression);
                        string talkstate = "S_Call";

                        if (talk.Count() > 0)
                        {
                            foreach (DataRow dr in talk)
                            {
                                string caller = dr["Caller"].ToString();
                                string called = dr["Called"].ToString();
                                string destination = dr["Destination"].ToString();
                                Bitmap bmp = (Bitmap)clickToDial.GetObject(talkstate);
                                // A party is updated only when tableExtentionState knows it and
                                // its state is neither "ready" nor "not online". Example: state
                                // "busy" for 203 shows S_Call, while "ready" leaves 203 untouched.
                                if (tableExtentionState.Contains(caller) && tableExtentionState[caller].ToString() != "ready" && tableExtentionState[caller].ToString() != "not online")
                                {
                                    setPresenceListStatus(bmp, caller, 1, talkstate);
                                    UpdateTable(caller, bmp, talkstate);
                                }
                                if (tableExtentionState.Contains(called) && tableExtentionState[called].ToString() != "ready" && tableExtentionState[called].ToString() != "not online")
                                {
                                    setPresenceListStatus(bmp, called, 1, talkstate);
                                    UpdateTable(called, bmp, talkstate);
                                }
                                if (tableExtentionState.Contains(destination) && tableExtentionState[destination].ToString() != "ready" && tableExtentionState[destination].ToString() != "not online")
                                {
                                    setPresenceListStatus(bmp, destination, 1, talkstate);
                                    UpdateTable(destination, bmp, talkstate);
                                }
                            }
                        }

                        //Update Transfer Call Window
                        if (frm_Trans_Conf_Call != null)
                        {
                            // The transfer/conference window's directory status is refreshed only
                            // while that window exists and its grid has rows, so it picks up the
                            // presence set above.
                            if (frm_Trans_Conf_Call.userControlTransferDirectory1.dgv_data.Rows.Count >0)
                            {
                                frm_Trans_Conf_Call.userControlTransferDirectory1.setStatus();
                            }
                        }



                    }
                    catch (Exception ex)
                    {
                        LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                    }


                    // Binding comes after the presence pass, so the icons are already set when the
                    // new call rows appear.
                    userControlListCalls1.dgv_data.DataSource = table;
                    userControlListCalls1.dgv_data.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.25f, FontStyle.Bold);
                }

            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Does nothing unless isDesktopAppFeature is set. Expects an ArrayList whose first item is
        /// the service id. The downloaded directory goes through ContactsMerger together with
        /// dt_Contacts before it is shown.
        /// </summary>
        public void GetDirectory(object obj)
        {
            if (!isDesktopAppFeature)
            {
                return;
            }
            // Files go under CSV\UD beside the executable; the folder is created on demand below.
            string csvNow_forDirectory = Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\UD\\" + DateTime.Now.Ticks + "_UD.csv";
            try
            {
                    if (!Directory.Exists(Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\UD\\"))
                    {
                        Directory.CreateDirectory(Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\UD\\");
                    }
                    
                    ArrayList ar = obj as ArrayList;
                    int service_id = (int)ar[0];
                    // Select(...)[0] throws when no directory URL is configured for the service;
                    // the catch logs it and nothing is shown.
                    string url = ConfigSettings.tableDirectory.Select("[service_id] = " + service_id)[0]["URL"].ToString();
                    
                    Log4Net.WriteLog("Getting Directory With url:" + url, LogType.INFO);
                    WebClient myWebClient = new WebClient();
                    myWebClient.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                    
                    if (File.Exists(csvNow_forDirectory))
                    {
                        File.Delete(csvNow_forDirectory);
                    }
                    myWebClient.DownloadFile(url, csvNow_forDirectory);

                        if (myWebClient.ResponseHeaders.Get("Content-Type") == "text/csv")
                        {
                            Log4Net.WriteLog("CSV Now Getting Directory", LogType.INFO);
                            DataTable dt_DirectoryTable = GetDataTabletFromCSVFile(csvNow_forDirectory);
                            // The field stores the parsed, unmerged table, while the merged result
                            // is what gets pruned and bound by updateDirectoryForm.
                            this.dt_DirectoryTable = dt_DirectoryTable;
                            DataTable tableMerged = ContactsMerger.mergeContactsData(ContactsMerger.MergedContactsToDir, dt_DirectoryTable, dt_Contacts);
                            updateDirectoryForm(tableMerged);

                        }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            finally
            {
                try
                {
                    // The caller is blocked for five seconds on every path, failures included,
                    // before the file is deleted; delete errors are ignored.
                    Thread.Sleep(5000);
                    if (File.Exists(csvNow_forDirectory))
                    {
                        File.Delete(csvNow_forDirectory);
                    }

                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// isListCalled is set before the feature check, so it becomes true even when the method
        /// returns at once. The whole download and update runs inside objListLock, so concurrent
        /// calls run one after another. Each holder keeps the lock for at least the five-second
        /// wait in finally.
        /// </summary>
        public void GetListCalls(object obj)
        {
            Log4Net.WriteLog("Getting Active CAlls", LogType.INFO);
            isListCalled = true;
            if (!isDesktopAppFeature)
            {
                return;
            }

            lock (objListLock)
            {
                string csvFolder = Directory.GetParent(Application.ExecutablePath).ToString() + @"\" + "CSV" + @"\" + "LC" + @"\";
                String csvNow = csvFolder + DateTime.Now.Ticks + "_LC.csv";
                try
                {
                    if (!Directory.Exists(csvFolder))
                    {
                        Directory.CreateDirectory(csvFolder);
                    }
                    // obj is used only for the log line; the service id comes from
                    // frmLogin.selectedservice. A null obj throws here and is logged by the outer
                    // catch.
                    string userext = obj.ToString();

                    try
                    {
                        Log4Net.WriteLog("Current User Extension " + UserExtension ?? "", LogType.INFO);
                        {
                            int service_id = frmLogin.selectedservice;
                            Log4Net.WriteLog("Getting Call List for Extension " + userext, LogType.INFO);
                            string url = ConfigSettings.tableListAllCalls.Select("[service_id] = " + service_id)[0]["URL"].ToString();

                            Log4Net.WriteLog("Getting ListCalls With url:" + url, LogType.INFO);
                            // using disposes the WebClient once the response headers have been
                            // read.
                            using (WebClient myWebClient = new WebClient())
                            {
                                myWebClient.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                                if (File.Exists(csvNow))
                                {
                                    File.Delete(csvNow);
                                }
                                myWebClient.DownloadFile(url, csvNow);


                                if (myWebClient.ResponseHeaders.Get("Content-Type") == "text/csv")
                                {
                                    Log4Net.WriteLog("CSV Now Getting ListCalls", LogType.INFO);
                                    DataTable table = GetDataTabletFromCSVFile(csvNow);


                                    // dt2 stays null for a null or empty table, and
                                    // updateListCallForm then clears the grid instead of binding.
                                    DataTable dt2 = null;
                                    if (table != null && table.Rows.Count > 0)
                                    {
                                        #region Set_Log_Info_About_Current_Calls(f18)
                                        // Only a copy goes to the CRM helper, so the table passed
                                        // to GetAndSet_ListCallsDataTable is untouched by it.
                                        DataTable dt_Tableforlog = table.Copy();
                                        CRMHelperCls.Set_CallForLog_FromCurrentCalls(lbl_AgentExtension.Text.Trim(), dt_Tableforlog);
                                        #endregion
                                        dt2 = ElleLix.AdditionalClasses.CSVWorking_CurrentCalls.GetAndSet_ListCallsDataTable(table);
                                    }
                                    updateListCallForm(dt2);
                                }
                                else
                                {
                                    // A response that is not text/csv also clears the active calls
                                    // grid.
                                    updateListCallForm(null);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                    }

                    // This return still runs the finally below, so the wait and file cleanup
                    // happen on success too.
                    return;
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                }
                finally
                {
                    try
                    {
                        Thread.Sleep(5000);
                        if (File.Exists(csvNow))
                        {
                            File.Delete(csvNow);
                        }

                    }
                    catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
                }
            }
        }

        public void GetListCalls_BackupBeforCSVChange(object obj)
        {
        }

        /// <summary>
        /// Returns true only when a GET with the login credentials answers with Content-Type
        /// exactly "text/csv". Any exception, including a failed request, yields false. The
        /// response body is not read before the response is closed.
        /// </summary>
        public bool isFileCSV(string url)
        {
            bool flag = false;
            try
            {
                var request = WebRequest.Create(url) as HttpWebRequest;
                request.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                if (request != null)
                {
                    var response = request.GetResponse() as HttpWebResponse;
                    if (response != null)
                    {
                        if (response.ContentType == "text/csv")
                        {
                            flag = true;
                        }
                        response.Close();
                    }
                }
            }
            catch (Exception)
            {

            }
            return flag;
        }

        /// <summary>
        /// Does nothing unless isDesktopAppFeature is set. Takes an ArrayList holding the service
        /// id, downloads voicemail into CSV\VM, and either binds it or clears the current rows. The
        /// five-second wait and delete in finally run on every path.
        /// </summary>
        public void GetMessages(object obj)
        {
            if (!isDesktopAppFeature)
            {
                return;
            }
            String csvNow = Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\VM\\" + DateTime.Now.Ticks + "_VM.csv";
            try
            {
                try
                {
                    if (!Directory.Exists(Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\VM\\"))
                    {
                        Directory.CreateDirectory(Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\VM\\");
                    }

                    ArrayList ar = obj as ArrayList;
                    int service_id = (int)ar[0];
                    // Throws when no voicemail URL is configured for the service; the inner catch
                    // logs it.
                    string url = ConfigSettings.tableMessages.Select("[service_id] = " + service_id)[0]["URL"].ToString();

                    Log4Net.WriteLog("Getting VoiceMail With url:" + url, LogType.INFO);
                    WebClient myWebClient = new WebClient();
                    myWebClient.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);

                    if (File.Exists(csvNow))
                    {
                        File.Delete(csvNow);
                    }
                    myWebClient.DownloadFile(url, csvNow);

                    

                        if (myWebClient.ResponseHeaders.Get("Content-Type") == "text/csv")
                        {
                            Log4Net.WriteLog("CSV Now Getting VoiceMail", LogType.INFO);
                            System.Data.DataTable table = GetDataTabletFromCSVFile(csvNow);
                            updateVoiceMailForm(table);
                        }
                        else
                        {
                            // A non-CSV response empties the bound table on the UI thread but
                            // keeps the grid's data source, then reapplies search and the player
                            // image.
                            this.Invoke((MethodInvoker)(() => {
                            if (userControlVoiceMail1.dgv_data.DataSource != null)
                            {
                                (userControlVoiceMail1.dgv_data.DataSource as DataTable).Rows.Clear();
                                userControlVoiceMail1.dgv_data.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 9.25f, FontStyle.Bold);
                                userControlVoiceMail1.searchTextBox_TextChanged(null, null);
                                if (userControlVoiceMail1.PlayingFileName != string.Empty)
                                {
                                    userControlVoiceMail1.UpdatePlayerImageOnStart(userControlVoiceMail1.PlayingFileName);
                                }
                            }
                            }));
                        }
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            finally
            {
                try
                {
                    Thread.Sleep(5000);
                    if (File.Exists(csvNow))
                    {
                        File.Delete(csvNow);
                    }

                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Same flow as GetMessages for recent calls under CSV\RC. A non-CSV response leaves the
        /// grid as it was, and the table goes through updateRecenCallsForm so CRM logging also sees
        /// it.
        /// </summary>
        public void GetRecentCalls(object obj)
        {
            if (!isDesktopAppFeature)
            {
                return;
            }
            String csvNow = Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\RC\\" + DateTime.Now.Ticks + "_RC.csv";
            try
            {
                try
                {
                    if (!Directory.Exists(Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\RC\\"))
                    {
                        Directory.CreateDirectory(Directory.GetParent(Application.ExecutablePath).ToString() + "\\CSV\\RC\\");
                    }
                    ArrayList ar = obj as ArrayList;
                    int service_id = (int)ar[0];
                    string url = ConfigSettings.tableRecentCalls.Select("[service_id] = " + service_id)[0]["URL"].ToString();

                    Log4Net.WriteLog("Getting RecentCalls With url:" + url, LogType.INFO);
                    WebClient myWebClient = new WebClient();
                    myWebClient.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);

                    if (File.Exists(csvNow))
                    {
                        File.Delete(csvNow);
                    }
                    myWebClient.DownloadFile(url, csvNow);

                    if (myWebClient.ResponseHeaders.Get("Content-Type") == "text/csv")
                    {
                        System.Data.DataTable table = GetDataTabletFromCSVFile(csvNow);
                        updateRecenCallsForm(table);
                    }
                }
                catch (Exception ex)
                {
                    Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
            finally
            {
                try
                {
                    Thread.Sleep(5000);
                    if (File.Exists(csvNow))
                    {
                        File.Delete(csvNow);
                    }

                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Stops the SIP controller and drops the reference. If Stop throws, the exception is
        /// swallowed and the field keeps its old value.
        /// </summary>
        public void StopSipControler()
        {
            try
            {
                sipController.Stop();
                sipController = null;
            }
            catch (Exception)
            {

            }
        }



        /// <summary>
        /// Stops the TSP server and clears objtspServer. A throw from StopServer is swallowed and
        /// leaves the field set.
        /// </summary>
        public void StopTSPControler()
        {
            try
            {
                objtspServer.StopServer();
                objtspServer = null;
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Adds the trimmed number to both the settings list box and exclusionList, with a trailing
        /// comma. Example: "201," plus 305 becomes "201,305,". Empty input is ignored. A duplicate
        /// shows a message and clears the box without changing either store.
        /// </summary>
        private void lbl_addExclusioin_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmSettings.tb_exclusionNum.Text.Trim().Length > 0)
                {
                    if (!frmSettings.lb_exclusionList.Items.Contains(frmSettings.tb_exclusionNum.Text.Trim()))
                    {
                        frmSettings.lb_exclusionList.Items.Add(frmSettings.tb_exclusionNum.Text.Trim());
                        exclusionList = exclusionList + frmSettings.tb_exclusionNum.Text.Trim() + ",";
                        frmSettings.tb_exclusionNum.Text = "";
                    }
                    else
                    {
                        MessageBox.Show("\"" + frmSettings.tb_exclusionNum.Text.Trim() + "\" extension number already added in exclusion list");
                        frmSettings.tb_exclusionNum.Text = "";
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Rebuilds exclusionList without the selected entry before removing the list box item,
        /// while SelectedIndex still points at it. Example: "201,305,407," minus "305" splits into
        /// 201, 305, 407 and an empty string, then joins back to "201,407,". Empty pieces and every
        /// copy of the item are dropped.
        /// </summary>
        private void lbl_deleteExclusion_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmSettings.lb_exclusionList.SelectedIndex >= 0)
                {
                    string item = frmSettings.lb_exclusionList.GetItemText(frmSettings.lb_exclusionList.SelectedItem).Trim();
                    exclusionList = string.Join("", exclusionList.Split(',').Where(s => s.Trim().Length > 0 && s.Trim() != item).Select(s => s + ",").ToArray());
                    frmSettings.lb_exclusionList.Items.RemoveAt(frmSettings.lb_exclusionList.SelectedIndex);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Hooks the same click handler to all four tab refresh icons; each call adds another
        /// subscription.
        /// </summary>
        void registerEvent_refreshIcon_Click()
        {
            try
            {
                userControl_Directory1.picBox_refreshIcon.Click += new System.EventHandler(refreshIcon_PB_Click);
                userControlRecentCalls1.picBox_refreshIcon.Click += new System.EventHandler(refreshIcon_PB_Click);
                userControlVoiceMail1.picBox_refreshIcon.Click += new System.EventHandler(refreshIcon_PB_Click);
                userControlListCalls1.picBox_refreshIcon.Click += new System.EventHandler(refreshIcon_PB_Click);
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
        }

        /// <summary>
        /// Applies one back color to all four refresh icons together.
        /// </summary>
        void refreshIcon_SetBackColor(Color color)
        {
            try
            {
                userControl_Directory1.picBox_refreshIcon.BackColor = color;
                userControlRecentCalls1.picBox_refreshIcon.BackColor = color;
                userControlVoiceMail1.picBox_refreshIcon.BackColor = color;
                userControlListCalls1.picBox_refreshIcon.BackColor = color;
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
        }

        /// <summary>
        /// Enables or disables all four refresh icons together, so refreshThread can block every
        /// tab during a refresh.
        /// </summary>
        void refreshIcon_SetEnable(bool enable)
        {
            try
            {
                userControl_Directory1.picBox_refreshIcon.Enabled = enable;
                userControlRecentCalls1.picBox_refreshIcon.Enabled = enable;
                userControlVoiceMail1.picBox_refreshIcon.Enabled = enable;
                userControlListCalls1.picBox_refreshIcon.Enabled = enable;
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
        }

        /// <summary>
        /// Starts refreshThread on a new thread unless isRefresh is already true. The flag is set
        /// by the thread itself, not here.
        /// </summary>
        private void refreshIcon_PB_Click(object sender, EventArgs e)
        {
            if (isRefresh != true)
            {
                try
                {
                    Thread objthread = new Thread(refreshThread);
                    objthread.Start();
                }
                catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
            }
        }
        /// <summary>
        /// Runs off the UI thread, so every control access goes through Invoke. It disables the
        /// icons, reads the selected tab, runs the matching Get method (each blocks about five
        /// seconds in its finally) and then re-enables the icons. isRefresh is reset in finally on
        /// every exit.
        /// </summary>
        public void refreshThread()
        {
            try
            {
                isRefresh = true;
                this.Invoke((MethodInvoker)(() => {
                    this.Cursor = Cursors.WaitCursor;
                    refreshIcon_SetEnable(false);
                }));

                ArrayList ar = new ArrayList();
                // The Get methods expect an ArrayList whose first item is the service id.
                ar.Add(frmLogin.selectedservice);

                // SelectedTab is read on the UI thread through Invoke and returned to this worker.
                TabPage sender1 = (TabPage)this.Invoke(new Func<TabPage>(() => tabControl1.SelectedTab));
                if (sender1 == tabPageVoiceMail)
                {
                    GetMessages(ar);
                }
                else if (sender1 == tabPageDirectory)
                {
                    GetDirectory(ar);

                    //Office 365 contacts re-import
                    Office365ContactHelper.service = null;
                    // Stops any running contact loader before the reload. If the field is null or
                    // Abort throws, the catch still clears the field.
                    try
                    {
                        ResetAllBools(false);
                        ThreadID_ContactThread = 0;
                        office365ContactThread.Abort();
                        office365ContactThread = null;
                    }
                    catch (Exception)
                    {
                        office365ContactThread = null;
                    }




                    // Contacts and the merged directory data are emptied before the new loader
                    // starts.
                    if (dt_Contacts != null)
                    {
                        dt_Contacts.Clear();
                    }
                    ContactsMerger.Remove_MergedContacts("", true);
                    // A fresh Ticks value is stored as the current loader id and passed as the new
                    // thread's argument.
                    ThreadID_ContactThread = DateTime.Now.Ticks;
                    office365ContactThread = new Thread(loadContacts);
                    office365ContactThread.Start(ThreadID_ContactThread);

                }
                else if (sender1 == tabPageRecentCalls)
                {
                    GetRecentCalls(ar);
                }
                else if (sender1 == tabPageListCalls)
                {
                    LogApp.Log4Net.WriteLog("Calling Active CAlls My Ext:" + UserExtension, LogType.INFO);
                    // Active calls use UserExtension instead of the ArrayList, because
                    // GetListCalls takes the extension as its argument.
                    GetListCalls(UserExtension);
                }
                // If an exception reaches the catch below, this restore is skipped, though finally
                // still clears isRefresh.
                this.Invoke((MethodInvoker)(() => {
                    this.Cursor = Cursors.Default;
                    refreshIcon_SetEnable(true);
                }));

                return;
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
            finally
            {
                isRefresh = false;
            }
        }


        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the stored username, password and remember flag in settings and on the login
        /// form, then shows a confirmation with type 2.
        /// </summary>
        private void pnl_cleardata_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigSettings.SaveSetting("username", "");
                ConfigSettings.SaveSetting("userPassword", "");
                ConfigSettings.SaveSetting("rememberLogin", "false");
                objlogin.tb_password.Text = "";
                objlogin.tb_username.Text = "";
                objlogin.cb_remember.Checked = false;
                OnUserMsg("Credentials Cleared Successfully.", 2);
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
        }

        /// <summary>
        /// Passes the checkbox state straight on to enable or disable the contact search controls.
        /// </summary>
        private void cb_SearchContact_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                frmSettings.Enable_SearchContactControls(frmSettings.cb_SearchContact.Checked);
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
        }

        /// <summary>
        /// True when every character of the trimmed pattern is one of 0, #, (, ), -, + or space. An
        /// empty pattern is valid because Any finds no offending character. Example: "(###)
        /// ###-####" is valid, "12#" is not because of '1'. Any exception yields false.
        /// </summary>
        public bool validatePatternMask()
        {
            bool flag = true;
            try
            {
                bool format = frmSettings.tb_Pattern.Text.Trim().Any(ch => !("0#()-+ ").Contains(ch));
                if (format)
                {
                    flag = false;
                }
            }
            catch (Exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// A valid, non-empty pattern not already listed is added to lb_PatternList and appended to
        /// Mask with a trailing comma. A duplicate shows a message and clears the box. An empty
        /// pattern passes validation but is ignored by the length check.
        /// </summary>
        private void lbl_AddPattern_Click(object sender, EventArgs e)
        {
            try
            {

                if (validatePatternMask() == true)
                {
                    if (frmSettings.tb_Pattern.Text.Trim().Length > 0)
                    {
                        if (!frmSettings.lb_PatternList.Items.Contains(frmSettings.tb_Pattern.Text.Trim()))
                        {
                            frmSettings.lb_PatternList.Items.Add(frmSettings.tb_Pattern.Text.Trim());
                            Mask = Mask + frmSettings.tb_Pattern.Text.Trim() + ",";
                            frmSettings.tb_Pattern.Text = "";
                        }
                        else
                        {
                            MessageBox.Show("\"" + frmSettings.tb_Pattern.Text.Trim() + "\" Pattern already added in list");
                            frmSettings.tb_Pattern.Text = "";
                        }
                    }
                }
                else
                {
                    OnUserMsg("This pattern is not valid. Please try another", 2);
                }
            }
            catch (Exception ex) { LogApp.Log4Net.WriteLog(ex.ToString(), LogType.ERROR); }
        }
    }
}

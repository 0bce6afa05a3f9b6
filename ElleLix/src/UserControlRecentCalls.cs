/*
 * Backs the recent-calls grid. Filter buttons narrow the bound DataTable's rows by call result and
 * the user's extension, image cells let a row's recording be played, paused, stopped or saved, and
 * a Click on any child control is raised again as this control's Click. When rows are bound, each
 * row with a recording gets an entry in rowDataHT keyed by its start time with '/', ':' and spaces
 * removed; the entry is built from the web path, a local path under the executable's
 * VoiceAnsweredHistoryFiles folder, and a Stopped state at position zero. Playback goes
 * playCallRecording, then setPlayer, which downloads a missing local copy, then handlePlayer,
 * which on start or resume blocks its thread while polling the shared waveOut field, so a later
 * call that replaces or pauses waveOut ends the earlier loop. Grid and cursor updates from other
 * threads re-run through Invoke with the private delegates.
 */
using ElleLix.AdditionalClasses;
using ElleLix.Properties;
using LogApp;
using NAudio.Wave;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace ElleLix
{
    public partial class UserControlRecentCalls : UserControl
    {

        /// <summary>
        /// Key of the recording now playing, stored trimmed and lower-cased by setPlayer; empty
        /// means nothing is playing, which playCallRecording uses to choose its branch and
        /// UpdateDefault uses to pick the pause icon.
        /// </summary>
        public string PlayingFileName = string.Empty;

        /// <summary>
        /// Output device shared by every playback call; handlePlayer replaces it each time, and the
        /// polling loops read this field rather than a local, so replacing or pausing it ends a
        /// loop running in another call.
        /// </summary>
        private WaveOutEvent waveOut = new WaveOutEvent();
        /// <summary>
        /// Playback entries keyed by a row's start time with '/', ':' and spaces removed; filled by
        /// dgv_data_DataBindingComplete, which leaves existing keys in place so a saved state and
        /// position survive a rebind or refilter.
        /// </summary>
        public Dictionary<string, CSRowData> rowDataHT;
        /// <summary>
        /// Filter button last clicked; set to allCallsBtn when the control loads and replaced on
        /// each filter click.
        /// </summary>
        public Button filterButton;
        /// <summary>
        /// Last popup opened by OnUserMsg; it is closed before the next one is created, so a new
        /// message replaces the previous one.
        /// </summary>
        public frmAlert alert;
        
        public UserControlRecentCalls()
        {
            try
            {

                InitializeComponent();
                DoubleBuffered = true;
                AutoScaleMode = AutoScaleMode.None;
                // Hooks every nested child's Click, including the grid and the filter buttons, so
                // a click anywhere inside also raises this control's Click.
                WireAllControls(this);
                // Created after the controls are built; if anything above throws, it stays null,
                // which dgv_data_DataBindingComplete checks before adding entries.
                rowDataHT = new Dictionary<string, CSRowData>();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        private void UserControlRecentCalls_Load(object sender, EventArgs e)
        {
            try
            {
                // Wheel scrolling is done row by row in dgv_data_MouseWheel; dgv_data_MouseEnter
                // gives the grid focus so it receives the wheel events.
                dgv_data.MouseWheel += dgv_data_MouseWheel;
                allCallsBtn.Click += RecentCallFilterButtons;
                missedCallsBtn.Click += RecentCallFilterButtons;
                answeredCallsBtn.Click += RecentCallFilterButtons;
                placedCallsBtn.Click += RecentCallFilterButtons;
                // All Calls counts as the active filter until another button is clicked.
                filterButton = allCallsBtn;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        public void searchTextBox_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Refills the unbound image cells of every grid row: blank when the row has no recording
        /// path, otherwise stop and download icons plus a pause icon on the playing row and a play
        /// icon on the rest. When called off the UI thread it re-runs itself there through Invoke.
        /// </summary>
        public void UpdateDefault()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new dUpdateGrid(UpdateDefault));
                }
                else
                {
                    // An image column draws a missing-image icon in empty cells unless its
                    // NullValue is null, so clearing it leaves rows without a recording blank.
                    dgv_data.Columns["colPlayIamge"].DefaultCellStyle.NullValue = null;
                    dgv_data.Columns["colStopIamge"].DefaultCellStyle.NullValue = null;
                    dgv_data.Columns["colDownloadImage"].DefaultCellStyle.NullValue = null;
                    foreach (DataGridViewRow row in dgv_data.Rows)
                    {
                        if (row.Cells["colRecording"].Value == null || row.Cells["colRecording"].Value.ToString().Trim().Length == 0)
                        {
                            row.Cells["colPlayIamge"].Value = null;
                            row.Cells["colStopIamge"].Value = null;
                            row.Cells["colDownloadImage"].Value = null;
                        }
                        else
                        {
                            (row.Cells["colStopIamge"] as DataGridViewImageCell).Value = Resources.vm_stop;
                            (row.Cells["colDownloadImage"] as DataGridViewImageCell).Value = Resources.download_icon;
                            // A start time such as '1/2/3 4:5:6' becomes '123456', the same key
                            // form held in PlayingFileName, so only the row being played gets the
                            // pause icon.
                            if(Regex.Replace(row.Cells["colStartTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") == PlayingFileName.Trim().ToLower())
                            {
                                (row.Cells["colPlayIamge"] as DataGridViewImageCell).Value = Resources.vm_pausel;
                            }
                            else
                            {
                                (row.Cells["colPlayIamge"] as DataGridViewImageCell).Value = Resources.vm_play;
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Sets per-cell tooltips on the action image columns as cells are formatted; a RowIndex of
        /// -1 is the header row, which gets none.
        /// </summary>
        private void dgv_data_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Runs for every formatted cell, so any back colour given to a row elsewhere is
                // reset to Transparent on its next paint.
                dgv_data.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Transparent;
                if (dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge")
                {
                    if (e.RowIndex != -1)
                    {
                        dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Dial";
                    }
                }
                else if (dgv_data.Columns[e.ColumnIndex].Name == "colPlayIamge")
                {
                    if (e.RowIndex != -1)
                    {
                        dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Play";
                    }
                }
                else if (dgv_data.Columns[e.ColumnIndex].Name == "colStopIamge")
                {
                    if (e.RowIndex != -1)
                    {
                        dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Stop";
                    }
                }
                else if (dgv_data.Columns[e.ColumnIndex].Name == "colDownloadImage")
                {
                    if (e.RowIndex != -1)
                    {
                        dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Download";
                    }
                }
            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /// <summary>
        /// Paints the peerbg resource across the whole row bounds before the row's cells are drawn,
        /// giving each row the same background.
        /// </summary>
        private void dgv_data_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                // The image is disposed after each draw rather than kept for the next row.
                using (Image rowBackground = Resources.peerbg)
                    e.Graphics.DrawImage(rowBackground, e.RowBounds);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /// <summary>
        /// Walks the control tree depth first, adding ctl_Click to each child and then recursing
        /// into it, so controls inside nested panels are covered too.
        /// </summary>
        private void WireAllControls(Control cont)
        {
            try
            {
                foreach (Control ctl in cont.Controls)
                {
                    ctl.Click += ctl_Click;
                    if (ctl.HasChildren)
                    {
                        WireAllControls(ctl);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /* whenever a child control is clicked raise the click of this control */
        private void ctl_Click(object sender, EventArgs e)
        {
            try
            {
                // Raises this control's own Click with empty arguments, so a listener on the
                // control sees clicks made on any child.
                InvokeOnClick(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /// <summary>
        /// After binding, creates a playback entry for each row that has a recording and no entry
        /// yet, so the play, stop and icon methods can look rows up by their start-time key.
        /// </summary>
        private void dgv_data_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                DataGridView grid = sender as DataGridView;
                if (grid != null)
                {
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        // Rows with a blank Recording value get no entry, so play and stop calls
                        // for them find no key and end in their catch blocks.
                        if (!String.IsNullOrWhiteSpace(row.Cells["colRecording"].Value.ToString().Trim()))
                        {
                            string filepath = Convert.ToString(row.Cells["colRecording"].Value);
                            string callTime = Regex.Replace(Convert.ToString(row.Cells["colStartTime"].Value), "[/: ]", "");
                            string extension = filepath.Substring(filepath.LastIndexOf('.'));
                            // For a start time '1/2/3 4:5:6' and a path ending 'rec.wav', the key
                            // is '123456' and the local path is the executable's folder plus
                            // '\VoiceAnsweredHistoryFiles\123456.wav'.
                            string tempPath = (Directory.GetParent(Application.ExecutablePath).ToString()) + @"\VoiceAnsweredHistoryFiles\" + callTime + extension;
                            var lastState = PlaybackState.Stopped;
                            long lastPosition = 0;
                            // An existing key is kept as is, so a recording paused before a
                            // refilter keeps its state and position; a second row with the same
                            // start time gets no entry of its own.
                            if (rowDataHT != null && !rowDataHT.ContainsKey(callTime.Trim()))
                            {
                                CSRowData rowData = new CSRowData(callTime, filepath, tempPath, lastState, lastPosition);
                                rowDataHT.Add(callTime, rowData);
							}
						}
                    }
                }


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Applies the clicked button's filter to the bound DataTable's default view; the view's
        /// RowFilter hides rows without changing the table, and the as-cast means a data source
        /// that is not a DataTable ends in the catch.
        /// </summary>
        public void RecentCallFilterButtons(object sender,EventArgs e)
        {
            try
            {
                // Stored before the bound check, so it changes even while the grid has no data
                // source.
                filterButton = (Button)sender;

                if (dgv_data.DataSource != null)
                {
                    if (filterButton == allCallsBtn)
                    {
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter = string.Empty;
                        // Changing RowFilter rebuilds the grid rows, which drops the unbound image
                        // cell values, so each branch refills them.
                        UpdateDefault();
                    }
                    else if (filterButton == missedCallsBtn)
                    {
                        // Missed calls are any of the three listed result values, whoever the
                        // caller or destination was.
                        string filterExpression = "Result = 'Voicemail' OR Result = 'No Answer' OR Result = 'Busy'";
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter = filterExpression;
                        UpdateDefault();
                    }
                    else if (filterButton == answeredCallsBtn)
                    {
                        // Answered calls are those whose Destination is the user's extension;
                        // appending an empty string turns a null extension into empty text, and
                        // doubling quotes turns an extension like 10'1 into 10''1 so it stays a
                        // literal inside the filter expression.
                        string filterExpression = "Result = 'Answered' AND Destination = '" + (frmMain.UserExtension + "").Replace("'", "''") + "'";
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter = filterExpression;
                        UpdateDefault();
                    }
                    else if (filterButton == placedCallsBtn)
                    {
                        // Placed calls use the same rule with Caller in place of Destination.
                        string filterExpression = "Result = 'Answered' AND Caller = '" + (frmMain.UserExtension + "").Replace("'", "''") + "'";
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter = filterExpression;
                        UpdateDefault();
                    }
                }
            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(),LogApp.LogType.ERROR);
            }
        }
        
        /// <summary>
        /// Shows the play icon on the row whose start-time key equals filename and whose Recording
        /// path equals the entry's web path, ignoring case; an empty filename does nothing.
        /// </summary>
        public void UpdatePlayerImageOnStop(string filename)
         {
             try
             {
                 if (filename.Trim().ToLower().Length > 0)
                    {
                     if (this.InvokeRequired)
                     {
                         // Re-enters itself on the UI thread with the same filename.
                         this.Invoke(new UpdatePlayer(UpdatePlayerImageOnStop), new object[] { filename });
                     }
                     else
                     {
                         foreach (DataGridViewRow row in dgv_data.Rows)
                         {
						 // Requiring the path to match too limits the change to the row the entry
						 // was built from, not another row with the same start time; a filename
						 // with no entry throws on the lookup and is logged.
						 if (Regex.Replace(row.Cells["colStartTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") == filename.Trim().ToLower() && row.Cells["colRecording"].Value.ToString().Trim().ToLower() == rowDataHT[filename.Trim()].webFilePath.ToLower())
                             {
                                 (row.Cells["colPlayIamge"] as DataGridViewImageCell).Value = Resources.vm_play;
                             }
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
             }
         }
        
        /// <summary>
        /// Counterpart of UpdatePlayerImageOnStop that puts the pause icon on the matching row;
        /// unlike it, an empty filename is not skipped.
        /// </summary>
        public void UpdatePlayerImageOnStart(string filename)
         {
             try
             {
                 if (this.InvokeRequired)
                 {
                     this.Invoke(new UpdatePlayer(UpdatePlayerImageOnStart), new object[] { filename });
                 }
                 else
                 {
                     foreach (DataGridViewRow row in dgv_data.Rows)
                     {
                     if (Regex.Replace(row.Cells["colStartTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") == filename.Trim().ToLower() && row.Cells["colRecording"].Value.ToString().Trim().ToLower() == rowDataHT[filename.Trim()].webFilePath.ToLower())
                         {
                             (row.Cells["colPlayIamge"] as DataGridViewImageCell).Value = Resources.vm_pausel;
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
             }
         }
        
        /// <summary>
        /// Halts the device only when idObj names the recording now playing, but always resets that
        /// recording's entry to Stopped at position zero, so its next play starts from the
        /// beginning.
        /// </summary>
        public void Stopplay(Object path, Object idObj)
        {
            try
            {
                string id = Regex.Replace((string)idObj, "[/: ]", "");
                if (waveOut != null && id.Trim().ToLower().Equals(PlayingFileName.Trim()))
                {
                    // Stopping the device ends the polling loop in handlePlayer, which then shows
                    // the play icon for its own row.
                    waveOut.Stop();
                    Thread.Sleep(50);
                    //Clear playing file path : playingfilename...............
                    PlayingFileName = string.Empty;
                }

                UpdatePlayerImageOnStop(id);

                // Throws when idObj names no entry; the exception is logged.
                rowDataHT[id].lastPosition = 0;
                rowDataHT[id].lastState = PlaybackState.Stopped;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Sets the control's cursor on the UI thread; any failure is ignored.
        /// </summary>
        public void UpdateCursor(Cursor cursor)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    Invoke(new dUpdateCursor(UpdateCursor), new object[] { cursor });
                }
                else
                {
                    this.Cursor = cursor;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Chooses by comparing idObj's key with PlayingFileName. Nothing playing: the file must
        /// exist on the server or in the local copy, else a not-found popup appears. Same key: goes
        /// straight to setPlayer, where the stored Playing state makes handlePlayer pause it.
        /// Another key: the old entry is marked Paused, the device is paused, which ends the old
        /// loop, and the new recording starts.
        /// </summary>
        public void playCallRecording(Object obj, Object idObj)
        {
            string id = Regex.Replace((string)idObj, "[/: ]", "");
            // Has no extension yet; setPlayer appends the one from the web path, giving the same
            // path dgv_data_DataBindingComplete built for the entry's local copy.
            string tempPath = (Directory.GetParent(Application.ExecutablePath).ToString()) + @"\VoiceAnsweredHistoryFiles\" + id;
            CSRowData rowData = new CSRowData();
            try
            {
                // A key with no entry throws here, and the catch resets the icon, the playing key
                // and the cursor.
                rowData = rowDataHT[id];
                string path = (string)obj;
                Log4Net.WriteLog("Play CallRecording.", LogType.INFORMATION);
                if (string.IsNullOrEmpty(PlayingFileName))
                {
                    if (isFileExists(path) || File.Exists(rowData.localFilePath))
                    {
                        if (PlayingFileName.Trim().ToLower() == id.Trim().ToLower())
                            return;                        
                        setPlayer(tempPath,path,id,rowData);                        
                    }
                    else
                        OnUserMsg("Selected File Could Not Be Found",3);
                }
                else if (PlayingFileName.Trim().ToLower() == id.Trim().ToLower())
                {
                    setPlayer(tempPath,path,id, rowData);
                }
                else
                {                    
                    UpdatePlayerImageOnStop(id);
                    // Searches ignoring case, since PlayingFileName is stored lower-cased while
                    // keys keep the case they were built with.
                    string playingKey = rowDataHT.Keys.FirstOrDefault(k => k.Trim().ToLower() == PlayingFileName.Trim().ToLower());
                    if (playingKey != null)
                        rowDataHT[playingKey].lastState = PlaybackState.Paused;
                    PlayingFileName = string.Empty;
                    // Pausing the shared device makes the older handlePlayer loop exit; that call
                    // then shows the play icon for its own row.
                    waveOut.Pause();
                    rowDataHT[id].lastState = PlaybackState.Paused;
                    // Marking the new entry Paused routes it to handlePlayer's resume branch when
                    // it has a saved position; a position of zero still starts it from the
                    // beginning.
                    rowData.lastState = PlaybackState.Paused;
                    setPlayer(tempPath, path,id, rowData);
                }
                                                
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(),LogType.ERROR);

                UpdatePlayerImageOnStop(id);
                PlayingFileName = string.Empty;
                UpdateCursor(Cursors.Default);

                return;
			}
        }

        /// <summary>
        /// Prepares a recording for handlePlayer: makes sure the VoiceAnsweredHistoryFiles folder
        /// exists, shows the pause icon, marks the key as playing and downloads the file with the
        /// login credentials when the entry's local copy is missing, so a recording is fetched once
        /// while that copy remains.
        /// </summary>
        public void setPlayer(string temppath, string path, string id, CSRowData rowData)
        {
            try
            {

                //Create new  folder when folder does not exist....
                if (!Directory.Exists((Directory.GetParent(Application.ExecutablePath).ToString()) + @"\VoiceAnsweredHistoryFiles\"))
                    Directory.CreateDirectory((Directory.GetParent(Application.ExecutablePath).ToString()) + @"\VoiceAnsweredHistoryFiles\");

                //Change PlayPauseImage
                UpdatePlayerImageOnStart(id);
                // Takes the extension from the last '.', so a path ending '/a/b.mp3' adds '.mp3'
                // to temppath.
                string extension = path.Substring(path.LastIndexOf('.'));
                temppath = temppath + extension;
                UpdateCursor(Cursors.WaitCursor);

                Thread.Sleep(100);
                // Set before any download, so a click on this row during the download is treated
                // as a click on the playing recording.
                PlayingFileName = id.Trim().ToLower();

                //Check for file exists on data count
                if (!File.Exists(rowData.localFilePath))
                {
                    //Download File
                    Log4Net.WriteLog("Downloading CallRecording File: LocalFilePath: [ " + rowData.localFilePath + " ]", LogType.INFORMATION);
                    NetworkCredential myCandidate = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                    WebClient client = new WebClient();
                    client.Credentials = myCandidate;
                    // The copy is written to temppath, while the existence check above and
                    // handlePlayer use rowData.localFilePath.
                    client.DownloadFile(path, temppath);

                    Log4Net.WriteLog("Downloaded CallRecording File: LocalFilePath: [ " + rowData.localFilePath + " ]", LogType.INFORMATION);
                }

                UpdateCursor(Cursors.Default);

                // Blocks this thread until the recording ends, is paused or is stopped.
                handlePlayer(rowData, temppath);

            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(),LogType.ERROR);
            }
        }

        /// <summary>
        /// Acts on the entry's saved state: Stopped or a position of zero plays from the start,
        /// Paused resumes from lastPosition, Playing pauses. The two playing branches poll every
        /// 100 ms, saving the reader's byte position into the entry, until waveOut leaves the
        /// Playing state.
        /// </summary>
        public void handlePlayer(CSRowData rowData, string temppath)
        {
            try
            {
                if (rowData.lastState == PlaybackState.Stopped || rowData.lastPosition == 0)
                {

                    Log4Net.WriteLog("Playing File: LocalFilePath: [ " + rowData.localFilePath + " ]", LogType.INFORMATION);
                    // Replacing the field is what ends a loop in another call, since those loops
                    // check waveOut rather than the device they started.
                    waveOut = new WaveOutEvent();
                    using (AudioFileReader audioFileReader = new AudioFileReader(rowData.localFilePath))
                    {
                        waveOut.Init(audioFileReader);
                        waveOut.Play();

                        rowDataHT[rowData.ID].lastState = PlaybackState.Playing;
                        while (waveOut.PlaybackState == PlaybackState.Playing)
                        {
                            Thread.Sleep(100);
                            rowDataHT[rowData.ID].lastPosition = audioFileReader.Position;
                        }
                        // A saved position at the reader's length means the recording ran to the
                        // end, so the entry is reset to start over and the playing key is cleared;
                        // a pause or stop leaves the position for resuming.
                        if (rowDataHT[rowData.ID].lastPosition >= audioFileReader.Length)
                        {
                            rowData.lastState = PlaybackState.Stopped;
                            rowData.lastPosition = 0;
                            UpdatePlayerImageOnStop(rowData.ID);
                            PlayingFileName = string.Empty;                            
                        }
                    }

                    // Runs however the loop ended, restoring the play icon on this row.
                    UpdatePlayerImageOnStop(rowData.ID);
                }
                else if (rowData.lastState == PlaybackState.Paused || waveOut.PlaybackState == PlaybackState.Paused)
                {
                    Log4Net.WriteLog("Playing File: LocalFilePath: [ " + rowData.localFilePath + " ]", LogType.INFORMATION);
                    waveOut = new WaveOutEvent();
                    using (AudioFileReader audioFileReader = new AudioFileReader(rowData.localFilePath))
                    {
                        // Seeks to the saved byte position before the device starts reading.
                        audioFileReader.Position = rowData.lastPosition;
                        waveOut.Init(audioFileReader);
                        waveOut.Play();

                        rowDataHT[rowData.ID].lastState = PlaybackState.Playing;
                        while (waveOut.PlaybackState == PlaybackState.Playing)
                        {
                            Thread.Sleep(100);
                            rowDataHT[rowData.ID].lastPosition = audioFileReader.Position;

                        }
                        if (rowDataHT[rowData.ID].lastPosition >= audioFileReader.Length)
                        {
                            rowData.lastState = PlaybackState.Stopped;
                            rowData.lastPosition = 0;
                            UpdatePlayerImageOnStop(rowData.ID);
                            PlayingFileName = string.Empty;
                        }
                    }

                    UpdatePlayerImageOnStop(rowData.ID);
                }
                else if (rowData.lastState == PlaybackState.Playing)
                {
                    // Reached when the row is clicked again while it plays: a new paused device
                    // replaces the field, which ends the running loop in the other call, and
                    // Paused is recorded so the next click resumes.
                    Log4Net.WriteLog("Pausing File: LocalFilePath: [ " + rowData.localFilePath + " ]", LogType.INFORMATION);
                    waveOut = new WaveOutEvent();
                    using (AudioFileReader audioFileReader = new AudioFileReader(rowData.localFilePath))
                    {
                        audioFileReader.Position = rowData.lastPosition;
                        waveOut.Init(audioFileReader);
                        waveOut.Pause();

                        rowDataHT[rowData.ID].lastState = PlaybackState.Paused;
                        // Clearing the key sends the next click on any row through
                        // playCallRecording's nothing-playing branch.
                        PlayingFileName = string.Empty;
                    }

                    UpdatePlayerImageOnStop(rowData.ID);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(),LogApp.LogType.ERROR);
            }
}

        /// <summary>
        /// Opens a frmAlert with noToDial and interval on the UI thread, replacing the previous
        /// popup.
        /// </summary>
        public void OnUserMsg(string noToDial, int interval)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new dShowPopDelegate(OnUserMsg), new object[] { noToDial, interval });
                }
                else
                {
                    try
                    {
                        // On the first call alert is still null; that exception, like any from
                        // closing, is ignored.
                        alert.Close();
                    }
                    catch (Exception)
                    {
                    }
                    alert = new frmAlert(noToDial,interval);
                    alert.Show();
                }

            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(),LogApp.LogType.ERROR);
            }
        }


        /// <summary>
        /// Returns true only when a credentialed GET answers 200 with a content type containing
        /// 'audio'. Error statuses, which make GetResponse throw, network failures and a missing
        /// content type all end in the catch and return false.
        /// </summary>
        public static bool isFileExists(string url)
        {
            bool rtnValue = false;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                string userAgent = GenericWork.Get_UserAgent_ForWebRequest();
                request.UserAgent = userAgent;
                request.Method = "GET";
                request.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())

                {
                    if (response.ContentType.Contains("audio") && response.StatusCode == HttpStatusCode.OK)
                    {
                        rtnValue = true;
                    }
                    // Logged at error level whatever the outcome.
                    Log4Net.WriteLog("isFileExists call recording. response.ContentType: [ " + response.ContentType + " ] response.StatusCode: [ " + response.StatusCode.ToString() + " ] Downloading From: [ " + url + " ]", LogType.ERROR);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                //not need to show error msg because this is not error condition in our case...
            }

            return rtnValue;
        }
        
        /// <summary>
        /// Saves a recording into the user's Downloads folder, or My Music when that path cannot be
        /// used, under the file name from the URL, then shows the name in a popup with an interval
        /// of 10.
        /// </summary>
        public void DownloadFile(string path)
         {
             this.Cursor = Cursors.WaitCursor;
             try
             {
                 if (isFileExists(path))
                 {
                     Log4Net.WriteLog("Downloading call recording. Downloading From: [ " + path + " ]", LogType.ERROR);
                     Uri uri = new Uri(path);
                     // Only the last segment of the URL path is kept, so '/rec/2/abc.wav' saves as
                     // 'abc.wav'; a query string is not part of LocalPath.
                     string fileName = Path.GetFileName(uri.LocalPath);
                     string strDownloadsPath = KnownFolders.GetPath(KnownFolder.Downloads);
                     //If cannot get path from Win Api Call then get music folder path
                     if (strDownloadsPath == null || strDownloadsPath.Trim().Length == 0 || !Directory.Exists(strDownloadsPath))
                     {
                         strDownloadsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                     }

                     strDownloadsPath = strDownloadsPath + System.IO.Path.DirectorySeparatorChar + fileName;
                     NetworkCredential myCandidate = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                     WebClient client = new WebClient();
                     client.Credentials = myCandidate;
                     // WebClient.DownloadFile overwrites a file of the same name already in the
                     // folder.
                     client.DownloadFile(path, strDownloadsPath);
                     this.Cursor = Cursors.Default;

                     Log4Net.WriteLog("Downloaded call recording. Filename: [ " + fileName + " ] To FilePath: [ " + strDownloadsPath + " ]  Downloaded From: [ " + path + " ]", LogType.ERROR);
                     string fName = fileName.Trim();
                     string strMsg = "File has been downloaded successfully at this path" + Environment.NewLine;
                     OnUserMsg(strMsg + fName, 10);


                 }
             }
             catch (Exception ex)
             {
                 Log4Net.WriteLog(ex.ToString(),LogApp.LogType.ERROR);
             }
             // Restores the cursor also when the server check fails or the download throws.
             this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Gives the grid focus on hover so wheel messages, which go to the focused control, reach
        /// dgv_data_MouseWheel.
        /// </summary>
        private void dgv_data_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.dgv_data.Focus();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        private void DataGridView1_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                int firstRow = dgv_data.FirstDisplayedScrollingRowIndex;
                int scrollLines = SystemInformation.MouseWheelScrollLines;

                if (e.Delta > 0)
                {
                    dgv_data.FirstDisplayedScrollingRowIndex = Math.Max(0, firstRow - scrollLines);
                }
                else if (e.Delta < 0)
                {
                    if (dgv_data.Rows.Count > (firstRow + scrollLines))
                    {
                        dgv_data.FirstDisplayedScrollingRowIndex = firstRow + scrollLines;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }
        /// <summary>
        /// Scrolls by the system's lines-per-notch setting, one step per event whatever the delta
        /// size. With 3 lines: from first row 10, up goes to 7, and from row 1 it clamps to 0; down
        /// goes to 13 only when there are more than 13 rows, otherwise nothing moves.
        /// </summary>
        private void dgv_data_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                int firstRow = dgv_data.FirstDisplayedScrollingRowIndex;
                int scrollLines = SystemInformation.MouseWheelScrollLines;

                if (e.Delta > 0)
                {
                    dgv_data.FirstDisplayedScrollingRowIndex = Math.Max(0, firstRow - scrollLines);
                }
                else if (e.Delta < 0)
                {
                    if (dgv_data.Rows.Count > (firstRow + scrollLines))
                    {
                        dgv_data.FirstDisplayedScrollingRowIndex = firstRow + scrollLines;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Shows a hand cursor while the mouse is over an action image cell of a data row;
        /// dgv_data_CellMouseLeave puts the default back.
        /// </summary>
        private void dgv_data_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string imageColumnName = dgv_data.Columns[e.ColumnIndex].Name;
                if (imageColumnName == "colPlayIamge" || imageColumnName == "colStopIamge" || imageColumnName == "colDialIamge" || imageColumnName == "colDownloadImage")
                {
                    if (e.RowIndex != -1)
                    {
                        dgv_data.Cursor = Cursors.Hand;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        private void dgv_data_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string imageColumnName = dgv_data.Columns[e.ColumnIndex].Name;
                if (imageColumnName == "colPlayIamge" || imageColumnName == "colStopIamge" || imageColumnName == "colDialIamge" || imageColumnName == "colDownloadImage")
                {
                    if (e.RowIndex != -1)
                    {
                        dgv_data.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        /// <summary>
        /// Delegates matching UpdateCursor, the two player icon methods, OnUserMsg and
        /// UpdateDefault, used to re-run them through Invoke on the UI thread.
        /// </summary>
        private delegate void dUpdateCursor(Cursor cursor);
        private delegate void UpdatePlayer(string file);
        private delegate void dShowPopDelegate(string noToDial, int interval);
        private delegate void dUpdateGrid();
    }

}

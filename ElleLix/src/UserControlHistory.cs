/*
 * Shows call history in a grid that the search box or the four call-type buttons filter, and
 * plays, pauses, stops or downloads the recording whose URL a row holds in the hidden Column1.
 * After data binding, each row with a URL gets a CSRowData entry in rowDataHT, keyed by the row's
 * Time text with '/', ':' and spaces removed; the play, stop and icon methods all rebuild that key
 * the same way, and PlayingFileName holds it while a recording plays. Playback downloads the file
 * into a VoiceAnsweredHistoryFiles folder beside the executable and plays it with NAudio, blocking
 * the caller while it plays. Methods that touch controls re-invoke themselves on the UI thread, so
 * the player methods can run off it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using ElleLix.AdditionalClasses;
using ElleLix.Properties;
using LogApp;
using NAudio.Wave;

namespace ElleLix
{
    public partial class UserControlHistory : UserControl
    {
        /// <summary>
        /// Playback state per recording, keyed by the stripped Time text, so "12:30 PM" becomes
        /// "1230PM". Entries are added only in DataBindingComplete and never removed here. An
        /// unknown key makes the indexer throw KeyNotFoundException, which the callers' catch
        /// blocks absorb.
        /// </summary>
        public Dictionary<string, CSRowData> rowDataHT;

        /// <summary>
        /// Filter button clicked last; Load sets it to allCallsBtn.
        /// </summary>
        public Button filterButton;

        /// <summary>
        /// Popup shown last by OnUserMsg, closed before a new one replaces it.
        /// </summary>
        public frmAlert alert;

        /// <summary>
        /// Delegate types used only to re-run the matching method through Invoke on the UI thread.
        /// </summary>
        private delegate void dUpdateCursor(Cursor cursor);

        private delegate void dUpdateGrid();

        private delegate void UpdatePlayer(string file);

        private delegate void dShowPopDelegate(string noToDial, int interval);

        private IContainer components;
        /// <summary>
        /// Key of the recording now playing, trimmed and lowercased by setPlayer; empty when
        /// nothing plays. Callers compare it to keys case-insensitively.
        /// </summary>
        public string PlayingFileName = string.Empty;

        /// <summary>
        /// Output device. handlePlayer replaces it on each call, so Stop and Pause act on the
        /// device created last.
        /// </summary>
        private WaveOutEvent waveOut = new WaveOutEvent();

        public UserControlHistory()
        {
            try
            {
                // InitializeComponent must run first, because WireAllControls walks the child
                // controls it creates.
                InitializeComponent();
                DoubleBuffered = true;
                AutoScaleMode = AutoScaleMode.None;
                // Makes a click on any child control also raise this control's own Click.
                WireAllControls(this);
                // Created after wiring, so it stays null if an earlier step throws;
                // DataBindingComplete checks for that.
                rowDataHT = new Dictionary<string, CSRowData>();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }
        }

        /// <summary>
        /// Shows a row when Time starts with the text or has a space-separated part starting with
        /// it, or when From, To, Length or Result starts with it. Typing "12" matches both "12:30"
        /// and "Mon 12:30". Ext is not searched. If DataSource is not a DataTable, the as-cast
        /// yields null and the catch swallows the error.
        /// </summary>
        public void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                (dgv_data.DataSource as DataTable).DefaultView.RowFilter = string.Format(
                    "Time LIKE '{0}%' OR Time LIKE '% {0}%' OR From LIKE '{0}%' OR To LIKE '{0}%' OR Length LIKE '{0}%' OR Result LIKE '{0}%'",
                    EscapeFilterValue(searchTextBox.Text));
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Makes user text literal inside a quoted LIKE pattern. Brackets and wildcards are wrapped
        /// in brackets and single quotes are doubled, so "50%'s" becomes "50[%]''s". Null becomes
        /// an empty string, which turns each pattern into a bare '%' match.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            var sb = new StringBuilder();
            foreach (var c in value ?? string.Empty)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    sb.Append("''");
                else
                    sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Resets the action icons for every visible row. It re-invokes itself on the UI thread
        /// when needed. The filter handler calls it after each RowFilter change, because those
        /// image columns have no data binding and their values are set only here.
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
                    // With NullValue set to null, an empty image cell draws nothing instead of the
                    // grid's default missing-image picture.
                    dgv_data.Columns["colPlayIamge"].DefaultCellStyle.NullValue = null;
                    dgv_data.Columns["colStopIamge"].DefaultCellStyle.NullValue = null;
                    dgv_data.Columns["colDownloadImage"].DefaultCellStyle.NullValue = null;
                    foreach (DataGridViewRow row in dgv_data.Rows)
                    {
                        // A row with no URL gets no play, stop or download icon. A row with a URL
                        // always gets stop and download icons.
                        if (row.Cells["Column1"].Value == null ||
                            row.Cells["Column1"].Value.ToString().Trim().Length == 0)
                        {
                            row.Cells["colPlayIamge"].Value = null;
                            row.Cells["colStopIamge"].Value = null;
                            row.Cells["colDownloadImage"].Value = null;
                        }
                        else
                        {
                            (row.Cells["colStopIamge"] as DataGridViewImageCell).Value = Resources.vm_stop;
                            (row.Cells["colDownloadImage"] as DataGridViewImageCell).Value = Resources.download_icon;
                            // The Time text is stripped and lowercased the same way as the keys.
                            // The pause icon marks the row now playing; every other row gets the
                            // play icon.
                            if (Regex.Replace(row.Cells["colTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") ==
                                PlayingFileName.Trim().ToLower())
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
            }
        }

        /// <summary>
        /// Makes each row's back color transparent, so the image drawn in RowPrePaint is not
        /// covered by a solid fill. It also sets a fixed tooltip on the four action columns. The
        /// play column always reads "Play", whatever the state.
        /// </summary>
        private void dgv_data_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                dgv_data.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Transparent;
                if (dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge")
                {
                    // A RowIndex of -1 denotes the header, which gets no tooltip.
                    if (e.RowIndex != -1) dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Dial";
                }
                else if (dgv_data.Columns[e.ColumnIndex].Name == "colPlayIamge")
                {
                    if (e.RowIndex != -1) dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Play";
                }
                else if (dgv_data.Columns[e.ColumnIndex].Name == "colStopIamge")
                {
                    if (e.RowIndex != -1) dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Stop";
                }
                else if (dgv_data.Columns[e.ColumnIndex].Name == "colDownloadImage")
                {
                    if (e.RowIndex != -1) dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Download";
                }
            }
            catch
            {
            }
        }

        private void dgv_data_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                // Each read of a generated resource property returns a new Bitmap, so the using
                // block disposes this copy after it is stretched across the row.
                using (var img = Resources.peerbg)
                    e.Graphics.DrawImage(img, e.RowBounds);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recursively hooks ctl_Click to every descendant control, including the grid and the
        /// filter buttons.
        /// </summary>
        private void WireAllControls(Control cont)
        {
            try
            {
                foreach (Control ctl in cont.Controls)
                {
                    ctl.Click += ctl_Click;
                    if (ctl.HasChildren) WireAllControls(ctl);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }
        }

        private void ctl_Click(object sender, EventArgs e)
        {
            try
            {
                // Raises this UserControl's Click, so a parent subscribed to it sees clicks made
                // anywhere inside.
                InvokeOnClick(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }
        }

        /// <summary>
        /// Builds one CSRowData per row that has a URL, starting Stopped at position 0. The file
        /// extension is taken from the URL after its last '.'. For Time "10:15 AM" and a URL ending
        /// in "rec.wav", the key is "1015AM" and the local path is "&lt;exe
        /// folder&gt;\VoiceAnsweredHistoryFiles\1015AM.wav". A key already present is left alone,
        /// so saved positions survive a rebind.
        /// </summary>
        private void dgv_data_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                var dgv = sender as DataGridView;
                if (dgv != null)
                    foreach (DataGridViewRow row in dgv.Rows)
                        if (!string.IsNullOrWhiteSpace(row.Cells["Column1"].Value.ToString().Trim()))
                        {
                            var webFilePath = Convert.ToString(row.Cells["Column1"].Value);
                            var ID = Regex.Replace(Convert.ToString(row.Cells["colTime"].Value), "[/: ]", "");
                            var filePathType = webFilePath.Substring(webFilePath.LastIndexOf('.'));
                            var localFilePath = Directory.GetParent(Application.ExecutablePath) +
                                                "\\VoiceAnsweredHistoryFiles\\" + ID + filePathType;
                            PlaybackState lastState = PlaybackState.Stopped;
                            long lastPosition = 0;
                            if (rowDataHT != null && !rowDataHT.ContainsKey(ID.Trim()))
                            {
                                var rowData = new CSRowData(ID, webFilePath, localFilePath, lastState, lastPosition);
                                rowDataHT.Add(ID, rowData);
                            }
                        }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Expects the sender to be one of the four buttons; any other sender throws at the cast
        /// and the error is logged. With no DataSource, only filterButton changes.
        /// </summary>
        public void RecentCallFilterButtons(object sender, EventArgs e)
        {
            try
            {
                filterButton = (Button) sender;
                if (dgv_data.DataSource != null)
                {
                    if (filterButton == allCallsBtn)
                    {
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter = string.Empty;
                        UpdateDefault();
                    }
                    else if (filterButton == missedCallsBtn)
                    {
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter =
                            "Result = 'Voicemail' OR Result = 'No Answer' OR Result = 'Busy'";
                        UpdateDefault();
                    }
                    else if (filterButton == answeredCallsBtn)
                    {
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter =
                            "Result = 'Answered' AND To = '" + frmMain.UserExtension + "'";
                        UpdateDefault();
                    }
                    else if (filterButton == placedCallsBtn)
                    {
                        (dgv_data.DataSource as DataTable).DefaultView.RowFilter =
                            "Result = 'Answered' AND To <> '" + frmMain.UserExtension + "'";
                        UpdateDefault();
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }
        }

        /// <summary>
        /// Does nothing for empty or whitespace names. Otherwise it finds rows whose stripped,
        /// lowercased Time equals the name and whose URL equals the stored webFilePath ignoring
        /// case, and sets their first cell to the play icon.
        /// </summary>
        public void UpdatePlayerImageOnStop(string filename)
        {
            try
            {
                if (filename.Trim().ToLower().Length <= 0)
                    return;
                if (InvokeRequired)
                {
                    Invoke(new UpdatePlayer(UpdatePlayerImageOnStop), new object[] {filename});
                }
                else
                {
                    foreach (DataGridViewRow row in dgv_data.Rows)
                        if (Regex.Replace(row.Cells["colTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") ==
                            filename.Trim().ToLower() &&
                            row.Cells["Column1"].Value.ToString().Trim().ToLower() ==
                            rowDataHT[filename.Trim()].webFilePath.ToLower())
                            (row.Cells[0] as DataGridViewImageCell).Value = Resources.vm_play;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The same match as UpdatePlayerImageOnStop, but it sets the pause icon and has no check
        /// for empty names.
        /// </summary>
        public void UpdatePlayerImageOnStart(string filename)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new UpdatePlayer(UpdatePlayerImageOnStart), new object[] {filename});
                }
                else
                {
                    foreach (DataGridViewRow row in dgv_data.Rows)
                        if (Regex.Replace(row.Cells["colTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") ==
                            filename.Trim().ToLower() &&
                            row.Cells["Column1"].Value.ToString().Trim().ToLower() ==
                            rowDataHT[filename.Trim()].webFilePath.ToLower())
                            (row.Cells[0] as DataGridViewImageCell).Value = Resources.vm_pausel;
                }
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Stops the device only when the stripped ID is the one playing. Either way it restores
        /// the play icon and resets the saved state to Stopped at 0, so the next play of this
        /// recording takes handlePlayer's start-from-beginning branch.
        /// </summary>
        public void Stopplay(object path, object idObj)
        {
            try
            {
                var ID = Regex.Replace((string) idObj, "[/: ]", "");
                if (waveOut != null && ID.Trim().ToLower().Equals(PlayingFileName.Trim().ToLower()))
                {
                    waveOut.Stop();
                    Thread.Sleep(50);
                    PlayingFileName = string.Empty;
                }

                UpdatePlayerImageOnStop(ID);
                rowDataHT[ID].lastPosition = 0;
                rowDataHT[ID].lastState = PlaybackState.Stopped;
            }
            catch (Exception ex)
            {
            }
        }

        public void UpdateCursor(Cursor cursor)
        {
            try
            {
                if (InvokeRequired)
                    Invoke(new dUpdateCursor(UpdateCursor), new object[] {cursor});
                else
                    Cursor = cursor;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Toggles playback for one row. If nothing plays, it starts this recording when the URL
        /// answers with content or a local copy exists; otherwise it shows a "not found" popup. If
        /// this recording is playing, it runs setPlayer again, and handlePlayer picks a branch from
        /// the saved state. If another recording plays, it marks that one Paused, pauses the device
        /// and starts this one.
        /// </summary>
        public void playVoiceMail(object obj, object idObj)
        {
            var ID = Regex.Replace((string) idObj, "[/: ]", "");
            // This path has no extension; setPlayer appends the one taken from the URL.
            var localFilePath = Directory.GetParent(Application.ExecutablePath) +
                                "\\VoiceAnsweredHistoryFiles\\" + ID;
            var rowData = new CSRowData();
            try
            {
                // CSRowData is a class here, since the dictionary indexer's fields are assigned
                // elsewhere, so rowData and rowDataHT[ID] are the same object.
                rowData = rowDataHT[ID];
                var webFilePath = (string) obj;
                if (string.IsNullOrEmpty(PlayingFileName))
                {
                    if (isFileExists(webFilePath) || File.Exists(rowData.localFilePath))
                    {
                        if (PlayingFileName.Trim().ToLower() == ID.Trim().ToLower())
                            return;
                        setPlayer(localFilePath, webFilePath, ID, rowData);
                    }
                    else
                    {
                        OnUserMsg("Selected File Could Not Be Found", 3);
                    }
                }
                else if (PlayingFileName.Trim().ToLower() == ID.Trim().ToLower())
                {
                    setPlayer(localFilePath, webFilePath, ID, rowData);
                }
                else
                {
                    UpdatePlayerImageOnStop(ID);
                    string playingKey = rowDataHT.Keys.FirstOrDefault(k => k.Trim().ToLower() == PlayingFileName.Trim().ToLower());
                    if (playingKey != null)
                        rowDataHT[playingKey].lastState = PlaybackState.Paused;
                    PlayingFileName = string.Empty;
                    // Pausing ends the wait loop of the handlePlayer call still blocked on the old
                    // recording. That call keeps its saved position because the end was not
                    // reached.
                    waveOut.Pause();
                    // handlePlayer restarts from 0 whenever lastPosition is 0. So a recording
                    // never played before starts at the beginning, and one paused earlier resumes
                    // where it stopped.
                    rowDataHT[ID].lastState = PlaybackState.Paused;
                    rowData.lastState = PlaybackState.Paused;
                    setPlayer(localFilePath, webFilePath, ID, rowData);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
                UpdatePlayerImageOnStop(ID);
                PlayingFileName = string.Empty;
                UpdateCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Downloads the recording if needed and plays it. temppath gets the URL's extension, which
        /// makes it the same path DataBindingComplete stored as rowData.localFilePath; the download
        /// writes there and handlePlayer reads there. The call returns only when playback stops or
        /// pauses.
        /// </summary>
        public void setPlayer(string temppath, string path, string id, CSRowData rowData)
        {
            try
            {
                if (!Directory.Exists(Directory.GetParent(Application.ExecutablePath) +
                                      "\\VoiceAnsweredHistoryFiles\\"))
                    Directory.CreateDirectory(Directory.GetParent(Application.ExecutablePath) +
                                              "\\VoiceAnsweredHistoryFiles\\");
                // The pause icon and PlayingFileName are set before the download, so the row
                // already shows as playing while the file transfers under the wait cursor.
                UpdatePlayerImageOnStart(id);
                var filePathType = path.Substring(path.LastIndexOf('.'));
                temppath += filePathType;
                UpdateCursor(Cursors.WaitCursor);
                Thread.Sleep(100);
                PlayingFileName = id.Trim().ToLower();
                // The file is fetched only when no local copy exists, so each recording is
                // downloaded once and later plays read the cached file.
                if (!File.Exists(rowData.localFilePath))
                {
                    var webClient = new WebClient();
                    // Uses the same login credentials as isFileExists and DownloadFile.
                    webClient.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                    webClient.DownloadFile(path, temppath);
                }
                UpdateCursor(Cursors.Default);
                handlePlayer(rowData, temppath);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
                UpdatePlayerImageOnStop(id);
                PlayingFileName = string.Empty;
                UpdateCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Picks a branch from the saved state. Stopped or position 0 starts from the beginning;
        /// Paused (or a paused device) resumes at lastPosition; Playing with a nonzero position
        /// opens a new device paused at lastPosition. Positions are byte offsets in the
        /// AudioFileReader output.
        /// </summary>
        public void handlePlayer(CSRowData rowData, string temppath)
        {
            try
            {
                if (rowData.lastState == PlaybackState.Stopped || rowData.lastPosition == 0)
                {
                    waveOut = new WaveOutEvent();
                    using (var mp3Reader = new AudioFileReader(rowData.localFilePath))
                    {
                        waveOut.Init(mp3Reader);
                        waveOut.Play();
                        rowDataHT[rowData.ID].lastState = PlaybackState.Playing;
                        // Polls every 100 ms and saves the position while the device plays. A
                        // Pause or Stop from another thread ends the loop.
                        while (waveOut.PlaybackState == PlaybackState.Playing)
                        {
                            Thread.Sleep(100);
                            rowDataHT[rowData.ID].lastPosition = mp3Reader.Position;
                        }

                        // Reaching the end resets the entry to Stopped at 0 and clears the playing
                        // key. An earlier exit keeps the saved position for a later resume.
                        if (rowDataHT[rowData.ID].lastPosition >= mp3Reader.Length)
                        {
                            rowData.lastState = PlaybackState.Stopped;
                            rowData.lastPosition = 0;
                            UpdatePlayerImageOnStop(rowData.ID);
                            PlayingFileName = string.Empty;
                        }
                    }

                    // Whichever way the loop ended, the row goes back to the play icon.
                    UpdatePlayerImageOnStop(rowData.ID);
                }
                else if (rowData.lastState == PlaybackState.Paused || waveOut.PlaybackState == PlaybackState.Paused)
                {
                    waveOut = new WaveOutEvent();
                    using (var mp3Reader = new AudioFileReader(rowData.localFilePath))
                    {
                        // Seeks to the saved position before Init, so playback resumes where the
                        // last loop left off.
                        mp3Reader.Position = rowData.lastPosition;
                        waveOut.Init(mp3Reader);
                        waveOut.Play();
                        rowDataHT[rowData.ID].lastState = PlaybackState.Playing;
                        while (waveOut.PlaybackState == PlaybackState.Playing)
                        {
                            Thread.Sleep(100);
                            rowDataHT[rowData.ID].lastPosition = mp3Reader.Position;
                        }

                        if (rowDataHT[rowData.ID].lastPosition >= mp3Reader.Length)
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
                    waveOut = new WaveOutEvent();
                    using (var mp3Reader = new AudioFileReader(rowData.localFilePath))
                    {
                        mp3Reader.Position = rowData.lastPosition;
                        waveOut.Init(mp3Reader);
                        // Only initializes the new device paused and records Paused; no audio
                        // plays in this branch.
                        waveOut.Pause();
                        rowDataHT[rowData.ID].lastState = PlaybackState.Paused;
                        PlayingFileName = string.Empty;
                    }

                    UpdatePlayerImageOnStop(rowData.ID);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shows the given text in a new frmAlert, passing interval through, on the UI thread. The
        /// previous popup is closed first; an error there, as when no popup exists yet, is ignored.
        /// </summary>
        public void OnUserMsg(string noToDial, int interval)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new dShowPopDelegate(OnUserMsg), new object[] {noToDial, interval});
                }
                else
                {
                    try
                    {
                        alert.Close();
                    }
                    catch (Exception ex)
                    {
                    }

                    alert = new frmAlert(noToDial, interval);

                    alert.Show();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }
        }

        /// <summary>
        /// Sends an authenticated GET with the app's user agent. It returns true only when the
        /// response reports a Content-Length above 0, so a length of -1 (unknown) also gives false.
        /// Any failure, such as an error status, a network error or a bad URL, is logged and gives
        /// false.
        /// </summary>
        public static bool isFileExists(string url)
        {
            var value = false;
            try
            {
                var req = (HttpWebRequest) WebRequest.Create(url);
                var userAgent = GenericWork.Get_UserAgent_ForWebRequest();
                req.UserAgent = userAgent;
                req.Method = "GET";
                req.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                using (var response = (HttpWebResponse) req.GetResponse())
                {
                    value = response.ContentLength > 0;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }


            return value;
        }

        /// <summary>
        /// Saves the recording under the file name from the URL path, so "/rec/abc.wav" becomes
        /// "abc.wav". It goes into the user's Downloads folder, or My Music when that folder cannot
        /// be found. A success popup shows for 10. When the URL reports no content, nothing is
        /// saved and no message is shown. The cursor is reset on every path.
        /// </summary>
        public void DownloadFile(string path)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                if (isFileExists(path))
                {
                    var uri = new Uri(path);
                    var fileName = Path.GetFileName(uri.LocalPath);
                    var downloadFilePath = KnownFolders.GetPath(KnownFolder.Downloads);
                    if (downloadFilePath == null || downloadFilePath.Trim().Length == 0 ||
                        !Directory.Exists(downloadFilePath))
                        downloadFilePath = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                    downloadFilePath = downloadFilePath + Path.DirectorySeparatorChar + fileName;
                    var webClient = new WebClient();
                    webClient.Credentials = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                    webClient.DownloadFile(path, downloadFilePath);
                    Cursor = Cursors.Default;
                    var completedFileName = fileName.Trim();
                    var downloadFile_Msg = "File has been downloaded successfully at this path" + Environment.NewLine;
                    var noToDial = downloadFile_Msg + completedFileName;
                    OnUserMsg(noToDial, 10);
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.Error);
            }

            Cursor = Cursors.Default;
        }

        public void PlaybackStopped(object obj, StoppedEventArgs e)
        {
        }

        private void dgv_data_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Giving the grid focus on hover lets it take mouse-wheel input without a click
                // first.
                dgv_data.Focus();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Event wiring done at load. The filter buttons also carry ctl_Click from WireAllControls,
        /// so one click filters and raises this control's Click.
        /// </summary>
        private void UserControlHistory_Load(object sender, EventArgs e)
        {
            try
            {
                dgv_data.MouseWheel += new MouseEventHandler(DataGridView1_MouseWheel);
                allCallsBtn.Click += RecentCallFilterButtons;
                missedCallsBtn.Click += RecentCallFilterButtons;
                answeredCallsBtn.Click += RecentCallFilterButtons;
                placedCallsBtn.Click += RecentCallFilterButtons;
                filterButton = allCallsBtn;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Moves the first visible row by the system's wheel-lines setting per event, whatever the
        /// size of Delta. With the first row at 10 and 3 lines, scrolling up gives 7, and from row
        /// 1 it gives 0. Scrolling down gives 13 only if there are more than 13 rows.
        /// </summary>
        private void DataGridView1_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                var currentIndex = dgv_data.FirstDisplayedScrollingRowIndex;
                var scrollLines = SystemInformation.MouseWheelScrollLines;
                if (e.Delta > 0)
                {
                    dgv_data.FirstDisplayedScrollingRowIndex = Math.Max(0, currentIndex - scrollLines);
                }
                else if (e.Delta < 0)
                {
                    if (dgv_data.Rows.Count > currentIndex + scrollLines)
                        dgv_data.FirstDisplayedScrollingRowIndex = currentIndex + scrollLines;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Shows a hand cursor over the four action cells of data rows; CellMouseLeave restores the
        /// default.
        /// </summary>
        private void dgv_data_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var colName = dgv_data.Columns[e.ColumnIndex].Name;
                if (colName == "colDialIamge" || colName == "colStopIamge" || colName == "colPlayIamge" ||
                    colName == "colDownloadImage")
                {
                    if (e.RowIndex != -1) dgv_data.Cursor = Cursors.Hand;
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void dgv_data_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var colName = dgv_data.Columns[e.ColumnIndex].Name;
                if (colName == "colDialIamge" || colName == "colStopIamge" || colName == "colPlayIamge" ||
                    colName == "colDownloadImage")
                {
                    if (e.RowIndex != -1) dgv_data.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}

/*
 * Lists voicemails in a grid, filters them as the search text changes, and plays, pauses and stops
 * their audio with NAudio. When the grid is bound, each row gets a CSRowData entry in rowDataHT,
 * keyed by its time text with '/', ':' and spaces removed (e.g. "10:30 AM" becomes "1030AM").
 * playVoiceMail picks an action from PlayingFileName, setPlayer downloads the file if no local
 * copy exists, and handlePlayer starts, resumes or pauses playback, storing lastState and
 * lastPosition back into rowDataHT. The shared state is the waveOut field, PlayingFileName (the
 * lowercased key of the playing item, or empty) and those per-row entries. The icon, cursor and
 * alert updates use Invoke when called off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace ElleLix
{
    using LogApp;

    public partial class UserControlVoiceMail : UserControl
    {
        /// <summary>
        /// Lowercased rowDataHT key of the item playing now, or empty when nothing plays;
        /// playVoiceMail uses it to choose between starting, toggling and switching.
        /// </summary>
        public string PlayingFileName = string.Empty;
        #region Play Sound
        /// <summary>
        /// The current output device, replaced with a new instance on every handlePlayer call; the
        /// polling loops read this field, so replacing it also affects a loop still running.
        /// </summary>
        NAudio.Wave.WaveOutEvent waveOut = new NAudio.Wave.WaveOutEvent();
        #endregion

        /// <summary>
        /// Wiring runs after InitializeComponent so the recursive walk finds the child controls; if
        /// anything here throws, rowDataHT stays null and DataBindingComplete then skips building
        /// entries.
        /// </summary>
        public UserControlVoiceMail()
        {
            try
            {
                InitializeComponent();
                this.DoubleBuffered = true;
                this.AutoScaleMode = AutoScaleMode.None;
                this.WireAllControls(this);
                rowDataHT = new Dictionary<string, CSRowData>();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }



        }

        /// <summary>
        /// Builds a DataView row filter over the bound DataTable: time starting with the text or
        /// containing it after a space, From containing it, or Duration starting with it. With
        /// empty text the patterns become '%' and '% %', so every row with a non-null From stays
        /// visible.
        /// </summary>
        public void searchTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                (dgv_data.DataSource as DataTable).DefaultView.RowFilter =
                        string.Format("[Date & Time] LIKE '{0}%'" + " OR " + "[Date & Time]" + " LIKE " + "'% {0}%'" + " OR " + "From" + " LIKE " + "'{0}%'" + " OR " + " From" + " LIKE " + "'%{0}%'" + " OR " + "Duration" + " LIKE " + "'{0}%'", EscapeFilterValue(searchTextBox.Text));


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }


        }

        /// <summary>
        /// Escapes a value for use inside a quoted LIKE pattern of a row filter.
        /// </summary>
        /// <param name="value">The raw value.</param>
        private static string EscapeFilterValue(string value)
        {
            // Wildcard and bracket characters are wrapped in brackets so they match literally, and
            // single quotes are doubled so the value cannot close the quoted pattern; "50%"
            // becomes "50[%]" and "it's" becomes "it''s". A null value yields an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Wires the Click event of all child controls to this control.
        /// </summary>
        /// <param name="cont">The cont.</param>
        private void WireAllControls(Control cont)
        {
            try
            {
                // Recursion covers nested panels, so a click on the grid, search box or refresh
                // icon also raises this control's Click; controls added after construction are not
                // wired.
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
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Handles the Click event of the ctl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ctl_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-raises the click on this UserControl itself, so any handler attached to
                // UserControlVoiceMail.Click sees clicks from every wired child.
                InvokeOnClick(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void dgv_data_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Runs for each formatted cell, resetting the whole row's back color to
                // transparent.
                dgv_data.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Transparent;
                // The per-cell tooltip "Play" replaces the column's "Play/Pause" text for data
                // rows.
                if (this.dgv_data.Columns[e.ColumnIndex].Name == "colDialIamge")
                {
                    if (e.RowIndex != -1)
                        dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Play";
                }
                else if (this.dgv_data.Columns[e.ColumnIndex].Name == "colStopIamge")
                {
                    if (e.RowIndex != -1)
                        dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Stop";
                }
                
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void dgv_data_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                // The peerbg image is drawn over the row bounds before the row's cells are
                // painted, then disposed when the using block ends.
                using (Image myImage = ElleLix.Properties.Resources.peerbg)
                    e.Graphics.DrawImage(myImage, e.RowBounds);
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        public void UpdatePlayerImageOnStop(string filename)
        {
            try
            {
                // Empty or blank names are ignored; otherwise the call re-enters itself on the UI
                // thread before touching the grid.
                if (filename.Trim().Length > 0)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new UpdatePlayer(UpdatePlayerImageOnStop), new object[] { filename });
                    }
                    else
                    {
                        foreach (DataGridViewRow row in dgv_data.Rows)
                        {
                            // Rows are matched by stripping '/', ':' and spaces from the time text
                            // and comparing lowercase, so "10:30 AM" matches the key "1030am";
                            // every matching row gets the play icon back.
                            if (Regex.Replace(row.Cells["colTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") == filename.Trim().ToLower())
                            {
                                (row.Cells["colDialIamge"] as DataGridViewImageCell).Value = Properties.Resources.vm_play;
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
        public void UpdatePlayerImageOnStart(string filename)
        {
            try
            {
                // Same row matching as UpdatePlayerImageOnStop, but it shows the pause icon to
                // mark the row as playing.
                if (this.InvokeRequired)
                {
                    this.Invoke(new UpdatePlayer(UpdatePlayerImageOnStart), new object[] { filename });
                }
                else
                {
                    foreach (DataGridViewRow row in dgv_data.Rows)
                    {
                        if (Regex.Replace(row.Cells["colTime"].Value.ToString().Trim().ToLower(), "[/: ]", "") == filename.Trim().ToLower())
                        {
                            (row.Cells["colDialIamge"] as DataGridViewImageCell).Value = Properties.Resources.vm_pausel;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        public void Stopplay(object path, object idObj)
        {
            try
            {
                // The raw time text is reduced to the same key form used by rowDataHT.
                string id = Regex.Replace((string)idObj, "[/: ]", "");
                // The device is stopped only when this id is the one playing (compared
                // case-insensitively, since PlayingFileName is lowercased); stopping any other row
                // only resets its saved state.
                if (this.waveOut != null && id.Trim().Equals(this.PlayingFileName.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    this.waveOut.Stop();
                    Thread.Sleep(50);
                    this.PlayingFileName = string.Empty;
                }
                this.UpdatePlayerImageOnStop(id);
                // Resetting position to zero and state to Stopped makes the next play of this row
                // start from the beginning; an id missing from rowDataHT throws here after the
                // icon is already reset, and the exception is logged.
                rowDataHT[id].lastPosition = 0;
                rowDataHT[id].lastState = NAudio.Wave.PlaybackState.Stopped;


            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        public void UpdateCursor(Cursor cursor)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Re-enters on the UI thread when called from another thread, because the
                    // Cursor property belongs to the control.
                    this.Invoke(new dUpdateCursor(this.UpdateCursor), new object[] { cursor });
                }
                else
                {
                    this.Cursor = cursor;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Decides what a click on a row's play icon means. With nothing playing it starts this row
        /// if either the remote or the local file check passes, otherwise it shows an alert.
        /// Clicking the row that is playing passes it on to handlePlayer, which pauses it. Clicking
        /// another row pauses the current one first and then plays the new row.
        /// </summary>
        public void playVoiceMail(object obj, object idObj)
        {
            string id = Regex.Replace((string)idObj, "[/: ]", "");
            string index = id;
            // Download target without extension: VoiceMailFiles next to the executable, named by
            // the row key, e.g. "...\VoiceMailFiles\1030AM"; setPlayer appends the extension.
            string curtemppath = Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceMailFiles\\" + index;
            CSRowData rowData = new CSRowData();
            try
            {
                // A key missing from rowDataHT throws here and reaches the catch, which resets the
                // icon and cursor.
                rowData = this.rowDataHT[index];
                string path = (string)obj;
                if (string.IsNullOrEmpty(this.PlayingFileName))
                {
                    if (UserControlRecentCalls.isFileExists(path) || File.Exists(rowData.localFilePath))
                    {
                        if (this.PlayingFileName.Trim().ToLower() == index.Trim().ToLower())
                        {
                            return;
                        }
                        else
                        {
                            setPlayer(curtemppath, path, index, rowData);
                        }
                    }
                    else
                    {
                        // The second argument is passed to frmAlert as its interval.
                        this.OnUserMsg("Selected File Could Not Be Found", 3);
                    }
                }
                else if (this.PlayingFileName.Trim().ToLower() == index.Trim().ToLower())
                {

                    setPlayer(curtemppath, path, index, rowData);

                }
                else
                {
                    // The old row is switched back to the play icon and marked Paused in
                    // rowDataHT, so handlePlayer resumes it from its saved position later.
                    string playingId = this.PlayingFileName.Trim().ToLower();
                    this.UpdatePlayerImageOnStop(playingId);
                    this.PlayingFileName = string.Empty;
                    this.waveOut.Pause();
                    foreach (CSRowData playing in this.rowDataHT.Values)
                    {
                        if (playing.ID.Trim().ToLower() == playingId)
                        {
                            playing.lastState = NAudio.Wave.PlaybackState.Paused;
                        }
                    }
                    // Marking the new row Paused sends it to the resume branch of handlePlayer,
                    // but only if lastPosition is non-zero; a row at position 0 still takes the
                    // first branch and starts fresh.
                    rowData.lastState = NAudio.Wave.PlaybackState.Paused;
                    setPlayer(curtemppath, path, index, rowData);

                }
            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                this.UpdatePlayerImageOnStop(index);
                this.PlayingFileName = string.Empty;
                UpdateCursor(Cursors.Default);
            }
        }
        public void setPlayer(string temppath, string path, string id, CSRowData rowData)
        {

            try
            {
                // The folder must exist before DownloadFile writes into it.
                if (!Directory.Exists(Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceMailFiles\\"))
                {
                    Directory.CreateDirectory(Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceMailFiles\\");
                }
                UpdatePlayerImageOnStart(id);
                // The extension comes from the text after the last '.' in the remote path, e.g.
                // ".../msg.wav" gives ".wav"; a path with no '.' throws, and the catch resets the
                // icon and cursor.
                var ext = path.Substring(path.LastIndexOf('.'));
                temppath = temppath + ext;
                
                UpdateCursor(Cursors.WaitCursor);
                System.Threading.Thread.Sleep(100);
                // Set before the download so a second click during the wait is treated as a click
                // on the playing row.
                this.PlayingFileName = id.Trim().ToLower();
                // A local copy is reused, so the download happens only once per row. handlePlayer
                // opens rowData.localFilePath rather than temppath, so playback reads the
                // downloaded file only when the two paths agree. They agree when id is the row's
                // ID and the path has the same extension as the row's URL.
                if (!File.Exists(rowData.localFilePath))
                {
                    WebClient client = new WebClient();
                    // The download authenticates with the credentials held on frmLogin.
                    NetworkCredential myCred = new NetworkCredential(frmLogin.UserName, frmLogin.Password);
                    client.Credentials = myCred;
                    client.DownloadFile(path, temppath);
                }
                UpdateCursor(Cursors.Default);
                handlePlayer(rowData, temppath);
            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
                this.UpdatePlayerImageOnStop(id);
                this.PlayingFileName = string.Empty;
                UpdateCursor(Cursors.Default);
            }
        }
        /// <summary>
        /// Chooses its branch from the row's saved state. A row that is Stopped or at position 0
        /// starts from the beginning. A Paused row, or a paused device, resumes from lastPosition.
        /// A row that is Playing is paused. The start and resume branches poll until the device
        /// leaves Playing and block the calling thread for that time.
        /// </summary>
        public void handlePlayer(CSRowData rowData, string temppath)
        {
            try
            {
                if (rowData.lastState == NAudio.Wave.PlaybackState.Stopped || rowData.lastPosition == 0)
                {
                    // Any earlier handlePlayer loop that still reads this field now sees the new
                    // device instead.
                    waveOut = new NAudio.Wave.WaveOutEvent();
                    using (var reader = new NAudio.Wave.AudioFileReader(rowData.localFilePath))
                    {
                        waveOut.Init(reader);
                        waveOut.Play();
                        this.rowDataHT[rowData.ID].lastState = NAudio.Wave.PlaybackState.Playing;
                        // Every 100 ms the reader's byte position is copied into the row entry, so
                        // a pause or switch keeps roughly where playback stopped.
                        while (this.waveOut.PlaybackState == NAudio.Wave.PlaybackState.Playing)
                        {
                            Thread.Sleep(100);
                            this.rowDataHT[rowData.ID].lastPosition = reader.Position;
                        }
                        // Reaching the reader's length counts as finishing: the row goes back to
                        // Stopped at position 0 and PlayingFileName is cleared. A stop or switch
                        // that ends the loop earlier keeps the saved position.
                        if (this.rowDataHT[rowData.ID].lastPosition >= reader.Length)
                        {
                            rowData.lastState = NAudio.Wave.PlaybackState.Stopped;
                            rowData.lastPosition = 0;
                            this.UpdatePlayerImageOnStop(rowData.ID);
                            this.PlayingFileName = string.Empty;
                        }
                    }
                    // Runs whether playback finished or was interrupted, so the row always shows
                    // the play icon once the loop ends.
                    this.UpdatePlayerImageOnStop(rowData.ID);
                }
                else if (rowData.lastState == NAudio.Wave.PlaybackState.Paused || this.waveOut.PlaybackState == NAudio.Wave.PlaybackState.Paused)
                {
                    waveOut = new NAudio.Wave.WaveOutEvent();
                    using (var reader = new NAudio.Wave.AudioFileReader(rowData.localFilePath))
                    {
                        // Position is set before Init so the output starts reading from the saved
                        // byte offset.
                        reader.Position = rowData.lastPosition;
                        waveOut.Init(reader);
                        waveOut.Play();
                        this.rowDataHT[rowData.ID].lastState = NAudio.Wave.PlaybackState.Playing;
                        while (waveOut.PlaybackState == NAudio.Wave.PlaybackState.Playing)
                        {
                            Thread.Sleep(100);
                            this.rowDataHT[rowData.ID].lastPosition = reader.Position;
                        }
                        if (this.rowDataHT[rowData.ID].lastPosition >= reader.Length)
                        {
                            rowData.lastState = NAudio.Wave.PlaybackState.Stopped;
                            rowData.lastPosition = 0;
                            this.UpdatePlayerImageOnStop(rowData.ID);
                            this.PlayingFileName = string.Empty;
                        }
                    }
                    this.UpdatePlayerImageOnStop(rowData.ID);
                }
                else if (rowData.lastState == NAudio.Wave.PlaybackState.Playing)
                {
                    // The pause is done by putting a new, paused device in the field. A loop still
                    // running in an earlier call reads the field, so it sees Paused and exits with
                    // the last saved position.
                    waveOut = new NAudio.Wave.WaveOutEvent();
                    using (var reader = new NAudio.Wave.AudioFileReader(rowData.localFilePath))
                    {
                        reader.Position = rowData.lastPosition;
                        waveOut.Init(reader);
                        waveOut.Pause();
                        this.rowDataHT[rowData.ID].lastState = NAudio.Wave.PlaybackState.Paused;
                        // Clearing the name sends the next click on any row into the
                        // nothing-playing branch of playVoiceMail.
                        this.PlayingFileName = string.Empty;
                    }
                    this.UpdatePlayerImageOnStop(rowData.ID);
                }
            }
            catch (Exception ex)
            {

                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        /// <summary>
        /// Delegate used by the icon update methods to call themselves again through Invoke.
        /// </summary>
        private delegate void UpdatePlayer(string file);

        private delegate void dUpdateCursor(Cursor cursor);

        private delegate void dShowPopDelegate(string noToDial, int interval);

        /// <summary>
        /// The first argument is the text shown in the alert, and the second is passed through as
        /// its interval.
        /// </summary>
        public void OnUserMsg(string noToDial, int interval)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new dShowPopDelegate(this.OnUserMsg), new object[] { noToDial, interval });
                }
                else
                {
                    #region Closing last instance if Open
                    // alert starts as null, so on the first call Close throws and the empty catch
                    // swallows it; later calls close the previous alert so only one stays open.
                    try
                    {
                        alert.Close();
                    }
                    catch (Exception)
                    {
                    }
                    #endregion

                    alert = new frmAlert(noToDial, interval);

                    alert.Show();
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void dgv_data_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Focusing the grid when the pointer enters lets it receive wheel events without a
                // click first.
                this.dgv_data.Focus();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
        private void UserControlVoiceMail_Load(object sender, EventArgs e)
        {
            try
            {
                // The wheel handler is attached at Load rather than in the designer code.
                this.dgv_data.MouseWheel += DataGridView1_MouseWheel;
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        /// <summary>
        /// Handles the MouseWheel event of the DataGridView1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        public void DataGridView1_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // Scrolls by the system's wheel-lines setting. With first = 10 and lines = 3,
                // wheel up shows row 7 (never below 0). Wheel down shows row 13, but only if more
                // than 13 rows exist.
                int first = this.dgv_data.FirstDisplayedScrollingRowIndex;
                int lines = SystemInformation.MouseWheelScrollLines;
                if (e.Delta > 0)
                {
                    this.dgv_data.FirstDisplayedScrollingRowIndex = Math.Max(0, first - lines);
                }
                else if (e.Delta < 0)
                {
                    if (this.dgv_data.Rows.Count > first + lines)
                    {
                        this.dgv_data.FirstDisplayedScrollingRowIndex = first + lines;
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void dgv_data_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                if (dgv != null)
                {
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        // The hidden ColResult column holds the remote file URL, and its extension
                        // fixes the local file name, e.g. key "1030AM" and ".wav" give
                        // "...\VoiceMailFiles\1030AM.wav".
                        var url = Convert.ToString(row.Cells["ColResult"].Value);
                        var ID = Regex.Replace(Convert.ToString(row.Cells["colTime"].Value), "[/: ]", "");
                        var ext = url.Substring(url.LastIndexOf('.'));
                        var localFilePath = Directory.GetParent(Application.ExecutablePath).ToString() + "\\VoiceMailFiles\\" + ID + ext;
                        NAudio.Wave.PlaybackState lastState = NAudio.Wave.PlaybackState.Stopped;
                        long lastPosition = 0;
                        // Only missing keys are added, so rebinding keeps the playback state of
                        // rows already known; a URL without '.' throws in this loop and stops the
                        // remaining rows from being added.
                        if (rowDataHT != null && !rowDataHT.ContainsKey(ID.Trim()))
                        {
                            CSRowData rowData = new CSRowData(ID, url, localFilePath, lastState, lastPosition);
                            rowDataHT.Add(ID, rowData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void dgv_data_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Shows the hand cursor only over data cells in the two image columns; header
                // cells have RowIndex -1.
                string columnName = dgv_data.Columns[e.ColumnIndex].Name;
                if (columnName == "colDialIamge" || columnName == "colStopIamge")
                {
                    if (e.RowIndex != -1)
                        dgv_data.Cursor = Cursors.Hand;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }

        private void dgv_data_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Restores the default cursor when leaving those image cells, pairing with
                // CellMouseEnter.
                string columnName = dgv_data.Columns[e.ColumnIndex].Name;
                if (columnName == "colDialIamge" || columnName == "colStopIamge")
                {
                    if (e.RowIndex != -1)
                        dgv_data.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.ERROR);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElleLix
{
    public class UserControlListCalls : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UserControlListCalls()
        {
            try
            {
                InitializeComponent();
                this.DoubleBuffered = true;
                AutoScaleMode = AutoScaleMode.None;

                WireAllControls(this);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dbTableLayoutPanel1 = new DBTableLayoutPanel();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.picBox_refreshIcon = new System.Windows.Forms.PictureBox();
            this.dgv_data = new System.Windows.Forms.DataGridView();
            this.colCallID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCaller = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCallerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalledName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestinationName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Hangup = new System.Windows.Forms.DataGridViewImageColumn();
            this.Transfer = new System.Windows.Forms.DataGridViewImageColumn();
            this.AttendedTransfer = new System.Windows.Forms.DataGridViewImageColumn();
            this.ConferenceCall = new System.Windows.Forms.DataGridViewImageColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbTableLayoutPanel1.SuspendLayout();
            this.panel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_refreshIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.DataPropertyName = "Hangup";
            this.dataGridViewImageColumn1.FillWeight = 7F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::ElleLix.Properties.Resources.play;
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = "Dial";
            this.dataGridViewImageColumn1.Width = 32;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.DataPropertyName = "Transfer";
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = global::ElleLix.Properties.Resources.Transfer;
            this.dataGridViewImageColumn2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            // 
            // dbTableLayoutPanel1
            // 
            this.dbTableLayoutPanel1.ColumnCount = 1;
            this.dbTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.Controls.Add(this.panel_Top, 0, 0);
            this.dbTableLayoutPanel1.Controls.Add(this.dgv_data, 0, 1);
            this.dbTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.dbTableLayoutPanel1.Name = "dbTableLayoutPanel1";
            this.dbTableLayoutPanel1.RowCount = 2;
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel1.Size = new System.Drawing.Size(700, 285);
            this.dbTableLayoutPanel1.TabIndex = 9;
            // 
            // panel_Top
            // 
            this.panel_Top.BackColor = System.Drawing.SystemColors.Window;
            this.panel_Top.Controls.Add(this.picBox_refreshIcon);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(700, 34);
            this.panel_Top.TabIndex = 9;
            // 
            // picBox_refreshIcon
            // 
            this.picBox_refreshIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBox_refreshIcon.BackgroundImage = global::ElleLix.Properties.Resources.refresh_icon;
            this.picBox_refreshIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_refreshIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBox_refreshIcon.Image = global::ElleLix.Properties.Resources.refresh_icon;
            this.picBox_refreshIcon.ImageLocation = "";
            this.picBox_refreshIcon.Location = new System.Drawing.Point(679, 7);
            this.picBox_refreshIcon.Margin = new System.Windows.Forms.Padding(0);
            this.picBox_refreshIcon.Name = "picBox_refreshIcon";
            this.picBox_refreshIcon.Size = new System.Drawing.Size(21, 21);
            this.picBox_refreshIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_refreshIcon.TabIndex = 20;
            this.picBox_refreshIcon.TabStop = false;
            // 
            // dgv_data
            // 
            this.dgv_data.AllowUserToAddRows = false;
            this.dgv_data.AllowUserToDeleteRows = false;
            this.dgv_data.AllowUserToResizeColumns = false;
            this.dgv_data.AllowUserToResizeRows = false;
            this.dgv_data.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_data.BackgroundColor = System.Drawing.Color.White;
            this.dgv_data.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv_data.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_data.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_data.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCallID,
            this.colStartTime,
            this.colCaller,
            this.colCallerName,
            this.colCalled,
            this.colCalledName,
            this.colDestination,
            this.colDestinationName,
            this.colState,
            this.colDuration,
            this.Hangup,
            this.Transfer,
            this.AttendedTransfer,
            this.ConferenceCall,
            this.ID});
            this.dgv_data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_data.EnableHeadersVisualStyles = false;
            this.dgv_data.Location = new System.Drawing.Point(0, 34);
            this.dgv_data.Margin = new System.Windows.Forms.Padding(0);
            this.dgv_data.MultiSelect = false;
            this.dgv_data.Name = "dgv_data";
            this.dgv_data.ReadOnly = true;
            this.dgv_data.RowHeadersVisible = false;
            this.dgv_data.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgv_data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_data.Size = new System.Drawing.Size(700, 251);
            this.dgv_data.TabIndex = 8;
            this.dgv_data.DataSourceChanged += new System.EventHandler(this.dgv_data_DataSourceChanged);
            this.dgv_data.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_data_CellFormatting);
            this.dgv_data.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_data_CellMouseEnter);
            this.dgv_data.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_data_CellMouseLeave);
            this.dgv_data.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_data_DataError);
            this.dgv_data.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgv_data_RowPrePaint);
            // 
            // colCallID
            // 
            this.colCallID.DataPropertyName = "Call ID";
            this.colCallID.HeaderText = "Call ID";
            this.colCallID.Name = "colCallID";
            this.colCallID.ReadOnly = true;
            this.colCallID.Visible = false;
            // 
            // colStartTime
            // 
            this.colStartTime.DataPropertyName = "Start Time";
            this.colStartTime.FillWeight = 65.21739F;
            this.colStartTime.HeaderText = "Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            // 
            // colCaller
            // 
            this.colCaller.DataPropertyName = "Caller";
            this.colCaller.FillWeight = 65.21739F;
            this.colCaller.HeaderText = "Caller";
            this.colCaller.Name = "colCaller";
            this.colCaller.ReadOnly = true;
            this.colCaller.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colCallerName
            // 
            this.colCallerName.DataPropertyName = "Caller Name";
            this.colCallerName.FillWeight = 65.21739F;
            this.colCallerName.HeaderText = "Name";
            this.colCallerName.Name = "colCallerName";
            this.colCallerName.ReadOnly = true;
            this.colCallerName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colCalled
            // 
            this.colCalled.DataPropertyName = "Called";
            this.colCalled.FillWeight = 65.21739F;
            this.colCalled.HeaderText = "Called";
            this.colCalled.Name = "colCalled";
            this.colCalled.ReadOnly = true;
            this.colCalled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colCalledName
            // 
            this.colCalledName.DataPropertyName = "Called Name";
            this.colCalledName.FillWeight = 65.21739F;
            this.colCalledName.HeaderText = "Name";
            this.colCalledName.Name = "colCalledName";
            this.colCalledName.ReadOnly = true;
            this.colCalledName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colDestination
            // 
            this.colDestination.DataPropertyName = "Destination";
            this.colDestination.FillWeight = 65.21739F;
            this.colDestination.HeaderText = "Destination";
            this.colDestination.MinimumWidth = 80;
            this.colDestination.Name = "colDestination";
            this.colDestination.ReadOnly = true;
            this.colDestination.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colDestinationName
            // 
            this.colDestinationName.DataPropertyName = "Destination Name";
            this.colDestinationName.FillWeight = 65.21739F;
            this.colDestinationName.HeaderText = "Name";
            this.colDestinationName.Name = "colDestinationName";
            this.colDestinationName.ReadOnly = true;
            this.colDestinationName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colState
            // 
            this.colState.DataPropertyName = "State";
            this.colState.FillWeight = 65.21739F;
            this.colState.HeaderText = "State";
            this.colState.Name = "colState";
            this.colState.ReadOnly = true;
            this.colState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colDuration
            // 
            this.colDuration.DataPropertyName = "Duration";
            this.colDuration.FillWeight = 65.21739F;
            this.colDuration.HeaderText = "Duration";
            this.colDuration.Name = "colDuration";
            this.colDuration.ReadOnly = true;
            // 
            // Hangup
            // 
            this.Hangup.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Hangup.DataPropertyName = "Hangup";
            this.Hangup.HeaderText = "";
            this.Hangup.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Hangup.Name = "Hangup";
            this.Hangup.ReadOnly = true;
            this.Hangup.ToolTipText = "Hang Up";
            this.Hangup.Width = 32;
            // 
            // Transfer
            // 
            this.Transfer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Transfer.DataPropertyName = "Transfer";
            this.Transfer.HeaderText = "";
            this.Transfer.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.Transfer.Name = "Transfer";
            this.Transfer.ReadOnly = true;
            this.Transfer.ToolTipText = "Transfer";
            this.Transfer.Width = 32;
            // 
            // AttendedTransfer
            // 
            this.AttendedTransfer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.AttendedTransfer.DataPropertyName = "AttendedTransfer";
            this.AttendedTransfer.HeaderText = "";
            this.AttendedTransfer.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.AttendedTransfer.Name = "AttendedTransfer";
            this.AttendedTransfer.ReadOnly = true;
            this.AttendedTransfer.ToolTipText = "Attended Transfer";
            this.AttendedTransfer.Width = 32;
            // 
            // ConferenceCall
            // 
            this.ConferenceCall.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ConferenceCall.DataPropertyName = "ConferenceCall";
            this.ConferenceCall.HeaderText = "";
            this.ConferenceCall.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.ConferenceCall.Name = "ConferenceCall";
            this.ConferenceCall.ReadOnly = true;
            this.ConferenceCall.ToolTipText = "Conference ";
            this.ConferenceCall.Width = 32;
            // 
            // ID
            // 
            this.ID.DataPropertyName = "ID";
            this.ID.HeaderText = "";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // UserControlListCalls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dbTableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "UserControlListCalls";
            this.Size = new System.Drawing.Size(700, 285);
            this.dbTableLayoutPanel1.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_refreshIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).EndInit();
            this.ResumeLayout(false);

        }

        private void dgv_data_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                this.dgv_data.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Transparent;
                if (this.dgv_data.Columns[e.ColumnIndex].Name == "Hangup")
                {
                    if (e.RowIndex != -1)
                    {
                        this.dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "HangUp Call";
                    }
                }
                else if (this.dgv_data.Columns[e.ColumnIndex].Name == "Transfer")
                {
                    if (e.RowIndex != -1)
                    {
                        this.dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Transfer Call";
                    }
                }
                else if (this.dgv_data.Columns[e.ColumnIndex].Name == "AttendedTransfer")
                {
                    if (e.RowIndex != -1)
                    {
                        this.dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Attended Transfer Call";
                    }
                }
                else if (this.dgv_data.Columns[e.ColumnIndex].Name == "ConferenceCall")
                {
                    if (e.RowIndex != -1)
                    {
                        this.dgv_data.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Conference Call";
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void dgv_data_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                using (Image image = ElleLix.Properties.Resources.peerbg)
                    e.Graphics.DrawImage(image, e.RowBounds);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void WireAllControls(Control cont)
        {
            try
            {
                foreach (Control ctl in cont.Controls)
                {
                    ctl.Click += new System.EventHandler(ctl_Click);
                    if (ctl.HasChildren)
                    {
                        WireAllControls(ctl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        void ctl_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InvokeOnClick(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        #endregion

        public DataGridView dgv_data;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private DBTableLayoutPanel dbTableLayoutPanel1;
        private System.Windows.Forms.Panel panel_Top;
        public System.Windows.Forms.PictureBox picBox_refreshIcon;
        private DataGridViewTextBoxColumn colCallID;
        private DataGridViewTextBoxColumn colStartTime;
        private DataGridViewTextBoxColumn colCaller;
        private DataGridViewTextBoxColumn colCallerName;
        private DataGridViewTextBoxColumn colCalled;
        private DataGridViewTextBoxColumn colCalledName;
        private DataGridViewTextBoxColumn colDestination;
        private DataGridViewTextBoxColumn colDestinationName;
        private DataGridViewTextBoxColumn colState;
        private DataGridViewTextBoxColumn colDuration;
        private DataGridViewImageColumn Hangup;
        private DataGridViewImageColumn Transfer;
        private DataGridViewImageColumn AttendedTransfer;
        private DataGridViewImageColumn ConferenceCall;
        private DataGridViewTextBoxColumn ID;

        private void dgv_data_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                this.dgv_data.Refresh();
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.dgv_data.Rows.Count > 0)
                {
                    foreach (DataGridViewRow dr in this.dgv_data.Rows)
                    {
                        try
                        {
                            string strDuration = dr.Cells["colDuration"].Value.ToString();
                            if (!string.IsNullOrWhiteSpace(strDuration))
                            {
                                TimeSpan ts = TimeSpan.FromSeconds(TimeSpan.Parse(strDuration).TotalSeconds + 1);
                                dr.Cells["colDuration"].Value = ts.ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void dgv_data_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.dgv_data.Columns[e.ColumnIndex].Name == "Hangup" || this.dgv_data.Columns[e.ColumnIndex].Name == "Transfer" || this.dgv_data.Columns[e.ColumnIndex].Name == "AttendedTransfer" || this.dgv_data.Columns[e.ColumnIndex].Name == "ConferenceCall")
                {
                    if (e.RowIndex != -1)
                    {
                        this.dgv_data.Cursor = Cursors.Hand;
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void dgv_data_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (this.dgv_data.Columns[e.ColumnIndex].Name == "Hangup" || this.dgv_data.Columns[e.ColumnIndex].Name == "Transfer" || this.dgv_data.Columns[e.ColumnIndex].Name == "AttendedTransfer" || this.dgv_data.Columns[e.ColumnIndex].Name == "ConferenceCall")
                {
                    if (e.RowIndex != -1)
                    {
                        this.dgv_data.Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }

        private void dgv_data_DataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                string selectedNo = ConfigSettings.tableService.Select($"[service_id] = {frmLogin.selectedservice}")[0]["Number"].ToString().Trim();
                this.dgv_data.Columns["Hangup"].DefaultCellStyle.NullValue = null;
                this.dgv_data.Columns["Transfer"].DefaultCellStyle.NullValue = null;
                this.dgv_data.Columns["AttendedTransfer"].DefaultCellStyle.NullValue = null;
                this.dgv_data.Columns["ConferenceCall"].DefaultCellStyle.NullValue = null;
                foreach (DataGridViewRow dataRow in this.dgv_data.Rows)
                {
                    if (dataRow.Cells["colCaller"].Value.ToString().Trim() == selectedNo || dataRow.Cells["colCalled"].Value.ToString().Trim() == selectedNo)
                    {

                        (dataRow.Cells["Hangup"] as DataGridViewImageCell).Value = ElleLix.Properties.Resources.callHangup;
                        (dataRow.Cells["Transfer"] as DataGridViewImageCell).Value = ElleLix.Properties.Resources.Transfer;
                        (dataRow.Cells["AttendedTransfer"] as DataGridViewImageCell).Value = ElleLix.Properties.Resources.AttendedTransferCall;
                        (dataRow.Cells["ConferenceCall"] as DataGridViewImageCell).Value = ElleLix.Properties.Resources.ConferenceCall2;
                    }
                    else
                    {
                        dataRow.Cells["Hangup"].Value = null;
                        dataRow.Cells["Transfer"].Value = null;
                        dataRow.Cells["AttendedTransfer"].Value = null;
                        dataRow.Cells["ConferenceCall"].Value = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.Error);
            }
        }
    }
}

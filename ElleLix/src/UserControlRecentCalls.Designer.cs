namespace ElleLix
{
    partial class UserControlRecentCalls
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dbTableLayoutPanel1 = new ElleLix.DBTableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.dgv_data = new System.Windows.Forms.DataGridView();
            this.dbTableLayoutPanel2 = new ElleLix.DBTableLayoutPanel();
            this.picBox_refreshIcon = new System.Windows.Forms.PictureBox();
            this.panel_Btns = new System.Windows.Forms.Panel();
            this.allCallsBtn = new System.Windows.Forms.Button();
            this.missedCallsBtn = new System.Windows.Forms.Button();
            this.answeredCallsBtn = new System.Windows.Forms.Button();
            this.placedCallsBtn = new System.Windows.Forms.Button();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCaller = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCallerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalled = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalledName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDestination = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAccount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPlayIamge = new System.Windows.Forms.DataGridViewImageColumn();
            this.colStopIamge = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDialIamge = new System.Windows.Forms.DataGridViewImageColumn();
            this.colDownloadImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colRecording = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).BeginInit();
            this.dbTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_refreshIcon)).BeginInit();
            this.panel_Btns.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.FillWeight = 7F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::ElleLix.Properties.Resources.play;
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.ToolTipText = "Dial";
            this.dataGridViewImageColumn1.Width = 32;
            // 
            // dbTableLayoutPanel1
            // 
            this.dbTableLayoutPanel1.ColumnCount = 1;
            this.dbTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.dbTableLayoutPanel1.Controls.Add(this.dgv_data, 0, 2);
            this.dbTableLayoutPanel1.Controls.Add(this.dbTableLayoutPanel2, 0, 1);
            this.dbTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.dbTableLayoutPanel1.Name = "dbTableLayoutPanel1";
            this.dbTableLayoutPanel1.RowCount = 3;
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.Size = new System.Drawing.Size(690, 300);
            this.dbTableLayoutPanel1.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.searchTextBox);
            this.panel1.Controls.Add(this.searchLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(690, 1);
            this.panel1.TabIndex = 6;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(88, 7);
            this.searchTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(226, 20);
            this.searchTextBox.TabIndex = 0;
            // 
            // searchLabel
            // 
            this.searchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchLabel.ForeColor = System.Drawing.Color.Black;
            this.searchLabel.Location = new System.Drawing.Point(11, 10);
            this.searchLabel.Margin = new System.Windows.Forms.Padding(0);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(61, 13);
            this.searchLabel.TabIndex = 0;
            this.searchLabel.Text = "Search:";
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
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;
            headerCellStyle.Font = new System.Drawing.Font("Arial", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerCellStyle.ForeColor = System.Drawing.Color.Black;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlDarkDark;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_data.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgv_data.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStartTime,
            this.colCaller,
            this.colCallerName,
            this.colCalled,
            this.colCalledName,
            this.colDestination,
            this.colResult,
            this.colDuration,
            this.colAccount,
            this.colPlayIamge,
            this.colStopIamge,
            this.colDialIamge,
            this.colDownloadImage,
            this.colRecording});
            this.dgv_data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_data.EnableHeadersVisualStyles = false;
            this.dgv_data.Location = new System.Drawing.Point(0, 34);
            this.dgv_data.Margin = new System.Windows.Forms.Padding(0);
            this.dgv_data.MultiSelect = false;
            this.dgv_data.Name = "dgv_data";
            this.dgv_data.ReadOnly = true;
            this.dgv_data.RowHeadersVisible = false;
            this.dgv_data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_data.Size = new System.Drawing.Size(690, 266);
            this.dgv_data.TabIndex = 0;
            this.dgv_data.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_data_CellFormatting);
            this.dgv_data.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_data_CellMouseEnter);
            this.dgv_data.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_data_CellMouseLeave);
            this.dgv_data.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgv_data_DataBindingComplete);
            this.dgv_data.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgv_data_RowPrePaint);
            this.dgv_data.MouseEnter += new System.EventHandler(this.dgv_data_MouseEnter);
            // 
            // dbTableLayoutPanel2
            // 
            this.dbTableLayoutPanel2.BackColor = System.Drawing.SystemColors.Window;
            this.dbTableLayoutPanel2.ColumnCount = 2;
            this.dbTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.dbTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel2.Controls.Add(this.picBox_refreshIcon, 1, 0);
            this.dbTableLayoutPanel2.Controls.Add(this.panel_Btns, 0, 0);
            this.dbTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbTableLayoutPanel2.Location = new System.Drawing.Point(0, 1);
            this.dbTableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.dbTableLayoutPanel2.Name = "dbTableLayoutPanel2";
            this.dbTableLayoutPanel2.RowCount = 1;
            this.dbTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel2.Size = new System.Drawing.Size(690, 33);
            this.dbTableLayoutPanel2.TabIndex = 1;
            // 
            // picBox_refreshIcon
            // 
            this.picBox_refreshIcon.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picBox_refreshIcon.BackgroundImage = global::ElleLix.Properties.Resources.refresh_icon;
            this.picBox_refreshIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_refreshIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBox_refreshIcon.Image = global::ElleLix.Properties.Resources.refresh_icon;
            this.picBox_refreshIcon.ImageLocation = "";
            this.picBox_refreshIcon.Location = new System.Drawing.Point(669, 6);
            this.picBox_refreshIcon.Margin = new System.Windows.Forms.Padding(0);
            this.picBox_refreshIcon.Name = "picBox_refreshIcon";
            this.picBox_refreshIcon.Size = new System.Drawing.Size(21, 21);
            this.picBox_refreshIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_refreshIcon.TabIndex = 20;
            this.picBox_refreshIcon.TabStop = false;
            // 
            // panel_Btns
            // 
            this.panel_Btns.Controls.Add(this.allCallsBtn);
            this.panel_Btns.Controls.Add(this.missedCallsBtn);
            this.panel_Btns.Controls.Add(this.answeredCallsBtn);
            this.panel_Btns.Controls.Add(this.placedCallsBtn);
            this.panel_Btns.Location = new System.Drawing.Point(0, 3);
            this.panel_Btns.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.panel_Btns.Name = "panel_Btns";
            this.panel_Btns.Size = new System.Drawing.Size(428, 27);
            this.panel_Btns.TabIndex = 21;
            // 
            // allCallsBtn
            // 
            this.allCallsBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.allCallsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.allCallsBtn.ForeColor = System.Drawing.SystemColors.MenuText;
            this.allCallsBtn.Location = new System.Drawing.Point(0, 0);
            this.allCallsBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.allCallsBtn.Name = "allCallsBtn";
            this.allCallsBtn.Size = new System.Drawing.Size(100, 27);
            this.allCallsBtn.TabIndex = 0;
            this.allCallsBtn.Text = "All Calls";
            this.allCallsBtn.UseVisualStyleBackColor = true;
            // 
            // missedCallsBtn
            // 
            this.missedCallsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.missedCallsBtn.ForeColor = System.Drawing.SystemColors.MenuText;
            this.missedCallsBtn.Location = new System.Drawing.Point(99, 0);
            this.missedCallsBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.missedCallsBtn.Name = "missedCallsBtn";
            this.missedCallsBtn.Size = new System.Drawing.Size(100, 27);
            this.missedCallsBtn.TabIndex = 1;
            this.missedCallsBtn.Text = "Missed Calls";
            this.missedCallsBtn.UseVisualStyleBackColor = true;
            // 
            // answeredCallsBtn
            // 
            this.answeredCallsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.answeredCallsBtn.ForeColor = System.Drawing.SystemColors.MenuText;
            this.answeredCallsBtn.Location = new System.Drawing.Point(198, 0);
            this.answeredCallsBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.answeredCallsBtn.Name = "answeredCallsBtn";
            this.answeredCallsBtn.Size = new System.Drawing.Size(100, 27);
            this.answeredCallsBtn.TabIndex = 2;
            this.answeredCallsBtn.Text = "Answered Calls";
            this.answeredCallsBtn.UseVisualStyleBackColor = true;
            // 
            // placedCallsBtn
            // 
            this.placedCallsBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.placedCallsBtn.ForeColor = System.Drawing.SystemColors.MenuText;
            this.placedCallsBtn.Location = new System.Drawing.Point(297, 0);
            this.placedCallsBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.placedCallsBtn.Name = "placedCallsBtn";
            this.placedCallsBtn.Size = new System.Drawing.Size(100, 27);
            this.placedCallsBtn.TabIndex = 3;
            this.placedCallsBtn.Text = "Placed Calls";
            this.placedCallsBtn.UseVisualStyleBackColor = true;
            // 
            // colStartTime
            // 
            this.colStartTime.DataPropertyName = "Start Time";
            this.colStartTime.HeaderText = "Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            // 
            // colCaller
            // 
            this.colCaller.DataPropertyName = "Caller";
            this.colCaller.HeaderText = "Caller";
            this.colCaller.Name = "colCaller";
            this.colCaller.ReadOnly = true;
            this.colCaller.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colCallerName
            // 
            this.colCallerName.DataPropertyName = "Caller Name";
            this.colCallerName.HeaderText = "Name";
            this.colCallerName.Name = "colCallerName";
            this.colCallerName.ReadOnly = true;
            this.colCallerName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colCalled
            // 
            this.colCalled.DataPropertyName = "Called";
            this.colCalled.HeaderText = "Called";
            this.colCalled.Name = "colCalled";
            this.colCalled.ReadOnly = true;
            this.colCalled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colCalledName
            // 
            this.colCalledName.DataPropertyName = "Called Name";
            this.colCalledName.HeaderText = "Name";
            this.colCalledName.Name = "colCalledName";
            this.colCalledName.ReadOnly = true;
            // 
            // colDestination
            // 
            this.colDestination.DataPropertyName = "Destination";
            this.colDestination.HeaderText = "Destination";
            this.colDestination.Name = "colDestination";
            this.colDestination.ReadOnly = true;
            this.colDestination.Visible = false;
            // 
            // colResult
            // 
            this.colResult.DataPropertyName = "Result";
            this.colResult.HeaderText = "Result";
            this.colResult.Name = "colResult";
            this.colResult.ReadOnly = true;
            // 
            // colDuration
            // 
            this.colDuration.DataPropertyName = "Duration";
            this.colDuration.HeaderText = "Duration";
            this.colDuration.Name = "colDuration";
            this.colDuration.ReadOnly = true;
            // 
            // colAccount
            // 
            this.colAccount.DataPropertyName = "Account";
            this.colAccount.HeaderText = "Account";
            this.colAccount.Name = "colAccount";
            this.colAccount.ReadOnly = true;
            // 
            // colPlayIamge
            // 
            this.colPlayIamge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPlayIamge.FillWeight = 7F;
            this.colPlayIamge.HeaderText = "";
            this.colPlayIamge.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colPlayIamge.Name = "colPlayIamge";
            this.colPlayIamge.ReadOnly = true;
            this.colPlayIamge.ToolTipText = "Play/Pause";
            this.colPlayIamge.Width = 32;
            // 
            // colStopIamge
            // 
            this.colStopIamge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStopIamge.FillWeight = 7F;
            this.colStopIamge.HeaderText = "";
            this.colStopIamge.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colStopIamge.Name = "colStopIamge";
            this.colStopIamge.ReadOnly = true;
            this.colStopIamge.ToolTipText = "stop";
            this.colStopIamge.Width = 32;
            // 
            // colDialIamge
            // 
            this.colDialIamge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDialIamge.FillWeight = 7F;
            this.colDialIamge.HeaderText = "";
            this.colDialIamge.Image = global::ElleLix.Properties.Resources.play;
            this.colDialIamge.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colDialIamge.Name = "colDialIamge";
            this.colDialIamge.ReadOnly = true;
            this.colDialIamge.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDialIamge.ToolTipText = "Dial";
            this.colDialIamge.Width = 32;
            // 
            // colDownloadImage
            // 
            this.colDownloadImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDownloadImage.FillWeight = 7F;
            this.colDownloadImage.HeaderText = "";
            this.colDownloadImage.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colDownloadImage.Name = "colDownloadImage";
            this.colDownloadImage.ReadOnly = true;
            this.colDownloadImage.ToolTipText = "Download";
            this.colDownloadImage.Width = 32;
            // 
            // colRecording
            // 
            this.colRecording.DataPropertyName = "Recording";
            this.colRecording.HeaderText = "";
            this.colRecording.Name = "colRecording";
            this.colRecording.ReadOnly = true;
            this.colRecording.Visible = false;
            // 
            // UserControlRecentCalls
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.dbTableLayoutPanel1);
            this.Name = "UserControlRecentCalls";
            this.Size = new System.Drawing.Size(690, 300);
            this.Load += new System.EventHandler(this.UserControlRecentCalls_Load);
            this.dbTableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).EndInit();
            this.dbTableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_refreshIcon)).EndInit();
            this.panel_Btns.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.PictureBox picBox_refreshIcon;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        public System.Windows.Forms.Button answeredCallsBtn;
        public System.Windows.Forms.Button missedCallsBtn;
        public System.Windows.Forms.Button allCallsBtn;
        public System.Windows.Forms.Button placedCallsBtn;
        private DBTableLayoutPanel dbTableLayoutPanel2;
        public System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.Panel panel1;
        private DBTableLayoutPanel dbTableLayoutPanel1;
        public System.Windows.Forms.DataGridView dgv_data;
        private System.Windows.Forms.Panel panel_Btns;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCaller;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCallerName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCalled;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCalledName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDestination;
        private System.Windows.Forms.DataGridViewTextBoxColumn colResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAccount;
        private System.Windows.Forms.DataGridViewImageColumn colPlayIamge;
        private System.Windows.Forms.DataGridViewImageColumn colStopIamge;
        private System.Windows.Forms.DataGridViewImageColumn colDialIamge;
        private System.Windows.Forms.DataGridViewImageColumn colDownloadImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRecording;
    }
}

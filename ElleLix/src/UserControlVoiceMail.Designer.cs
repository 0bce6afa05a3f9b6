namespace ElleLix
{
    partial class UserControlVoiceMail
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dbTableLayoutPanel1 = new ElleLix.DBTableLayoutPanel();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.picBox_refreshIcon = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.dgv_data = new System.Windows.Forms.DataGridView();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDialIamge = new System.Windows.Forms.DataGridViewImageColumn();
            this.colStopIamge = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbTableLayoutPanel1.SuspendLayout();
            this.panel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBox_refreshIcon)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).BeginInit();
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
            this.dataGridViewImageColumn1.Width = 32;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.FillWeight = 7F;
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = global::ElleLix.Properties.Resources.play;
            this.dataGridViewImageColumn2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn2.Width = 32;
            // 
            // dbTableLayoutPanel1
            // 
            this.dbTableLayoutPanel1.ColumnCount = 1;
            this.dbTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.Controls.Add(this.panel_Top, 0, 0);
            this.dbTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.dbTableLayoutPanel1.Controls.Add(this.dgv_data, 0, 2);
            this.dbTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.dbTableLayoutPanel1.Name = "dbTableLayoutPanel1";
            this.dbTableLayoutPanel1.RowCount = 3;
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel1.Size = new System.Drawing.Size(561, 285);
            this.dbTableLayoutPanel1.TabIndex = 10;
            // 
            // panel_Top
            // 
            this.panel_Top.BackColor = System.Drawing.SystemColors.Window;
            this.panel_Top.Controls.Add(this.picBox_refreshIcon);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(561, 34);
            this.panel_Top.TabIndex = 8;
            // 
            // picBox_refreshIcon
            // 
            this.picBox_refreshIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBox_refreshIcon.BackgroundImage = global::ElleLix.Properties.Resources.refresh_icon;
            this.picBox_refreshIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBox_refreshIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picBox_refreshIcon.Image = global::ElleLix.Properties.Resources.refresh_icon;
            this.picBox_refreshIcon.ImageLocation = "";
            this.picBox_refreshIcon.Location = new System.Drawing.Point(540, 7);
            this.picBox_refreshIcon.Margin = new System.Windows.Forms.Padding(0);
            this.picBox_refreshIcon.Name = "picBox_refreshIcon";
            this.picBox_refreshIcon.Size = new System.Drawing.Size(21, 21);
            this.picBox_refreshIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBox_refreshIcon.TabIndex = 20;
            this.picBox_refreshIcon.TabStop = false;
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
            this.panel1.Size = new System.Drawing.Size(561, 1);
            this.panel1.TabIndex = 6;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(88, 7);
            this.searchTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(226, 20);
            this.searchTextBox.TabIndex = 1;
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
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
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_data.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_data.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colFrom,
            this.colLength,
            this.colDialIamge,
            this.colStopIamge,
            this.ColResult});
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
            this.dgv_data.Size = new System.Drawing.Size(561, 251);
            this.dgv_data.TabIndex = 7;
            this.dgv_data.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgv_data_CellFormatting);
            this.dgv_data.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_data_CellMouseEnter);
            this.dgv_data.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_data_CellMouseLeave);
            this.dgv_data.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgv_data_DataBindingComplete);
            this.dgv_data.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dgv_data_RowPrePaint);
            this.dgv_data.MouseEnter += new System.EventHandler(this.dgv_data_MouseEnter);
            // 
            // colTime
            // 
            this.colTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colTime.DataPropertyName = "Date & Time";
            this.colTime.HeaderText = "Time";
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            this.colTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colFrom
            // 
            this.colFrom.DataPropertyName = "From";
            this.colFrom.FillWeight = 29.72565F;
            this.colFrom.HeaderText = "From";
            this.colFrom.Name = "colFrom";
            this.colFrom.ReadOnly = true;
            this.colFrom.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colLength
            // 
            this.colLength.DataPropertyName = "Duration";
            this.colLength.FillWeight = 29.72565F;
            this.colLength.HeaderText = "Duration";
            this.colLength.Name = "colLength";
            this.colLength.ReadOnly = true;
            // 
            // colDialIamge
            // 
            this.colDialIamge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDialIamge.FillWeight = 7F;
            this.colDialIamge.HeaderText = "";
            this.colDialIamge.Image = global::ElleLix.Properties.Resources.vm_play;
            this.colDialIamge.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colDialIamge.Name = "colDialIamge";
            this.colDialIamge.ReadOnly = true;
            this.colDialIamge.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDialIamge.ToolTipText = "Play/Pause";
            this.colDialIamge.Width = 32;
            // 
            // colStopIamge
            // 
            this.colStopIamge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStopIamge.FillWeight = 7F;
            this.colStopIamge.HeaderText = "";
            this.colStopIamge.Image = global::ElleLix.Properties.Resources.vm_stop;
            this.colStopIamge.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.colStopIamge.Name = "colStopIamge";
            this.colStopIamge.ReadOnly = true;
            this.colStopIamge.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colStopIamge.ToolTipText = "Stop";
            this.colStopIamge.Width = 32;
            // 
            // ColResult
            // 
            this.ColResult.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ColResult.DataPropertyName = "Column1";
            this.ColResult.HeaderText = "";
            this.ColResult.Name = "ColResult";
            this.ColResult.ReadOnly = true;
            this.ColResult.Visible = false;
            this.ColResult.Width = 5;
            // 
            // UserControlVoiceMail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.dbTableLayoutPanel1);
            this.Name = "UserControlVoiceMail";
            this.Size = new System.Drawing.Size(561, 285);
            this.Load += new System.EventHandler(this.UserControlVoiceMail_Load);
            this.dbTableLayoutPanel1.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBox_refreshIcon)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_data)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion


        public System.Collections.Generic.Dictionary<string, CSRowData> rowDataHT;
        public frmAlert alert = null;
        public System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.Label searchLabel;
        public System.Windows.Forms.DataGridView dgv_data;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private DBTableLayoutPanel dbTableLayoutPanel1;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLength;
        private System.Windows.Forms.DataGridViewImageColumn colDialIamge;
        private System.Windows.Forms.DataGridViewImageColumn colStopIamge;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColResult;
        public System.Windows.Forms.PictureBox picBox_refreshIcon;
    }
}

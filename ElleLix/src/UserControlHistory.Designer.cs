using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.Properties;

namespace ElleLix
{
    public partial class UserControlHistory
    {

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var DataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewImageColumn1 = new DataGridViewImageColumn();
            dbTableLayoutPanel1 = new DBTableLayoutPanel();
            panel1 = new Panel();
            searchTextBox = new TextBox();
            searchTextBox.TextChanged += new EventHandler(searchTextBox_TextChanged);
            searchLabel = new Label();
            dgv_data = new DataGridView();
            dgv_data.CellFormatting += new DataGridViewCellFormattingEventHandler(dgv_data_CellFormatting);
            dgv_data.CellMouseEnter += new DataGridViewCellEventHandler(dgv_data_CellMouseEnter);
            dgv_data.CellMouseLeave += new DataGridViewCellEventHandler(dgv_data_CellMouseLeave);
            dgv_data.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgv_data_DataBindingComplete);
            dgv_data.RowPrePaint += new DataGridViewRowPrePaintEventHandler(dgv_data_RowPrePaint);
            dgv_data.MouseEnter += new EventHandler(dgv_data_MouseEnter);
            colTime = new DataGridViewTextBoxColumn();
            colExt = new DataGridViewTextBoxColumn();
            colFrom = new DataGridViewTextBoxColumn();
            ColTo = new DataGridViewTextBoxColumn();
            colLength = new DataGridViewTextBoxColumn();
            ColResult = new DataGridViewTextBoxColumn();
            colPlayIamge = new DataGridViewImageColumn();
            colStopIamge = new DataGridViewImageColumn();
            colDialIamge = new DataGridViewImageColumn();
            colDownloadImage = new DataGridViewImageColumn();
            Column1 = new DataGridViewTextBoxColumn();
            dbTableLayoutPanel2 = new DBTableLayoutPanel();
            answeredCallsBtn = new Button();
            missedCallsBtn = new Button();
            allCallsBtn = new Button();
            placedCallsBtn = new Button();
            picBox_refreshIcon = new PictureBox();
            dbTableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            (dgv_data as ISupportInitialize).BeginInit();
            dbTableLayoutPanel2.SuspendLayout();
            (picBox_refreshIcon as ISupportInitialize).BeginInit();
            SuspendLayout();
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewImageColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewImageColumn1.FillWeight = 7f;
            dataGridViewImageColumn1.HeaderText = "";
            dataGridViewImageColumn1.Image = Resources.play;
            dataGridViewImageColumn1.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.Resizable = DataGridViewTriState.True;
            dataGridViewImageColumn1.Width = 32;
            // 
            // dbTableLayoutPanel1
            // 
            dbTableLayoutPanel1.ColumnCount = 1;
            dbTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            dbTableLayoutPanel1.Controls.Add(panel1, 0, 0);
            dbTableLayoutPanel1.Controls.Add(dgv_data, 0, 2);
            dbTableLayoutPanel1.Controls.Add(dbTableLayoutPanel2, 0, 1);
            dbTableLayoutPanel1.Dock = DockStyle.Fill;
            dbTableLayoutPanel1.Location = new Point(0, 0);
            dbTableLayoutPanel1.Name = "dbTableLayoutPanel1";
            dbTableLayoutPanel1.RowCount = 3;
            dbTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 0f));
            dbTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 34f));
            dbTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            dbTableLayoutPanel1.Size = new Size(561, 285);
            dbTableLayoutPanel1.TabIndex = 9;
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(searchTextBox);
            panel1.Controls.Add(searchLabel);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Margin = new Padding(0);
            panel1.Name = "panel1";
            panel1.Size = new Size(561, 1);
            panel1.TabIndex = 6;
            searchTextBox.Location = new Point(88, 7);
            searchTextBox.Margin = new Padding(0);
            searchTextBox.Name = "searchTextBox";
            searchTextBox.Size = new Size(226, 20);
            searchTextBox.TabIndex = 1;
            searchLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            searchLabel.ForeColor = Color.Black;
            searchLabel.Location = new Point(11, 10);
            searchLabel.Margin = new Padding(0);
            searchLabel.Name = "searchLabel";
            searchLabel.Size = new Size(61, 13);
            searchLabel.TabIndex = 0;
            searchLabel.Text = "Search:";
            // 
            // dgv_data
            // 
            dgv_data.AllowUserToAddRows = false;
            dgv_data.AllowUserToDeleteRows = false;
            dgv_data.AllowUserToResizeColumns = false;
            dgv_data.AllowUserToResizeRows = false;
            dgv_data.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv_data.BackgroundColor = Color.White;
            dgv_data.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgv_data.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            DataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            DataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            DataGridViewCellStyle1.ForeColor = Color.Black;
            DataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            DataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlDarkDark;
            DataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dgv_data.ColumnHeadersDefaultCellStyle = DataGridViewCellStyle1;
            dgv_data.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv_data.Columns.AddRange(new DataGridViewColumn[] { colTime, colExt, colFrom, ColTo, colLength, ColResult, colPlayIamge, colStopIamge, colDialIamge, colDownloadImage, Column1 });
            dgv_data.Dock = DockStyle.Fill;
            dgv_data.EnableHeadersVisualStyles = false;
            dgv_data.Location = new Point(0, 34);
            dgv_data.Margin = new Padding(0);
            dgv_data.MultiSelect = false;
            dgv_data.Name = "dgv_data";
            dgv_data.ReadOnly = true;
            dgv_data.RowHeadersVisible = false;
            dgv_data.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv_data.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_data.Size = new Size(561, 251);
            dgv_data.TabIndex = 7;
            // 
            // colTime
            // 
            colTime.DataPropertyName = "Time";
            colTime.FillWeight = 29.46914f;
            colTime.HeaderText = "Time";
            colTime.Name = "colTime";
            colTime.ReadOnly = true;
            colTime.Resizable = DataGridViewTriState.False;
            // 
            // colExt
            // 
            colExt.DataPropertyName = "Ext";
            colExt.FillWeight = 25.46914f;
            colExt.HeaderText = "Ext";
            colExt.Name = "colExt";
            colExt.ReadOnly = true;
            colExt.Resizable = DataGridViewTriState.False;
            // 
            // colFrom
            // 
            colFrom.DataPropertyName = "From";
            colFrom.FillWeight = 25.46914f;
            colFrom.HeaderText = "From";
            colFrom.Name = "colFrom";
            colFrom.ReadOnly = true;
            colFrom.Resizable = DataGridViewTriState.False;
            // 
            // ColTo
            // 
            ColTo.DataPropertyName = "To";
            ColTo.FillWeight = 25.46914f;
            ColTo.HeaderText = "To";
            ColTo.Name = "ColTo";
            ColTo.ReadOnly = true;
            ColTo.Resizable = DataGridViewTriState.False;
            // 
            // colLength
            // 
            colLength.DataPropertyName = "Length";
            colLength.FillWeight = 25.46914f;
            colLength.HeaderText = "Length";
            colLength.Name = "colLength";
            colLength.ReadOnly = true;
            // 
            // ColResult
            // 
            ColResult.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ColResult.DataPropertyName = "Result";
            ColResult.HeaderText = "Result";
            ColResult.Name = "ColResult";
            ColResult.ReadOnly = true;
            ColResult.Width = 120;
            // 
            // colPlayIamge
            // 
            colPlayIamge.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colPlayIamge.FillWeight = 7f;
            colPlayIamge.HeaderText = "";
            colPlayIamge.ImageLayout = DataGridViewImageCellLayout.Zoom;
            colPlayIamge.Name = "colPlayIamge";
            colPlayIamge.ReadOnly = true;
            colPlayIamge.ToolTipText = "Play/Pause";
            colPlayIamge.Width = 32;
            // 
            // colStopIamge
            // 
            colStopIamge.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colStopIamge.FillWeight = 7f;
            colStopIamge.HeaderText = "";
            colStopIamge.ImageLayout = DataGridViewImageCellLayout.Zoom;
            colStopIamge.Name = "colStopIamge";
            colStopIamge.ReadOnly = true;
            colStopIamge.ToolTipText = "stop";
            colStopIamge.Width = 32;
            // 
            // colDialIamge
            // 
            colDialIamge.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colDialIamge.FillWeight = 7f;
            colDialIamge.HeaderText = "";
            colDialIamge.Image = Resources.play;
            colDialIamge.ImageLayout = DataGridViewImageCellLayout.Zoom;
            colDialIamge.Name = "colDialIamge";
            colDialIamge.ReadOnly = true;
            colDialIamge.Resizable = DataGridViewTriState.True;
            colDialIamge.ToolTipText = "Dial";
            colDialIamge.Width = 32;
            // 
            // colDownloadImage
            // 
            colDownloadImage.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colDownloadImage.FillWeight = 7f;
            colDownloadImage.HeaderText = "";
            colDownloadImage.ImageLayout = DataGridViewImageCellLayout.Zoom;
            colDownloadImage.Name = "colDownloadImage";
            colDownloadImage.ReadOnly = true;
            colDownloadImage.ToolTipText = "Download";
            colDownloadImage.Width = 32;
            // 
            // Column1
            // 
            Column1.DataPropertyName = "Column1";
            Column1.HeaderText = "";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.Visible = false;
            // 
            // dbTableLayoutPanel2
            // 
            dbTableLayoutPanel2.BackColor = SystemColors.Window;
            dbTableLayoutPanel2.ColumnCount = 6;
            dbTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            dbTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            dbTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            dbTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100f));
            dbTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            dbTableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 31f));
            dbTableLayoutPanel2.Controls.Add(answeredCallsBtn, 2, 0);
            dbTableLayoutPanel2.Controls.Add(missedCallsBtn, 1, 0);
            dbTableLayoutPanel2.Controls.Add(allCallsBtn, 0, 0);
            dbTableLayoutPanel2.Controls.Add(placedCallsBtn, 3, 0);
            dbTableLayoutPanel2.Controls.Add(picBox_refreshIcon, 5, 0);
            dbTableLayoutPanel2.Dock = DockStyle.Fill;
            dbTableLayoutPanel2.Location = new Point(0, 1);
            dbTableLayoutPanel2.Margin = new Padding(0, 1, 0, 0);
            dbTableLayoutPanel2.Name = "dbTableLayoutPanel2";
            dbTableLayoutPanel2.RowCount = 1;
            dbTableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            dbTableLayoutPanel2.Size = new Size(561, 33);
            dbTableLayoutPanel2.TabIndex = 8;
            // 
            // answeredCallsBtn
            // 
            answeredCallsBtn.Anchor = AnchorStyles.Left;
            answeredCallsBtn.ForeColor = SystemColors.MenuText;
            answeredCallsBtn.Location = new Point(200, 2);
            answeredCallsBtn.Margin = new Padding(0, 0, 0, 1);
            answeredCallsBtn.Name = "answeredCallsBtn";
            answeredCallsBtn.Size = new Size(100, 27);
            answeredCallsBtn.TabIndex = 2;
            answeredCallsBtn.Text = "Answered Calls";
            answeredCallsBtn.UseVisualStyleBackColor = true;
            // 
            // missedCallsBtn
            // 
            missedCallsBtn.Anchor = AnchorStyles.Left;
            missedCallsBtn.ForeColor = SystemColors.MenuText;
            missedCallsBtn.Location = new Point(100, 2);
            missedCallsBtn.Margin = new Padding(0, 0, 0, 1);
            missedCallsBtn.Name = "missedCallsBtn";
            missedCallsBtn.Size = new Size(100, 27);
            missedCallsBtn.TabIndex = 1;
            missedCallsBtn.Text = "Missed Calls";
            missedCallsBtn.UseVisualStyleBackColor = true;
            // 
            // allCallsBtn
            // 
            allCallsBtn.Anchor = AnchorStyles.Left;
            allCallsBtn.ForeColor = SystemColors.MenuText;
            allCallsBtn.Location = new Point(0, 2);
            allCallsBtn.Margin = new Padding(0, 0, 0, 1);
            allCallsBtn.Name = "allCallsBtn";
            allCallsBtn.Size = new Size(100, 27);
            allCallsBtn.TabIndex = 0;
            allCallsBtn.Text = "All Calls";
            allCallsBtn.UseVisualStyleBackColor = true;
            // 
            // placedCallsBtn
            // 
            placedCallsBtn.Anchor = AnchorStyles.Left;
            placedCallsBtn.ForeColor = SystemColors.MenuText;
            placedCallsBtn.Location = new Point(300, 2);
            placedCallsBtn.Margin = new Padding(0, 0, 0, 1);
            placedCallsBtn.Name = "placedCallsBtn";
            placedCallsBtn.Size = new Size(100, 27);
            placedCallsBtn.TabIndex = 3;
            placedCallsBtn.Text = "Placed Calls";
            placedCallsBtn.UseVisualStyleBackColor = true;
            // 
            // picBox_refreshIcon
            // 
            picBox_refreshIcon.Anchor = AnchorStyles.Right;
            picBox_refreshIcon.BackgroundImage = Resources.refresh_icon;
            picBox_refreshIcon.BackgroundImageLayout = ImageLayout.Zoom;
            picBox_refreshIcon.Cursor = Cursors.Hand;
            picBox_refreshIcon.Image = Resources.refresh_icon;
            picBox_refreshIcon.ImageLocation = "";
            picBox_refreshIcon.Location = new Point(540, 6);
            picBox_refreshIcon.Margin = new Padding(0);
            picBox_refreshIcon.Name = "picBox_refreshIcon";
            picBox_refreshIcon.Size = new Size(21, 21);
            picBox_refreshIcon.SizeMode = PictureBoxSizeMode.Zoom;
            picBox_refreshIcon.TabIndex = 20;
            picBox_refreshIcon.TabStop = false;
            // 
            // UserControlHistory
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(dbTableLayoutPanel1);
            Name = "UserControlHistory";
            Size = new Size(561, 285);
            Load += new EventHandler(UserControlHistory_Load);
            dbTableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            (dgv_data as ISupportInitialize).EndInit();
            dbTableLayoutPanel2.ResumeLayout(false);
            (picBox_refreshIcon as ISupportInitialize).EndInit();
            ResumeLayout(false);

        }

        #endregion

        private DBTableLayoutPanel dbTableLayoutPanel1;
        public DataGridView dgv_data;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DBTableLayoutPanel dbTableLayoutPanel2;
        public Button placedCallsBtn;
        public Button answeredCallsBtn;
        public Button missedCallsBtn;
        public Button allCallsBtn;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colExt;
        private DataGridViewTextBoxColumn colFrom;
        private DataGridViewTextBoxColumn ColTo;
        private DataGridViewTextBoxColumn colLength;
        private DataGridViewTextBoxColumn ColResult;
        private DataGridViewImageColumn colPlayIamge;
        private DataGridViewImageColumn colStopIamge;
        private DataGridViewImageColumn colDialIamge;
        private DataGridViewImageColumn colDownloadImage;
        private DataGridViewTextBoxColumn Column1;
        private Panel panel1;
        public TextBox searchTextBox;
        private Label searchLabel;
        public PictureBox picBox_refreshIcon;
    }
}

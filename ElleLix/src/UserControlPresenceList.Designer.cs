namespace ElleLix
{
    partial class UserControlPresenceList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlPresenceList));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.imageRenderer1 = new BrightIdeasSoftware.ImageRenderer();
            this.colSfbStatus = new BrightIdeasSoftware.OLVColumn();
            this.imageRenderer2 = new BrightIdeasSoftware.ImageRenderer();
            this.highlightTextRenderer1 = new BrightIdeasSoftware.HighlightTextRenderer();
            this.colVisible = new BrightIdeasSoftware.OLVColumn();
            this.colTeamsStatus = new BrightIdeasSoftware.OLVColumn();
            this.imageRenderer_TeamsStatus = new BrightIdeasSoftware.ImageRenderer();
            this.colCalendarDetail = new BrightIdeasSoftware.OLVColumn();
            this.dbTableLayoutPanel1 = new ElleLix.DBTableLayoutPanel();
            this.dlv_data = new BrightIdeasSoftware.DataListView();
            this.colStatus = new BrightIdeasSoftware.OLVColumn();
            this.colCalendar = new BrightIdeasSoftware.OLVColumn();
            this.colNumber = new BrightIdeasSoftware.OLVColumn();
            this.colName = new BrightIdeasSoftware.OLVColumn();
            this.coldialimage = new BrightIdeasSoftware.OLVColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbl_ApplyRange = new System.Windows.Forms.Label();
            this.btn_ApplyRange = new System.Windows.Forms.Button();
            this.cBox_End = new System.Windows.Forms.ComboBox();
            this.cBox_Start = new System.Windows.Forms.ComboBox();
            this.lbl_Ext_Range = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cmb_View = new System.Windows.Forms.ComboBox();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.dbTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dlv_data)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "S_Busy - Copy");
            this.imageList1.Images.SetKeyName(1, "S_Busy");
            this.imageList1.Images.SetKeyName(2, "S_Hold");
            this.imageList1.Images.SetKeyName(3, "S_Idle");
            this.imageList1.Images.SetKeyName(4, "S_Ringing");
            this.imageList1.Images.SetKeyName(5, "S_Unavailable - Copy");
            this.imageList1.Images.SetKeyName(6, "S_Unavailable");
            this.imageList1.Images.SetKeyName(7, "S_Call.png");
            this.imageList1.Images.SetKeyName(8, "play");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "play.png");
            this.imageList2.Images.SetKeyName(1, "S_Busy - Copy.png");
            this.imageList2.Images.SetKeyName(2, "S_Busy.png");
            this.imageList2.Images.SetKeyName(3, "S_Call.png");
            this.imageList2.Images.SetKeyName(4, "S_Hold.png");
            this.imageList2.Images.SetKeyName(5, "S_Idle.png");
            this.imageList2.Images.SetKeyName(6, "S_Ringing.png");
            this.imageList2.Images.SetKeyName(7, "S_Unavailable - Copy.png");
            this.imageList2.Images.SetKeyName(8, "S_Unavailable.png");
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.FillWeight = 5F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::ElleLix.Properties.Resources.S_Unavailable;
            this.dataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn1.Width = 12;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = global::ElleLix.Properties.Resources.play;
            this.dataGridViewImageColumn2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.ToolTipText = "Dial";
            this.dataGridViewImageColumn2.Width = 237;
            // 
            // colSfbStatus
            // 
            this.colSfbStatus.AspectName = "sfbStatus";
            this.colSfbStatus.CellVerticalAlignment = System.Drawing.StringAlignment.Center;
            this.colSfbStatus.DisplayIndex = 1;
            this.colSfbStatus.Groupable = false;
            this.colSfbStatus.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.colSfbStatus.HeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.colSfbStatus.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colSfbStatus.IsEditable = false;
            this.colSfbStatus.IsVisible = false;
            this.colSfbStatus.Renderer = this.imageRenderer2;
            this.colSfbStatus.Searchable = false;
            this.colSfbStatus.Sortable = false;
            this.colSfbStatus.Text = "Skype";
            this.colSfbStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colSfbStatus.UseFiltering = false;
            this.colSfbStatus.Width = 50;
            // 
            // highlightTextRenderer1
            // 
            this.highlightTextRenderer1.CanWrap = true;
            this.highlightTextRenderer1.UseGdiTextRendering = false;
            // 
            // colVisible
            // 
            this.colVisible.AspectName = "Visible";
            this.colVisible.DisplayIndex = 4;
            this.colVisible.IsEditable = false;
            this.colVisible.IsVisible = false;
            this.colVisible.Searchable = false;
            this.colVisible.ShowTextInHeader = false;
            this.colVisible.Sortable = false;
            // 
            // colTeamsStatus
            // 
            this.colTeamsStatus.AspectName = "TeamsStatus";
            this.colTeamsStatus.CellVerticalAlignment = System.Drawing.StringAlignment.Center;
            this.colTeamsStatus.DisplayIndex = 1;
            this.colTeamsStatus.Groupable = false;
            this.colTeamsStatus.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.colTeamsStatus.HeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.colTeamsStatus.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colTeamsStatus.IsEditable = false;
            this.colTeamsStatus.IsVisible = false;
            this.colTeamsStatus.Renderer = this.imageRenderer_TeamsStatus;
            this.colTeamsStatus.Searchable = false;
            this.colTeamsStatus.Sortable = false;
            this.colTeamsStatus.Text = "Teams";
            this.colTeamsStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colTeamsStatus.UseFiltering = false;
            // 
            // colCalendarDetail
            // 
            this.colCalendarDetail.AspectName = "o365CalendarDetail";
            this.colCalendarDetail.Groupable = false;
            this.colCalendarDetail.IsEditable = false;
            this.colCalendarDetail.IsVisible = false;
            this.colCalendarDetail.Searchable = false;
            this.colCalendarDetail.Sortable = false;
            this.colCalendarDetail.Text = "CalendarDetail";
            this.colCalendarDetail.UseFiltering = false;
            // 
            // dbTableLayoutPanel1
            // 
            this.dbTableLayoutPanel1.ColumnCount = 1;
            this.dbTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel1.Controls.Add(this.dlv_data, 0, 1);
            this.dbTableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.dbTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.dbTableLayoutPanel1.Name = "dbTableLayoutPanel1";
            this.dbTableLayoutPanel1.RowCount = 2;
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.dbTableLayoutPanel1.Size = new System.Drawing.Size(786, 386);
            this.dbTableLayoutPanel1.TabIndex = 10;
            // 
            // dlv_data
            // 
            this.dlv_data.AllColumns.Add(this.colStatus);
            this.dlv_data.AllColumns.Add(this.colTeamsStatus);
            this.dlv_data.AllColumns.Add(this.colSfbStatus);
            this.dlv_data.AllColumns.Add(this.colCalendar);
            this.dlv_data.AllColumns.Add(this.colNumber);
            this.dlv_data.AllColumns.Add(this.colName);
            this.dlv_data.AllColumns.Add(this.coldialimage);
            this.dlv_data.AllColumns.Add(this.colVisible);
            this.dlv_data.AllColumns.Add(this.colCalendarDetail);
            this.dlv_data.AllowColumnReorder = true;
            this.dlv_data.AllowDrop = true;
            this.dlv_data.CellEditUseWholeCell = false;
            this.dlv_data.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colStatus,
            this.colCalendar,
            this.colNumber,
            this.colName,
            this.coldialimage});
            this.dlv_data.Cursor = System.Windows.Forms.Cursors.Default;
            this.dlv_data.DataSource = null;
            this.dlv_data.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dlv_data.EmptyListMsg = "";
            this.dlv_data.EmptyListMsgFont = new System.Drawing.Font("Comic Sans MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dlv_data.FullRowSelect = true;
            this.dlv_data.GridLines = true;
            this.dlv_data.GroupWithItemCountFormat = "{0} {1}";
            this.dlv_data.GroupWithItemCountSingularFormat = "{0} {1}";
            this.dlv_data.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.dlv_data.HideSelection = false;
            this.dlv_data.Location = new System.Drawing.Point(3, 37);
            this.dlv_data.Name = "dlv_data";
            this.dlv_data.RowHeight = 30;
            this.dbTableLayoutPanel1.SetRowSpan(this.dlv_data, 2);
            this.dlv_data.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.dlv_data.SelectedBackColor = System.Drawing.SystemColors.Highlight;
            this.dlv_data.SelectedForeColor = System.Drawing.SystemColors.HighlightText;
            this.dlv_data.ShowCommandMenuOnRightClick = true;
            this.dlv_data.ShowGroups = false;
            this.dlv_data.ShowImagesOnSubItems = true;
            this.dlv_data.ShowItemToolTips = true;
            this.dlv_data.Size = new System.Drawing.Size(780, 346);
            this.dlv_data.SmallImageList = this.imageList2;
            this.dlv_data.TabIndex = 10;
            this.dlv_data.UseCellFormatEvents = true;
            this.dlv_data.UseCompatibleStateImageBehavior = false;
            this.dlv_data.UseFilterIndicator = true;
            this.dlv_data.UseFiltering = true;
            this.dlv_data.UseHotItem = true;
            this.dlv_data.UseTranslucentHotItem = true;
            this.dlv_data.View = System.Windows.Forms.View.Details;
            this.dlv_data.CellToolTipShowing += new System.EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(this.dlv_data_CellToolTipShowing);
            // 
            // colStatus
            // 
            this.colStatus.AspectName = "Status";
            this.colStatus.CellVerticalAlignment = System.Drawing.StringAlignment.Center;
            this.colStatus.Groupable = false;
            this.colStatus.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.colStatus.HeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.colStatus.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colStatus.IsEditable = false;
            this.colStatus.Renderer = this.imageRenderer1;
            this.colStatus.Searchable = false;
            this.colStatus.Sortable = false;
            this.colStatus.Text = "Phone";
            this.colStatus.UseFiltering = false;
            this.colStatus.Width = 50;
            // 
            // colCalendar
            // 
            this.colCalendar.AspectName = "o365Calendar";
            this.colCalendar.CellVerticalAlignment = System.Drawing.StringAlignment.Center;
            this.colCalendar.Groupable = false;
            this.colCalendar.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.colCalendar.HeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.colCalendar.HeaderTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colCalendar.IsEditable = false;
            this.colCalendar.Renderer = this.imageRenderer2;
            this.colCalendar.Sortable = false;
            this.colCalendar.Tag = "colCalendar";
            this.colCalendar.Text = "Calendar";
            this.colCalendar.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colCalendar.UseFiltering = false;
            this.colCalendar.Width = 70;
            // 
            // colNumber
            // 
            this.colNumber.AspectName = "Number";
            this.colNumber.ButtonPadding = new System.Drawing.Size(10, 10);
            this.colNumber.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colNumber.HeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.colNumber.IsTileViewColumn = true;
            this.colNumber.Renderer = this.highlightTextRenderer1;
            this.colNumber.Text = "Extension";
            this.colNumber.UseInitialLetterForGroup = true;
            this.colNumber.Width = 132;
            this.colNumber.WordWrap = true;
            // 
            // colName
            // 
            this.colName.AspectName = "Name";
            this.colName.ButtonPadding = new System.Drawing.Size(10, 10);
            this.colName.FillsFreeSpace = true;
            this.colName.HeaderFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colName.HeaderForeColor = System.Drawing.SystemColors.WindowText;
            this.colName.IsEditable = false;
            this.colName.IsTileViewColumn = true;
            this.colName.Text = "Name";
            this.colName.Width = 240;
            // 
            // coldialimage
            // 
            this.coldialimage.AspectName = "";
            this.coldialimage.Groupable = false;
            this.coldialimage.IsEditable = false;
            this.coldialimage.Searchable = false;
            this.coldialimage.Sortable = false;
            this.coldialimage.Tag = "coldialimage";
            this.coldialimage.Text = "";
            this.coldialimage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.coldialimage.UseFiltering = false;
            this.coldialimage.Width = 30;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.lbl_ApplyRange);
            this.panel1.Controls.Add(this.btn_ApplyRange);
            this.panel1.Controls.Add(this.cBox_End);
            this.panel1.Controls.Add(this.cBox_Start);
            this.panel1.Controls.Add(this.lbl_Ext_Range);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.cmb_View);
            this.panel1.Controls.Add(this.searchTextBox);
            this.panel1.Controls.Add(this.searchLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(786, 34);
            this.panel1.TabIndex = 9;
            // 
            // lbl_ApplyRange
            // 
            this.lbl_ApplyRange.AutoSize = true;
            this.lbl_ApplyRange.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_ApplyRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ApplyRange.Location = new System.Drawing.Point(462, 11);
            this.lbl_ApplyRange.Name = "lbl_ApplyRange";
            this.lbl_ApplyRange.Size = new System.Drawing.Size(33, 13);
            this.lbl_ApplyRange.TabIndex = 8;
            this.lbl_ApplyRange.Text = "Apply";
            this.lbl_ApplyRange.Click += new System.EventHandler(this.lbl_ApplyRange_Click);
            // 
            // btn_ApplyRange
            // 
            this.btn_ApplyRange.Location = new System.Drawing.Point(543, 7);
            this.btn_ApplyRange.Name = "btn_ApplyRange";
            this.btn_ApplyRange.Size = new System.Drawing.Size(44, 23);
            this.btn_ApplyRange.TabIndex = 5;
            this.btn_ApplyRange.Text = "Apply";
            this.btn_ApplyRange.UseVisualStyleBackColor = true;
            this.btn_ApplyRange.Visible = false;
            this.btn_ApplyRange.Click += new System.EventHandler(this.btn_ApplyRange_Click);
            // 
            // cBox_End
            // 
            this.cBox_End.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBox_End.FormattingEnabled = true;
            this.cBox_End.Location = new System.Drawing.Point(366, 6);
            this.cBox_End.Name = "cBox_End";
            this.cBox_End.Size = new System.Drawing.Size(90, 21);
            this.cBox_End.Sorted = true;
            this.cBox_End.TabIndex = 4;
            // 
            // cBox_Start
            // 
            this.cBox_Start.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBox_Start.FormattingEnabled = true;
            this.cBox_Start.Location = new System.Drawing.Point(270, 6);
            this.cBox_Start.Name = "cBox_Start";
            this.cBox_Start.Size = new System.Drawing.Size(90, 21);
            this.cBox_Start.Sorted = true;
            this.cBox_Start.TabIndex = 3;
            // 
            // lbl_Ext_Range
            // 
            this.lbl_Ext_Range.AutoSize = true;
            this.lbl_Ext_Range.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Ext_Range.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Ext_Range.Location = new System.Drawing.Point(227, 11);
            this.lbl_Ext_Range.Name = "lbl_Ext_Range";
            this.lbl_Ext_Range.Size = new System.Drawing.Size(39, 13);
            this.lbl_Ext_Range.TabIndex = 2;
            this.lbl_Ext_Range.Text = "Group:";
            this.lbl_Ext_Range.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(642, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(33, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "View:";
            // 
            // cmb_View
            // 
            this.cmb_View.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_View.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_View.FormattingEnabled = true;
            this.cmb_View.Items.AddRange(new object[] {
            "List View",
            "Detailed View",
            "Large Icon View",
            "Tile View"});
            this.cmb_View.Location = new System.Drawing.Point(679, 6);
            this.cmb_View.Name = "cmb_View";
            this.cmb_View.Size = new System.Drawing.Size(104, 21);
            this.cmb_View.TabIndex = 7;
            this.cmb_View.SelectedIndexChanged += new System.EventHandler(this.cmb_View_SelectedIndexChanged);
            // 
            // searchTextBox
            // 
            this.searchTextBox.Location = new System.Drawing.Point(64, 7);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(150, 20);
            this.searchTextBox.TabIndex = 1;
            this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.searchLabel.Location = new System.Drawing.Point(16, 11);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(44, 13);
            this.searchLabel.TabIndex = 0;
            this.searchLabel.Text = "Search:";
            this.searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserControlPresenceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dbTableLayoutPanel1);
            this.Name = "UserControlPresenceList";
            this.Size = new System.Drawing.Size(786, 386);
            this.Load += new System.EventHandler(this.UserControlPresenceList_Load);
            this.dbTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dlv_data)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public  System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmb_View;
        private BrightIdeasSoftware.HighlightTextRenderer highlightTextRenderer1;
        public BrightIdeasSoftware.DataListView dlv_data;
        public BrightIdeasSoftware.OLVColumn coldialimage;
        public BrightIdeasSoftware.OLVColumn colNumber;
        public BrightIdeasSoftware.OLVColumn colName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.ImageList imageList2;
        public BrightIdeasSoftware.OLVColumn colStatus;
        private BrightIdeasSoftware.OLVColumn colVisible;
        public BrightIdeasSoftware.ImageRenderer imageRenderer1;
        public BrightIdeasSoftware.OLVColumn colSfbStatus;
        public BrightIdeasSoftware.ImageRenderer imageRenderer2;
        public BrightIdeasSoftware.OLVColumn colCalendar;
        public BrightIdeasSoftware.OLVColumn colCalendarDetail;
        public BrightIdeasSoftware.OLVColumn colTeamsStatus;
        public BrightIdeasSoftware.ImageRenderer imageRenderer_TeamsStatus;
        private DBTableLayoutPanel dbTableLayoutPanel1;
        private System.Windows.Forms.Button btn_ApplyRange;
        private System.Windows.Forms.ComboBox cBox_End;
        private System.Windows.Forms.ComboBox cBox_Start;
        private System.Windows.Forms.Label lbl_Ext_Range;
        private System.Windows.Forms.Label lbl_ApplyRange;
    }
}

using ElleLix.Properties;

namespace ElleLix.CRMPopups {
    partial class frmPopAlertMultiple {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Panel_DGV = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lbl_phonenum = new System.Windows.Forms.Label();
            this.lbl_TitleMsg = new System.Windows.Forms.Label();
            this.lbl_InfoImg = new System.Windows.Forms.Label();
            this.btn_cross = new System.Windows.Forms.Button();
            this.ContactLogo = new System.Windows.Forms.DataGridViewImageColumn();
            this.FullName = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Select = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Panel_DGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel_DGV
            // 
            this.Panel_DGV.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Panel_DGV.Controls.Add(this.dataGridView1);
            this.Panel_DGV.Location = new System.Drawing.Point(7, 78);
            this.Panel_DGV.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_DGV.Name = "Panel_DGV";
            this.Panel_DGV.Padding = new System.Windows.Forms.Padding(1);
            this.Panel_DGV.Size = new System.Drawing.Size(395, 113);
            this.Panel_DGV.TabIndex = 95;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(48, 50, 54);
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.ColumnHeadersVisible = false;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ContactLogo,
            this.FullName,
            this.Select});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dataGridView1.Location = new System.Drawing.Point(1, 1);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(48, 50, 54);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(48, 50, 54);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(48, 50, 54);
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(48, 50, 54);
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowCellErrors = false;
            this.dataGridView1.ShowEditingIcon = false;
            this.dataGridView1.Size = new System.Drawing.Size(393, 111);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // lbl_phonenum
            // 
            this.lbl_phonenum.BackColor = System.Drawing.Color.Transparent;
            this.lbl_phonenum.Font = new System.Drawing.Font("Arial", 14.25F);
            this.lbl_phonenum.Location = new System.Drawing.Point(218, 33);
            this.lbl_phonenum.Name = "lbl_phonenum";
            this.lbl_phonenum.Size = new System.Drawing.Size(194, 27);
            this.lbl_phonenum.TabIndex = 2;
            this.lbl_phonenum.Text = "0044888888888888";
            this.lbl_phonenum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_TitleMsg
            // 
            this.lbl_TitleMsg.AutoSize = true;
            this.lbl_TitleMsg.BackColor = System.Drawing.Color.Transparent;
            this.lbl_TitleMsg.Font = new System.Drawing.Font("Arial", 14F);
            this.lbl_TitleMsg.Location = new System.Drawing.Point(57, 35);
            this.lbl_TitleMsg.Name = "lbl_TitleMsg";
            this.lbl_TitleMsg.Size = new System.Drawing.Size(170, 22);
            this.lbl_TitleMsg.TabIndex = 1;
            this.lbl_TitleMsg.Text = "Incoming call from ";
            // 
            // lbl_InfoImg
            // 
            this.lbl_InfoImg.BackColor = System.Drawing.Color.Transparent;
            this.lbl_InfoImg.Font = new System.Drawing.Font("Arial", 14F);
            this.lbl_InfoImg.Image = global::ElleLix.Properties.Resources.info_001;
            this.lbl_InfoImg.Location = new System.Drawing.Point(8, 26);
            this.lbl_InfoImg.Name = "lbl_InfoImg";
            this.lbl_InfoImg.Size = new System.Drawing.Size(45, 40);
            this.lbl_InfoImg.TabIndex = 0;
            // 
            // btn_cross
            // 
            this.btn_cross.BackColor = System.Drawing.Color.FromArgb(48, 50, 54);
            this.btn_cross.BackgroundImage = global::ElleLix.Properties.Resources.cross_icon;
            this.btn_cross.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btn_cross.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cross.FlatAppearance.BorderSize = 0;
            this.btn_cross.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_cross.ForeColor = System.Drawing.Color.White;
            this.btn_cross.Location = new System.Drawing.Point(389, 9);
            this.btn_cross.Margin = new System.Windows.Forms.Padding(0);
            this.btn_cross.Name = "btn_cross";
            this.btn_cross.Size = new System.Drawing.Size(12, 12);
            this.btn_cross.TabIndex = 3;
            this.btn_cross.Text = " ";
            this.btn_cross.UseVisualStyleBackColor = false;
            this.btn_cross.Click += new System.EventHandler(this.btn_cross_Click);
            // 
            // ContactLogo
            // 
            this.ContactLogo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ContactLogo.HeaderText = "ContactLogo";
            this.ContactLogo.Name = "ContactLogo";
            this.ContactLogo.ReadOnly = true;
            this.ContactLogo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ContactLogo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ContactLogo.Width = 20;
            // 
            // FullName
            // 
            this.FullName.ActiveLinkColor = System.Drawing.Color.White;
            this.FullName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FullName.HeaderText = "Full Name";
            this.FullName.LinkColor = System.Drawing.Color.White;
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            this.FullName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.FullName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.FullName.VisitedLinkColor = System.Drawing.Color.White;
            // 
            // Select
            // 
            this.Select.ActiveLinkColor = System.Drawing.Color.White;
            this.Select.HeaderText = "Call Activity";
            this.Select.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.Select.LinkColor = System.Drawing.Color.White;
            this.Select.Name = "Select";
            this.Select.ReadOnly = true;
            this.Select.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Select.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Select.Text = "";
            this.Select.TrackVisitedState = false;
            this.Select.VisitedLinkColor = System.Drawing.Color.White;
            this.Select.Width = 80;
            // 
            // frmPopAlertMultiple
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(48, 50, 54);
            this.ClientSize = new System.Drawing.Size(410, 200);
            this.Controls.Add(this.lbl_InfoImg);
            this.Controls.Add(this.btn_cross);
            this.Controls.Add(this.lbl_phonenum);
            this.Controls.Add(this.lbl_TitleMsg);
            this.Controls.Add(this.Panel_DGV);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPopAlertMultiple";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmPopAlert";
            this.Load += new System.EventHandler(this.frmPopAlert_Load);
            this.Panel_DGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel Panel_DGV;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lbl_phonenum;
        private System.Windows.Forms.Label lbl_TitleMsg;
        private System.Windows.Forms.Button btn_cross;
        private System.Windows.Forms.Label lbl_InfoImg;
        private System.Windows.Forms.DataGridViewImageColumn ContactLogo;
        private System.Windows.Forms.DataGridViewLinkColumn FullName;
        private System.Windows.Forms.DataGridViewLinkColumn Select;
    }
}

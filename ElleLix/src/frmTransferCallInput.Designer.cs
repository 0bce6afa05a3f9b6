namespace ElleLix
{
    partial class frmTransferCallInput
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pn_Main;
        private DBTableLayoutPanel tlp_Main;
        public UserControlTransferDirectory userControlTransferDirectory1;
        private System.Windows.Forms.Panel pn_PresenceCall;
        private System.Windows.Forms.ComboBox cmb_NumberType;
        public System.Windows.Forms.TextBox tb_Number;
        public System.Windows.Forms.Button btn_Transfer;
        public System.Windows.Forms.PictureBox pb_presence;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cmb_AC_NumberType;
        public System.Windows.Forms.TextBox tb_AC_Number;
        public System.Windows.Forms.Button btn_AC_Transfer;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Button btn_AC_Call;
        private System.Windows.Forms.Panel panel2;
        public System.Windows.Forms.Button btn_Conference_Call;
        private System.Windows.Forms.ComboBox cmb_Conference_NumberType;
        public System.Windows.Forms.TextBox tb_ConfNumber;
        public System.Windows.Forms.Button btn_Conference;
        private System.Windows.Forms.Label lbl_Conf_Num;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransferCallInput));
            this.pn_Main = new System.Windows.Forms.Panel();
            this.tlp_Main = new ElleLix.DBTableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btn_Conference_Call = new System.Windows.Forms.Button();
            this.cmb_Conference_NumberType = new System.Windows.Forms.ComboBox();
            this.tb_ConfNumber = new System.Windows.Forms.TextBox();
            this.btn_Conference = new System.Windows.Forms.Button();
            this.lbl_Conf_Num = new System.Windows.Forms.Label();
            this.pn_PresenceCall = new System.Windows.Forms.Panel();
            this.cmb_NumberType = new System.Windows.Forms.ComboBox();
            this.tb_Number = new System.Windows.Forms.TextBox();
            this.btn_Transfer = new System.Windows.Forms.Button();
            this.pb_presence = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.userControlTransferDirectory1 = new ElleLix.UserControlTransferDirectory();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_AC_Call = new System.Windows.Forms.Button();
            this.cmb_AC_NumberType = new System.Windows.Forms.ComboBox();
            this.tb_AC_Number = new System.Windows.Forms.TextBox();
            this.btn_AC_Transfer = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pn_Main.SuspendLayout();
            this.tlp_Main.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pn_PresenceCall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_presence)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pn_Main
            // 
            this.pn_Main.BackgroundImage = global::ElleLix.Properties.Resources.pop_screen3;
            this.pn_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pn_Main.Controls.Add(this.tlp_Main);
            this.pn_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_Main.Location = new System.Drawing.Point(0, 0);
            this.pn_Main.Margin = new System.Windows.Forms.Padding(0);
            this.pn_Main.Name = "pn_Main";
            this.pn_Main.Size = new System.Drawing.Size(476, 438);
            this.pn_Main.TabIndex = 0;
            // 
            // tlp_Main
            // 
            this.tlp_Main.ColumnCount = 1;
            this.tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Main.Controls.Add(this.panel2, 0, 2);
            this.tlp_Main.Controls.Add(this.pn_PresenceCall, 0, 1);
            this.tlp_Main.Controls.Add(this.userControlTransferDirectory1, 0, 3);
            this.tlp_Main.Controls.Add(this.panel1, 0, 0);
            this.tlp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_Main.ForeColor = System.Drawing.Color.Black;
            this.tlp_Main.Location = new System.Drawing.Point(0, 0);
            this.tlp_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Main.Name = "tlp_Main";
            this.tlp_Main.RowCount = 4;
            this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlp_Main.Size = new System.Drawing.Size(476, 438);
            this.tlp_Main.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btn_Conference_Call);
            this.panel2.Controls.Add(this.cmb_Conference_NumberType);
            this.panel2.Controls.Add(this.tb_ConfNumber);
            this.panel2.Controls.Add(this.btn_Conference);
            this.panel2.Controls.Add(this.lbl_Conf_Num);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 62);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(476, 31);
            this.panel2.TabIndex = 3;
            // 
            // btn_Conference_Call
            // 
            this.btn_Conference_Call.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btn_Conference_Call.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Conference_Call.Location = new System.Drawing.Point(200, 8);
            this.btn_Conference_Call.Name = "btn_Conference_Call";
            this.btn_Conference_Call.Size = new System.Drawing.Size(60, 23);
            this.btn_Conference_Call.TabIndex = 9;
            this.btn_Conference_Call.Text = "Call";
            this.btn_Conference_Call.UseVisualStyleBackColor = true;
            // 
            // cmb_Conference_NumberType
            // 
            this.cmb_Conference_NumberType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_Conference_NumberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Conference_NumberType.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmb_Conference_NumberType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmb_Conference_NumberType.FormattingEnabled = true;
            this.cmb_Conference_NumberType.ItemHeight = 14;
            this.cmb_Conference_NumberType.Items.AddRange(new object[] {
            "All",
            "Extension",
            "Directory"});
            this.cmb_Conference_NumberType.Location = new System.Drawing.Point(353, 9);
            this.cmb_Conference_NumberType.Name = "cmb_Conference_NumberType";
            this.cmb_Conference_NumberType.Size = new System.Drawing.Size(88, 22);
            this.cmb_Conference_NumberType.TabIndex = 8;
            this.cmb_Conference_NumberType.SelectedIndexChanged += new System.EventHandler(this.cmb_NumberType_SelectedIndexChanged);
            // 
            // tb_ConfNumber
            // 
            this.tb_ConfNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_ConfNumber.Location = new System.Drawing.Point(82, 11);
            this.tb_ConfNumber.Name = "tb_ConfNumber";
            this.tb_ConfNumber.Size = new System.Drawing.Size(101, 20);
            this.tb_ConfNumber.TabIndex = 5;
            this.tb_ConfNumber.TextChanged += new System.EventHandler(this.tb_Number_TextChanged);
            // 
            // btn_Conference
            // 
            this.btn_Conference.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btn_Conference.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Conference.Location = new System.Drawing.Point(266, 8);
            this.btn_Conference.Name = "btn_Conference";
            this.btn_Conference.Size = new System.Drawing.Size(81, 23);
            this.btn_Conference.TabIndex = 7;
            this.btn_Conference.Text = "Conference";
            this.btn_Conference.UseVisualStyleBackColor = true;
            // 
            // lbl_Conf_Num
            // 
            this.lbl_Conf_Num.AutoSize = true;
            this.lbl_Conf_Num.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Conf_Num.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lbl_Conf_Num.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_Conf_Num.Location = new System.Drawing.Point(22, 14);
            this.lbl_Conf_Num.Name = "lbl_Conf_Num";
            this.lbl_Conf_Num.Size = new System.Drawing.Size(50, 13);
            this.lbl_Conf_Num.TabIndex = 6;
            this.lbl_Conf_Num.Text = "Number :";
            // 
            // pn_PresenceCall
            // 
            this.pn_PresenceCall.Controls.Add(this.cmb_NumberType);
            this.pn_PresenceCall.Controls.Add(this.tb_Number);
            this.pn_PresenceCall.Controls.Add(this.btn_Transfer);
            this.pn_PresenceCall.Controls.Add(this.pb_presence);
            this.pn_PresenceCall.Controls.Add(this.label2);
            this.pn_PresenceCall.Location = new System.Drawing.Point(0, 31);
            this.pn_PresenceCall.Margin = new System.Windows.Forms.Padding(0);
            this.pn_PresenceCall.Name = "pn_PresenceCall";
            this.pn_PresenceCall.Size = new System.Drawing.Size(476, 31);
            this.pn_PresenceCall.TabIndex = 0;
            // 
            // cmb_NumberType
            // 
            this.cmb_NumberType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_NumberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_NumberType.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmb_NumberType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmb_NumberType.FormattingEnabled = true;
            this.cmb_NumberType.ItemHeight = 14;
            this.cmb_NumberType.Items.AddRange(new object[] {
            "All",
            "Extension",
            "Directory"});
            this.cmb_NumberType.Location = new System.Drawing.Point(337, 9);
            this.cmb_NumberType.Name = "cmb_NumberType";
            this.cmb_NumberType.Size = new System.Drawing.Size(104, 22);
            this.cmb_NumberType.TabIndex = 4;
            this.cmb_NumberType.SelectedIndexChanged += new System.EventHandler(this.cmb_NumberType_SelectedIndexChanged);
            // 
            // tb_Number
            // 
            this.tb_Number.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_Number.Location = new System.Drawing.Point(82, 11);
            this.tb_Number.Name = "tb_Number";
            this.tb_Number.Size = new System.Drawing.Size(140, 20);
            this.tb_Number.TabIndex = 0;
            this.tb_Number.TextChanged += new System.EventHandler(this.tb_Number_TextChanged);
            // 
            // btn_Transfer
            // 
            this.btn_Transfer.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btn_Transfer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Transfer.Location = new System.Drawing.Point(238, 9);
            this.btn_Transfer.Name = "btn_Transfer";
            this.btn_Transfer.Size = new System.Drawing.Size(75, 23);
            this.btn_Transfer.TabIndex = 3;
            this.btn_Transfer.Text = "Transfer";
            this.btn_Transfer.UseVisualStyleBackColor = true;
            // 
            // pb_presence
            // 
            this.pb_presence.Location = new System.Drawing.Point(238, 11);
            this.pb_presence.Name = "pb_presence";
            this.pb_presence.Size = new System.Drawing.Size(22, 20);
            this.pb_presence.TabIndex = 3;
            this.pb_presence.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(22, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Number :";
            // 
            // userControlTransferDirectory1
            // 
            this.userControlTransferDirectory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlTransferDirectory1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.userControlTransferDirectory1.Location = new System.Drawing.Point(3, 96);
            this.userControlTransferDirectory1.Name = "userControlTransferDirectory1";
            this.userControlTransferDirectory1.Size = new System.Drawing.Size(470, 339);
            this.userControlTransferDirectory1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_AC_Call);
            this.panel1.Controls.Add(this.cmb_AC_NumberType);
            this.panel1.Controls.Add(this.tb_AC_Number);
            this.panel1.Controls.Add(this.btn_AC_Transfer);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(476, 31);
            this.panel1.TabIndex = 2;
            // 
            // btn_AC_Call
            // 
            this.btn_AC_Call.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btn_AC_Call.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_AC_Call.Location = new System.Drawing.Point(200, 8);
            this.btn_AC_Call.Name = "btn_AC_Call";
            this.btn_AC_Call.Size = new System.Drawing.Size(60, 23);
            this.btn_AC_Call.TabIndex = 9;
            this.btn_AC_Call.Text = "Call";
            this.btn_AC_Call.UseVisualStyleBackColor = true;
            // 
            // cmb_AC_NumberType
            // 
            this.cmb_AC_NumberType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb_AC_NumberType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_AC_NumberType.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cmb_AC_NumberType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmb_AC_NumberType.FormattingEnabled = true;
            this.cmb_AC_NumberType.ItemHeight = 14;
            this.cmb_AC_NumberType.Items.AddRange(new object[] {
            "All",
            "Extension",
            "Directory"});
            this.cmb_AC_NumberType.Location = new System.Drawing.Point(353, 9);
            this.cmb_AC_NumberType.Name = "cmb_AC_NumberType";
            this.cmb_AC_NumberType.Size = new System.Drawing.Size(88, 22);
            this.cmb_AC_NumberType.TabIndex = 8;
            this.cmb_AC_NumberType.SelectedIndexChanged += new System.EventHandler(this.cmb_NumberType_SelectedIndexChanged);
            // 
            // tb_AC_Number
            // 
            this.tb_AC_Number.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tb_AC_Number.Location = new System.Drawing.Point(82, 11);
            this.tb_AC_Number.Name = "tb_AC_Number";
            this.tb_AC_Number.Size = new System.Drawing.Size(101, 20);
            this.tb_AC_Number.TabIndex = 5;
            this.tb_AC_Number.TextChanged += new System.EventHandler(this.tb_Number_TextChanged);
            // 
            // btn_AC_Transfer
            // 
            this.btn_AC_Transfer.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btn_AC_Transfer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_AC_Transfer.Location = new System.Drawing.Point(276, 8);
            this.btn_AC_Transfer.Name = "btn_AC_Transfer";
            this.btn_AC_Transfer.Size = new System.Drawing.Size(60, 23);
            this.btn_AC_Transfer.TabIndex = 7;
            this.btn_AC_Transfer.Text = "Transfer";
            this.btn_AC_Transfer.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(22, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Number :";
            // 
            // frmTransferCallInput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(476, 438);
            this.Controls.Add(this.pn_Main);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmTransferCallInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Transfer Call";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmTransferCallInput_Load);
            this.pn_Main.ResumeLayout(false);
            this.tlp_Main.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pn_PresenceCall.ResumeLayout(false);
            this.pn_PresenceCall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_presence)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace ElleLix.CRMPopups
{
    partial class frmCreateNewContact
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateNewContact));
            this.btn_Create = new System.Windows.Forms.Button();
            this.lbl_firstName = new System.Windows.Forms.Label();
            this.lbl_lastName = new System.Windows.Forms.Label();
            this.tb_firstName = new System.Windows.Forms.TextBox();
            this.tb_lastName = new System.Windows.Forms.TextBox();
            this.tb_Phone = new System.Windows.Forms.TextBox();
            this.lbl_Phone = new System.Windows.Forms.Label();
            this.btn_Close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Create
            // 
            this.btn_Create.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Create.Font = new System.Drawing.Font("Arial Narrow", 12F);
            this.btn_Create.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btn_Create.Location = new System.Drawing.Point(303, 157);
            this.btn_Create.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Create.Name = "btn_Create";
            this.btn_Create.Size = new System.Drawing.Size(90, 28);
            this.btn_Create.TabIndex = 3;
            this.btn_Create.Text = "Create";
            this.btn_Create.UseVisualStyleBackColor = true;
            this.btn_Create.Click += new System.EventHandler(this.btn_Create_Click);
            // 
            // lbl_firstName
            // 
            this.lbl_firstName.AutoSize = true;
            this.lbl_firstName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_firstName.Font = new System.Drawing.Font("Arial Narrow", 13.5F, System.Drawing.FontStyle.Bold);
            this.lbl_firstName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_firstName.Location = new System.Drawing.Point(49, 59);
            this.lbl_firstName.Name = "lbl_firstName";
            this.lbl_firstName.Size = new System.Drawing.Size(90, 22);
            this.lbl_firstName.TabIndex = 5;
            this.lbl_firstName.Text = "First Name:";
            this.lbl_firstName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_lastName
            // 
            this.lbl_lastName.AutoSize = true;
            this.lbl_lastName.BackColor = System.Drawing.Color.Transparent;
            this.lbl_lastName.Font = new System.Drawing.Font("Arial Narrow", 13F, System.Drawing.FontStyle.Bold);
            this.lbl_lastName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_lastName.Location = new System.Drawing.Point(49, 92);
            this.lbl_lastName.Name = "lbl_lastName";
            this.lbl_lastName.Size = new System.Drawing.Size(88, 22);
            this.lbl_lastName.TabIndex = 6;
            this.lbl_lastName.Text = "Last Name:";
            // 
            // tb_firstName
            // 
            this.tb_firstName.Font = new System.Drawing.Font("Arial Narrow", 12F);
            this.tb_firstName.Location = new System.Drawing.Point(143, 58);
            this.tb_firstName.Name = "tb_firstName";
            this.tb_firstName.Size = new System.Drawing.Size(250, 26);
            this.tb_firstName.TabIndex = 0;
            // 
            // tb_lastName
            // 
            this.tb_lastName.Font = new System.Drawing.Font("Arial Narrow", 12F);
            this.tb_lastName.Location = new System.Drawing.Point(143, 90);
            this.tb_lastName.Name = "tb_lastName";
            this.tb_lastName.Size = new System.Drawing.Size(250, 26);
            this.tb_lastName.TabIndex = 1;
            // 
            // tb_Phone
            // 
            this.tb_Phone.Font = new System.Drawing.Font("Arial Narrow", 12F);
            this.tb_Phone.Location = new System.Drawing.Point(143, 122);
            this.tb_Phone.Name = "tb_Phone";
            this.tb_Phone.Size = new System.Drawing.Size(250, 26);
            this.tb_Phone.TabIndex = 2;
            // 
            // lbl_Phone
            // 
            this.lbl_Phone.AutoSize = true;
            this.lbl_Phone.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Phone.Font = new System.Drawing.Font("Arial Narrow", 13F, System.Drawing.FontStyle.Bold);
            this.lbl_Phone.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_Phone.Location = new System.Drawing.Point(49, 124);
            this.lbl_Phone.Name = "lbl_Phone";
            this.lbl_Phone.Size = new System.Drawing.Size(60, 22);
            this.lbl_Phone.TabIndex = 7;
            this.lbl_Phone.Text = "Phone:";
            // 
            // btn_Close
            // 
            this.btn_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Close.Font = new System.Drawing.Font("Arial Narrow", 12F);
            this.btn_Close.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btn_Close.Location = new System.Drawing.Point(210, 157);
            this.btn_Close.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(90, 28);
            this.btn_Close.TabIndex = 4;
            this.btn_Close.Text = "Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // frmCreateNewContact
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::ElleLix.Properties.Resources.pop_screen2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(451, 194);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.tb_Phone);
            this.Controls.Add(this.lbl_Phone);
            this.Controls.Add(this.tb_lastName);
            this.Controls.Add(this.tb_firstName);
            this.Controls.Add(this.btn_Create);
            this.Controls.Add(this.lbl_firstName);
            this.Controls.Add(this.lbl_lastName);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCreateNewContact";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create new contact";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button btn_Create;
        public System.Windows.Forms.Label lbl_firstName;
        public System.Windows.Forms.Label lbl_lastName;
        private System.Windows.Forms.TextBox tb_firstName;
        private System.Windows.Forms.TextBox tb_lastName;
        private System.Windows.Forms.TextBox tb_Phone;
        public System.Windows.Forms.Label lbl_Phone;
        public System.Windows.Forms.Button btn_Close;
    }
}

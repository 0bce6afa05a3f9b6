namespace ElleLix
{
    partial class frmLogin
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_username = new System.Windows.Forms.Label();
            this.tb_username = new System.Windows.Forms.TextBox();
            this.lbl_password = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.lbl_configurl = new System.Windows.Forms.Label();
            this.tb_configurl = new System.Windows.Forms.TextBox();
            this.cb_remember = new System.Windows.Forms.CheckBox();
            this.btn_Login = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_username
            // 
            this.lbl_username.AutoSize = true;
            this.lbl_username.Location = new System.Drawing.Point(20, 20);
            this.lbl_username.Name = "lbl_username";
            this.lbl_username.Size = new System.Drawing.Size(60, 13);
            this.lbl_username.TabIndex = 0;
            this.lbl_username.Text = "User Name";
            // 
            // tb_username
            // 
            this.tb_username.Location = new System.Drawing.Point(23, 38);
            this.tb_username.Name = "tb_username";
            this.tb_username.Size = new System.Drawing.Size(274, 20);
            this.tb_username.TabIndex = 1;
            // 
            // lbl_password
            // 
            this.lbl_password.AutoSize = true;
            this.lbl_password.Location = new System.Drawing.Point(20, 68);
            this.lbl_password.Name = "lbl_password";
            this.lbl_password.Size = new System.Drawing.Size(53, 13);
            this.lbl_password.TabIndex = 2;
            this.lbl_password.Text = "Password";
            // 
            // tb_password
            // 
            this.tb_password.Location = new System.Drawing.Point(23, 86);
            this.tb_password.Name = "tb_password";
            this.tb_password.Size = new System.Drawing.Size(274, 20);
            this.tb_password.TabIndex = 3;
            this.tb_password.UseSystemPasswordChar = true;
            // 
            // lbl_configurl
            // 
            this.lbl_configurl.AutoSize = true;
            this.lbl_configurl.Location = new System.Drawing.Point(20, 116);
            this.lbl_configurl.Name = "lbl_configurl";
            this.lbl_configurl.Size = new System.Drawing.Size(97, 13);
            this.lbl_configurl.TabIndex = 4;
            this.lbl_configurl.Text = "Configuration URL";
            // 
            // tb_configurl
            // 
            this.tb_configurl.Location = new System.Drawing.Point(23, 134);
            this.tb_configurl.Name = "tb_configurl";
            this.tb_configurl.Size = new System.Drawing.Size(274, 20);
            this.tb_configurl.TabIndex = 5;
            // 
            // cb_remember
            // 
            this.cb_remember.AutoSize = true;
            this.cb_remember.Location = new System.Drawing.Point(23, 166);
            this.cb_remember.Name = "cb_remember";
            this.cb_remember.Size = new System.Drawing.Size(95, 17);
            this.cb_remember.TabIndex = 6;
            this.cb_remember.Text = "Remember me";
            this.cb_remember.UseVisualStyleBackColor = true;
            // 
            // btn_Login
            // 
            this.btn_Login.Location = new System.Drawing.Point(197, 196);
            this.btn_Login.Name = "btn_Login";
            this.btn_Login.Size = new System.Drawing.Size(100, 28);
            this.btn_Login.TabIndex = 7;
            this.btn_Login.Text = "Login";
            this.btn_Login.UseVisualStyleBackColor = true;
            this.btn_Login.Click += new System.EventHandler(this.btn_Login_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btn_Login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 244);
            this.Controls.Add(this.btn_Login);
            this.Controls.Add(this.cb_remember);
            this.Controls.Add(this.tb_configurl);
            this.Controls.Add(this.lbl_configurl);
            this.Controls.Add(this.tb_password);
            this.Controls.Add(this.lbl_password);
            this.Controls.Add(this.tb_username);
            this.Controls.Add(this.lbl_username);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Desktop - Login";
            this.Load += new System.EventHandler(this.frmLogin_Load);
            this.VisibleChanged += new System.EventHandler(this.frmLogin_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl_username;
        public System.Windows.Forms.TextBox tb_username;
        private System.Windows.Forms.Label lbl_password;
        public System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.Label lbl_configurl;
        private System.Windows.Forms.TextBox tb_configurl;
        public System.Windows.Forms.CheckBox cb_remember;
        private System.Windows.Forms.Button btn_Login;
    }
}

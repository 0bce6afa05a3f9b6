namespace ElleLix.SettingsData.IntegrationTab
{
    partial class UserControl_MSDynamics365_Settings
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gB_MSDynamics365 = new System.Windows.Forms.GroupBox();
            this.lbl_AppID_InfoImage = new System.Windows.Forms.Label();
            this.tb_AppID = new System.Windows.Forms.TextBox();
            this.lbl_MSDynamicAppID = new System.Windows.Forms.Label();
            this.tb_MSDynamicDomain = new System.Windows.Forms.TextBox();
            this.lbl_MSDynamicDomain = new System.Windows.Forms.Label();
            this.tb_MSDynamicURL = new System.Windows.Forms.TextBox();
            this.lbl_MSDynamicURL = new System.Windows.Forms.Label();
            this.cBox_IsEnableMSDynamic = new System.Windows.Forms.CheckBox();
            this.tb_MSDynamicUsername = new System.Windows.Forms.TextBox();
            this.lbl_MSDynamicUsername = new System.Windows.Forms.Label();
            this.tb_MSDynamicPassword = new System.Windows.Forms.TextBox();
            this.lbl_MSDynamicPassword = new System.Windows.Forms.Label();
            this.toolTip_Info = new System.Windows.Forms.ToolTip(this.components);
            this.gB_MSDynamics365.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_MSDynamics365
            // 
            this.gB_MSDynamics365.Controls.Add(this.lbl_AppID_InfoImage);
            this.gB_MSDynamics365.Controls.Add(this.tb_AppID);
            this.gB_MSDynamics365.Controls.Add(this.lbl_MSDynamicAppID);
            this.gB_MSDynamics365.Controls.Add(this.tb_MSDynamicDomain);
            this.gB_MSDynamics365.Controls.Add(this.lbl_MSDynamicDomain);
            this.gB_MSDynamics365.Controls.Add(this.tb_MSDynamicURL);
            this.gB_MSDynamics365.Controls.Add(this.lbl_MSDynamicURL);
            this.gB_MSDynamics365.Controls.Add(this.cBox_IsEnableMSDynamic);
            this.gB_MSDynamics365.Controls.Add(this.tb_MSDynamicUsername);
            this.gB_MSDynamics365.Controls.Add(this.lbl_MSDynamicUsername);
            this.gB_MSDynamics365.Controls.Add(this.tb_MSDynamicPassword);
            this.gB_MSDynamics365.Controls.Add(this.lbl_MSDynamicPassword);
            this.gB_MSDynamics365.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.gB_MSDynamics365.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gB_MSDynamics365.Location = new System.Drawing.Point(0, 0);
            this.gB_MSDynamics365.Name = "gB_MSDynamics365";
            this.gB_MSDynamics365.Size = new System.Drawing.Size(325, 235);
            this.gB_MSDynamics365.TabIndex = 0;
            this.gB_MSDynamics365.TabStop = false;
            this.gB_MSDynamics365.Text = "MS Dynamics 365";
            // 
            // lbl_AppID_InfoImage
            // 
            this.lbl_AppID_InfoImage.BackColor = System.Drawing.Color.Transparent;
            this.lbl_AppID_InfoImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_AppID_InfoImage.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_AppID_InfoImage.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_AppID_InfoImage.Image = global::ElleLix.Properties.Resources.info_002;
            this.lbl_AppID_InfoImage.Location = new System.Drawing.Point(304, 156);
            this.lbl_AppID_InfoImage.Name = "lbl_AppID_InfoImage";
            this.lbl_AppID_InfoImage.Size = new System.Drawing.Size(18, 18);
            this.lbl_AppID_InfoImage.TabIndex = 11;
            this.toolTip_Info.SetToolTip(this.lbl_AppID_InfoImage, "Please provide a valid AppID for Dynamics 365 Unified Interface. Keep the field empty for default Interface.");
            // 
            // tb_AppID
            // 
            this.tb_AppID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_AppID.Enabled = false;
            this.tb_AppID.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_AppID.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_AppID.Location = new System.Drawing.Point(114, 152);
            this.tb_AppID.Name = "tb_AppID";
            this.tb_AppID.Size = new System.Drawing.Size(190, 26);
            this.tb_AppID.TabIndex = 10;
            // 
            // lbl_MSDynamicAppID
            // 
            this.lbl_MSDynamicAppID.AutoSize = true;
            this.lbl_MSDynamicAppID.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MSDynamicAppID.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_MSDynamicAppID.Location = new System.Drawing.Point(15, 154);
            this.lbl_MSDynamicAppID.Name = "lbl_MSDynamicAppID";
            this.lbl_MSDynamicAppID.Size = new System.Drawing.Size(50, 20);
            this.lbl_MSDynamicAppID.TabIndex = 9;
            this.lbl_MSDynamicAppID.Text = "App ID";
            // 
            // tb_MSDynamicDomain
            // 
            this.tb_MSDynamicDomain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_MSDynamicDomain.Enabled = false;
            this.tb_MSDynamicDomain.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_MSDynamicDomain.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_MSDynamicDomain.Location = new System.Drawing.Point(114, 24);
            this.tb_MSDynamicDomain.Name = "tb_MSDynamicDomain";
            this.tb_MSDynamicDomain.Size = new System.Drawing.Size(190, 26);
            this.tb_MSDynamicDomain.TabIndex = 1;
            this.tb_MSDynamicDomain.TextChanged += new System.EventHandler(this.tb_MSDynamicDomain_TextChanged);
            // 
            // lbl_MSDynamicDomain
            // 
            this.lbl_MSDynamicDomain.AutoSize = true;
            this.lbl_MSDynamicDomain.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MSDynamicDomain.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_MSDynamicDomain.Location = new System.Drawing.Point(15, 26);
            this.lbl_MSDynamicDomain.Name = "lbl_MSDynamicDomain";
            this.lbl_MSDynamicDomain.Size = new System.Drawing.Size(54, 20);
            this.lbl_MSDynamicDomain.TabIndex = 0;
            this.lbl_MSDynamicDomain.Text = "Domain";
            // 
            // tb_MSDynamicURL
            // 
            this.tb_MSDynamicURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_MSDynamicURL.Enabled = false;
            this.tb_MSDynamicURL.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_MSDynamicURL.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_MSDynamicURL.Location = new System.Drawing.Point(114, 56);
            this.tb_MSDynamicURL.Name = "tb_MSDynamicURL";
            this.tb_MSDynamicURL.Size = new System.Drawing.Size(190, 26);
            this.tb_MSDynamicURL.TabIndex = 3;
            // 
            // lbl_MSDynamicURL
            // 
            this.lbl_MSDynamicURL.AutoSize = true;
            this.lbl_MSDynamicURL.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MSDynamicURL.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_MSDynamicURL.Location = new System.Drawing.Point(15, 58);
            this.lbl_MSDynamicURL.Name = "lbl_MSDynamicURL";
            this.lbl_MSDynamicURL.Size = new System.Drawing.Size(34, 20);
            this.lbl_MSDynamicURL.TabIndex = 2;
            this.lbl_MSDynamicURL.Text = "URL";
            // 
            // cBox_IsEnableMSDynamic
            // 
            this.cBox_IsEnableMSDynamic.AutoSize = true;
            this.cBox_IsEnableMSDynamic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBox_IsEnableMSDynamic.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox_IsEnableMSDynamic.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cBox_IsEnableMSDynamic.Location = new System.Drawing.Point(113, 184);
            this.cBox_IsEnableMSDynamic.Name = "cBox_IsEnableMSDynamic";
            this.cBox_IsEnableMSDynamic.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cBox_IsEnableMSDynamic.Size = new System.Drawing.Size(181, 24);
            this.cBox_IsEnableMSDynamic.TabIndex = 8;
            this.cBox_IsEnableMSDynamic.Text = "Enable MS Dynamics 365";
            this.cBox_IsEnableMSDynamic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cBox_IsEnableMSDynamic.UseVisualStyleBackColor = true;
            this.cBox_IsEnableMSDynamic.CheckedChanged += new System.EventHandler(this.cBox_IsEnableMSDynamic_CheckedChanged);
            // 
            // tb_MSDynamicUsername
            // 
            this.tb_MSDynamicUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_MSDynamicUsername.Enabled = false;
            this.tb_MSDynamicUsername.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_MSDynamicUsername.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_MSDynamicUsername.Location = new System.Drawing.Point(114, 88);
            this.tb_MSDynamicUsername.Name = "tb_MSDynamicUsername";
            this.tb_MSDynamicUsername.Size = new System.Drawing.Size(190, 26);
            this.tb_MSDynamicUsername.TabIndex = 5;
            // 
            // lbl_MSDynamicUsername
            // 
            this.lbl_MSDynamicUsername.AutoSize = true;
            this.lbl_MSDynamicUsername.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MSDynamicUsername.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_MSDynamicUsername.Location = new System.Drawing.Point(15, 90);
            this.lbl_MSDynamicUsername.Name = "lbl_MSDynamicUsername";
            this.lbl_MSDynamicUsername.Size = new System.Drawing.Size(97, 20);
            this.lbl_MSDynamicUsername.TabIndex = 4;
            this.lbl_MSDynamicUsername.Text = "Email Address";
            // 
            // tb_MSDynamicPassword
            // 
            this.tb_MSDynamicPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_MSDynamicPassword.Enabled = false;
            this.tb_MSDynamicPassword.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_MSDynamicPassword.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_MSDynamicPassword.Location = new System.Drawing.Point(114, 120);
            this.tb_MSDynamicPassword.Name = "tb_MSDynamicPassword";
            this.tb_MSDynamicPassword.Size = new System.Drawing.Size(190, 26);
            this.tb_MSDynamicPassword.TabIndex = 7;
            this.tb_MSDynamicPassword.UseSystemPasswordChar = true;
            // 
            // lbl_MSDynamicPassword
            // 
            this.lbl_MSDynamicPassword.AutoSize = true;
            this.lbl_MSDynamicPassword.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_MSDynamicPassword.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_MSDynamicPassword.Location = new System.Drawing.Point(15, 122);
            this.lbl_MSDynamicPassword.Name = "lbl_MSDynamicPassword";
            this.lbl_MSDynamicPassword.Size = new System.Drawing.Size(68, 20);
            this.lbl_MSDynamicPassword.TabIndex = 6;
            this.lbl_MSDynamicPassword.Text = "Password";
            // 
            // toolTip_Info
            // 
            this.toolTip_Info.AutoPopDelay = 10000;
            this.toolTip_Info.InitialDelay = 500;
            this.toolTip_Info.ReshowDelay = 100;
            // 
            // UserControl_MSDynamics365_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gB_MSDynamics365);
            this.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControl_MSDynamics365_Settings";
            this.Size = new System.Drawing.Size(325, 235);
            this.gB_MSDynamics365.ResumeLayout(false);
            this.gB_MSDynamics365.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.GroupBox gB_MSDynamics365;
        public System.Windows.Forms.TextBox tb_MSDynamicDomain;
        public System.Windows.Forms.Label lbl_MSDynamicDomain;
        public System.Windows.Forms.TextBox tb_MSDynamicURL;
        public System.Windows.Forms.Label lbl_MSDynamicURL;
        public System.Windows.Forms.CheckBox cBox_IsEnableMSDynamic;
        public System.Windows.Forms.TextBox tb_MSDynamicUsername;
        public System.Windows.Forms.Label lbl_MSDynamicUsername;
        public System.Windows.Forms.TextBox tb_MSDynamicPassword;
        public System.Windows.Forms.Label lbl_MSDynamicPassword;
        public System.Windows.Forms.TextBox tb_AppID;
        public System.Windows.Forms.Label lbl_MSDynamicAppID;
        public System.Windows.Forms.Label lbl_AppID_InfoImage;
        private System.Windows.Forms.ToolTip toolTip_Info;
    }
}

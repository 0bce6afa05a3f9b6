namespace ElleLix.SettingsData.IntegrationTab
{
    partial class UserControl_GoogleGSuit_Settings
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
            this.gB_GoogleGSuit = new System.Windows.Forms.GroupBox();
            this.cb_IsEnableGSuite = new System.Windows.Forms.CheckBox();
            this.tb_ClientId = new System.Windows.Forms.TextBox();
            this.lbl_ClientId = new System.Windows.Forms.Label();
            this.tb_ClientSecret = new System.Windows.Forms.TextBox();
            this.lbl_ClientSecret = new System.Windows.Forms.Label();
            this.gB_GoogleGSuit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_GoogleGSuit
            // 
            this.gB_GoogleGSuit.Controls.Add(this.cb_IsEnableGSuite);
            this.gB_GoogleGSuit.Controls.Add(this.tb_ClientId);
            this.gB_GoogleGSuit.Controls.Add(this.lbl_ClientId);
            this.gB_GoogleGSuit.Controls.Add(this.tb_ClientSecret);
            this.gB_GoogleGSuit.Controls.Add(this.lbl_ClientSecret);
            this.gB_GoogleGSuit.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.gB_GoogleGSuit.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gB_GoogleGSuit.Location = new System.Drawing.Point(0, 0);
            this.gB_GoogleGSuit.Name = "gB_GoogleGSuit";
            this.gB_GoogleGSuit.Size = new System.Drawing.Size(325, 235);
            this.gB_GoogleGSuit.TabIndex = 0;
            this.gB_GoogleGSuit.TabStop = false;
            this.gB_GoogleGSuit.Text = "Google G-Suite";
            // 
            // cb_IsEnableGSuite
            // 
            this.cb_IsEnableGSuite.AutoSize = true;
            this.cb_IsEnableGSuite.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cb_IsEnableGSuite.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cb_IsEnableGSuite.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cb_IsEnableGSuite.Location = new System.Drawing.Point(114, 86);
            this.cb_IsEnableGSuite.Name = "cb_IsEnableGSuite";
            this.cb_IsEnableGSuite.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cb_IsEnableGSuite.Size = new System.Drawing.Size(118, 24);
            this.cb_IsEnableGSuite.TabIndex = 4;
            this.cb_IsEnableGSuite.Text = "Enable G-Suite";
            this.cb_IsEnableGSuite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_IsEnableGSuite.UseVisualStyleBackColor = true;
            this.cb_IsEnableGSuite.CheckedChanged += new System.EventHandler(this.cb_IsEnableGSuite_CheckedChanged);
            // 
            // tb_ClientId
            // 
            this.tb_ClientId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_ClientId.Enabled = false;
            this.tb_ClientId.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ClientId.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_ClientId.Location = new System.Drawing.Point(114, 21);
            this.tb_ClientId.Name = "tb_ClientId";
            this.tb_ClientId.Size = new System.Drawing.Size(190, 26);
            this.tb_ClientId.TabIndex = 1;
            // 
            // lbl_ClientId
            // 
            this.lbl_ClientId.AutoSize = true;
            this.lbl_ClientId.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ClientId.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_ClientId.Location = new System.Drawing.Point(17, 23);
            this.lbl_ClientId.Name = "lbl_ClientId";
            this.lbl_ClientId.Size = new System.Drawing.Size(57, 20);
            this.lbl_ClientId.TabIndex = 0;
            this.lbl_ClientId.Text = "Client Id";
            // 
            // tb_ClientSecret
            // 
            this.tb_ClientSecret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_ClientSecret.Enabled = false;
            this.tb_ClientSecret.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ClientSecret.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_ClientSecret.Location = new System.Drawing.Point(114, 53);
            this.tb_ClientSecret.Name = "tb_ClientSecret";
            this.tb_ClientSecret.Size = new System.Drawing.Size(190, 26);
            this.tb_ClientSecret.TabIndex = 3;
            // 
            // lbl_ClientSecret
            // 
            this.lbl_ClientSecret.AutoSize = true;
            this.lbl_ClientSecret.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ClientSecret.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_ClientSecret.Location = new System.Drawing.Point(17, 55);
            this.lbl_ClientSecret.Name = "lbl_ClientSecret";
            this.lbl_ClientSecret.Size = new System.Drawing.Size(85, 20);
            this.lbl_ClientSecret.TabIndex = 2;
            this.lbl_ClientSecret.Text = "Client Secret";
            // 
            // UserControl_GoogleGSuit_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gB_GoogleGSuit);
            this.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControl_GoogleGSuit_Settings";
            this.Size = new System.Drawing.Size(325, 235);
            this.gB_GoogleGSuit.ResumeLayout(false);
            this.gB_GoogleGSuit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        public System.Windows.Forms.GroupBox gB_GoogleGSuit;
        public System.Windows.Forms.CheckBox cb_IsEnableGSuite;
        public System.Windows.Forms.TextBox tb_ClientId;
        public System.Windows.Forms.Label lbl_ClientId;
        public System.Windows.Forms.TextBox tb_ClientSecret;
        public System.Windows.Forms.Label lbl_ClientSecret;
    }
}

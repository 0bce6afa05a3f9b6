namespace ElleLix.SettingsData.IntegrationTab
{
    partial class UserControl_Workbooks_Settings : System.Windows.Forms.UserControl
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
            this.tb_ApiKey = new System.Windows.Forms.TextBox();
            this.lbl_ApiKey = new System.Windows.Forms.Label();
            this.gB_Workbooks = new System.Windows.Forms.GroupBox();
            this.lbl_ConnectionStatus = new System.Windows.Forms.Label();
            this.cBox_IsEnableWorkbooks = new System.Windows.Forms.CheckBox();
            this.btn_Test = new System.Windows.Forms.Button();
            this.gB_Workbooks.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_ApiKey
            // 
            this.tb_ApiKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_ApiKey.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ApiKey.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_ApiKey.Location = new System.Drawing.Point(114, 24);
            this.tb_ApiKey.Name = "tb_ApiKey";
            this.tb_ApiKey.Size = new System.Drawing.Size(190, 26);
            this.tb_ApiKey.TabIndex = 0;
            // 
            // lbl_ApiKey
            // 
            this.lbl_ApiKey.AutoSize = true;
            this.lbl_ApiKey.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ApiKey.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_ApiKey.Location = new System.Drawing.Point(15, 26);
            this.lbl_ApiKey.Name = "lbl_ApiKey";
            this.lbl_ApiKey.Size = new System.Drawing.Size(58, 20);
            this.lbl_ApiKey.TabIndex = 0;
            this.lbl_ApiKey.Text = "API Key";
            // 
            // gB_Workbooks
            // 
            this.gB_Workbooks.Controls.Add(this.lbl_ConnectionStatus);
            this.gB_Workbooks.Controls.Add(this.cBox_IsEnableWorkbooks);
            this.gB_Workbooks.Controls.Add(this.btn_Test);
            this.gB_Workbooks.Controls.Add(this.tb_ApiKey);
            this.gB_Workbooks.Controls.Add(this.lbl_ApiKey);
            this.gB_Workbooks.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.gB_Workbooks.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gB_Workbooks.Location = new System.Drawing.Point(0, 0);
            this.gB_Workbooks.Name = "gB_Workbooks";
            this.gB_Workbooks.Size = new System.Drawing.Size(325, 235);
            this.gB_Workbooks.TabIndex = 2;
            this.gB_Workbooks.TabStop = false;
            this.gB_Workbooks.Text = "Workbooks";
            // 
            // lbl_ConnectionStatus
            // 
            this.lbl_ConnectionStatus.AutoSize = true;
            this.lbl_ConnectionStatus.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ConnectionStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ConnectionStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbl_ConnectionStatus.Location = new System.Drawing.Point(110, 114);
            this.lbl_ConnectionStatus.Name = "lbl_ConnectionStatus";
            this.lbl_ConnectionStatus.Size = new System.Drawing.Size(19, 15);
            this.lbl_ConnectionStatus.TabIndex = 3;
            this.lbl_ConnectionStatus.Text = "....";
            // 
            // cBox_IsEnableWorkbooks
            // 
            this.cBox_IsEnableWorkbooks.AutoSize = true;
            this.cBox_IsEnableWorkbooks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBox_IsEnableWorkbooks.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox_IsEnableWorkbooks.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cBox_IsEnableWorkbooks.Location = new System.Drawing.Point(114, 56);
            this.cBox_IsEnableWorkbooks.Name = "cBox_IsEnableWorkbooks";
            this.cBox_IsEnableWorkbooks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cBox_IsEnableWorkbooks.Size = new System.Drawing.Size(143, 24);
            this.cBox_IsEnableWorkbooks.TabIndex = 1;
            this.cBox_IsEnableWorkbooks.Text = "Enable Workbooks";
            this.cBox_IsEnableWorkbooks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cBox_IsEnableWorkbooks.UseVisualStyleBackColor = true;
            this.cBox_IsEnableWorkbooks.CheckedChanged += new System.EventHandler(this.cBox_IsEnableWorkbooks_CheckedChanged);
            // 
            // btn_Test
            // 
            this.btn_Test.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Test.Location = new System.Drawing.Point(113, 86);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(75, 25);
            this.btn_Test.TabIndex = 2;
            this.btn_Test.Text = "Test";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
            // 
            // UserControl_Workbooks_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gB_Workbooks);
            this.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControl_Workbooks_Settings";
            this.Size = new System.Drawing.Size(325, 235);
            this.gB_Workbooks.ResumeLayout(false);
            this.gB_Workbooks.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.TextBox tb_ApiKey;
        public System.Windows.Forms.Label lbl_ApiKey;
        public System.Windows.Forms.GroupBox gB_Workbooks;
        private System.Windows.Forms.Button btn_Test;
        public System.Windows.Forms.CheckBox cBox_IsEnableWorkbooks;
        public System.Windows.Forms.Label lbl_ConnectionStatus;


    }
}

using System.Windows.Forms;

namespace ElleLix.SettingsData.IntegrationTab
{
    partial class UserControl_Pipedrive_Settings : System.Windows.Forms.UserControl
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
            this.gB_Pipedrive = new System.Windows.Forms.GroupBox();
            this.lbl_ConnectionStatus = new System.Windows.Forms.Label();
            this.btn_Test = new System.Windows.Forms.Button();
            this.cBox_IsLogCalls = new System.Windows.Forms.CheckBox();
            this.cBox_IsSyncPipedriveContacts = new System.Windows.Forms.CheckBox();
            this.cBox_IsEnablePipedrive = new System.Windows.Forms.CheckBox();
            this.tb_ApiKey = new System.Windows.Forms.TextBox();
            this.lbl_ApiKey = new System.Windows.Forms.Label();
            this.gB_Pipedrive.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_Pipedrive
            // 
            this.gB_Pipedrive.Controls.Add(this.lbl_ConnectionStatus);
            this.gB_Pipedrive.Controls.Add(this.btn_Test);
            this.gB_Pipedrive.Controls.Add(this.cBox_IsLogCalls);
            this.gB_Pipedrive.Controls.Add(this.cBox_IsSyncPipedriveContacts);
            this.gB_Pipedrive.Controls.Add(this.cBox_IsEnablePipedrive);
            this.gB_Pipedrive.Controls.Add(this.tb_ApiKey);
            this.gB_Pipedrive.Controls.Add(this.lbl_ApiKey);
            this.gB_Pipedrive.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.gB_Pipedrive.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gB_Pipedrive.Location = new System.Drawing.Point(0, 0);
            this.gB_Pipedrive.Name = "gB_Pipedrive";
            this.gB_Pipedrive.Size = new System.Drawing.Size(325, 235);
            this.gB_Pipedrive.TabIndex = 2;
            this.gB_Pipedrive.TabStop = false;
            this.gB_Pipedrive.Text = "Pipedrive";
            // 
            // lbl_ConnectionStatus
            // 
            this.lbl_ConnectionStatus.BackColor = System.Drawing.Color.Transparent;
            this.lbl_ConnectionStatus.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lbl_ConnectionStatus.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lbl_ConnectionStatus.Location = new System.Drawing.Point(114, 167);
            this.lbl_ConnectionStatus.Name = "lbl_ConnectionStatus";
            this.lbl_ConnectionStatus.Size = new System.Drawing.Size(205, 44);
            this.lbl_ConnectionStatus.TabIndex = 13;
            this.lbl_ConnectionStatus.Text = "....";
            // 
            // btn_Test
            // 
            this.btn_Test.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Test.Location = new System.Drawing.Point(113, 135);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(75, 25);
            this.btn_Test.TabIndex = 12;
            this.btn_Test.Text = "Test";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
            // 
            // cBox_IsLogCalls
            // 
            this.cBox_IsLogCalls.AutoSize = true;
            this.cBox_IsLogCalls.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBox_IsLogCalls.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox_IsLogCalls.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cBox_IsLogCalls.Location = new System.Drawing.Point(114, 80);
            this.cBox_IsLogCalls.Name = "cBox_IsLogCalls";
            this.cBox_IsLogCalls.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cBox_IsLogCalls.Size = new System.Drawing.Size(84, 24);
            this.cBox_IsLogCalls.TabIndex = 11;
            this.cBox_IsLogCalls.Text = "Log Calls";
            this.cBox_IsLogCalls.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cBox_IsLogCalls.UseVisualStyleBackColor = true;
            // 
            // cBox_IsSyncPipedriveContacts
            // 
            this.cBox_IsSyncPipedriveContacts.AutoSize = true;
            this.cBox_IsSyncPipedriveContacts.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBox_IsSyncPipedriveContacts.Enabled = false;
            this.cBox_IsSyncPipedriveContacts.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox_IsSyncPipedriveContacts.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cBox_IsSyncPipedriveContacts.Location = new System.Drawing.Point(114, 55);
            this.cBox_IsSyncPipedriveContacts.Margin = new System.Windows.Forms.Padding(1);
            this.cBox_IsSyncPipedriveContacts.Name = "cBox_IsSyncPipedriveContacts";
            this.cBox_IsSyncPipedriveContacts.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cBox_IsSyncPipedriveContacts.Size = new System.Drawing.Size(175, 24);
            this.cBox_IsSyncPipedriveContacts.TabIndex = 10;
            this.cBox_IsSyncPipedriveContacts.Text = "Sync Pipedrive Contacts";
            this.cBox_IsSyncPipedriveContacts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cBox_IsSyncPipedriveContacts.UseVisualStyleBackColor = true;
            // 
            // cBox_IsEnablePipedrive
            // 
            this.cBox_IsEnablePipedrive.AutoSize = true;
            this.cBox_IsEnablePipedrive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBox_IsEnablePipedrive.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox_IsEnablePipedrive.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cBox_IsEnablePipedrive.Location = new System.Drawing.Point(114, 105);
            this.cBox_IsEnablePipedrive.Name = "cBox_IsEnablePipedrive";
            this.cBox_IsEnablePipedrive.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cBox_IsEnablePipedrive.Size = new System.Drawing.Size(132, 24);
            this.cBox_IsEnablePipedrive.TabIndex = 9;
            this.cBox_IsEnablePipedrive.Text = "Enable Pipedrive";
            this.cBox_IsEnablePipedrive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cBox_IsEnablePipedrive.UseVisualStyleBackColor = true;
            this.cBox_IsEnablePipedrive.CheckedChanged += new System.EventHandler(this.cBox_IsEnablePipedrive_CheckedChanged);
            // 
            // tb_ApiKey
            // 
            this.tb_ApiKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tb_ApiKey.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_ApiKey.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tb_ApiKey.Location = new System.Drawing.Point(114, 24);
            this.tb_ApiKey.Name = "tb_ApiKey";
            this.tb_ApiKey.Size = new System.Drawing.Size(190, 26);
            this.tb_ApiKey.TabIndex = 1;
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
            // UserControl_Pipedrive_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gB_Pipedrive);
            this.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "UserControl_Pipedrive_Settings";
            this.Size = new System.Drawing.Size(325, 235);
            this.gB_Pipedrive.ResumeLayout(false);
            this.gB_Pipedrive.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.GroupBox gB_Pipedrive;
        public System.Windows.Forms.CheckBox cBox_IsLogCalls;
        public System.Windows.Forms.CheckBox cBox_IsSyncPipedriveContacts;
        public System.Windows.Forms.CheckBox cBox_IsEnablePipedrive;
        public System.Windows.Forms.TextBox tb_ApiKey;
        public System.Windows.Forms.Label lbl_ApiKey;
        public System.Windows.Forms.Label lbl_ConnectionStatus;
        private System.Windows.Forms.Button btn_Test;
    }
}

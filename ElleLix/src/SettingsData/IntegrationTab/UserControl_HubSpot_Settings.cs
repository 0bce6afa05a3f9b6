/*
 * Builds a settings panel with an API key box and three check boxes, and keeps the key box and two
 * of the check boxes enabled only while HubSpot is turned on. The constructor takes the starting
 * state from the static HubSpotController.isHubSpot_Enabled flag. After that, ticking
 * cBox_IsEnableHubSpot updates the same controls and then calls enableDisableCRM_Click so a host
 * can react.
 */
using ElleLix.CRMPopups.Hubspot_CRM;
using System;
using System.Windows.Forms;

namespace ElleLix.SettingsData.IntegrationTab
{
    public class UserControl_HubSpot_Settings : UserControl
    {
        private System.ComponentModel.IContainer components;
        public GroupBox gB_HubSpot;
        public TextBox tb_ApiKey;
        public Label lbl_ApiKey;
        public CheckBox cBox_IsLogCalls;
        public CheckBox cBox_IsSyncHubSpotContacts;
        public CheckBox cBox_IsEnableHubSpot;

        /// <summary>
        /// The empty default lets the toggle handler call it with nothing attached; because it is a
        /// public field, assigning it replaces any earlier handler rather than adding one.
        /// </summary>
        public EventHandler enableDisableCRM_Click = delegate { };

        public UserControl_HubSpot_Settings()
        {
            try
            {
                InitializeComponent();

                this.enableHubSpot(HubSpotController.isHubSpot_Enabled);
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }


        /// <summary>
        /// Leaves cBox_IsEnableHubSpot itself untouched, so it stays usable to switch the other
        /// controls back on.
        /// </summary>
        public void enableHubSpot(bool isHubSpotAvailable)
        {
            try
            {
                tb_ApiKey.Enabled = isHubSpotAvailable;
                cBox_IsSyncHubSpotContacts.Enabled = isHubSpotAvailable;
                cBox_IsLogCalls.Enabled = isHubSpotAvailable;
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        private void cBox_IsEnableHubSpot_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                enableHubSpot(this.cBox_IsEnableHubSpot.Checked);

                this.enableDisableCRM_Click(this, new EventArgs());
            }
            catch (Exception ex)
            {
                LogApp.Log4Net.WriteLog(ex.ToString(), LogApp.LogType.ERROR);
            }
        }

        #region UI

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gB_HubSpot = new System.Windows.Forms.GroupBox();
            this.cBox_IsLogCalls = new System.Windows.Forms.CheckBox();
            this.cBox_IsSyncHubSpotContacts = new System.Windows.Forms.CheckBox();
            this.cBox_IsEnableHubSpot = new System.Windows.Forms.CheckBox();
            this.tb_ApiKey = new System.Windows.Forms.TextBox();
            this.lbl_ApiKey = new System.Windows.Forms.Label();
            this.gB_HubSpot.SuspendLayout();
            this.SuspendLayout();
            // 
            // gB_HubSpot
            // 
            this.gB_HubSpot.Controls.Add(this.cBox_IsLogCalls);
            this.gB_HubSpot.Controls.Add(this.cBox_IsSyncHubSpotContacts);
            this.gB_HubSpot.Controls.Add(this.cBox_IsEnableHubSpot);
            this.gB_HubSpot.Controls.Add(this.tb_ApiKey);
            this.gB_HubSpot.Controls.Add(this.lbl_ApiKey);
            this.gB_HubSpot.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.gB_HubSpot.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.gB_HubSpot.Location = new System.Drawing.Point(0, 0);
            this.gB_HubSpot.Name = "gB_HubSpot";
            this.gB_HubSpot.Size = new System.Drawing.Size(325, 235);
            this.gB_HubSpot.TabIndex = 1;
            this.gB_HubSpot.TabStop = false;
            this.gB_HubSpot.Text = "HubSpot";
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
            // cBox_IsSyncHubSpotContacts
            // 
            this.cBox_IsSyncHubSpotContacts.AutoSize = true;
            this.cBox_IsSyncHubSpotContacts.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBox_IsSyncHubSpotContacts.Enabled = false;
            this.cBox_IsSyncHubSpotContacts.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox_IsSyncHubSpotContacts.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cBox_IsSyncHubSpotContacts.Location = new System.Drawing.Point(114, 55);
            this.cBox_IsSyncHubSpotContacts.Margin = new System.Windows.Forms.Padding(1);
            this.cBox_IsSyncHubSpotContacts.Name = "cBox_IsSyncHubSpotContacts";
            this.cBox_IsSyncHubSpotContacts.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cBox_IsSyncHubSpotContacts.Size = new System.Drawing.Size(169, 24);
            this.cBox_IsSyncHubSpotContacts.TabIndex = 10;
            this.cBox_IsSyncHubSpotContacts.Text = "Sync HubSpot Contacts";
            this.cBox_IsSyncHubSpotContacts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cBox_IsSyncHubSpotContacts.UseVisualStyleBackColor = true;
            // 
            // cBox_IsEnableHubSpot
            // 
            this.cBox_IsEnableHubSpot.AutoSize = true;
            this.cBox_IsEnableHubSpot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cBox_IsEnableHubSpot.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox_IsEnableHubSpot.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.cBox_IsEnableHubSpot.Location = new System.Drawing.Point(114, 105);
            this.cBox_IsEnableHubSpot.Name = "cBox_IsEnableHubSpot";
            this.cBox_IsEnableHubSpot.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cBox_IsEnableHubSpot.Size = new System.Drawing.Size(126, 24);
            this.cBox_IsEnableHubSpot.TabIndex = 9;
            this.cBox_IsEnableHubSpot.Text = "Enable HubSpot";
            this.cBox_IsEnableHubSpot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cBox_IsEnableHubSpot.UseVisualStyleBackColor = true;
            this.cBox_IsEnableHubSpot.CheckedChanged += new System.EventHandler(this.cBox_IsEnableHubSpot_CheckedChanged);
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
            // UserControl_HubSpot_Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gB_HubSpot);
            this.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UserControl_HubSpot_Settings";
            this.Size = new System.Drawing.Size(325, 235);
            this.gB_HubSpot.ResumeLayout(false);
            this.gB_HubSpot.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion UI
    }
}

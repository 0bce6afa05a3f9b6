namespace ElleLix
{
    partial class FrmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl_Settings;
        private System.Windows.Forms.TabPage tabPage_General;
        private System.Windows.Forms.TabPage tabPage_Phone;
        private System.Windows.Forms.TabPage tabPage_Integrations;
        private System.Windows.Forms.Label lbl_setting_url;
        public System.Windows.Forms.TextBox tb_setting_url;
        private System.Windows.Forms.Label lbl_profile;
        public System.Windows.Forms.ComboBox cmb_profile;
        public System.Windows.Forms.CheckBox startupCheckBox;
        public System.Windows.Forms.TableLayoutPanel tlp_PresSP;
        private System.Windows.Forms.GroupBox gB_Presence;
        public System.Windows.Forms.CheckBox chk_presence;
        private System.Windows.Forms.Label lbl_exclusion;
        public System.Windows.Forms.TextBox tb_exclusionNum;
        public System.Windows.Forms.Label lbl_addExclusioin;
        public System.Windows.Forms.ListBox lb_exclusionList;
        public System.Windows.Forms.Label lbl_deleteExclusion;
        public System.Windows.Forms.Panel pn_screenPopMain;
        public DBTableLayoutPanel dbtlp_ScreenPop;
        private System.Windows.Forms.Label lbl_SearchContact;
        public System.Windows.Forms.CheckBox cb_SearchContact;
        private System.Windows.Forms.Label lbl_SearchContactCRM;
        public System.Windows.Forms.ComboBox comBox_SearchContact;
        private System.Windows.Forms.Label lbl_ShowAs;
        private System.Windows.Forms.Panel pn_ShowAs;
        public System.Windows.Forms.RadioButton rb_ShowContact;
        public System.Windows.Forms.RadioButton rb_ShowMiniPop;
        private System.Windows.Forms.Label lbl_Pattern;
        private System.Windows.Forms.Panel pn_Pattern;
        public System.Windows.Forms.TextBox tb_Pattern;
        public System.Windows.Forms.Label lbl_AddPattern;
        private System.Windows.Forms.Panel pn_PatternList;
        public System.Windows.Forms.ListBox lb_PatternList;
        public System.Windows.Forms.Label lbl_DeletePattern;
        public System.Windows.Forms.Button btn_ClearCredentials;
        public System.Windows.Forms.Button btn_Save;
        public System.Windows.Forms.Button btn_Cancel;
        public System.Windows.Forms.CheckBox cb_PhoneEnable;
        private System.Windows.Forms.Label lbl_PhoneType;
        public System.Windows.Forms.ComboBox cB_PhoneType;
        public System.Windows.Forms.CheckBox cb_UseXMLPhoneIP;
        private System.Windows.Forms.Label lbl_PhoneAddress;
        public System.Windows.Forms.TextBox tb_PhoneAddress;
        private System.Windows.Forms.Label lbl_PhonePort;
        public System.Windows.Forms.TextBox tb_PhonePort;
        private System.Windows.Forms.Label lbl_PhoneUserName;
        public System.Windows.Forms.TextBox tb_PhoneUserName;
        private System.Windows.Forms.Label lbl_PhonePassword;
        public System.Windows.Forms.TextBox tb_PhonePassword;
        public System.Windows.Forms.Button btn_YealinkSave;
        public System.Windows.Forms.Button btn_YealinkCancel;
        private System.Windows.Forms.Label lbl_Database_CRM;
        public System.Windows.Forms.ComboBox cB_Database_CRM;
        private System.Windows.Forms.Panel pn_Integration;
        private ElleLix.SettingsData.IntegrationTab.UserControl_MSOffice365_Settings_v2 userControl_MSOffice365_Settings_v21;
        public ElleLix.SettingsData.IntegrationTab.UserControl_GoogleGSuit_Settings userControl_GoogleGSuit_Settings1;
        private ElleLix.SettingsData.IntegrationTab.UserControl_MSDynamics365_Settings userControl_MSDynamics365_Settings1;
        private ElleLix.SettingsData.IntegrationTab.UserControl_HubSpot_Settings userControl_HubSpot_Settings1;
        private ElleLix.SettingsData.IntegrationTab.UserControl_Workbooks_Settings userControl_Workbooks_Settings1;
        private ElleLix.SettingsData.IntegrationTab.UserControl_Freshdesk_Settings userControl_Freshdesk_Settings1;
        private ElleLix.SettingsData.IntegrationTab.UserControl_Pipedrive_Settings userControl_Pipedrive_Settings1;
        public System.Windows.Forms.CheckBox cb_IsGSuiteContact;
        public System.Windows.Forms.CheckBox cB_IsSyncGSuiteCalendars;
        public System.Windows.Forms.Button btn_SaveOffice365;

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
            this.tabControl_Settings = new System.Windows.Forms.TabControl();
            this.tabPage_General = new System.Windows.Forms.TabPage();
            this.lbl_setting_url = new System.Windows.Forms.Label();
            this.tb_setting_url = new System.Windows.Forms.TextBox();
            this.lbl_profile = new System.Windows.Forms.Label();
            this.cmb_profile = new System.Windows.Forms.ComboBox();
            this.startupCheckBox = new System.Windows.Forms.CheckBox();
            this.tlp_PresSP = new System.Windows.Forms.TableLayoutPanel();
            this.gB_Presence = new System.Windows.Forms.GroupBox();
            this.chk_presence = new System.Windows.Forms.CheckBox();
            this.lbl_exclusion = new System.Windows.Forms.Label();
            this.tb_exclusionNum = new System.Windows.Forms.TextBox();
            this.lbl_addExclusioin = new System.Windows.Forms.Label();
            this.lb_exclusionList = new System.Windows.Forms.ListBox();
            this.lbl_deleteExclusion = new System.Windows.Forms.Label();
            this.pn_screenPopMain = new System.Windows.Forms.Panel();
            this.dbtlp_ScreenPop = new ElleLix.DBTableLayoutPanel();
            this.lbl_SearchContact = new System.Windows.Forms.Label();
            this.cb_SearchContact = new System.Windows.Forms.CheckBox();
            this.lbl_SearchContactCRM = new System.Windows.Forms.Label();
            this.comBox_SearchContact = new System.Windows.Forms.ComboBox();
            this.lbl_ShowAs = new System.Windows.Forms.Label();
            this.pn_ShowAs = new System.Windows.Forms.Panel();
            this.rb_ShowContact = new System.Windows.Forms.RadioButton();
            this.rb_ShowMiniPop = new System.Windows.Forms.RadioButton();
            this.lbl_Pattern = new System.Windows.Forms.Label();
            this.pn_Pattern = new System.Windows.Forms.Panel();
            this.tb_Pattern = new System.Windows.Forms.TextBox();
            this.lbl_AddPattern = new System.Windows.Forms.Label();
            this.pn_PatternList = new System.Windows.Forms.Panel();
            this.lb_PatternList = new System.Windows.Forms.ListBox();
            this.lbl_DeletePattern = new System.Windows.Forms.Label();
            this.btn_ClearCredentials = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.tabPage_Phone = new System.Windows.Forms.TabPage();
            this.cb_PhoneEnable = new System.Windows.Forms.CheckBox();
            this.lbl_PhoneType = new System.Windows.Forms.Label();
            this.cB_PhoneType = new System.Windows.Forms.ComboBox();
            this.cb_UseXMLPhoneIP = new System.Windows.Forms.CheckBox();
            this.lbl_PhoneAddress = new System.Windows.Forms.Label();
            this.tb_PhoneAddress = new System.Windows.Forms.TextBox();
            this.lbl_PhonePort = new System.Windows.Forms.Label();
            this.tb_PhonePort = new System.Windows.Forms.TextBox();
            this.lbl_PhoneUserName = new System.Windows.Forms.Label();
            this.tb_PhoneUserName = new System.Windows.Forms.TextBox();
            this.lbl_PhonePassword = new System.Windows.Forms.Label();
            this.tb_PhonePassword = new System.Windows.Forms.TextBox();
            this.btn_YealinkSave = new System.Windows.Forms.Button();
            this.btn_YealinkCancel = new System.Windows.Forms.Button();
            this.tabPage_Integrations = new System.Windows.Forms.TabPage();
            this.lbl_Database_CRM = new System.Windows.Forms.Label();
            this.cB_Database_CRM = new System.Windows.Forms.ComboBox();
            this.pn_Integration = new System.Windows.Forms.Panel();
            this.userControl_MSOffice365_Settings_v21 = new ElleLix.SettingsData.IntegrationTab.UserControl_MSOffice365_Settings_v2();
            this.userControl_GoogleGSuit_Settings1 = new ElleLix.SettingsData.IntegrationTab.UserControl_GoogleGSuit_Settings();
            this.userControl_MSDynamics365_Settings1 = new ElleLix.SettingsData.IntegrationTab.UserControl_MSDynamics365_Settings();
            this.userControl_HubSpot_Settings1 = new ElleLix.SettingsData.IntegrationTab.UserControl_HubSpot_Settings();
            this.userControl_Workbooks_Settings1 = new ElleLix.SettingsData.IntegrationTab.UserControl_Workbooks_Settings();
            this.userControl_Freshdesk_Settings1 = new ElleLix.SettingsData.IntegrationTab.UserControl_Freshdesk_Settings();
            this.userControl_Pipedrive_Settings1 = new ElleLix.SettingsData.IntegrationTab.UserControl_Pipedrive_Settings();
            this.cb_IsGSuiteContact = new System.Windows.Forms.CheckBox();
            this.cB_IsSyncGSuiteCalendars = new System.Windows.Forms.CheckBox();
            this.btn_SaveOffice365 = new System.Windows.Forms.Button();
            this.tabControl_Settings.SuspendLayout();
            this.tabPage_General.SuspendLayout();
            this.tlp_PresSP.SuspendLayout();
            this.gB_Presence.SuspendLayout();
            this.pn_screenPopMain.SuspendLayout();
            this.dbtlp_ScreenPop.SuspendLayout();
            this.pn_ShowAs.SuspendLayout();
            this.pn_Pattern.SuspendLayout();
            this.pn_PatternList.SuspendLayout();
            this.tabPage_Phone.SuspendLayout();
            this.tabPage_Integrations.SuspendLayout();
            this.pn_Integration.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Settings
            // 
            this.tabControl_Settings.Controls.Add(this.tabPage_General);
            this.tabControl_Settings.Controls.Add(this.tabPage_Phone);
            this.tabControl_Settings.Controls.Add(this.tabPage_Integrations);
            this.tabControl_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Settings.Location = new System.Drawing.Point(0, 0);
            this.tabControl_Settings.Name = "tabControl_Settings";
            this.tabControl_Settings.SelectedIndex = 0;
            this.tabControl_Settings.Size = new System.Drawing.Size(700, 480);
            this.tabControl_Settings.TabIndex = 0;
            // 
            // tabPage_General
            // 
            this.tabPage_General.Controls.Add(this.lbl_setting_url);
            this.tabPage_General.Controls.Add(this.tb_setting_url);
            this.tabPage_General.Controls.Add(this.lbl_profile);
            this.tabPage_General.Controls.Add(this.cmb_profile);
            this.tabPage_General.Controls.Add(this.startupCheckBox);
            this.tabPage_General.Controls.Add(this.tlp_PresSP);
            this.tabPage_General.Controls.Add(this.btn_ClearCredentials);
            this.tabPage_General.Controls.Add(this.btn_Save);
            this.tabPage_General.Controls.Add(this.btn_Cancel);
            this.tabPage_General.Location = new System.Drawing.Point(4, 22);
            this.tabPage_General.Name = "tabPage_General";
            this.tabPage_General.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_General.Size = new System.Drawing.Size(692, 454);
            this.tabPage_General.TabIndex = 0;
            this.tabPage_General.Text = "General";
            this.tabPage_General.UseVisualStyleBackColor = true;
            // 
            // lbl_setting_url
            // 
            this.lbl_setting_url.AutoSize = true;
            this.lbl_setting_url.Location = new System.Drawing.Point(15, 18);
            this.lbl_setting_url.Name = "lbl_setting_url";
            this.lbl_setting_url.Size = new System.Drawing.Size(64, 13);
            this.lbl_setting_url.TabIndex = 0;
            this.lbl_setting_url.Text = "Config URL";
            // 
            // tb_setting_url
            // 
            this.tb_setting_url.Location = new System.Drawing.Point(120, 15);
            this.tb_setting_url.Name = "tb_setting_url";
            this.tb_setting_url.Size = new System.Drawing.Size(555, 20);
            this.tb_setting_url.TabIndex = 1;
            // 
            // lbl_profile
            // 
            this.lbl_profile.AutoSize = true;
            this.lbl_profile.Location = new System.Drawing.Point(15, 50);
            this.lbl_profile.Name = "lbl_profile";
            this.lbl_profile.Size = new System.Drawing.Size(36, 13);
            this.lbl_profile.TabIndex = 2;
            this.lbl_profile.Text = "Profile";
            // 
            // cmb_profile
            // 
            this.cmb_profile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_profile.FormattingEnabled = true;
            this.cmb_profile.Location = new System.Drawing.Point(120, 47);
            this.cmb_profile.Name = "cmb_profile";
            this.cmb_profile.Size = new System.Drawing.Size(200, 21);
            this.cmb_profile.TabIndex = 3;
            // 
            // startupCheckBox
            // 
            this.startupCheckBox.AutoSize = true;
            this.startupCheckBox.Location = new System.Drawing.Point(350, 49);
            this.startupCheckBox.Name = "startupCheckBox";
            this.startupCheckBox.Size = new System.Drawing.Size(117, 17);
            this.startupCheckBox.TabIndex = 4;
            this.startupCheckBox.Text = "Start with Windows";
            this.startupCheckBox.UseVisualStyleBackColor = true;
            // 
            // tlp_PresSP
            // 
            this.tlp_PresSP.ColumnCount = 2;
            this.tlp_PresSP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_PresSP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_PresSP.Controls.Add(this.gB_Presence, 0, 0);
            this.tlp_PresSP.Controls.Add(this.pn_screenPopMain, 1, 0);
            this.tlp_PresSP.Location = new System.Drawing.Point(10, 80);
            this.tlp_PresSP.Name = "tlp_PresSP";
            this.tlp_PresSP.RowCount = 1;
            this.tlp_PresSP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_PresSP.Size = new System.Drawing.Size(670, 320);
            this.tlp_PresSP.TabIndex = 5;
            // 
            // gB_Presence
            // 
            this.gB_Presence.Controls.Add(this.chk_presence);
            this.gB_Presence.Controls.Add(this.lbl_exclusion);
            this.gB_Presence.Controls.Add(this.tb_exclusionNum);
            this.gB_Presence.Controls.Add(this.lbl_addExclusioin);
            this.gB_Presence.Controls.Add(this.lb_exclusionList);
            this.gB_Presence.Controls.Add(this.lbl_deleteExclusion);
            this.gB_Presence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gB_Presence.Location = new System.Drawing.Point(3, 3);
            this.gB_Presence.Name = "gB_Presence";
            this.gB_Presence.Size = new System.Drawing.Size(329, 314);
            this.gB_Presence.TabIndex = 0;
            this.gB_Presence.TabStop = false;
            this.gB_Presence.Text = "Presence";
            // 
            // chk_presence
            // 
            this.chk_presence.AutoSize = true;
            this.chk_presence.Location = new System.Drawing.Point(12, 22);
            this.chk_presence.Name = "chk_presence";
            this.chk_presence.Size = new System.Drawing.Size(98, 17);
            this.chk_presence.TabIndex = 0;
            this.chk_presence.Text = "Show presence";
            this.chk_presence.UseVisualStyleBackColor = true;
            // 
            // lbl_exclusion
            // 
            this.lbl_exclusion.AutoSize = true;
            this.lbl_exclusion.Location = new System.Drawing.Point(12, 52);
            this.lbl_exclusion.Name = "lbl_exclusion";
            this.lbl_exclusion.Size = new System.Drawing.Size(71, 13);
            this.lbl_exclusion.TabIndex = 1;
            this.lbl_exclusion.Text = "Exclusion list";
            // 
            // tb_exclusionNum
            // 
            this.tb_exclusionNum.Location = new System.Drawing.Point(12, 72);
            this.tb_exclusionNum.Name = "tb_exclusionNum";
            this.tb_exclusionNum.Size = new System.Drawing.Size(180, 20);
            this.tb_exclusionNum.TabIndex = 2;
            // 
            // lbl_addExclusioin
            // 
            this.lbl_addExclusioin.AutoSize = true;
            this.lbl_addExclusioin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_addExclusioin.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbl_addExclusioin.Location = new System.Drawing.Point(200, 75);
            this.lbl_addExclusioin.Name = "lbl_addExclusioin";
            this.lbl_addExclusioin.Size = new System.Drawing.Size(26, 13);
            this.lbl_addExclusioin.TabIndex = 3;
            this.lbl_addExclusioin.Text = "Add";
            // 
            // lb_exclusionList
            // 
            this.lb_exclusionList.FormattingEnabled = true;
            this.lb_exclusionList.Location = new System.Drawing.Point(12, 100);
            this.lb_exclusionList.Name = "lb_exclusionList";
            this.lb_exclusionList.Size = new System.Drawing.Size(180, 199);
            this.lb_exclusionList.TabIndex = 4;
            // 
            // lbl_deleteExclusion
            // 
            this.lbl_deleteExclusion.AutoSize = true;
            this.lbl_deleteExclusion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_deleteExclusion.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbl_deleteExclusion.Location = new System.Drawing.Point(200, 100);
            this.lbl_deleteExclusion.Name = "lbl_deleteExclusion";
            this.lbl_deleteExclusion.Size = new System.Drawing.Size(38, 13);
            this.lbl_deleteExclusion.TabIndex = 5;
            this.lbl_deleteExclusion.Text = "Delete";
            // 
            // pn_screenPopMain
            // 
            this.pn_screenPopMain.Controls.Add(this.dbtlp_ScreenPop);
            this.pn_screenPopMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_screenPopMain.Location = new System.Drawing.Point(338, 3);
            this.pn_screenPopMain.Name = "pn_screenPopMain";
            this.pn_screenPopMain.Padding = new System.Windows.Forms.Padding(12, 5, 0, 0);
            this.pn_screenPopMain.Size = new System.Drawing.Size(329, 314);
            this.pn_screenPopMain.TabIndex = 1;
            // 
            // dbtlp_ScreenPop
            // 
            this.dbtlp_ScreenPop.ColumnCount = 2;
            this.dbtlp_ScreenPop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.dbtlp_ScreenPop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbtlp_ScreenPop.Controls.Add(this.lbl_SearchContact, 0, 0);
            this.dbtlp_ScreenPop.Controls.Add(this.cb_SearchContact, 1, 0);
            this.dbtlp_ScreenPop.Controls.Add(this.lbl_SearchContactCRM, 0, 1);
            this.dbtlp_ScreenPop.Controls.Add(this.comBox_SearchContact, 1, 1);
            this.dbtlp_ScreenPop.Controls.Add(this.lbl_ShowAs, 0, 2);
            this.dbtlp_ScreenPop.Controls.Add(this.pn_ShowAs, 1, 2);
            this.dbtlp_ScreenPop.Controls.Add(this.lbl_Pattern, 0, 3);
            this.dbtlp_ScreenPop.Controls.Add(this.pn_Pattern, 1, 3);
            this.dbtlp_ScreenPop.Controls.Add(this.pn_PatternList, 1, 4);
            this.dbtlp_ScreenPop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dbtlp_ScreenPop.Location = new System.Drawing.Point(12, 5);
            this.dbtlp_ScreenPop.Name = "dbtlp_ScreenPop";
            this.dbtlp_ScreenPop.RowCount = 5;
            this.dbtlp_ScreenPop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.dbtlp_ScreenPop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.dbtlp_ScreenPop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.dbtlp_ScreenPop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.dbtlp_ScreenPop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dbtlp_ScreenPop.Size = new System.Drawing.Size(317, 309);
            this.dbtlp_ScreenPop.TabIndex = 0;
            // 
            // lbl_SearchContact
            // 
            this.lbl_SearchContact.AutoSize = true;
            this.lbl_SearchContact.Location = new System.Drawing.Point(3, 8);
            this.lbl_SearchContact.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lbl_SearchContact.Name = "lbl_SearchContact";
            this.lbl_SearchContact.Size = new System.Drawing.Size(72, 13);
            this.lbl_SearchContact.TabIndex = 0;
            this.lbl_SearchContact.Text = "Screen pop-up";
            // 
            // cb_SearchContact
            // 
            this.cb_SearchContact.AutoSize = true;
            this.cb_SearchContact.Location = new System.Drawing.Point(110, 6);
            this.cb_SearchContact.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.cb_SearchContact.Name = "cb_SearchContact";
            this.cb_SearchContact.Size = new System.Drawing.Size(98, 17);
            this.cb_SearchContact.TabIndex = 1;
            this.cb_SearchContact.Text = "Search contact";
            this.cb_SearchContact.UseVisualStyleBackColor = true;
            // 
            // lbl_SearchContactCRM
            // 
            this.lbl_SearchContactCRM.AutoSize = true;
            this.lbl_SearchContactCRM.Location = new System.Drawing.Point(3, 38);
            this.lbl_SearchContactCRM.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lbl_SearchContactCRM.Name = "lbl_SearchContactCRM";
            this.lbl_SearchContactCRM.Size = new System.Drawing.Size(51, 13);
            this.lbl_SearchContactCRM.TabIndex = 2;
            this.lbl_SearchContactCRM.Text = "Search in";
            // 
            // comBox_SearchContact
            // 
            this.comBox_SearchContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBox_SearchContact.FormattingEnabled = true;
            this.comBox_SearchContact.Location = new System.Drawing.Point(110, 34);
            this.comBox_SearchContact.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.comBox_SearchContact.Name = "comBox_SearchContact";
            this.comBox_SearchContact.Size = new System.Drawing.Size(160, 21);
            this.comBox_SearchContact.TabIndex = 3;
            // 
            // lbl_ShowAs
            // 
            this.lbl_ShowAs.AutoSize = true;
            this.lbl_ShowAs.Location = new System.Drawing.Point(3, 68);
            this.lbl_ShowAs.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lbl_ShowAs.Name = "lbl_ShowAs";
            this.lbl_ShowAs.Size = new System.Drawing.Size(34, 13);
            this.lbl_ShowAs.TabIndex = 4;
            this.lbl_ShowAs.Text = "Show";
            // 
            // pn_ShowAs
            // 
            this.pn_ShowAs.Controls.Add(this.rb_ShowContact);
            this.pn_ShowAs.Controls.Add(this.rb_ShowMiniPop);
            this.pn_ShowAs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_ShowAs.Location = new System.Drawing.Point(107, 60);
            this.pn_ShowAs.Margin = new System.Windows.Forms.Padding(0);
            this.pn_ShowAs.Name = "pn_ShowAs";
            this.pn_ShowAs.Size = new System.Drawing.Size(210, 30);
            this.pn_ShowAs.TabIndex = 5;
            // 
            // rb_ShowContact
            // 
            this.rb_ShowContact.AutoSize = true;
            this.rb_ShowContact.Location = new System.Drawing.Point(3, 6);
            this.rb_ShowContact.Name = "rb_ShowContact";
            this.rb_ShowContact.Size = new System.Drawing.Size(62, 17);
            this.rb_ShowContact.TabIndex = 0;
            this.rb_ShowContact.TabStop = true;
            this.rb_ShowContact.Text = "Contact";
            this.rb_ShowContact.UseVisualStyleBackColor = true;
            // 
            // rb_ShowMiniPop
            // 
            this.rb_ShowMiniPop.AutoSize = true;
            this.rb_ShowMiniPop.Location = new System.Drawing.Point(90, 6);
            this.rb_ShowMiniPop.Name = "rb_ShowMiniPop";
            this.rb_ShowMiniPop.Size = new System.Drawing.Size(79, 17);
            this.rb_ShowMiniPop.TabIndex = 1;
            this.rb_ShowMiniPop.TabStop = true;
            this.rb_ShowMiniPop.Text = "Mini pop-up";
            this.rb_ShowMiniPop.UseVisualStyleBackColor = true;
            // 
            // lbl_Pattern
            // 
            this.lbl_Pattern.AutoSize = true;
            this.lbl_Pattern.Location = new System.Drawing.Point(3, 98);
            this.lbl_Pattern.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lbl_Pattern.Name = "lbl_Pattern";
            this.lbl_Pattern.Size = new System.Drawing.Size(80, 13);
            this.lbl_Pattern.TabIndex = 6;
            this.lbl_Pattern.Text = "Number pattern";
            // 
            // pn_Pattern
            // 
            this.pn_Pattern.Controls.Add(this.tb_Pattern);
            this.pn_Pattern.Controls.Add(this.lbl_AddPattern);
            this.pn_Pattern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_Pattern.Location = new System.Drawing.Point(107, 90);
            this.pn_Pattern.Margin = new System.Windows.Forms.Padding(0);
            this.pn_Pattern.Name = "pn_Pattern";
            this.pn_Pattern.Size = new System.Drawing.Size(210, 30);
            this.pn_Pattern.TabIndex = 7;
            // 
            // tb_Pattern
            // 
            this.tb_Pattern.Location = new System.Drawing.Point(3, 5);
            this.tb_Pattern.Name = "tb_Pattern";
            this.tb_Pattern.Size = new System.Drawing.Size(150, 20);
            this.tb_Pattern.TabIndex = 0;
            // 
            // lbl_AddPattern
            // 
            this.lbl_AddPattern.AutoSize = true;
            this.lbl_AddPattern.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_AddPattern.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbl_AddPattern.Location = new System.Drawing.Point(160, 8);
            this.lbl_AddPattern.Name = "lbl_AddPattern";
            this.lbl_AddPattern.Size = new System.Drawing.Size(26, 13);
            this.lbl_AddPattern.TabIndex = 1;
            this.lbl_AddPattern.Text = "Add";
            // 
            // pn_PatternList
            // 
            this.pn_PatternList.Controls.Add(this.lb_PatternList);
            this.pn_PatternList.Controls.Add(this.lbl_DeletePattern);
            this.pn_PatternList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pn_PatternList.Location = new System.Drawing.Point(107, 120);
            this.pn_PatternList.Margin = new System.Windows.Forms.Padding(0);
            this.pn_PatternList.Name = "pn_PatternList";
            this.pn_PatternList.Size = new System.Drawing.Size(210, 189);
            this.pn_PatternList.TabIndex = 8;
            // 
            // lb_PatternList
            // 
            this.lb_PatternList.FormattingEnabled = true;
            this.lb_PatternList.Location = new System.Drawing.Point(3, 3);
            this.lb_PatternList.Name = "lb_PatternList";
            this.lb_PatternList.Size = new System.Drawing.Size(150, 160);
            this.lb_PatternList.TabIndex = 0;
            // 
            // lbl_DeletePattern
            // 
            this.lbl_DeletePattern.AutoSize = true;
            this.lbl_DeletePattern.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_DeletePattern.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbl_DeletePattern.Location = new System.Drawing.Point(160, 3);
            this.lbl_DeletePattern.Name = "lbl_DeletePattern";
            this.lbl_DeletePattern.Size = new System.Drawing.Size(38, 13);
            this.lbl_DeletePattern.TabIndex = 1;
            this.lbl_DeletePattern.Text = "Delete";
            // 
            // btn_ClearCredentials
            // 
            this.btn_ClearCredentials.Location = new System.Drawing.Point(15, 415);
            this.btn_ClearCredentials.Name = "btn_ClearCredentials";
            this.btn_ClearCredentials.Size = new System.Drawing.Size(120, 25);
            this.btn_ClearCredentials.TabIndex = 6;
            this.btn_ClearCredentials.Text = "Clear Credentials";
            this.btn_ClearCredentials.UseVisualStyleBackColor = true;
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(500, 415);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(85, 25);
            this.btn_Save.TabIndex = 7;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(592, 415);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(85, 25);
            this.btn_Cancel.TabIndex = 8;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // tabPage_Phone
            // 
            this.tabPage_Phone.Controls.Add(this.cb_PhoneEnable);
            this.tabPage_Phone.Controls.Add(this.lbl_PhoneType);
            this.tabPage_Phone.Controls.Add(this.cB_PhoneType);
            this.tabPage_Phone.Controls.Add(this.cb_UseXMLPhoneIP);
            this.tabPage_Phone.Controls.Add(this.lbl_PhoneAddress);
            this.tabPage_Phone.Controls.Add(this.tb_PhoneAddress);
            this.tabPage_Phone.Controls.Add(this.lbl_PhonePort);
            this.tabPage_Phone.Controls.Add(this.tb_PhonePort);
            this.tabPage_Phone.Controls.Add(this.lbl_PhoneUserName);
            this.tabPage_Phone.Controls.Add(this.tb_PhoneUserName);
            this.tabPage_Phone.Controls.Add(this.lbl_PhonePassword);
            this.tabPage_Phone.Controls.Add(this.tb_PhonePassword);
            this.tabPage_Phone.Controls.Add(this.btn_YealinkSave);
            this.tabPage_Phone.Controls.Add(this.btn_YealinkCancel);
            this.tabPage_Phone.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Phone.Name = "tabPage_Phone";
            this.tabPage_Phone.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Phone.Size = new System.Drawing.Size(692, 454);
            this.tabPage_Phone.TabIndex = 1;
            this.tabPage_Phone.Text = "Phone";
            this.tabPage_Phone.UseVisualStyleBackColor = true;
            // 
            // cb_PhoneEnable
            // 
            this.cb_PhoneEnable.AutoSize = true;
            this.cb_PhoneEnable.Location = new System.Drawing.Point(120, 18);
            this.cb_PhoneEnable.Name = "cb_PhoneEnable";
            this.cb_PhoneEnable.Size = new System.Drawing.Size(113, 17);
            this.cb_PhoneEnable.TabIndex = 0;
            this.cb_PhoneEnable.Text = "Enable desk phone";
            this.cb_PhoneEnable.UseVisualStyleBackColor = true;
            this.cb_PhoneEnable.CheckedChanged += new System.EventHandler(this.cb_PhoneEnable_CheckedChanged);
            // 
            // lbl_PhoneType
            // 
            this.lbl_PhoneType.AutoSize = true;
            this.lbl_PhoneType.Location = new System.Drawing.Point(15, 50);
            this.lbl_PhoneType.Name = "lbl_PhoneType";
            this.lbl_PhoneType.Size = new System.Drawing.Size(61, 13);
            this.lbl_PhoneType.TabIndex = 1;
            this.lbl_PhoneType.Text = "Phone type";
            // 
            // cB_PhoneType
            // 
            this.cB_PhoneType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_PhoneType.FormattingEnabled = true;
            this.cB_PhoneType.Items.AddRange(new object[] {
            "Yealink",
            "Grandstream"});
            this.cB_PhoneType.Location = new System.Drawing.Point(120, 47);
            this.cB_PhoneType.Name = "cB_PhoneType";
            this.cB_PhoneType.Size = new System.Drawing.Size(200, 21);
            this.cB_PhoneType.TabIndex = 2;
            // 
            // cb_UseXMLPhoneIP
            // 
            this.cb_UseXMLPhoneIP.AutoSize = true;
            this.cb_UseXMLPhoneIP.Location = new System.Drawing.Point(120, 80);
            this.cb_UseXMLPhoneIP.Name = "cb_UseXMLPhoneIP";
            this.cb_UseXMLPhoneIP.Size = new System.Drawing.Size(196, 17);
            this.cb_UseXMLPhoneIP.TabIndex = 3;
            this.cb_UseXMLPhoneIP.Text = "Take the phone address from the server";
            this.cb_UseXMLPhoneIP.UseVisualStyleBackColor = true;
            // 
            // lbl_PhoneAddress
            // 
            this.lbl_PhoneAddress.AutoSize = true;
            this.lbl_PhoneAddress.Location = new System.Drawing.Point(15, 113);
            this.lbl_PhoneAddress.Name = "lbl_PhoneAddress";
            this.lbl_PhoneAddress.Size = new System.Drawing.Size(45, 13);
            this.lbl_PhoneAddress.TabIndex = 4;
            this.lbl_PhoneAddress.Text = "Address";
            // 
            // tb_PhoneAddress
            // 
            this.tb_PhoneAddress.Location = new System.Drawing.Point(120, 110);
            this.tb_PhoneAddress.Name = "tb_PhoneAddress";
            this.tb_PhoneAddress.Size = new System.Drawing.Size(200, 20);
            this.tb_PhoneAddress.TabIndex = 5;
            // 
            // lbl_PhonePort
            // 
            this.lbl_PhonePort.AutoSize = true;
            this.lbl_PhonePort.Location = new System.Drawing.Point(15, 143);
            this.lbl_PhonePort.Name = "lbl_PhonePort";
            this.lbl_PhonePort.Size = new System.Drawing.Size(26, 13);
            this.lbl_PhonePort.TabIndex = 6;
            this.lbl_PhonePort.Text = "Port";
            // 
            // tb_PhonePort
            // 
            this.tb_PhonePort.Location = new System.Drawing.Point(120, 140);
            this.tb_PhonePort.Name = "tb_PhonePort";
            this.tb_PhonePort.Size = new System.Drawing.Size(200, 20);
            this.tb_PhonePort.TabIndex = 7;
            // 
            // lbl_PhoneUserName
            // 
            this.lbl_PhoneUserName.AutoSize = true;
            this.lbl_PhoneUserName.Location = new System.Drawing.Point(15, 173);
            this.lbl_PhoneUserName.Name = "lbl_PhoneUserName";
            this.lbl_PhoneUserName.Size = new System.Drawing.Size(58, 13);
            this.lbl_PhoneUserName.TabIndex = 8;
            this.lbl_PhoneUserName.Text = "User name";
            // 
            // tb_PhoneUserName
            // 
            this.tb_PhoneUserName.Location = new System.Drawing.Point(120, 170);
            this.tb_PhoneUserName.Name = "tb_PhoneUserName";
            this.tb_PhoneUserName.Size = new System.Drawing.Size(200, 20);
            this.tb_PhoneUserName.TabIndex = 9;
            // 
            // lbl_PhonePassword
            // 
            this.lbl_PhonePassword.AutoSize = true;
            this.lbl_PhonePassword.Location = new System.Drawing.Point(15, 203);
            this.lbl_PhonePassword.Name = "lbl_PhonePassword";
            this.lbl_PhonePassword.Size = new System.Drawing.Size(53, 13);
            this.lbl_PhonePassword.TabIndex = 10;
            this.lbl_PhonePassword.Text = "Password";
            // 
            // tb_PhonePassword
            // 
            this.tb_PhonePassword.Location = new System.Drawing.Point(120, 200);
            this.tb_PhonePassword.Name = "tb_PhonePassword";
            this.tb_PhonePassword.Size = new System.Drawing.Size(200, 20);
            this.tb_PhonePassword.TabIndex = 11;
            this.tb_PhonePassword.UseSystemPasswordChar = true;
            // 
            // btn_YealinkSave
            // 
            this.btn_YealinkSave.Location = new System.Drawing.Point(500, 415);
            this.btn_YealinkSave.Name = "btn_YealinkSave";
            this.btn_YealinkSave.Size = new System.Drawing.Size(85, 25);
            this.btn_YealinkSave.TabIndex = 12;
            this.btn_YealinkSave.Text = "Save";
            this.btn_YealinkSave.UseVisualStyleBackColor = true;
            // 
            // btn_YealinkCancel
            // 
            this.btn_YealinkCancel.Location = new System.Drawing.Point(592, 415);
            this.btn_YealinkCancel.Name = "btn_YealinkCancel";
            this.btn_YealinkCancel.Size = new System.Drawing.Size(85, 25);
            this.btn_YealinkCancel.TabIndex = 13;
            this.btn_YealinkCancel.Text = "Cancel";
            this.btn_YealinkCancel.UseVisualStyleBackColor = true;
            // 
            // tabPage_Integrations
            // 
            this.tabPage_Integrations.Controls.Add(this.lbl_Database_CRM);
            this.tabPage_Integrations.Controls.Add(this.cB_Database_CRM);
            this.tabPage_Integrations.Controls.Add(this.pn_Integration);
            this.tabPage_Integrations.Controls.Add(this.cb_IsGSuiteContact);
            this.tabPage_Integrations.Controls.Add(this.cB_IsSyncGSuiteCalendars);
            this.tabPage_Integrations.Controls.Add(this.btn_SaveOffice365);
            this.tabPage_Integrations.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Integrations.Name = "tabPage_Integrations";
            this.tabPage_Integrations.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Integrations.Size = new System.Drawing.Size(692, 454);
            this.tabPage_Integrations.TabIndex = 2;
            this.tabPage_Integrations.Text = "Integrations";
            this.tabPage_Integrations.UseVisualStyleBackColor = true;
            // 
            // lbl_Database_CRM
            // 
            this.lbl_Database_CRM.AutoSize = true;
            this.lbl_Database_CRM.Location = new System.Drawing.Point(15, 18);
            this.lbl_Database_CRM.Name = "lbl_Database_CRM";
            this.lbl_Database_CRM.Size = new System.Drawing.Size(57, 13);
            this.lbl_Database_CRM.TabIndex = 0;
            this.lbl_Database_CRM.Text = "Integration";
            // 
            // cB_Database_CRM
            // 
            this.cB_Database_CRM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Database_CRM.FormattingEnabled = true;
            this.cB_Database_CRM.Location = new System.Drawing.Point(120, 15);
            this.cB_Database_CRM.Name = "cB_Database_CRM";
            this.cB_Database_CRM.Size = new System.Drawing.Size(200, 21);
            this.cB_Database_CRM.TabIndex = 1;
            this.cB_Database_CRM.SelectedIndexChanged += new System.EventHandler(this.cB_Database_CRM_SelectedIndexChanged);
            // 
            // pn_Integration
            // 
            this.pn_Integration.Controls.Add(this.userControl_MSOffice365_Settings_v21);
            this.pn_Integration.Controls.Add(this.userControl_GoogleGSuit_Settings1);
            this.pn_Integration.Controls.Add(this.userControl_MSDynamics365_Settings1);
            this.pn_Integration.Controls.Add(this.userControl_HubSpot_Settings1);
            this.pn_Integration.Controls.Add(this.userControl_Workbooks_Settings1);
            this.pn_Integration.Controls.Add(this.userControl_Freshdesk_Settings1);
            this.pn_Integration.Controls.Add(this.userControl_Pipedrive_Settings1);
            this.pn_Integration.Location = new System.Drawing.Point(120, 50);
            this.pn_Integration.Name = "pn_Integration";
            this.pn_Integration.Size = new System.Drawing.Size(325, 235);
            this.pn_Integration.TabIndex = 2;
            // 
            // userControl_MSOffice365_Settings_v21
            // 
            this.userControl_MSOffice365_Settings_v21.Location = new System.Drawing.Point(0, 0);
            this.userControl_MSOffice365_Settings_v21.Name = "userControl_MSOffice365_Settings_v21";
            this.userControl_MSOffice365_Settings_v21.Size = new System.Drawing.Size(325, 235);
            this.userControl_MSOffice365_Settings_v21.TabIndex = 0;
            // 
            // userControl_GoogleGSuit_Settings1
            // 
            this.userControl_GoogleGSuit_Settings1.Location = new System.Drawing.Point(0, 0);
            this.userControl_GoogleGSuit_Settings1.Name = "userControl_GoogleGSuit_Settings1";
            this.userControl_GoogleGSuit_Settings1.Size = new System.Drawing.Size(325, 235);
            this.userControl_GoogleGSuit_Settings1.TabIndex = 1;
            this.userControl_GoogleGSuit_Settings1.Visible = false;
            // 
            // userControl_MSDynamics365_Settings1
            // 
            this.userControl_MSDynamics365_Settings1.Location = new System.Drawing.Point(0, 0);
            this.userControl_MSDynamics365_Settings1.Name = "userControl_MSDynamics365_Settings1";
            this.userControl_MSDynamics365_Settings1.Size = new System.Drawing.Size(325, 235);
            this.userControl_MSDynamics365_Settings1.TabIndex = 2;
            this.userControl_MSDynamics365_Settings1.Visible = false;
            // 
            // userControl_HubSpot_Settings1
            // 
            this.userControl_HubSpot_Settings1.Location = new System.Drawing.Point(0, 0);
            this.userControl_HubSpot_Settings1.Name = "userControl_HubSpot_Settings1";
            this.userControl_HubSpot_Settings1.Size = new System.Drawing.Size(325, 235);
            this.userControl_HubSpot_Settings1.TabIndex = 3;
            this.userControl_HubSpot_Settings1.Visible = false;
            // 
            // userControl_Workbooks_Settings1
            // 
            this.userControl_Workbooks_Settings1.Location = new System.Drawing.Point(0, 0);
            this.userControl_Workbooks_Settings1.Name = "userControl_Workbooks_Settings1";
            this.userControl_Workbooks_Settings1.Size = new System.Drawing.Size(325, 235);
            this.userControl_Workbooks_Settings1.TabIndex = 4;
            this.userControl_Workbooks_Settings1.Visible = false;
            // 
            // userControl_Freshdesk_Settings1
            // 
            this.userControl_Freshdesk_Settings1.Location = new System.Drawing.Point(0, 0);
            this.userControl_Freshdesk_Settings1.Name = "userControl_Freshdesk_Settings1";
            this.userControl_Freshdesk_Settings1.Size = new System.Drawing.Size(325, 235);
            this.userControl_Freshdesk_Settings1.TabIndex = 5;
            this.userControl_Freshdesk_Settings1.Visible = false;
            // 
            // userControl_Pipedrive_Settings1
            // 
            this.userControl_Pipedrive_Settings1.Location = new System.Drawing.Point(0, 0);
            this.userControl_Pipedrive_Settings1.Name = "userControl_Pipedrive_Settings1";
            this.userControl_Pipedrive_Settings1.Size = new System.Drawing.Size(325, 235);
            this.userControl_Pipedrive_Settings1.TabIndex = 6;
            this.userControl_Pipedrive_Settings1.Visible = false;
            // 
            // cb_IsGSuiteContact
            // 
            this.cb_IsGSuiteContact.AutoSize = true;
            this.cb_IsGSuiteContact.Location = new System.Drawing.Point(120, 295);
            this.cb_IsGSuiteContact.Name = "cb_IsGSuiteContact";
            this.cb_IsGSuiteContact.Size = new System.Drawing.Size(131, 17);
            this.cb_IsGSuiteContact.TabIndex = 3;
            this.cb_IsGSuiteContact.Text = "Sync G-Suite Contacts";
            this.cb_IsGSuiteContact.UseVisualStyleBackColor = true;
            this.cb_IsGSuiteContact.Visible = false;
            // 
            // cB_IsSyncGSuiteCalendars
            // 
            this.cB_IsSyncGSuiteCalendars.AutoSize = true;
            this.cB_IsSyncGSuiteCalendars.Location = new System.Drawing.Point(120, 320);
            this.cB_IsSyncGSuiteCalendars.Name = "cB_IsSyncGSuiteCalendars";
            this.cB_IsSyncGSuiteCalendars.Size = new System.Drawing.Size(137, 17);
            this.cB_IsSyncGSuiteCalendars.TabIndex = 4;
            this.cB_IsSyncGSuiteCalendars.Text = "Sync G-Suite Calendars";
            this.cB_IsSyncGSuiteCalendars.UseVisualStyleBackColor = true;
            this.cB_IsSyncGSuiteCalendars.Visible = false;
            // 
            // btn_SaveOffice365
            // 
            this.btn_SaveOffice365.Location = new System.Drawing.Point(592, 415);
            this.btn_SaveOffice365.Name = "btn_SaveOffice365";
            this.btn_SaveOffice365.Size = new System.Drawing.Size(85, 25);
            this.btn_SaveOffice365.TabIndex = 5;
            this.btn_SaveOffice365.Text = "Save";
            this.btn_SaveOffice365.UseVisualStyleBackColor = true;
            // 
            // FrmSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(700, 480);
            this.Controls.Add(this.tabControl_Settings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSettings_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FrmSettings_VisibleChanged);
            this.tabControl_Settings.ResumeLayout(false);
            this.tabPage_General.ResumeLayout(false);
            this.tabPage_General.PerformLayout();
            this.tlp_PresSP.ResumeLayout(false);
            this.gB_Presence.ResumeLayout(false);
            this.gB_Presence.PerformLayout();
            this.pn_screenPopMain.ResumeLayout(false);
            this.dbtlp_ScreenPop.ResumeLayout(false);
            this.dbtlp_ScreenPop.PerformLayout();
            this.pn_ShowAs.ResumeLayout(false);
            this.pn_ShowAs.PerformLayout();
            this.pn_Pattern.ResumeLayout(false);
            this.pn_Pattern.PerformLayout();
            this.pn_PatternList.ResumeLayout(false);
            this.pn_PatternList.PerformLayout();
            this.tabPage_Phone.ResumeLayout(false);
            this.tabPage_Phone.PerformLayout();
            this.tabPage_Integrations.ResumeLayout(false);
            this.tabPage_Integrations.PerformLayout();
            this.pn_Integration.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Chooses which device handles click-to-dial for a service and remembers the choice.
 * SetCallingDevice resolves the device rows for a service through three DataTables. It picks the
 * device directly when there is one, or opens a modal frm_CallingDevices list when there are
 * several, preselecting the name read from app settings. Both paths end in the static
 * SetSelectedDevice, which stores the choice in static fields shared by all instances, saves its
 * name through ConfigSettings and logs it. Device_Calling is the record carried along this path
 * and shown in the combo box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using LogApp;
using System.Data;
using ElleLix.Properties;

namespace ElleLix.SettingsData
{
    public class CallingDevicesHelper
    {
        /// <summary>
        /// Static, so the current choice is shared by every helper instance and by the form's Save
        /// handler, which holds no helper reference.
        /// </summary>
        private static Device_Calling CallingDevice_Selected = null;
        public static string CallingDeviceName_Selected = string.Empty;

        private const string DTColumnName_Devices_Id = "Devices_Id";
        private const string DTColumnName_Name = "Name";
        private const string DTColumnName_Type = "Type";
        private const string DTColumnName_Description = "Description";

        /// <summary>
        /// Clears the previous selection first, so when no device is found, or a lookup throws, the
        /// selection stays empty rather than stale. Any exception is logged here and not rethrown.
        /// </summary>
        public void SetCallingDevice(int ServiceID, DataTable dt_Extension, DataTable dt_devices, DataTable dt_device)
        {
            try
            {
                CallingDevice_Selected = null;
                CallingDeviceName_Selected = string.Empty;

                List<Device_Calling> Devices_List = GetDevices(ServiceID, dt_Extension, dt_devices, dt_device);

                // Example: three matching devices open the dialog, one is picked without asking,
                // and zero only logs the extension number.
                if (Devices_List.Count > 1)
                {
                    //select current device, if was saved
                    string saved_DeviceSelectedName = LoadSelectedDevice(Devices_List);

                    // ShowDialog blocks until the form closes; the choice is recorded by the
                    // form's Save handler calling SetSelectedDevice, not by a value read back
                    // here.
                    using (frm_CallingDevices frm_calling_devices = new frm_CallingDevices(Devices_List, saved_DeviceSelectedName))
                    {
                        frm_calling_devices.ShowDialog();
                    }
                }
                else if (Devices_List.Count == 1)
                {
                    SetSelectedDevice(Devices_List[0]);
                }
                else
                {
                    // Select(...)[0] throws when no extension row has this service id; the outer
                    // catch then logs that error instead of this message.
                    string curExt = dt_Extension.Select("[service_id] = " + ServiceID)[0]["Number"].ToString().Trim();
                    Log4Net.WriteLog("CurrentExt: [ " + curExt + " ]. There is no Device for Click to dial in appconfig.xml", LogType.LOG_INFO);
                }
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        /// <summary>
        /// Assigns the static device before reading Name, so a null argument leaves
        /// CallingDevice_Selected null, the NullReferenceException is logged, and nothing is saved.
        /// </summary>
        public static void SetSelectedDevice(Device_Calling SDevice)
        {
            try
            {
                CallingDevice_Selected = SDevice;
                CallingDeviceName_Selected = SDevice.Name;

                ConfigSettings.SaveSetting("CallingDeviceName_Selected", SDevice.Name);

                Log4Net.WriteLog("Selected Device for Click to dial is: Name [ " + SDevice.Name + " ] Device [ " + SDevice.ToString() + " ] ", LogType.LOG_INFO);
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        /// <summary>
        /// Returns the trimmed saved name, or empty when it cannot be read: a missing key gives
        /// null from AppSettings, Trim then throws, and the catch logs it.
        /// </summary>
        private string LoadSelectedDevice(List<Device_Calling> Devices_XML)
        {
            string deviceName = string.Empty;

            try
            {
                deviceName = ConfigurationManager.AppSettings["CallingDeviceName_Selected"].Trim();
            }
            catch (Exception ex)
            {
                Log4Net.WriteLog(ex.ToString(), LogType.LOG_ERROR);
            }

            return deviceName;
        }

        /// <summary>
        /// Follows the service id through three tables: service_id to Extension_Id in dt_Extension,
        /// Extension_Id to Devices_Id in dt_devices, then every dt_device row with that Devices_Id
        /// becomes a device. Example: service 5 maps to extension 12, which maps to group 3, so
        /// each row with Devices_Id 3 is returned. A failed lookup yields an empty list; a failure
        /// while reading rows returns the devices added so far.
        /// </summary>
        private List<Device_Calling> GetDevices(int ServiceID, DataTable dt_Extension, DataTable dt_devices, DataTable dt_device)
        {
            List<Device_Calling> Devices_List = new List<Device_Calling>();

            try
            {
                // A null or empty device table skips the lookups and returns an empty list.
                if (dt_device != null && dt_device.Rows.Count > 0)
                {
                    int ExtId = Convert.ToInt32(dt_Extension.Select("[service_id] = " + ServiceID)[0]["Extension_Id"]);
                    int DevicesId = Convert.ToInt32(dt_devices.Select("[Extension_Id] = " + ExtId)[0][DTColumnName_Devices_Id]);

                    foreach (DataRow row in dt_device.Select("[Devices_Id] = " + DevicesId))
                    {
                        Device_Calling device = new Device_Calling();
                        device.Name = row[DTColumnName_Name].ToString();
                        device.Type = row[DTColumnName_Type].ToString();
                        device.Description = row[DTColumnName_Description].ToString();
                        Devices_List.Add(device);
                    }
                }
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }

            return Devices_List;
        }
    }

    /// <summary>
    /// One device row; the fields default to empty strings, so ToString and comparisons start from
    /// non-null values.
    /// </summary>
    public class Device_Calling
    {
        public string Name = string.Empty;
        public string Type = string.Empty;
        public string Description = string.Empty;

        /// <summary>
        /// Also supplies the combo box text, since the box is bound without a DisplayMember.
        /// Example: Type "SIP", Name "Desk", Description "Front" gives "SIP Device Desk Front".
        /// </summary>
        public override string ToString()
        {
            string DeviceData = string.Empty;

            try
            {
                DeviceData = this.Type + " ";
                DeviceData = DeviceData + "Device ";
                DeviceData = DeviceData + Name + " ";
                DeviceData = DeviceData + Description ?? "";
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
            return DeviceData;
        }

        /// <summary>
        /// Compares Name, then Type, then Description by string value and stops at the first
        /// difference. A null argument throws inside the try, which logs it and returns false.
        /// </summary>
        public bool isEqual(Device_Calling device)
        {
            bool IsEquale = true;
            try
            {
                if (device.Name != this.Name)
                    IsEquale = false;
                else if (device.Type != this.Type)
                    IsEquale = false;
                else if (device.Description != this.Description)
                    IsEquale = false;
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
                IsEquale = false;
            }
            return IsEquale;
        }
    }

    /// <summary>
    /// Modal picker shown by SetCallingDevice when several devices match.
    /// </summary>
    public class frm_CallingDevices : Form
    {
        private IContainer components = null;
        public Label lbl__Device;
        public ComboBox comB_Devices;
        public Label lbl__Devices;
        public Button btn_Save;

        private BindingSource BindingSourcePrimary = new BindingSource();

        /// <summary>
        /// The second argument is a device name to preselect, not a device.
        /// </summary>
        public frm_CallingDevices(List<Device_Calling> Devices_XML, string CallingDevice_Selected)
        {
            try
            {
                InitializeComponent();
                Fill_comB_Devices(Devices_XML, CallingDevice_Selected);
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        private void Fill_comB_Devices(List<Device_Calling> Devices_XML, string DeviceName)
        {
            try
            {
                // Clearing DataSource first drops any earlier binding before the list is attached.
                comB_Devices.DataSource = null;
                BindingSourcePrimary.DataSource = Devices_XML;
                // The combo box gets the list itself, so its items are the same Device_Calling
                // objects as in Devices_XML.
                comB_Devices.DataSource = BindingSourcePrimary.DataSource;

                // Preselects the first device whose Name matches exactly; with a blank name or no
                // match, the combo box keeps its default selection.
                if (!string.IsNullOrWhiteSpace(DeviceName))
                {
                    Device_Calling Item_Selected = null;
                    //search item in comboBox items
                    foreach (Device_Calling item in Devices_XML)
                        if (item.Name == DeviceName)
                        {
                            Item_Selected = item;
                            break;
                        }

                    // Contains succeeds because the item came from the same list the box is bound
                    // to.
                    if (Item_Selected != null)
                        if (comB_Devices.Items.Contains(Item_Selected))
                            comB_Devices.SelectedItem = Item_Selected;
                }
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem can be null when the list is empty; SetSelectedDevice then logs the
                // error and the form still closes. With ControlBox turned off, this handler is the
                // form's only on-screen way to close.
                CallingDevicesHelper.SetSelectedDevice((Device_Calling)comB_Devices.SelectedItem);
                this.Close();
            }
            catch (Exception er)
            {
                Log4Net.WriteLog(er.ToString(), LogType.LOG_ERROR);
            }
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_CallingDevices));
            this.lbl__Device = new Label();
            this.comB_Devices = new ComboBox();
            this.lbl__Devices = new Label();
            this.btn_Save = new Button();
            this.SuspendLayout();
            // 
            // lbl__Device
            // 
            this.lbl__Device.AutoSize = true;
            this.lbl__Device.BackColor = Color.Transparent;
            this.lbl__Device.Font = new Font("Arial Narrow", 13F, FontStyle.Bold);
            this.lbl__Device.ForeColor = SystemColors.ControlDarkDark;
            this.lbl__Device.Location = new Point(25, 102);
            this.lbl__Device.Name = "lbl__Device";
            this.lbl__Device.Size = new Size(103, 22);
            this.lbl__Device.TabIndex = 33;
            this.lbl__Device.Text = "Select Device";
            // 
            // comB_Devices
            // 
            this.comB_Devices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comB_Devices.Font = new Font("Arial Narrow", 12F);
            this.comB_Devices.ForeColor = SystemColors.ControlDarkDark;
            this.comB_Devices.FormattingEnabled = true;
            this.comB_Devices.Location = new Point(134, 100);
            this.comB_Devices.Name = "comB_Devices";
            this.comB_Devices.Size = new Size(280, 28);
            this.comB_Devices.TabIndex = 32;
            // 
            // lbl__Devices
            // 
            this.lbl__Devices.AutoSize = true;
            this.lbl__Devices.BackColor = Color.Transparent;
            this.lbl__Devices.Font = new Font("Arial Narrow", 13.5F, FontStyle.Bold);
            this.lbl__Devices.ForeColor = SystemColors.ControlDarkDark;
            this.lbl__Devices.Location = new Point(25, 62);
            this.lbl__Devices.Name = "lbl__Devices";
            this.lbl__Devices.Size = new Size(167, 22);
            this.lbl__Devices.TabIndex = 34;
            this.lbl__Devices.Text = "Devices to Place a Call";
            this.lbl__Devices.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btn_Save
            // 
            this.btn_Save.Cursor = Cursors.Hand;
            this.btn_Save.Font = new Font("Arial Narrow", 12F);
            this.btn_Save.ForeColor = SystemColors.ControlDarkDark;
            this.btn_Save.Location = new Point(324, 143);
            this.btn_Save.Margin = new Padding(0);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new Size(90, 28);
            this.btn_Save.TabIndex = 35;
            this.btn_Save.Text = "Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            // 
            // frm_CallingDevices
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImage = Resources.pop_screen2;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(451, 194);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.lbl__Devices);
            this.Controls.Add(this.lbl__Device);
            this.Controls.Add(this.comB_Devices);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frm_CallingDevices";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Devices";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

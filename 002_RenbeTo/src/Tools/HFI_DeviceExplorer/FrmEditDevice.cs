/*
 * A modal dialog for entering a device's name, IP address or DNS name, startup mode and process
 * data watchdog timeout. ShowAddDialog and ShowEditDialog each create the form, show it with
 * ShowDialog, copy the control values into a Device only when the result is OK, and then dispose
 * the form. The OK and Cancel handlers set DialogResult and close the form, which ends ShowDialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RenbeTo.Tools.HFI_DeviceExplorer
{
	public class FrmEditDevice : System.Windows.Forms.Form
	{
        private Button _btnOk;
        private Button _btnCancel;
        private GroupBox _grpModeSettings;
        private GroupBox _grpDeviceSettings;
        private TextBox _txtIpAddress;
        private TextBox _txtDeviceName;
        private Label _label2;
        private Label _label1;
        private ToolTip _toolTip1;
        private RadioButton _rbtnDefaultMode;
        private RadioButton _rbtnExpertMode;
        private RadioButton _rbtnPnPMode;
        private Label _lblProcessDataWatchdog;
        private TextBox _tbxProcessDataWatchdog;
        private Label _lblMs;
        /// <summary>
        /// Owns the tooltip component, so disposing this container in Dispose also releases the
        /// tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FrmEditDevice()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEditDevice));
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._grpModeSettings = new System.Windows.Forms.GroupBox();
            this._lblMs = new System.Windows.Forms.Label();
            this._lblProcessDataWatchdog = new System.Windows.Forms.Label();
            this._tbxProcessDataWatchdog = new System.Windows.Forms.TextBox();
            this._rbtnPnPMode = new System.Windows.Forms.RadioButton();
            this._rbtnExpertMode = new System.Windows.Forms.RadioButton();
            this._rbtnDefaultMode = new System.Windows.Forms.RadioButton();
            this._grpDeviceSettings = new System.Windows.Forms.GroupBox();
            this._txtIpAddress = new System.Windows.Forms.TextBox();
            this._txtDeviceName = new System.Windows.Forms.TextBox();
            this._label2 = new System.Windows.Forms.Label();
            this._label1 = new System.Windows.Forms.Label();
            this._toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._grpModeSettings.SuspendLayout();
            this._grpDeviceSettings.SuspendLayout();
            this.SuspendLayout();
            //
            // _btnOk
            //
            this._btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnOk.Location = new System.Drawing.Point(156, 223);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 4;
            this._btnOk.Text = "&OK";
            this._btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // _btnCancel
            //
            this._btnCancel.Location = new System.Drawing.Point(237, 223);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "&Cancel";
            this._btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // _grpModeSettings
            //
            this._grpModeSettings.Controls.Add(this._lblMs);
            this._grpModeSettings.Controls.Add(this._lblProcessDataWatchdog);
            this._grpModeSettings.Controls.Add(this._tbxProcessDataWatchdog);
            this._grpModeSettings.Controls.Add(this._rbtnPnPMode);
            this._grpModeSettings.Controls.Add(this._rbtnExpertMode);
            this._grpModeSettings.Controls.Add(this._rbtnDefaultMode);
            this._grpModeSettings.Location = new System.Drawing.Point(8, 95);
            this._grpModeSettings.Name = "_grpModeSettings";
            this._grpModeSettings.Size = new System.Drawing.Size(304, 113);
            this._grpModeSettings.TabIndex = 19;
            this._grpModeSettings.TabStop = false;
            this._grpModeSettings.Text = "Initialize this settings after reading configuration";
            //
            // _lblMs
            //
            this._lblMs.AutoSize = true;
            this._lblMs.Location = new System.Drawing.Point(259, 90);
            this._lblMs.Name = "_lblMs";
            this._lblMs.Size = new System.Drawing.Size(26, 13);
            this._lblMs.TabIndex = 9;
            this._lblMs.Text = "[ms]";
            //
            // _lblProcessDataWatchdog
            //
            this._lblProcessDataWatchdog.AutoSize = true;
            this._lblProcessDataWatchdog.Location = new System.Drawing.Point(18, 90);
            this._lblProcessDataWatchdog.Name = "_lblProcessDataWatchdog";
            this._lblProcessDataWatchdog.Size = new System.Drawing.Size(165, 13);
            this._lblProcessDataWatchdog.TabIndex = 8;
            this._lblProcessDataWatchdog.Text = "Process Data Watchdog Timeout";
            //
            // _tbxProcessDataWatchdog
            //
            this._tbxProcessDataWatchdog.Location = new System.Drawing.Point(189, 87);
            this._tbxProcessDataWatchdog.Name = "_tbxProcessDataWatchdog";
            this._tbxProcessDataWatchdog.Size = new System.Drawing.Size(64, 20);
            this._tbxProcessDataWatchdog.TabIndex = 7;
            this._tbxProcessDataWatchdog.Text = "500";
            //
            // _rbtnPnPMode
            //
            this._rbtnPnPMode.Location = new System.Drawing.Point(21, 63);
            this._rbtnPnPMode.Name = "_rbtnPnPMode";
            this._rbtnPnPMode.Size = new System.Drawing.Size(120, 24);
            this._rbtnPnPMode.TabIndex = 6;
            this._rbtnPnPMode.Text = "PnP mode";
            this._toolTip1.SetToolTip(this._rbtnPnPMode, "Check this button if you want to enable the PnP-Mode after reading the configurat" +
                    "ion.");
            //
            // _rbtnExpertMode
            //
            this._rbtnExpertMode.Location = new System.Drawing.Point(21, 42);
            this._rbtnExpertMode.Name = "_rbtnExpertMode";
            this._rbtnExpertMode.Size = new System.Drawing.Size(104, 24);
            this._rbtnExpertMode.TabIndex = 5;
            this._rbtnExpertMode.Text = "Expert mode";
            this._toolTip1.SetToolTip(this._rbtnExpertMode, "Check this button if you want to enable the Expert-Mode after reading the configu" +
                    "ration.");
            //
            // _rbtnDefaultMode
            //
            this._rbtnDefaultMode.Checked = true;
            this._rbtnDefaultMode.Location = new System.Drawing.Point(21, 23);
            this._rbtnDefaultMode.Name = "_rbtnDefaultMode";
            this._rbtnDefaultMode.Size = new System.Drawing.Size(104, 24);
            this._rbtnDefaultMode.TabIndex = 4;
            this._rbtnDefaultMode.TabStop = true;
            this._rbtnDefaultMode.Text = "Default mode";
            this._toolTip1.SetToolTip(this._rbtnDefaultMode, "Check this button if you want to activate no modes after reading the configurati" +
                    "on.");
            //
            // _grpDeviceSettings
            //
            this._grpDeviceSettings.Controls.Add(this._txtIpAddress);
            this._grpDeviceSettings.Controls.Add(this._txtDeviceName);
            this._grpDeviceSettings.Controls.Add(this._label2);
            this._grpDeviceSettings.Controls.Add(this._label1);
            this._grpDeviceSettings.Location = new System.Drawing.Point(8, 8);
            this._grpDeviceSettings.Name = "_grpDeviceSettings";
            this._grpDeviceSettings.Size = new System.Drawing.Size(304, 81);
            this._grpDeviceSettings.TabIndex = 20;
            this._grpDeviceSettings.TabStop = false;
            this._grpDeviceSettings.Text = "Device settings";
            //
            // _txtIpAddress
            //
            this._txtIpAddress.Location = new System.Drawing.Point(88, 50);
            this._txtIpAddress.Name = "_txtIpAddress";
            this._txtIpAddress.Size = new System.Drawing.Size(135, 20);
            this._txtIpAddress.TabIndex = 1;
            this._txtIpAddress.Text = "127.0.0.1";
            this._toolTip1.SetToolTip(this._txtIpAddress, "IP address dot notation or DNS-Name.");
            //
            // _txtDeviceName
            //
            this._txtDeviceName.Location = new System.Drawing.Point(88, 24);
            this._txtDeviceName.Name = "_txtDeviceName";
            this._txtDeviceName.Size = new System.Drawing.Size(208, 20);
            this._txtDeviceName.TabIndex = 0;
            this._txtDeviceName.Text = "-";
            this._toolTip1.SetToolTip(this._txtDeviceName, "Devicename or description for the Device-List.");
            //
            // _label2
            //
            this._label2.Location = new System.Drawing.Point(8, 46);
            this._label2.Name = "_label2";
            this._label2.Size = new System.Drawing.Size(74, 24);
            this._label2.TabIndex = 5;
            this._label2.Text = "IP Address";
            this._label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // _label1
            //
            this._label1.Location = new System.Drawing.Point(16, 24);
            this._label1.Name = "_label1";
            this._label1.Size = new System.Drawing.Size(64, 23);
            this._label1.TabIndex = 4;
            this._label1.Text = "Name";
            this._label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // FrmEditDevice
            //
            this.AcceptButton = this._btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(322, 258);
            this.Controls.Add(this._grpDeviceSettings);
            this.Controls.Add(this._grpModeSettings);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEditDevice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Editor";
            this.TopMost = true;
            this._grpModeSettings.ResumeLayout(false);
            this._grpModeSettings.PerformLayout();
            this._grpDeviceSettings.ResumeLayout(false);
            this._grpDeviceSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This assignment is what makes ShowDialog return OK, because the designer gives this
        /// button a DialogResult of Cancel.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Returns a new Device when the user confirms, and null when the dialog is cancelled or
        /// closed any other way.
        /// </summary>
        public static Device ShowAddDialog()
        {
            FrmEditDevice frmEditDevice = new FrmEditDevice();
            frmEditDevice.Text = "Add New Device";
            if (frmEditDevice.ShowDialog() != DialogResult.OK)
            {
                frmEditDevice.Dispose();
                return null;
            }
            Device newDevice = new Device();
            newDevice.Name = frmEditDevice._txtDeviceName.Text;
            newDevice.IpAddress = frmEditDevice._txtIpAddress.Text;
            // The three radio buttons share one group box, so only one can be checked at a time;
            // with Default mode checked, both settings are false.
            newDevice.ExpertModeSetting = frmEditDevice._rbtnExpertMode.Checked;
            newDevice.PlugPlaySetting = frmEditDevice._rbtnPnPMode.Checked;
            try
            {
                // If the text is not an integer (for example "5s"), a message is shown and this
                // property is not assigned here, but the device is still returned.
                newDevice.ProcessDataWatchdogTime = Int32.Parse(frmEditDevice._tbxProcessDataWatchdog.Text);
            }
            catch
            {
                MessageBox.Show("The entered value \"Process Data Watchdog\" is not an integer", Application.ProductName);
            }
            frmEditDevice.Dispose();
            return newDevice;
        }

        /// <summary>
        /// Edits the passed device in place and returns that same reference; on cancel, the device
        /// is returned unchanged.
        /// </summary>
        public static Device ShowEditDialog(Device device)
        {
            FrmEditDevice frmEditDevice = new FrmEditDevice();
            frmEditDevice.Text = "Edit Device Parameter";
            frmEditDevice._txtDeviceName.Text = device.Name;
            frmEditDevice._txtIpAddress.Text = device.IpAddress;
            frmEditDevice._rbtnExpertMode.Checked = device.ExpertModeSetting;
            frmEditDevice._rbtnPnPMode.Checked = device.PlugPlaySetting;
            frmEditDevice._tbxProcessDataWatchdog.Text = device.ProcessDataWatchdogTime.ToString();
            if (frmEditDevice.ShowDialog() != DialogResult.OK)
            {
                frmEditDevice.Dispose();
                return device;
            }
            device.Name = frmEditDevice._txtDeviceName.Text;
            device.IpAddress = frmEditDevice._txtIpAddress.Text;
            device.ExpertModeSetting = frmEditDevice._rbtnExpertMode.Checked;
            device.PlugPlaySetting = frmEditDevice._rbtnPnPMode.Checked;
            try
            {
                // If parsing fails, the message is shown and the device keeps its previous
                // watchdog time, while the other fields are already updated.
                device.ProcessDataWatchdogTime = Int32.Parse(frmEditDevice._tbxProcessDataWatchdog.Text);
            }
            catch
            {
                MessageBox.Show("The entered value \"Process Data Watchdog\" is not an integer", Application.ProductName);
            }
            frmEditDevice.Dispose();
            return device;
        }        
    }
}

namespace Lanrovel.ParameterDialogs.Devicec500.Basic
{
	partial class BasicControl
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
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicControl));
			this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
			this.deviceVisualizationControl = new Lanrovel.ParameterDialogs.Devicec500.Common.DeviceVisualizationControl();
			this.parameterControl0x2001Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2000Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x1018Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxWarningCredit = new System.Windows.Forms.PictureBox();
            this.ledControlSdCardAvailable = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x2013Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2012Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x245BSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelSystemTime = new System.Windows.Forms.LinkLabel();
            this.parameterValueComponent0x2012Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2013Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningCredit)).BeginInit();
            this.SuspendLayout();
            // 
            // navigationControl1
            // 
            this.navigationControl1.Location = new System.Drawing.Point(0, 5);
            this.navigationControl1.Name = "navigationControl1";
            this.navigationControl1.Size = new System.Drawing.Size(1162, 40);
            this.navigationControl1.TabIndex = 1;
            // 
            // deviceVisualizationControl
            // 
            this.deviceVisualizationControl.Location = new System.Drawing.Point(25, 60);
            this.deviceVisualizationControl.Name = "deviceVisualizationControl";
            this.deviceVisualizationControl.Size = new System.Drawing.Size(110, 140);
            this.deviceVisualizationControl.TabIndex = 204;
            // 
            // parameterControl0x2001Sub0
            // 
            this.parameterControl0x2001Sub0.LanrovelLayout = 1;
            this.parameterControl0x2001Sub0.Location = new System.Drawing.Point(180, 60);
            this.parameterControl0x2001Sub0.Name = "parameterControl0x2001Sub0";
            this.parameterControl0x2001Sub0.ParameterId = "I2001:0";
            this.parameterControl0x2001Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2001Sub0.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2001Sub0.TabIndex = 205;
            // 
            // parameterControl0x2000Sub1
            // 
            this.parameterControl0x2000Sub1.AllowEdit = false;
            this.parameterControl0x2000Sub1.LanrovelLayout = 1;
            this.parameterControl0x2000Sub1.Location = new System.Drawing.Point(580, 60);
            this.parameterControl0x2000Sub1.Name = "parameterControl0x2000Sub1";
            this.parameterControl0x2000Sub1.ParameterId = "I2000:1";
            this.parameterControl0x2000Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2000Sub1.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2000Sub1.TabIndex = 206;
            // 
            // parameterControl0x1018Sub2
            // 
            this.parameterControl0x1018Sub2.AllowEdit = false;
            this.parameterControl0x1018Sub2.LanrovelLayout = 1;
            this.parameterControl0x1018Sub2.Location = new System.Drawing.Point(580, 85);
            this.parameterControl0x1018Sub2.Name = "parameterControl0x1018Sub2";
            this.parameterControl0x1018Sub2.ParameterId = "I1018:2";
            this.parameterControl0x1018Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x1018Sub2.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x1018Sub2.TabIndex = 207;
            // 
            // pictureBoxWarningCredit
            // 
            this.pictureBoxWarningCredit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxWarningCredit.Location = new System.Drawing.Point(495, 165);
            this.pictureBoxWarningCredit.Name = "pictureBoxWarningCredit";
            this.pictureBoxWarningCredit.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxWarningCredit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWarningCredit.TabIndex = 211;
            this.pictureBoxWarningCredit.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxWarningCredit, resources.GetString("pictureBoxWarningCredit.ToolTip"));
            this.pictureBoxWarningCredit.Visible = false;
            // 
            // ledControlSdCardAvailable
            // 
            this.ledControlSdCardAvailable.BitExpression = null;
            this.ledControlSdCardAvailable.LabelText = "SD card connected";
            this.ledControlSdCardAvailable.Location = new System.Drawing.Point(180, 135);
            this.ledControlSdCardAvailable.Name = "ledControlSdCardAvailable";
            this.ledControlSdCardAvailable.ParameterId = "I2012:1";
            this.ledControlSdCardAvailable.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlSdCardAvailable.Size = new System.Drawing.Size(210, 21);
            this.ledControlSdCardAvailable.TabIndex = 210;
            this.ledControlSdCardAvailable.TooltipText = null;
            // 
            // parameterControl0x2013Sub2
            // 
            this.parameterControl0x2013Sub2.AllowEdit = false;
            this.parameterControl0x2013Sub2.Location = new System.Drawing.Point(180, 185);
            this.parameterControl0x2013Sub2.Name = "parameterControl0x2013Sub2";
            this.parameterControl0x2013Sub2.ParameterId = "I2013:2";
            this.parameterControl0x2013Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2013Sub2.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2013Sub2.TabIndex = 209;
            // 
            // parameterControl0x2012Sub2
            // 
            this.parameterControl0x2012Sub2.AllowEdit = false;
            this.parameterControl0x2012Sub2.Location = new System.Drawing.Point(180, 160);
            this.parameterControl0x2012Sub2.Name = "parameterControl0x2012Sub2";
            this.parameterControl0x2012Sub2.ParameterId = "I2012:2";
            this.parameterControl0x2012Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2012Sub2.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x2012Sub2.TabIndex = 208;
            // 
            // parameterControl0x245BSub2
            // 
            this.parameterControl0x245BSub2.AllowEdit = false;
            this.parameterControl0x245BSub2.LanrovelLayout = 1;
            this.parameterControl0x245BSub2.Location = new System.Drawing.Point(180, 260);
            this.parameterControl0x245BSub2.Name = "parameterControl0x245BSub2";
            this.parameterControl0x245BSub2.ParameterId = "I245B:2";
            this.parameterControl0x245BSub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x245BSub2.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x245BSub2.TabIndex = 213;
            // 
            // linkLabelSystemTime
            // 
            this.linkLabelSystemTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkLabelSystemTime.Location = new System.Drawing.Point(180, 235);
            this.linkLabelSystemTime.Name = "linkLabelSystemTime";
            this.linkLabelSystemTime.Size = new System.Drawing.Size(350, 25);
            this.linkLabelSystemTime.TabIndex = 212;
            this.linkLabelSystemTime.TabStop = true;
            this.linkLabelSystemTime.Text = "System time";
            this.linkLabelSystemTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelSystemTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterValueComponent0x2012Sub2
            // 
            this.parameterValueComponent0x2012Sub2.ParameterId = "I2012:2";
            this.parameterValueComponent0x2012Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2012Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2012Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2013Sub2
            // 
            this.parameterValueComponent0x2013Sub2.ParameterId = "I2013:2";
            this.parameterValueComponent0x2013Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2013Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2013Sub2_ParameterResultNotified);
            // 
            // BasicControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x245BSub2);
            this.Controls.Add(this.linkLabelSystemTime);
            this.Controls.Add(this.pictureBoxWarningCredit);
            this.Controls.Add(this.ledControlSdCardAvailable);
            this.Controls.Add(this.parameterControl0x2013Sub2);
            this.Controls.Add(this.parameterControl0x2012Sub2);
            this.Controls.Add(this.parameterControl0x1018Sub2);
            this.Controls.Add(this.parameterControl0x2000Sub1);
            this.Controls.Add(this.parameterControl0x2001Sub0);
            this.Controls.Add(this.deviceVisualizationControl);
            this.Controls.Add(this.navigationControl1);
            this.MinimumSize = new System.Drawing.Size(1170, 330);
            this.Name = "BasicControl";
            this.Size = new System.Drawing.Size(1170, 330);
            this.Controls.SetChildIndex(this.navigationControl1, 0);
            this.Controls.SetChildIndex(this.deviceVisualizationControl, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2001Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2000Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x1018Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2012Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2013Sub2, 0);
            this.Controls.SetChildIndex(this.ledControlSdCardAvailable, 0);
            this.Controls.SetChildIndex(this.pictureBoxWarningCredit, 0);
            this.Controls.SetChildIndex(this.linkLabelSystemTime, 0);
            this.Controls.SetChildIndex(this.parameterControl0x245BSub2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarningCredit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

		private Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl navigationControl1;
		private Lanrovel.ParameterDialogs.Devicec500.Common.DeviceVisualizationControl deviceVisualizationControl;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2001Sub0;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2000Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x1018Sub2;
        private System.Windows.Forms.PictureBox pictureBoxWarningCredit;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSdCardAvailable;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2013Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2012Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x245BSub2;
        private System.Windows.Forms.LinkLabel linkLabelSystemTime;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2012Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2013Sub2;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}

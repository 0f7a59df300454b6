namespace Lanrovel.AddIn.Device9400.FieldBus
{
    partial class Device9400MxiEthernetIPFieldbusControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Device9400MxiEthernetIPFieldbusControl));
            this.parameterControlCIPNetworkStatus = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControlCIPModuleStatus = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelDiagnosisTitle = new System.Windows.Forms.Label();
            this.activeIpAddressControl = new Lanrovel.Gui.ParameterToolbox.IPAddressControlWithName();
            this.SuspendLayout();
            // 
            // parameterControlCIPNetworkStatus
            // 
            this.parameterControlCIPNetworkStatus.AllowEdit = false;
            this.parameterControlCIPNetworkStatus.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLanrovelLayoutEnum.Standard;
            resources.ApplyResources(this.parameterControlCIPNetworkStatus, "parameterControlCIPNetworkStatus");
            this.parameterControlCIPNetworkStatus.Name = "parameterControlCIPNetworkStatus";
            this.parameterControlCIPNetworkStatus.ParameterId = "C13862:0";
            this.parameterControlCIPNetworkStatus.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlCIPModuleStatus
            // 
            this.parameterControlCIPModuleStatus.AllowEdit = false;
            this.parameterControlCIPModuleStatus.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLanrovelLayoutEnum.Standard;
            resources.ApplyResources(this.parameterControlCIPModuleStatus, "parameterControlCIPModuleStatus");
            this.parameterControlCIPModuleStatus.Name = "parameterControlCIPModuleStatus";
            this.parameterControlCIPModuleStatus.ParameterId = "C13861:0";
            this.parameterControlCIPModuleStatus.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelDiagnosisTitle
            // 
            resources.ApplyResources(this.labelDiagnosisTitle, "labelDiagnosisTitle");
            this.labelDiagnosisTitle.Name = "labelDiagnosisTitle";
            // 
            // activeIpAddressControl
            // 
            this.activeIpAddressControl.IPText = "0.0.0.0";
            this.activeIpAddressControl.IsReadOnly = true;
            this.activeIpAddressControl.LabelText = "Active IP address";
            resources.ApplyResources(this.activeIpAddressControl, "activeIpAddressControl");
            this.activeIpAddressControl.Name = "activeIpAddressControl";
            this.activeIpAddressControl.ParameterId1 = "C13010:1";
            this.activeIpAddressControl.ParameterId2 = "C13010:2";
            this.activeIpAddressControl.ParameterId3 = "C13010:3";
            this.activeIpAddressControl.ParameterId4 = "C13010:4";
            this.activeIpAddressControl.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // Device9400MxiEthernetIPFieldbusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.activeIpAddressControl);
            this.Controls.Add(this.parameterControlCIPNetworkStatus);
            this.Controls.Add(this.parameterControlCIPModuleStatus);
            this.Controls.Add(this.labelDiagnosisTitle);
            this.Name = "Device9400MxiEthernetIPFieldbusControl";
            this.ResumeLayout(false);
        }

        #endregion

        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControlCIPNetworkStatus;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControlCIPModuleStatus;
        private System.Windows.Forms.Label labelDiagnosisTitle;
        private Lanrovel.Gui.ParameterToolbox.IPAddressControlWithName activeIpAddressControl;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
    }
}

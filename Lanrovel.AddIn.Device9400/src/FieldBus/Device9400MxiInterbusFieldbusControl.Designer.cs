namespace Lanrovel.AddIn.Device9400.FieldBus
{
    partial class Device9400MxiInterbusFieldbusControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Device9400MxiInterbusFieldbusControl));
            this.ledControlActive = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.ledControlReadyForOperation = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlInitialization = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControlActiveDataRate = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlDIPSwitch = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelDiagnosisTitle = new System.Windows.Forms.Label();
            this.parameterValueComponent861 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.pbAddressHardware = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbAddressHardware)).BeginInit();
            this.SuspendLayout();
            // 
            // ledControlActive
            // 
            resources.ApplyResources(this.ledControlActive, "ledControlActive");
            this.ledControlActive.Name = "ledControlActive";
            this.ledControlActive.ParameterId = "C13861:0";
            this.ledControlActive.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlActive.TabStop = false;
            // 
            // ledControlReadyForOperation
            // 
            resources.ApplyResources(this.ledControlReadyForOperation, "ledControlReadyForOperation");
            this.ledControlReadyForOperation.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            this.ledControlReadyForOperation.Name = "ledControlReadyForOperation";
            this.ledControlReadyForOperation.ParameterId = "C13861:0";
            this.ledControlReadyForOperation.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlReadyForOperation.TabStop = false;
            // 
            // ledControlInitialization
            // 
            resources.ApplyResources(this.ledControlInitialization, "ledControlInitialization");
            this.ledControlInitialization.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            this.ledControlInitialization.Name = "ledControlInitialization";
            this.ledControlInitialization.ParameterId = "C13861:0";
            this.ledControlInitialization.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlInitialization.TabStop = false;
            // 
            // parameterControlActiveDataRate
            // 
            this.parameterControlActiveDataRate.AllowEdit = false;
            this.parameterControlActiveDataRate.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLanrovelLayoutEnum.Standard | Lanrovel.Gui.ParameterToolbox.ParameterControlLanrovelLayoutEnum.NoUnit;
            resources.ApplyResources(this.parameterControlActiveDataRate, "parameterControlActiveDataRate");
            this.parameterControlActiveDataRate.Name = "parameterControlActiveDataRate";
            this.parameterControlActiveDataRate.ParameterId = "C13863:0";
            this.parameterControlActiveDataRate.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlDIPSwitch
            // 
            this.parameterControlDIPSwitch.AllowEdit = false;
            this.parameterControlDIPSwitch.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLanrovelLayoutEnum.Standard | Lanrovel.Gui.ParameterToolbox.ParameterControlLanrovelLayoutEnum.NoUnit;
            resources.ApplyResources(this.parameterControlDIPSwitch, "parameterControlDIPSwitch");
            this.parameterControlDIPSwitch.Name = "parameterControlDIPSwitch";
            this.parameterControlDIPSwitch.ParameterId = "C13920:0";
            this.parameterControlDIPSwitch.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControlDIPSwitch.VisibleChanged += new System.EventHandler(this.OnParameterControlDIPSwitchVisibleChanged);
            // 
            // labelDiagnosisTitle
            // 
            resources.ApplyResources(this.labelDiagnosisTitle, "labelDiagnosisTitle");
            this.labelDiagnosisTitle.Name = "labelDiagnosisTitle";
            // 
            // parameterValueComponent861
            // 
            this.parameterValueComponent861.ParameterId = "C13861:0";
            this.parameterValueComponent861.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent861.Initialized += new System.EventHandler<Lanrovel.Model.Parameter.ParameterEventArgs>(this.parameterValueComponent861_Initialized);
            this.parameterValueComponent861.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent861_ParameterResultNotified);
            // 
            // pbAddressHardware
            // 
            this.pbAddressHardware.Image = Images.picAddressHW_Image;
            resources.ApplyResources(this.pbAddressHardware, "pbAddressHardware");
            this.pbAddressHardware.Name = "pbAddressHardware";
            this.pbAddressHardware.TabStop = false;
            // 
            // Device9400MxiInterbusFieldbusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.ledControlActive);
            this.Controls.Add(this.ledControlReadyForOperation);
            this.Controls.Add(this.ledControlInitialization);
            this.Controls.Add(this.pbAddressHardware);
            this.Controls.Add(this.parameterControlActiveDataRate);
            this.Controls.Add(this.parameterControlDIPSwitch);
            this.Controls.Add(this.labelDiagnosisTitle);
            this.Name = "Device9400MxiInterbusFieldbusControl";
            ((System.ComponentModel.ISupportInitialize)(this.pbAddressHardware)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlActive;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlReadyForOperation;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlInitialization;
        private System.Windows.Forms.PictureBox pbAddressHardware;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControlActiveDataRate;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControlDIPSwitch;
        private System.Windows.Forms.Label labelDiagnosisTitle;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent861;
    }
}

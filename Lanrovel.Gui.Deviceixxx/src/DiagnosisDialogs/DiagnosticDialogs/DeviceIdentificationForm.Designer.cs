namespace Lanrovel.Gui.Deviceixxx.DiagnosisDialogs.DiagnosticDialogs
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterToolbox;

    partial class DeviceIdentificationForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl3;
        private TextBox textBoxRegion;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelRegionVersion;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        private TextBox textBoxFirmwareName;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl4;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl6;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl8;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel6;
        private TextBox textBoxVoltageRange;
        private ParameterValueComponent parameterValue_2000_5;
        private ParameterValueComponent parameterValue_2002_5;
        private ParameterControl parameterControl9;
        private Panel panelControlUnitPowerUnit;
        private TextBox textBoxRatedPower;
        private GuiToolbox.ParameterDialogLabel RatedPowerLabel;
        private GuiToolbox.ParameterDialogLabel parameterDialogLabelType;
        private FlowLayoutPanel flowLayoutPanel1;
        private Panel panelVoltageRangeRatedPower;
        private ParameterValueComponent parameterValueComponent0x2000Sub1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceIdentificationForm));
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.textBoxRegion = new System.Windows.Forms.TextBox();
            this.parameterDialogLabelRegionVersion = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.textBoxFirmwareName = new System.Windows.Forms.TextBox();
            this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabel6 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.textBoxVoltageRange = new System.Windows.Forms.TextBox();
            this.parameterValue_2000_5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValue_2002_5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelControlUnitPowerUnit = new System.Windows.Forms.Panel();
            this.textBoxRatedPower = new System.Windows.Forms.TextBox();
            this.RatedPowerLabel = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelType = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panelVoltageRangeRatedPower = new System.Windows.Forms.Panel();
            this.parameterValueComponent0x2000Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelControlUnitPowerUnit.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelVoltageRangeRatedPower.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl1
            // 
            this.parameterControl1.AllowEdit = false;
            this.parameterControl1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "I2001";
            this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl2
            // 
            this.parameterControl2.AllowEdit = false;
            this.parameterControl2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "I2000:1";
            this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl3
            // 
            this.parameterControl3.AllowEdit = false;
            this.parameterControl3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "I2000:2";
            this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // textBoxRegion
            // 
            resources.ApplyResources(this.textBoxRegion, "textBoxRegion");
            this.textBoxRegion.Name = "textBoxRegion";
            this.textBoxRegion.ReadOnly = true;
            // 
            // parameterDialogLabelRegionVersion
            // 
            resources.ApplyResources(this.parameterDialogLabelRegionVersion, "parameterDialogLabelRegionVersion");
            this.parameterDialogLabelRegionVersion.Name = "parameterDialogLabelRegionVersion";
            // 
            // parameterDialogLabel2
            // 
            resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
            this.parameterDialogLabel2.Name = "parameterDialogLabel2";
            // 
            // textBoxFirmwareName
            // 
            resources.ApplyResources(this.textBoxFirmwareName, "textBoxFirmwareName");
            this.textBoxFirmwareName.Name = "textBoxFirmwareName";
            this.textBoxFirmwareName.ReadOnly = true;
            // 
            // parameterDialogLabel3
            // 
            resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
            this.parameterDialogLabel3.Name = "parameterDialogLabel3";
            // 
            // parameterControl4
            // 
            this.parameterControl4.AllowEdit = false;
            this.parameterControl4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "I2000:4";
            this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel4
            // 
            resources.ApplyResources(this.parameterDialogLabel4, "parameterDialogLabel4");
            this.parameterDialogLabel4.Name = "parameterDialogLabel4";
            // 
            // parameterControl5
            // 
            this.parameterControl5.AllowEdit = false;
            this.parameterControl5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl5, "parameterControl5");
            this.parameterControl5.Name = "parameterControl5";
            this.parameterControl5.ParameterId = "I2002:4";
            this.parameterControl5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl6
            // 
            this.parameterControl6.AllowEdit = false;
            this.parameterControl6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl6, "parameterControl6");
            this.parameterControl6.Name = "parameterControl6";
            this.parameterControl6.ParameterId = "I2002:6";
            this.parameterControl6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel5
            // 
            resources.ApplyResources(this.parameterDialogLabel5, "parameterDialogLabel5");
            this.parameterDialogLabel5.Name = "parameterDialogLabel5";
            // 
            // parameterControl7
            // 
            this.parameterControl7.AllowEdit = false;
            this.parameterControl7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl7, "parameterControl7");
            this.parameterControl7.Name = "parameterControl7";
            this.parameterControl7.ParameterId = "I2002:5";
            this.parameterControl7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl8
            // 
            this.parameterControl8.AllowEdit = false;
            this.parameterControl8.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl8, "parameterControl8");
            this.parameterControl8.Name = "parameterControl8";
            this.parameterControl8.ParameterId = "I2002:7";
            this.parameterControl8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterDialogLabel6
            // 
            resources.ApplyResources(this.parameterDialogLabel6, "parameterDialogLabel6");
            this.parameterDialogLabel6.Name = "parameterDialogLabel6";
            // 
            // textBoxVoltageRange
            // 
            resources.ApplyResources(this.textBoxVoltageRange, "textBoxVoltageRange");
            this.textBoxVoltageRange.Name = "textBoxVoltageRange";
            this.textBoxVoltageRange.ReadOnly = true;
            // 
            // parameterValue_2000_5
            // 
            this.parameterValue_2000_5.ParameterId = "I2000:5";
            this.parameterValue_2000_5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValue_2000_5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValue_2000_5_ParameterResultNotified);
            // 
            // parameterValue_2002_5
            // 
            this.parameterValue_2002_5.ParameterId = "I2002:5";
            this.parameterValue_2002_5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValue_2002_5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValue_2002_5_ParameterResultNotified);
            // 
            // parameterControl9
            // 
            this.parameterControl9.AllowEdit = false;
            this.parameterControl9.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControlLayout.Small;
            resources.ApplyResources(this.parameterControl9, "parameterControl9");
            this.parameterControl9.Name = "parameterControl9";
            this.parameterControl9.ParameterId = "I2000:5";
            this.parameterControl9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelControlUnitPowerUnit
            // 
            this.panelControlUnitPowerUnit.Controls.Add(this.parameterDialogLabel4);
            this.panelControlUnitPowerUnit.Controls.Add(this.parameterControl5);
            this.panelControlUnitPowerUnit.Controls.Add(this.parameterControl6);
            this.panelControlUnitPowerUnit.Controls.Add(this.parameterDialogLabel5);
            this.panelControlUnitPowerUnit.Controls.Add(this.parameterControl8);
            this.panelControlUnitPowerUnit.Controls.Add(this.parameterControl7);
            resources.ApplyResources(this.panelControlUnitPowerUnit, "panelControlUnitPowerUnit");
            this.panelControlUnitPowerUnit.Name = "panelControlUnitPowerUnit";
            // 
            // textBoxRatedPower
            // 
            resources.ApplyResources(this.textBoxRatedPower, "textBoxRatedPower");
            this.textBoxRatedPower.Name = "textBoxRatedPower";
            this.textBoxRatedPower.ReadOnly = true;
            // 
            // RatedPowerLabel
            // 
            resources.ApplyResources(this.RatedPowerLabel, "RatedPowerLabel");
            this.RatedPowerLabel.Name = "RatedPowerLabel";
            // 
            // parameterDialogLabelType
            // 
            resources.ApplyResources(this.parameterDialogLabelType, "parameterDialogLabelType");
            this.parameterDialogLabelType.Name = "parameterDialogLabelType";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panelControlUnitPowerUnit);
            this.flowLayoutPanel1.Controls.Add(this.panelVoltageRangeRatedPower);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panelVoltageRangeRatedPower
            // 
            this.panelVoltageRangeRatedPower.Controls.Add(this.textBoxRatedPower);
            this.panelVoltageRangeRatedPower.Controls.Add(this.textBoxVoltageRange);
            this.panelVoltageRangeRatedPower.Controls.Add(this.parameterDialogLabel6);
            this.panelVoltageRangeRatedPower.Controls.Add(this.RatedPowerLabel);
            resources.ApplyResources(this.panelVoltageRangeRatedPower, "panelVoltageRangeRatedPower");
            this.panelVoltageRangeRatedPower.Name = "panelVoltageRangeRatedPower";
            // 
            // parameterValueComponent0x2000Sub1
            // 
            this.parameterValueComponent0x2000Sub1.ParameterId = "I2000:1";
            this.parameterValueComponent0x2000Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2000Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2000Sub1_ParameterResultNotified);
            // 
            // DeviceIdentificationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.parameterDialogLabelType);
            this.Controls.Add(this.parameterControl9);
            this.Controls.Add(this.parameterControl4);
            this.Controls.Add(this.parameterDialogLabel3);
            this.Controls.Add(this.parameterDialogLabel2);
            this.Controls.Add(this.textBoxFirmwareName);
            this.Controls.Add(this.parameterDialogLabelRegionVersion);
            this.Controls.Add(this.textBoxRegion);
            this.Controls.Add(this.parameterControl3);
            this.Controls.Add(this.parameterControl2);
            this.Controls.Add(this.parameterControl1);
            this.Name = "DeviceIdentificationForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceIdentificationForm_FormClosed);
            this.panelControlUnitPowerUnit.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelVoltageRangeRatedPower.ResumeLayout(false);
            this.panelVoltageRangeRatedPower.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

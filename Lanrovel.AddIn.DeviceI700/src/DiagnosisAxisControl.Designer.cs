using Lanrovel.Gui.ParameterToolbox;
using System;
using System.Resources;
using System.Windows.Forms;

namespace Lanrovel.AddIn.DeviceI700
{
    public partial class DiagnosisAxisControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosisAxisControl));
            this.parameterMonitorComponent = new ParameterMonitorComponent(this.components);
            this.parameterControlI0x606C = new ParameterControl();
            this.parameterControlI0x2D82 = new ParameterControl();
            this.parameterControlI0x2DD1S5 = new ParameterControl();
            this.parameterControlI0x2DDE = new ParameterControl();
            this.parameterControlI0x6041 = new ParameterControl();
            this.parameterControlI0x6061 = new ParameterControl();
            this.parameterControlI0x603F = new ParameterControl();
            this.parameterControlI0x2D81S1 = new ParameterControl();
            this.ledControlWarningActive = new LedControl();
            this.ledControlNotReadyToSwitchOn = new LedControl();
            this.ledControlSwitchedOnDisabled = new LedControl();
            this.ledControlReadyToSwitchOn = new LedControl();
            this.ledControlSwitchedOn = new LedControl();
            this.ledControlOperationEnabled = new LedControl();
            this.ledControlQuickStopActive = new LedControl();
            this.ledControlFault = new LedControl();
            this.parameterValueComponentI0x6041 = new ParameterValueComponent(this.components);
            this.parameterControlI0x2dd3S1 = new ParameterControl();
            this.parameterControlI0x2c00 = new ParameterControl();
            this.ledControlSafeTorqueOff = new LedControl();
            this.parameteMultiplicationControlTorqueValue = new ParameterMultiplicationControl();
            this.trendControlI0x2D4F = new TrendControl();
            this.trendControlI0x2D40S1 = new TrendControl();
            this.thermometerControlI0x2D49S5 = new ThermometerControl();
            this.thermometerControlI0x2D84S1 = new ThermometerControl();
            this.parameterControlI0x6062 = new ParameterControl();
            this.parameterControlI0x6064 = new ParameterControl();
            this.parameterMultiplicationControlTargetTorque = new ParameterMultiplicationControl();
            this.parameterValueComponentI0x603F = new ParameterValueComponent(this.components);
            this.lblErrorDescription = new System.Windows.Forms.Label();
            this.txtErrorDescription = new System.Windows.Forms.TextBox();
            this.parameterValueComponentI0x284F = new ParameterValueComponent(this.components);
            this.txtErrorCode = new System.Windows.Forms.TextBox();
            this.lblErrorCode = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // parameterControlI0x606C
            // 
            this.parameterControlI0x606C.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x606C, "parameterControlI0x606C");
            this.parameterControlI0x606C.Name = "parameterControlI0x606C";
            this.parameterControlI0x606C.ParameterId = "I0x606C";
            this.parameterControlI0x606C.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x2D82
            // 
            this.parameterControlI0x2D82.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x2D82, "parameterControlI0x2D82");
            this.parameterControlI0x2D82.Name = "parameterControlI0x2D82";
            this.parameterControlI0x2D82.ParameterId = "I0x2D82";
            this.parameterControlI0x2D82.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x2DD1S5
            // 
            this.parameterControlI0x2DD1S5.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x2DD1S5, "parameterControlI0x2DD1S5");
            this.parameterControlI0x2DD1S5.Name = "parameterControlI0x2DD1S5";
            this.parameterControlI0x2DD1S5.ParameterId = "I0x2DD1:5";
            this.parameterControlI0x2DD1S5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x2DDE
            // 
            this.parameterControlI0x2DDE.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x2DDE, "parameterControlI0x2DDE");
            this.parameterControlI0x2DDE.Name = "parameterControlI0x2DDE";
            this.parameterControlI0x2DDE.ParameterId = "I0x2DDE";
            this.parameterControlI0x2DDE.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x6041
            // 
            this.parameterControlI0x6041.AllowEdit = false;
            this.parameterControlI0x6041.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Hexadecimal;
            resources.ApplyResources(this.parameterControlI0x6041, "parameterControlI0x6041");
            this.parameterControlI0x6041.Name = "parameterControlI0x6041";
            this.parameterControlI0x6041.ParameterId = "I0x6041";
            this.parameterControlI0x6041.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControlI0x6041.ShowBitTexts = true;
            // 
            // parameterControlI0x6061
            // 
            this.parameterControlI0x6061.AllowEdit = false;
            this.parameterControlI0x6061.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.BinaryCoded;
            resources.ApplyResources(this.parameterControlI0x6061, "parameterControlI0x6061");
            this.parameterControlI0x6061.Name = "parameterControlI0x6061";
            this.parameterControlI0x6061.ParameterId = "I0x6061";
            this.parameterControlI0x6061.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x603F
            // 
            this.parameterControlI0x603F.AllowEdit = false;
            this.parameterControlI0x603F.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.Hexadecimal;
            resources.ApplyResources(this.parameterControlI0x603F, "parameterControlI0x603F");
            this.parameterControlI0x603F.Name = "parameterControlI0x603F";
            this.parameterControlI0x603F.ParameterId = "I0x603F";
            this.parameterControlI0x603F.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControlI0x603F.ShowParameterEditor += new System.EventHandler<Lanrovel.Gui.ParameterToolbox.ParameterEditorEventArgs>(this.parameterControlI0x603F_ShowParameterEditor);
            // 
            // parameterControlI0x2D81S1
            // 
            this.parameterControlI0x2D81S1.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x2D81S1, "parameterControlI0x2D81S1");
            this.parameterControlI0x2D81S1.Name = "parameterControlI0x2D81S1";
            this.parameterControlI0x2D81S1.ParameterId = "I0x2D81:1";
            this.parameterControlI0x2D81S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlWarningActive
            // 
            this.ledControlWarningActive.BitExpression = "(value & 0x0080) == 0x0080";
            resources.ApplyResources(this.ledControlWarningActive, "ledControlWarningActive");
            this.ledControlWarningActive.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.CustomColor;
            this.ledControlWarningActive.Name = "ledControlWarningActive";
            this.ledControlWarningActive.ParameterId = "I0x6041:0";
            // 
            // ledControlNotReadyToSwitchOn
            // 
            this.ledControlNotReadyToSwitchOn.BitExpression = "(value & 0x004F) == 0x0000";
            resources.ApplyResources(this.ledControlNotReadyToSwitchOn, "ledControlNotReadyToSwitchOn");
            this.ledControlNotReadyToSwitchOn.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.CustomColor;
            this.ledControlNotReadyToSwitchOn.Name = "ledControlNotReadyToSwitchOn";
            this.ledControlNotReadyToSwitchOn.ParameterId = "I0x6041:0";
            // 
            // ledControlSwitchedOnDisabled
            // 
            this.ledControlSwitchedOnDisabled.BitExpression = "(value & 0x004F) == 0x0040";
            resources.ApplyResources(this.ledControlSwitchedOnDisabled, "ledControlSwitchedOnDisabled");
            this.ledControlSwitchedOnDisabled.Name = "ledControlSwitchedOnDisabled";
            this.ledControlSwitchedOnDisabled.ParameterId = "I0x6041:0";
            // 
            // ledControlReadyToSwitchOn
            // 
            this.ledControlReadyToSwitchOn.BitExpression = "(value & 0x006F) == 0x0021";
            resources.ApplyResources(this.ledControlReadyToSwitchOn, "ledControlReadyToSwitchOn");
            this.ledControlReadyToSwitchOn.Name = "ledControlReadyToSwitchOn";
            this.ledControlReadyToSwitchOn.ParameterId = "I0x6041:0";
            // 
            // ledControlSwitchedOn
            // 
            this.ledControlSwitchedOn.BitExpression = "(value & 0x006F) == 0x0023";
            resources.ApplyResources(this.ledControlSwitchedOn, "ledControlSwitchedOn");
            this.ledControlSwitchedOn.Name = "ledControlSwitchedOn";
            this.ledControlSwitchedOn.ParameterId = "I0x6041:0";
            // 
            // ledControlOperationEnabled
            // 
            this.ledControlOperationEnabled.BitExpression = "(value & 0x006F) == 0x0027";
            resources.ApplyResources(this.ledControlOperationEnabled, "ledControlOperationEnabled");
            this.ledControlOperationEnabled.Name = "ledControlOperationEnabled";
            this.ledControlOperationEnabled.ParameterId = "I0x6041:0";
            // 
            // ledControlQuickStopActive
            // 
            this.ledControlQuickStopActive.BitExpression = "(value & 0x006F) == 0x0007";
            resources.ApplyResources(this.ledControlQuickStopActive, "ledControlQuickStopActive");
            this.ledControlQuickStopActive.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.CustomColor;
            this.ledControlQuickStopActive.Name = "ledControlQuickStopActive";
            this.ledControlQuickStopActive.ParameterId = "I0x6041:0";
            // 
            // ledControlFault
            // 
            this.ledControlFault.BitExpression = "(value & 0x004F) == 0x0008";
            resources.ApplyResources(this.ledControlFault, "ledControlFault");
            this.ledControlFault.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.CustomColor2;
            this.ledControlFault.Name = "ledControlFault";
            this.ledControlFault.ParameterId = "I0x6041:0";
            // 
            // parameterValueComponentI0x6041
            // 
            this.parameterValueComponentI0x6041.ParameterId = "I0x6041";
            this.parameterValueComponentI0x6041.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentI0x6041.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI0x6041_ParameterResultNotified);
            // 
            // parameterControlI0x2dd3S1
            // 
            this.parameterControlI0x2dd3S1.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x2dd3S1, "parameterControlI0x2dd3S1");
            this.parameterControlI0x2dd3S1.Name = "parameterControlI0x2dd3S1";
            this.parameterControlI0x2dd3S1.ParameterId = "I0x2dd3:1";
            this.parameterControlI0x2dd3S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x2c00
            // 
            this.parameterControlI0x2c00.AllowEdit = false;
            this.parameterControlI0x2c00.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutStyle.BinaryCoded;
            resources.ApplyResources(this.parameterControlI0x2c00, "parameterControlI0x2c00");
            this.parameterControlI0x2c00.Name = "parameterControlI0x2c00";
            this.parameterControlI0x2c00.ParameterId = "I0x2c00";
            this.parameterControlI0x2c00.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControlSafeTorqueOff
            // 
            this.ledControlSafeTorqueOff.BitExpression = "(value & 0x8000) == 0x0000";
            resources.ApplyResources(this.ledControlSafeTorqueOff, "ledControlSafeTorqueOff");
            this.ledControlSafeTorqueOff.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.CustomColor;
            this.ledControlSafeTorqueOff.Name = "ledControlSafeTorqueOff";
            this.ledControlSafeTorqueOff.ParameterId = "I0x6041:0";
            // 
            // parameteMultiplicationControlTorqueValue
            // 
            this.parameteMultiplicationControlTorqueValue.AllowEdit = false;
            this.parameteMultiplicationControlTorqueValue.BaseParameterId = "I0x6076:0";
            this.parameteMultiplicationControlTorqueValue.CodeParameterManager = null;
            this.parameteMultiplicationControlTorqueValue.IndexParameterManager = null;
            resources.ApplyResources(this.parameteMultiplicationControlTorqueValue, "parameteMultiplicationControlTorqueValue");
            this.parameteMultiplicationControlTorqueValue.Name = "parameteMultiplicationControlTorqueValue";
            this.parameteMultiplicationControlTorqueValue.ParameterMonitor = this.parameterMonitorComponent;
            this.parameteMultiplicationControlTorqueValue.PercentParameterId = "I0x6077:0";
            // 
            // trendControlI0x2D4F
            // 
            resources.ApplyResources(this.trendControlI0x2D4F, "trendControlI0x2D4F");
            this.trendControlI0x2D4F.Name = "trendControlI0x2D4F";
            this.trendControlI0x2D4F.ParameterId = "I0x2D4F";
            this.trendControlI0x2D4F.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // trendControlI0x2D40S1
            // 
            resources.ApplyResources(this.trendControlI0x2D40S1, "trendControlI0x2D40S1");
            this.trendControlI0x2D40S1.Name = "trendControlI0x2D40S1";
            this.trendControlI0x2D40S1.ParameterId = "I0x2D40:1";
            this.trendControlI0x2D40S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // thermometerControlI0x2D49S5
            // 
            resources.ApplyResources(this.thermometerControlI0x2D49S5, "thermometerControlI0x2D49S5");
            this.thermometerControlI0x2D49S5.Name = "thermometerControlI0x2D49S5";
            this.thermometerControlI0x2D49S5.ParameterId = "I0x2D49:5";
            this.thermometerControlI0x2D49S5.ParameterMonitor = this.parameterMonitorComponent;
            this.thermometerControlI0x2D49S5.ThermometerScale = Lanrovel.Gui.ParameterToolbox.ThermometerScaleStyle.MinimumMaximumScale;
            // 
            // thermometerControlI0x2D84S1
            // 
            resources.ApplyResources(this.thermometerControlI0x2D84S1, "thermometerControlI0x2D84S1");
            this.thermometerControlI0x2D84S1.Name = "thermometerControlI0x2D84S1";
            this.thermometerControlI0x2D84S1.ParameterId = "I0x2D84:1";
            this.thermometerControlI0x2D84S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x6062
            // 
            this.parameterControlI0x6062.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x6062, "parameterControlI0x6062");
            this.parameterControlI0x6062.Name = "parameterControlI0x6062";
            this.parameterControlI0x6062.ParameterId = "I0x6062";
            this.parameterControlI0x6062.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI0x6064
            // 
            this.parameterControlI0x6064.AllowEdit = false;
            resources.ApplyResources(this.parameterControlI0x6064, "parameterControlI0x6064");
            this.parameterControlI0x6064.Name = "parameterControlI0x6064";
            this.parameterControlI0x6064.ParameterId = "I0x6064";
            this.parameterControlI0x6064.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterMultiplicationControlTargetTorque
            // 
            this.parameterMultiplicationControlTargetTorque.AllowEdit = false;
            this.parameterMultiplicationControlTargetTorque.BaseParameterId = "I0x6076:0";
            this.parameterMultiplicationControlTargetTorque.CodeParameterManager = null;
            this.parameterMultiplicationControlTargetTorque.IndexParameterManager = null;
            resources.ApplyResources(this.parameterMultiplicationControlTargetTorque, "parameterMultiplicationControlTargetTorque");
            this.parameterMultiplicationControlTargetTorque.Name = "parameterMultiplicationControlTargetTorque";
            this.parameterMultiplicationControlTargetTorque.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterMultiplicationControlTargetTorque.PercentParameterId = "I0x2dd6:4";
            // 
            // parameterValueComponentI0x603F
            // 
            this.parameterValueComponentI0x603F.ParameterId = "I0x603F";
            this.parameterValueComponentI0x603F.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentI0x603F.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI0x603F_ParameterResultNotified);
            // 
            // lblErrorDescription
            // 
            resources.ApplyResources(this.lblErrorDescription, "lblErrorDescription");
            this.lblErrorDescription.Name = "lblErrorDescription";
            this.lblErrorDescription.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtErrorDescription_HelpRequested);
            // 
            // txtErrorDescription
            // 
            resources.ApplyResources(this.txtErrorDescription, "txtErrorDescription");
            this.txtErrorDescription.Name = "txtErrorDescription";
            this.txtErrorDescription.ReadOnly = true;
            this.txtErrorDescription.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtErrorDescription_HelpRequested);
            // 
            // parameterValueComponentI0x284F
            // 
            this.parameterValueComponentI0x284F.ParameterId = "I0x284F";
            this.parameterValueComponentI0x284F.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentI0x284F.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI0x284F_ParameterResultNotified);
            // 
            // txtErrorCode
            // 
            resources.ApplyResources(this.txtErrorCode, "txtErrorCode");
            this.txtErrorCode.Name = "txtErrorCode";
            this.txtErrorCode.ReadOnly = true;
            this.txtErrorCode.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.txtErrorCode_HelpRequested);
            // 
            // lblErrorCode
            // 
            resources.ApplyResources(this.lblErrorCode, "lblErrorCode");
            this.lblErrorCode.Name = "lblErrorCode";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DiagnosisAxisControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtErrorCode);
            this.Controls.Add(this.lblErrorCode);
            this.Controls.Add(this.txtErrorDescription);
            this.Controls.Add(this.lblErrorDescription);
            this.Controls.Add(this.parameterMultiplicationControlTargetTorque);
            this.Controls.Add(this.parameterControlI0x6062);
            this.Controls.Add(this.parameterControlI0x6064);
            this.Controls.Add(this.trendControlI0x2D4F);
            this.Controls.Add(this.trendControlI0x2D40S1);
            this.Controls.Add(this.thermometerControlI0x2D49S5);
            this.Controls.Add(this.thermometerControlI0x2D84S1);
            this.Controls.Add(this.parameteMultiplicationControlTorqueValue);
            this.Controls.Add(this.ledControlSafeTorqueOff);
            this.Controls.Add(this.parameterControlI0x2c00);
            this.Controls.Add(this.parameterControlI0x2dd3S1);
            this.Controls.Add(this.ledControlFault);
            this.Controls.Add(this.ledControlQuickStopActive);
            this.Controls.Add(this.ledControlOperationEnabled);
            this.Controls.Add(this.ledControlSwitchedOn);
            this.Controls.Add(this.ledControlReadyToSwitchOn);
            this.Controls.Add(this.ledControlSwitchedOnDisabled);
            this.Controls.Add(this.ledControlNotReadyToSwitchOn);
            this.Controls.Add(this.ledControlWarningActive);
            this.Controls.Add(this.parameterControlI0x2D81S1);
            this.Controls.Add(this.parameterControlI0x603F);
            this.Controls.Add(this.parameterControlI0x6061);
            this.Controls.Add(this.parameterControlI0x6041);
            this.Controls.Add(this.parameterControlI0x2DD1S5);
            this.Controls.Add(this.parameterControlI0x2D82);
            this.Controls.Add(this.parameterControlI0x2DDE);
            this.Controls.Add(this.parameterControlI0x606C);
            resources.ApplyResources(this, "$this");
            this.Name = "DiagnosisAxisControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ParameterControl parameterControlI0x606C;
        private ParameterControl parameterControlI0x2D82;
        private ParameterControl parameterControlI0x2DD1S5;
        private ParameterMonitorComponent parameterMonitorComponent;
        private ParameterControl parameterControlI0x2DDE;
        private ParameterControl parameterControlI0x6041;
        private ParameterControl parameterControlI0x6061;
        private ParameterControl parameterControlI0x603F;
        private ParameterControl parameterControlI0x2D81S1;
        private LedControl ledControlWarningActive;
        private LedControl ledControlNotReadyToSwitchOn;
        private LedControl ledControlSwitchedOnDisabled;
        private LedControl ledControlReadyToSwitchOn;
        private LedControl ledControlSwitchedOn;
        private LedControl ledControlOperationEnabled;
        private LedControl ledControlQuickStopActive;
        private LedControl ledControlFault;
        private ParameterValueComponent parameterValueComponentI0x6041;
        private ParameterControl parameterControlI0x2dd3S1;
        private ParameterControl parameterControlI0x2c00;
        private LedControl ledControlSafeTorqueOff;
        private ParameterMultiplicationControl parameteMultiplicationControlTorqueValue;
        private TrendControl trendControlI0x2D4F;
        private TrendControl trendControlI0x2D40S1;
        private ThermometerControl thermometerControlI0x2D49S5;
        private ThermometerControl thermometerControlI0x2D84S1;
        private ParameterControl parameterControlI0x6062;
        private ParameterControl parameterControlI0x6064;
        private ParameterMultiplicationControl parameterMultiplicationControlTargetTorque;
        private ParameterValueComponent parameterValueComponentI0x603F;
        private System.Windows.Forms.Label lblErrorDescription;
        private System.Windows.Forms.TextBox txtErrorDescription;
        private ParameterValueComponent parameterValueComponentI0x284F;
        private System.Windows.Forms.TextBox txtErrorCode;
        private System.Windows.Forms.Label lblErrorCode;
        private System.Windows.Forms.Button button1;
    }
}

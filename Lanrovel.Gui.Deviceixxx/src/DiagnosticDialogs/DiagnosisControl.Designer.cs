namespace Lanrovel.Gui.Deviceixxx.DiagnosticDialogs
{
    partial class DiagnosisControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosisControl));
            this.panelDisplay = new System.Windows.Forms.Panel();
            this.ledFmf = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterMonitor = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameter_0x2DA2_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2DA2_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.textBoxState = new System.Windows.Forms.TextBox();
            this.parameter_0x282A_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x282B_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_multi2 = new Lanrovel.Gui.ParameterToolbox.ParameterMultiplicationControl();
            this.parameter_multi1 = new Lanrovel.Gui.ParameterToolbox.ParameterMultiplicationControl();
            this.trend_0x2D4F = new Lanrovel.Gui.ParameterToolbox.TrendControl();
            this.trend_0x2D40_4 = new Lanrovel.Gui.ParameterToolbox.TrendControl();
            this.thermometer_0x2D84_1 = new Lanrovel.Gui.ParameterToolbox.ThermometerControl();
            this.parameter_0x282A_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x282A_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x603F = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2B0F = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2B0E = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2C00 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x6061 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2D88 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2D89 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x6044 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2DD3_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x6041 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameter_0x2D87 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledWarningActive = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledSafeTorqueOff = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledDeviceState = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValue_0x6041 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValue_0x6061 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValue_0x4050_004 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x282BSub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelDisplay.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDisplay
            // 
            resources.ApplyResources(this.panelDisplay, "panelDisplay");
            this.panelDisplay.Controls.Add(this.parameterControl0x282BSub4);
            this.panelDisplay.Controls.Add(this.ledFmf);
            this.panelDisplay.Controls.Add(this.parameter_0x2DA2_002);
            this.panelDisplay.Controls.Add(this.parameter_0x2DA2_001);
            this.panelDisplay.Controls.Add(this.textBoxState);
            this.panelDisplay.Controls.Add(this.parameter_0x282A_3);
            this.panelDisplay.Controls.Add(this.parameter_0x282B_2);
            this.panelDisplay.Controls.Add(this.parameter_multi2);
            this.panelDisplay.Controls.Add(this.parameter_multi1);
            this.panelDisplay.Controls.Add(this.trend_0x2D4F);
            this.panelDisplay.Controls.Add(this.trend_0x2D40_4);
            this.panelDisplay.Controls.Add(this.thermometer_0x2D84_1);
            this.panelDisplay.Controls.Add(this.parameter_0x282A_2);
            this.panelDisplay.Controls.Add(this.parameter_0x282A_1);
            this.panelDisplay.Controls.Add(this.parameter_0x603F);
            this.panelDisplay.Controls.Add(this.parameter_0x2B0F);
            this.panelDisplay.Controls.Add(this.parameter_0x2B0E);
            this.panelDisplay.Controls.Add(this.parameter_0x282B_1);
            this.panelDisplay.Controls.Add(this.parameter_0x2C00);
            this.panelDisplay.Controls.Add(this.parameter_0x6061);
            this.panelDisplay.Controls.Add(this.parameter_0x2D88);
            this.panelDisplay.Controls.Add(this.parameter_0x2D89);
            this.panelDisplay.Controls.Add(this.parameter_0x6044);
            this.panelDisplay.Controls.Add(this.parameter_0x2DD3_1);
            this.panelDisplay.Controls.Add(this.parameter_0x6041);
            this.panelDisplay.Controls.Add(this.parameter_0x2D87);
            this.panelDisplay.Controls.Add(this.ledWarningActive);
            this.panelDisplay.Controls.Add(this.ledSafeTorqueOff);
            this.panelDisplay.Controls.Add(this.ledDeviceState);
            this.panelDisplay.Name = "panelDisplay";
            // 
            // ledFmf
            // 
            this.ledFmf.BitExpression = null;
            resources.ApplyResources(this.ledFmf, "ledFmf");
            this.ledFmf.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            this.ledFmf.Name = "ledFmf";
            this.ledFmf.ParameterId = null;
            this.ledFmf.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DA2_002
            // 
            resources.ApplyResources(this.parameter_0x2DA2_002, "parameter_0x2DA2_002");
            this.parameter_0x2DA2_002.Name = "parameter_0x2DA2_002";
            this.parameter_0x2DA2_002.ParameterId = "I0x2DA2:2";
            this.parameter_0x2DA2_002.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DA2_001
            // 
            resources.ApplyResources(this.parameter_0x2DA2_001, "parameter_0x2DA2_001");
            this.parameter_0x2DA2_001.Name = "parameter_0x2DA2_001";
            this.parameter_0x2DA2_001.ParameterId = "I0x2DA2:1";
            this.parameter_0x2DA2_001.ParameterMonitor = this.parameterMonitor;
            // 
            // textBoxState
            // 
            resources.ApplyResources(this.textBoxState, "textBoxState");
            this.textBoxState.Name = "textBoxState";
            this.textBoxState.ReadOnly = true;
            // 
            // parameter_0x282A_3
            // 
            this.parameter_0x282A_3.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x282A_3, "parameter_0x282A_3");
            this.parameter_0x282A_3.Name = "parameter_0x282A_3";
            this.parameter_0x282A_3.ParameterId = "I0x282A:3";
            this.parameter_0x282A_3.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x282A_3.ShowBitTexts = true;
            // 
            // parameter_0x282B_2
            // 
            this.parameter_0x282B_2.AllowEdit = false;
            this.parameter_0x282B_2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x282B_2, "parameter_0x282B_2");
            this.parameter_0x282B_2.Name = "parameter_0x282B_2";
            this.parameter_0x282B_2.ParameterId = "I0x282B:2";
            this.parameter_0x282B_2.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_multi2
            // 
            this.parameter_multi2.AllowEdit = false;
            this.parameter_multi2.BaseParameterId = "I0x6076:0";
            this.parameter_multi2.CodeParameterManager = null;
            this.parameter_multi2.IndexParameterManager = null;
            resources.ApplyResources(this.parameter_multi2, "parameter_multi2");
            this.parameter_multi2.Name = "parameter_multi2";
            this.parameter_multi2.ParameterMonitor = this.parameterMonitor;
            this.parameter_multi2.PercentParameterId = "I0x6077:0";
            // 
            // parameter_multi1
            // 
            this.parameter_multi1.AllowEdit = false;
            this.parameter_multi1.BaseParameterId = "I0x6076:0";
            this.parameter_multi1.CodeParameterManager = null;
            this.parameter_multi1.IndexParameterManager = null;
            resources.ApplyResources(this.parameter_multi1, "parameter_multi1");
            this.parameter_multi1.Name = "parameter_multi1";
            this.parameter_multi1.ParameterMonitor = this.parameterMonitor;
            this.parameter_multi1.PercentParameterId = "I0x6074:0";
            // 
            // trend_0x2D4F
            // 
            resources.ApplyResources(this.trend_0x2D4F, "trend_0x2D4F");
            this.trend_0x2D4F.Name = "trend_0x2D4F";
            this.trend_0x2D4F.ParameterId = "I0x2D4F";
            this.trend_0x2D4F.ParameterMonitor = this.parameterMonitor;
            // 
            // trend_0x2D40_4
            // 
            resources.ApplyResources(this.trend_0x2D40_4, "trend_0x2D40_4");
            this.trend_0x2D40_4.Name = "trend_0x2D40_4";
            this.trend_0x2D40_4.ParameterId = "I0x2D40:4";
            this.trend_0x2D40_4.ParameterMonitor = this.parameterMonitor;
            // 
            // thermometer_0x2D84_1
            // 
            resources.ApplyResources(this.thermometer_0x2D84_1, "thermometer_0x2D84_1");
            this.thermometer_0x2D84_1.Name = "thermometer_0x2D84_1";
            this.thermometer_0x2D84_1.ParameterId = "I0x2D84:1";
            this.thermometer_0x2D84_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x282A_2
            // 
            this.parameter_0x282A_2.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x282A_2, "parameter_0x282A_2");
            this.parameter_0x282A_2.Name = "parameter_0x282A_2";
            this.parameter_0x282A_2.ParameterId = "I0x282A:2";
            this.parameter_0x282A_2.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x282A_2.ShowBitTexts = true;
            // 
            // parameter_0x282A_1
            // 
            this.parameter_0x282A_1.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x282A_1, "parameter_0x282A_1");
            this.parameter_0x282A_1.Name = "parameter_0x282A_1";
            this.parameter_0x282A_1.ParameterId = "I0x282A:1";
            this.parameter_0x282A_1.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x282A_1.ShowBitTexts = true;
            // 
            // parameter_0x603F
            // 
            this.parameter_0x603F.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x603F, "parameter_0x603F");
            this.parameter_0x603F.Name = "parameter_0x603F";
            this.parameter_0x603F.ParameterId = "I0x603F";
            this.parameter_0x603F.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x603F.ShowParameterEditor += new System.EventHandler<Lanrovel.Gui.ParameterToolbox.ParameterEditorEventArgs>(this.parameter_0x603F_ShowParameterEditor);
            // 
            // parameter_0x2B0F
            // 
            resources.ApplyResources(this.parameter_0x2B0F, "parameter_0x2B0F");
            this.parameter_0x2B0F.Name = "parameter_0x2B0F";
            this.parameter_0x2B0F.ParameterId = "I0x2B0F";
            this.parameter_0x2B0F.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2B0E
            // 
            resources.ApplyResources(this.parameter_0x2B0E, "parameter_0x2B0E");
            this.parameter_0x2B0E.Name = "parameter_0x2B0E";
            this.parameter_0x2B0E.ParameterId = "I0x2B0E";
            this.parameter_0x2B0E.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x282B_1
            // 
            this.parameter_0x282B_1.AllowEdit = false;
            this.parameter_0x282B_1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x282B_1, "parameter_0x282B_1");
            this.parameter_0x282B_1.Name = "parameter_0x282B_1";
            this.parameter_0x282B_1.ParameterId = "I0x282B:1";
            this.parameter_0x282B_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2C00
            // 
            this.parameter_0x2C00.AllowEdit = false;
            this.parameter_0x2C00.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x2C00, "parameter_0x2C00");
            this.parameter_0x2C00.Name = "parameter_0x2C00";
            this.parameter_0x2C00.ParameterId = "I0x2C00";
            this.parameter_0x2C00.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x6061
            // 
            this.parameter_0x6061.AllowEdit = false;
            this.parameter_0x6061.LanrovelLayout = 1;
            resources.ApplyResources(this.parameter_0x6061, "parameter_0x6061");
            this.parameter_0x6061.Name = "parameter_0x6061";
            this.parameter_0x6061.ParameterId = "I0x6061";
            this.parameter_0x6061.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2D88
            // 
            resources.ApplyResources(this.parameter_0x2D88, "parameter_0x2D88");
            this.parameter_0x2D88.Name = "parameter_0x2D88";
            this.parameter_0x2D88.ParameterId = "I0x2D88";
            this.parameter_0x2D88.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2D89
            // 
            resources.ApplyResources(this.parameter_0x2D89, "parameter_0x2D89");
            this.parameter_0x2D89.Name = "parameter_0x2D89";
            this.parameter_0x2D89.ParameterId = "I0x2D89";
            this.parameter_0x2D89.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x6044
            // 
            resources.ApplyResources(this.parameter_0x6044, "parameter_0x6044");
            this.parameter_0x6044.Name = "parameter_0x6044";
            this.parameter_0x6044.ParameterId = "I0x6044";
            this.parameter_0x6044.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x2DD3_1
            // 
            resources.ApplyResources(this.parameter_0x2DD3_1, "parameter_0x2DD3_1");
            this.parameter_0x2DD3_1.Name = "parameter_0x2DD3_1";
            this.parameter_0x2DD3_1.ParameterId = "I0x2DD3:1";
            this.parameter_0x2DD3_1.ParameterMonitor = this.parameterMonitor;
            // 
            // parameter_0x6041
            // 
            this.parameter_0x6041.LanrovelLayout = 17;
            resources.ApplyResources(this.parameter_0x6041, "parameter_0x6041");
            this.parameter_0x6041.Name = "parameter_0x6041";
            this.parameter_0x6041.ParameterId = "I0x6041";
            this.parameter_0x6041.ParameterMonitor = this.parameterMonitor;
            this.parameter_0x6041.ShowBitTexts = true;
            // 
            // parameter_0x2D87
            // 
            resources.ApplyResources(this.parameter_0x2D87, "parameter_0x2D87");
            this.parameter_0x2D87.Name = "parameter_0x2D87";
            this.parameter_0x2D87.ParameterId = "I0x2D87";
            this.parameter_0x2D87.ParameterMonitor = this.parameterMonitor;
            // 
            // ledWarningActive
            // 
            this.ledWarningActive.BitExpression = "(value & 0x0080) == 0x0080";
            resources.ApplyResources(this.ledWarningActive, "ledWarningActive");
            this.ledWarningActive.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            this.ledWarningActive.Name = "ledWarningActive";
            this.ledWarningActive.ParameterId = "I0x6041";
            this.ledWarningActive.ParameterMonitor = this.parameterMonitor;
            // 
            // ledSafeTorqueOff
            // 
            this.ledSafeTorqueOff.BitExpression = "(value & 0x8000) == 0x0000";
            resources.ApplyResources(this.ledSafeTorqueOff, "ledSafeTorqueOff");
            this.ledSafeTorqueOff.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            this.ledSafeTorqueOff.Name = "ledSafeTorqueOff";
            this.ledSafeTorqueOff.ParameterId = "I0x6041";
            this.ledSafeTorqueOff.ParameterMonitor = this.parameterMonitor;
            // 
            // ledDeviceState
            // 
            this.ledDeviceState.BitExpression = "(value & 0x006F) == 0x0007";
            resources.ApplyResources(this.ledDeviceState, "ledDeviceState");
            this.ledDeviceState.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            this.ledDeviceState.Name = "ledDeviceState";
            this.ledDeviceState.ParameterId = "I0x6041";
            this.ledDeviceState.ParameterMonitor = this.parameterMonitor;
            // 
            // parameterValue_0x6041
            // 
            this.parameterValue_0x6041.ParameterId = "I0x6041";
            this.parameterValue_0x6041.ParameterMonitor = this.parameterMonitor;
            this.parameterValue_0x6041.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.ParameterValue_0X6041ParameterResultNotified);
            // 
            // parameterValue_0x6061
            // 
            this.parameterValue_0x6061.ParameterId = "I0x6061";
            this.parameterValue_0x6061.ParameterMonitor = this.parameterMonitor;
            this.parameterValue_0x6061.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.ParameterValue_0X6061ParameterResultNotified);
            // 
            // parameterValue_0x4050_004
            // 
            this.parameterValue_0x4050_004.ParameterId = "I0x4050:4";
            this.parameterValue_0x4050_004.ParameterMonitor = this.parameterMonitor;
            this.parameterValue_0x4050_004.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValue_0x4050_004_ParameterResultNotified);
            // 
            // parameterControl0x282BSub4
            // 
            this.parameterControl0x282BSub4.AllowEdit = false;
            this.parameterControl0x282BSub4.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x282BSub4, "parameterControl0x282BSub4");
            this.parameterControl0x282BSub4.Name = "parameterControl0x282BSub4";
            this.parameterControl0x282BSub4.ParameterId = "I0x282B:4";
            this.parameterControl0x282BSub4.ParameterMonitor = this.parameterMonitor;
            // 
            // DiagnosisControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDisplay);
            this.DeviceIdentificationVisible = true;
            this.Name = "DiagnosisControl";
            this.ProcessControllerVisible = true;
            this.TimersAndCountersVisible = true;
            this.Controls.SetChildIndex(this.panelDisplay, 0);
            this.panelDisplay.ResumeLayout(false);
            this.panelDisplay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelDisplay;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledWarningActive;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledSafeTorqueOff;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledDeviceState;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2D87;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2DD3_1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x6041;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x6044;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2D89;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2D88;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x282B_1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2C00;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x6061;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2B0F;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2B0E;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x603F;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x282A_2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x282A_1;
        private Lanrovel.Gui.ParameterToolbox.ThermometerControl thermometer_0x2D84_1;
        private Lanrovel.Gui.ParameterToolbox.TrendControl trend_0x2D40_4;
        private Lanrovel.Gui.ParameterToolbox.TrendControl trend_0x2D4F;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitor;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValue_0x6041;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValue_0x6061;
        private Lanrovel.Gui.ParameterToolbox.ParameterMultiplicationControl parameter_multi1;
        private Lanrovel.Gui.ParameterToolbox.ParameterMultiplicationControl parameter_multi2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x282B_2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x282A_3;
        private System.Windows.Forms.TextBox textBoxState;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2DA2_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameter_0x2DA2_001;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledFmf;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValue_0x4050_004;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x282BSub4;
    }
}

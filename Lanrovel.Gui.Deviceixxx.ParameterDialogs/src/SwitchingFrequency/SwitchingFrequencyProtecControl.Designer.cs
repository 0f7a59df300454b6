namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SwitchingFrequency
{
    partial class SwitchingFrequencyProtecControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchingFrequencyProtecControl));
            this.lblSelectSwitchingFreq = new System.Windows.Forms.Label();
            this.lblSwitchingFreq1 = new System.Windows.Forms.Label();
            this.lblFixed = new System.Windows.Forms.Label();
            this.lblVariable = new System.Windows.Forms.Label();
            this.rbtnFixed4kHz = new System.Windows.Forms.RadioButton();
            this.rbtnFixed8kHz = new System.Windows.Forms.RadioButton();
            this.rbtnFixed16kHz = new System.Windows.Forms.RadioButton();
            this.rbtnVar2to4kHz = new System.Windows.Forms.RadioButton();
            this.rbtnVar2to8kHz = new System.Windows.Forms.RadioButton();
            this.rbtnVar2to12kHz = new System.Windows.Forms.RadioButton();
            this.parValComp_2939_0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelFrequency = new System.Windows.Forms.Panel();
            this.rbtnFixed12kHz = new System.Windows.Forms.RadioButton();
            this.labelResultingParameter = new System.Windows.Forms.Label();
            this.parameterControl_0x2939_0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x293A_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelFrequency.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelectSwitchingFreq
            // 
            resources.ApplyResources(this.lblSelectSwitchingFreq, "lblSelectSwitchingFreq");
            this.lblSelectSwitchingFreq.Name = "lblSelectSwitchingFreq";
            // 
            // lblSwitchingFreq1
            // 
            resources.ApplyResources(this.lblSwitchingFreq1, "lblSwitchingFreq1");
            this.lblSwitchingFreq1.Name = "lblSwitchingFreq1";
            // 
            // lblFixed
            // 
            resources.ApplyResources(this.lblFixed, "lblFixed");
            this.lblFixed.Name = "lblFixed";
            // 
            // lblVariable
            // 
            resources.ApplyResources(this.lblVariable, "lblVariable");
            this.lblVariable.Name = "lblVariable";
            // 
            // rbtnFixed4kHz
            // 
            resources.ApplyResources(this.rbtnFixed4kHz, "rbtnFixed4kHz");
            this.rbtnFixed4kHz.Name = "rbtnFixed4kHz";
            this.rbtnFixed4kHz.TabStop = true;
            this.rbtnFixed4kHz.UseVisualStyleBackColor = true;
            this.rbtnFixed4kHz.CheckedChanged += new System.EventHandler(this.rbtnFixed4kHz_CheckedChanged);
            // 
            // rbtnFixed8kHz
            // 
            resources.ApplyResources(this.rbtnFixed8kHz, "rbtnFixed8kHz");
            this.rbtnFixed8kHz.Name = "rbtnFixed8kHz";
            this.rbtnFixed8kHz.TabStop = true;
            this.rbtnFixed8kHz.UseVisualStyleBackColor = true;
            this.rbtnFixed8kHz.CheckedChanged += new System.EventHandler(this.rbtnFixed8kHz_CheckedChanged);
            // 
            // rbtnFixed16kHz
            // 
            resources.ApplyResources(this.rbtnFixed16kHz, "rbtnFixed16kHz");
            this.rbtnFixed16kHz.Name = "rbtnFixed16kHz";
            this.rbtnFixed16kHz.TabStop = true;
            this.rbtnFixed16kHz.UseVisualStyleBackColor = true;
            this.rbtnFixed16kHz.CheckedChanged += new System.EventHandler(this.rbtnFixed16khz_CheckedChanged);
            // 
            // rbtnVar2to4kHz
            // 
            resources.ApplyResources(this.rbtnVar2to4kHz, "rbtnVar2to4kHz");
            this.rbtnVar2to4kHz.Name = "rbtnVar2to4kHz";
            this.rbtnVar2to4kHz.TabStop = true;
            this.rbtnVar2to4kHz.UseVisualStyleBackColor = true;
            this.rbtnVar2to4kHz.CheckedChanged += new System.EventHandler(this.rbtnVar2to4kHz_CheckedChanged);
            // 
            // rbtnVar2to8kHz
            // 
            resources.ApplyResources(this.rbtnVar2to8kHz, "rbtnVar2to8kHz");
            this.rbtnVar2to8kHz.Name = "rbtnVar2to8kHz";
            this.rbtnVar2to8kHz.TabStop = true;
            this.rbtnVar2to8kHz.UseVisualStyleBackColor = true;
            this.rbtnVar2to8kHz.CheckedChanged += new System.EventHandler(this.rbtnVar2to8kHz_CheckedChanged);
            // 
            // rbtnVar2to12kHz
            // 
            resources.ApplyResources(this.rbtnVar2to12kHz, "rbtnVar2to12kHz");
            this.rbtnVar2to12kHz.Name = "rbtnVar2to12kHz";
            this.rbtnVar2to12kHz.TabStop = true;
            this.rbtnVar2to12kHz.UseVisualStyleBackColor = true;
            this.rbtnVar2to12kHz.CheckedChanged += new System.EventHandler(this.rbtnVar2to16kHz_CheckedChanged);
            // 
            // parValComp_2939_0
            // 
            this.parValComp_2939_0.ParameterId = "I2939:0";
            this.parValComp_2939_0.ParameterMonitor = this.parameterMonitorComponent;
            this.parValComp_2939_0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parValComp_2939_0_ParameterResultNotified);
            // 
            // panelFrequency
            // 
            this.panelFrequency.Controls.Add(this.rbtnFixed12kHz);
            this.panelFrequency.Controls.Add(this.lblSwitchingFreq1);
            this.panelFrequency.Controls.Add(this.lblFixed);
            this.panelFrequency.Controls.Add(this.lblVariable);
            this.panelFrequency.Controls.Add(this.rbtnFixed4kHz);
            this.panelFrequency.Controls.Add(this.rbtnVar2to12kHz);
            this.panelFrequency.Controls.Add(this.rbtnFixed8kHz);
            this.panelFrequency.Controls.Add(this.rbtnVar2to8kHz);
            this.panelFrequency.Controls.Add(this.rbtnFixed16kHz);
            this.panelFrequency.Controls.Add(this.rbtnVar2to4kHz);
            resources.ApplyResources(this.panelFrequency, "panelFrequency");
            this.panelFrequency.Name = "panelFrequency";
            // 
            // rbtnFixed12kHz
            // 
            resources.ApplyResources(this.rbtnFixed12kHz, "rbtnFixed12kHz");
            this.rbtnFixed12kHz.Name = "rbtnFixed12kHz";
            this.rbtnFixed12kHz.TabStop = true;
            this.rbtnFixed12kHz.UseVisualStyleBackColor = true;
            this.rbtnFixed12kHz.CheckedChanged += new System.EventHandler(this.rbtnFixed12kHz_CheckedChanged);
            // 
            // labelResultingParameter
            // 
            resources.ApplyResources(this.labelResultingParameter, "labelResultingParameter");
            this.labelResultingParameter.Name = "labelResultingParameter";
            // 
            // parameterControl_0x2939_0
            // 
            this.parameterControl_0x2939_0.LanrovelLayout = Lanrovel.Common.Resources.Layout.Classic;
            resources.ApplyResources(this.parameterControl_0x2939_0, "parameterControl_0x2939_0");
            this.parameterControl_0x2939_0.Name = "parameterControl_0x2939_0";
            this.parameterControl_0x2939_0.ParameterId = "I2939:0";
            this.parameterControl_0x2939_0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_0x293A_000
            // 
            this.parameterControl_0x293A_000.LanrovelLayout = Lanrovel.Common.Resources.Layout.Classic;
            resources.ApplyResources(this.parameterControl_0x293A_000, "parameterControl_0x293A_000");
            this.parameterControl_0x293A_000.Name = "parameterControl_0x293A_000";
            this.parameterControl_0x293A_000.ParameterId = "I293A:0";
            this.parameterControl_0x293A_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // SwitchingFrequencyProtecControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl_0x293A_000);
            this.Controls.Add(this.parameterControl_0x2939_0);
            this.Controls.Add(this.panelFrequency);
            this.Controls.Add(this.labelResultingParameter);
            this.Controls.Add(this.lblSelectSwitchingFreq);
            this.Name = "SwitchingFrequencyProtecControl";
            this.Controls.SetChildIndex(this.lblSelectSwitchingFreq, 0);
            this.Controls.SetChildIndex(this.labelResultingParameter, 0);
            this.Controls.SetChildIndex(this.panelFrequency, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x2939_0, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x293A_000, 0);
            this.panelFrequency.ResumeLayout(false);
            this.panelFrequency.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSelectSwitchingFreq;
        private System.Windows.Forms.Label lblSwitchingFreq1;
        private System.Windows.Forms.Label lblFixed;
        private System.Windows.Forms.Label lblVariable;
        private System.Windows.Forms.RadioButton rbtnFixed4kHz;
        private System.Windows.Forms.RadioButton rbtnFixed8kHz;
        private System.Windows.Forms.RadioButton rbtnFixed16kHz;
        private System.Windows.Forms.RadioButton rbtnVar2to4kHz;
        private System.Windows.Forms.RadioButton rbtnVar2to8kHz;
        private System.Windows.Forms.RadioButton rbtnVar2to12kHz;
        private ParameterToolbox.ParameterValueComponent parValComp_2939_0;
        private System.Windows.Forms.Panel panelFrequency;
        private System.Windows.Forms.Label labelResultingParameter;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2939_0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x293A_000;
        private System.Windows.Forms.RadioButton rbtnFixed12kHz;
    }
}

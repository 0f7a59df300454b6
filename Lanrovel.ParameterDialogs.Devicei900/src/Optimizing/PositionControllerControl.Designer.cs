namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    partial class PositionControllerControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PositionControllerControl));
            this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2981Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x60F4Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x2831Sub0Bit0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label3 = new System.Windows.Forms.Label();
            this.labelInterpolation = new System.Windows.Forms.Label();
            this.parameterControl0x2982Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x60FASub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2980Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x500DSub90 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x500DSub93 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500DSub94 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxBackground
            // 
            this.pictureBoxBackground.Image = global::Lanrovel.ParameterDialogs.Devicei900.Optimizing.Resource.Position_controller_700x375;
            resources.ApplyResources(this.pictureBoxBackground, "pictureBoxBackground");
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.TabStop = false;
            // 
            // parameterControl0x2981Sub0
            // 
            this.parameterControl0x2981Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayouts.Value15;
            resources.ApplyResources(this.parameterControl0x2981Sub0, "parameterControl0x2981Sub0");
            this.parameterControl0x2981Sub0.Name = "parameterControl0x2981Sub0";
            this.parameterControl0x2981Sub0.ParameterId = "I2981:0";
            this.parameterControl0x2981Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x60F4Sub0
            // 
            this.parameterControl0x60F4Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayouts.Value14;
            resources.ApplyResources(this.parameterControl0x60F4Sub0, "parameterControl0x60F4Sub0");
            this.parameterControl0x60F4Sub0.Name = "parameterControl0x60F4Sub0";
            this.parameterControl0x60F4Sub0.ParameterId = "I60F4:0";
            this.parameterControl0x60F4Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x2831Sub0Bit0
            // 
            this.ledControl0x2831Sub0Bit0.BitExpression = null;
            this.ledControl0x2831Sub0Bit0.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.solid_bl;
            resources.ApplyResources(this.ledControl0x2831Sub0Bit0, "ledControl0x2831Sub0Bit0");
            this.ledControl0x2831Sub0Bit0.Name = "ledControl0x2831Sub0Bit0";
            this.ledControl0x2831Sub0Bit0.ParameterId = "I2831:0";
            this.ledControl0x2831Sub0Bit0.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x2831Sub0Bit0.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Left;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelInterpolation
            // 
            resources.ApplyResources(this.labelInterpolation, "labelInterpolation");
            this.labelInterpolation.Name = "labelInterpolation";
            // 
            // parameterControl0x2982Sub0
            // 
            this.parameterControl0x2982Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayouts.Standard11;
            resources.ApplyResources(this.parameterControl0x2982Sub0, "parameterControl0x2982Sub0");
            this.parameterControl0x2982Sub0.Name = "parameterControl0x2982Sub0";
            this.parameterControl0x2982Sub0.ParameterId = "I2982:0";
            this.parameterControl0x2982Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x60FASub0
            // 
            this.parameterControl0x60FASub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayouts.Value14;
            resources.ApplyResources(this.parameterControl0x60FASub0, "parameterControl0x60FASub0");
            this.parameterControl0x60FASub0.Name = "parameterControl0x60FASub0";
            this.parameterControl0x60FASub0.ParameterId = "I60FA:0";
            this.parameterControl0x60FASub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2980Sub0
            // 
            this.parameterControl0x2980Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayouts.Value14;
            resources.ApplyResources(this.parameterControl0x2980Sub0, "parameterControl0x2980Sub0");
            this.parameterControl0x2980Sub0.Name = "parameterControl0x2980Sub0";
            this.parameterControl0x2980Sub0.ParameterId = "I2980:0";
            this.parameterControl0x2980Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x500DSub90
            // 
            this.parameterValueComponent0x500DSub90.ParameterId = "I500D:90";
            this.parameterValueComponent0x500DSub90.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500DSub90.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500DSub90_ParameterResultNotified);
            // 
            // parameterControl0x500DSub93
            // 
            this.parameterControl0x500DSub93.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayouts.Value14;
            resources.ApplyResources(this.parameterControl0x500DSub93, "parameterControl0x500DSub93");
            this.parameterControl0x500DSub93.Name = "parameterControl0x500DSub93";
            this.parameterControl0x500DSub93.ParameterId = "I500D:93";
            this.parameterControl0x500DSub93.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500DSub94
            // 
            this.parameterControl0x500DSub94.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ControlLayouts.Standard11;
            resources.ApplyResources(this.parameterControl0x500DSub94, "parameterControl0x500DSub94");
            this.parameterControl0x500DSub94.Name = "parameterControl0x500DSub94";
            this.parameterControl0x500DSub94.ParameterId = "I500D:94";
            this.parameterControl0x500DSub94.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // PositionControllerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x500DSub94);
            this.Controls.Add(this.parameterControl0x500DSub93);
            this.Controls.Add(this.parameterControl0x2980Sub0);
            this.Controls.Add(this.parameterControl0x60FASub0);
            this.Controls.Add(this.parameterControl0x2982Sub0);
            this.Controls.Add(this.labelInterpolation);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ledControl0x2831Sub0Bit0);
            this.Controls.Add(this.parameterControl0x60F4Sub0);
            this.Controls.Add(this.parameterControl0x2981Sub0);
            this.Controls.Add(this.pictureBoxBackground);
            this.Name = "PositionControllerControl";
            this.Controls.SetChildIndex(this.pictureBoxBackground, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2981Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x60F4Sub0, 0);
            this.Controls.SetChildIndex(this.ledControl0x2831Sub0Bit0, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.labelInterpolation, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2982Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x60FASub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2980Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500DSub93, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500DSub94, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxBackground;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2981Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x60F4Sub0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2831Sub0Bit0;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelInterpolation;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2982Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x60FASub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2980Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x500DSub90;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500DSub93;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500DSub94;
    }
}

namespace Lanrovel.ParameterDialogs.Devicei900.Motion
{
    partial class PositionControllerControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; 
        /// otherwise, false.
        /// </param>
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
            this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
            this.parameterControl_0x500ASub14 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500ASub93 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500ASub94 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500ASub95 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500ASub57 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_0x500ASub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelTitleExternalEncoder = new System.Windows.Forms.Label();
            this.parameterControl0x500ASub90 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500ASub92 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_0x500ASub90 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelExternalEncoder = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
            this.panelExternalEncoder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxBackground
            // 
            this.pictureBoxBackground.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.Position_controller_800x350_;
            this.pictureBoxBackground.Location = new System.Drawing.Point(0, 15);
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.Size = new System.Drawing.Size(800, 350);
            this.pictureBoxBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBackground.TabIndex = 1;
            this.pictureBoxBackground.TabStop = false;
            // 
            // parameterControl_0x500ASub14
            // 
            this.parameterControl_0x500ASub14.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Vertical;
            this.parameterControl_0x500ASub14.Location = new System.Drawing.Point(72, 132);
            this.parameterControl_0x500ASub14.Name = "parameterControl_0x500ASub14";
            this.parameterControl_0x500ASub14.ParameterId = "I500A:14";
            this.parameterControl_0x500ASub14.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_0x500ASub14.Size = new System.Drawing.Size(150, 44);
            this.parameterControl_0x500ASub14.TabIndex = 3;
            // 
            // parameterControl_0x500ASub93
            // 
            this.parameterControl_0x500ASub93.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Vertical;
            this.parameterControl_0x500ASub93.Location = new System.Drawing.Point(300, 132);
            this.parameterControl_0x500ASub93.Name = "parameterControl_0x500ASub93";
            this.parameterControl_0x500ASub93.ParameterId = "I500A:93";
            this.parameterControl_0x500ASub93.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_0x500ASub93.Size = new System.Drawing.Size(150, 44);
            this.parameterControl_0x500ASub93.TabIndex = 6;
            // 
            // parameterControl_0x500ASub94
            // 
            this.parameterControl_0x500ASub94.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Vertical;
            this.parameterControl_0x500ASub94.Location = new System.Drawing.Point(498, 132);
            this.parameterControl_0x500ASub94.Name = "parameterControl_0x500ASub94";
            this.parameterControl_0x500ASub94.ParameterId = "I500A:94";
            this.parameterControl_0x500ASub94.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_0x500ASub94.Size = new System.Drawing.Size(150, 44);
            this.parameterControl_0x500ASub94.TabIndex = 7;
            // 
            // parameterControl_0x500ASub95
            // 
            this.parameterControl_0x500ASub95.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Vertical;
            this.parameterControl_0x500ASub95.Location = new System.Drawing.Point(625, 237);
            this.parameterControl_0x500ASub95.Name = "parameterControl_0x500ASub95";
            this.parameterControl_0x500ASub95.ParameterId = "I500A:95";
            this.parameterControl_0x500ASub95.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_0x500ASub95.Size = new System.Drawing.Size(150, 44);
            this.parameterControl_0x500ASub95.TabIndex = 8;
            // 
            // parameterControl_0x500ASub57
            // 
            this.parameterControl_0x500ASub57.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Vertical;
            this.parameterControl_0x500ASub57.Location = new System.Drawing.Point(300, 237);
            this.parameterControl_0x500ASub57.Name = "parameterControl_0x500ASub57";
            this.parameterControl_0x500ASub57.ParameterId = "I500A:57";
            this.parameterControl_0x500ASub57.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_0x500ASub57.Size = new System.Drawing.Size(150, 44);
            this.parameterControl_0x500ASub57.TabIndex = 5;
            // 
            // parameterControl_0x500ASub10
            // 
            this.parameterControl_0x500ASub10.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Vertical;
            this.parameterControl_0x500ASub10.Location = new System.Drawing.Point(300, 307);
            this.parameterControl_0x500ASub10.Name = "parameterControl_0x500ASub10";
            this.parameterControl_0x500ASub10.ParameterId = "I500A:10";
            this.parameterControl_0x500ASub10.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_0x500ASub10.Size = new System.Drawing.Size(150, 44);
            this.parameterControl_0x500ASub10.TabIndex = 4;
            // 
            // labelTitleExternalEncoder
            // 
            this.labelTitleExternalEncoder.AutoSize = true;
            this.labelTitleExternalEncoder.Location = new System.Drawing.Point(0, 4);
            this.labelTitleExternalEncoder.Name = "labelTitleExternalEncoder";
            this.labelTitleExternalEncoder.Size = new System.Drawing.Size(320, 13);
            this.labelTitleExternalEncoder.TabIndex = 9;
            this.labelTitleExternalEncoder.Text = "Selection of the external position encoder for the position controller";
            // 
            // parameterControl0x500ASub90
            // 
            this.parameterControl0x500ASub90.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Horizontal;
            this.parameterControl0x500ASub90.Location = new System.Drawing.Point(25, 25);
            this.parameterControl0x500ASub90.Name = "parameterControl0x500ASub90";
            this.parameterControl0x500ASub90.ParameterId = "I500A:90";
            this.parameterControl0x500ASub90.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500ASub90.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x500ASub90.TabIndex = 1;
            // 
            // parameterControl0x500ASub92
            // 
            this.parameterControl0x500ASub92.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Horizontal;
            this.parameterControl0x500ASub92.Location = new System.Drawing.Point(0, 27);
            this.parameterControl0x500ASub92.Name = "parameterControl0x500ASub92";
            this.parameterControl0x500ASub92.ParameterId = "I500A:92";
            this.parameterControl0x500ASub92.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x500ASub92.Size = new System.Drawing.Size(350, 21);
            this.parameterControl0x500ASub92.TabIndex = 2;
            // 
            // parameterValueComponent_0x500ASub90
            // 
            this.parameterValueComponent_0x500ASub90.ParameterId = "I500A:90";
            this.parameterValueComponent_0x500ASub90.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x500ASub90.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x500ASub90_ParameterResultNotified);
            // 
            // panelExternalEncoder
            // 
            this.panelExternalEncoder.Controls.Add(this.labelTitleExternalEncoder);
            this.panelExternalEncoder.Controls.Add(this.parameterControl0x500ASub92);
            this.panelExternalEncoder.Location = new System.Drawing.Point(25, 53);
            this.panelExternalEncoder.Name = "panelExternalEncoder";
            this.panelExternalEncoder.Size = new System.Drawing.Size(353, 48);
            this.panelExternalEncoder.TabIndex = 217;
            this.panelExternalEncoder.Visible = false;
            // 
            // PositionControllerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelExternalEncoder);
            this.Controls.Add(this.parameterControl0x500ASub90);
            this.Controls.Add(this.parameterControl_0x500ASub10);
            this.Controls.Add(this.parameterControl_0x500ASub57);
            this.Controls.Add(this.parameterControl_0x500ASub95);
            this.Controls.Add(this.parameterControl_0x500ASub94);
            this.Controls.Add(this.parameterControl_0x500ASub93);
            this.Controls.Add(this.parameterControl_0x500ASub14);
            this.Controls.Add(this.pictureBoxBackground);
            this.MinimumSize = new System.Drawing.Size(800, 365);
            this.Name = "PositionControllerControl";
            this.Size = new System.Drawing.Size(800, 365);
            this.Controls.SetChildIndex(this.pictureBoxBackground, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500ASub14, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500ASub93, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500ASub94, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500ASub95, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500ASub57, 0);
            this.Controls.SetChildIndex(this.parameterControl_0x500ASub10, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500ASub90, 0);
            this.Controls.SetChildIndex(this.panelExternalEncoder, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
            this.panelExternalEncoder.ResumeLayout(false);
            this.panelExternalEncoder.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxBackground;
        private Gui.ParameterToolbox.ParameterControl parameterControl_0x500ASub14;
        private Gui.ParameterToolbox.ParameterControl parameterControl_0x500ASub93;
        private Gui.ParameterToolbox.ParameterControl parameterControl_0x500ASub94;
        private Gui.ParameterToolbox.ParameterControl parameterControl_0x500ASub95;
        private Gui.ParameterToolbox.ParameterControl parameterControl_0x500ASub57;
        private Gui.ParameterToolbox.ParameterControl parameterControl_0x500ASub10;
        private System.Windows.Forms.Label labelTitleExternalEncoder;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub90;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x500ASub92;
        private Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_0x500ASub90;
        private System.Windows.Forms.Panel panelExternalEncoder;
    }
}

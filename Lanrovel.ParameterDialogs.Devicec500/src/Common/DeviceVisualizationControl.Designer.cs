namespace Lanrovel.ParameterDialogs.Devicec500.Common
{
    partial class DeviceVisualizationControl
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
            this.pictureBoxBaseDevice = new System.Windows.Forms.PictureBox();
            this.pictureBoxModul1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxModul2 = new System.Windows.Forms.PictureBox();
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterValueComponent0x231FSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBaseDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxModul1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxModul2)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxBaseDevice
            // 
            this.pictureBoxBaseDevice.ErrorImage = null;
            this.pictureBoxBaseDevice.Image = Lanrovel.ParameterDialogs.Devicec500.Resources.c550_front_70x140;
            this.pictureBoxBaseDevice.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBaseDevice.Name = "pictureBoxBaseDevice";
            this.pictureBoxBaseDevice.Size = new System.Drawing.Size(70, 140);
            this.pictureBoxBaseDevice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxBaseDevice.TabIndex = 0;
            this.pictureBoxBaseDevice.TabStop = false;
            // 
            // pictureBoxModul1
            // 
            this.pictureBoxModul1.Image = Lanrovel.ParameterDialogs.Devicec500.Resources.cxxx_NoModul_1;
            this.pictureBoxModul1.Location = new System.Drawing.Point(70, 0);
            this.pictureBoxModul1.Name = "pictureBoxModul1";
            this.pictureBoxModul1.Size = new System.Drawing.Size(40, 70);
            this.pictureBoxModul1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxModul1.TabIndex = 1;
            this.pictureBoxModul1.TabStop = false;
            // 
            // pictureBoxModul2
            // 
            this.pictureBoxModul2.Image = Lanrovel.ParameterDialogs.Devicec500.Resources.cxxx_NoModul_2;
            this.pictureBoxModul2.Location = new System.Drawing.Point(70, 70);
            this.pictureBoxModul2.Name = "pictureBoxModul2";
            this.pictureBoxModul2.Size = new System.Drawing.Size(40, 70);
            this.pictureBoxModul2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxModul2.TabIndex = 2;
            this.pictureBoxModul2.TabStop = false;
            // 
            // parameterValueComponent0x231FSub1
            // 
            this.parameterValueComponent0x231FSub1.ParameterId = "I231F:1";
            this.parameterValueComponent0x231FSub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x231FSub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x231FSub1_ParameterResultNotified);
            // 
            // DeviceVisualizationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxModul2);
            this.Controls.Add(this.pictureBoxModul1);
            this.Controls.Add(this.pictureBoxBaseDevice);
            this.Name = "DeviceVisualizationControl";
            this.Size = new System.Drawing.Size(110, 140);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBaseDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxModul1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxModul2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxBaseDevice;
        private System.Windows.Forms.PictureBox pictureBoxModul1;
        private System.Windows.Forms.PictureBox pictureBoxModul2;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x231FSub1;
    }
}

namespace Lanrovel.ParameterDialogs.Devicei900.Motion
{
    partial class ManualJogControlVM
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualJogControlVM));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ledControl0x500CSub5Bit21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl4 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl0x500CSub184 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500CSub183 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl0x500CSub182 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500CSub181 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxManualJog = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxManualJog)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.manual_jog_450x250;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // ledControl0x500CSub5Bit21
            // 
            this.ledControl0x500CSub5Bit21.BitExpression = null;
            this.ledControl0x500CSub5Bit21.BitIndex = 21;
            resources.ApplyResources(this.ledControl0x500CSub5Bit21, "ledControl0x500CSub5Bit21");
            this.ledControl0x500CSub5Bit21.Name = "ledControl0x500CSub5Bit21";
            this.ledControl0x500CSub5Bit21.ParameterId = "I500C:5";
            this.ledControl0x500CSub5Bit21.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 4;
            // 
            // referenceNumberControl4
            // 
            resources.ApplyResources(this.referenceNumberControl4, "referenceNumberControl4");
            this.referenceNumberControl4.Name = "referenceNumberControl4";
            this.referenceNumberControl4.ReferenceNumber = 3;
            // 
            // parameterControl0x500CSub184
            // 
            resources.ApplyResources(this.parameterControl0x500CSub184, "parameterControl0x500CSub184");
            this.parameterControl0x500CSub184.Name = "parameterControl0x500CSub184";
            this.parameterControl0x500CSub184.ParameterId = "I500C:184";
            this.parameterControl0x500CSub184.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500CSub183
            // 
            resources.ApplyResources(this.parameterControl0x500CSub183, "parameterControl0x500CSub183");
            this.parameterControl0x500CSub183.Name = "parameterControl0x500CSub183";
            this.parameterControl0x500CSub183.ParameterId = "I500C:183";
            this.parameterControl0x500CSub183.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // parameterControl0x500CSub182
            // 
            resources.ApplyResources(this.parameterControl0x500CSub182, "parameterControl0x500CSub182");
            this.parameterControl0x500CSub182.Name = "parameterControl0x500CSub182";
            this.parameterControl0x500CSub182.ParameterId = "I500C:182";
            this.parameterControl0x500CSub182.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500CSub181
            // 
            resources.ApplyResources(this.parameterControl0x500CSub181, "parameterControl0x500CSub181");
            this.parameterControl0x500CSub181.Name = "parameterControl0x500CSub181";
            this.parameterControl0x500CSub181.ParameterId = "I500C:181";
            this.parameterControl0x500CSub181.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBoxManualJog
            // 
            this.pictureBoxManualJog.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.FB_manual_jog_70x401;
            resources.ApplyResources(this.pictureBoxManualJog, "pictureBoxManualJog");
            this.pictureBoxManualJog.Name = "pictureBoxManualJog";
            this.pictureBoxManualJog.TabStop = false;
            // 
            // ManualJogControlVM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ledControl0x500CSub5Bit21);
            this.Controls.Add(this.referenceNumberControl3);
            this.Controls.Add(this.referenceNumberControl4);
            this.Controls.Add(this.parameterControl0x500CSub184);
            this.Controls.Add(this.parameterControl0x500CSub183);
            this.Controls.Add(this.referenceNumberControl2);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.parameterControl0x500CSub182);
            this.Controls.Add(this.parameterControl0x500CSub181);
            this.Controls.Add(this.pictureBoxManualJog);
            this.MinimumSize = new System.Drawing.Size(820, 300);
            this.Name = "ManualJogControlVM";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxManualJog)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion

        private Gui.ParameterToolbox.LedControl ledControl0x500CSub5Bit21;
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl4;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub184;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub183;
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub182;
        private Gui.ParameterToolbox.ParameterControl parameterControl0x500CSub181;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBoxManualJog;
    }
}

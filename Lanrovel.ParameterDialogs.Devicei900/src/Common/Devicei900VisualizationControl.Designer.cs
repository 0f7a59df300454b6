namespace Lanrovel.ParameterDialogs.Devicei900.Common
{
    partial class Devicei900VisualizationControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Devicei900VisualizationControl));
            this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pictureBoxFieldbusMobule = new System.Windows.Forms.PictureBox();
            this.pictureBoxFeedbackModule1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxFeedbackModule2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSafety = new System.Windows.Forms.PictureBox();
            this.pictureBoxDL = new System.Windows.Forms.PictureBox();
            this.pictureBoxDR = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x231FSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2DDFSub5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2DDFSub6 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFieldbusMobule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeedbackModule1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeedbackModule2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSafety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDR)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxFieldbusMobule
            // 
            this.pictureBoxFieldbusMobule.Image = Resource.i900FieldbusModulBlindplate_70x75;
            resources.ApplyResources(this.pictureBoxFieldbusMobule, "pictureBoxFieldbusMobule");
            this.pictureBoxFieldbusMobule.Name = "pictureBoxFieldbusMobule";
            this.pictureBoxFieldbusMobule.TabStop = false;
            // 
            // pictureBoxFeedbackModule1
            // 
            this.pictureBoxFeedbackModule1.Image = Resource.i900FeedbackModulBlindplate_A_25x85;
            resources.ApplyResources(this.pictureBoxFeedbackModule1, "pictureBoxFeedbackModule1");
            this.pictureBoxFeedbackModule1.Name = "pictureBoxFeedbackModule1";
            this.pictureBoxFeedbackModule1.TabStop = false;
            // 
            // pictureBoxFeedbackModule2
            // 
            this.pictureBoxFeedbackModule2.Image = Resource.i900FeedbackModulBlindplate_B_25x85;
            resources.ApplyResources(this.pictureBoxFeedbackModule2, "pictureBoxFeedbackModule2");
            this.pictureBoxFeedbackModule2.Name = "pictureBoxFeedbackModule2";
            this.pictureBoxFeedbackModule2.TabStop = false;
            // 
            // pictureBoxSafety
            // 
            this.pictureBoxSafety.Image = Resource.i900_safety_STO_70x140;
            resources.ApplyResources(this.pictureBoxSafety, "pictureBoxSafety");
            this.pictureBoxSafety.Name = "pictureBoxSafety";
            this.pictureBoxSafety.TabStop = false;
            // 
            // pictureBoxDL
            // 
            this.pictureBoxDL.Image = Resource.i900_DL_10x85;
            resources.ApplyResources(this.pictureBoxDL, "pictureBoxDL");
            this.pictureBoxDL.Name = "pictureBoxDL";
            this.pictureBoxDL.TabStop = false;
            // 
            // pictureBoxDR
            // 
            this.pictureBoxDR.Image = Resource.i900_DR_10x85;
            resources.ApplyResources(this.pictureBoxDR, "pictureBoxDR");
            this.pictureBoxDR.Name = "pictureBoxDR";
            this.pictureBoxDR.TabStop = false;
            // 
            // parameterValueComponent0x231FSub2
            // 
            this.parameterValueComponent0x231FSub2.ParameterId = "I231F:2";
            this.parameterValueComponent0x231FSub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x231FSub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x231FSub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x2DDFSub5
            // 
            this.parameterValueComponent0x2DDFSub5.ParameterId = "I2DDF:5";
            this.parameterValueComponent0x2DDFSub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2DDFSub5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2DDFSub5_ParameterResultNotified);
            // 
            // parameterValueComponent0x2DDFSub6
            // 
            this.parameterValueComponent0x2DDFSub6.ParameterId = "I2DDF:6";
            this.parameterValueComponent0x2DDFSub6.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2DDFSub6.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2DDFSub6_ParameterResultNotified);
            // 
            // Devicei900VisualizationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxDR);
            this.Controls.Add(this.pictureBoxDL);
            this.Controls.Add(this.pictureBoxSafety);
            this.Controls.Add(this.pictureBoxFeedbackModule2);
            this.Controls.Add(this.pictureBoxFeedbackModule1);
            this.Controls.Add(this.pictureBoxFieldbusMobule);
            this.MaximumSize = new System.Drawing.Size(70, 300);
            this.MinimumSize = new System.Drawing.Size(70, 300);
            this.Name = "Devicei900VisualizationControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFieldbusMobule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeedbackModule1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFeedbackModule2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSafety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDR)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
        private System.Windows.Forms.PictureBox pictureBoxFieldbusMobule;
        private System.Windows.Forms.PictureBox pictureBoxFeedbackModule1;
        private System.Windows.Forms.PictureBox pictureBoxFeedbackModule2;
        private System.Windows.Forms.PictureBox pictureBoxSafety;
        private System.Windows.Forms.PictureBox pictureBoxDL;
        private System.Windows.Forms.PictureBox pictureBoxDR;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x231FSub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2DDFSub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2DDFSub6;
    }
}

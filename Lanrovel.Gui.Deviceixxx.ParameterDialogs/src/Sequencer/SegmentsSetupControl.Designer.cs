namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    partial class SegmentsSetupControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SegmentsSetupControl));
            this.parameterControl_2634_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2639_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2634_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2634_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelSegmentsSetup = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.segmentsGridControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer.SegmentsGridControl();
            this.parameterControl_263A_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.SuspendLayout();
            // 
            // parameterControl_2634_1
            // 
            this.parameterControl_2634_1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LabelLanrovelLayout.White;
            this.parameterControl_2634_1.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2634_1, "parameterControl_2634_1");
            this.parameterControl_2634_1.Name = "parameterControl_2634_1";
            this.parameterControl_2634_1.ParameterId = "I2634:1";
            this.parameterControl_2634_1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2634_1.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl_2639_2
            // 
            this.parameterControl_2639_2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LabelLanrovelLayout.White;
            this.parameterControl_2639_2.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2639_2, "parameterControl_2639_2");
            this.parameterControl_2639_2.Name = "parameterControl_2639_2";
            this.parameterControl_2639_2.ParameterId = "I2639:2";
            this.parameterControl_2639_2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2639_2.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl_2634_2
            // 
            this.parameterControl_2634_2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LabelLanrovelLayout.White;
            this.parameterControl_2634_2.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2634_2, "parameterControl_2634_2");
            this.parameterControl_2634_2.Name = "parameterControl_2634_2";
            this.parameterControl_2634_2.ParameterId = "I2634:2";
            this.parameterControl_2634_2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2634_2.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl_2634_3
            // 
            this.parameterControl_2634_3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LabelLanrovelLayout.White;
            this.parameterControl_2634_3.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2634_3, "parameterControl_2634_3");
            this.parameterControl_2634_3.Name = "parameterControl_2634_3";
            this.parameterControl_2634_3.ParameterId = "I2634:3";
            this.parameterControl_2634_3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2634_3.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // linkLabelSegmentsSetup
            // 
            resources.ApplyResources(this.linkLabelSegmentsSetup, "linkLabelSegmentsSetup");
            this.linkLabelSegmentsSetup.Name = "linkLabelSegmentsSetup";
            this.linkLabelSegmentsSetup.TabStop = true;
            this.linkLabelSegmentsSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // segmentsGridControl
            // 
            resources.ApplyResources(this.segmentsGridControl, "segmentsGridControl");
            this.segmentsGridControl.Name = "segmentsGridControl";
            // 
            // parameterControl_263A_2
            // 
            this.parameterControl_263A_2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LabelLanrovelLayout.White;
            this.parameterControl_263A_2.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_263A_2, "parameterControl_263A_2");
            this.parameterControl_263A_2.Name = "parameterControl_263A_2";
            this.parameterControl_263A_2.ParameterId = "I263A:2";
            this.parameterControl_263A_2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_263A_2.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // SegmentsSetupControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl_263A_2);
            this.Controls.Add(this.segmentsGridControl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.parameterControl_2634_1);
            this.Controls.Add(this.parameterControl_2639_2);
            this.Controls.Add(this.parameterControl_2634_2);
            this.Controls.Add(this.parameterControl_2634_3);
            this.Controls.Add(this.linkLabelSegmentsSetup);
            this.Controls.Add(this.label1);
            this.MinimumSize = new System.Drawing.Size(540, 500);
            this.Name = "SegmentsSetupControl";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.linkLabelSegmentsSetup, 0);
            this.Controls.SetChildIndex(this.parameterControl_2634_3, 0);
            this.Controls.SetChildIndex(this.parameterControl_2634_2, 0);
            this.Controls.SetChildIndex(this.parameterControl_2639_2, 0);
            this.Controls.SetChildIndex(this.parameterControl_2634_1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.segmentsGridControl, 0);
            this.Controls.SetChildIndex(this.parameterControl_263A_2, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        private bool _isInitialize = false;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2634_1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2639_2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2634_2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2634_3;
        private System.Windows.Forms.LinkLabel linkLabelSegmentsSetup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private SegmentsGridControl segmentsGridControl;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_263A_2;
        private Model.Parameter.ParameterId parameterId_2639_2 = new Model.Parameter.IndexId(9785, 2);
        private Model.Parameter.ParameterId parameterId_263A_2 = new Model.Parameter.IndexId(9786, 2);
    }
}

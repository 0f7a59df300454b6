namespace Lanrovel.ParameterDialogs.Devicei900.Optimizing
{
    partial class OptimizingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptimizingControl));
            this.panelTop = new System.Windows.Forms.Panel();
            this.navigationControl1 = new Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl();
            this.label1 = new System.Windows.Forms.Label();
            this.expandablePanelSignalFlow = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.labelNoSignalFlow = new System.Windows.Forms.Label();
            this.ledControlActiveInDevice4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabelSignalFlow4 = new System.Windows.Forms.LinkLabel();
            this.ledControlActiveInDevice3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabelSignalFlow3 = new System.Windows.Forms.LinkLabel();
            this.ledControlActiveInDevice2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabelSignalFlow2 = new System.Windows.Forms.LinkLabel();
            this.ledControlActiveInDevice1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabelSignalFlow1 = new System.Windows.Forms.LinkLabel();
            this.labelActiveInDevice = new System.Windows.Forms.Label();
            this.labelSignalflow = new System.Windows.Forms.Label();
            this.panelWarning = new System.Windows.Forms.Panel();
            this.labelWarning = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.parameterControl0x6061Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2C00Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent0x2C00Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6061Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x6060Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelTop.SuspendLayout();
            this.expandablePanelSignalFlow.SuspendLayout();
            this.panelWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.navigationControl1);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // navigationControl1
            // 
            resources.ApplyResources(this.navigationControl1, "navigationControl1");
            this.navigationControl1.Name = "navigationControl1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // expandablePanelSignalFlow
            // 
            this.expandablePanelSignalFlow.Controls.Add(this.labelNoSignalFlow);
            this.expandablePanelSignalFlow.Controls.Add(this.ledControlActiveInDevice4);
            this.expandablePanelSignalFlow.Controls.Add(this.linkLabelSignalFlow4);
            this.expandablePanelSignalFlow.Controls.Add(this.ledControlActiveInDevice3);
            this.expandablePanelSignalFlow.Controls.Add(this.linkLabelSignalFlow3);
            this.expandablePanelSignalFlow.Controls.Add(this.ledControlActiveInDevice2);
            this.expandablePanelSignalFlow.Controls.Add(this.linkLabelSignalFlow2);
            this.expandablePanelSignalFlow.Controls.Add(this.ledControlActiveInDevice1);
            this.expandablePanelSignalFlow.Controls.Add(this.linkLabelSignalFlow1);
            this.expandablePanelSignalFlow.Controls.Add(this.labelActiveInDevice);
            this.expandablePanelSignalFlow.Controls.Add(this.labelSignalflow);
            this.expandablePanelSignalFlow.Controls.Add(this.panelWarning);
            this.expandablePanelSignalFlow.Controls.Add(this.parameterControl0x6061Sub0);
            this.expandablePanelSignalFlow.Controls.Add(this.parameterControl0x2C00Sub0);
            this.expandablePanelSignalFlow.Controls.Add(this.label1);
            resources.ApplyResources(this.expandablePanelSignalFlow, "expandablePanelSignalFlow");
            this.expandablePanelSignalFlow.ExpandedHeight = 315;
            this.expandablePanelSignalFlow.Name = "expandablePanelSignalFlow";
            // 
            // labelNoSignalFlow
            // 
            resources.ApplyResources(this.labelNoSignalFlow, "labelNoSignalFlow");
            this.labelNoSignalFlow.Name = "labelNoSignalFlow";
            // 
            // ledControlActiveInDevice4
            // 
            this.ledControlActiveInDevice4.BitExpression = null;
            resources.ApplyResources(this.ledControlActiveInDevice4, "ledControlActiveInDevice4");
            this.ledControlActiveInDevice4.Name = "ledControlActiveInDevice4";
            this.ledControlActiveInDevice4.ParameterId = null;
            this.ledControlActiveInDevice4.TextRequired = false;
            // 
            // linkLabelSignalFlow4
            // 
            resources.ApplyResources(this.linkLabelSignalFlow4, "linkLabelSignalFlow4");
            this.linkLabelSignalFlow4.Name = "linkLabelSignalFlow4";
            this.linkLabelSignalFlow4.TabStop = true;
            this.linkLabelSignalFlow4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // ledControlActiveInDevice3
            // 
            this.ledControlActiveInDevice3.BitExpression = null;
            resources.ApplyResources(this.ledControlActiveInDevice3, "ledControlActiveInDevice3");
            this.ledControlActiveInDevice3.Name = "ledControlActiveInDevice3";
            this.ledControlActiveInDevice3.ParameterId = null;
            this.ledControlActiveInDevice3.TextRequired = false;
            // 
            // linkLabelSignalFlow3
            // 
            resources.ApplyResources(this.linkLabelSignalFlow3, "linkLabelSignalFlow3");
            this.linkLabelSignalFlow3.Name = "linkLabelSignalFlow3";
            this.linkLabelSignalFlow3.TabStop = true;
            this.linkLabelSignalFlow3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // ledControlActiveInDevice2
            // 
            this.ledControlActiveInDevice2.BitExpression = null;
            resources.ApplyResources(this.ledControlActiveInDevice2, "ledControlActiveInDevice2");
            this.ledControlActiveInDevice2.Name = "ledControlActiveInDevice2";
            this.ledControlActiveInDevice2.ParameterId = null;
            this.ledControlActiveInDevice2.TextRequired = false;
            // 
            // linkLabelSignalFlow2
            // 
            resources.ApplyResources(this.linkLabelSignalFlow2, "linkLabelSignalFlow2");
            this.linkLabelSignalFlow2.Name = "linkLabelSignalFlow2";
            this.linkLabelSignalFlow2.TabStop = true;
            this.linkLabelSignalFlow2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // ledControlActiveInDevice1
            // 
            this.ledControlActiveInDevice1.BitExpression = null;
            resources.ApplyResources(this.ledControlActiveInDevice1, "ledControlActiveInDevice1");
            this.ledControlActiveInDevice1.Name = "ledControlActiveInDevice1";
            this.ledControlActiveInDevice1.ParameterId = null;
            this.ledControlActiveInDevice1.TextRequired = false;
            // 
            // linkLabelSignalFlow1
            // 
            resources.ApplyResources(this.linkLabelSignalFlow1, "linkLabelSignalFlow1");
            this.linkLabelSignalFlow1.Name = "linkLabelSignalFlow1";
            this.linkLabelSignalFlow1.TabStop = true;
            this.linkLabelSignalFlow1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // labelActiveInDevice
            // 
            resources.ApplyResources(this.labelActiveInDevice, "labelActiveInDevice");
            this.labelActiveInDevice.Name = "labelActiveInDevice";
            // 
            // labelSignalflow
            // 
            resources.ApplyResources(this.labelSignalflow, "labelSignalflow");
            this.labelSignalflow.Name = "labelSignalflow";
            // 
            // panelWarning
            // 
            this.panelWarning.Controls.Add(this.labelWarning);
            this.panelWarning.Controls.Add(this.pictureBoxWarning);
            resources.ApplyResources(this.panelWarning, "panelWarning");
            this.panelWarning.Name = "panelWarning";
            // 
            // labelWarning
            // 
            resources.ApplyResources(this.labelWarning, "labelWarning");
            this.labelWarning.Name = "labelWarning";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // parameterControl0x6061Sub0
            // 
            this.parameterControl0x6061Sub0.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl0x6061Sub0, "parameterControl0x6061Sub0");
            this.parameterControl0x6061Sub0.Name = "parameterControl0x6061Sub0";
            this.parameterControl0x6061Sub0.ParameterId = "I6061:0";
            this.parameterControl0x6061Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2C00Sub0
            // 
            this.parameterControl0x2C00Sub0.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl0x2C00Sub0, "parameterControl0x2C00Sub0");
            this.parameterControl0x2C00Sub0.Name = "parameterControl0x2C00Sub0";
            this.parameterControl0x2C00Sub0.ParameterId = "I2C00:0";
            this.parameterControl0x2C00Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent0x2C00Sub0
            // 
            this.parameterValueComponent0x2C00Sub0.ParameterId = "I2C00:0";
            this.parameterValueComponent0x2C00Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2C00Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2C00Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x6061Sub0
            // 
            this.parameterValueComponent0x6061Sub0.ParameterId = "I6061:0";
            this.parameterValueComponent0x6061Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x6061Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6060Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x6060Sub0
            // 
            this.parameterValueComponent0x6060Sub0.ParameterId = "I6060:0";
            this.parameterValueComponent0x6060Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x6060Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6060Sub0_ParameterResultNotified_1);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelSignalFlow);
            this.Controls.Add(this.panelTop);
            this.Name = "OptimizingControl";
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.expandablePanelSignalFlow, 0);
            this.panelTop.ResumeLayout(false);
            this.expandablePanelSignalFlow.ResumeLayout(false);
            this.expandablePanelSignalFlow.PerformLayout();
            this.panelWarning.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label label1;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelSignalFlow;
        private System.Windows.Forms.Panel panelWarning;
        private System.Windows.Forms.Label labelWarning;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6061Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2C00Sub0;
        private System.Windows.Forms.LinkLabel linkLabelSignalFlow1;
        private System.Windows.Forms.Label labelActiveInDevice;
        private System.Windows.Forms.Label labelSignalflow;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlActiveInDevice4;
        private System.Windows.Forms.LinkLabel linkLabelSignalFlow4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlActiveInDevice3;
        private System.Windows.Forms.LinkLabel linkLabelSignalFlow3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlActiveInDevice2;
        private System.Windows.Forms.LinkLabel linkLabelSignalFlow2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlActiveInDevice1;
        private System.Windows.Forms.Label labelNoSignalFlow;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2C00Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x6061Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x6060Sub0;
        private Lanrovel.Engineering.Device.ControllerPlatform.Gui.Navigation.NavigationControl navigationControl1;
    }
}

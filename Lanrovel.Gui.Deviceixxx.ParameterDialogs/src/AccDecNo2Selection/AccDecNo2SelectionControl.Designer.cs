using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;
using Resource = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AccDecNo2Selection
{
    partial class AccDecNo2SelectionControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccDecNo2SelectionControl));
            this.labelText1 = new System.Windows.Forms.Label();
            this.linkLabelAccelerationDecelerationAndFrequencyLimits = new System.Windows.Forms.LinkLabel();
            this.labelExample = new System.Windows.Forms.Label();
            this.labelExample1 = new System.Windows.Forms.Label();
            this.labelExample2 = new System.Windows.Forms.Label();
            this.parameterDialogLabelFrequencyOutput = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelRunning = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelActualSpeedEqual0 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelStopActive = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelOutput = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl_2631_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabelInput = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.pictureBoxDiagramm = new System.Windows.Forms.PictureBox();
            this.parameterControl_2631_039 = new ParameterControl();
            this.ledControlI0x2DB8_1_1 = new LedControl();
            this.ledControlI0x2DB8_1_7 = new LedControl();
            this.ledControlI0x2DB8_2_6 = new LedControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDiagramm)).BeginInit();
            this.SuspendLayout();
            // 
            // labelText1
            // 
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";
            // 
            // linkLabelAccelerationDecelerationAndFrequencyLimits
            // 
            resources.ApplyResources(this.linkLabelAccelerationDecelerationAndFrequencyLimits, "linkLabelAccelerationDecelerationAndFrequencyLimits");
            this.linkLabelAccelerationDecelerationAndFrequencyLimits.Name = "linkLabelAccelerationDecelerationAndFrequencyLimits";
            this.linkLabelAccelerationDecelerationAndFrequencyLimits.TabStop = true;
            this.linkLabelAccelerationDecelerationAndFrequencyLimits.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAccelerationDecelerationAndFrequencyLimits_LinkClicked);
            // 
            // labelExample
            // 
            resources.ApplyResources(this.labelExample, "labelExample");
            this.labelExample.Name = "labelExample";
            // 
            // labelExample1
            // 
            resources.ApplyResources(this.labelExample1, "labelExample1");
            this.labelExample1.Name = "labelExample1";
            // 
            // labelExample2
            // 
            resources.ApplyResources(this.labelExample2, "labelExample2");
            this.labelExample2.Name = "labelExample2";
            // 
            // parameterDialogLabelFrequencyOutput
            // 
            resources.ApplyResources(this.parameterDialogLabelFrequencyOutput, "parameterDialogLabelFrequencyOutput");
            this.parameterDialogLabelFrequencyOutput.Name = "parameterDialogLabelFrequencyOutput";
            // 
            // parameterDialogLabelRunning
            // 
            resources.ApplyResources(this.parameterDialogLabelRunning, "parameterDialogLabelRunning");
            this.parameterDialogLabelRunning.Name = "parameterDialogLabelRunning";
            // 
            // parameterDialogLabelActualSpeedEqual0
            // 
            resources.ApplyResources(this.parameterDialogLabelActualSpeedEqual0, "parameterDialogLabelActualSpeedEqual0");
            this.parameterDialogLabelActualSpeedEqual0.Name = "parameterDialogLabelActualSpeedEqual0";
            // 
            // parameterDialogLabelStopActive
            // 
            resources.ApplyResources(this.parameterDialogLabelStopActive, "parameterDialogLabelStopActive");
            this.parameterDialogLabelStopActive.Name = "parameterDialogLabelStopActive";
            // 
            // parameterDialogLabelOutput
            // 
            resources.ApplyResources(this.parameterDialogLabelOutput, "parameterDialogLabelOutput");
            this.parameterDialogLabelOutput.Name = "parameterDialogLabelOutput";
            // 
            // parameterControl_2631_008
            // 
            this.parameterControl_2631_008.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Canopen;
            resources.ApplyResources(this.parameterControl_2631_008, "parameterControl_2631_008");
            this.parameterControl_2631_008.Name = "parameterControl_2631_008";
            this.parameterControl_2631_008.ParameterId = "I2631:8";
            this.parameterControl_2631_008.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_008.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_2631_008_LinkClicked);
            // 
            // parameterControl_2631_002
            // 
            this.parameterControl_2631_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Canopen;
            resources.ApplyResources(this.parameterControl_2631_002, "parameterControl_2631_002");
            this.parameterControl_2631_002.Name = "parameterControl_2631_002";
            this.parameterControl_2631_002.ParameterId = "I2631:2";
            this.parameterControl_2631_002.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_002.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_2631_001_LinkClicked);
            // 
            // parameterDialogLabelInput
            // 
            resources.ApplyResources(this.parameterDialogLabelInput, "parameterDialogLabelInput");
            this.parameterDialogLabelInput.Name = "parameterDialogLabelInput";
            // 
            // pictureBoxDiagramm
            // 
            this.pictureBoxDiagramm.Image = Resource.Acceleration__Deceleration__2_Selection_700x450;
            resources.ApplyResources(this.pictureBoxDiagramm, "pictureBoxDiagramm");
            this.pictureBoxDiagramm.Name = "pictureBoxDiagramm";
            this.pictureBoxDiagramm.TabStop = false;
            // 
            // parameterControl_2631_039
            // 
            this.parameterControl_2631_039.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.Layout.Canopen;
            resources.ApplyResources(this.parameterControl_2631_039, "parameterControl_2631_039");
            this.parameterControl_2631_039.Name = "parameterControl_2631_039";
            this.parameterControl_2631_039.ParameterId = "I2631:39";
            this.parameterControl_2631_039.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_039.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_2631_039_LinkClicked);
            // 
            // ledControlI0x2DB8_1_1
            // 
            this.ledControlI0x2DB8_1_1.BitExpression = null;
            this.ledControlI0x2DB8_1_1.BitIndex = 1;
            resources.ApplyResources(this.ledControlI0x2DB8_1_1, "ledControlI0x2DB8_1_1");
            this.ledControlI0x2DB8_1_1.Name = "ledControlI0x2DB8_1_1";
            this.ledControlI0x2DB8_1_1.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_1.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_1.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_7
            // 
            this.ledControlI0x2DB8_1_7.BitExpression = null;
            this.ledControlI0x2DB8_1_7.BitIndex = 7;
            resources.ApplyResources(this.ledControlI0x2DB8_1_7, "ledControlI0x2DB8_1_7");
            this.ledControlI0x2DB8_1_7.Name = "ledControlI0x2DB8_1_7";
            this.ledControlI0x2DB8_1_7.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_7.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_7.TextRequired = false;
            // 
            // ledControlI0x2DB8_2_6
            // 
            this.ledControlI0x2DB8_2_6.BitExpression = null;
            this.ledControlI0x2DB8_2_6.BitIndex = 6;
            resources.ApplyResources(this.ledControlI0x2DB8_2_6, "ledControlI0x2DB8_2_6");
            this.ledControlI0x2DB8_2_6.Name = "ledControlI0x2DB8_2_6";
            this.ledControlI0x2DB8_2_6.ParameterId = "I2DB8:2";
            this.ledControlI0x2DB8_2_6.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_2_6.TextRequired = false;
            // 
            // AccDecNo2SelectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledControlI0x2DB8_2_6);
            this.Controls.Add(this.ledControlI0x2DB8_1_7);
            this.Controls.Add(this.ledControlI0x2DB8_1_1);
            this.Controls.Add(this.parameterControl_2631_039);
            this.Controls.Add(this.parameterDialogLabelFrequencyOutput);
            this.Controls.Add(this.parameterDialogLabelRunning);
            this.Controls.Add(this.parameterDialogLabelActualSpeedEqual0);
            this.Controls.Add(this.parameterDialogLabelStopActive);
            this.Controls.Add(this.parameterDialogLabelOutput);
            this.Controls.Add(this.parameterControl_2631_008);
            this.Controls.Add(this.parameterControl_2631_002);
            this.Controls.Add(this.parameterDialogLabelInput);
            this.Controls.Add(this.pictureBoxDiagramm);
            this.Controls.Add(this.labelExample2);
            this.Controls.Add(this.labelExample1);
            this.Controls.Add(this.labelExample);
            this.Controls.Add(this.linkLabelAccelerationDecelerationAndFrequencyLimits);
            this.Controls.Add(this.labelText1);
            this.MinimumSize = new Size(1086, 661);
            this.Name = "AccDecNo2SelectionControl";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDiagramm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Label labelText1;
        private LinkLabel linkLabelAccelerationDecelerationAndFrequencyLimits;
        private Label labelExample;
        private Label labelExample1;
        private Label labelExample2;
        private ParameterDialogLabel parameterDialogLabelFrequencyOutput;
        private ParameterDialogLabel parameterDialogLabelRunning;
        private ParameterDialogLabel parameterDialogLabelActualSpeedEqual0;
        private ParameterDialogLabel parameterDialogLabelStopActive;
        private ParameterDialogLabel parameterDialogLabelOutput;
        private ParameterControl parameterControl_2631_008;
        private ParameterControl parameterControl_2631_002;
        private ParameterDialogLabel parameterDialogLabelInput;
        private PictureBox pictureBoxDiagramm;
        private ParameterControl parameterControl_2631_039;
        private LedControl ledControlI0x2DB8_1_1;
        private LedControl ledControlI0x2DB8_1_7;
        private LedControl ledControlI0x2DB8_2_6;
    }
}

/*
 * Builds a Windows Forms parameter page in which each parameter control and LED binds a parameter
 * id to the shared parameterMonitorComponent. InitializeComponent creates every control, applies
 * text and layout from the class resources, and nests them. panel1 holds the numbered parameter
 * rows, the labels, both LEDs and panel2. An expandable panel holds a second panel with two more
 * parameters. Two radio buttons in panel2 only swap the picture between a long and a short
 * voltage-dip image.
 */
using Lanrovel.Gui.ParameterDialogs;
using System;
using System.Windows.Forms;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.MainsFailureControl
{
	/// <summary>
	/// InitializeComponent sets a MinimumSize of 1450 by 1250; the other sizes and positions come
	/// from resources.
	/// </summary>
	public class MainsFailureControlControl : ParameterDialogBase
    {
        /// <summary>
        /// This is the only parameter control given LanrovelLayout = 1; the others leave that
        /// property unset.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0X2D66_001;
        /// <summary>
        /// referenceNumberControl1 to 7 carry ReferenceNumber 1 to 7, matching their field numbers.
        /// </summary>
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private System.Windows.Forms.Label label1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2D66_008;
        private System.Windows.Forms.Label label2;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2D66_007;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2D66_005;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2D66_006;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2D66_002;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2540_003;
        private System.Windows.Forms.Label label4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_0x2D87_000;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_2D66_009_Bit1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_2D66_009_Bit0;
        /// <summary>
        /// Its only child is panelContainerDiagnosis, which shows I2D66:3 and I2D66:4;
        /// ExpandedHeight is set to 330.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFineAdjustment;
        private System.Windows.Forms.Panel panelContainerDiagnosis;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2D66_003;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2D66_004;
        /// <summary>
        /// Sits inside panel1 and groups pictureBox1, label7 and both radio buttons; it is the one
        /// panel given PerformLayout after setup.
        /// </summary>
        private Panel panel2;
        private PictureBox pictureBox1;
        private RadioButton radioButton2;
        private Label label7;
        private RadioButton radioButton1;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label labelText1;

        /// <summary>
        /// The two status LEDs read bits 0 and 1 of the same parameter I2D66:9; bit 0 is not set
        /// explicitly.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainsFailureControlControl));
            this.labelText1 = new System.Windows.Forms.Label();
            this.parameterControl_0X2D66_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.label1 = new System.Windows.Forms.Label();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_0x2D66_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_0x2D66_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl4 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_0x2D66_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl5 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_0x2D66_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.ledControl_2D66_009_Bit1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl_2D66_009_Bit0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.referenceNumberControl6 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_0x2D66_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl7 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_0x2540_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label4 = new System.Windows.Forms.Label();
            this.parameterControl_0x2D87_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelFineAdjustment = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelContainerDiagnosis = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.parameterControl_2D66_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2D66_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.Windows.Forms.Control)this.expandablePanelFineAdjustment).SuspendLayout();
            this.panelContainerDiagnosis.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";
            this.parameterControl_0X2D66_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_0X2D66_001, "parameterControl_0X2D66_001");
            ((System.Windows.Forms.Control)this.parameterControl_0X2D66_001).Name = "parameterControl_0X2D66_001";
            this.parameterControl_0X2D66_001.ParameterId = "I2D66:1";
            this.parameterControl_0X2D66_001.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            ((System.Windows.Forms.Control)this.referenceNumberControl1).Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            ((System.Windows.Forms.Control)this.referenceNumberControl2).Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            resources.ApplyResources(this.parameterControl_0x2D66_008, "parameterControl_0x2D66_008");
            ((System.Windows.Forms.Control)this.parameterControl_0x2D66_008).Name = "parameterControl_0x2D66_008";
            this.parameterControl_0x2D66_008.ParameterId = "I2D66:8";
            this.parameterControl_0x2D66_008.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            ((System.Windows.Forms.Control)this.referenceNumberControl3).Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
            resources.ApplyResources(this.parameterControl_0x2D66_007, "parameterControl_0x2D66_007");
            ((System.Windows.Forms.Control)this.parameterControl_0x2D66_007).Name = "parameterControl_0x2D66_007";
            this.parameterControl_0x2D66_007.ParameterId = "I2D66:7";
            this.parameterControl_0x2D66_007.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.referenceNumberControl4, "referenceNumberControl4");
            ((System.Windows.Forms.Control)this.referenceNumberControl4).Name = "referenceNumberControl4";
            this.referenceNumberControl4.ReferenceNumber = 4;
            resources.ApplyResources(this.parameterControl_0x2D66_005, "parameterControl_0x2D66_005");
            ((System.Windows.Forms.Control)this.parameterControl_0x2D66_005).Name = "parameterControl_0x2D66_005";
            this.parameterControl_0x2D66_005.ParameterId = "I2D66:5";
            this.parameterControl_0x2D66_005.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.referenceNumberControl5, "referenceNumberControl5");
            ((System.Windows.Forms.Control)this.referenceNumberControl5).Name = "referenceNumberControl5";
            this.referenceNumberControl5.ReferenceNumber = 5;
            resources.ApplyResources(this.parameterControl_0x2D66_006, "parameterControl_0x2D66_006");
            ((System.Windows.Forms.Control)this.parameterControl_0x2D66_006).Name = "parameterControl_0x2D66_006";
            this.parameterControl_0x2D66_006.ParameterId = "I2D66:6";
            this.parameterControl_0x2D66_006.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.ledControl_2D66_009_Bit1);
            this.panel1.Controls.Add(this.ledControl_2D66_009_Bit0);
            this.panel1.Controls.Add(this.referenceNumberControl6);
            this.panel1.Controls.Add(this.parameterControl_0x2D66_002);
            this.panel1.Controls.Add(this.referenceNumberControl7);
            this.panel1.Controls.Add(this.parameterControl_0x2540_003);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.parameterControl_0x2D87_000);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.labelText1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.parameterControl_0x2D66_008);
            this.panel1.Controls.Add(this.referenceNumberControl4);
            this.panel1.Controls.Add(this.parameterControl_0x2D66_005);
            this.panel1.Controls.Add(this.parameterControl_0x2D66_007);
            this.panel1.Controls.Add(this.referenceNumberControl1);
            this.panel1.Controls.Add(this.referenceNumberControl5);
            this.panel1.Controls.Add(this.referenceNumberControl2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.parameterControl_0x2D66_006);
            this.panel1.Controls.Add(this.parameterControl_0X2D66_001);
            this.panel1.Controls.Add(this.referenceNumberControl3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.radioButton1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.pictureBox1.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Long_main_voltage_dip_575x575;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            this.ledControl_2D66_009_Bit1.BitExpression = null;
            this.ledControl_2D66_009_Bit1.BitIndex = 1;
            resources.ApplyResources(this.ledControl_2D66_009_Bit1, "ledControl_2D66_009_Bit1");
            ((System.Windows.Forms.Control)this.ledControl_2D66_009_Bit1).Name = "ledControl_2D66_009_Bit1";
            this.ledControl_2D66_009_Bit1.ParameterId = "I2D66:9";
            this.ledControl_2D66_009_Bit1.ParameterMonitor = parameterMonitorComponent;
            this.ledControl_2D66_009_Bit0.BitExpression = null;
            resources.ApplyResources(this.ledControl_2D66_009_Bit0, "ledControl_2D66_009_Bit0");
            ((System.Windows.Forms.Control)this.ledControl_2D66_009_Bit0).Name = "ledControl_2D66_009_Bit0";
            this.ledControl_2D66_009_Bit0.ParameterId = "I2D66:9";
            this.ledControl_2D66_009_Bit0.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.referenceNumberControl6, "referenceNumberControl6");
            ((System.Windows.Forms.Control)this.referenceNumberControl6).Name = "referenceNumberControl6";
            this.referenceNumberControl6.ReferenceNumber = 6;
            resources.ApplyResources(this.parameterControl_0x2D66_002, "parameterControl_0x2D66_002");
            ((System.Windows.Forms.Control)this.parameterControl_0x2D66_002).Name = "parameterControl_0x2D66_002";
            this.parameterControl_0x2D66_002.ParameterId = "I2D66:2";
            this.parameterControl_0x2D66_002.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.referenceNumberControl7, "referenceNumberControl7");
            ((System.Windows.Forms.Control)this.referenceNumberControl7).Name = "referenceNumberControl7";
            this.referenceNumberControl7.ReferenceNumber = 7;
            resources.ApplyResources(this.parameterControl_0x2540_003, "parameterControl_0x2540_003");
            ((System.Windows.Forms.Control)this.parameterControl_0x2540_003).Name = "parameterControl_0x2540_003";
            this.parameterControl_0x2540_003.ParameterId = "I2540:3";
            this.parameterControl_0x2540_003.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.parameterControl_0x2D87_000, "parameterControl_0x2D87_000");
            ((System.Windows.Forms.Control)this.parameterControl_0x2D87_000).Name = "parameterControl_0x2D87_000";
            this.parameterControl_0x2D87_000.ParameterId = "I2D87:0";
            this.parameterControl_0x2D87_000.ParameterMonitor = parameterMonitorComponent;
            ((System.Windows.Forms.Control)this.expandablePanelFineAdjustment).Controls.Add(this.panelContainerDiagnosis);
            resources.ApplyResources(this.expandablePanelFineAdjustment, "expandablePanelFineAdjustment");
            this.expandablePanelFineAdjustment.ExpandedHeight = 330;
            ((System.Windows.Forms.Control)this.expandablePanelFineAdjustment).Name = "expandablePanelFineAdjustment";
            this.panelContainerDiagnosis.Controls.Add(this.label6);
            this.panelContainerDiagnosis.Controls.Add(this.label5);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2D66_003);
            this.panelContainerDiagnosis.Controls.Add(this.parameterControl_2D66_004);
            resources.ApplyResources(this.panelContainerDiagnosis, "panelContainerDiagnosis");
            this.panelContainerDiagnosis.Name = "panelContainerDiagnosis";
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            resources.ApplyResources(this.parameterControl_2D66_003, "parameterControl_2D66_003");
            ((System.Windows.Forms.Control)this.parameterControl_2D66_003).Name = "parameterControl_2D66_003";
            this.parameterControl_2D66_003.ParameterId = "I2D66:3";
            this.parameterControl_2D66_003.ParameterMonitor = parameterMonitorComponent;
            resources.ApplyResources(this.parameterControl_2D66_004, "parameterControl_2D66_004");
            ((System.Windows.Forms.Control)this.parameterControl_2D66_004).Name = "parameterControl_2D66_004";
            this.parameterControl_2D66_004.ParameterId = "I2D66:4";
            this.parameterControl_2D66_004.ParameterMonitor = parameterMonitorComponent;
            this.Controls.Add(this.expandablePanelFineAdjustment);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(1450, 1250);
            this.Name = "MainsFailureControlControl";
            resources.ApplyResources(this, "$this");
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.Windows.Forms.Control)this.expandablePanelFineAdjustment).ResumeLayout(false);
            this.panelContainerDiagnosis.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Runs only InitializeComponent; every binding and both event handlers are attached there.
        /// </summary>
        public MainsFailureControlControl()
        {
            // radioButton1 starts checked, so the picture begins on the long-dip image that
            // matches it.
            InitializeComponent();
        }

        /// <summary>
        /// Shared by both radio buttons; a switch raises CheckedChanged on each, so the picture can
        /// be set twice, ending with the same image.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // If neither button is checked, the current picture is left unchanged.
            if (radioButton1.Checked)
            {
                pictureBox1.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Long_main_voltage_dip_575x575;
            }
            else if (radioButton2.Checked)
            {
                // The short-dip image is shown only while radioButton2 is checked; it is never
                // assigned at startup.
                pictureBox1.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Short_main_voltage_dip_575x575;
            }
        }
    }
}

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorBrake
{
    partial class MotorBrakeControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotorBrakeControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelDigitalOutputWarning = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.linkLabelIOTerminal = new System.Windows.Forms.LinkLabel();
            this.parameterControl0x2634Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub23 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub22 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub13 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pnlSafetyErrMsg = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblBottomView = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.ledControl0x2820Sub11Text2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.bitCheckboxControl0x2820Sub20Bit0 = new Lanrovel.Gui.ParameterToolbox.BitCheckboxControl();
            this.ledControl0x2820Sub11Text1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterDialogLabelControlword = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl0x2820Sub21 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl0x2820Sub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.ledControl0x282ASub4Bit0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.invertBitControl_2820Sub5 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
            this.parameterControl0x2820Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterDialogLabelReleaseBrake = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelOperationEnable = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.ledControl0x6041Sub0Bit2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.parameterControl0x2820Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x6040Sub0Bit14 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterControl0x2820Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub15 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2820Sub19 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pnlSBC = new System.Windows.Forms.Panel();
            this.ledControl0x2870Sub2Bit19 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterControl0x28E5Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.lblSBC = new System.Windows.Forms.Label();
            this.parameterControl0x28E4Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControl0x2874Sub0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControl0x2870Sub3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x2820Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2820Sub11 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.parameterValueComponent0x2870Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x28E4Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x28E5Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2820Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2820Sub23 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2634Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelMain.SuspendLayout();
            this.panelDigitalOutputWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.pnlSafetyErrMsg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.pnlSBC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelDigitalOutputWarning);
            this.panelMain.Controls.Add(this.linkLabelIOTerminal);
            this.panelMain.Controls.Add(this.parameterControl0x2634Sub2);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub23);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub22);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub13);
            this.panelMain.Controls.Add(this.pnlSafetyErrMsg);
            this.panelMain.Controls.Add(this.pictureBox2);
            this.panelMain.Controls.Add(this.lblBottomView);
            this.panelMain.Controls.Add(this.pictureBox7);
            this.panelMain.Controls.Add(this.pictureBox6);
            this.panelMain.Controls.Add(this.ledControl0x2820Sub11Text2);
            this.panelMain.Controls.Add(this.bitCheckboxControl0x2820Sub20Bit0);
            this.panelMain.Controls.Add(this.ledControl0x2820Sub11Text1);
            this.panelMain.Controls.Add(this.parameterDialogLabelControlword);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub21);
            this.panelMain.Controls.Add(this.referenceNumberControl1);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub11);
            this.panelMain.Controls.Add(this.pictureBox5);
            this.panelMain.Controls.Add(this.ledControl0x282ASub4Bit0);
            this.panelMain.Controls.Add(this.invertBitControl_2820Sub5);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub1);
            this.panelMain.Controls.Add(this.pictureBox4);
            this.panelMain.Controls.Add(this.label1);
            this.panelMain.Controls.Add(this.parameterDialogLabelReleaseBrake);
            this.panelMain.Controls.Add(this.parameterDialogLabelOperationEnable);
            this.panelMain.Controls.Add(this.ledControl0x6041Sub0Bit2);
            this.panelMain.Controls.Add(this.parameterDialogLabel1);
            this.panelMain.Controls.Add(this.label5);
            this.panelMain.Controls.Add(this.pictureBox1);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub9);
            this.panelMain.Controls.Add(this.ledControl0x6040Sub0Bit14);
            this.panelMain.Controls.Add(this.parameterDialogLabel5);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub10);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub3);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub15);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub2);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub6);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub4);
            this.panelMain.Controls.Add(this.parameterControl0x2820Sub19);
            this.panelMain.Controls.Add(this.pictureBox3);
            this.panelMain.Controls.Add(this.pnlSBC);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // panelDigitalOutputWarning
            // 
            resources.ApplyResources(this.panelDigitalOutputWarning, "panelDigitalOutputWarning");
            this.panelDigitalOutputWarning.Controls.Add(this.label3);
            this.panelDigitalOutputWarning.Controls.Add(this.pictureBoxWarning);
            this.panelDigitalOutputWarning.Name = "panelDigitalOutputWarning";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = Resource.message_warning_40x40;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // linkLabelIOTerminal
            // 
            resources.ApplyResources(this.linkLabelIOTerminal, "linkLabelIOTerminal");
            this.linkLabelIOTerminal.Name = "linkLabelIOTerminal";
            this.linkLabelIOTerminal.TabStop = true;
            this.linkLabelIOTerminal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl0x2634Sub2
            // 
            this.parameterControl0x2634Sub2.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2634Sub2, "parameterControl0x2634Sub2");
            this.parameterControl0x2634Sub2.Name = "parameterControl0x2634Sub2";
            this.parameterControl0x2634Sub2.ParameterId = "I2634:2";
            this.parameterControl0x2634Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub23
            // 
            this.parameterControl0x2820Sub23.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2820Sub23, "parameterControl0x2820Sub23");
            this.parameterControl0x2820Sub23.Name = "parameterControl0x2820Sub23";
            this.parameterControl0x2820Sub23.ParameterId = "I2820:23";
            this.parameterControl0x2820Sub23.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub22
            // 
            this.parameterControl0x2820Sub22.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2820Sub22, "parameterControl0x2820Sub22");
            this.parameterControl0x2820Sub22.Name = "parameterControl0x2820Sub22";
            this.parameterControl0x2820Sub22.ParameterId = "I2820:22";
            this.parameterControl0x2820Sub22.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub13
            // 
            resources.ApplyResources(this.parameterControl0x2820Sub13, "parameterControl0x2820Sub13");
            this.parameterControl0x2820Sub13.Name = "parameterControl0x2820Sub13";
            this.parameterControl0x2820Sub13.ParameterId = "I2820:13";
            this.parameterControl0x2820Sub13.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pnlSafetyErrMsg
            // 
            this.pnlSafetyErrMsg.Controls.Add(this.label2);
            this.pnlSafetyErrMsg.Controls.Add(this.pictureBox9);
            resources.ApplyResources(this.pnlSafetyErrMsg, "pnlSafetyErrMsg");
            this.pnlSafetyErrMsg.Name = "pnlSafetyErrMsg";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = Resource.message_abort_40x40;
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.Motor_brake_switch_R2b_70x30;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // lblBottomView
            // 
            resources.ApplyResources(this.lblBottomView, "lblBottomView");
            this.lblBottomView.Name = "lblBottomView";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = Resource.Motor_brake_1_70x30;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = Resource.Motor_brake_1_70x30;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // ledControl0x2820Sub11Text2
            // 
            this.ledControl0x2820Sub11Text2.BitExpression = null;
            resources.ApplyResources(this.ledControl0x2820Sub11Text2, "ledControl0x2820Sub11Text2");
            this.ledControl0x2820Sub11Text2.Name = "ledControl0x2820Sub11Text2";
            this.ledControl0x2820Sub11Text2.ParameterId = null;
            this.toolTip1.SetToolTip(this.ledControl0x2820Sub11Text2, resources.GetString("ledControl0x2820Sub11Text2.ToolTip"));
            // 
            // bitCheckboxControl0x2820Sub20Bit0
            // 
            this.bitCheckboxControl0x2820Sub20Bit0.BitExpression = null;
            resources.ApplyResources(this.bitCheckboxControl0x2820Sub20Bit0, "bitCheckboxControl0x2820Sub20Bit0");
            this.bitCheckboxControl0x2820Sub20Bit0.Name = "bitCheckboxControl0x2820Sub20Bit0";
            this.bitCheckboxControl0x2820Sub20Bit0.ParameterId = "I2820:20";
            this.bitCheckboxControl0x2820Sub20Bit0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x2820Sub11Text1
            // 
            this.ledControl0x2820Sub11Text1.BitExpression = null;
            this.ledControl0x2820Sub11Text1.LedState = true;
            resources.ApplyResources(this.ledControl0x2820Sub11Text1, "ledControl0x2820Sub11Text1");
            this.ledControl0x2820Sub11Text1.Name = "ledControl0x2820Sub11Text1";
            this.ledControl0x2820Sub11Text1.ParameterId = null;
            this.toolTip1.SetToolTip(this.ledControl0x2820Sub11Text1, resources.GetString("ledControl0x2820Sub11Text1.ToolTip"));
            // 
            // parameterDialogLabelControlword
            // 
            resources.ApplyResources(this.parameterDialogLabelControlword, "parameterDialogLabelControlword");
            this.parameterDialogLabelControlword.Name = "parameterDialogLabelControlword";
            // 
            // parameterControl0x2820Sub21
            // 
            resources.ApplyResources(this.parameterControl0x2820Sub21, "parameterControl0x2820Sub21");
            this.parameterControl0x2820Sub21.Name = "parameterControl0x2820Sub21";
            this.parameterControl0x2820Sub21.ParameterId = "I2820:21";
            this.parameterControl0x2820Sub21.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // parameterControl0x2820Sub11
            // 
            this.parameterControl0x2820Sub11.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2820Sub11, "parameterControl0x2820Sub11");
            this.parameterControl0x2820Sub11.Name = "parameterControl0x2820Sub11";
            this.parameterControl0x2820Sub11.ParameterId = "I2820:11";
            this.parameterControl0x2820Sub11.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Resource.Motor_brake_control_switch_0_50x55;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // ledControl0x282ASub4Bit0
            // 
            this.ledControl0x282ASub4Bit0.BitExpression = null;
            resources.ApplyResources(this.ledControl0x282ASub4Bit0, "ledControl0x282ASub4Bit0");
            this.ledControl0x282ASub4Bit0.Name = "ledControl0x282ASub4Bit0";
            this.ledControl0x282ASub4Bit0.ParameterId = "I282A:4";
            this.ledControl0x282ASub4Bit0.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x282ASub4Bit0.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl0x282ASub4Bit0.TextRequired = false;
            // 
            // invertBitControl_2820Sub5
            // 
            this.invertBitControl_2820Sub5.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Horizontal;
            resources.ApplyResources(this.invertBitControl_2820Sub5, "invertBitControl_2820Sub5");
            this.invertBitControl_2820Sub5.Name = "invertBitControl_2820Sub5";
            this.invertBitControl_2820Sub5.ParameterId = "I2820:5";
            this.invertBitControl_2820Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub1
            // 
            this.parameterControl0x2820Sub1.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2820Sub1, "parameterControl0x2820Sub1");
            this.parameterControl0x2820Sub1.Name = "parameterControl0x2820Sub1";
            this.parameterControl0x2820Sub1.ParameterId = "I2820:1";
            this.parameterControl0x2820Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resource.Motor_brake_mode_switch_0_50x55;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterDialogLabelReleaseBrake
            // 
            resources.ApplyResources(this.parameterDialogLabelReleaseBrake, "parameterDialogLabelReleaseBrake");
            this.parameterDialogLabelReleaseBrake.Name = "parameterDialogLabelReleaseBrake";
            // 
            // parameterDialogLabelOperationEnable
            // 
            resources.ApplyResources(this.parameterDialogLabelOperationEnable, "parameterDialogLabelOperationEnable");
            this.parameterDialogLabelOperationEnable.Name = "parameterDialogLabelOperationEnable";
            // 
            // ledControl0x6041Sub0Bit2
            // 
            this.ledControl0x6041Sub0Bit2.BitExpression = null;
            this.ledControl0x6041Sub0Bit2.BitIndex = 2;
            this.ledControl0x6041Sub0Bit2.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
            resources.ApplyResources(this.ledControl0x6041Sub0Bit2, "ledControl0x6041Sub0Bit2");
            this.ledControl0x6041Sub0Bit2.Name = "ledControl0x6041Sub0Bit2";
            this.ledControl0x6041Sub0Bit2.ParameterId = "I6041:0";
            this.ledControl0x6041Sub0Bit2.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x6041Sub0Bit2.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl0x6041Sub0Bit2.TextRequired = false;
            // 
            // parameterDialogLabel1
            // 
            resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
            this.parameterDialogLabel1.Name = "parameterDialogLabel1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.i900_x106_x107_200x200;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // parameterControl0x2820Sub9
            // 
            this.parameterControl0x2820Sub9.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2820Sub9, "parameterControl0x2820Sub9");
            this.parameterControl0x2820Sub9.Name = "parameterControl0x2820Sub9";
            this.parameterControl0x2820Sub9.ParameterId = "I2820:9";
            this.parameterControl0x2820Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x6040Sub0Bit14
            // 
            this.ledControl0x6040Sub0Bit14.BitExpression = null;
            this.ledControl0x6040Sub0Bit14.BitIndex = 14;
            this.ledControl0x6040Sub0Bit14.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
            resources.ApplyResources(this.ledControl0x6040Sub0Bit14, "ledControl0x6040Sub0Bit14");
            this.ledControl0x6040Sub0Bit14.Name = "ledControl0x6040Sub0Bit14";
            this.ledControl0x6040Sub0Bit14.ParameterId = "I6040:0";
            this.ledControl0x6040Sub0Bit14.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x6040Sub0Bit14.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl0x6040Sub0Bit14.TextRequired = false;
            // 
            // parameterDialogLabel5
            // 
            resources.ApplyResources(this.parameterDialogLabel5, "parameterDialogLabel5");
            this.parameterDialogLabel5.Name = "parameterDialogLabel5";
            // 
            // parameterControl0x2820Sub10
            // 
            resources.ApplyResources(this.parameterControl0x2820Sub10, "parameterControl0x2820Sub10");
            this.parameterControl0x2820Sub10.Name = "parameterControl0x2820Sub10";
            this.parameterControl0x2820Sub10.ParameterId = "I2820:10";
            this.parameterControl0x2820Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub3
            // 
            resources.ApplyResources(this.parameterControl0x2820Sub3, "parameterControl0x2820Sub3");
            this.parameterControl0x2820Sub3.Name = "parameterControl0x2820Sub3";
            this.parameterControl0x2820Sub3.ParameterId = "I2820:3";
            this.parameterControl0x2820Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub15
            // 
            this.parameterControl0x2820Sub15.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2820Sub15, "parameterControl0x2820Sub15");
            this.parameterControl0x2820Sub15.Name = "parameterControl0x2820Sub15";
            this.parameterControl0x2820Sub15.ParameterId = "I2820:15";
            this.parameterControl0x2820Sub15.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub2
            // 
            resources.ApplyResources(this.parameterControl0x2820Sub2, "parameterControl0x2820Sub2");
            this.parameterControl0x2820Sub2.Name = "parameterControl0x2820Sub2";
            this.parameterControl0x2820Sub2.ParameterId = "I2820:2";
            this.parameterControl0x2820Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub6
            // 
            this.parameterControl0x2820Sub6.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2820Sub6, "parameterControl0x2820Sub6");
            this.parameterControl0x2820Sub6.Name = "parameterControl0x2820Sub6";
            this.parameterControl0x2820Sub6.ParameterId = "I2820:6";
            this.parameterControl0x2820Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub4
            // 
            this.parameterControl0x2820Sub4.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x2820Sub4, "parameterControl0x2820Sub4");
            this.parameterControl0x2820Sub4.Name = "parameterControl0x2820Sub4";
            this.parameterControl0x2820Sub4.ParameterId = "I2820:4";
            this.parameterControl0x2820Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2820Sub19
            // 
            this.parameterControl0x2820Sub19.LanrovelLayout = 11;
            resources.ApplyResources(this.parameterControl0x2820Sub19, "parameterControl0x2820Sub19");
            this.parameterControl0x2820Sub19.Name = "parameterControl0x2820Sub19";
            this.parameterControl0x2820Sub19.ParameterId = "I2820:19";
            this.parameterControl0x2820Sub19.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resource.Motor_brake_1125x250;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pnlSBC
            // 
            this.pnlSBC.Controls.Add(this.ledControl0x2870Sub2Bit19);
            this.pnlSBC.Controls.Add(this.parameterControl0x28E5Sub0);
            this.pnlSBC.Controls.Add(this.lblSBC);
            this.pnlSBC.Controls.Add(this.parameterControl0x28E4Sub0);
            this.pnlSBC.Controls.Add(this.ledControl0x2874Sub0);
            this.pnlSBC.Controls.Add(this.ledControl0x2870Sub3);
            this.pnlSBC.Controls.Add(this.pictureBox8);
            resources.ApplyResources(this.pnlSBC, "pnlSBC");
            this.pnlSBC.Name = "pnlSBC";
            // 
            // ledControl0x2870Sub2Bit19
            // 
            this.ledControl0x2870Sub2Bit19.BitExpression = null;
            this.ledControl0x2870Sub2Bit19.BitIndex = 19;
            this.ledControl0x2870Sub2Bit19.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
            this.ledControl0x2870Sub2Bit19.LedState = true;
            resources.ApplyResources(this.ledControl0x2870Sub2Bit19, "ledControl0x2870Sub2Bit19");
            this.ledControl0x2870Sub2Bit19.Name = "ledControl0x2870Sub2Bit19";
            this.ledControl0x2870Sub2Bit19.ParameterId = "I2870:2";
            this.ledControl0x2870Sub2Bit19.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x2870Sub2Bit19.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl0x2870Sub2Bit19.TextRequired = false;
            // 
            // parameterControl0x28E5Sub0
            // 
            this.parameterControl0x28E5Sub0.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x28E5Sub0, "parameterControl0x28E5Sub0");
            this.parameterControl0x28E5Sub0.Name = "parameterControl0x28E5Sub0";
            this.parameterControl0x28E5Sub0.ParameterId = "I28E5:0";
            this.parameterControl0x28E5Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // lblSBC
            // 
            resources.ApplyResources(this.lblSBC, "lblSBC");
            this.lblSBC.Name = "lblSBC";
            // 
            // parameterControl0x28E4Sub0
            // 
            this.parameterControl0x28E4Sub0.LanrovelLayout = 9;
            resources.ApplyResources(this.parameterControl0x28E4Sub0, "parameterControl0x28E4Sub0");
            this.parameterControl0x28E4Sub0.Name = "parameterControl0x28E4Sub0";
            this.parameterControl0x28E4Sub0.ParameterId = "I28E4:0";
            this.parameterControl0x28E4Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // ledControl0x2874Sub0
            // 
            this.ledControl0x2874Sub0.BitExpression = null;
            this.ledControl0x2874Sub0.BitIndex = 25;
            this.ledControl0x2874Sub0.BitInverted = true;
            this.ledControl0x2874Sub0.LedState = true;
            resources.ApplyResources(this.ledControl0x2874Sub0, "ledControl0x2874Sub0");
            this.ledControl0x2874Sub0.Name = "ledControl0x2874Sub0";
            this.ledControl0x2874Sub0.ParameterId = "I2874:0";
            this.ledControl0x2874Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x2874Sub0.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl0x2874Sub0.TextRequired = false;
            // 
            // ledControl0x2870Sub3
            // 
            this.ledControl0x2870Sub3.BitExpression = null;
            this.ledControl0x2870Sub3.LedState = true;
            resources.ApplyResources(this.ledControl0x2870Sub3, "ledControl0x2870Sub3");
            this.ledControl0x2870Sub3.Name = "ledControl0x2870Sub3";
            this.ledControl0x2870Sub3.ParameterId = "I2870:3";
            this.ledControl0x2870Sub3.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControl0x2870Sub3.TextAlignment = Lanrovel.Gui.ParameterToolbox.Alignment.Right;
            this.ledControl0x2870Sub3.TextRequired = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = Resource.SBC_220x175;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // parameterValueComponent0x2820Sub1
            // 
            this.parameterValueComponent0x2820Sub1.ParameterId = "I2820:1";
            this.parameterValueComponent0x2820Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2820Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2820Sub1_ParameterResultNotified);
            // 
            // parameterValueComponent0x2820Sub11
            // 
            this.parameterValueComponent0x2820Sub11.ParameterId = "I2820:11";
            this.parameterValueComponent0x2820Sub11.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2820Sub11.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2820Sub11_ParameterResultNotified);
            // 
            // parameterValueComponent0x2870Sub2
            // 
            this.parameterValueComponent0x2870Sub2.ParameterId = "I2870:2";
            this.parameterValueComponent0x2870Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2870Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2870Sub2_ParameterResultNotified);
            // 
            // parameterValueComponent0x28E4Sub0
            // 
            this.parameterValueComponent0x28E4Sub0.ParameterId = "I28E4:0";
            this.parameterValueComponent0x28E4Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x28E4Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x28E4Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x28E5Sub0
            // 
            this.parameterValueComponent0x28E5Sub0.ParameterId = "I28E5:0";
            this.parameterValueComponent0x28E5Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x28E5Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x28E5Sub0_ParameterResultNotified);
            // 
            // parameterValueComponent0x2820Sub5
            // 
            this.parameterValueComponent0x2820Sub5.ParameterId = "I2820:5";
            this.parameterValueComponent0x2820Sub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2820Sub5.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2820Sub5_ParameterResultNotified);
            // 
            // parameterValueComponent0x2820Sub23
            // 
            this.parameterValueComponent0x2820Sub23.ParameterId = "I2820:23";
            this.parameterValueComponent0x2820Sub23.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2820Sub23.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2820Sub23_ParameterResultNotified);
            // 
            // parameterValueComponent0x2634Sub2
            // 
            this.parameterValueComponent0x2634Sub2.ParameterId = "I2634:2";
            this.parameterValueComponent0x2634Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2634Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2634Sub2_ParameterResultNotified);
            // 
            // MotorBrakeControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "MotorBrakeControl";
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelDigitalOutputWarning.ResumeLayout(false);
            this.panelDigitalOutputWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.pnlSafetyErrMsg.ResumeLayout(false);
            this.pnlSafetyErrMsg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.pnlSBC.ResumeLayout(false);
            this.pnlSBC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub9;
        private System.Windows.Forms.Label label5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub3;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x6040Sub0Bit14;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x6041Sub0Bit2;
        private System.Windows.Forms.Label label1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelReleaseBrake;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelOperationEnable;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub1;
        private System.Windows.Forms.PictureBox pictureBox4;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2820Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub11;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x282ASub4Bit0;
        private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2820Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2820Sub11;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub19;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelControlword;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub21;
        private Lanrovel.Gui.ParameterToolbox.BitCheckboxControl bitCheckboxControl0x2820Sub20Bit0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2820Sub11Text1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2820Sub11Text2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label lblBottomView;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Panel pnlSafetyErrMsg;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Panel pnlSBC;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2870Sub2Bit19;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x28E5Sub0;
        private System.Windows.Forms.Label lblSBC;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x28E4Sub0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2874Sub0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2870Sub3;
        private System.Windows.Forms.Label label2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2870Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x28E4Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x28E5Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2820Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub22;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub13;
        private System.Windows.Forms.Panel panelDigitalOutputWarning;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBoxWarning;
        private System.Windows.Forms.LinkLabel linkLabelIOTerminal;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2634Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub23;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2820Sub15;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2820Sub23;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2634Sub2;
    }
}

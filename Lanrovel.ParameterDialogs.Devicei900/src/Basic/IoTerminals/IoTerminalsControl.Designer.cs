namespace Lanrovel.ParameterDialogs.Devicei900.Basic.IoTerminals
{
	partial class IoTerminalsControl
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IoTerminalsControl));
			this.panelMain = new System.Windows.Forms.Panel();
			this.expandablePanel_IO_Ext = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.ledControl_60FD_000_24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.pictureBoxDI_IO_Ext = new System.Windows.Forms.PictureBox();
			this.panel0x263CSub1_IO_Ext = new System.Windows.Forms.Panel();
			this.parameterControl0x263CSub1_IO_Ext = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panel0x263BSub1_IO_Ext = new System.Windows.Forms.Panel();
			this.parameterControl0x263BSub1_IO_Ext = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.ledControl_282C_001_24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.parameterControl_2633_009 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parameterControl_2633_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2633_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2633_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2633_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.invertBitControl_2635_007 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.invertBitControl_2635_003 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.invertBitControl_2635_004 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.invertBitControl_2635_005 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.invertBitControl_2635_006 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.toggleTrueFalseParameterControl0x263CSub7 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263CSub5 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263CSub4 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263CSub6 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263CSub3 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263BSub10 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.invertBitControl_2632_009 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.parameterDialogLabelApplication_IO_Ext = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.pictureBoxDO_IO_Ext = new System.Windows.Forms.PictureBox();
			this.toggleTrueFalseParameterControl0x263BSub8 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.toggleTrueFalseParameterControl0x263BSub7 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.invertBitControl_2632_005 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.toggleTrueFalseParameterControl0x263BSub9 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263BSub6 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.invertBitControl_2632_006 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.invertBitControl_2632_007 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.invertBitControl_2632_008 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.ledControl_60FD_000_20 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_001_20 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_001_21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_001_22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_001_23 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FE_001_21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FE_001_20 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FE_001_19 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FE_001_18 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FE_001_17 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_002_21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_002_20 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_002_19 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_002_18 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_282C_002_17 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FD_000_23 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FD_000_22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl_60FD_000_21 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxSignalFlowSwitchR3B = new System.Windows.Forms.PictureBox();
			this.parameterControl0x2634Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.linkLabelMotorBrake = new System.Windows.Forms.LinkLabel();
			this.pictureBoxSignalFlowSwitchR3A = new System.Windows.Forms.PictureBox();
			this.parameterControl0x263DSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panel0x263DSub1 = new System.Windows.Forms.Panel();
			this.parameterControl0x263CSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panel0x263CSub1 = new System.Windows.Forms.Panel();
			this.pbDi4DebounceTime = new System.Windows.Forms.PictureBox();
			this.pbDi3DebounceTime = new System.Windows.Forms.PictureBox();
			this.pbDi2DebounceTime = new System.Windows.Forms.PictureBox();
			this.parameterControl0x263BSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.buttonAin1 = new System.Windows.Forms.Button();
			this.panel0x263BSub1 = new System.Windows.Forms.Panel();
			this.parameterControl0x5020Sub30 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.buttonDI4 = new System.Windows.Forms.Button();
			this.buttonDI3 = new System.Windows.Forms.Button();
			this.buttonDI2 = new System.Windows.Forms.Button();
			this.buttonDI1 = new System.Windows.Forms.Button();
			this.pbDi1DebounceTime = new System.Windows.Forms.PictureBox();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.parameterControl0x2DA4Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x263DSub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.parameterControl_2636_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.ledControl0x60FESub1Bit16 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.toggleTrueFalseParameterControl0x263CSub2 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.toggleTrueFalseParameterControl0x263BSub4 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263BSub3 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263BSub5 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.toggleTrueFalseParameterControl0x263BSub2 = new Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.ledControl0x282CSub001Bit19 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.label1 = new System.Windows.Forms.Label();
			this.ledControl0x282CSub001Bit18 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl0x282CSub001Bit17 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl0x282CSub001Bit16 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.label3 = new System.Windows.Forms.Label();
			this.ledControl_60FD_000_16 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.ledControl1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl0x2DA4Sub16Bit11 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl0x2DA4Sub16Bit10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.ledControl0x2DA4Sub16Bit9 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.parameterDialogLabelDebounceTime = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parameterDialogLabelInversion = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parameterDialogLabelApplication = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.invertBitControl_2632_001 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.parameterDialogLabelAI1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parameterControl_2633_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.invertBitControl_2632_002 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.ledControl0x4016Sub5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
			this.parameterControl_2633_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.invertBitControl_2635_002 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.invertBitControl_2632_003 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.parameterControl_2633_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2636_010 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.invertBitControl_2632_004 = new Lanrovel.Gui.ParameterToolbox.InvertBitControl();
			this.parameterControl_2DA4_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2633_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2636_014 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterDialogLabelDI1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parameterControl_2636_013 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterDialogLabelDI2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parameterControl_2636_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterDialogLabelDI3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parameterControl_2636_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterDialogLabelDI4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.parameterValueComponent0x263BSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x263DSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x2636Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.parameterValueComponent0x263CSub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.toolTipOffline = new System.Windows.Forms.ToolTip(this.components);
			this.parameterValueComponent0x2634Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
			this.devicei900VisualizationControl2 = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
			this.devicei900VisualizationControl1 = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
			this.panelMain.SuspendLayout();
			this.expandablePanel_IO_Ext.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDI_IO_Ext)).BeginInit();
			this.panel0x263CSub1_IO_Ext.SuspendLayout();
			this.panel0x263BSub1_IO_Ext.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDO_IO_Ext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowSwitchR3B)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowSwitchR3A)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi4DebounceTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi3DebounceTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi2DebounceTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi1DebounceTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			resources.ApplyResources(this.panelMain, "panelMain");
			this.panelMain.Controls.Add(this.expandablePanel_IO_Ext);
			this.panelMain.Controls.Add(this.pictureBoxSignalFlowSwitchR3B);
			this.panelMain.Controls.Add(this.parameterControl0x2634Sub2);
			this.panelMain.Controls.Add(this.linkLabelMotorBrake);
			this.panelMain.Controls.Add(this.pictureBoxSignalFlowSwitchR3A);
			this.panelMain.Controls.Add(this.parameterControl0x263DSub1);
			this.panelMain.Controls.Add(this.panel0x263DSub1);
			this.panelMain.Controls.Add(this.parameterControl0x263CSub1);
			this.panelMain.Controls.Add(this.panel0x263CSub1);
			this.panelMain.Controls.Add(this.pbDi4DebounceTime);
			this.panelMain.Controls.Add(this.pbDi3DebounceTime);
			this.panelMain.Controls.Add(this.pbDi2DebounceTime);
			this.panelMain.Controls.Add(this.parameterControl0x263BSub1);
			this.panelMain.Controls.Add(this.devicei900VisualizationControl1);
			this.panelMain.Controls.Add(this.buttonAin1);
			this.panelMain.Controls.Add(this.panel0x263BSub1);
			this.panelMain.Controls.Add(this.parameterControl0x5020Sub30);
			this.panelMain.Controls.Add(this.buttonDI4);
			this.panelMain.Controls.Add(this.buttonDI3);
			this.panelMain.Controls.Add(this.buttonDI2);
			this.panelMain.Controls.Add(this.buttonDI1);
			this.panelMain.Controls.Add(this.pbDi1DebounceTime);
			this.panelMain.Controls.Add(this.pictureBox10);
			this.panelMain.Controls.Add(this.parameterControl0x2DA4Sub5);
			this.panelMain.Controls.Add(this.parameterControl0x263DSub2);
			this.panelMain.Controls.Add(this.pictureBox9);
			this.panelMain.Controls.Add(this.parameterControl_2636_007);
			this.panelMain.Controls.Add(this.ledControl0x60FESub1Bit16);
			this.panelMain.Controls.Add(this.toggleTrueFalseParameterControl0x263CSub2);
			this.panelMain.Controls.Add(this.pictureBox8);
			this.panelMain.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub4);
			this.panelMain.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub3);
			this.panelMain.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub5);
			this.panelMain.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub2);
			this.panelMain.Controls.Add(this.pictureBox6);
			this.panelMain.Controls.Add(this.ledControl0x282CSub001Bit19);
			this.panelMain.Controls.Add(this.label1);
			this.panelMain.Controls.Add(this.ledControl0x282CSub001Bit18);
			this.panelMain.Controls.Add(this.ledControl0x282CSub001Bit17);
			this.panelMain.Controls.Add(this.ledControl0x282CSub001Bit16);
			this.panelMain.Controls.Add(this.label3);
			this.panelMain.Controls.Add(this.ledControl_60FD_000_16);
			this.panelMain.Controls.Add(this.pictureBox7);
			this.panelMain.Controls.Add(this.ledControl1);
			this.panelMain.Controls.Add(this.ledControl0x2DA4Sub16Bit11);
			this.panelMain.Controls.Add(this.ledControl2);
			this.panelMain.Controls.Add(this.ledControl0x2DA4Sub16Bit10);
			this.panelMain.Controls.Add(this.ledControl3);
			this.panelMain.Controls.Add(this.ledControl0x2DA4Sub16Bit9);
			this.panelMain.Controls.Add(this.parameterDialogLabelDebounceTime);
			this.panelMain.Controls.Add(this.parameterDialogLabelInversion);
			this.panelMain.Controls.Add(this.parameterDialogLabelApplication);
			this.panelMain.Controls.Add(this.invertBitControl_2632_001);
			this.panelMain.Controls.Add(this.parameterDialogLabelAI1);
			this.panelMain.Controls.Add(this.parameterControl_2633_004);
			this.panelMain.Controls.Add(this.invertBitControl_2632_002);
			this.panelMain.Controls.Add(this.ledControl0x4016Sub5);
			this.panelMain.Controls.Add(this.parameterControl_2633_003);
			this.panelMain.Controls.Add(this.invertBitControl_2635_002);
			this.panelMain.Controls.Add(this.invertBitControl_2632_003);
			this.panelMain.Controls.Add(this.parameterControl_2633_002);
			this.panelMain.Controls.Add(this.parameterControl_2636_010);
			this.panelMain.Controls.Add(this.invertBitControl_2632_004);
			this.panelMain.Controls.Add(this.parameterControl_2DA4_001);
			this.panelMain.Controls.Add(this.parameterControl_2633_001);
			this.panelMain.Controls.Add(this.parameterControl_2636_014);
			this.panelMain.Controls.Add(this.parameterDialogLabelDI1);
			this.panelMain.Controls.Add(this.parameterControl_2636_013);
			this.panelMain.Controls.Add(this.parameterDialogLabelDI2);
			this.panelMain.Controls.Add(this.parameterControl_2636_006);
			this.panelMain.Controls.Add(this.parameterDialogLabelDI3);
			this.panelMain.Controls.Add(this.parameterControl_2636_001);
			this.panelMain.Controls.Add(this.parameterDialogLabelDI4);
			this.panelMain.Controls.Add(this.pictureBox4);
			this.panelMain.Controls.Add(this.pictureBox2);
			this.panelMain.Name = "panelMain";
			// 
			// expandablePanel_IO_Ext
			// 
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FD_000_24);
			this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxDI_IO_Ext);
			this.expandablePanel_IO_Ext.Controls.Add(this.panel0x263CSub1_IO_Ext);
			this.expandablePanel_IO_Ext.Controls.Add(this.panel0x263BSub1_IO_Ext);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_001_24);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterControl_2633_009);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterDialogLabel3);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterControl_2633_008);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterControl_2633_007);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterControl_2633_006);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterControl_2633_005);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2635_007);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2635_003);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2635_004);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2635_005);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2635_006);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263CSub7);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263CSub5);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263CSub4);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263CSub6);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263CSub3);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub10);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2632_009);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterDialogLabelApplication_IO_Ext);
			this.expandablePanel_IO_Ext.Controls.Add(this.pictureBoxDO_IO_Ext);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub8);
			this.expandablePanel_IO_Ext.Controls.Add(this.parameterDialogLabel1);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub7);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2632_005);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub9);
			this.expandablePanel_IO_Ext.Controls.Add(this.toggleTrueFalseParameterControl0x263BSub6);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2632_006);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2632_007);
			this.expandablePanel_IO_Ext.Controls.Add(this.invertBitControl_2632_008);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FD_000_20);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_001_20);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_001_21);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_001_22);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_001_23);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FE_001_21);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FE_001_20);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FE_001_19);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FE_001_18);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FE_001_17);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_002_21);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_002_20);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_002_19);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_002_18);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_282C_002_17);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FD_000_23);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FD_000_22);
			this.expandablePanel_IO_Ext.Controls.Add(this.ledControl_60FD_000_21);
			this.expandablePanel_IO_Ext.Controls.Add(this.devicei900VisualizationControl2);
			this.expandablePanel_IO_Ext.Controls.Add(this.label4);
			this.expandablePanel_IO_Ext.Controls.Add(this.label2);
			this.expandablePanel_IO_Ext.Controls.Add(this.pictureBox1);
			this.expandablePanel_IO_Ext.ExpandedHeight = 682;
			this.expandablePanel_IO_Ext.IsExpanded = false;
			resources.ApplyResources(this.expandablePanel_IO_Ext, "expandablePanel_IO_Ext");
			this.expandablePanel_IO_Ext.Name = "expandablePanel_IO_Ext";
			// 
			// ledControl_60FD_000_24
			// 
			this.ledControl_60FD_000_24.BitExpression = null;
			this.ledControl_60FD_000_24.BitIndex = 24;
			resources.ApplyResources(this.ledControl_60FD_000_24, "ledControl_60FD_000_24");
			this.ledControl_60FD_000_24.Name = "ledControl_60FD_000_24";
			this.ledControl_60FD_000_24.ParameterId = "I60FD:0";
			this.ledControl_60FD_000_24.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FD_000_24.TextRequired = false;
			// 
			// pictureBoxDI_IO_Ext
			// 
			resources.ApplyResources(this.pictureBoxDI_IO_Ext, "pictureBoxDI_IO_Ext");
			this.pictureBoxDI_IO_Ext.Name = "pictureBoxDI_IO_Ext";
			this.pictureBoxDI_IO_Ext.TabStop = false;
			// 
			// panel0x263CSub1_IO_Ext
			// 
			this.panel0x263CSub1_IO_Ext.Controls.Add(this.parameterControl0x263CSub1_IO_Ext);
			resources.ApplyResources(this.panel0x263CSub1_IO_Ext, "panel0x263CSub1_IO_Ext");
			this.panel0x263CSub1_IO_Ext.Name = "panel0x263CSub1_IO_Ext";
			this.panel0x263CSub1_IO_Ext.MouseLeave += new System.EventHandler(this.Panel0x263CSub1_IO_Ext_MouseLeave);
			this.panel0x263CSub1_IO_Ext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel0x263CSub1_IO_Ext_MouseMove);
			// 
			// parameterControl0x263CSub1_IO_Ext
			// 
			this.parameterControl0x263CSub1_IO_Ext.LanrovelLayout = 9;
			resources.ApplyResources(this.parameterControl0x263CSub1_IO_Ext, "parameterControl0x263CSub1_IO_Ext");
			this.parameterControl0x263CSub1_IO_Ext.Name = "parameterControl0x263CSub1_IO_Ext";
			this.parameterControl0x263CSub1_IO_Ext.ParameterId = "I263C:1";
			this.parameterControl0x263CSub1_IO_Ext.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// panel0x263BSub1_IO_Ext
			// 
			this.panel0x263BSub1_IO_Ext.Controls.Add(this.parameterControl0x263BSub1_IO_Ext);
			resources.ApplyResources(this.panel0x263BSub1_IO_Ext, "panel0x263BSub1_IO_Ext");
			this.panel0x263BSub1_IO_Ext.Name = "panel0x263BSub1_IO_Ext";
			this.panel0x263BSub1_IO_Ext.MouseLeave += new System.EventHandler(this.Panel0x263BSub1_IO_Ext_MouseLeave);
			this.panel0x263BSub1_IO_Ext.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel0x263BSub1_IO_Ext_MouseMove);
			// 
			// parameterControl0x263BSub1_IO_Ext
			// 
			this.parameterControl0x263BSub1_IO_Ext.LanrovelLayout = 9;
			resources.ApplyResources(this.parameterControl0x263BSub1_IO_Ext, "parameterControl0x263BSub1_IO_Ext");
			this.parameterControl0x263BSub1_IO_Ext.Name = "parameterControl0x263BSub1_IO_Ext";
			this.parameterControl0x263BSub1_IO_Ext.ParameterId = "I263B:1";
			this.parameterControl0x263BSub1_IO_Ext.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// ledControl_282C_001_24
			// 
			this.ledControl_282C_001_24.BitExpression = null;
			this.ledControl_282C_001_24.BitIndex = 24;
			resources.ApplyResources(this.ledControl_282C_001_24, "ledControl_282C_001_24");
			this.ledControl_282C_001_24.Name = "ledControl_282C_001_24";
			this.ledControl_282C_001_24.ParameterId = "I282C:1";
			this.ledControl_282C_001_24.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_001_24.TextRequired = false;
			// 
			// parameterControl_2633_009
			// 
			this.parameterControl_2633_009.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_009, "parameterControl_2633_009");
			this.parameterControl_2633_009.Name = "parameterControl_2633_009";
			this.parameterControl_2633_009.ParameterId = "I2633:9";
			this.parameterControl_2633_009.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabel3
			// 
			resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
			this.parameterDialogLabel3.Name = "parameterDialogLabel3";
			// 
			// parameterControl_2633_008
			// 
			this.parameterControl_2633_008.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_008, "parameterControl_2633_008");
			this.parameterControl_2633_008.Name = "parameterControl_2633_008";
			this.parameterControl_2633_008.ParameterId = "I2633:8";
			this.parameterControl_2633_008.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2633_007
			// 
			this.parameterControl_2633_007.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_007, "parameterControl_2633_007");
			this.parameterControl_2633_007.Name = "parameterControl_2633_007";
			this.parameterControl_2633_007.ParameterId = "I2633:7";
			this.parameterControl_2633_007.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2633_006
			// 
			this.parameterControl_2633_006.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_006, "parameterControl_2633_006");
			this.parameterControl_2633_006.Name = "parameterControl_2633_006";
			this.parameterControl_2633_006.ParameterId = "I2633:6";
			this.parameterControl_2633_006.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2633_005
			// 
			this.parameterControl_2633_005.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_005, "parameterControl_2633_005");
			this.parameterControl_2633_005.Name = "parameterControl_2633_005";
			this.parameterControl_2633_005.ParameterId = "I2633:5";
			this.parameterControl_2633_005.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2635_007
			// 
			this.invertBitControl_2635_007.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2635_007, "invertBitControl_2635_007");
			this.invertBitControl_2635_007.Name = "invertBitControl_2635_007";
			this.invertBitControl_2635_007.ParameterId = "I2635:7";
			this.invertBitControl_2635_007.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2635_003
			// 
			this.invertBitControl_2635_003.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2635_003, "invertBitControl_2635_003");
			this.invertBitControl_2635_003.Name = "invertBitControl_2635_003";
			this.invertBitControl_2635_003.ParameterId = "I2635:3";
			this.invertBitControl_2635_003.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2635_004
			// 
			this.invertBitControl_2635_004.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2635_004, "invertBitControl_2635_004");
			this.invertBitControl_2635_004.Name = "invertBitControl_2635_004";
			this.invertBitControl_2635_004.ParameterId = "I2635:4";
			this.invertBitControl_2635_004.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2635_005
			// 
			this.invertBitControl_2635_005.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2635_005, "invertBitControl_2635_005");
			this.invertBitControl_2635_005.Name = "invertBitControl_2635_005";
			this.invertBitControl_2635_005.ParameterId = "I2635:5";
			this.invertBitControl_2635_005.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2635_006
			// 
			this.invertBitControl_2635_006.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2635_006, "invertBitControl_2635_006");
			this.invertBitControl_2635_006.Name = "invertBitControl_2635_006";
			this.invertBitControl_2635_006.ParameterId = "I2635:6";
			this.invertBitControl_2635_006.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263CSub7
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263CSub7, "toggleTrueFalseParameterControl0x263CSub7");
			this.toggleTrueFalseParameterControl0x263CSub7.Name = "toggleTrueFalseParameterControl0x263CSub7";
			this.toggleTrueFalseParameterControl0x263CSub7.ParameterId = "I263C:7";
			this.toggleTrueFalseParameterControl0x263CSub7.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263CSub5
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263CSub5, "toggleTrueFalseParameterControl0x263CSub5");
			this.toggleTrueFalseParameterControl0x263CSub5.Name = "toggleTrueFalseParameterControl0x263CSub5";
			this.toggleTrueFalseParameterControl0x263CSub5.ParameterId = "I263C:5";
			this.toggleTrueFalseParameterControl0x263CSub5.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263CSub4
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263CSub4, "toggleTrueFalseParameterControl0x263CSub4");
			this.toggleTrueFalseParameterControl0x263CSub4.Name = "toggleTrueFalseParameterControl0x263CSub4";
			this.toggleTrueFalseParameterControl0x263CSub4.ParameterId = "I263C:4";
			this.toggleTrueFalseParameterControl0x263CSub4.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263CSub6
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263CSub6, "toggleTrueFalseParameterControl0x263CSub6");
			this.toggleTrueFalseParameterControl0x263CSub6.Name = "toggleTrueFalseParameterControl0x263CSub6";
			this.toggleTrueFalseParameterControl0x263CSub6.ParameterId = "I263C:6";
			this.toggleTrueFalseParameterControl0x263CSub6.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263CSub3
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263CSub3, "toggleTrueFalseParameterControl0x263CSub3");
			this.toggleTrueFalseParameterControl0x263CSub3.Name = "toggleTrueFalseParameterControl0x263CSub3";
			this.toggleTrueFalseParameterControl0x263CSub3.ParameterId = "I263C:3";
			this.toggleTrueFalseParameterControl0x263CSub3.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263BSub10
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub10, "toggleTrueFalseParameterControl0x263BSub10");
			this.toggleTrueFalseParameterControl0x263BSub10.Name = "toggleTrueFalseParameterControl0x263BSub10";
			this.toggleTrueFalseParameterControl0x263BSub10.ParameterId = "I263B:10";
			this.toggleTrueFalseParameterControl0x263BSub10.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_009
			// 
			this.invertBitControl_2632_009.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_009, "invertBitControl_2632_009");
			this.invertBitControl_2632_009.Name = "invertBitControl_2632_009";
			this.invertBitControl_2632_009.ParameterId = "I2632:9";
			this.invertBitControl_2632_009.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabelApplication_IO_Ext
			// 
			resources.ApplyResources(this.parameterDialogLabelApplication_IO_Ext, "parameterDialogLabelApplication_IO_Ext");
			this.parameterDialogLabelApplication_IO_Ext.Name = "parameterDialogLabelApplication_IO_Ext";
			// 
			// pictureBoxDO_IO_Ext
			// 
			resources.ApplyResources(this.pictureBoxDO_IO_Ext, "pictureBoxDO_IO_Ext");
			this.pictureBoxDO_IO_Ext.Name = "pictureBoxDO_IO_Ext";
			this.pictureBoxDO_IO_Ext.TabStop = false;
			// 
			// toggleTrueFalseParameterControl0x263BSub8
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub8, "toggleTrueFalseParameterControl0x263BSub8");
			this.toggleTrueFalseParameterControl0x263BSub8.Name = "toggleTrueFalseParameterControl0x263BSub8";
			this.toggleTrueFalseParameterControl0x263BSub8.ParameterId = "I263B:8";
			this.toggleTrueFalseParameterControl0x263BSub8.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabel1
			// 
			resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
			this.parameterDialogLabel1.Name = "parameterDialogLabel1";
			// 
			// toggleTrueFalseParameterControl0x263BSub7
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub7, "toggleTrueFalseParameterControl0x263BSub7");
			this.toggleTrueFalseParameterControl0x263BSub7.Name = "toggleTrueFalseParameterControl0x263BSub7";
			this.toggleTrueFalseParameterControl0x263BSub7.ParameterId = "I263B:7";
			this.toggleTrueFalseParameterControl0x263BSub7.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_005
			// 
			this.invertBitControl_2632_005.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_005, "invertBitControl_2632_005");
			this.invertBitControl_2632_005.Name = "invertBitControl_2632_005";
			this.invertBitControl_2632_005.ParameterId = "I2632:5";
			this.invertBitControl_2632_005.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263BSub9
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub9, "toggleTrueFalseParameterControl0x263BSub9");
			this.toggleTrueFalseParameterControl0x263BSub9.Name = "toggleTrueFalseParameterControl0x263BSub9";
			this.toggleTrueFalseParameterControl0x263BSub9.ParameterId = "I263B:9";
			this.toggleTrueFalseParameterControl0x263BSub9.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263BSub6
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub6, "toggleTrueFalseParameterControl0x263BSub6");
			this.toggleTrueFalseParameterControl0x263BSub6.Name = "toggleTrueFalseParameterControl0x263BSub6";
			this.toggleTrueFalseParameterControl0x263BSub6.ParameterId = "I263B:6";
			this.toggleTrueFalseParameterControl0x263BSub6.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_006
			// 
			this.invertBitControl_2632_006.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_006, "invertBitControl_2632_006");
			this.invertBitControl_2632_006.Name = "invertBitControl_2632_006";
			this.invertBitControl_2632_006.ParameterId = "I2632:6";
			this.invertBitControl_2632_006.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_007
			// 
			this.invertBitControl_2632_007.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_007, "invertBitControl_2632_007");
			this.invertBitControl_2632_007.Name = "invertBitControl_2632_007";
			this.invertBitControl_2632_007.ParameterId = "I2632:7";
			this.invertBitControl_2632_007.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_008
			// 
			this.invertBitControl_2632_008.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_008, "invertBitControl_2632_008");
			this.invertBitControl_2632_008.Name = "invertBitControl_2632_008";
			this.invertBitControl_2632_008.ParameterId = "I2632:8";
			this.invertBitControl_2632_008.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// ledControl_60FD_000_20
			// 
			this.ledControl_60FD_000_20.BitExpression = null;
			this.ledControl_60FD_000_20.BitIndex = 20;
			resources.ApplyResources(this.ledControl_60FD_000_20, "ledControl_60FD_000_20");
			this.ledControl_60FD_000_20.Name = "ledControl_60FD_000_20";
			this.ledControl_60FD_000_20.ParameterId = "I60FD:0";
			this.ledControl_60FD_000_20.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FD_000_20.TextRequired = false;
			// 
			// ledControl_282C_001_20
			// 
			this.ledControl_282C_001_20.BitExpression = null;
			this.ledControl_282C_001_20.BitIndex = 20;
			resources.ApplyResources(this.ledControl_282C_001_20, "ledControl_282C_001_20");
			this.ledControl_282C_001_20.Name = "ledControl_282C_001_20";
			this.ledControl_282C_001_20.ParameterId = "I282C:1";
			this.ledControl_282C_001_20.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_001_20.TextRequired = false;
			// 
			// ledControl_282C_001_21
			// 
			this.ledControl_282C_001_21.BitExpression = null;
			this.ledControl_282C_001_21.BitIndex = 21;
			resources.ApplyResources(this.ledControl_282C_001_21, "ledControl_282C_001_21");
			this.ledControl_282C_001_21.Name = "ledControl_282C_001_21";
			this.ledControl_282C_001_21.ParameterId = "I282C:1";
			this.ledControl_282C_001_21.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_001_21.TextRequired = false;
			// 
			// ledControl_282C_001_22
			// 
			this.ledControl_282C_001_22.BitExpression = null;
			this.ledControl_282C_001_22.BitIndex = 22;
			resources.ApplyResources(this.ledControl_282C_001_22, "ledControl_282C_001_22");
			this.ledControl_282C_001_22.Name = "ledControl_282C_001_22";
			this.ledControl_282C_001_22.ParameterId = "I282C:1";
			this.ledControl_282C_001_22.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_001_22.TextRequired = false;
			// 
			// ledControl_282C_001_23
			// 
			this.ledControl_282C_001_23.BitExpression = null;
			this.ledControl_282C_001_23.BitIndex = 23;
			resources.ApplyResources(this.ledControl_282C_001_23, "ledControl_282C_001_23");
			this.ledControl_282C_001_23.Name = "ledControl_282C_001_23";
			this.ledControl_282C_001_23.ParameterId = "I282C:1";
			this.ledControl_282C_001_23.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_001_23.TextRequired = false;
			// 
			// ledControl_60FE_001_21
			// 
			this.ledControl_60FE_001_21.BitExpression = null;
			this.ledControl_60FE_001_21.BitIndex = 21;
			resources.ApplyResources(this.ledControl_60FE_001_21, "ledControl_60FE_001_21");
			this.ledControl_60FE_001_21.Name = "ledControl_60FE_001_21";
			this.ledControl_60FE_001_21.ParameterId = "I60FE:1";
			this.ledControl_60FE_001_21.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FE_001_21.TextRequired = false;
			// 
			// ledControl_60FE_001_20
			// 
			this.ledControl_60FE_001_20.BitExpression = null;
			this.ledControl_60FE_001_20.BitIndex = 20;
			resources.ApplyResources(this.ledControl_60FE_001_20, "ledControl_60FE_001_20");
			this.ledControl_60FE_001_20.Name = "ledControl_60FE_001_20";
			this.ledControl_60FE_001_20.ParameterId = "I60FE:1";
			this.ledControl_60FE_001_20.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FE_001_20.TextRequired = false;
			// 
			// ledControl_60FE_001_19
			// 
			this.ledControl_60FE_001_19.BitExpression = null;
			this.ledControl_60FE_001_19.BitIndex = 19;
			resources.ApplyResources(this.ledControl_60FE_001_19, "ledControl_60FE_001_19");
			this.ledControl_60FE_001_19.Name = "ledControl_60FE_001_19";
			this.ledControl_60FE_001_19.ParameterId = "I60FE:1";
			this.ledControl_60FE_001_19.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FE_001_19.TextRequired = false;
			// 
			// ledControl_60FE_001_18
			// 
			this.ledControl_60FE_001_18.BitExpression = null;
			this.ledControl_60FE_001_18.BitIndex = 18;
			resources.ApplyResources(this.ledControl_60FE_001_18, "ledControl_60FE_001_18");
			this.ledControl_60FE_001_18.Name = "ledControl_60FE_001_18";
			this.ledControl_60FE_001_18.ParameterId = "I60FE:1";
			this.ledControl_60FE_001_18.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FE_001_18.TextRequired = false;
			// 
			// ledControl_60FE_001_17
			// 
			this.ledControl_60FE_001_17.BitExpression = null;
			this.ledControl_60FE_001_17.BitIndex = 17;
			resources.ApplyResources(this.ledControl_60FE_001_17, "ledControl_60FE_001_17");
			this.ledControl_60FE_001_17.Name = "ledControl_60FE_001_17";
			this.ledControl_60FE_001_17.ParameterId = "I60FE:1";
			this.ledControl_60FE_001_17.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FE_001_17.TextRequired = false;
			// 
			// ledControl_282C_002_21
			// 
			this.ledControl_282C_002_21.BitExpression = null;
			this.ledControl_282C_002_21.BitIndex = 21;
			resources.ApplyResources(this.ledControl_282C_002_21, "ledControl_282C_002_21");
			this.ledControl_282C_002_21.Name = "ledControl_282C_002_21";
			this.ledControl_282C_002_21.ParameterId = "I282C:2";
			this.ledControl_282C_002_21.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_002_21.TextRequired = false;
			// 
			// ledControl_282C_002_20
			// 
			this.ledControl_282C_002_20.BitExpression = null;
			this.ledControl_282C_002_20.BitIndex = 20;
			resources.ApplyResources(this.ledControl_282C_002_20, "ledControl_282C_002_20");
			this.ledControl_282C_002_20.Name = "ledControl_282C_002_20";
			this.ledControl_282C_002_20.ParameterId = "I282C:2";
			this.ledControl_282C_002_20.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_002_20.TextRequired = false;
			// 
			// ledControl_282C_002_19
			// 
			this.ledControl_282C_002_19.BitExpression = null;
			this.ledControl_282C_002_19.BitIndex = 19;
			resources.ApplyResources(this.ledControl_282C_002_19, "ledControl_282C_002_19");
			this.ledControl_282C_002_19.Name = "ledControl_282C_002_19";
			this.ledControl_282C_002_19.ParameterId = "I282C:2";
			this.ledControl_282C_002_19.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_002_19.TextRequired = false;
			// 
			// ledControl_282C_002_18
			// 
			this.ledControl_282C_002_18.BitExpression = null;
			this.ledControl_282C_002_18.BitIndex = 18;
			resources.ApplyResources(this.ledControl_282C_002_18, "ledControl_282C_002_18");
			this.ledControl_282C_002_18.Name = "ledControl_282C_002_18";
			this.ledControl_282C_002_18.ParameterId = "I282C:2";
			this.ledControl_282C_002_18.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_002_18.TextRequired = false;
			// 
			// ledControl_282C_002_17
			// 
			this.ledControl_282C_002_17.BitExpression = null;
			this.ledControl_282C_002_17.BitIndex = 17;
			resources.ApplyResources(this.ledControl_282C_002_17, "ledControl_282C_002_17");
			this.ledControl_282C_002_17.Name = "ledControl_282C_002_17";
			this.ledControl_282C_002_17.ParameterId = "I282C:2";
			this.ledControl_282C_002_17.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_282C_002_17.TextRequired = false;
			// 
			// ledControl_60FD_000_23
			// 
			this.ledControl_60FD_000_23.BitExpression = null;
			this.ledControl_60FD_000_23.BitIndex = 23;
			resources.ApplyResources(this.ledControl_60FD_000_23, "ledControl_60FD_000_23");
			this.ledControl_60FD_000_23.Name = "ledControl_60FD_000_23";
			this.ledControl_60FD_000_23.ParameterId = "I60FD:0";
			this.ledControl_60FD_000_23.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FD_000_23.TextRequired = false;
			// 
			// ledControl_60FD_000_22
			// 
			this.ledControl_60FD_000_22.BitExpression = null;
			this.ledControl_60FD_000_22.BitIndex = 22;
			resources.ApplyResources(this.ledControl_60FD_000_22, "ledControl_60FD_000_22");
			this.ledControl_60FD_000_22.Name = "ledControl_60FD_000_22";
			this.ledControl_60FD_000_22.ParameterId = "I60FD:0";
			this.ledControl_60FD_000_22.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FD_000_22.TextRequired = false;
			// 
			// ledControl_60FD_000_21
			// 
			this.ledControl_60FD_000_21.BitExpression = null;
			this.ledControl_60FD_000_21.BitIndex = 21;
			resources.ApplyResources(this.ledControl_60FD_000_21, "ledControl_60FD_000_21");
			this.ledControl_60FD_000_21.Name = "ledControl_60FD_000_21";
			this.ledControl_60FD_000_21.ParameterId = "I60FD:0";
			this.ledControl_60FD_000_21.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FD_000_21.TextRequired = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// pictureBoxSignalFlowSwitchR3B
			// 
			resources.ApplyResources(this.pictureBoxSignalFlowSwitchR3B, "pictureBoxSignalFlowSwitchR3B");
			this.pictureBoxSignalFlowSwitchR3B.Name = "pictureBoxSignalFlowSwitchR3B";
			this.pictureBoxSignalFlowSwitchR3B.TabStop = false;
			// 
			// parameterControl0x2634Sub2
			// 
			this.parameterControl0x2634Sub2.AllowEdit = false;
			this.parameterControl0x2634Sub2.LanrovelLayout = 9;
			this.parameterControl0x2634Sub2.LinkEnabled = true;
			resources.ApplyResources(this.parameterControl0x2634Sub2, "parameterControl0x2634Sub2");
			this.parameterControl0x2634Sub2.Name = "parameterControl0x2634Sub2";
			this.parameterControl0x2634Sub2.ParameterId = "I2634:2";
			this.parameterControl0x2634Sub2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x2634Sub2.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
			// 
			// linkLabelMotorBrake
			// 
			resources.ApplyResources(this.linkLabelMotorBrake, "linkLabelMotorBrake");
			this.linkLabelMotorBrake.Name = "linkLabelMotorBrake";
			this.linkLabelMotorBrake.TabStop = true;
			this.linkLabelMotorBrake.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMotorBrake_LinkClicked);
			// 
			// pictureBoxSignalFlowSwitchR3A
			// 
			resources.ApplyResources(this.pictureBoxSignalFlowSwitchR3A, "pictureBoxSignalFlowSwitchR3A");
			this.pictureBoxSignalFlowSwitchR3A.Name = "pictureBoxSignalFlowSwitchR3A";
			this.pictureBoxSignalFlowSwitchR3A.TabStop = false;
			// 
			// parameterControl0x263DSub1
			// 
			this.parameterControl0x263DSub1.LanrovelLayout = 9;
			resources.ApplyResources(this.parameterControl0x263DSub1, "parameterControl0x263DSub1");
			this.parameterControl0x263DSub1.Name = "parameterControl0x263DSub1";
			this.parameterControl0x263DSub1.ParameterId = "I263D:1";
			this.parameterControl0x263DSub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// panel0x263DSub1
			// 
			resources.ApplyResources(this.panel0x263DSub1, "panel0x263DSub1");
			this.panel0x263DSub1.Name = "panel0x263DSub1";
			this.toolTipOffline.SetToolTip(this.panel0x263DSub1, resources.GetString("panel0x263DSub1.ToolTip"));
			this.panel0x263DSub1.MouseLeave += new System.EventHandler(this.Panel0x263DSub1_MouseLeave);
			this.panel0x263DSub1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel0x263DSub1_MouseMove);
			// 
			// parameterControl0x263CSub1
			// 
			this.parameterControl0x263CSub1.LanrovelLayout = 9;
			resources.ApplyResources(this.parameterControl0x263CSub1, "parameterControl0x263CSub1");
			this.parameterControl0x263CSub1.Name = "parameterControl0x263CSub1";
			this.parameterControl0x263CSub1.ParameterId = "I263C:1";
			this.parameterControl0x263CSub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// panel0x263CSub1
			// 
			resources.ApplyResources(this.panel0x263CSub1, "panel0x263CSub1");
			this.panel0x263CSub1.Name = "panel0x263CSub1";
			this.toolTipOffline.SetToolTip(this.panel0x263CSub1, resources.GetString("panel0x263CSub1.ToolTip"));
			this.panel0x263CSub1.MouseLeave += new System.EventHandler(this.Panel0x263CSub1_MouseLeave);
			this.panel0x263CSub1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel0x263CSub1_MouseMove);
			// 
			// pbDi4DebounceTime
			// 
			resources.ApplyResources(this.pbDi4DebounceTime, "pbDi4DebounceTime");
			this.pbDi4DebounceTime.Name = "pbDi4DebounceTime";
			this.pbDi4DebounceTime.TabStop = false;
			// 
			// pbDi3DebounceTime
			// 
			resources.ApplyResources(this.pbDi3DebounceTime, "pbDi3DebounceTime");
			this.pbDi3DebounceTime.Name = "pbDi3DebounceTime";
			this.pbDi3DebounceTime.TabStop = false;
			// 
			// pbDi2DebounceTime
			// 
			resources.ApplyResources(this.pbDi2DebounceTime, "pbDi2DebounceTime");
			this.pbDi2DebounceTime.Name = "pbDi2DebounceTime";
			this.pbDi2DebounceTime.TabStop = false;
			// 
			// parameterControl0x263BSub1
			// 
			this.parameterControl0x263BSub1.LanrovelLayout = 9;
			resources.ApplyResources(this.parameterControl0x263BSub1, "parameterControl0x263BSub1");
			this.parameterControl0x263BSub1.Name = "parameterControl0x263BSub1";
			this.parameterControl0x263BSub1.ParameterId = "I263B:1";
			this.parameterControl0x263BSub1.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// buttonAin1
			// 
			resources.ApplyResources(this.buttonAin1, "buttonAin1");
			this.buttonAin1.Name = "buttonAin1";
			this.buttonAin1.UseVisualStyleBackColor = true;
			this.buttonAin1.Click += new System.EventHandler(this.buttonAin1_Click);
			// 
			// panel0x263BSub1
			// 
			resources.ApplyResources(this.panel0x263BSub1, "panel0x263BSub1");
			this.panel0x263BSub1.Name = "panel0x263BSub1";
			this.toolTipOffline.SetToolTip(this.panel0x263BSub1, resources.GetString("panel0x263BSub1.ToolTip"));
			this.panel0x263BSub1.MouseLeave += new System.EventHandler(this.Panel0x263BSub1_MouseLeave);
			this.panel0x263BSub1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel0x263BSub1_MouseMove);
			// 
			// parameterControl0x5020Sub30
			// 
			this.parameterControl0x5020Sub30.AllowEdit = false;
			this.parameterControl0x5020Sub30.LanrovelLayout = 9;
			this.parameterControl0x5020Sub30.LinkEnabled = true;
			resources.ApplyResources(this.parameterControl0x5020Sub30, "parameterControl0x5020Sub30");
			this.parameterControl0x5020Sub30.Name = "parameterControl0x5020Sub30";
			this.parameterControl0x5020Sub30.ParameterId = "I5020:30";
			this.parameterControl0x5020Sub30.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl0x5020Sub30.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
			// 
			// buttonDI4
			// 
			resources.ApplyResources(this.buttonDI4, "buttonDI4");
			this.buttonDI4.Name = "buttonDI4";
			this.buttonDI4.UseVisualStyleBackColor = true;
			this.buttonDI4.Click += new System.EventHandler(this.buttonDI4_Click);
			// 
			// buttonDI3
			// 
			resources.ApplyResources(this.buttonDI3, "buttonDI3");
			this.buttonDI3.Name = "buttonDI3";
			this.buttonDI3.UseVisualStyleBackColor = true;
			this.buttonDI3.Click += new System.EventHandler(this.buttonDI3_Click);
			// 
			// buttonDI2
			// 
			resources.ApplyResources(this.buttonDI2, "buttonDI2");
			this.buttonDI2.Name = "buttonDI2";
			this.buttonDI2.UseVisualStyleBackColor = true;
			this.buttonDI2.Click += new System.EventHandler(this.buttonDI2_Click);
			// 
			// buttonDI1
			// 
			resources.ApplyResources(this.buttonDI1, "buttonDI1");
			this.buttonDI1.Name = "buttonDI1";
			this.buttonDI1.UseVisualStyleBackColor = true;
			this.buttonDI1.Click += new System.EventHandler(this.buttonDI1_Click);
			// 
			// pbDi1DebounceTime
			// 
			resources.ApplyResources(this.pbDi1DebounceTime, "pbDi1DebounceTime");
			this.pbDi1DebounceTime.Name = "pbDi1DebounceTime";
			this.pbDi1DebounceTime.TabStop = false;
			// 
			// pictureBox10
			// 
			resources.ApplyResources(this.pictureBox10, "pictureBox10");
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.TabStop = false;
			// 
			// parameterControl0x2DA4Sub5
			// 
			this.parameterControl0x2DA4Sub5.LanrovelLayout = 14;
			resources.ApplyResources(this.parameterControl0x2DA4Sub5, "parameterControl0x2DA4Sub5");
			this.parameterControl0x2DA4Sub5.Name = "parameterControl0x2DA4Sub5";
			this.parameterControl0x2DA4Sub5.ParameterId = "I2DA4:5";
			this.parameterControl0x2DA4Sub5.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl0x263DSub2
			// 
			this.parameterControl0x263DSub2.LanrovelLayout = 14;
			resources.ApplyResources(this.parameterControl0x263DSub2, "parameterControl0x263DSub2");
			this.parameterControl0x263DSub2.Name = "parameterControl0x263DSub2";
			this.parameterControl0x263DSub2.ParameterId = "I263D:2";
			this.parameterControl0x263DSub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// pictureBox9
			// 
			resources.ApplyResources(this.pictureBox9, "pictureBox9");
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.TabStop = false;
			// 
			// parameterControl_2636_007
			// 
			this.parameterControl_2636_007.LanrovelLayout = 15;
			resources.ApplyResources(this.parameterControl_2636_007, "parameterControl_2636_007");
			this.parameterControl_2636_007.Name = "parameterControl_2636_007";
			this.parameterControl_2636_007.ParameterId = "I2636:7";
			this.parameterControl_2636_007.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// ledControl0x60FESub1Bit16
			// 
			this.ledControl0x60FESub1Bit16.BitExpression = null;
			this.ledControl0x60FESub1Bit16.BitIndex = 16;
			resources.ApplyResources(this.ledControl0x60FESub1Bit16, "ledControl0x60FESub1Bit16");
			this.ledControl0x60FESub1Bit16.Name = "ledControl0x60FESub1Bit16";
			this.ledControl0x60FESub1Bit16.ParameterId = "I60FE:1";
			this.ledControl0x60FESub1Bit16.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl0x60FESub1Bit16.TextRequired = false;
			// 
			// toggleTrueFalseParameterControl0x263CSub2
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263CSub2, "toggleTrueFalseParameterControl0x263CSub2");
			this.toggleTrueFalseParameterControl0x263CSub2.Name = "toggleTrueFalseParameterControl0x263CSub2";
			this.toggleTrueFalseParameterControl0x263CSub2.ParameterId = "I263C:2";
			this.toggleTrueFalseParameterControl0x263CSub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// pictureBox8
			// 
			resources.ApplyResources(this.pictureBox8, "pictureBox8");
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.TabStop = false;
			// 
			// toggleTrueFalseParameterControl0x263BSub4
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub4, "toggleTrueFalseParameterControl0x263BSub4");
			this.toggleTrueFalseParameterControl0x263BSub4.Name = "toggleTrueFalseParameterControl0x263BSub4";
			this.toggleTrueFalseParameterControl0x263BSub4.ParameterId = "I263B:4";
			this.toggleTrueFalseParameterControl0x263BSub4.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263BSub3
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub3, "toggleTrueFalseParameterControl0x263BSub3");
			this.toggleTrueFalseParameterControl0x263BSub3.Name = "toggleTrueFalseParameterControl0x263BSub3";
			this.toggleTrueFalseParameterControl0x263BSub3.ParameterId = "I263B:3";
			this.toggleTrueFalseParameterControl0x263BSub3.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263BSub5
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub5, "toggleTrueFalseParameterControl0x263BSub5");
			this.toggleTrueFalseParameterControl0x263BSub5.Name = "toggleTrueFalseParameterControl0x263BSub5";
			this.toggleTrueFalseParameterControl0x263BSub5.ParameterId = "I263B:5";
			this.toggleTrueFalseParameterControl0x263BSub5.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// toggleTrueFalseParameterControl0x263BSub2
			// 
			resources.ApplyResources(this.toggleTrueFalseParameterControl0x263BSub2, "toggleTrueFalseParameterControl0x263BSub2");
			this.toggleTrueFalseParameterControl0x263BSub2.Name = "toggleTrueFalseParameterControl0x263BSub2";
			this.toggleTrueFalseParameterControl0x263BSub2.ParameterId = "I263B:2";
			this.toggleTrueFalseParameterControl0x263BSub2.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// pictureBox6
			// 
			resources.ApplyResources(this.pictureBox6, "pictureBox6");
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.TabStop = false;
			// 
			// ledControl0x282CSub001Bit19
			// 
			this.ledControl0x282CSub001Bit19.BitExpression = null;
			this.ledControl0x282CSub001Bit19.BitIndex = 19;
			resources.ApplyResources(this.ledControl0x282CSub001Bit19, "ledControl0x282CSub001Bit19");
			this.ledControl0x282CSub001Bit19.Name = "ledControl0x282CSub001Bit19";
			this.ledControl0x282CSub001Bit19.ParameterId = "I282C:1";
			this.ledControl0x282CSub001Bit19.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl0x282CSub001Bit19.TextRequired = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ledControl0x282CSub001Bit18
			// 
			this.ledControl0x282CSub001Bit18.BitExpression = null;
			this.ledControl0x282CSub001Bit18.BitIndex = 18;
			resources.ApplyResources(this.ledControl0x282CSub001Bit18, "ledControl0x282CSub001Bit18");
			this.ledControl0x282CSub001Bit18.Name = "ledControl0x282CSub001Bit18";
			this.ledControl0x282CSub001Bit18.ParameterId = "I282C:1";
			this.ledControl0x282CSub001Bit18.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl0x282CSub001Bit18.TextRequired = false;
			// 
			// ledControl0x282CSub001Bit17
			// 
			this.ledControl0x282CSub001Bit17.BitExpression = null;
			this.ledControl0x282CSub001Bit17.BitIndex = 17;
			resources.ApplyResources(this.ledControl0x282CSub001Bit17, "ledControl0x282CSub001Bit17");
			this.ledControl0x282CSub001Bit17.Name = "ledControl0x282CSub001Bit17";
			this.ledControl0x282CSub001Bit17.ParameterId = "I282C:1";
			this.ledControl0x282CSub001Bit17.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl0x282CSub001Bit17.TextRequired = false;
			// 
			// ledControl0x282CSub001Bit16
			// 
			this.ledControl0x282CSub001Bit16.BitExpression = null;
			this.ledControl0x282CSub001Bit16.BitIndex = 16;
			resources.ApplyResources(this.ledControl0x282CSub001Bit16, "ledControl0x282CSub001Bit16");
			this.ledControl0x282CSub001Bit16.Name = "ledControl0x282CSub001Bit16";
			this.ledControl0x282CSub001Bit16.ParameterId = "I282C:1";
			this.ledControl0x282CSub001Bit16.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl0x282CSub001Bit16.TextRequired = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ledControl_60FD_000_16
			// 
			this.ledControl_60FD_000_16.BitExpression = null;
			this.ledControl_60FD_000_16.BitIndex = 16;
			resources.ApplyResources(this.ledControl_60FD_000_16, "ledControl_60FD_000_16");
			this.ledControl_60FD_000_16.Name = "ledControl_60FD_000_16";
			this.ledControl_60FD_000_16.ParameterId = "I60FD:0";
			this.ledControl_60FD_000_16.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl_60FD_000_16.TextRequired = false;
			// 
			// pictureBox7
			// 
			resources.ApplyResources(this.pictureBox7, "pictureBox7");
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.TabStop = false;
			// 
			// ledControl1
			// 
			this.ledControl1.BitExpression = null;
			this.ledControl1.BitIndex = 17;
			resources.ApplyResources(this.ledControl1, "ledControl1");
			this.ledControl1.Name = "ledControl1";
			this.ledControl1.ParameterId = "I60FD:0";
			this.ledControl1.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl1.TextRequired = false;
			// 
			// ledControl0x2DA4Sub16Bit11
			// 
			this.ledControl0x2DA4Sub16Bit11.BitExpression = null;
			this.ledControl0x2DA4Sub16Bit11.BitIndex = 11;
			this.ledControl0x2DA4Sub16Bit11.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
			resources.ApplyResources(this.ledControl0x2DA4Sub16Bit11, "ledControl0x2DA4Sub16Bit11");
			this.ledControl0x2DA4Sub16Bit11.Name = "ledControl0x2DA4Sub16Bit11";
			this.ledControl0x2DA4Sub16Bit11.ParameterId = "I2DA4:16";
			this.ledControl0x2DA4Sub16Bit11.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// ledControl2
			// 
			this.ledControl2.BitExpression = null;
			this.ledControl2.BitIndex = 18;
			resources.ApplyResources(this.ledControl2, "ledControl2");
			this.ledControl2.Name = "ledControl2";
			this.ledControl2.ParameterId = "I60FD:0";
			this.ledControl2.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl2.TextRequired = false;
			// 
			// ledControl0x2DA4Sub16Bit10
			// 
			this.ledControl0x2DA4Sub16Bit10.BitExpression = null;
			this.ledControl0x2DA4Sub16Bit10.BitIndex = 10;
			this.ledControl0x2DA4Sub16Bit10.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
			resources.ApplyResources(this.ledControl0x2DA4Sub16Bit10, "ledControl0x2DA4Sub16Bit10");
			this.ledControl0x2DA4Sub16Bit10.Name = "ledControl0x2DA4Sub16Bit10";
			this.ledControl0x2DA4Sub16Bit10.ParameterId = "I2DA4:16";
			this.ledControl0x2DA4Sub16Bit10.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// ledControl3
			// 
			this.ledControl3.BitExpression = null;
			this.ledControl3.BitIndex = 19;
			resources.ApplyResources(this.ledControl3, "ledControl3");
			this.ledControl3.Name = "ledControl3";
			this.ledControl3.ParameterId = "I60FD:0";
			this.ledControl3.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl3.TextRequired = false;
			// 
			// ledControl0x2DA4Sub16Bit9
			// 
			this.ledControl0x2DA4Sub16Bit9.BitExpression = null;
			this.ledControl0x2DA4Sub16Bit9.BitIndex = 9;
			this.ledControl0x2DA4Sub16Bit9.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
			resources.ApplyResources(this.ledControl0x2DA4Sub16Bit9, "ledControl0x2DA4Sub16Bit9");
			this.ledControl0x2DA4Sub16Bit9.Name = "ledControl0x2DA4Sub16Bit9";
			this.ledControl0x2DA4Sub16Bit9.ParameterId = "I2DA4:16";
			this.ledControl0x2DA4Sub16Bit9.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabelDebounceTime
			// 
			resources.ApplyResources(this.parameterDialogLabelDebounceTime, "parameterDialogLabelDebounceTime");
			this.parameterDialogLabelDebounceTime.Name = "parameterDialogLabelDebounceTime";
			// 
			// parameterDialogLabelInversion
			// 
			resources.ApplyResources(this.parameterDialogLabelInversion, "parameterDialogLabelInversion");
			this.parameterDialogLabelInversion.Name = "parameterDialogLabelInversion";
			// 
			// parameterDialogLabelApplication
			// 
			resources.ApplyResources(this.parameterDialogLabelApplication, "parameterDialogLabelApplication");
			this.parameterDialogLabelApplication.Name = "parameterDialogLabelApplication";
			// 
			// invertBitControl_2632_001
			// 
			this.invertBitControl_2632_001.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_001, "invertBitControl_2632_001");
			this.invertBitControl_2632_001.Name = "invertBitControl_2632_001";
			this.invertBitControl_2632_001.ParameterId = "I2632:1";
			this.invertBitControl_2632_001.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabelAI1
			// 
			resources.ApplyResources(this.parameterDialogLabelAI1, "parameterDialogLabelAI1");
			this.parameterDialogLabelAI1.Name = "parameterDialogLabelAI1";
			// 
			// parameterControl_2633_004
			// 
			this.parameterControl_2633_004.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_004, "parameterControl_2633_004");
			this.parameterControl_2633_004.Name = "parameterControl_2633_004";
			this.parameterControl_2633_004.ParameterId = "I2633:4";
			this.parameterControl_2633_004.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_002
			// 
			this.invertBitControl_2632_002.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_002, "invertBitControl_2632_002");
			this.invertBitControl_2632_002.Name = "invertBitControl_2632_002";
			this.invertBitControl_2632_002.ParameterId = "I2632:2";
			this.invertBitControl_2632_002.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// ledControl0x4016Sub5
			// 
			this.ledControl0x4016Sub5.BitExpression = null;
			resources.ApplyResources(this.ledControl0x4016Sub5, "ledControl0x4016Sub5");
			this.ledControl0x4016Sub5.Name = "ledControl0x4016Sub5";
			this.ledControl0x4016Sub5.ParameterId = "I4016:5";
			this.ledControl0x4016Sub5.ParameterMonitor = this.parameterMonitorComponent;
			this.ledControl0x4016Sub5.TextRequired = false;
			// 
			// parameterControl_2633_003
			// 
			this.parameterControl_2633_003.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_003, "parameterControl_2633_003");
			this.parameterControl_2633_003.Name = "parameterControl_2633_003";
			this.parameterControl_2633_003.ParameterId = "I2633:3";
			this.parameterControl_2633_003.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2635_002
			// 
			this.invertBitControl_2635_002.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2635_002, "invertBitControl_2635_002");
			this.invertBitControl_2635_002.Name = "invertBitControl_2635_002";
			this.invertBitControl_2635_002.ParameterId = "I2635:2";
			this.invertBitControl_2635_002.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_003
			// 
			this.invertBitControl_2632_003.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_003, "invertBitControl_2632_003");
			this.invertBitControl_2632_003.Name = "invertBitControl_2632_003";
			this.invertBitControl_2632_003.ParameterId = "I2632:3";
			this.invertBitControl_2632_003.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2633_002
			// 
			this.parameterControl_2633_002.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_002, "parameterControl_2633_002");
			this.parameterControl_2633_002.Name = "parameterControl_2633_002";
			this.parameterControl_2633_002.ParameterId = "I2633:2";
			this.parameterControl_2633_002.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2636_010
			// 
			this.parameterControl_2636_010.LanrovelLayout = 9;
			resources.ApplyResources(this.parameterControl_2636_010, "parameterControl_2636_010");
			this.parameterControl_2636_010.Name = "parameterControl_2636_010";
			this.parameterControl_2636_010.ParameterId = "I2636:10";
			this.parameterControl_2636_010.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// invertBitControl_2632_004
			// 
			this.invertBitControl_2632_004.AppliedButtonLayout = Lanrovel.Gui.ParameterToolbox.ButtonLayout.Small;
			resources.ApplyResources(this.invertBitControl_2632_004, "invertBitControl_2632_004");
			this.invertBitControl_2632_004.Name = "invertBitControl_2632_004";
			this.invertBitControl_2632_004.ParameterId = "I2632:4";
			this.invertBitControl_2632_004.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2DA4_001
			// 
			this.parameterControl_2DA4_001.LanrovelLayout = 14;
			resources.ApplyResources(this.parameterControl_2DA4_001, "parameterControl_2DA4_001");
			this.parameterControl_2DA4_001.Name = "parameterControl_2DA4_001";
			this.parameterControl_2DA4_001.ParameterId = "I2DA4:1";
			this.parameterControl_2DA4_001.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2633_001
			// 
			this.parameterControl_2633_001.LanrovelLayout = 2;
			resources.ApplyResources(this.parameterControl_2633_001, "parameterControl_2633_001");
			this.parameterControl_2633_001.Name = "parameterControl_2633_001";
			this.parameterControl_2633_001.ParameterId = "I2633:1";
			this.parameterControl_2633_001.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterControl_2636_014
			// 
			this.parameterControl_2636_014.LanrovelLayout = 15;
			resources.ApplyResources(this.parameterControl_2636_014, "parameterControl_2636_014");
			this.parameterControl_2636_014.Name = "parameterControl_2636_014";
			this.parameterControl_2636_014.ParameterId = "I2636:14";
			this.parameterControl_2636_014.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabelDI1
			// 
			resources.ApplyResources(this.parameterDialogLabelDI1, "parameterDialogLabelDI1");
			this.parameterDialogLabelDI1.Name = "parameterDialogLabelDI1";
			// 
			// parameterControl_2636_013
			// 
			this.parameterControl_2636_013.LanrovelLayout = 15;
			resources.ApplyResources(this.parameterControl_2636_013, "parameterControl_2636_013");
			this.parameterControl_2636_013.Name = "parameterControl_2636_013";
			this.parameterControl_2636_013.ParameterId = "I2636:13";
			this.parameterControl_2636_013.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabelDI2
			// 
			resources.ApplyResources(this.parameterDialogLabelDI2, "parameterDialogLabelDI2");
			this.parameterDialogLabelDI2.Name = "parameterDialogLabelDI2";
			// 
			// parameterControl_2636_006
			// 
			this.parameterControl_2636_006.LanrovelLayout = 15;
			resources.ApplyResources(this.parameterControl_2636_006, "parameterControl_2636_006");
			this.parameterControl_2636_006.Name = "parameterControl_2636_006";
			this.parameterControl_2636_006.ParameterId = "I2636:6";
			this.parameterControl_2636_006.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabelDI3
			// 
			resources.ApplyResources(this.parameterDialogLabelDI3, "parameterDialogLabelDI3");
			this.parameterDialogLabelDI3.Name = "parameterDialogLabelDI3";
			// 
			// parameterControl_2636_001
			// 
			this.parameterControl_2636_001.LanrovelLayout = 9;
			resources.ApplyResources(this.parameterControl_2636_001, "parameterControl_2636_001");
			this.parameterControl_2636_001.Name = "parameterControl_2636_001";
			this.parameterControl_2636_001.ParameterId = "I2636:1";
			this.parameterControl_2636_001.ParameterMonitor = this.parameterMonitorComponent;
			// 
			// parameterDialogLabelDI4
			// 
			resources.ApplyResources(this.parameterDialogLabelDI4, "parameterDialogLabelDI4");
			this.parameterDialogLabelDI4.Name = "parameterDialogLabelDI4";
			// 
			// pictureBox4
			// 
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// parameterValueComponent0x263BSub1
			// 
			this.parameterValueComponent0x263BSub1.ParameterId = "I263B:1";
			this.parameterValueComponent0x263BSub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x263BSub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x263BSub1Sub3_ParameterResultNotified);
			// 
			// parameterValueComponent0x263DSub1
			// 
			this.parameterValueComponent0x263DSub1.ParameterId = "I263D:1";
			this.parameterValueComponent0x263DSub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x263DSub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x263DSub1_ParameterResultNotified);
			// 
			// parameterValueComponent0x2636Sub1
			// 
			this.parameterValueComponent0x2636Sub1.ParameterId = "I2636:1";
			this.parameterValueComponent0x2636Sub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2636Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2636Sub1_ParameterResultNotified);
			// 
			// parameterValueComponent0x263CSub1
			// 
			this.parameterValueComponent0x263CSub1.ParameterId = "I263C:1";
			this.parameterValueComponent0x263CSub1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x263CSub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x263CSub1_ParameterResultNotified);
			// 
			// toolTipOffline
			// 
			this.toolTipOffline.ShowAlways = true;
			// 
			// parameterValueComponent0x2634Sub2
			// 
			this.parameterValueComponent0x2634Sub2.ParameterId = "I2634:2";
			this.parameterValueComponent0x2634Sub2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponent0x2634Sub2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2634Sub2_ParameterResultNotified);
			// 
			// devicei900VisualizationControl2
			// 
			resources.ApplyResources(this.devicei900VisualizationControl2, "devicei900VisualizationControl2");
			this.devicei900VisualizationControl2.Name = "devicei900VisualizationControl2";
			// 
			// devicei900VisualizationControl1
			// 
			resources.ApplyResources(this.devicei900VisualizationControl1, "devicei900VisualizationControl1");
			this.devicei900VisualizationControl1.Name = "devicei900VisualizationControl1";
			// 
			// IoTerminalsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Name = "IoTerminalsControl";
			this.Controls.SetChildIndex(this.panelMain, 0);
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			this.expandablePanel_IO_Ext.ResumeLayout(false);
			this.expandablePanel_IO_Ext.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDI_IO_Ext)).EndInit();
			this.panel0x263CSub1_IO_Ext.ResumeLayout(false);
			this.panel0x263BSub1_IO_Ext.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxDO_IO_Ext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowSwitchR3B)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowSwitchR3A)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi4DebounceTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi3DebounceTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi2DebounceTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDi1DebounceTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl3;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl2;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl1;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_16;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI4;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI3;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI2;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDI1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_001;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_004;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_002;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_003;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_003;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_002;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_004;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_001;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelApplication;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelInversion;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDebounceTime;
		private System.Windows.Forms.PictureBox pictureBox4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2636_014;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2636_013;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2636_006;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2636_001;
		private System.Windows.Forms.PictureBox pictureBox6;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelAI1;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x4016Sub5;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2635_002;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2636_010;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2DA4_001;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2DA4Sub16Bit11;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2DA4Sub16Bit10;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x2DA4Sub16Bit9;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x282CSub001Bit19;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x282CSub001Bit18;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x282CSub001Bit17;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x282CSub001Bit16;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x263BSub1;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub4;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub3;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub5;
		private System.Windows.Forms.PictureBox pictureBox8;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x263CSub1;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263CSub2;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl0x60FESub1Bit16;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2636_007;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2DA4Sub5;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x263DSub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x263DSub1;
		private System.Windows.Forms.PictureBox pictureBox9;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x263DSub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2636Sub1;
		private System.Windows.Forms.PictureBox pictureBox10;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x263CSub1;
		private System.Windows.Forms.PictureBox pbDi1DebounceTime;
		private System.Windows.Forms.Button buttonDI1;
		private System.Windows.Forms.Button buttonDI4;
		private System.Windows.Forms.Button buttonDI3;
		private System.Windows.Forms.Button buttonDI2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5020Sub30;
		private System.Windows.Forms.ToolTip toolTipOffline;
		private System.Windows.Forms.Panel panel0x263BSub1;
		private System.Windows.Forms.Button buttonAin1;
		private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl1;
		private System.Windows.Forms.PictureBox pbDi4DebounceTime;
		private System.Windows.Forms.PictureBox pbDi3DebounceTime;
		private System.Windows.Forms.PictureBox pbDi2DebounceTime;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x263BSub1;
		private System.Windows.Forms.Panel panel0x263CSub1;
		private System.Windows.Forms.Panel panel0x263DSub1;
		private System.Windows.Forms.PictureBox pictureBoxSignalFlowSwitchR3A;
		private System.Windows.Forms.LinkLabel linkLabelMotorBrake;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2634Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2634Sub2;
		private System.Windows.Forms.PictureBox pictureBoxSignalFlowSwitchR3B;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel_IO_Ext;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label2;
		private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl2;
		private System.Windows.Forms.Label label4;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub8;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub7;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_005;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub9;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub6;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_006;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_007;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_008;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_20;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_001_20;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_001_21;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_001_22;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_001_23;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FE_001_21;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FE_001_20;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FE_001_19;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FE_001_18;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FE_001_17;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_002_21;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_002_20;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_002_19;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_002_18;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_002_17;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_23;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_22;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_21;
		private System.Windows.Forms.PictureBox pictureBoxDO_IO_Ext;
		private System.Windows.Forms.PictureBox pictureBox7;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelApplication_IO_Ext;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2635_007;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2635_003;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2635_004;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2635_005;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2635_006;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263CSub7;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263CSub5;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263CSub4;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263CSub6;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263CSub3;
		private Lanrovel.Gui.ParameterToolbox.ToggleTrueFalseParameterControl toggleTrueFalseParameterControl0x263BSub10;
		private Lanrovel.Gui.ParameterToolbox.InvertBitControl invertBitControl_2632_009;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_008;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_007;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_006;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_005;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_282C_001_24;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2633_009;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panel0x263BSub1_IO_Ext;
		private System.Windows.Forms.Panel panel0x263CSub1_IO_Ext;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x263CSub1_IO_Ext;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x263BSub1_IO_Ext;
		private System.Windows.Forms.PictureBox pictureBoxDI_IO_Ext;
		private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_60FD_000_24;
	}
}

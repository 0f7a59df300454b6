namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SetpointSelection {
    public partial class SetpointSelectionControl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetpointSelectionControl));
            this.labelText1 = new System.Windows.Forms.Label();
            this.expandablePanelOverrideWithAnalogInput = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControlI0x2DB8_1_14 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_13 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.labelText3 = new System.Windows.Forms.Label();
            this.linkLabelDefaultAnalogInputSetup = new System.Windows.Forms.LinkLabel();
            this.parameterControl_2631_015 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_014 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText2 = new System.Windows.Forms.Label();
            this.expandablePanelOverrideWithKeypadSignal = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControlI0x2DB8_1_15 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabelKeypadSetup = new System.Windows.Forms.LinkLabel();
            this.labelText4 = new System.Windows.Forms.Label();
            this.parameterControl_2631_016 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelForExpandablePanels = new System.Windows.Forms.Panel();
            this.expandablePanelSequencerSegmentValue = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControlSequencerValue15 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue14 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue13 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue12 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue11 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue9 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue8 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue7 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue6 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSequencerValue0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_25 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_26 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_27 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_28 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.labelSequencerSegmentValueTorque = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.labelSequencerSegmentValuePid = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.labelSequencerSegmentValueFrequency = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.label6 = new System.Windows.Forms.Label();
            this.parameterControl46 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentSequencerSegmentValue = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl47 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl48 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label7 = new System.Windows.Forms.Label();
            this.parameterControl49 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.parameterControl_402D_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402C_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402B_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402A_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4029_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl6parameterControl_4028_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4027_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4026_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402D_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402C_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402B_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402A_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4029_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4028_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4027_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4026_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402D_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402C_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402B_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_402A_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4029_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4028_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4027_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4026_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxBitmap = new System.Windows.Forms.PictureBox();
            this.expandablePanelFrequencyInputValue = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.referenceNumberControl10 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2640_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentFrequencyInputValue = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.referenceNumberControl11 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2640_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl8 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2640_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl9 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2640_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl7 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2640_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl6 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2640_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2642_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2642_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2642_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl5 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl4 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2641_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2641_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2640_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2640_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2642_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2641_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2641_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2641_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2641_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2640_009 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxFrequencyDirection = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrequencyInputValue = new System.Windows.Forms.PictureBox();
            this.parameterControl_2631_022 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.parameterControl_2630_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelOverrideWithMotorPotentiometerValue = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ledControlI0x2DB8_1_23 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_22 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_24 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.linkLabel_ProcessControllerSetup = new System.Windows.Forms.LinkLabel();
            this.parameterControl_404E_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentMotorPoti = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl_404E_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelAccelerationDecelerationAndFrequencyLimits = new System.Windows.Forms.LinkLabel();
            this.label17 = new System.Windows.Forms.Label();
            this.pictureBoxMotorpoti = new System.Windows.Forms.PictureBox();
            this.parameterControl_2631_024 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_023 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_025 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4003_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_2915_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4004_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2916_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4004_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2B0E_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterDialogLabelProcessController2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelSpeed2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.label16 = new System.Windows.Forms.Label();
            this.expandablePanelOverrideWithFixedPresetValues = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl_2912_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentOverrideWithFixedPresetValues = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl_4022_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelHideOthers2 = new System.Windows.Forms.Panel();
            this.panelHideOthers = new System.Windows.Forms.Panel();
            this.panelHideTorque = new System.Windows.Forms.Panel();
            this.parameterControl11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl_2912_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2912_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2912_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2912_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2912_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2912_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2912_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4022_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4022_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4022_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4022_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4022_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4022_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4022_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_015 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_014 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_013 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_012 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_011 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_010 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_009 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_006 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2911_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ledControlSelectedValue15 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue14 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue13 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue12 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue11 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue10 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue9 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue8 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue7 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue6 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue4 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue3 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue2 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue1 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlSelectedValue0 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_17 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_18 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_19 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_1_20 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterDialogLabelPresetTorque = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelProcessController = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.parameterDialogLabelSpeed = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.parameterControl_2631_021 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_020 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2631_019 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText6 = new System.Windows.Forms.Label();
            this.parameterControl_2631_018 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.expandablePanelNetworkValue = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.parameterControl_2631_017 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_4003_000 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2631_021 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2631_020 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2631_019 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2631_018 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelDefSetpSrcSelContainer = new System.Windows.Forms.Panel();
            this.panelDefSetpSrcSelTorqueControl = new System.Windows.Forms.Panel();
            this.parameterControl_2860_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelTorqueControl = new System.Windows.Forms.Label();
            this.linkLabelTorqueCtrl_50 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTorqueCtrl_2_3 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTorqueCtrl_4 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTorqueCtrl_5 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTorqueCtrl_11_25 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTorqueCtrl_31_38 = new System.Windows.Forms.LinkLabel();
            this.parameterControl_2601_3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelDefSetpSrcSelFrequencyControl = new System.Windows.Forms.Panel();
            this.parameterControl_2860_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelPidControl = new System.Windows.Forms.Label();
            this.labelFrequencyControl = new System.Windows.Forms.Label();
            this.parameterControl_2860_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.linkLabelPidCtrl_50 = new System.Windows.Forms.LinkLabel();
            this.linkLabelFreqCtrl_50 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPidCtrl_31_38 = new System.Windows.Forms.LinkLabel();
            this.linkLabelFreqCtrl_31_38 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPidCtrl_11_25 = new System.Windows.Forms.LinkLabel();
            this.linkLabelFreqCtrl_11_25 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPidCtrl_5 = new System.Windows.Forms.LinkLabel();
            this.linkLabelFreqCtrl_5 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPidCtrl_4 = new System.Windows.Forms.LinkLabel();
            this.linkLabelFreqCtrl_4 = new System.Windows.Forms.LinkLabel();
            this.linkLabelPidCtrl_2_3 = new System.Windows.Forms.LinkLabel();
            this.linkLabelFreqCtrl_2_3 = new System.Windows.Forms.LinkLabel();
            this.parameterControl_2601_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2601_2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_2860_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2860_002 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2860_003 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentI2DB8_1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2630_002 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanelOverrideWithAnalogInput.SuspendLayout();
            this.expandablePanelOverrideWithKeypadSignal.SuspendLayout();
            this.panelForExpandablePanels.SuspendLayout();
            this.expandablePanelSequencerSegmentValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBitmap)).BeginInit();
            this.expandablePanelFrequencyInputValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrequencyDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrequencyInputValue)).BeginInit();
            this.expandablePanelOverrideWithMotorPotentiometerValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMotorpoti)).BeginInit();
            this.expandablePanelOverrideWithFixedPresetValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.expandablePanelNetworkValue.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelDefSetpSrcSelContainer.SuspendLayout();
            this.panelDefSetpSrcSelTorqueControl.SuspendLayout();
            this.panelDefSetpSrcSelFrequencyControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelText1
            // 
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";
            // 
            // expandablePanelOverrideWithAnalogInput
            // 
            this.expandablePanelOverrideWithAnalogInput.Controls.Add(this.ledControlI0x2DB8_1_14);
            this.expandablePanelOverrideWithAnalogInput.Controls.Add(this.ledControlI0x2DB8_1_13);
            this.expandablePanelOverrideWithAnalogInput.Controls.Add(this.labelText3);
            this.expandablePanelOverrideWithAnalogInput.Controls.Add(this.linkLabelDefaultAnalogInputSetup);
            this.expandablePanelOverrideWithAnalogInput.Controls.Add(this.parameterControl_2631_015);
            this.expandablePanelOverrideWithAnalogInput.Controls.Add(this.parameterControl_2631_014);
            resources.ApplyResources(this.expandablePanelOverrideWithAnalogInput, "expandablePanelOverrideWithAnalogInput");
            this.expandablePanelOverrideWithAnalogInput.ExpandedHeight = 130;
            this.expandablePanelOverrideWithAnalogInput.Name = "expandablePanelOverrideWithAnalogInput";
            // 
            // ledControlI0x2DB8_1_14
            // 
            this.ledControlI0x2DB8_1_14.BitExpression = null;
            this.ledControlI0x2DB8_1_14.BitIndex = 14;
            resources.ApplyResources(this.ledControlI0x2DB8_1_14, "ledControlI0x2DB8_1_14");
            this.ledControlI0x2DB8_1_14.Name = "ledControlI0x2DB8_1_14";
            this.ledControlI0x2DB8_1_14.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_14.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_14.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_13
            // 
            this.ledControlI0x2DB8_1_13.BitExpression = null;
            this.ledControlI0x2DB8_1_13.BitIndex = 13;
            resources.ApplyResources(this.ledControlI0x2DB8_1_13, "ledControlI0x2DB8_1_13");
            this.ledControlI0x2DB8_1_13.Name = "ledControlI0x2DB8_1_13";
            this.ledControlI0x2DB8_1_13.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_13.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_13.TextRequired = false;
            // 
            // labelText3
            // 
            resources.ApplyResources(this.labelText3, "labelText3");
            this.labelText3.Name = "labelText3";
            // 
            // linkLabelDefaultAnalogInputSetup
            // 
            resources.ApplyResources(this.linkLabelDefaultAnalogInputSetup, "linkLabelDefaultAnalogInputSetup");
            this.linkLabelDefaultAnalogInputSetup.Name = "linkLabelDefaultAnalogInputSetup";
            this.linkLabelDefaultAnalogInputSetup.TabStop = true;
            this.linkLabelDefaultAnalogInputSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDefaultAnalogInputSetup_LinkClicked);
            // 
            // parameterControl_2631_015
            // 
            this.parameterControl_2631_015.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_015, "parameterControl_2631_015");
            this.parameterControl_2631_015.Name = "parameterControl_2631_015";
            this.parameterControl_2631_015.ParameterId = "I2631:15";
            this.parameterControl_2631_015.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_015.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_014
            // 
            this.parameterControl_2631_014.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_014, "parameterControl_2631_014");
            this.parameterControl_2631_014.Name = "parameterControl_2631_014";
            this.parameterControl_2631_014.ParameterId = "I2631:14";
            this.parameterControl_2631_014.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_014.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // labelText2
            // 
            resources.ApplyResources(this.labelText2, "labelText2");
            this.labelText2.Name = "labelText2";
            // 
            // expandablePanelOverrideWithKeypadSignal
            // 
            this.expandablePanelOverrideWithKeypadSignal.Controls.Add(this.ledControlI0x2DB8_1_15);
            this.expandablePanelOverrideWithKeypadSignal.Controls.Add(this.linkLabelKeypadSetup);
            this.expandablePanelOverrideWithKeypadSignal.Controls.Add(this.labelText4);
            this.expandablePanelOverrideWithKeypadSignal.Controls.Add(this.parameterControl_2631_016);
            resources.ApplyResources(this.expandablePanelOverrideWithKeypadSignal, "expandablePanelOverrideWithKeypadSignal");
            this.expandablePanelOverrideWithKeypadSignal.ExpandedHeight = 105;
            this.expandablePanelOverrideWithKeypadSignal.Name = "expandablePanelOverrideWithKeypadSignal";
            // 
            // ledControlI0x2DB8_1_15
            // 
            this.ledControlI0x2DB8_1_15.BitExpression = null;
            this.ledControlI0x2DB8_1_15.BitIndex = 15;
            resources.ApplyResources(this.ledControlI0x2DB8_1_15, "ledControlI0x2DB8_1_15");
            this.ledControlI0x2DB8_1_15.Name = "ledControlI0x2DB8_1_15";
            this.ledControlI0x2DB8_1_15.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_15.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_15.TextRequired = false;
            // 
            // linkLabelKeypadSetup
            // 
            resources.ApplyResources(this.linkLabelKeypadSetup, "linkLabelKeypadSetup");
            this.linkLabelKeypadSetup.Name = "linkLabelKeypadSetup";
            this.linkLabelKeypadSetup.TabStop = true;
            this.linkLabelKeypadSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelKeypadSetup_LinkClicked);
            // 
            // labelText4
            // 
            resources.ApplyResources(this.labelText4, "labelText4");
            this.labelText4.Name = "labelText4";
            // 
            // parameterControl_2631_016
            // 
            this.parameterControl_2631_016.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_016, "parameterControl_2631_016");
            this.parameterControl_2631_016.Name = "parameterControl_2631_016";
            this.parameterControl_2631_016.ParameterId = "I2631:16";
            this.parameterControl_2631_016.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_016.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // panelForExpandablePanels
            // 
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelSequencerSegmentValue);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelFrequencyInputValue);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelOverrideWithMotorPotentiometerValue);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelOverrideWithFixedPresetValues);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelNetworkValue);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelOverrideWithKeypadSignal);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelOverrideWithAnalogInput);
            resources.ApplyResources(this.panelForExpandablePanels, "panelForExpandablePanels");
            this.panelForExpandablePanels.Name = "panelForExpandablePanels";
            // 
            // expandablePanelSequencerSegmentValue
            // 
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue15);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue14);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue13);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue12);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue11);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue10);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue9);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue8);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue7);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue6);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue5);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue4);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue3);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue2);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue1);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlSequencerValue0);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlI0x2DB8_1_25);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlI0x2DB8_1_26);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlI0x2DB8_1_27);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.ledControlI0x2DB8_1_28);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.labelSequencerSegmentValueTorque);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.labelSequencerSegmentValuePid);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.labelSequencerSegmentValueFrequency);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.label6);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl46);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl47);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl48);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.label7);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl49);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.pictureBox2);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402D_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402C_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402B_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402A_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4029_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl6parameterControl_4028_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4027_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4026_007);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402D_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402C_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402B_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402A_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4029_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4028_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4027_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4026_006);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402D_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402C_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402B_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_402A_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4029_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4028_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4027_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.parameterControl_4026_001);
            this.expandablePanelSequencerSegmentValue.Controls.Add(this.pictureBoxBitmap);
            resources.ApplyResources(this.expandablePanelSequencerSegmentValue, "expandablePanelSequencerSegmentValue");
            this.expandablePanelSequencerSegmentValue.ExpandedHeight = 665;
            this.expandablePanelSequencerSegmentValue.Name = "expandablePanelSequencerSegmentValue";
            this.expandablePanelSequencerSegmentValue.ExpandedChanged += new System.EventHandler(this.expandablePanelSequencerSegmentValue_ExpandedChanged);
            // 
            // ledControlSequencerValue15
            // 
            this.ledControlSequencerValue15.BitExpression = null;
            this.ledControlSequencerValue15.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue15, "ledControlSequencerValue15");
            this.ledControlSequencerValue15.Name = "ledControlSequencerValue15";
            this.ledControlSequencerValue15.ParameterId = null;
            this.ledControlSequencerValue15.TextRequired = false;
            // 
            // ledControlSequencerValue14
            // 
            this.ledControlSequencerValue14.BitExpression = null;
            this.ledControlSequencerValue14.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue14, "ledControlSequencerValue14");
            this.ledControlSequencerValue14.Name = "ledControlSequencerValue14";
            this.ledControlSequencerValue14.ParameterId = null;
            this.ledControlSequencerValue14.TextRequired = false;
            // 
            // ledControlSequencerValue13
            // 
            this.ledControlSequencerValue13.BitExpression = null;
            this.ledControlSequencerValue13.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue13, "ledControlSequencerValue13");
            this.ledControlSequencerValue13.Name = "ledControlSequencerValue13";
            this.ledControlSequencerValue13.ParameterId = null;
            this.ledControlSequencerValue13.TextRequired = false;
            // 
            // ledControlSequencerValue12
            // 
            this.ledControlSequencerValue12.BitExpression = null;
            this.ledControlSequencerValue12.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue12, "ledControlSequencerValue12");
            this.ledControlSequencerValue12.Name = "ledControlSequencerValue12";
            this.ledControlSequencerValue12.ParameterId = null;
            this.ledControlSequencerValue12.TextRequired = false;
            // 
            // ledControlSequencerValue11
            // 
            this.ledControlSequencerValue11.BitExpression = null;
            this.ledControlSequencerValue11.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue11, "ledControlSequencerValue11");
            this.ledControlSequencerValue11.Name = "ledControlSequencerValue11";
            this.ledControlSequencerValue11.ParameterId = null;
            this.ledControlSequencerValue11.TextRequired = false;
            // 
            // ledControlSequencerValue10
            // 
            this.ledControlSequencerValue10.BitExpression = null;
            this.ledControlSequencerValue10.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue10, "ledControlSequencerValue10");
            this.ledControlSequencerValue10.Name = "ledControlSequencerValue10";
            this.ledControlSequencerValue10.ParameterId = null;
            this.ledControlSequencerValue10.TextRequired = false;
            // 
            // ledControlSequencerValue9
            // 
            this.ledControlSequencerValue9.BitExpression = null;
            this.ledControlSequencerValue9.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue9, "ledControlSequencerValue9");
            this.ledControlSequencerValue9.Name = "ledControlSequencerValue9";
            this.ledControlSequencerValue9.ParameterId = null;
            this.ledControlSequencerValue9.TextRequired = false;
            // 
            // ledControlSequencerValue8
            // 
            this.ledControlSequencerValue8.BitExpression = null;
            this.ledControlSequencerValue8.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue8, "ledControlSequencerValue8");
            this.ledControlSequencerValue8.Name = "ledControlSequencerValue8";
            this.ledControlSequencerValue8.ParameterId = null;
            this.ledControlSequencerValue8.TextRequired = false;
            // 
            // ledControlSequencerValue7
            // 
            this.ledControlSequencerValue7.BitExpression = null;
            this.ledControlSequencerValue7.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue7, "ledControlSequencerValue7");
            this.ledControlSequencerValue7.Name = "ledControlSequencerValue7";
            this.ledControlSequencerValue7.ParameterId = null;
            this.ledControlSequencerValue7.TextRequired = false;
            // 
            // ledControlSequencerValue6
            // 
            this.ledControlSequencerValue6.BitExpression = null;
            this.ledControlSequencerValue6.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue6, "ledControlSequencerValue6");
            this.ledControlSequencerValue6.Name = "ledControlSequencerValue6";
            this.ledControlSequencerValue6.ParameterId = null;
            this.ledControlSequencerValue6.TextRequired = false;
            // 
            // ledControlSequencerValue5
            // 
            this.ledControlSequencerValue5.BitExpression = null;
            this.ledControlSequencerValue5.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue5, "ledControlSequencerValue5");
            this.ledControlSequencerValue5.Name = "ledControlSequencerValue5";
            this.ledControlSequencerValue5.ParameterId = null;
            this.ledControlSequencerValue5.TextRequired = false;
            // 
            // ledControlSequencerValue4
            // 
            this.ledControlSequencerValue4.BitExpression = null;
            this.ledControlSequencerValue4.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue4, "ledControlSequencerValue4");
            this.ledControlSequencerValue4.Name = "ledControlSequencerValue4";
            this.ledControlSequencerValue4.ParameterId = null;
            this.ledControlSequencerValue4.TextRequired = false;
            // 
            // ledControlSequencerValue3
            // 
            this.ledControlSequencerValue3.BitExpression = null;
            this.ledControlSequencerValue3.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue3, "ledControlSequencerValue3");
            this.ledControlSequencerValue3.Name = "ledControlSequencerValue3";
            this.ledControlSequencerValue3.ParameterId = null;
            this.ledControlSequencerValue3.TextRequired = false;
            // 
            // ledControlSequencerValue2
            // 
            this.ledControlSequencerValue2.BitExpression = null;
            this.ledControlSequencerValue2.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue2, "ledControlSequencerValue2");
            this.ledControlSequencerValue2.Name = "ledControlSequencerValue2";
            this.ledControlSequencerValue2.ParameterId = null;
            this.ledControlSequencerValue2.TextRequired = false;
            // 
            // ledControlSequencerValue1
            // 
            this.ledControlSequencerValue1.BitExpression = null;
            this.ledControlSequencerValue1.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue1, "ledControlSequencerValue1");
            this.ledControlSequencerValue1.Name = "ledControlSequencerValue1";
            this.ledControlSequencerValue1.ParameterId = null;
            this.ledControlSequencerValue1.TextRequired = false;
            // 
            // ledControlSequencerValue0
            // 
            this.ledControlSequencerValue0.BitExpression = null;
            this.ledControlSequencerValue0.BitIndex = 20;
            resources.ApplyResources(this.ledControlSequencerValue0, "ledControlSequencerValue0");
            this.ledControlSequencerValue0.Name = "ledControlSequencerValue0";
            this.ledControlSequencerValue0.ParameterId = null;
            this.ledControlSequencerValue0.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_25
            // 
            this.ledControlI0x2DB8_1_25.BitExpression = null;
            this.ledControlI0x2DB8_1_25.BitIndex = 25;
            resources.ApplyResources(this.ledControlI0x2DB8_1_25, "ledControlI0x2DB8_1_25");
            this.ledControlI0x2DB8_1_25.Name = "ledControlI0x2DB8_1_25";
            this.ledControlI0x2DB8_1_25.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_25.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_25.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_26
            // 
            this.ledControlI0x2DB8_1_26.BitExpression = null;
            this.ledControlI0x2DB8_1_26.BitIndex = 26;
            resources.ApplyResources(this.ledControlI0x2DB8_1_26, "ledControlI0x2DB8_1_26");
            this.ledControlI0x2DB8_1_26.Name = "ledControlI0x2DB8_1_26";
            this.ledControlI0x2DB8_1_26.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_26.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_26.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_27
            // 
            this.ledControlI0x2DB8_1_27.BitExpression = null;
            this.ledControlI0x2DB8_1_27.BitIndex = 27;
            resources.ApplyResources(this.ledControlI0x2DB8_1_27, "ledControlI0x2DB8_1_27");
            this.ledControlI0x2DB8_1_27.Name = "ledControlI0x2DB8_1_27";
            this.ledControlI0x2DB8_1_27.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_27.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_27.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_28
            // 
            this.ledControlI0x2DB8_1_28.BitExpression = null;
            this.ledControlI0x2DB8_1_28.BitIndex = 28;
            resources.ApplyResources(this.ledControlI0x2DB8_1_28, "ledControlI0x2DB8_1_28");
            this.ledControlI0x2DB8_1_28.Name = "ledControlI0x2DB8_1_28";
            this.ledControlI0x2DB8_1_28.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_28.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_28.TextRequired = false;
            // 
            // labelSequencerSegmentValueTorque
            // 
            resources.ApplyResources(this.labelSequencerSegmentValueTorque, "labelSequencerSegmentValueTorque");
            this.labelSequencerSegmentValueTorque.Name = "labelSequencerSegmentValueTorque";
            // 
            // labelSequencerSegmentValuePid
            // 
            resources.ApplyResources(this.labelSequencerSegmentValuePid, "labelSequencerSegmentValuePid");
            this.labelSequencerSegmentValuePid.Name = "labelSequencerSegmentValuePid";
            // 
            // labelSequencerSegmentValueFrequency
            // 
            resources.ApplyResources(this.labelSequencerSegmentValueFrequency, "labelSequencerSegmentValueFrequency");
            this.labelSequencerSegmentValueFrequency.Name = "labelSequencerSegmentValueFrequency";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // parameterControl46
            // 
            this.parameterControl46.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl46, "parameterControl46");
            this.parameterControl46.Name = "parameterControl46";
            this.parameterControl46.ParameterId = "I2631:29";
            this.parameterControl46.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl47
            // 
            this.parameterControl47.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl47, "parameterControl47");
            this.parameterControl47.Name = "parameterControl47";
            this.parameterControl47.ParameterId = "I2631:28";
            this.parameterControl47.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl48
            // 
            this.parameterControl48.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl48, "parameterControl48");
            this.parameterControl48.Name = "parameterControl48";
            this.parameterControl48.ParameterId = "I2631:27";
            this.parameterControl48.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // parameterControl49
            // 
            this.parameterControl49.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl49, "parameterControl49");
            this.parameterControl49.Name = "parameterControl49";
            this.parameterControl49.ParameterId = "I2631:26";
            this.parameterControl49.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Frequency_input_selection_background_400x150;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // parameterControl_402D_007
            // 
            this.parameterControl_402D_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_402D_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402D_007, "parameterControl_402D_007");
            this.parameterControl_402D_007.Name = "parameterControl_402D_007";
            this.parameterControl_402D_007.ParameterId = "I402D:7";
            this.parameterControl_402D_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402C_007
            // 
            this.parameterControl_402C_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_402C_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402C_007, "parameterControl_402C_007");
            this.parameterControl_402C_007.Name = "parameterControl_402C_007";
            this.parameterControl_402C_007.ParameterId = "I402C:7";
            this.parameterControl_402C_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402B_007
            // 
            this.parameterControl_402B_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_402B_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402B_007, "parameterControl_402B_007");
            this.parameterControl_402B_007.Name = "parameterControl_402B_007";
            this.parameterControl_402B_007.ParameterId = "I402B:7";
            this.parameterControl_402B_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402A_007
            // 
            this.parameterControl_402A_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_402A_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402A_007, "parameterControl_402A_007");
            this.parameterControl_402A_007.Name = "parameterControl_402A_007";
            this.parameterControl_402A_007.ParameterId = "I402A:7";
            this.parameterControl_402A_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4029_007
            // 
            this.parameterControl_4029_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_4029_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4029_007, "parameterControl_4029_007");
            this.parameterControl_4029_007.Name = "parameterControl_4029_007";
            this.parameterControl_4029_007.ParameterId = "I4029:7";
            this.parameterControl_4029_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl6parameterControl_4028_007
            // 
            this.parameterControl6parameterControl_4028_007.LanrovelLayout = ((byte)(6));
            this.parameterControl6parameterControl_4028_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl6parameterControl_4028_007, "parameterControl6parameterControl_4028_007");
            this.parameterControl6parameterControl_4028_007.Name = "parameterControl6parameterControl_4028_007";
            this.parameterControl6parameterControl_4028_007.ParameterId = "I4028:7";
            this.parameterControl6parameterControl_4028_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4027_007
            // 
            this.parameterControl_4027_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_4027_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4027_007, "parameterControl_4027_007");
            this.parameterControl_4027_007.Name = "parameterControl_4027_007";
            this.parameterControl_4027_007.ParameterId = "I4027:7";
            this.parameterControl_4027_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4026_007
            // 
            this.parameterControl_4026_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_4026_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4026_007, "parameterControl_4026_007");
            this.parameterControl_4026_007.Name = "parameterControl_4026_007";
            this.parameterControl_4026_007.ParameterId = "I4026:7";
            this.parameterControl_4026_007.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402D_006
            // 
            this.parameterControl_402D_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_402D_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402D_006, "parameterControl_402D_006");
            this.parameterControl_402D_006.Name = "parameterControl_402D_006";
            this.parameterControl_402D_006.ParameterId = "I402D:6";
            this.parameterControl_402D_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402C_006
            // 
            this.parameterControl_402C_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_402C_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402C_006, "parameterControl_402C_006");
            this.parameterControl_402C_006.Name = "parameterControl_402C_006";
            this.parameterControl_402C_006.ParameterId = "I402C:6";
            this.parameterControl_402C_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402B_006
            // 
            this.parameterControl_402B_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_402B_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402B_006, "parameterControl_402B_006");
            this.parameterControl_402B_006.Name = "parameterControl_402B_006";
            this.parameterControl_402B_006.ParameterId = "I402B:6";
            this.parameterControl_402B_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402A_006
            // 
            this.parameterControl_402A_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_402A_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402A_006, "parameterControl_402A_006");
            this.parameterControl_402A_006.Name = "parameterControl_402A_006";
            this.parameterControl_402A_006.ParameterId = "I402A:6";
            this.parameterControl_402A_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4029_006
            // 
            this.parameterControl_4029_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_4029_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4029_006, "parameterControl_4029_006");
            this.parameterControl_4029_006.Name = "parameterControl_4029_006";
            this.parameterControl_4029_006.ParameterId = "I4029:6";
            this.parameterControl_4029_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4028_006
            // 
            this.parameterControl_4028_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_4028_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4028_006, "parameterControl_4028_006");
            this.parameterControl_4028_006.Name = "parameterControl_4028_006";
            this.parameterControl_4028_006.ParameterId = "I4028:6";
            this.parameterControl_4028_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4027_006
            // 
            this.parameterControl_4027_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_4027_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4027_006, "parameterControl_4027_006");
            this.parameterControl_4027_006.Name = "parameterControl_4027_006";
            this.parameterControl_4027_006.ParameterId = "I4027:6";
            this.parameterControl_4027_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4026_006
            // 
            this.parameterControl_4026_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_4026_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4026_006, "parameterControl_4026_006");
            this.parameterControl_4026_006.Name = "parameterControl_4026_006";
            this.parameterControl_4026_006.ParameterId = "I4026:6";
            this.parameterControl_4026_006.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402D_001
            // 
            this.parameterControl_402D_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_402D_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402D_001, "parameterControl_402D_001");
            this.parameterControl_402D_001.Name = "parameterControl_402D_001";
            this.parameterControl_402D_001.ParameterId = "I402D:1";
            this.parameterControl_402D_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402C_001
            // 
            this.parameterControl_402C_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_402C_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402C_001, "parameterControl_402C_001");
            this.parameterControl_402C_001.Name = "parameterControl_402C_001";
            this.parameterControl_402C_001.ParameterId = "I402C:1";
            this.parameterControl_402C_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402B_001
            // 
            this.parameterControl_402B_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_402B_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402B_001, "parameterControl_402B_001");
            this.parameterControl_402B_001.Name = "parameterControl_402B_001";
            this.parameterControl_402B_001.ParameterId = "I402B:1";
            this.parameterControl_402B_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_402A_001
            // 
            this.parameterControl_402A_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_402A_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_402A_001, "parameterControl_402A_001");
            this.parameterControl_402A_001.Name = "parameterControl_402A_001";
            this.parameterControl_402A_001.ParameterId = "I402A:1";
            this.parameterControl_402A_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4029_001
            // 
            this.parameterControl_4029_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_4029_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4029_001, "parameterControl_4029_001");
            this.parameterControl_4029_001.Name = "parameterControl_4029_001";
            this.parameterControl_4029_001.ParameterId = "I4029:1";
            this.parameterControl_4029_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4028_001
            // 
            this.parameterControl_4028_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_4028_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4028_001, "parameterControl_4028_001");
            this.parameterControl_4028_001.Name = "parameterControl_4028_001";
            this.parameterControl_4028_001.ParameterId = "I4028:1";
            this.parameterControl_4028_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4027_001
            // 
            this.parameterControl_4027_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_4027_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4027_001, "parameterControl_4027_001");
            this.parameterControl_4027_001.Name = "parameterControl_4027_001";
            this.parameterControl_4027_001.ParameterId = "I4027:1";
            this.parameterControl_4027_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // parameterControl_4026_001
            // 
            this.parameterControl_4026_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_4026_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4026_001, "parameterControl_4026_001");
            this.parameterControl_4026_001.Name = "parameterControl_4026_001";
            this.parameterControl_4026_001.ParameterId = "I4026:1";
            this.parameterControl_4026_001.ParameterMonitor = this.parameterMonitorComponentSequencerSegmentValue;
            // 
            // pictureBoxBitmap
            // 
            this.pictureBoxBitmap.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Preset_table_175x550;
            resources.ApplyResources(this.pictureBoxBitmap, "pictureBoxBitmap");
            this.pictureBoxBitmap.InitialImage = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Preset_table_175x550;
            this.pictureBoxBitmap.Name = "pictureBoxBitmap";
            this.pictureBoxBitmap.TabStop = false;
            // 
            // expandablePanelFrequencyInputValue
            // 
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl10);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_006);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl11);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_005);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl8);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_004);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl9);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_003);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl7);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_008);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl6);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_007);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2642_003);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2642_002);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2642_004);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl5);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.referenceNumberControl4);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2641_002);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2641_004);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_001);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_002);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2642_001);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2641_006);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2641_005);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2641_001);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2641_003);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2640_009);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.pictureBoxFrequencyDirection);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.pictureBoxFrequencyInputValue);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2631_022);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.label4);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.label3);
            this.expandablePanelFrequencyInputValue.Controls.Add(this.parameterControl_2630_002);
            resources.ApplyResources(this.expandablePanelFrequencyInputValue, "expandablePanelFrequencyInputValue");
            this.expandablePanelFrequencyInputValue.ExpandedHeight = 770;
            this.expandablePanelFrequencyInputValue.Name = "expandablePanelFrequencyInputValue";
            this.expandablePanelFrequencyInputValue.ExpandedChanged += new System.EventHandler(this.expandablePanelFrequencyInputValue_ExpandedChanged);
            // 
            // referenceNumberControl10
            // 
            resources.ApplyResources(this.referenceNumberControl10, "referenceNumberControl10");
            this.referenceNumberControl10.Name = "referenceNumberControl10";
            this.referenceNumberControl10.ReferenceNumber = 2;
            // 
            // parameterControl_2640_006
            // 
            this.parameterControl_2640_006.LanrovelLayout = ((byte)(7));
            resources.ApplyResources(this.parameterControl_2640_006, "parameterControl_2640_006");
            this.parameterControl_2640_006.Name = "parameterControl_2640_006";
            this.parameterControl_2640_006.ParameterId = "I2640:6";
            this.parameterControl_2640_006.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // referenceNumberControl11
            // 
            resources.ApplyResources(this.referenceNumberControl11, "referenceNumberControl11");
            this.referenceNumberControl11.Name = "referenceNumberControl11";
            this.referenceNumberControl11.ReferenceNumber = 1;
            // 
            // parameterControl_2640_005
            // 
            this.parameterControl_2640_005.LanrovelLayout = ((byte)(7));
            resources.ApplyResources(this.parameterControl_2640_005, "parameterControl_2640_005");
            this.parameterControl_2640_005.Name = "parameterControl_2640_005";
            this.parameterControl_2640_005.ParameterId = "I2640:5";
            this.parameterControl_2640_005.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // referenceNumberControl8
            // 
            resources.ApplyResources(this.referenceNumberControl8, "referenceNumberControl8");
            this.referenceNumberControl8.Name = "referenceNumberControl8";
            this.referenceNumberControl8.ReferenceNumber = 2;
            // 
            // parameterControl_2640_004
            // 
            this.parameterControl_2640_004.LanrovelLayout = ((byte)(7));
            resources.ApplyResources(this.parameterControl_2640_004, "parameterControl_2640_004");
            this.parameterControl_2640_004.Name = "parameterControl_2640_004";
            this.parameterControl_2640_004.ParameterId = "I2640:4";
            this.parameterControl_2640_004.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // referenceNumberControl9
            // 
            resources.ApplyResources(this.referenceNumberControl9, "referenceNumberControl9");
            this.referenceNumberControl9.Name = "referenceNumberControl9";
            this.referenceNumberControl9.ReferenceNumber = 1;
            // 
            // parameterControl_2640_003
            // 
            this.parameterControl_2640_003.LanrovelLayout = ((byte)(7));
            resources.ApplyResources(this.parameterControl_2640_003, "parameterControl_2640_003");
            this.parameterControl_2640_003.Name = "parameterControl_2640_003";
            this.parameterControl_2640_003.ParameterId = "I2640:3";
            this.parameterControl_2640_003.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // referenceNumberControl7
            // 
            resources.ApplyResources(this.referenceNumberControl7, "referenceNumberControl7");
            this.referenceNumberControl7.Name = "referenceNumberControl7";
            this.referenceNumberControl7.ReferenceNumber = 2;
            // 
            // parameterControl_2640_008
            // 
            this.parameterControl_2640_008.LanrovelLayout = ((byte)(7));
            resources.ApplyResources(this.parameterControl_2640_008, "parameterControl_2640_008");
            this.parameterControl_2640_008.Name = "parameterControl_2640_008";
            this.parameterControl_2640_008.ParameterId = "I2640:8";
            this.parameterControl_2640_008.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // referenceNumberControl6
            // 
            resources.ApplyResources(this.referenceNumberControl6, "referenceNumberControl6");
            this.referenceNumberControl6.Name = "referenceNumberControl6";
            this.referenceNumberControl6.ReferenceNumber = 1;
            // 
            // parameterControl_2640_007
            // 
            this.parameterControl_2640_007.LanrovelLayout = ((byte)(7));
            resources.ApplyResources(this.parameterControl_2640_007, "parameterControl_2640_007");
            this.parameterControl_2640_007.Name = "parameterControl_2640_007";
            this.parameterControl_2640_007.ParameterId = "I2640:7";
            this.parameterControl_2640_007.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2642_003
            // 
            this.parameterControl_2642_003.AllowEdit = false;
            this.parameterControl_2642_003.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl_2642_003, "parameterControl_2642_003");
            this.parameterControl_2642_003.Name = "parameterControl_2642_003";
            this.parameterControl_2642_003.ParameterId = "I2642:3";
            this.parameterControl_2642_003.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2642_002
            // 
            this.parameterControl_2642_002.AllowEdit = false;
            this.parameterControl_2642_002.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl_2642_002, "parameterControl_2642_002");
            this.parameterControl_2642_002.Name = "parameterControl_2642_002";
            this.parameterControl_2642_002.ParameterId = "I2642:2";
            this.parameterControl_2642_002.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2642_004
            // 
            this.parameterControl_2642_004.AllowEdit = false;
            this.parameterControl_2642_004.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl_2642_004, "parameterControl_2642_004");
            this.parameterControl_2642_004.Name = "parameterControl_2642_004";
            this.parameterControl_2642_004.ParameterId = "I2642:4";
            this.parameterControl_2642_004.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // referenceNumberControl5
            // 
            resources.ApplyResources(this.referenceNumberControl5, "referenceNumberControl5");
            this.referenceNumberControl5.Name = "referenceNumberControl5";
            this.referenceNumberControl5.ReferenceNumber = 4;
            // 
            // referenceNumberControl4
            // 
            resources.ApplyResources(this.referenceNumberControl4, "referenceNumberControl4");
            this.referenceNumberControl4.Name = "referenceNumberControl4";
            this.referenceNumberControl4.ReferenceNumber = 3;
            // 
            // parameterControl_2641_002
            // 
            this.parameterControl_2641_002.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl_2641_002, "parameterControl_2641_002");
            this.parameterControl_2641_002.Name = "parameterControl_2641_002";
            this.parameterControl_2641_002.ParameterId = "I2641:2";
            this.parameterControl_2641_002.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2641_004
            // 
            this.parameterControl_2641_004.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl_2641_004, "parameterControl_2641_004");
            this.parameterControl_2641_004.Name = "parameterControl_2641_004";
            this.parameterControl_2641_004.ParameterId = "I2641:4";
            this.parameterControl_2641_004.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2640_001
            // 
            this.parameterControl_2640_001.LanrovelLayout = ((byte)(11));
            resources.ApplyResources(this.parameterControl_2640_001, "parameterControl_2640_001");
            this.parameterControl_2640_001.Name = "parameterControl_2640_001";
            this.parameterControl_2640_001.ParameterId = "I2640:1";
            this.parameterControl_2640_001.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2640_002
            // 
            this.parameterControl_2640_002.LanrovelLayout = ((byte)(11));
            resources.ApplyResources(this.parameterControl_2640_002, "parameterControl_2640_002");
            this.parameterControl_2640_002.Name = "parameterControl_2640_002";
            this.parameterControl_2640_002.ParameterId = "I2640:2";
            this.parameterControl_2640_002.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2642_001
            // 
            this.parameterControl_2642_001.LanrovelLayout = ((byte)(14));
            resources.ApplyResources(this.parameterControl_2642_001, "parameterControl_2642_001");
            this.parameterControl_2642_001.Name = "parameterControl_2642_001";
            this.parameterControl_2642_001.ParameterId = "I2642:1";
            this.parameterControl_2642_001.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2641_006
            // 
            this.parameterControl_2641_006.LanrovelLayout = ((byte)(9));
            resources.ApplyResources(this.parameterControl_2641_006, "parameterControl_2641_006");
            this.parameterControl_2641_006.Name = "parameterControl_2641_006";
            this.parameterControl_2641_006.ParameterId = "I2641:6";
            this.parameterControl_2641_006.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2641_005
            // 
            this.parameterControl_2641_005.LanrovelLayout = ((byte)(9));
            resources.ApplyResources(this.parameterControl_2641_005, "parameterControl_2641_005");
            this.parameterControl_2641_005.Name = "parameterControl_2641_005";
            this.parameterControl_2641_005.ParameterId = "I2641:5";
            this.parameterControl_2641_005.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2641_001
            // 
            this.parameterControl_2641_001.LanrovelLayout = ((byte)(11));
            resources.ApplyResources(this.parameterControl_2641_001, "parameterControl_2641_001");
            this.parameterControl_2641_001.Name = "parameterControl_2641_001";
            this.parameterControl_2641_001.ParameterId = "I2641:1";
            this.parameterControl_2641_001.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2641_003
            // 
            this.parameterControl_2641_003.LanrovelLayout = ((byte)(11));
            resources.ApplyResources(this.parameterControl_2641_003, "parameterControl_2641_003");
            this.parameterControl_2641_003.Name = "parameterControl_2641_003";
            this.parameterControl_2641_003.ParameterId = "I2641:3";
            this.parameterControl_2641_003.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // parameterControl_2640_009
            // 
            this.parameterControl_2640_009.LanrovelLayout = ((byte)(11));
            resources.ApplyResources(this.parameterControl_2640_009, "parameterControl_2640_009");
            this.parameterControl_2640_009.Name = "parameterControl_2640_009";
            this.parameterControl_2640_009.ParameterId = "I2640:9";
            this.parameterControl_2640_009.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // pictureBoxFrequencyDirection
            // 
            this.pictureBoxFrequencyDirection.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.frequency_input_DI3_175x50;
            resources.ApplyResources(this.pictureBoxFrequencyDirection, "pictureBoxFrequencyDirection");
            this.pictureBoxFrequencyDirection.Name = "pictureBoxFrequencyDirection";
            this.pictureBoxFrequencyDirection.TabStop = false;
            // 
            // pictureBoxFrequencyInputValue
            // 
            this.pictureBoxFrequencyInputValue.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Frequency_input_1275x615;
            resources.ApplyResources(this.pictureBoxFrequencyInputValue, "pictureBoxFrequencyInputValue");
            this.pictureBoxFrequencyInputValue.Name = "pictureBoxFrequencyInputValue";
            this.pictureBoxFrequencyInputValue.TabStop = false;
            // 
            // parameterControl_2631_022
            // 
            this.parameterControl_2631_022.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_022, "parameterControl_2631_022");
            this.parameterControl_2631_022.Name = "parameterControl_2631_022";
            this.parameterControl_2631_022.ParameterId = "I2631:22";
            this.parameterControl_2631_022.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // parameterControl_2630_002
            // 
            this.parameterControl_2630_002.LanrovelLayout = ((byte)(1));
            this.parameterControl_2630_002.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2630_002, "parameterControl_2630_002");
            this.parameterControl_2630_002.Name = "parameterControl_2630_002";
            this.parameterControl_2630_002.ParameterId = "I2630:02";
            this.parameterControl_2630_002.ParameterMonitor = this.parameterMonitorComponentFrequencyInputValue;
            this.parameterControl_2630_002.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_2630_002_LinkClicked);
            // 
            // expandablePanelOverrideWithMotorPotentiometerValue
            // 
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.ledControlI0x2DB8_1_23);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.ledControlI0x2DB8_1_22);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.ledControlI0x2DB8_1_24);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.linkLabel_ProcessControllerSetup);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_404E_001);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_404E_002);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.linkLabelAccelerationDecelerationAndFrequencyLimits);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.label17);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.pictureBoxMotorpoti);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_2631_024);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_2631_023);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_2631_025);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_4003_000);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.referenceNumberControl3);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.referenceNumberControl2);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.referenceNumberControl1);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_2915_000);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_4004_001);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_2916_000);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_4004_002);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterControl_2B0E_000);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterDialogLabelProcessController2);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.parameterDialogLabelSpeed2);
            this.expandablePanelOverrideWithMotorPotentiometerValue.Controls.Add(this.label16);
            resources.ApplyResources(this.expandablePanelOverrideWithMotorPotentiometerValue, "expandablePanelOverrideWithMotorPotentiometerValue");
            this.expandablePanelOverrideWithMotorPotentiometerValue.ExpandedHeight = 705;
            this.expandablePanelOverrideWithMotorPotentiometerValue.Name = "expandablePanelOverrideWithMotorPotentiometerValue";
            this.expandablePanelOverrideWithMotorPotentiometerValue.ExpandedChanged += new System.EventHandler(this.expandablePanelOverrideWithMotorPotentiometerValue_ExpandedChanged);
            // 
            // ledControlI0x2DB8_1_23
            // 
            this.ledControlI0x2DB8_1_23.BitExpression = null;
            this.ledControlI0x2DB8_1_23.BitIndex = 23;
            resources.ApplyResources(this.ledControlI0x2DB8_1_23, "ledControlI0x2DB8_1_23");
            this.ledControlI0x2DB8_1_23.Name = "ledControlI0x2DB8_1_23";
            this.ledControlI0x2DB8_1_23.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_23.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_23.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_22
            // 
            this.ledControlI0x2DB8_1_22.BitExpression = null;
            this.ledControlI0x2DB8_1_22.BitIndex = 22;
            resources.ApplyResources(this.ledControlI0x2DB8_1_22, "ledControlI0x2DB8_1_22");
            this.ledControlI0x2DB8_1_22.Name = "ledControlI0x2DB8_1_22";
            this.ledControlI0x2DB8_1_22.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_22.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_22.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_24
            // 
            this.ledControlI0x2DB8_1_24.BitExpression = null;
            this.ledControlI0x2DB8_1_24.BitIndex = 24;
            resources.ApplyResources(this.ledControlI0x2DB8_1_24, "ledControlI0x2DB8_1_24");
            this.ledControlI0x2DB8_1_24.Name = "ledControlI0x2DB8_1_24";
            this.ledControlI0x2DB8_1_24.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_24.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_24.TextRequired = false;
            // 
            // linkLabel_ProcessControllerSetup
            // 
            resources.ApplyResources(this.linkLabel_ProcessControllerSetup, "linkLabel_ProcessControllerSetup");
            this.linkLabel_ProcessControllerSetup.Name = "linkLabel_ProcessControllerSetup";
            this.linkLabel_ProcessControllerSetup.TabStop = true;
            this.linkLabel_ProcessControllerSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ProcessControllerSetup_LinkClicked);
            // 
            // parameterControl_404E_001
            // 
            this.parameterControl_404E_001.LanrovelLayout = ((byte)(2));
            this.parameterControl_404E_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_404E_001, "parameterControl_404E_001");
            this.parameterControl_404E_001.Name = "parameterControl_404E_001";
            this.parameterControl_404E_001.ParameterId = "I404E:1";
            this.parameterControl_404E_001.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            // 
            // parameterControl_404E_002
            // 
            this.parameterControl_404E_002.LanrovelLayout = ((byte)(2));
            this.parameterControl_404E_002.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_404E_002, "parameterControl_404E_002");
            this.parameterControl_404E_002.Name = "parameterControl_404E_002";
            this.parameterControl_404E_002.ParameterId = "I404E:2";
            this.parameterControl_404E_002.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            // 
            // linkLabelAccelerationDecelerationAndFrequencyLimits
            // 
            resources.ApplyResources(this.linkLabelAccelerationDecelerationAndFrequencyLimits, "linkLabelAccelerationDecelerationAndFrequencyLimits");
            this.linkLabelAccelerationDecelerationAndFrequencyLimits.Name = "linkLabelAccelerationDecelerationAndFrequencyLimits";
            this.linkLabelAccelerationDecelerationAndFrequencyLimits.TabStop = true;
            this.linkLabelAccelerationDecelerationAndFrequencyLimits.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAccelerationDecelerationAndFrequencyLimits_LinkClicked);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // pictureBoxMotorpoti
            // 
            this.pictureBoxMotorpoti.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Motor_potentiometer_start_with_init_value_700x375;
            resources.ApplyResources(this.pictureBoxMotorpoti, "pictureBoxMotorpoti");
            this.pictureBoxMotorpoti.Name = "pictureBoxMotorpoti";
            this.pictureBoxMotorpoti.TabStop = false;
            // 
            // parameterControl_2631_024
            // 
            this.parameterControl_2631_024.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_024, "parameterControl_2631_024");
            this.parameterControl_2631_024.Name = "parameterControl_2631_024";
            this.parameterControl_2631_024.ParameterId = "I2631:24";
            this.parameterControl_2631_024.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            this.parameterControl_2631_024.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_023
            // 
            this.parameterControl_2631_023.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_023, "parameterControl_2631_023");
            this.parameterControl_2631_023.Name = "parameterControl_2631_023";
            this.parameterControl_2631_023.ParameterId = "I2631:23";
            this.parameterControl_2631_023.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            this.parameterControl_2631_023.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_025
            // 
            this.parameterControl_2631_025.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_025, "parameterControl_2631_025");
            this.parameterControl_2631_025.Name = "parameterControl_2631_025";
            this.parameterControl_2631_025.ParameterId = "I2631:25";
            this.parameterControl_2631_025.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            this.parameterControl_2631_025.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_4003_000
            // 
            this.parameterControl_4003_000.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_4003_000, "parameterControl_4003_000");
            this.parameterControl_4003_000.Name = "parameterControl_4003_000";
            this.parameterControl_4003_000.ParameterId = "I4003:0";
            this.parameterControl_4003_000.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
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
            // parameterControl_2915_000
            // 
            this.parameterControl_2915_000.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2915_000, "parameterControl_2915_000");
            this.parameterControl_2915_000.Name = "parameterControl_2915_000";
            this.parameterControl_2915_000.ParameterId = "I2915:0";
            this.parameterControl_2915_000.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            this.parameterControl_2915_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_NavigateToAccDecAndFeqLimits);
            // 
            // parameterControl_4004_001
            // 
            resources.ApplyResources(this.parameterControl_4004_001, "parameterControl_4004_001");
            this.parameterControl_4004_001.Name = "parameterControl_4004_001";
            this.parameterControl_4004_001.ParameterId = "I4004:1";
            this.parameterControl_4004_001.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            // 
            // parameterControl_2916_000
            // 
            this.parameterControl_2916_000.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2916_000, "parameterControl_2916_000");
            this.parameterControl_2916_000.Name = "parameterControl_2916_000";
            this.parameterControl_2916_000.ParameterId = "I2916:0";
            this.parameterControl_2916_000.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            this.parameterControl_2916_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_NavigateToAccDecAndFeqLimits);
            // 
            // parameterControl_4004_002
            // 
            this.parameterControl_4004_002.LanrovelLayout = ((byte)(2));
            this.parameterControl_4004_002.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4004_002, "parameterControl_4004_002");
            this.parameterControl_4004_002.Name = "parameterControl_4004_002";
            this.parameterControl_4004_002.ParameterId = "I4004:2";
            this.parameterControl_4004_002.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            // 
            // parameterControl_2B0E_000
            // 
            resources.ApplyResources(this.parameterControl_2B0E_000, "parameterControl_2B0E_000");
            this.parameterControl_2B0E_000.Name = "parameterControl_2B0E_000";
            this.parameterControl_2B0E_000.ParameterId = "I2B0E:0";
            this.parameterControl_2B0E_000.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            this.parameterControl_2B0E_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterDialogLabelProcessController2
            // 
            resources.ApplyResources(this.parameterDialogLabelProcessController2, "parameterDialogLabelProcessController2");
            this.parameterDialogLabelProcessController2.Name = "parameterDialogLabelProcessController2";
            // 
            // parameterDialogLabelSpeed2
            // 
            resources.ApplyResources(this.parameterDialogLabelSpeed2, "parameterDialogLabelSpeed2");
            this.parameterDialogLabelSpeed2.Name = "parameterDialogLabelSpeed2";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // expandablePanelOverrideWithFixedPresetValues
            // 
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_001);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_001);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_001);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.panelHideOthers2);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.panelHideOthers);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.panelHideTorque);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl11);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl10);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl9);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.label1);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_008);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_007);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_006);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_005);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_004);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_003);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2912_002);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_008);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_007);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_006);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_005);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_004);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_003);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_4022_002);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_015);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_014);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_013);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_012);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_011);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_010);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_009);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_008);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_007);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_006);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_005);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_004);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_003);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2911_002);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue15);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue14);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue13);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue12);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue11);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue10);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue9);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue8);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue7);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue6);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue5);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue4);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue3);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue2);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue1);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlSelectedValue0);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlI0x2DB8_1_17);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlI0x2DB8_1_18);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlI0x2DB8_1_19);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.ledControlI0x2DB8_1_20);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterDialogLabelPresetTorque);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterDialogLabelProcessController);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterDialogLabelSpeed);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.label15);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2631_021);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2631_020);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2631_019);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.labelText6);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.parameterControl_2631_018);
            this.expandablePanelOverrideWithFixedPresetValues.Controls.Add(this.pictureBox3);
            resources.ApplyResources(this.expandablePanelOverrideWithFixedPresetValues, "expandablePanelOverrideWithFixedPresetValues");
            this.expandablePanelOverrideWithFixedPresetValues.ExpandedHeight = 735;
            this.expandablePanelOverrideWithFixedPresetValues.Name = "expandablePanelOverrideWithFixedPresetValues";
            this.expandablePanelOverrideWithFixedPresetValues.ExpandedChanged += new System.EventHandler(this.expandablePanelOverrideWithFixedPresetValues_ExpandedChanged);
            // 
            // parameterControl_2912_001
            // 
            this.parameterControl_2912_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_001, "parameterControl_2912_001");
            this.parameterControl_2912_001.Name = "parameterControl_2912_001";
            this.parameterControl_2912_001.ParameterId = "I2912:1";
            this.parameterControl_2912_001.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_001
            // 
            this.parameterControl_4022_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_001, "parameterControl_4022_001");
            this.parameterControl_4022_001.Name = "parameterControl_4022_001";
            this.parameterControl_4022_001.ParameterId = "I4022:1";
            this.parameterControl_4022_001.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_001
            // 
            this.parameterControl_2911_001.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_001.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_001, "parameterControl_2911_001");
            this.parameterControl_2911_001.Name = "parameterControl_2911_001";
            this.parameterControl_2911_001.ParameterId = "I2911:1";
            this.parameterControl_2911_001.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // panelHideOthers2
            // 
            resources.ApplyResources(this.panelHideOthers2, "panelHideOthers2");
            this.panelHideOthers2.Name = "panelHideOthers2";
            // 
            // panelHideOthers
            // 
            resources.ApplyResources(this.panelHideOthers, "panelHideOthers");
            this.panelHideOthers.Name = "panelHideOthers";
            // 
            // panelHideTorque
            // 
            resources.ApplyResources(this.panelHideTorque, "panelHideTorque");
            this.panelHideTorque.Name = "panelHideTorque";
            // 
            // parameterControl11
            // 
            this.parameterControl11.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl11, "parameterControl11");
            this.parameterControl11.Name = "parameterControl11";
            this.parameterControl11.ParameterId = "I282B:8";
            this.parameterControl11.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl10
            // 
            this.parameterControl10.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl10, "parameterControl10");
            this.parameterControl10.Name = "parameterControl10";
            this.parameterControl10.ParameterId = "I282B:11";
            this.parameterControl10.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl9
            // 
            this.parameterControl9.LanrovelLayout = ((byte)(15));
            resources.ApplyResources(this.parameterControl9, "parameterControl9");
            this.parameterControl9.Name = "parameterControl9";
            this.parameterControl9.ParameterId = "I282B:13";
            this.parameterControl9.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl_2912_008
            // 
            this.parameterControl_2912_008.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_008.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_008, "parameterControl_2912_008");
            this.parameterControl_2912_008.Name = "parameterControl_2912_008";
            this.parameterControl_2912_008.ParameterId = "I2912:8";
            this.parameterControl_2912_008.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2912_007
            // 
            this.parameterControl_2912_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_007, "parameterControl_2912_007");
            this.parameterControl_2912_007.Name = "parameterControl_2912_007";
            this.parameterControl_2912_007.ParameterId = "I2912:7";
            this.parameterControl_2912_007.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2912_006
            // 
            this.parameterControl_2912_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_006, "parameterControl_2912_006");
            this.parameterControl_2912_006.Name = "parameterControl_2912_006";
            this.parameterControl_2912_006.ParameterId = "I2912:6";
            this.parameterControl_2912_006.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2912_005
            // 
            this.parameterControl_2912_005.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_005.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_005, "parameterControl_2912_005");
            this.parameterControl_2912_005.Name = "parameterControl_2912_005";
            this.parameterControl_2912_005.ParameterId = "I2912:5";
            this.parameterControl_2912_005.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2912_004
            // 
            this.parameterControl_2912_004.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_004.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_004, "parameterControl_2912_004");
            this.parameterControl_2912_004.Name = "parameterControl_2912_004";
            this.parameterControl_2912_004.ParameterId = "I2912:4";
            this.parameterControl_2912_004.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2912_003
            // 
            this.parameterControl_2912_003.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_003.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_003, "parameterControl_2912_003");
            this.parameterControl_2912_003.Name = "parameterControl_2912_003";
            this.parameterControl_2912_003.ParameterId = "I2912:3";
            this.parameterControl_2912_003.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2912_002
            // 
            this.parameterControl_2912_002.LanrovelLayout = ((byte)(6));
            this.parameterControl_2912_002.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2912_002, "parameterControl_2912_002");
            this.parameterControl_2912_002.Name = "parameterControl_2912_002";
            this.parameterControl_2912_002.ParameterId = "I2912:2";
            this.parameterControl_2912_002.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_008
            // 
            this.parameterControl_4022_008.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_008.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_008, "parameterControl_4022_008");
            this.parameterControl_4022_008.Name = "parameterControl_4022_008";
            this.parameterControl_4022_008.ParameterId = "I4022:8";
            this.parameterControl_4022_008.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_007
            // 
            this.parameterControl_4022_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_007, "parameterControl_4022_007");
            this.parameterControl_4022_007.Name = "parameterControl_4022_007";
            this.parameterControl_4022_007.ParameterId = "I4022:7";
            this.parameterControl_4022_007.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_006
            // 
            this.parameterControl_4022_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_006, "parameterControl_4022_006");
            this.parameterControl_4022_006.Name = "parameterControl_4022_006";
            this.parameterControl_4022_006.ParameterId = "I4022:6";
            this.parameterControl_4022_006.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_005
            // 
            this.parameterControl_4022_005.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_005.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_005, "parameterControl_4022_005");
            this.parameterControl_4022_005.Name = "parameterControl_4022_005";
            this.parameterControl_4022_005.ParameterId = "I4022:5";
            this.parameterControl_4022_005.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_004
            // 
            this.parameterControl_4022_004.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_004.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_004, "parameterControl_4022_004");
            this.parameterControl_4022_004.Name = "parameterControl_4022_004";
            this.parameterControl_4022_004.ParameterId = "I4022:4";
            this.parameterControl_4022_004.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_003
            // 
            this.parameterControl_4022_003.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_003.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_003, "parameterControl_4022_003");
            this.parameterControl_4022_003.Name = "parameterControl_4022_003";
            this.parameterControl_4022_003.ParameterId = "I4022:3";
            this.parameterControl_4022_003.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_4022_002
            // 
            this.parameterControl_4022_002.LanrovelLayout = ((byte)(6));
            this.parameterControl_4022_002.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_4022_002, "parameterControl_4022_002");
            this.parameterControl_4022_002.Name = "parameterControl_4022_002";
            this.parameterControl_4022_002.ParameterId = "I4022:2";
            this.parameterControl_4022_002.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_015
            // 
            this.parameterControl_2911_015.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_015.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_015, "parameterControl_2911_015");
            this.parameterControl_2911_015.Name = "parameterControl_2911_015";
            this.parameterControl_2911_015.ParameterId = "I2911:15";
            this.parameterControl_2911_015.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_014
            // 
            this.parameterControl_2911_014.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_014.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_014, "parameterControl_2911_014");
            this.parameterControl_2911_014.Name = "parameterControl_2911_014";
            this.parameterControl_2911_014.ParameterId = "I2911:14";
            this.parameterControl_2911_014.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_013
            // 
            this.parameterControl_2911_013.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_013.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_013, "parameterControl_2911_013");
            this.parameterControl_2911_013.Name = "parameterControl_2911_013";
            this.parameterControl_2911_013.ParameterId = "I2911:13";
            this.parameterControl_2911_013.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_012
            // 
            this.parameterControl_2911_012.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_012.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_012, "parameterControl_2911_012");
            this.parameterControl_2911_012.Name = "parameterControl_2911_012";
            this.parameterControl_2911_012.ParameterId = "I2911:12";
            this.parameterControl_2911_012.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_011
            // 
            this.parameterControl_2911_011.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_011.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_011, "parameterControl_2911_011");
            this.parameterControl_2911_011.Name = "parameterControl_2911_011";
            this.parameterControl_2911_011.ParameterId = "I2911:11";
            this.parameterControl_2911_011.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_010
            // 
            this.parameterControl_2911_010.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_010.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_010, "parameterControl_2911_010");
            this.parameterControl_2911_010.Name = "parameterControl_2911_010";
            this.parameterControl_2911_010.ParameterId = "I2911:10";
            this.parameterControl_2911_010.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_009
            // 
            this.parameterControl_2911_009.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_009.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_009, "parameterControl_2911_009");
            this.parameterControl_2911_009.Name = "parameterControl_2911_009";
            this.parameterControl_2911_009.ParameterId = "I2911:9";
            this.parameterControl_2911_009.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_008
            // 
            this.parameterControl_2911_008.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_008.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_008, "parameterControl_2911_008");
            this.parameterControl_2911_008.Name = "parameterControl_2911_008";
            this.parameterControl_2911_008.ParameterId = "I2911:8";
            this.parameterControl_2911_008.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_007
            // 
            this.parameterControl_2911_007.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_007.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_007, "parameterControl_2911_007");
            this.parameterControl_2911_007.Name = "parameterControl_2911_007";
            this.parameterControl_2911_007.ParameterId = "I2911:7";
            this.parameterControl_2911_007.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_006
            // 
            this.parameterControl_2911_006.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_006, "parameterControl_2911_006");
            this.parameterControl_2911_006.Name = "parameterControl_2911_006";
            this.parameterControl_2911_006.ParameterId = "I2911:6";
            this.parameterControl_2911_006.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_005
            // 
            this.parameterControl_2911_005.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_005.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_005, "parameterControl_2911_005");
            this.parameterControl_2911_005.Name = "parameterControl_2911_005";
            this.parameterControl_2911_005.ParameterId = "I2911:5";
            this.parameterControl_2911_005.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_004
            // 
            this.parameterControl_2911_004.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_004.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_004, "parameterControl_2911_004");
            this.parameterControl_2911_004.Name = "parameterControl_2911_004";
            this.parameterControl_2911_004.ParameterId = "I2911:4";
            this.parameterControl_2911_004.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_003
            // 
            this.parameterControl_2911_003.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_003.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_003, "parameterControl_2911_003");
            this.parameterControl_2911_003.Name = "parameterControl_2911_003";
            this.parameterControl_2911_003.ParameterId = "I2911:3";
            this.parameterControl_2911_003.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterControl_2911_002
            // 
            this.parameterControl_2911_002.LanrovelLayout = ((byte)(6));
            this.parameterControl_2911_002.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_002, "parameterControl_2911_002");
            this.parameterControl_2911_002.Name = "parameterControl_2911_002";
            this.parameterControl_2911_002.ParameterId = "I2911:2";
            this.parameterControl_2911_002.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // ledControlSelectedValue15
            // 
            this.ledControlSelectedValue15.BitExpression = null;
            this.ledControlSelectedValue15.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue15, "ledControlSelectedValue15");
            this.ledControlSelectedValue15.Name = "ledControlSelectedValue15";
            this.ledControlSelectedValue15.ParameterId = null;
            this.ledControlSelectedValue15.TextRequired = false;
            // 
            // ledControlSelectedValue14
            // 
            this.ledControlSelectedValue14.BitExpression = null;
            this.ledControlSelectedValue14.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue14, "ledControlSelectedValue14");
            this.ledControlSelectedValue14.Name = "ledControlSelectedValue14";
            this.ledControlSelectedValue14.ParameterId = null;
            this.ledControlSelectedValue14.TextRequired = false;
            // 
            // ledControlSelectedValue13
            // 
            this.ledControlSelectedValue13.BitExpression = null;
            this.ledControlSelectedValue13.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue13, "ledControlSelectedValue13");
            this.ledControlSelectedValue13.Name = "ledControlSelectedValue13";
            this.ledControlSelectedValue13.ParameterId = null;
            this.ledControlSelectedValue13.TextRequired = false;
            // 
            // ledControlSelectedValue12
            // 
            this.ledControlSelectedValue12.BitExpression = null;
            this.ledControlSelectedValue12.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue12, "ledControlSelectedValue12");
            this.ledControlSelectedValue12.Name = "ledControlSelectedValue12";
            this.ledControlSelectedValue12.ParameterId = null;
            this.ledControlSelectedValue12.TextRequired = false;
            // 
            // ledControlSelectedValue11
            // 
            this.ledControlSelectedValue11.BitExpression = null;
            this.ledControlSelectedValue11.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue11, "ledControlSelectedValue11");
            this.ledControlSelectedValue11.Name = "ledControlSelectedValue11";
            this.ledControlSelectedValue11.ParameterId = null;
            this.ledControlSelectedValue11.TextRequired = false;
            // 
            // ledControlSelectedValue10
            // 
            this.ledControlSelectedValue10.BitExpression = null;
            this.ledControlSelectedValue10.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue10, "ledControlSelectedValue10");
            this.ledControlSelectedValue10.Name = "ledControlSelectedValue10";
            this.ledControlSelectedValue10.ParameterId = null;
            this.ledControlSelectedValue10.TextRequired = false;
            // 
            // ledControlSelectedValue9
            // 
            this.ledControlSelectedValue9.BitExpression = null;
            this.ledControlSelectedValue9.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue9, "ledControlSelectedValue9");
            this.ledControlSelectedValue9.Name = "ledControlSelectedValue9";
            this.ledControlSelectedValue9.ParameterId = null;
            this.ledControlSelectedValue9.TextRequired = false;
            // 
            // ledControlSelectedValue8
            // 
            this.ledControlSelectedValue8.BitExpression = null;
            this.ledControlSelectedValue8.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue8, "ledControlSelectedValue8");
            this.ledControlSelectedValue8.Name = "ledControlSelectedValue8";
            this.ledControlSelectedValue8.ParameterId = null;
            this.ledControlSelectedValue8.TextRequired = false;
            // 
            // ledControlSelectedValue7
            // 
            this.ledControlSelectedValue7.BitExpression = null;
            this.ledControlSelectedValue7.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue7, "ledControlSelectedValue7");
            this.ledControlSelectedValue7.Name = "ledControlSelectedValue7";
            this.ledControlSelectedValue7.ParameterId = null;
            this.ledControlSelectedValue7.TextRequired = false;
            // 
            // ledControlSelectedValue6
            // 
            this.ledControlSelectedValue6.BitExpression = null;
            this.ledControlSelectedValue6.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue6, "ledControlSelectedValue6");
            this.ledControlSelectedValue6.Name = "ledControlSelectedValue6";
            this.ledControlSelectedValue6.ParameterId = null;
            this.ledControlSelectedValue6.TextRequired = false;
            // 
            // ledControlSelectedValue5
            // 
            this.ledControlSelectedValue5.BitExpression = null;
            this.ledControlSelectedValue5.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue5, "ledControlSelectedValue5");
            this.ledControlSelectedValue5.Name = "ledControlSelectedValue5";
            this.ledControlSelectedValue5.ParameterId = null;
            this.ledControlSelectedValue5.TextRequired = false;
            // 
            // ledControlSelectedValue4
            // 
            this.ledControlSelectedValue4.BitExpression = null;
            this.ledControlSelectedValue4.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue4, "ledControlSelectedValue4");
            this.ledControlSelectedValue4.Name = "ledControlSelectedValue4";
            this.ledControlSelectedValue4.ParameterId = null;
            this.ledControlSelectedValue4.TextRequired = false;
            // 
            // ledControlSelectedValue3
            // 
            this.ledControlSelectedValue3.BitExpression = null;
            this.ledControlSelectedValue3.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue3, "ledControlSelectedValue3");
            this.ledControlSelectedValue3.Name = "ledControlSelectedValue3";
            this.ledControlSelectedValue3.ParameterId = null;
            this.ledControlSelectedValue3.TextRequired = false;
            // 
            // ledControlSelectedValue2
            // 
            this.ledControlSelectedValue2.BitExpression = null;
            this.ledControlSelectedValue2.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue2, "ledControlSelectedValue2");
            this.ledControlSelectedValue2.Name = "ledControlSelectedValue2";
            this.ledControlSelectedValue2.ParameterId = null;
            this.ledControlSelectedValue2.TextRequired = false;
            // 
            // ledControlSelectedValue1
            // 
            this.ledControlSelectedValue1.BitExpression = null;
            this.ledControlSelectedValue1.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue1, "ledControlSelectedValue1");
            this.ledControlSelectedValue1.Name = "ledControlSelectedValue1";
            this.ledControlSelectedValue1.ParameterId = null;
            this.ledControlSelectedValue1.TextRequired = false;
            // 
            // ledControlSelectedValue0
            // 
            this.ledControlSelectedValue0.BitExpression = null;
            this.ledControlSelectedValue0.BitIndex = 20;
            resources.ApplyResources(this.ledControlSelectedValue0, "ledControlSelectedValue0");
            this.ledControlSelectedValue0.Name = "ledControlSelectedValue0";
            this.ledControlSelectedValue0.ParameterId = null;
            this.ledControlSelectedValue0.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_17
            // 
            this.ledControlI0x2DB8_1_17.BitExpression = null;
            this.ledControlI0x2DB8_1_17.BitIndex = 17;
            resources.ApplyResources(this.ledControlI0x2DB8_1_17, "ledControlI0x2DB8_1_17");
            this.ledControlI0x2DB8_1_17.Name = "ledControlI0x2DB8_1_17";
            this.ledControlI0x2DB8_1_17.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_17.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_17.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_18
            // 
            this.ledControlI0x2DB8_1_18.BitExpression = null;
            this.ledControlI0x2DB8_1_18.BitIndex = 18;
            resources.ApplyResources(this.ledControlI0x2DB8_1_18, "ledControlI0x2DB8_1_18");
            this.ledControlI0x2DB8_1_18.Name = "ledControlI0x2DB8_1_18";
            this.ledControlI0x2DB8_1_18.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_18.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_18.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_19
            // 
            this.ledControlI0x2DB8_1_19.BitExpression = null;
            this.ledControlI0x2DB8_1_19.BitIndex = 19;
            resources.ApplyResources(this.ledControlI0x2DB8_1_19, "ledControlI0x2DB8_1_19");
            this.ledControlI0x2DB8_1_19.Name = "ledControlI0x2DB8_1_19";
            this.ledControlI0x2DB8_1_19.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_19.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_19.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_20
            // 
            this.ledControlI0x2DB8_1_20.BitExpression = null;
            this.ledControlI0x2DB8_1_20.BitIndex = 20;
            resources.ApplyResources(this.ledControlI0x2DB8_1_20, "ledControlI0x2DB8_1_20");
            this.ledControlI0x2DB8_1_20.Name = "ledControlI0x2DB8_1_20";
            this.ledControlI0x2DB8_1_20.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_20.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_20.TextRequired = false;
            // 
            // parameterDialogLabelPresetTorque
            // 
            resources.ApplyResources(this.parameterDialogLabelPresetTorque, "parameterDialogLabelPresetTorque");
            this.parameterDialogLabelPresetTorque.Name = "parameterDialogLabelPresetTorque";
            // 
            // parameterDialogLabelProcessController
            // 
            resources.ApplyResources(this.parameterDialogLabelProcessController, "parameterDialogLabelProcessController");
            this.parameterDialogLabelProcessController.Name = "parameterDialogLabelProcessController";
            // 
            // parameterDialogLabelSpeed
            // 
            resources.ApplyResources(this.parameterDialogLabelSpeed, "parameterDialogLabelSpeed");
            this.parameterDialogLabelSpeed.Name = "parameterDialogLabelSpeed";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // parameterControl_2631_021
            // 
            this.parameterControl_2631_021.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_021, "parameterControl_2631_021");
            this.parameterControl_2631_021.Name = "parameterControl_2631_021";
            this.parameterControl_2631_021.ParameterId = "I2631:21";
            this.parameterControl_2631_021.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            this.parameterControl_2631_021.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_020
            // 
            this.parameterControl_2631_020.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_020, "parameterControl_2631_020");
            this.parameterControl_2631_020.Name = "parameterControl_2631_020";
            this.parameterControl_2631_020.ParameterId = "I2631:20";
            this.parameterControl_2631_020.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            this.parameterControl_2631_020.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_019
            // 
            this.parameterControl_2631_019.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_019, "parameterControl_2631_019");
            this.parameterControl_2631_019.Name = "parameterControl_2631_019";
            this.parameterControl_2631_019.ParameterId = "I2631:19";
            this.parameterControl_2631_019.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            this.parameterControl_2631_019.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // labelText6
            // 
            resources.ApplyResources(this.labelText6, "labelText6");
            this.labelText6.Name = "labelText6";
            // 
            // parameterControl_2631_018
            // 
            this.parameterControl_2631_018.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_018, "parameterControl_2631_018");
            this.parameterControl_2631_018.Name = "parameterControl_2631_018";
            this.parameterControl_2631_018.ParameterId = "I2631:18";
            this.parameterControl_2631_018.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            this.parameterControl_2631_018.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Preset_Setpoint_Selection_900x700;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.InitialImage = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Preset_Setpoint_Selection_900x700;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // expandablePanelNetworkValue
            // 
            this.expandablePanelNetworkValue.Controls.Add(this.label2);
            this.expandablePanelNetworkValue.Controls.Add(this.parameterControl_2631_017);
            resources.ApplyResources(this.expandablePanelNetworkValue, "expandablePanelNetworkValue");
            this.expandablePanelNetworkValue.ExpandedHeight = 105;
            this.expandablePanelNetworkValue.Name = "expandablePanelNetworkValue";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // parameterControl_2631_017
            // 
            this.parameterControl_2631_017.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2631_017, "parameterControl_2631_017");
            this.parameterControl_2631_017.Name = "parameterControl_2631_017";
            this.parameterControl_2631_017.ParameterId = "I2631:17";
            this.parameterControl_2631_017.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_4003_000
            // 
            this.parameterValueComponent_4003_000.ParameterId = "I4003:0";
            this.parameterValueComponent_4003_000.ParameterMonitor = this.parameterMonitorComponentMotorPoti;
            this.parameterValueComponent_4003_000.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_4003_000_ParameterResultNotified);
            // 
            // parameterValueComponent_2631_021
            // 
            this.parameterValueComponent_2631_021.ParameterId = "I2631:21";
            this.parameterValueComponent_2631_021.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterValueComponent_2631_020
            // 
            this.parameterValueComponent_2631_020.ParameterId = "I2631:20";
            this.parameterValueComponent_2631_020.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterValueComponent_2631_019
            // 
            this.parameterValueComponent_2631_019.ParameterId = "I2631:19";
            this.parameterValueComponent_2631_019.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // parameterValueComponent_2631_018
            // 
            this.parameterValueComponent_2631_018.ParameterId = "I2631:18";
            this.parameterValueComponent_2631_018.ParameterMonitor = this.parameterMonitorComponentOverrideWithFixedPresetValues;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panelDefSetpSrcSelContainer);
            this.panelTop.Controls.Add(this.labelText1);
            this.panelTop.Controls.Add(this.labelText2);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panelDefSetpSrcSelContainer
            // 
            this.panelDefSetpSrcSelContainer.Controls.Add(this.panelDefSetpSrcSelTorqueControl);
            this.panelDefSetpSrcSelContainer.Controls.Add(this.panelDefSetpSrcSelFrequencyControl);
            resources.ApplyResources(this.panelDefSetpSrcSelContainer, "panelDefSetpSrcSelContainer");
            this.panelDefSetpSrcSelContainer.Name = "panelDefSetpSrcSelContainer";
            // 
            // panelDefSetpSrcSelTorqueControl
            // 
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.parameterControl_2860_3);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.labelTorqueControl);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_50);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_2_3);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_4);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_5);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_11_25);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.linkLabelTorqueCtrl_31_38);
            this.panelDefSetpSrcSelTorqueControl.Controls.Add(this.parameterControl_2601_3);
            resources.ApplyResources(this.panelDefSetpSrcSelTorqueControl, "panelDefSetpSrcSelTorqueControl");
            this.panelDefSetpSrcSelTorqueControl.Name = "panelDefSetpSrcSelTorqueControl";
            // 
            // parameterControl_2860_3
            // 
            this.parameterControl_2860_3.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2860_3, "parameterControl_2860_3");
            this.parameterControl_2860_3.Name = "parameterControl_2860_3";
            this.parameterControl_2860_3.ParameterId = "I2860:3";
            this.parameterControl_2860_3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelTorqueControl
            // 
            this.labelTorqueControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelTorqueControl, "labelTorqueControl");
            this.labelTorqueControl.Name = "labelTorqueControl";
            this.labelTorqueControl.UseCompatibleTextRendering = true;
            // 
            // linkLabelTorqueCtrl_50
            // 
            resources.ApplyResources(this.linkLabelTorqueCtrl_50, "linkLabelTorqueCtrl_50");
            this.linkLabelTorqueCtrl_50.Name = "linkLabelTorqueCtrl_50";
            this.linkLabelTorqueCtrl_50.TabStop = true;
            this.linkLabelTorqueCtrl_50.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelTorqueCtrl_2_3
            // 
            resources.ApplyResources(this.linkLabelTorqueCtrl_2_3, "linkLabelTorqueCtrl_2_3");
            this.linkLabelTorqueCtrl_2_3.Name = "linkLabelTorqueCtrl_2_3";
            this.linkLabelTorqueCtrl_2_3.TabStop = true;
            this.linkLabelTorqueCtrl_2_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelTorqueCtrl_4
            // 
            resources.ApplyResources(this.linkLabelTorqueCtrl_4, "linkLabelTorqueCtrl_4");
            this.linkLabelTorqueCtrl_4.Name = "linkLabelTorqueCtrl_4";
            this.linkLabelTorqueCtrl_4.TabStop = true;
            this.linkLabelTorqueCtrl_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelTorqueCtrl_5
            // 
            resources.ApplyResources(this.linkLabelTorqueCtrl_5, "linkLabelTorqueCtrl_5");
            this.linkLabelTorqueCtrl_5.Name = "linkLabelTorqueCtrl_5";
            this.linkLabelTorqueCtrl_5.TabStop = true;
            this.linkLabelTorqueCtrl_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelTorqueCtrl_11_25
            // 
            resources.ApplyResources(this.linkLabelTorqueCtrl_11_25, "linkLabelTorqueCtrl_11_25");
            this.linkLabelTorqueCtrl_11_25.Name = "linkLabelTorqueCtrl_11_25";
            this.linkLabelTorqueCtrl_11_25.TabStop = true;
            this.linkLabelTorqueCtrl_11_25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelTorqueCtrl_31_38
            // 
            resources.ApplyResources(this.linkLabelTorqueCtrl_31_38, "linkLabelTorqueCtrl_31_38");
            this.linkLabelTorqueCtrl_31_38.Name = "linkLabelTorqueCtrl_31_38";
            this.linkLabelTorqueCtrl_31_38.TabStop = true;
            this.linkLabelTorqueCtrl_31_38.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl_2601_3
            // 
            resources.ApplyResources(this.parameterControl_2601_3, "parameterControl_2601_3");
            this.parameterControl_2601_3.Name = "parameterControl_2601_3";
            this.parameterControl_2601_3.ParameterId = "I2601:3";
            this.parameterControl_2601_3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelDefSetpSrcSelFrequencyControl
            // 
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2860_2);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.labelPidControl);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.labelFrequencyControl);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2860_1);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_50);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_50);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_31_38);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_31_38);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_11_25);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_11_25);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_5);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_5);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_4);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_4);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelPidCtrl_2_3);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.linkLabelFreqCtrl_2_3);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2601_1);
            this.panelDefSetpSrcSelFrequencyControl.Controls.Add(this.parameterControl_2601_2);
            resources.ApplyResources(this.panelDefSetpSrcSelFrequencyControl, "panelDefSetpSrcSelFrequencyControl");
            this.panelDefSetpSrcSelFrequencyControl.Name = "panelDefSetpSrcSelFrequencyControl";
            // 
            // parameterControl_2860_2
            // 
            this.parameterControl_2860_2.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2860_2, "parameterControl_2860_2");
            this.parameterControl_2860_2.Name = "parameterControl_2860_2";
            this.parameterControl_2860_2.ParameterId = "I2860:2";
            this.parameterControl_2860_2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelPidControl
            // 
            this.labelPidControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelPidControl, "labelPidControl");
            this.labelPidControl.Name = "labelPidControl";
            this.labelPidControl.UseCompatibleTextRendering = true;
            // 
            // labelFrequencyControl
            // 
            this.labelFrequencyControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelFrequencyControl, "labelFrequencyControl");
            this.labelFrequencyControl.Name = "labelFrequencyControl";
            this.labelFrequencyControl.UseCompatibleTextRendering = true;
            // 
            // parameterControl_2860_1
            // 
            this.parameterControl_2860_1.LanrovelLayout = ((byte)(1));
            resources.ApplyResources(this.parameterControl_2860_1, "parameterControl_2860_1");
            this.parameterControl_2860_1.Name = "parameterControl_2860_1";
            this.parameterControl_2860_1.ParameterId = "I2860:1";
            this.parameterControl_2860_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // linkLabelPidCtrl_50
            // 
            resources.ApplyResources(this.linkLabelPidCtrl_50, "linkLabelPidCtrl_50");
            this.linkLabelPidCtrl_50.Name = "linkLabelPidCtrl_50";
            this.linkLabelPidCtrl_50.TabStop = true;
            this.linkLabelPidCtrl_50.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelFreqCtrl_50
            // 
            resources.ApplyResources(this.linkLabelFreqCtrl_50, "linkLabelFreqCtrl_50");
            this.linkLabelFreqCtrl_50.Name = "linkLabelFreqCtrl_50";
            this.linkLabelFreqCtrl_50.TabStop = true;
            this.linkLabelFreqCtrl_50.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelPidCtrl_31_38
            // 
            resources.ApplyResources(this.linkLabelPidCtrl_31_38, "linkLabelPidCtrl_31_38");
            this.linkLabelPidCtrl_31_38.Name = "linkLabelPidCtrl_31_38";
            this.linkLabelPidCtrl_31_38.TabStop = true;
            this.linkLabelPidCtrl_31_38.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelFreqCtrl_31_38
            // 
            resources.ApplyResources(this.linkLabelFreqCtrl_31_38, "linkLabelFreqCtrl_31_38");
            this.linkLabelFreqCtrl_31_38.Name = "linkLabelFreqCtrl_31_38";
            this.linkLabelFreqCtrl_31_38.TabStop = true;
            this.linkLabelFreqCtrl_31_38.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelPidCtrl_11_25
            // 
            resources.ApplyResources(this.linkLabelPidCtrl_11_25, "linkLabelPidCtrl_11_25");
            this.linkLabelPidCtrl_11_25.Name = "linkLabelPidCtrl_11_25";
            this.linkLabelPidCtrl_11_25.TabStop = true;
            this.linkLabelPidCtrl_11_25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelFreqCtrl_11_25
            // 
            resources.ApplyResources(this.linkLabelFreqCtrl_11_25, "linkLabelFreqCtrl_11_25");
            this.linkLabelFreqCtrl_11_25.Name = "linkLabelFreqCtrl_11_25";
            this.linkLabelFreqCtrl_11_25.TabStop = true;
            this.linkLabelFreqCtrl_11_25.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelPidCtrl_5
            // 
            resources.ApplyResources(this.linkLabelPidCtrl_5, "linkLabelPidCtrl_5");
            this.linkLabelPidCtrl_5.Name = "linkLabelPidCtrl_5";
            this.linkLabelPidCtrl_5.TabStop = true;
            this.linkLabelPidCtrl_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelFreqCtrl_5
            // 
            resources.ApplyResources(this.linkLabelFreqCtrl_5, "linkLabelFreqCtrl_5");
            this.linkLabelFreqCtrl_5.Name = "linkLabelFreqCtrl_5";
            this.linkLabelFreqCtrl_5.TabStop = true;
            this.linkLabelFreqCtrl_5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelPidCtrl_4
            // 
            resources.ApplyResources(this.linkLabelPidCtrl_4, "linkLabelPidCtrl_4");
            this.linkLabelPidCtrl_4.Name = "linkLabelPidCtrl_4";
            this.linkLabelPidCtrl_4.TabStop = true;
            this.linkLabelPidCtrl_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelFreqCtrl_4
            // 
            resources.ApplyResources(this.linkLabelFreqCtrl_4, "linkLabelFreqCtrl_4");
            this.linkLabelFreqCtrl_4.Name = "linkLabelFreqCtrl_4";
            this.linkLabelFreqCtrl_4.TabStop = true;
            this.linkLabelFreqCtrl_4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelPidCtrl_2_3
            // 
            resources.ApplyResources(this.linkLabelPidCtrl_2_3, "linkLabelPidCtrl_2_3");
            this.linkLabelPidCtrl_2_3.Name = "linkLabelPidCtrl_2_3";
            this.linkLabelPidCtrl_2_3.TabStop = true;
            this.linkLabelPidCtrl_2_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // linkLabelFreqCtrl_2_3
            // 
            resources.ApplyResources(this.linkLabelFreqCtrl_2_3, "linkLabelFreqCtrl_2_3");
            this.linkLabelFreqCtrl_2_3.Name = "linkLabelFreqCtrl_2_3";
            this.linkLabelFreqCtrl_2_3.TabStop = true;
            this.linkLabelFreqCtrl_2_3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // parameterControl_2601_1
            // 
            resources.ApplyResources(this.parameterControl_2601_1, "parameterControl_2601_1");
            this.parameterControl_2601_1.Name = "parameterControl_2601_1";
            this.parameterControl_2601_1.ParameterId = "I2601:1";
            this.parameterControl_2601_1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2601_2
            // 
            resources.ApplyResources(this.parameterControl_2601_2, "parameterControl_2601_2");
            this.parameterControl_2601_2.Name = "parameterControl_2601_2";
            this.parameterControl_2601_2.ParameterId = "I2601:2";
            this.parameterControl_2601_2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterValueComponent_2860_001
            // 
            this.parameterValueComponent_2860_001.ParameterId = "I2860:1";
            this.parameterValueComponent_2860_001.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2860_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2860_001_ParameterResultNotified);
            // 
            // parameterValueComponent_2860_002
            // 
            this.parameterValueComponent_2860_002.ParameterId = "I2860:2";
            this.parameterValueComponent_2860_002.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2860_002.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2860_002_ParameterResultNotified);
            // 
            // parameterValueComponent_2860_003
            // 
            this.parameterValueComponent_2860_003.ParameterId = "I2860:3";
            this.parameterValueComponent_2860_003.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2860_003.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2860_003_ParameterResultNotified);
            // 
            // parameterValueComponentI2DB8_1
            // 
            this.parameterValueComponentI2DB8_1.ParameterId = "I2DB8:1";
            this.parameterValueComponentI2DB8_1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponentI2DB8_1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentI2DB8_1_ParameterResultNotified);
            // 
            // parameterValueComponent_2630_002
            // 
            this.parameterValueComponent_2630_002.ParameterId = "I2630:2";
            this.parameterValueComponent_2630_002.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_2630_002.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2630_002_ParameterResultNotified);
            // 
            // SetpointSelectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForExpandablePanels);
            this.Controls.Add(this.panelTop);
            this.MinimumSize = new System.Drawing.Size(1325, 3525);
            this.Name = "SetpointSelectionControl";
            this.expandablePanelOverrideWithAnalogInput.ResumeLayout(false);
            this.expandablePanelOverrideWithKeypadSignal.ResumeLayout(false);
            this.panelForExpandablePanels.ResumeLayout(false);
            this.expandablePanelSequencerSegmentValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBitmap)).EndInit();
            this.expandablePanelFrequencyInputValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrequencyDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrequencyInputValue)).EndInit();
            this.expandablePanelOverrideWithMotorPotentiometerValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMotorpoti)).EndInit();
            this.expandablePanelOverrideWithFixedPresetValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.expandablePanelNetworkValue.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelDefSetpSrcSelContainer.ResumeLayout(false);
            this.panelDefSetpSrcSelTorqueControl.ResumeLayout(false);
            this.panelDefSetpSrcSelTorqueControl.PerformLayout();
            this.panelDefSetpSrcSelFrequencyControl.ResumeLayout(false);
            this.panelDefSetpSrcSelFrequencyControl.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

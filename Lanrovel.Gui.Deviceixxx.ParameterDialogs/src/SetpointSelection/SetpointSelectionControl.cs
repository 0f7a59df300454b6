/*
 * Declares a Windows Forms dialog control, derived from ParameterDialogBase, whose fields hold the
 * widgets of a single parameter page: plain and link labels, parameter edit controls, LED
 * indicators, picture boxes, numbered reference badges and seven expandable panels. None of the
 * widget fields has an initializer, so each stays null until assigned. The public constructor's
 * only step is a call to InitializeComponent, so any assignment made during construction happens
 * in that call, and code that uses a widget must run after construction. The currentScaleFactor
 * field starts at 1 by 1, meaning no scaling, and the constructor leaves it at that value. Field
 * names follow fixed patterns, such as a numeric pair shared by a parameterControl and a
 * parameterValueComponent, so related widgets can be found by searching for the same suffix.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SetpointSelection
{
    public partial class SetpointSelectionControl : Lanrovel.Gui.ParameterDialogs.ParameterDialogBase
    {
        /// <summary>
        /// Standard System.ComponentModel.IContainer field of Windows Forms; it has no initializer,
        /// so it is null until something assigns it, and any code that walks or disposes it must
        /// allow for the null case.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The plain labels labelText1 to labelText4 and labelText6 are declared next to the panels
        /// and controls they are named with. None of these fields has an initializer, so their
        /// declaration order has no effect on behaviour and can be rearranged freely.
        /// </summary>
        private System.Windows.Forms.Label labelText1;
        /// <summary>
        /// First of the seven ExpandablePanel fields. The others are the keypad, fixed preset,
        /// motor potentiometer, network value, frequency input value and sequencer segment value
        /// panels. Each source has its own field rather than an entry in a collection, so adding
        /// another source means declaring another panel field.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelOverrideWithAnalogInput;
        private System.Windows.Forms.Label labelText2;
        private System.Windows.Forms.Label labelText3;
        /// <summary>
        /// ParameterControl fields carry two numeric groups in their names, here 2631 and 014; keep
        /// the groups exactly as written. Where a ParameterValueComponent exists for the same pair,
        /// it reuses that suffix, as with 2631_018 to 2631_021, 2630_002 and 4003_000, so renaming
        /// one field should go together with renaming its partner.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_014;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelOverrideWithKeypadSignal;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_016;
        private System.Windows.Forms.Panel panelForExpandablePanels;
        /// <summary>
        /// The LinkLabel fields, this one, linkLabelKeypadSetup,
        /// linkLabelAccelerationDecelerationAndFrequencyLimits, linkLabel_ProcessControllerSetup
        /// and the per-mode links further down, are the clickable entries of the page; the
        /// constructor attaches no handler to any of them itself.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabelDefaultAnalogInputSetup;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_015;
        private System.Windows.Forms.Label labelText4;
        private System.Windows.Forms.LinkLabel linkLabelKeypadSetup;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelOverrideWithFixedPresetValues;
        private System.Windows.Forms.Label labelText6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_018;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_021;
        /// <summary>
        /// One of four ParameterMonitorComponent fields, each named after its area: fixed preset
        /// values, motor potentiometer, sequencer segment value and frequency input value. They are
        /// declared far apart, next to the widgets of their area rather than as a block.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentOverrideWithFixedPresetValues;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_020;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_019;
        /// <summary>
        /// ParameterDialogLabel comes from Lanrovel.GuiToolbox, not System.Windows.Forms, so these
        /// fields cannot be swapped for a plain Label without changing the declared type. The Speed
        /// and ProcessController labels each appear twice, the second copy with the suffix 2.
        /// </summary>
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelProcessController;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelSpeed;
        private System.Windows.Forms.Label label15;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelOverrideWithMotorPotentiometerValue;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2915_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4004_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2916_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4004_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2B0E_000;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelProcessController2;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelSpeed2;
        private System.Windows.Forms.Label label16;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_024;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_023;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_025;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4003_000;
        /// <summary>
        /// ReferenceNumberControl fields from the graphics toolbox are numbered 1 through 11 but
        /// declared out of order, for example 3, 2, 1 here and 5, 4, 10, 11, 8, 9, 7, 6 later. The
        /// number is only part of each name, so the declaration order does not decide which badge
        /// shows which number.
        /// </summary>
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        /// <summary>
        /// Six PictureBox fields are declared in all: pictureBoxMotorpoti,
        /// pictureBoxFrequencyDirection, pictureBoxFrequencyInputValue, pictureBox2,
        /// pictureBoxBitmap and pictureBox3.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxMotorpoti;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentMotorPoti;
        /// <summary>
        /// Ten ParameterValueComponent fields are declared. Nine are named after a numeric pair
        /// matching a ParameterControl. parameterValueComponentI2DB8_1 instead carries the same
        /// I2DB8_1 text found in the LedControl field names.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_4003_000;
        private System.Windows.Forms.LinkLabel linkLabelAccelerationDecelerationAndFrequencyLimits;
        private System.Windows.Forms.Label label17;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2631_021;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2631_020;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2631_019;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2631_018;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_404E_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_404E_002;
        private System.Windows.Forms.LinkLabel linkLabel_ProcessControllerSetup;
        private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelPresetTorque;
        /// <summary>
        /// panelTop, panelDefSetpSrcSelContainer, panelDefSetpSrcSelTorqueControl and
        /// panelDefSetpSrcSelFrequencyControl are separate Panel fields, so each can be referenced
        /// and changed on its own without touching the others.
        /// </summary>
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelDefSetpSrcSelContainer;
        private System.Windows.Forms.Panel panelDefSetpSrcSelTorqueControl;
        /// <summary>
        /// Torque control set: parameterControl_2860_3 and parameterControl_2601_3 are declared
        /// with labelTorqueControl and six linkLabelTorqueCtrl fields. Their suffixes _50, _2_3,
        /// _4, _5, _11_25 and _31_38 repeat exactly for the Freq and Pid link sets below, giving
        /// three sets of six links each.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2860_3;
        private System.Windows.Forms.Label labelTorqueControl;
        private System.Windows.Forms.LinkLabel linkLabelTorqueCtrl_50;
        private System.Windows.Forms.LinkLabel linkLabelTorqueCtrl_2_3;
        private System.Windows.Forms.LinkLabel linkLabelTorqueCtrl_4;
        private System.Windows.Forms.LinkLabel linkLabelTorqueCtrl_5;
        private System.Windows.Forms.LinkLabel linkLabelTorqueCtrl_11_25;
        private System.Windows.Forms.LinkLabel linkLabelTorqueCtrl_31_38;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2601_3;
        /// <summary>
        /// Frequency counterpart of panelDefSetpSrcSelTorqueControl. The Pid and Freq fields that
        /// follow are declared in pairs, Pid first, for each link suffix. The 2860 and 2601
        /// controls use suffixes 1, 2 and 3, while the matching parameterValueComponent_2860 fields
        /// write the same suffixes in three-digit form, 001 to 003.
        /// </summary>
        private System.Windows.Forms.Panel panelDefSetpSrcSelFrequencyControl;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2860_2;
        private System.Windows.Forms.Label labelPidControl;
        private System.Windows.Forms.Label labelFrequencyControl;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2860_1;
        private System.Windows.Forms.LinkLabel linkLabelPidCtrl_50;
        private System.Windows.Forms.LinkLabel linkLabelFreqCtrl_50;
        private System.Windows.Forms.LinkLabel linkLabelPidCtrl_31_38;
        private System.Windows.Forms.LinkLabel linkLabelFreqCtrl_31_38;
        private System.Windows.Forms.LinkLabel linkLabelPidCtrl_11_25;
        private System.Windows.Forms.LinkLabel linkLabelFreqCtrl_11_25;
        private System.Windows.Forms.LinkLabel linkLabelPidCtrl_5;
        private System.Windows.Forms.LinkLabel linkLabelFreqCtrl_5;
        private System.Windows.Forms.LinkLabel linkLabelPidCtrl_4;
        private System.Windows.Forms.LinkLabel linkLabelFreqCtrl_4;
        private System.Windows.Forms.LinkLabel linkLabelPidCtrl_2_3;
        private System.Windows.Forms.LinkLabel linkLabelFreqCtrl_2_3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2601_1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2601_2;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2860_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2860_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2860_003;
        /// <summary>
        /// LedControl fields whose names carry I0x2DB8_1 and a trailing number. Fourteen are
        /// declared, with trailing numbers 13 to 15, 17 to 20 and 22 to 28; 22 to 24 appear in the
        /// order 24, 23, 22, and 25 to 28 are declared much later, next to the sequencer widgets.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_13;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_14;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_15;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_17;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_18;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_19;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_20;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentI2DB8_1;
        /// <summary>
        /// Sixteen LedControl fields, ledControlSelectedValue0 to ledControlSelectedValue15,
        /// declared in the order 1, 0, then 15 down to 2. No array groups them, so code that
        /// addresses them by number has to map each index to its field by name.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue15;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue14;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue13;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue12;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue11;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue10;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue9;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue8;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue7;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue6;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSelectedValue2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_24;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_23;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_22;
        /// <summary>
        /// Network value panel, declared next to label2 and parameterControl_2631_017. The 2631
        /// series runs without a gap from 014 to 025 across the fixed preset, keypad, analog input,
        /// network and other fields.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelNetworkValue;
        private System.Windows.Forms.Label label2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_017;
        /// <summary>
        /// Frequency input value panel. The numeric series declared after it are complete but
        /// shuffled: 2640 runs from 001 to 009, 2641 from 001 to 006 and 2642 from 001 to 004.
        /// label3 and label4 sit among them, together with parameterControl_2630_002 and
        /// parameterControl_2631_022.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFrequencyInputValue;
        private System.Windows.Forms.Label label3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2630_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_022;
        private System.Windows.Forms.Label label4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2642_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2641_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2641_005;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2641_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2641_003;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_009;
        private System.Windows.Forms.PictureBox pictureBoxFrequencyDirection;
        private System.Windows.Forms.PictureBox pictureBoxFrequencyInputValue;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2641_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2641_004;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_002;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl5;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2642_003;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2642_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2642_004;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_006;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl11;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_005;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl8;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_004;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_003;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_008;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2640_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2630_002;
        /// <summary>
        /// Sequencer segment value panel. Its sixteen ledControlSequencerValue fields are declared
        /// from 15 down to 0, the reverse of their numbering.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelSequencerSegmentValue;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue15;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue14;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue13;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue12;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue11;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue10;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue9;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue8;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue7;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue6;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue3;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue1;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSequencerValue0;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_25;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_26;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_27;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlI0x2DB8_1_28;
        /// <summary>
        /// These three fields are ParameterDialogLabel instances despite the label prefix, one each
        /// for torque, PID and frequency. They mirror the three setpoint source sets declared
        /// above.
        /// </summary>
        private Lanrovel.GuiToolbox.ParameterDialogLabel labelSequencerSegmentValueTorque;
        private Lanrovel.GuiToolbox.ParameterDialogLabel labelSequencerSegmentValuePid;
        private Lanrovel.GuiToolbox.ParameterDialogLabel labelSequencerSegmentValueFrequency;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// parameterControl46 to parameterControl49, like parameterControl9 to parameterControl11
        /// further down, carry a plain counter instead of a numeric pair, so they have no
        /// ParameterValueComponent partner to match by suffix.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl46;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl47;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl48;
        private System.Windows.Forms.Label label7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl49;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// The series 4026 to 402D is declared three times, with suffixes 007, 006 and 001, each in
        /// descending order from 402D to 4026, giving eight fields per suffix.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402D_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402C_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402B_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402A_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4029_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl6parameterControl_4028_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4027_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4026_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402D_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402C_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402B_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402A_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4029_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4028_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4027_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4026_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402D_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402C_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402B_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_402A_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4029_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4028_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4027_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4026_001;
        /// <summary>
        /// The 2911, 2912 and 4022 series follow, each starting with its 001 member. 2911 runs from
        /// 001 to 015, while 2912 and 4022 each run from 001 to 008, with the later members
        /// declared in descending order.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxBitmap;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_001;
        /// <summary>
        /// panelHideOthers2, panelHideOthers and panelHideTorque are plain Panel fields with no
        /// initializer; like every other widget here, they are null until assigned.
        /// </summary>
        private System.Windows.Forms.Panel panelHideOthers2;
        private System.Windows.Forms.Panel panelHideOthers;
        private System.Windows.Forms.Panel panelHideTorque;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl11;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl10;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl9;
        private System.Windows.Forms.Label label1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_008;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_005;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_004;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_003;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2912_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_008;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_005;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_004;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_003;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_4022_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_015;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_014;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_013;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_012;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_011;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_010;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_009;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_008;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_007;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_006;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_005;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_004;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_003;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2911_002;
        private System.Windows.Forms.PictureBox pictureBox3;
        /// <summary>
        /// Monitor components for the sequencer segment value and the frequency input value are the
        /// last widget fields declared, after all the controls of their areas.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentSequencerSegmentValue;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentFrequencyInputValue;

        #region C'tor
        /// <summary>
        /// Defines the current scale factor, based on DPI, to be used at runtime.
        /// </summary>
        private System.Drawing.SizeF currentScaleFactor = new System.Drawing.SizeF(1f, 1f);

        /// <summary>
        /// Constructor
        /// </summary>
        public SetpointSelectionControl()
        {
            // C# runs this class's field initializers first, then the ParameterDialogBase
            // constructor, then this body. So currentScaleFactor already holds 1 by 1 when the
            // base constructor runs, while every widget field is still null until
            // InitializeComponent assigns it. If InitializeComponent throws, construction fails
            // and no instance is returned.
            InitializeComponent();
        }
        #endregion
    }
}

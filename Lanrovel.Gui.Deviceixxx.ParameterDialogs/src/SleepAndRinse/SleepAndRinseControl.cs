/*
 * Shows a WinForms parameter dialog with two expandable panels, each with its own monitor
 * component that feeds that panel's parameter controls. Initialize must run once after
 * construction: it gets the parameter manager and the view-only flag, initializes both monitors,
 * enables the radio groups and builds radio-button captions from the device's display names.
 * Monitor results arrive through value components, whose handlers check the matching radio button
 * while a per-group flag makes the CheckedChanged handlers skip writing, and user clicks go
 * through WriteParameterValue. OnShow, OnHide and panel expansion start or stop the monitors, and
 * write protection or view-only mode disables the radio groups.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.SleepAndRinse
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using Gui.ParameterDialogs;
    using Gui.ParameterToolbox;
    using Model.Device;
    using Model.Parameter;
    using Model.WriteAccessProtection;
    using Services.Parameter;
    using Lanrovel.GuiToolbox;
    using Lanrovel.Services.ApplicationLogic;

    /// <summary>
    /// Parameter dialog according to the GOL Parameter dialog layout for the Sleep and Rinse Function.
    /// </summary>
    public class SleepAndRinseControl : ParameterDialogBase
    {
        #region private fields

        /// <summary>
        /// Index/subindex pairs used by the radio groups: subindex 1 is written by the four
        /// setpoint buttons, subindex 2 by the stop-type buttons and subindex 6 by the recovery
        /// buttons.
        /// </summary>
        private static readonly IndexId ParameterId4023Sub1 = new IndexId(0x4023, 0x01);
        private static readonly IndexId ParameterId4023Sub2 = new IndexId(0x4023, 0x02);
        private static readonly IndexId ParameterId4023Sub6 = new IndexId(0x4023, 0x06);
        /// <summary>
        /// Used only to fetch the value name shown in labelSleepModeOn during Initialize.
        /// </summary>
        private static readonly IndexId ParameterId2634Sub2 = new IndexId(0x2634, 0x02);

        /// <summary>
        /// Captured once in Initialize; while true, EnableRadioButtons keeps every radio button
        /// disabled whatever its argument is.
        /// </summary>
        private bool isViewOnlyMode;
        /// <summary>
        /// True only while the subindex 1 result handler sets Checked, so the CheckedChanged events
        /// it raises return without writing the device value back; the subindex 2 and 6 flags do
        /// the same for their groups.
        /// </summary>
        private bool reactingOnParameterChange4023Sub1;
        private bool reactingOnParameterChange4023Sub2;
        private bool reactingOnParameterChange4023Sub6;

        #endregion

        #region public fields

        #region UI-Fields

        /// <summary>
        /// Owns the value and monitor components created with it in InitializeComponent and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ExpandablePanel expandablePanelSleepFunction;
        private Label labelText1;
        private Label labelEntry;
        private Panel panelSetpoint;
        private RadioButton radioButtonSetpoint3;
        private RadioButton radioButtonSetpoint2;
        private RadioButton radioButtonSetpoint1;
        private RadioButton radioButtonSetpointDisable;
        private Panel panelStopType;
        private RadioButton radioButtonStopType3;
        private RadioButton radioButtonStopType2;
        private RadioButton radioButtonStopType1;
        private Label label8;
        private Label label9;
        private Panel panel1;
        private RadioButton radioButtonRecovery1;
        private RadioButton radioButtonRecovery3;
        private RadioButton radioButtonRecovery2;
        /// <summary>
        /// These value components have no visual part; each raises ParameterResultNotified when its
        /// monitor delivers a result, which drives the matching radio group.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_4023_001;
        private ParameterValueComponent parameterValueComponent_4023_002;
        private ParameterValueComponent parameterValueComponent_4023_006;
        /// <summary>
        /// Feeds every control in the sleep panel and the three value components; it runs only
        /// while that panel is expanded and the dialog is shown.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponentSleepFunction;
        /// <summary>
        /// Feeds the rinse panel's controls, the LED and the value component for 4024:1.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponentRinseFunction;
        private ExpandablePanel expandablePanelRinseFunction;
        private Label labelText2;
        private ParameterControl parameterControl_4024_001;
        /// <summary>
        /// Visible only while 4024:1 reads a nonzero value.
        /// </summary>
        private Panel panelDepends_4024_001;
        private ParameterValueComponent parameterValueComponent_4024_001;
        private ParameterControl parameterControl_4024_002;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl1;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl3;
        private ParameterControl parameterControl_4024_004;
        private Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl referenceNumberControl2;
        private ParameterControl parameterControl_4024_003;
        /// <summary>
        /// Shows bit 5 of parameter 401F:3, as set in InitializeComponent.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControl_401F_003_5;
        private System.Windows.Forms.Label labelSleepModeOn;
        private System.Windows.Forms.PictureBox pictureBoxRinse;
        private ParameterControl parameterControl_2838_003;
        private ParameterControl parameterControl_4023_008;
        private ParameterControl parameterControl_4023_007;
        private ParameterControl parameterControl_4023_005;
        private ParameterControl parameterControl_4023_004;
        private ParameterControl parameterControl_401F_002;
        private ParameterControl parameterControl_4023_003;
        private ParameterControl parameterControl_2B0E_0;
        #endregion

        #endregion

        #region non-public properties

        /// <summary>
        /// Assigned in Initialize and used without a null check by WriteParameterValue, so
        /// Initialize must have run before any user-driven write.
        /// </summary>
        private IParameterManager ParameterManager { get; set; }

        #endregion

        #region C'tor

        /// <summary>
        /// Initializes a new instance of the <see cref="SleepAndRinseControl"/> class.
        /// </summary>
        public SleepAndRinseControl()
        {
            // Creates and wires all child controls; anything that needs the device waits for
            // Initialize.
            InitializeComponent();
        }

        #endregion

        #region public methods

        #region overrides

        /// <summary>
        /// Initialize the control.
        /// Must be called exactly once after creating the user control.
        /// </summary>
        /// <param name="device">The device that is represented by this dialog.</param>
        /// <param name="description">The description object for this dialog instance.</param>
        /// <param name="container">The parameter dialog container object for the tab page that contains this dialog control.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // Base initialization runs before anything else here; the label setup below reads
            // this.Device rather than the device argument.
            base.Initialize(device, description, container);

            ParameterManager = Lanrovel.Engineering.SystemManager.GetService<IIndexParameterManager>();
            var pageManager = Lanrovel.Engineering.SystemManager.GetService<IApplicationLogic>();
            // If the application logic service is missing, the flag stays false and the radio
            // buttons stay editable unless write protection disables them.
            if (pageManager != null)
            {
                this.isViewOnlyMode = pageManager.IsViewOnlyModeActive;
            }

            // The tag is the navigation target that parameterControl_LinkClicked passes to the
            // container when this read-only control's link is clicked.
            parameterControl_2838_003.Tag = "PdIdStartingStoppingBehaviorSetup";

            // Both monitors get the device here, before expandablePanel_ExpandedChanged can start
            // them on show.
            this.parameterMonitorComponentSleepFunction.Initialize(device);
            this.parameterMonitorComponentRinseFunction.Initialize(device);

            // hold this line after initializing the monitor components to prevent textvalue reading while Radiobutton==true
            if (!DesignMode) this.EnableRadioButtons(true);

            // set display names or symbols from device description
            // Setup Menu
            this.labelSleepModeOn.Text      = Defines.GetParameterValueName(this.Device, ParameterId2634Sub2, 74);
            // Each caption is built from display names taken after the colon; with names A, B and
            // C for 2B0E:0, 4023:3 and 4023:5 this button reads "A < B (+C)".
            this.radioButtonSetpoint1.Text  = string.Format("{0} < {1} (+{2})",
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x2B0E, 0x00)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x03)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x05)));
            // Placeholder 6 is the Resource.Or text; with names A, B, C, D and E for 2B0E:0,
            // 4023:3, 4023:5, 401F:2 and 4023:4 the caption reads "A < B (+C) or D > E (+C)", and
            // 4023:5 fills both placeholders 2 and 5.
            this.radioButtonSetpoint2.Text  = string.Format("{0} < {1} (+{2}) {6} {3} > {4} (+{5})",
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x2B0E, 0x00)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x03)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x05)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x401F, 0x02)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x04)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x05)),
                                                            Resource.Or);
            // Same operands as setpoint 2; only the second comparison turns from ">" to "<".
            this.radioButtonSetpoint3.Text  = string.Format("{0} < {1} (+{2}) {6} {3} < {4} (+{5})",
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x2B0E, 0x00)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x03)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x05)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x401F, 0x02)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x04)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x05)),
                                                            Resource.Or);

            // The "+2Hz" part is fixed text and placeholder 2 is Resource.Hysteresis; with names
            // A, B, D and E for 2B0E:0, 4023:3, 401F:7 and 4023:7 it reads "A > B (+2Hz
            // Hysteresis-text ) or D > E".
            this.radioButtonRecovery1.Text  = string.Format("{0} > {1} (+2Hz {2} ) {5} {3} > {4}",
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x2B0E, 0x00)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x03)),
                                                            Resource.Hysteresis,
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x401F, 0x07)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x07)),
                                                            Resource.Or);
            // Recovery 2 and 3 share the operands 401F:2 and 4023:8 and differ only in the
            // comparison sign.
            this.radioButtonRecovery2.Text  = string.Format("{0} < {1}",
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x401F, 0x02)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x08)));
            this.radioButtonRecovery3.Text  = string.Format("{0} > {1}",
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x401F, 0x02)),
                                                            Defines.GetParameterDisplayNameAfterColon(device, new IndexId(0x4023, 0x08)));
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Sets all ten radio buttons of the three groups together; each ends enabled only when
        /// enable is true and view-only mode is off. Initialize passes true and
        /// OnUpdateWriteProtectionState passes the inverse of the lock state.
        /// </summary>
        private void EnableRadioButtons(bool enable)
        {
            this.radioButtonSetpointDisable.Enabled = enable && !isViewOnlyMode;
            this.radioButtonSetpoint1.Enabled       = enable && !isViewOnlyMode;
            this.radioButtonSetpoint2.Enabled       = enable && !isViewOnlyMode;
            this.radioButtonSetpoint3.Enabled       = enable && !isViewOnlyMode;

            this.radioButtonStopType1.Enabled = enable && !isViewOnlyMode;
            this.radioButtonStopType2.Enabled = enable && !isViewOnlyMode;
            this.radioButtonStopType3.Enabled = enable && !isViewOnlyMode;

            this.radioButtonRecovery1.Enabled = enable && !isViewOnlyMode;
            this.radioButtonRecovery2.Enabled = enable && !isViewOnlyMode;
            this.radioButtonRecovery3.Enabled = enable && !isViewOnlyMode;
        }

        /// <summary>
        /// Code for showing the control goes here.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            // Calls the expansion handler directly, with a null sender, so both monitors match the
            // panels' current expanded state as soon as the dialog is shown.
            this.expandablePanel_ExpandedChanged(null, new EventArgs());
        }

        /// <summary>
        /// Called on expanding and collapsing of expandable panel
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">arguments</param>
        private void expandablePanel_ExpandedChanged(object sender, EventArgs e)
        {
            // The sender is ignored: both panels are checked on every call, so one handler serves
            // both ExpandedChanged events and OnShow.
            if (this.expandablePanelSleepFunction.IsExpanded)
            {
                this.parameterMonitorComponentSleepFunction.Start();
            }
            else
            {
                this.parameterMonitorComponentSleepFunction.Stop();
            }
            
            if (this.expandablePanelRinseFunction.IsExpanded)
            {
                this.parameterMonitorComponentRinseFunction.Start();
            }
            else
            {
                this.parameterMonitorComponentRinseFunction.Stop();
            }
        }

        /// <summary>
        /// Code for hiding the control goes here.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            // Both monitors stop on hide whether their panel is expanded or not; OnShow restarts
            // only those of expanded panels.
            this.parameterMonitorComponentSleepFunction.Stop();
            this.parameterMonitorComponentRinseFunction.Stop();
        }

        #region 4023:1

        /// <summary>
        /// Sets the checked radio button depending on read parameter value.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event information</param>
        private void ParameterValueComponent_4023_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // A null or failed result leaves the current selection unchanged.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Converted with the invariant culture; a value outside 0 to 3 matches no case, so the
            // previous button stays checked.
            int value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            // Set before changing Checked so that the CheckedChanged events this raises, for the
            // newly checked button and for the sibling the group unchecks, return early instead of
            // writing.
            this.reactingOnParameterChange4023Sub1 = true;

            switch (value)
            {
                case 0:
                    radioButtonSetpointDisable.Checked  = true;
                    break;

                case 1:
                    radioButtonSetpoint1.Checked        = true;
                    break;

                case 2:
                    radioButtonSetpoint2.Checked        = true;
                    break;

                case 3:
                    radioButtonSetpoint3.Checked        = true;
                    break;
            }

            // Cleared afterwards so that later user clicks write again.
            this.reactingOnParameterChange4023Sub1 = false;
        }

        /// <summary>
        /// Writes the selected value back to the device.
        /// </summary>
        /// <param name="parameterId">Parameter to write</param>
        /// <param name="value">New value</param>
        private void WriteParameterValue(IndexId parameterId, int value)
        {
            // Reads the device first and returns on a read error or when the value already
            // matches; for example, if the device reports 2 and value is 2, nothing is written.
            IParameter param = this.ParameterManager.GetParameter(this.Device, (ParameterId)parameterId);
            IParameterResult paramResult = this.ParameterManager.Read(param);
            if (paramResult.HasError || System.Convert.ToInt32(paramResult.ParameterValue.Value) == value)
            {
                return;
            }

            // Converts the int to the parameter's declared data type, for example to UInt16 when
            // that is its type, before the value object is built and written.
            object paramValueObject = System.Convert.ChangeType(value, param.ValueDataType, CultureInfo.InvariantCulture);
            IParameterValue paramToWrite = this.ParameterManager.CreateParameterValue(param, null, paramValueObject);
            this.ParameterManager.Write(paramToWrite);
        }

        /// <summary>
        /// These four handlers do not test Checked, so an unchecking event also reaches
        /// WriteParameterValue with its own button's value; the read-and-compare there skips any
        /// value the device already holds.
        /// </summary>
        private void radioButtonSetpointDisable_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub1)
            {
                return;
            }

            this.WriteParameterValue(ParameterId4023Sub1, 0);
        }

        private void radioButtonSetpoint1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub1)
            {
                return;
            }

            this.WriteParameterValue(ParameterId4023Sub1, 1);
        }

        private void radioButtonSetpoint2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub1)
            {
                return;
            }

            this.WriteParameterValue(ParameterId4023Sub1, 2);
        }

        private void radioButtonSetpoint3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub1)
            {
                return;
            }

            this.WriteParameterValue(ParameterId4023Sub1, 3);
        }

        #endregion

        #region 4023:2

        /// <summary>
        /// Sets the checked radio button depending on read parameter value.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event information</param>
        private void ParameterValueComponent_4023_002_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Device values are zero-based here: 0 checks radioButtonStopType1 and 2 checks
            // radioButtonStopType3; any other value leaves the selection as it is.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            int value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            this.reactingOnParameterChange4023Sub2 = true;

            switch (value)
            {
                case 0:
                    radioButtonStopType1.Checked = true;
                    break;

                case 1:
                    radioButtonStopType2.Checked = true;
                    break;

                case 2:
                    radioButtonStopType3.Checked = true;
                    break;
            }

            this.reactingOnParameterChange4023Sub2 = false;
        }

        #endregion

        #region 4023:6

        /// <summary>
        /// Sets the checked radio button depending on read parameter value.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event information</param>
        private void ParameterValueComponent_4023_006_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Same zero-based mapping for the recovery group: 0 checks radioButtonRecovery1 and 2
            // checks radioButtonRecovery3.
            int value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            this.reactingOnParameterChange4023Sub6 = true;

            switch (value)
            {
                case 0:
                    radioButtonRecovery1.Checked = true;
                    break;

                case 1:
                    radioButtonRecovery2.Checked = true;
                    break;

                case 2:
                    radioButtonRecovery3.Checked = true;
                    break;
            }

            this.reactingOnParameterChange4023Sub6 = false;
        }

        /// <summary>
        /// Only the button that became checked writes, so the sibling's unchecking event is
        /// ignored; StopType1 writes 0, StopType2 writes 1 and StopType3 writes 2 to subindex 2.
        /// </summary>
        private void radioButtonStopType1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub2)
            {
                return;
            }

            if (radioButtonStopType1.Checked)
            {
                this.WriteParameterValue(ParameterId4023Sub2, 0);
            }
        }

        private void radioButtonStopType2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub2)
            {
                return;
            }

            if (radioButtonStopType2.Checked)
            {
                this.WriteParameterValue(ParameterId4023Sub2, 1);
            }
        }

        private void radioButtonStopType3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub2)
            {
                return;
            }

            if (radioButtonStopType3.Checked)
            {
                this.WriteParameterValue(ParameterId4023Sub2, 2);
            }
        }

        /// <summary>
        /// Recovery buttons write 0, 1 or 2 to subindex 6 and follow the same guard as the
        /// stop-type group.
        /// </summary>
        private void radioButtonRecovery1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub6)
            {
                return;
            }

            if (radioButtonRecovery1.Checked)
            {
                this.WriteParameterValue(ParameterId4023Sub6, 0);
            }
        }

        private void radioButtonRecovery2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub6)
            {
                return;
            }

            if (radioButtonRecovery2.Checked)
            {
                this.WriteParameterValue(ParameterId4023Sub6, 1);
            }
        }

        private void radioButtonRecovery3_CheckedChanged(object sender, EventArgs e)
        {
            if (this.reactingOnParameterChange4023Sub6)
            {
                return;
            }

            if (radioButtonRecovery3.Checked)
            {
                this.WriteParameterValue(ParameterId4023Sub6, 2);
            }
        }

        #endregion

        /// <summary>
        /// Event handler that gets called when a parameter control catches a "LinkClicked" event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            // In this dialog only parameterControl_2838_003 subscribes to this handler; any other
            // sender type ends here without navigation.
            ParameterControl pControl = sender as ParameterControl;
            if (pControl == null) return;

            // Tag enthält den Tab-Link der Dialogseite auf die gesprungen werden soll
            string tabLink = pControl.Tag as string;
            // A missing or non-string tag ends without navigation.
            if (tabLink == null) return;

            // The link target is the string assigned to the tag in Initialize.
            this.ParameterDialogContainer.NavigateTo(tabLink);
        }

        #region 4024:1

        /// <summary>
        /// Event handler that gets called when a parameter control catches a "ParameterResultNotified" event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void ParameterValueComponent_4024_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Any nonzero value shows the dependent rinse panel and zero hides it; for example, 1
            // shows it and 0 hides it, while an error keeps the last visibility.
            int valueDataUInt16 = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
            this.panelDepends_4024_001.Visible = valueDataUInt16 != 0;
        }

        #endregion

        #endregion

        /// <summary>Applies the current write protection state.</summary>
        public override void OnUpdateWriteProtectionState()
        {
            base.OnUpdateWriteProtectionState();

            // Any state other than UNLOCKED counts as locked and disables all radio buttons;
            // view-only mode keeps them disabled even when unlocked.
            bool isWriteLocked = this.ParameterDialogContainer.WriteProtectionState != WriteProtectionStateEnum.UNLOCKED;

            this.EnableRadioButtons(!isWriteLocked);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="ParameterDialogBase"/> and 
        /// optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true"/> to release both managed and unmanaged resources; 
        /// <see langword="false"/> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container disposes the monitor and value components it owns; this runs only on
            // explicit disposal.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Base disposal runs last, after the owned components are released.
            base.Dispose(disposing);
        }
        #endregion

        #region (Designer code)Initialize()
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.Gui.Deviceixxx.ParameterDialogs.SleepAndRinse.SleepAndRinseControl));
            this.expandablePanelSleepFunction = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.parameterControl_2838_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentSleepFunction = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl_4023_008 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4023_007 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4023_005 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4023_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_401F_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4023_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_2B0E_0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label9 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonRecovery3 = new System.Windows.Forms.RadioButton();
            this.radioButtonRecovery2 = new System.Windows.Forms.RadioButton();
            this.radioButtonRecovery1 = new System.Windows.Forms.RadioButton();
            this.panelStopType = new System.Windows.Forms.Panel();
            this.radioButtonStopType3 = new System.Windows.Forms.RadioButton();
            this.radioButtonStopType2 = new System.Windows.Forms.RadioButton();
            this.radioButtonStopType1 = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.panelSetpoint = new System.Windows.Forms.Panel();
            this.radioButtonSetpoint3 = new System.Windows.Forms.RadioButton();
            this.radioButtonSetpoint2 = new System.Windows.Forms.RadioButton();
            this.radioButtonSetpoint1 = new System.Windows.Forms.RadioButton();
            this.radioButtonSetpointDisable = new System.Windows.Forms.RadioButton();
            this.labelEntry = new System.Windows.Forms.Label();
            this.labelText1 = new System.Windows.Forms.Label();
            this.parameterValueComponent_4023_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_4023_002 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_4023_006 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterMonitorComponentRinseFunction = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.expandablePanelRinseFunction = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelDepends_4024_001 = new System.Windows.Forms.Panel();
            this.pictureBoxRinse = new System.Windows.Forms.PictureBox();
            this.labelSleepModeOn = new System.Windows.Forms.Label();
            this.ledControl_401F_003_5 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.referenceNumberControl3 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_4024_004 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl2 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_4024_003 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.referenceNumberControl1 = new Lanrovel.Gui.GraphicsToolbox.ReferenceNumberControl();
            this.parameterControl_4024_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl_4024_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelText2 = new System.Windows.Forms.Label();
            this.parameterValueComponent_4024_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.expandablePanelSleepFunction.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelStopType.SuspendLayout();
            this.panelSetpoint.SuspendLayout();
            this.expandablePanelRinseFunction.SuspendLayout();
            this.panelDepends_4024_001.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRinse)).BeginInit();
            this.SuspendLayout();
            // 
            // expandablePanelSleepFunction
            // 
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_2838_003);
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_4023_008);
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_4023_007);
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_4023_005);
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_4023_004);
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_401F_002);
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_4023_003);
            this.expandablePanelSleepFunction.Controls.Add(this.parameterControl_2B0E_0);
            this.expandablePanelSleepFunction.Controls.Add(this.label9);
            this.expandablePanelSleepFunction.Controls.Add(this.panel1);
            this.expandablePanelSleepFunction.Controls.Add(this.panelStopType);
            this.expandablePanelSleepFunction.Controls.Add(this.panelSetpoint);
            this.expandablePanelSleepFunction.Controls.Add(this.labelEntry);
            this.expandablePanelSleepFunction.Controls.Add(this.labelText1);
            resources.ApplyResources(this.expandablePanelSleepFunction, "expandablePanelSleepFunction");
            this.expandablePanelSleepFunction.ExpandedHeight = 495;
            this.expandablePanelSleepFunction.Name = "expandablePanelSleepFunction";
            this.expandablePanelSleepFunction.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // parameterControl_2838_003
            // 
            this.parameterControl_2838_003.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutEnum.ReadOnly;
            this.parameterControl_2838_003.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2838_003, "parameterControl_2838_003");
            this.parameterControl_2838_003.Name = "parameterControl_2838_003";
            this.parameterControl_2838_003.ParameterId = "I2838:3";
            this.parameterControl_2838_003.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            this.parameterControl_2838_003.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // parameterControl_4023_008
            // 
            resources.ApplyResources(this.parameterControl_4023_008, "parameterControl_4023_008");
            this.parameterControl_4023_008.Name = "parameterControl_4023_008";
            this.parameterControl_4023_008.ParameterId = "I4023:8";
            this.parameterControl_4023_008.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            // 
            // parameterControl_4023_007
            // 
            resources.ApplyResources(this.parameterControl_4023_007, "parameterControl_4023_007");
            this.parameterControl_4023_007.Name = "parameterControl_4023_007";
            this.parameterControl_4023_007.ParameterId = "I4023:7";
            this.parameterControl_4023_007.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            // 
            // parameterControl_4023_005
            // 
            resources.ApplyResources(this.parameterControl_4023_005, "parameterControl_4023_005");
            this.parameterControl_4023_005.Name = "parameterControl_4023_005";
            this.parameterControl_4023_005.ParameterId = "I4023:5";
            this.parameterControl_4023_005.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            // 
            // parameterControl_4023_004
            // 
            resources.ApplyResources(this.parameterControl_4023_004, "parameterControl_4023_004");
            this.parameterControl_4023_004.Name = "parameterControl_4023_004";
            this.parameterControl_4023_004.ParameterId = "I4023:4";
            this.parameterControl_4023_004.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            // 
            // parameterControl_401F_002
            // 
            resources.ApplyResources(this.parameterControl_401F_002, "parameterControl_401F_002");
            this.parameterControl_401F_002.Name = "parameterControl_401F_002";
            this.parameterControl_401F_002.ParameterId = "I401F:2";
            this.parameterControl_401F_002.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            // 
            // parameterControl_4023_003
            // 
            resources.ApplyResources(this.parameterControl_4023_003, "parameterControl_4023_003");
            this.parameterControl_4023_003.Name = "parameterControl_4023_003";
            this.parameterControl_4023_003.ParameterId = "I4023:3";
            this.parameterControl_4023_003.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            // 
            // parameterControl_2B0E_0
            // 
            resources.ApplyResources(this.parameterControl_2B0E_0, "parameterControl_2B0E_0");
            this.parameterControl_2B0E_0.Name = "parameterControl_2B0E_0";
            this.parameterControl_2B0E_0.ParameterId = "I2B0E:0";
            this.parameterControl_2B0E_0.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonRecovery3);
            this.panel1.Controls.Add(this.radioButtonRecovery2);
            this.panel1.Controls.Add(this.radioButtonRecovery1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // radioButtonRecovery3
            // 
            resources.ApplyResources(this.radioButtonRecovery3, "radioButtonRecovery3");
            this.radioButtonRecovery3.Name = "radioButtonRecovery3";
            this.radioButtonRecovery3.TabStop = true;
            this.radioButtonRecovery3.UseVisualStyleBackColor = true;
            this.radioButtonRecovery3.CheckedChanged += new System.EventHandler(this.radioButtonRecovery3_CheckedChanged);
            // 
            // radioButtonRecovery2
            // 
            resources.ApplyResources(this.radioButtonRecovery2, "radioButtonRecovery2");
            this.radioButtonRecovery2.Name = "radioButtonRecovery2";
            this.radioButtonRecovery2.TabStop = true;
            this.radioButtonRecovery2.UseVisualStyleBackColor = true;
            this.radioButtonRecovery2.CheckedChanged += new System.EventHandler(this.radioButtonRecovery2_CheckedChanged);
            // 
            // radioButtonRecovery1
            // 
            resources.ApplyResources(this.radioButtonRecovery1, "radioButtonRecovery1");
            this.radioButtonRecovery1.Name = "radioButtonRecovery1";
            this.radioButtonRecovery1.TabStop = true;
            this.radioButtonRecovery1.UseVisualStyleBackColor = true;
            this.radioButtonRecovery1.CheckedChanged += new System.EventHandler(this.radioButtonRecovery1_CheckedChanged);
            // 
            // panelStopType
            // 
            this.panelStopType.Controls.Add(this.radioButtonStopType3);
            this.panelStopType.Controls.Add(this.radioButtonStopType2);
            this.panelStopType.Controls.Add(this.radioButtonStopType1);
            this.panelStopType.Controls.Add(this.label8);
            resources.ApplyResources(this.panelStopType, "panelStopType");
            this.panelStopType.Name = "panelStopType";
            // 
            // radioButtonStopType3
            // 
            resources.ApplyResources(this.radioButtonStopType3, "radioButtonStopType3");
            this.radioButtonStopType3.Name = "radioButtonStopType3";
            this.radioButtonStopType3.TabStop = true;
            this.radioButtonStopType3.UseVisualStyleBackColor = true;
            this.radioButtonStopType3.CheckedChanged += new System.EventHandler(this.radioButtonStopType3_CheckedChanged);
            // 
            // radioButtonStopType2
            // 
            resources.ApplyResources(this.radioButtonStopType2, "radioButtonStopType2");
            this.radioButtonStopType2.Name = "radioButtonStopType2";
            this.radioButtonStopType2.TabStop = true;
            this.radioButtonStopType2.UseVisualStyleBackColor = true;
            this.radioButtonStopType2.CheckedChanged += new System.EventHandler(this.radioButtonStopType2_CheckedChanged);
            // 
            // radioButtonStopType1
            // 
            resources.ApplyResources(this.radioButtonStopType1, "radioButtonStopType1");
            this.radioButtonStopType1.Name = "radioButtonStopType1";
            this.radioButtonStopType1.TabStop = true;
            this.radioButtonStopType1.UseVisualStyleBackColor = true;
            this.radioButtonStopType1.CheckedChanged += new System.EventHandler(this.radioButtonStopType1_CheckedChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // panelSetpoint
            // 
            this.panelSetpoint.Controls.Add(this.radioButtonSetpoint3);
            this.panelSetpoint.Controls.Add(this.radioButtonSetpoint2);
            this.panelSetpoint.Controls.Add(this.radioButtonSetpoint1);
            this.panelSetpoint.Controls.Add(this.radioButtonSetpointDisable);
            resources.ApplyResources(this.panelSetpoint, "panelSetpoint");
            this.panelSetpoint.Name = "panelSetpoint";
            // 
            // radioButtonSetpoint3
            // 
            resources.ApplyResources(this.radioButtonSetpoint3, "radioButtonSetpoint3");
            this.radioButtonSetpoint3.Name = "radioButtonSetpoint3";
            this.radioButtonSetpoint3.TabStop = true;
            this.radioButtonSetpoint3.UseVisualStyleBackColor = true;
            this.radioButtonSetpoint3.CheckedChanged += new System.EventHandler(this.radioButtonSetpoint3_CheckedChanged);
            // 
            // radioButtonSetpoint2
            // 
            resources.ApplyResources(this.radioButtonSetpoint2, "radioButtonSetpoint2");
            this.radioButtonSetpoint2.Name = "radioButtonSetpoint2";
            this.radioButtonSetpoint2.TabStop = true;
            this.radioButtonSetpoint2.UseVisualStyleBackColor = true;
            this.radioButtonSetpoint2.CheckedChanged += new System.EventHandler(this.radioButtonSetpoint2_CheckedChanged);
            // 
            // radioButtonSetpoint1
            // 
            resources.ApplyResources(this.radioButtonSetpoint1, "radioButtonSetpoint1");
            this.radioButtonSetpoint1.Name = "radioButtonSetpoint1";
            this.radioButtonSetpoint1.TabStop = true;
            this.radioButtonSetpoint1.UseVisualStyleBackColor = true;
            this.radioButtonSetpoint1.CheckedChanged += new System.EventHandler(this.radioButtonSetpoint1_CheckedChanged);
            // 
            // radioButtonSetpointDisable
            // 
            resources.ApplyResources(this.radioButtonSetpointDisable, "radioButtonSetpointDisable");
            this.radioButtonSetpointDisable.Name = "radioButtonSetpointDisable";
            this.radioButtonSetpointDisable.TabStop = true;
            this.radioButtonSetpointDisable.UseVisualStyleBackColor = true;
            this.radioButtonSetpointDisable.CheckedChanged += new System.EventHandler(this.radioButtonSetpointDisable_CheckedChanged);
            // 
            // labelEntry
            // 
            resources.ApplyResources(this.labelEntry, "labelEntry");
            this.labelEntry.Name = "labelEntry";
            // 
            // labelText1
            // 
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";
            // 
            // parameterValueComponent_4023_001
            // 
            this.parameterValueComponent_4023_001.ParameterId = "I4023:1";
            this.parameterValueComponent_4023_001.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            this.parameterValueComponent_4023_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.ParameterValueComponent_4023_001_ParameterResultNotified);
            // 
            // parameterValueComponent_4023_002
            // 
            this.parameterValueComponent_4023_002.ParameterId = "I4023:2";
            this.parameterValueComponent_4023_002.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            this.parameterValueComponent_4023_002.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.ParameterValueComponent_4023_002_ParameterResultNotified);
            // 
            // parameterValueComponent_4023_006
            // 
            this.parameterValueComponent_4023_006.ParameterId = "I4023:6";
            this.parameterValueComponent_4023_006.ParameterMonitor = this.parameterMonitorComponentSleepFunction;
            this.parameterValueComponent_4023_006.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.ParameterValueComponent_4023_006_ParameterResultNotified);
            // 
            // expandablePanelRinseFunction
            // 
            this.expandablePanelRinseFunction.Controls.Add(this.panelDepends_4024_001);
            this.expandablePanelRinseFunction.Controls.Add(this.parameterControl_4024_001);
            this.expandablePanelRinseFunction.Controls.Add(this.labelText2);
            resources.ApplyResources(this.expandablePanelRinseFunction, "expandablePanelRinseFunction");
            this.expandablePanelRinseFunction.ExpandedHeight = 345;
            this.expandablePanelRinseFunction.Name = "expandablePanelRinseFunction";
            this.expandablePanelRinseFunction.ExpandedChanged += new System.EventHandler(this.expandablePanel_ExpandedChanged);
            // 
            // panelDepends_4024_001
            // 
            this.panelDepends_4024_001.Controls.Add(this.pictureBoxRinse);
            this.panelDepends_4024_001.Controls.Add(this.labelSleepModeOn);
            this.panelDepends_4024_001.Controls.Add(this.ledControl_401F_003_5);
            this.panelDepends_4024_001.Controls.Add(this.referenceNumberControl3);
            this.panelDepends_4024_001.Controls.Add(this.parameterControl_4024_004);
            this.panelDepends_4024_001.Controls.Add(this.referenceNumberControl2);
            this.panelDepends_4024_001.Controls.Add(this.parameterControl_4024_003);
            this.panelDepends_4024_001.Controls.Add(this.referenceNumberControl1);
            this.panelDepends_4024_001.Controls.Add(this.parameterControl_4024_002);
            resources.ApplyResources(this.panelDepends_4024_001, "panelDepends_4024_001");
            this.panelDepends_4024_001.Name = "panelDepends_4024_001";
            // 
            // pictureBoxRinse
            // 
            this.pictureBoxRinse.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.Rinse_675x175;
            resources.ApplyResources(this.pictureBoxRinse, "pictureBoxRinse");
            this.pictureBoxRinse.Name = "pictureBoxRinse";
            this.pictureBoxRinse.TabStop = false;
            // 
            // labelSleepModeOn
            // 
            resources.ApplyResources(this.labelSleepModeOn, "labelSleepModeOn");
            this.labelSleepModeOn.Name = "labelSleepModeOn";
            // 
            // ledControl_401F_003_5
            // 
            this.ledControl_401F_003_5.BitExpression = null;
            this.ledControl_401F_003_5.BitIndex = 5;
            resources.ApplyResources(this.ledControl_401F_003_5, "ledControl_401F_003_5");
            this.ledControl_401F_003_5.Name = "ledControl_401F_003_5";
            this.ledControl_401F_003_5.ParameterId = "I401F:3";
            this.ledControl_401F_003_5.ParameterMonitor = this.parameterMonitorComponentRinseFunction;
            this.ledControl_401F_003_5.TextRequired = false;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
            // 
            // parameterControl_4024_004
            // 
            resources.ApplyResources(this.parameterControl_4024_004, "parameterControl_4024_004");
            this.parameterControl_4024_004.Name = "parameterControl_4024_004";
            this.parameterControl_4024_004.ParameterId = "I4024:4";
            this.parameterControl_4024_004.ParameterMonitor = this.parameterMonitorComponentRinseFunction;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // parameterControl_4024_003
            // 
            resources.ApplyResources(this.parameterControl_4024_003, "parameterControl_4024_003");
            this.parameterControl_4024_003.Name = "parameterControl_4024_003";
            this.parameterControl_4024_003.ParameterId = "I4024:3";
            this.parameterControl_4024_003.ParameterMonitor = this.parameterMonitorComponentRinseFunction;
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // parameterControl_4024_002
            // 
            resources.ApplyResources(this.parameterControl_4024_002, "parameterControl_4024_002");
            this.parameterControl_4024_002.Name = "parameterControl_4024_002";
            this.parameterControl_4024_002.ParameterId = "I4024:2";
            this.parameterControl_4024_002.ParameterMonitor = this.parameterMonitorComponentRinseFunction;
            // 
            // parameterControl_4024_001
            // 
            this.parameterControl_4024_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.ParameterControl.LayoutEnum.ReadOnly;
            resources.ApplyResources(this.parameterControl_4024_001, "parameterControl_4024_001");
            this.parameterControl_4024_001.Name = "parameterControl_4024_001";
            this.parameterControl_4024_001.ParameterId = "I4024:1";
            this.parameterControl_4024_001.ParameterMonitor = this.parameterMonitorComponentRinseFunction;
            // 
            // labelText2
            // 
            resources.ApplyResources(this.labelText2, "labelText2");
            this.labelText2.Name = "labelText2";
            // 
            // parameterValueComponent_4024_001
            // 
            this.parameterValueComponent_4024_001.ParameterId = "I4024:1";
            this.parameterValueComponent_4024_001.ParameterMonitor = this.parameterMonitorComponentRinseFunction;
            this.parameterValueComponent_4024_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.ParameterValueComponent_4024_001_ParameterResultNotified);
            // 
            // SleepAndRinseControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandablePanelRinseFunction);
            this.Controls.Add(this.expandablePanelSleepFunction);
            this.Name = "SleepAndRinseControl";
            this.Controls.SetChildIndex(this.expandablePanelSleepFunction, 0);
            this.Controls.SetChildIndex(this.expandablePanelRinseFunction, 0);
            this.expandablePanelSleepFunction.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelStopType.ResumeLayout(false);
            this.panelSetpoint.ResumeLayout(false);
            this.expandablePanelRinseFunction.ResumeLayout(false);
            this.panelDepends_4024_001.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRinse)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

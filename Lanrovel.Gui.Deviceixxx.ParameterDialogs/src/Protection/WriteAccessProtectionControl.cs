/*
 * Shows a device's write-access protection as one of four radio-button modes, derived from two PIN
 * parameters, index 0x203D and 0x203E at subindex 0, and writes new PINs when the user picks
 * another mode. Two monitored value components report the PINs, and their handlers store them in
 * pin1 and pin2. CalculateActuallyProtectionState then checks the matching button, with
 * ignoreEvent raised so radioButton_CheckedChanged does not treat the check as a user choice. A
 * user choice runs through radioButton_CheckedChanged: it asks for PINs in a dialog, then writes
 * them straight to the device over a live connection, or into the parameter set through the
 * parameter manager when there is no connection. Separately, the lock state from
 * IWriteAccessProtectionManager enables or disables the buttons, with the event subscribed between
 * OnShow and OnHide. isViewOnlyMode is set in Initialize and read by OnShow's lock handling, so
 * Initialize has to run first for it to take effect.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Common.Resources;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.WriteAccessProtection;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Protection
{
    public class WriteAccessProtectionControl : Gui.ParameterDialogs.ParameterDialogBase
    {
        #region Fields

        /// <summary>
        /// Set only by Initialize, when the application is in view-only mode or the device has no
        /// connection, and no shown code sets it back to false. It forces
        /// SetWriteAccessProtectionState to ViewOnly and makes every label click return early.
        /// </summary>
        bool isViewOnlyMode;

        /// <summary>
        /// Last good PIN 1 value reported by the monitor, 0 until the first report arrives. It is
        /// filled through Convert.ToByte, so it holds 0 to 255, and only whether it is zero affects
        /// the shown mode.
        /// </summary>
        short pin1;

        /// <summary>
        /// Last good PIN 2 value, kept the same way as pin1.
        /// </summary>
        short pin2;

        /// <summary>
        /// The button that lost its check in the most recent user-driven switch. The cancel
        /// branches of the PIN dialogs re-check it. It is assigned only on the unchecked side of
        /// radioButton_CheckedChanged when ignoreEvent is clear.
        /// </summary>
        RadioButton lastCheckedRadiobutton;

        /// <summary>
        /// Marks the next CheckedChanged as programmatic. It is raised just before code sets
        /// Checked. The checked side of the handler clears it, and the failed-write branches also
        /// clear it themselves after restoring.
        /// </summary>
        bool ignoreEvent;

        /// <summary>
        /// Mode number 0 to 3, matching the button Tags, of the last successful direct device
        /// write. It starts at 0 and is changed only by the online branches, not by the
        /// parameter-manager path. A failed device write restores the button for this number.
        /// </summary>
        int lastSelection;

        /// <summary>
        /// Container handed to both ParameterValueComponents in InitializeComponent and disposed in
        /// Dispose.
        /// </summary>
        IContainer components;

        ExpandablePanel expandablePanelDevice;

        RadioButton radioButtonNoFavoritesOnly;

        RadioButton radioButtonNo;

        RadioButton radioButtonFavoritesOnly;

        RadioButton radioButtonFullWriteAccess;

        Label labelHint3;

        Label labelHint2;

        PictureBox pictureBox1;

        Label labelHint1;

        PanelBoxControl panelFavoritesOnly;

        Label label2;

        PanelBoxControl panelFullWriteAccess;

        Label label3;

        Label label1;

        PanelBoxControl panelNoFavoritesOnly;

        Label label5;

        PanelBoxControl panelNo;

        Label label4;

        PanelBoxControl panelFavoritesOnlyDescription;

        PanelBoxControl panelBoxControl2;

        Label label7;

        PanelBoxControl panelBoxControl1;

        Label label6;

        Label label10;

        Label label9;

        Label label8;

        PictureBox pictureBox2;

        PictureBox pictureBox5;

        PictureBox pictureBox4;

        PictureBox pictureBox3;

        /// <summary>
        /// Monitors I203D:0 and passes each result to the handler that updates pin1.
        /// </summary>
        ParameterValueComponent parameterValueComponent_203D_000;

        /// <summary>
        /// Monitors I203E:0 and passes each result to the handler that updates pin2.
        /// </summary>
        ParameterValueComponent parameterValueComponent_203E_000;

        #endregion

        #region Constructor

        /// <summary>
        /// Services are only fetched when SystemManager is initialized. Otherwise the service
        /// properties stay null, and the null checks below cover that.
        /// </summary>
        public WriteAccessProtectionControl()
        {
            // Builds the child controls first, because the image assignment below uses
            // pictureBox1.
            this.InitializeComponent();

            if (SystemManager.IsInitialized)
            {
                this.ParameterManager = SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
                this.Communication = SystemManager.GetService<ICommunication>();
                this.ConnectionManager = SystemManager.GetService<IConnectionManager>();
                this.WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            }

            // Replaces the image that InitializeComponent gave pictureBox1 with the icon from
            // Icons_32x32.
            pictureBox1.Image = Icons_32x32.ic_login_logout_32x32;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Used for the offline write path (GetIndexParameter, CreateParameterValue, Write). When
        /// it is null, CalculateActuallyProtectionState derives nothing.
        /// </summary>
        Services.Parameter.IIndexParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Used on a live connection to create UI1 item definitions and write the PINs directly.
        /// </summary>
        ICommunication Communication { get; set; }

        /// <summary>
        /// Asked for the device's connection in Initialize and again on each mode switch. A null
        /// connection sends a switch down the parameter-manager path instead of the direct write.
        /// </summary>
        IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Source of the lock state and of the change event subscribed in OnShow.
        /// </summary>
        IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Locks the control in view-only mode when the application is in view-only mode, or when
        /// the device has no connection.
        /// </summary>
        public override void Initialize(IDevice device, Gui.ParameterDialogs.IParameterDialogDescription description, Gui.ParameterDialogs.IParameterDialogContainer container)
        {
            // The base call comes first. The connection check below reads Device.
            base.Initialize(device, description, container);

            // A missing IApplicationLogic service is treated as not being in view-only mode.
            IApplicationLogic applicationLogic = SystemManager.GetService<IApplicationLogic>();
            if (applicationLogic != null && applicationLogic.IsViewOnlyModeActive)
            {
                this.isViewOnlyMode = true;
            }

            // With no connection, all four modes are disabled and the hint text tells the user
            // that changes are only possible online.
            if (ConnectionManager.GetConnection(Device) == null)
            {
                radioButtonFavoritesOnly.Enabled = false;
                radioButtonFullWriteAccess.Enabled = false;
                radioButtonNo.Enabled = false;
                radioButtonNoFavoritesOnly.Enabled = false;
                // The resource text is appended to the hint set by the designer, not put in its
                // place.
                labelHint3.Text = string.Format("{0} {1}", labelHint3.Text, Resource.CanOnlyChangeOnline);

                // Besides blocking the label clicks, this makes OnShow apply ViewOnly, so the
                // buttons stay disabled even if the manager reports Off.
                this.isViewOnlyMode = true;
            }
        }

        /// <summary>
        /// Shows the current PIN state first, then applies the lock state and subscribes so later
        /// lock changes update the buttons.
        /// </summary>
        public override void OnShow()
        {
            // Runs the base class's show logic before this control's own state is applied.
            base.OnShow();

            // The PIN-derived mode is checked before the enabled state is applied. Setting Checked
            // works whether or not a button is enabled.
            CalculateActuallyProtectionState();

            if (this.WriteAccessProtectionManager != null)
            {
                // Each OnShow adds one handler, and OnHide removes it again.
                this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged += this.WriteAccessProtectionManager_WriteAccessProtectionStateChanged;

                // The subscription only reacts to changes raised later, so the current lock state
                // is read and applied once here.
                WriteProtectionState writeAccessProtectionState = this.WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);
                this.SetWriteAccessProtectionState(writeAccessProtectionState);
            }
        }

        /// <summary>
        /// Unsubscribes so a hidden control does not react to lock changes from the manager.
        /// </summary>
        public override void OnHide()
        {
            // Runs the base class's hide logic before the lock-change handler is detached.
            base.OnHide();

            if (this.WriteAccessProtectionManager != null)
            {
                // Removing a handler that was never added leaves a .NET event unchanged, so this
                // is harmless even if OnShow did not subscribe.
                this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= this.WriteAccessProtectionManager_WriteAccessProtectionStateChanged;
            }
        }

        /// <summary>
        /// Derives the shown mode from the two monitored PINs: both 0 means full access, only PIN 1
        /// means favourites only, only PIN 2 means no access, and both nonzero means no access
        /// except favourites. For example, pin1 = 5 and pin2 = 0 checks radioButtonFavoritesOnly.
        /// </summary>
        void CalculateActuallyProtectionState()
        {
            // ParameterManager is null when SystemManager was not initialized at construction, so
            // nothing is derived then.
            if (ParameterManager == null)
            {
                // Returns before any button is touched, so the buttons keep whatever check state
                // the designer gave them.
                return;
            }

            // The four branches cover every zero and nonzero combination of the two PINs, so
            // exactly one button is the target. For example, pin1 = 0 and pin2 = 7 falls into the
            // third branch and checks radioButtonNo.
            if (pin1 == 0 && pin2 == 0)
            {
                // ignoreEvent is set only when the check really changes. If the button is already
                // checked, no CheckedChanged fires, and a leftover flag would swallow the user's
                // next selection.
                if (!radioButtonFullWriteAccess.Checked)
                {
                    this.ignoreEvent = true;
                    radioButtonFullWriteAccess.Checked = true;
                }
            }
            else if (pin1 != 0 && pin2 == 0)
            {
                if (!radioButtonFavoritesOnly.Checked)
                {
                    this.ignoreEvent = true;
                    radioButtonFavoritesOnly.Checked = true;
                }
            }
            else if (pin1 == 0 && pin2 != 0)
            {
                if (!radioButtonNo.Checked)
                {
                    this.ignoreEvent = true;
                    radioButtonNo.Checked = true;
                }
            }
            else if (pin1 != 0 && pin2 != 0)
            {
                if (!radioButtonNoFavoritesOnly.Checked)
                {
                    this.ignoreEvent = true;
                    radioButtonNoFavoritesOnly.Checked = true;
                }
            }
        }

        /// <summary>
        /// Handles both halves of a radio switch: the newly checked button writes the PINs for its
        /// mode, and the unchecked one is remembered so a cancelled PIN dialog can restore it.
        /// </summary>
        void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // All four buttons route their CheckedChanged here, and a single click raises it for
            // both the newly checked button and the one that loses its check.
            RadioButton radioButton = sender as RadioButton;

            if (radioButton != null)
            {
                if (radioButton.Checked)
                {
                    // Set before a programmatic check so that showing the device's state or
                    // restoring after a cancel does not open a PIN dialog or write anything. It is
                    // cleared here, on the checked side only.
                    if (this.ignoreEvent)
                    {
                        this.ignoreEvent = false;
                        return;
                    }

                    // The Tag strings set in InitializeComponent pick the mode: "0" full access,
                    // "1" favourites only, "2" no access, "3" no access except favourites.
                    // Changing a Tag changes which PINs that button writes.
                    int changeMode = Convert.ToInt16(radioButton.Tag, CultureInfo.InvariantCulture);

                    // Each case ends either by recording the new mode in lastSelection after a
                    // successful device write, or by restoring a previous button. In the offline
                    // path it ends after ParameterManager.Write, without updating lastSelection.
                    switch (changeMode)
                    {
                        // Full write access means both PINs are 0.
                        case 0:
                        {
                            // With a connection, both PINs go straight to the device and the case
                            // ends. Without one, they go into the parameter set through
                            // ParameterManager further down.
                            var connection = this.ConnectionManager.GetConnection(this.Device);
                            // Full write access needs no PIN entry, so no dialog is shown and the
                            // new values are written at once.
                            if (connection != null)
                            {
                                // Subindex 0 of 0x203D holds PIN 1 and subindex 0 of 0x203E holds
                                // PIN 2, both written as UI1. PIN 1 is always written before PIN
                                // 2.
                                IResult<IConnection, IItemDefinition> pin1ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203D, 0, ItemDataType.UI1);
                                IResult<IItemDefinition, bool> pin1Result = Communication.Write(connection.Channel, pin1ItemDefinitionResult.ResultObject, 0);
                                IResult<IConnection, IItemDefinition> pin2ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203E, 0, ItemDataType.UI1);
                                IResult<IItemDefinition, bool> pin2Result = Communication.Write(connection.Channel, pin2ItemDefinitionResult.ResultObject, 0);

                                // If either write fails, the radio buttons are set back from
                                // lastSelection and lastSelection stays unchanged.
                                if (pin1Result.HasError || pin2Result.HasError)
                                {
                                    this.ignoreEvent = true;
                                    // lastSelection starts at 0, so a failed write before any
                                    // successful one checks full write access, even if the device
                                    // had been showing another mode.
                                    switch (lastSelection)
                                    {
                                        case 0:
                                            radioButtonFullWriteAccess.Checked = true;
                                            break;

                                        case 1:
                                            radioButtonFavoritesOnly.Checked = true;
                                            break;

                                        case 2:
                                            radioButtonNo.Checked = true;
                                            break;

                                        case 3:
                                            radioButtonNoFavoritesOnly.Checked = true;
                                            break;
                                    }

                                    // Cleared here as well, because when lastSelection names the
                                    // button that is already checked, setting Checked raises no
                                    // event and nothing else would clear the flag.
                                    this.ignoreEvent = false;
                                    return;
                                }

                                // lastSelection is only updated after both device writes succeed.
                                lastSelection = 0;
                                // Leaves the case so the parameter-manager path below runs only
                                // without a connection.
                                break;
                            }

                            // Offline path: the values go into the parameter set rather than to
                            // the device, and lastSelection keeps its old value.
                            var parameterList = new List<IParameterValue>();

                            var pin1Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203D, 0);
                            // The 0 is converted to the parameter's own value type with the
                            // invariant culture, so CreateParameterValue gets the type it expects.
                            // For a byte parameter, 0 becomes (byte)0.
                            var pin1Value = Convert.ChangeType(0, pin1Parameter.ValueDataType, CultureInfo.InvariantCulture);
                            var pin1ParameterValue = ParameterManager.CreateParameterValue(pin1Parameter, null, pin1Value);
                            parameterList.Add(pin1ParameterValue);

                            var pin2Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203E, 0);
                            var pin2Value = Convert.ChangeType(0, pin2Parameter.ValueDataType, CultureInfo.InvariantCulture);
                            var pin2ParameterValue = ParameterManager.CreateParameterValue(pin2Parameter, null, pin2Value);
                            parameterList.Add(pin2ParameterValue);

                            // Both values go in one Write call, so the pair is handed over
                            // together.
                            ParameterManager.Write(parameterList);

                            break;
                        }
                        // Favourites only means PIN 1 is set and PIN 2 is 0. The dialog asks only
                        // for PIN 1.
                        case 1:
                        {
                            // A new form is created for each choice. Initialize with Pin1 makes it
                            // ask for the first PIN only.
                            var pin1Form = new PinDefinitionForm();
                            pin1Form.Initialize(PinDefinitionForm.PinSelection.Pin1);

                            // Nothing is written unless the dialog returns OK.
                            if (pin1Form.ShowDialog(this) == DialogResult.OK)
                            {
                                var connection = this.ConnectionManager.GetConnection(this.Device);
                                if (connection != null)
                                {
                                    IResult<IConnection, IItemDefinition> pin1ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203D, 0, ItemDataType.UI1);
                                    // The entered PIN goes to the device as given. PIN 2 is
                                    // cleared to 0 in the same switch, so only PIN 1 ends up
                                    // nonzero.
                                    IResult<IItemDefinition, bool> pin1Result = Communication.Write(connection.Channel, pin1ItemDefinitionResult.ResultObject, pin1Form.Pin);
                                    IResult<IConnection, IItemDefinition> pin2ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203E, 0, ItemDataType.UI1);
                                    IResult<IItemDefinition, bool> pin2Result = Communication.Write(connection.Channel, pin2ItemDefinitionResult.ResultObject, 0);

                                    // Same restore from lastSelection as in case 0.
                                    if (pin1Result.HasError || pin2Result.HasError)
                                    {
                                        this.ignoreEvent = true;
                                        switch (lastSelection)
                                        {
                                            case 0:
                                                radioButtonFullWriteAccess.Checked = true;
                                                break;

                                            case 1:
                                                radioButtonFavoritesOnly.Checked = true;
                                                break;

                                            case 2:
                                                radioButtonNo.Checked = true;
                                                break;

                                            case 3:
                                                radioButtonNoFavoritesOnly.Checked = true;
                                                break;
                                        }

                                        this.ignoreEvent = false;
                                        return;
                                    }

                                    // Recorded only after both device writes succeed.
                                    lastSelection = 1;
                                    break;
                                }

                                var parameterList = new List<IParameterValue>();

                                var pin1Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203D, 0);
                                // The entered PIN is converted to the parameter's value type with
                                // the invariant culture, just as the 0 is.
                                var pin1Value = Convert.ChangeType(pin1Form.Pin, pin1Parameter.ValueDataType, CultureInfo.InvariantCulture);
                                var pin1ParameterValue = ParameterManager.CreateParameterValue(pin1Parameter, null, pin1Value);
                                parameterList.Add(pin1ParameterValue);

                                var pin2Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203E, 0);
                                var pin2Value = Convert.ChangeType(0, pin2Parameter.ValueDataType, CultureInfo.InvariantCulture);
                                var pin2ParameterValue = ParameterManager.CreateParameterValue(pin2Parameter, null, pin2Value);
                                parameterList.Add(pin2ParameterValue);

                                ParameterManager.Write(parameterList);
                            }
                            else
                            {
                                // On cancel, the button that was checked before goes back on. The
                                // flag stops that check from opening another dialog.
                                this.ignoreEvent = true;
                                // Re-checking the previous button takes the check away from the
                                // one just chosen. The re-checked button's own event finds
                                // ignoreEvent set and clears it, so no second dialog opens.
                                this.lastCheckedRadiobutton.Checked = true;
                                break;
                            }

                            break;
                        }
                        // No access means PIN 1 is 0 and PIN 2 is set. The dialog asks only for
                        // PIN 2.
                        case 2:
                        {
                            // Initialize with Pin2 makes the form ask for the second PIN only.
                            var pin2Form = new PinDefinitionForm();
                            pin2Form.Initialize(PinDefinitionForm.PinSelection.Pin2);

                            // Nothing is written unless the dialog returns OK.
                            if (pin2Form.ShowDialog(this) == DialogResult.OK)
                            {
                                var connection = this.ConnectionManager.GetConnection(this.Device);
                                if (connection != null)
                                {
                                    IResult<IConnection, IItemDefinition> pin1ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203D, 0, ItemDataType.UI1);
                                    IResult<IItemDefinition, bool> pin1Result = Communication.Write(connection.Channel, pin1ItemDefinitionResult.ResultObject, 0);
                                    IResult<IConnection, IItemDefinition> pin2ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203E, 0, ItemDataType.UI1);
                                    // PIN 1 is written as 0 first, then the entered PIN 2, so only
                                    // PIN 2 ends up nonzero.
                                    IResult<IItemDefinition, bool> pin2Result = Communication.Write(connection.Channel, pin2ItemDefinitionResult.ResultObject, pin2Form.Pin);

                                    if (pin1Result.HasError || pin2Result.HasError)
                                    {
                                        this.ignoreEvent = true;
                                        switch (lastSelection)
                                        {
                                            case 0:
                                                radioButtonFullWriteAccess.Checked = true;
                                                break;

                                            case 1:
                                                radioButtonFavoritesOnly.Checked = true;
                                                break;

                                            case 2:
                                                radioButtonNo.Checked = true;
                                                break;

                                            case 3:
                                                radioButtonNoFavoritesOnly.Checked = true;
                                                break;
                                        }

                                        this.ignoreEvent = false;
                                        return;
                                    }

                                    // Recorded only after both device writes succeed.
                                    lastSelection = 2;
                                    break;
                                }

                                var parameterList = new List<IParameterValue>();

                                var pin1Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203D, 0);
                                var pin1Value = Convert.ChangeType(0, pin1Parameter.ValueDataType, CultureInfo.InvariantCulture);
                                var pin1ParameterValue = ParameterManager.CreateParameterValue(pin1Parameter, null, pin1Value);
                                parameterList.Add(pin1ParameterValue);

                                var pin2Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203E, 0);
                                // The entered PIN 2 is converted to the parameter's own value type
                                // before CreateParameterValue is called.
                                var pin2Value = Convert.ChangeType(pin2Form.Pin, pin2Parameter.ValueDataType, CultureInfo.InvariantCulture);
                                var pin2ParameterValue = ParameterManager.CreateParameterValue(pin2Parameter, null, pin2Value);
                                parameterList.Add(pin2ParameterValue);

                                ParameterManager.Write(parameterList);
                            }
                            else
                            {
                                // Same cancel handling as in case 1: the previous button is
                                // re-checked, with the flag raised so it opens no dialog.
                                this.ignoreEvent = true;
                                this.lastCheckedRadiobutton.Checked = true;
                                break;
                            }

                            break;
                        }
                        // No access except favourites needs both PINs, so one form asks for PIN 1
                        // and PIN 2 together.
                        case 3:
                        {
                            // This form takes no Initialize call and provides both Pin1 and Pin2.
                            var pinForm = new Pin1And2DefinitionForm();

                            // Nothing is written unless the dialog returns OK.
                            if (pinForm.ShowDialog(this) == DialogResult.OK)
                            {
                                var connection = this.ConnectionManager.GetConnection(this.Device);
                                if (connection != null)
                                {
                                    IResult<IConnection, IItemDefinition> pin1ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203D, 0, ItemDataType.UI1);
                                    // PIN 1 is written first, then PIN 2, both taken from the same
                                    // form.
                                    IResult<IItemDefinition, bool> pin1Result = Communication.Write(connection.Channel, pin1ItemDefinitionResult.ResultObject, pinForm.Pin1);
                                    IResult<IConnection, IItemDefinition> pin2ItemDefinitionResult = Communication.CreateItemDefinitionByIndex(connection, 0x203E, 0, ItemDataType.UI1);
                                    // If either write reports an error, the restore below runs.
                                    // The device may still have accepted the other write.
                                    IResult<IItemDefinition, bool> pin2Result = Communication.Write(connection.Channel, pin2ItemDefinitionResult.ResultObject, pinForm.Pin2);

                                    if (pin1Result.HasError || pin2Result.HasError)
                                    {
                                        this.ignoreEvent = true;
                                        switch (lastSelection)
                                        {
                                            case 0:
                                                radioButtonFullWriteAccess.Checked = true;
                                                break;

                                            case 1:
                                                radioButtonFavoritesOnly.Checked = true;
                                                break;

                                            case 2:
                                                radioButtonNo.Checked = true;
                                                break;

                                            case 3:
                                                radioButtonNoFavoritesOnly.Checked = true;
                                                break;
                                        }

                                        this.ignoreEvent = false;
                                        return;
                                    }

                                    // Recorded only after both device writes succeed.
                                    lastSelection = 3;
                                    break;
                                }

                                var parameterList = new List<IParameterValue>();

                                var pin1Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203D, 0);
                                var pin1Value = Convert.ChangeType(pinForm.Pin1, pin1Parameter.ValueDataType, CultureInfo.InvariantCulture);
                                var pin1ParameterValue = ParameterManager.CreateParameterValue(pin1Parameter, null, pin1Value);
                                parameterList.Add(pin1ParameterValue);

                                var pin2Parameter = ParameterManager.GetIndexParameter(this.Device, 0x203E, 0);
                                // Both entered PINs are converted to their parameters' value types
                                // before being listed.
                                var pin2Value = Convert.ChangeType(pinForm.Pin2, pin2Parameter.ValueDataType, CultureInfo.InvariantCulture);
                                var pin2ParameterValue = ParameterManager.CreateParameterValue(pin2Parameter, null, pin2Value);
                                parameterList.Add(pin2ParameterValue);

                                ParameterManager.Write(parameterList);
                            }
                            else
                            {
                                // Same cancel handling as in cases 1 and 2.
                                this.ignoreEvent = true;
                                this.lastCheckedRadiobutton.Checked = true;
                                break;
                            }

                            break;
                        }
                    }
                }
                else
                {
                    // While a programmatic check is in progress, the button being unchecked is not
                    // recorded, so lastCheckedRadiobutton keeps the user's last real choice.
                    if (this.ignoreEvent)
                    {
                        return;
                    }

                    // Recorded only for user-driven switches, so the cancel branches can rely on
                    // it naming the button that was checked before the click.
                    this.lastCheckedRadiobutton = radioButton;
                }
            }
        }

        /// <summary>
        /// The device is taken from the event args, not from the Device property.
        /// </summary>
        void WriteAccessProtectionManager_WriteAccessProtectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Runs for each change the manager raises while this control is subscribed, that is,
            // between OnShow and OnHide.
            WriteProtectionState writeAccessProtectionState = this.WriteAccessProtectionManager.GetWriteAccessProtectionState(e.Device);
            this.SetWriteAccessProtectionState(writeAccessProtectionState);
        }

        /// <summary>
        /// View-only mode overrides whatever state the manager reports, so the buttons stay
        /// disabled in that mode.
        /// </summary>
        void SetWriteAccessProtectionState(WriteProtectionState writeAccessProtectionState)
        {
            if (this.isViewOnlyMode)
            {
                // Example: the manager reports Off, but isViewOnlyMode is true, so ViewOnly is
                // applied and the buttons are disabled.
                writeAccessProtectionState = WriteProtectionState.ViewOnly;
            }

            // A state other than these three leaves the buttons' Enabled values unchanged.
            switch (writeAccessProtectionState)
            {
                case WriteProtectionState.Off:
                    this.SetWriteAccessProtection(false);
                    break;

                case WriteProtectionState.On:
                    this.SetWriteAccessProtection(true);
                    break;

                // ViewOnly disables the buttons just as On does.
                case WriteProtectionState.ViewOnly:
                    this.SetWriteAccessProtection(true);
                    break;
            }
        }

        /// <summary>
        /// Only the four radio buttons are enabled or disabled here. Each label click checks the
        /// button's Enabled state itself.
        /// </summary>
        void SetWriteAccessProtection(bool protect)
        {
            // When Initialize has disabled the buttons for a missing connection, isViewOnlyMode is
            // also true, so a later Off cannot re-enable them.
            radioButtonFavoritesOnly.Enabled = !protect;
            radioButtonFullWriteAccess.Enabled = !protect;
            radioButtonNo.Enabled = !protect;
            radioButtonNoFavoritesOnly.Enabled = !protect;
        }

        /// <summary>
        /// Clicking the description label checks the matching button, but not in view-only mode or
        /// while that button is disabled. This keeps a label from getting around the lock.
        /// </summary>
        void label3_Click(object sender, EventArgs e)
        {
            if (this.isViewOnlyMode)
            {
                return;
            }

            // Setting Checked here raises the same CheckedChanged as a direct click, including the
            // PIN dialog and the write.
            if (radioButtonFullWriteAccess.Enabled)
            {
                radioButtonFullWriteAccess.Checked = true;
            }
        }

        /// <summary>
        /// Same guard as label3_Click, for the favourites-only mode.
        /// </summary>
        void label2_Click(object sender, EventArgs e)
        {
            if (this.isViewOnlyMode)
            {
                return;
            }

            if (radioButtonFavoritesOnly.Enabled)
            {
                radioButtonFavoritesOnly.Checked = true;
            }
        }

        /// <summary>
        /// Same guard as label3_Click, for the no-access mode.
        /// </summary>
        void label4_Click(object sender, EventArgs e)
        {
            if (this.isViewOnlyMode)
            {
                return;
            }

            if (radioButtonNo.Enabled)
            {
                radioButtonNo.Checked = true;
            }
        }

        /// <summary>
        /// Same guard as label3_Click, for the no-access-except-favourites mode.
        /// </summary>
        void label5_Click(object sender, EventArgs e)
        {
            if (this.isViewOnlyMode)
            {
                return;
            }

            if (radioButtonNoFavoritesOnly.Enabled)
            {
                radioButtonNoFavoritesOnly.Checked = true;
            }
        }

        /// <summary>
        /// Called when the monitor reports PIN 1 (I203D:0). Empty or failed results are ignored, so
        /// the last good pin1 stays in use.
        /// </summary>
        void parameterValueComponent_203D_000_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Any missing link, from the args to the value itself, ends the handler before pin1 is
            // changed.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // A result with an error is also dropped, and pin1 keeps its previous value.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // The value is read as a byte before being stored. Only whether it is zero
            // matters to CalculateActuallyProtectionState.
            this.pin1 = Convert.ToByte(e.ParameterResult.ParameterValue.Value);

            // Recomputed after each single report, so after a new pin1 the shown mode may rest on
            // the old pin2 until that PIN is reported too.
            this.CalculateActuallyProtectionState();
        }

        /// <summary>
        /// Same as the PIN 1 handler, for PIN 2 (I203E:0).
        /// </summary>
        void parameterValueComponent_203E_000_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Drops null args or a missing value, leaving pin2 unchanged.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // A result with an error is also dropped.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Convert.ToByte throws OverflowException for a value above 255, for example 300,
            // before pin2 is changed.
            this.pin2 = Convert.ToByte(e.ParameterResult.ParameterValue.Value);

            // Recomputed after each single report, as in the PIN 1 handler.
            this.CalculateActuallyProtectionState();
        }

        /// <summary>
        /// The handler is also removed here, in case the control is disposed without OnHide being
        /// called. This keeps the manager from holding a reference to a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent always creates components, so when disposing is true this block
            // runs.
            if (disposing && (components != null))
            {
                if (this.WriteAccessProtectionManager != null)
                {
                    this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= this.WriteAccessProtectionManager_WriteAccessProtectionStateChanged;
                }

                // Disposes the container that the two ParameterValueComponents were built with.
                components.Dispose();
            }

            // The base class disposal runs in both cases, whether disposing is true or false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in designer style: texts and positions come from the resource file
        /// through ApplyResources, each radio button gets a Tag string "0" to "3" that
        /// radioButton_CheckedChanged reads as its mode, the four description labels route clicks
        /// to their guarded handlers, and the two ParameterValueComponents are bound to I203D:0 and
        /// I203E:0 on parameterMonitorComponent with their result handlers. The control's minimum
        /// size is 637 by 391, and the panel's expanded height is 385.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WriteAccessProtectionControl));
            this.expandablePanelDevice = new ExpandablePanel();
            this.panelBoxControl2 = new PanelBoxControl();
            this.pictureBox5 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.label10 = new Label();
            this.label7 = new Label();
            this.panelBoxControl1 = new PanelBoxControl();
            this.pictureBox3 = new PictureBox();
            this.label9 = new Label();
            this.label6 = new Label();
            this.panelFavoritesOnlyDescription = new PanelBoxControl();
            this.pictureBox2 = new PictureBox();
            this.label8 = new Label();
            this.label1 = new Label();
            this.panelNoFavoritesOnly = new PanelBoxControl();
            this.label5 = new Label();
            this.panelNo = new PanelBoxControl();
            this.label4 = new Label();
            this.panelFavoritesOnly = new PanelBoxControl();
            this.label2 = new Label();
            this.panelFullWriteAccess = new PanelBoxControl();
            this.label3 = new Label();
            this.radioButtonNoFavoritesOnly = new RadioButton();
            this.radioButtonNo = new RadioButton();
            this.radioButtonFavoritesOnly = new RadioButton();
            this.radioButtonFullWriteAccess = new RadioButton();
            this.labelHint3 = new Label();
            this.labelHint2 = new Label();
            this.pictureBox1 = new PictureBox();
            this.labelHint1 = new Label();
            this.parameterValueComponent_203D_000 = new ParameterValueComponent(this.components);
            this.parameterValueComponent_203E_000 = new ParameterValueComponent(this.components);
            this.expandablePanelDevice.SuspendLayout();
            this.panelBoxControl2.SuspendLayout();
            ((ISupportInitialize)this.pictureBox5).BeginInit();
            ((ISupportInitialize)this.pictureBox4).BeginInit();
            this.panelBoxControl1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            this.panelFavoritesOnlyDescription.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.panelNoFavoritesOnly.SuspendLayout();
            this.panelNo.SuspendLayout();
            this.panelFavoritesOnly.SuspendLayout();
            this.panelFullWriteAccess.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // expandablePanelDevice
            // 
            this.expandablePanelDevice.Controls.Add(this.panelBoxControl2);
            this.expandablePanelDevice.Controls.Add(this.panelBoxControl1);
            this.expandablePanelDevice.Controls.Add(this.panelFavoritesOnlyDescription);
            this.expandablePanelDevice.Controls.Add(this.panelNoFavoritesOnly);
            this.expandablePanelDevice.Controls.Add(this.panelNo);
            this.expandablePanelDevice.Controls.Add(this.panelFavoritesOnly);
            this.expandablePanelDevice.Controls.Add(this.panelFullWriteAccess);
            this.expandablePanelDevice.Controls.Add(this.radioButtonNoFavoritesOnly);
            this.expandablePanelDevice.Controls.Add(this.radioButtonNo);
            this.expandablePanelDevice.Controls.Add(this.radioButtonFavoritesOnly);
            this.expandablePanelDevice.Controls.Add(this.radioButtonFullWriteAccess);
            this.expandablePanelDevice.Controls.Add(this.labelHint3);
            this.expandablePanelDevice.Controls.Add(this.labelHint2);
            this.expandablePanelDevice.Controls.Add(this.pictureBox1);
            this.expandablePanelDevice.Controls.Add(this.labelHint1);
            resources.ApplyResources(this.expandablePanelDevice, "expandablePanelDevice");
            this.expandablePanelDevice.ExpandedHeight = 385;
            this.expandablePanelDevice.Name = "expandablePanelDevice";
            // 
            // panelBoxControl2
            // 
            this.panelBoxControl2.Controls.Add(this.pictureBox5);
            this.panelBoxControl2.Controls.Add(this.pictureBox4);
            this.panelBoxControl2.Controls.Add(this.label10);
            this.panelBoxControl2.Controls.Add(this.label7);
            resources.ApplyResources(this.panelBoxControl2, "panelBoxControl2");
            this.panelBoxControl2.Name = "panelBoxControl2";
            this.panelBoxControl2.UseDefaultBackColor = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = Resource.right_16x16;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = Resource.right_16x16;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // panelBoxControl1
            // 
            this.panelBoxControl1.Controls.Add(this.pictureBox3);
            this.panelBoxControl1.Controls.Add(this.label9);
            this.panelBoxControl1.Controls.Add(this.label6);
            resources.ApplyResources(this.panelBoxControl1, "panelBoxControl1");
            this.panelBoxControl1.Name = "panelBoxControl1";
            this.panelBoxControl1.UseDefaultBackColor = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = Resource.right_16x16;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panelFavoritesOnlyDescription
            // 
            this.panelFavoritesOnlyDescription.Controls.Add(this.pictureBox2);
            this.panelFavoritesOnlyDescription.Controls.Add(this.label8);
            this.panelFavoritesOnlyDescription.Controls.Add(this.label1);
            resources.ApplyResources(this.panelFavoritesOnlyDescription, "panelFavoritesOnlyDescription");
            this.panelFavoritesOnlyDescription.Name = "panelFavoritesOnlyDescription";
            this.panelFavoritesOnlyDescription.UseDefaultBackColor = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.right_16x16;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelNoFavoritesOnly
            // 
            this.panelNoFavoritesOnly.Controls.Add(this.label5);
            resources.ApplyResources(this.panelNoFavoritesOnly, "panelNoFavoritesOnly");
            this.panelNoFavoritesOnly.Name = "panelNoFavoritesOnly";
            this.panelNoFavoritesOnly.UseDefaultBackColor = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.Click += this.label5_Click;
            // 
            // panelNo
            // 
            this.panelNo.Controls.Add(this.label4);
            resources.ApplyResources(this.panelNo, "panelNo");
            this.panelNo.Name = "panelNo";
            this.panelNo.UseDefaultBackColor = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.Click += this.label4_Click;
            // 
            // panelFavoritesOnly
            // 
            this.panelFavoritesOnly.Controls.Add(this.label2);
            resources.ApplyResources(this.panelFavoritesOnly, "panelFavoritesOnly");
            this.panelFavoritesOnly.Name = "panelFavoritesOnly";
            this.panelFavoritesOnly.UseDefaultBackColor = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Click += this.label2_Click;
            // 
            // panelFullWriteAccess
            // 
            this.panelFullWriteAccess.Controls.Add(this.label3);
            resources.ApplyResources(this.panelFullWriteAccess, "panelFullWriteAccess");
            this.panelFullWriteAccess.Name = "panelFullWriteAccess";
            this.panelFullWriteAccess.UseDefaultBackColor = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Click += this.label3_Click;
            // 
            // radioButtonNoFavoritesOnly
            // 
            resources.ApplyResources(this.radioButtonNoFavoritesOnly, "radioButtonNoFavoritesOnly");
            this.radioButtonNoFavoritesOnly.Name = "radioButtonNoFavoritesOnly";
            this.radioButtonNoFavoritesOnly.TabStop = true;
            this.radioButtonNoFavoritesOnly.Tag = "3";
            this.radioButtonNoFavoritesOnly.UseVisualStyleBackColor = true;
            this.radioButtonNoFavoritesOnly.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // radioButtonNo
            // 
            resources.ApplyResources(this.radioButtonNo, "radioButtonNo");
            this.radioButtonNo.Name = "radioButtonNo";
            this.radioButtonNo.TabStop = true;
            this.radioButtonNo.Tag = "2";
            this.radioButtonNo.UseVisualStyleBackColor = true;
            this.radioButtonNo.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // radioButtonFavoritesOnly
            // 
            resources.ApplyResources(this.radioButtonFavoritesOnly, "radioButtonFavoritesOnly");
            this.radioButtonFavoritesOnly.Name = "radioButtonFavoritesOnly";
            this.radioButtonFavoritesOnly.TabStop = true;
            this.radioButtonFavoritesOnly.Tag = "1";
            this.radioButtonFavoritesOnly.UseVisualStyleBackColor = true;
            this.radioButtonFavoritesOnly.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // radioButtonFullWriteAccess
            // 
            resources.ApplyResources(this.radioButtonFullWriteAccess, "radioButtonFullWriteAccess");
            this.radioButtonFullWriteAccess.Name = "radioButtonFullWriteAccess";
            this.radioButtonFullWriteAccess.TabStop = true;
            this.radioButtonFullWriteAccess.Tag = "0";
            this.radioButtonFullWriteAccess.UseVisualStyleBackColor = true;
            this.radioButtonFullWriteAccess.CheckedChanged += this.radioButton_CheckedChanged;
            // 
            // labelHint3
            // 
            resources.ApplyResources(this.labelHint3, "labelHint3");
            this.labelHint3.Name = "labelHint3";
            // 
            // labelHint2
            // 
            resources.ApplyResources(this.labelHint2, "labelHint2");
            this.labelHint2.Name = "labelHint2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resource.Login_logout_32x32;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelHint1
            // 
            resources.ApplyResources(this.labelHint1, "labelHint1");
            this.labelHint1.Name = "labelHint1";
            // 
            // parameterValueComponent_203D_000
            // 
            this.parameterValueComponent_203D_000.ParameterId = "I203D:0";
            this.parameterValueComponent_203D_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_203D_000.ParameterResultNotified += this.parameterValueComponent_203D_000_ParameterResultNotified;
            // 
            // parameterValueComponent_203E_000
            // 
            this.parameterValueComponent_203E_000.ParameterId = "I203E:0";
            this.parameterValueComponent_203E_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_203E_000.ParameterResultNotified += this.parameterValueComponent_203E_000_ParameterResultNotified;
            // 
            // WriteAccessProtectionControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.expandablePanelDevice);
            this.MinimumSize = new Size(637, 391);
            this.Name = "WriteAccessProtectionControl";
            this.expandablePanelDevice.ResumeLayout(false);
            this.expandablePanelDevice.PerformLayout();
            this.panelBoxControl2.ResumeLayout(false);
            this.panelBoxControl2.PerformLayout();
            ((ISupportInitialize)this.pictureBox5).EndInit();
            ((ISupportInitialize)this.pictureBox4).EndInit();
            this.panelBoxControl1.ResumeLayout(false);
            this.panelBoxControl1.PerformLayout();
            ((ISupportInitialize)this.pictureBox3).EndInit();
            this.panelFavoritesOnlyDescription.ResumeLayout(false);
            this.panelFavoritesOnlyDescription.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.panelNoFavoritesOnly.ResumeLayout(false);
            this.panelNo.ResumeLayout(false);
            this.panelFavoritesOnly.ResumeLayout(false);
            this.panelFullWriteAccess.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

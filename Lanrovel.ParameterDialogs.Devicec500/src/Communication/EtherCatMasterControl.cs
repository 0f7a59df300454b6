/*
 * Drives a parameter dialog page that shows the state of device parameter 0x5850:1 on three LEDs
 * and offers a button that writes the value 1 to it. Initialize resolves the services, takes the
 * button and LED label texts from the device's value names, and hides any whose lookup returns
 * "???". OnShow and OnHide attach and detach the connection-state handler. That handler and
 * execution-level changes both lead to RefreshControls, which enables the button only when the
 * device is connected and the action manager is idle. Status values arrive through the
 * designer-wired ParameterResultNotified event, and a button click writes through
 * WriteParameterValue.
 */
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Action;
using Lanrovel.Services.Parameter;
using System;
using System.Drawing;

namespace Lanrovel.ParameterDialogs.Devicec500.Communication
{
    public partial class EtherCatMasterControl : ParameterDialogBase
    {
        /// <summary>
        /// Assigned in Initialize and null before it, which is why the click handler checks it.
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached state that RefreshControls reads; it is re-read in Initialize, in OnShow and on
        /// every connection-state change.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Backing field for the lazily resolved ActionManager property.
        /// </summary>
        private IActionManager actionManager;

        public EtherCatMasterControl()
        {
            InitializeComponent();
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            connectionManager = SystemManager.GetService<IConnectionManager>();
            // connectionManager must be assigned on the line above, or this call would fail.
            connectionState = connectionManager.GetConnectionState(device);
            ActionManager.ExecutionLevelChanged += ActionManager_ExecutionLevelChanged;
            this.deviceVisualizationControl.Initialize(device);
            pictureBoxRj45.Image = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Resources.RJ45_R_125x125;
            IParameter parameterCommunicationStatus0x5850Sub1;
            // Can return null; in that case the LEDs keep no tooltip, but the label lookups below
            // still run.
            parameterCommunicationStatus0x5850Sub1 = indexParameterManager.GetParameter( device, new IndexId(0x5850, 1));
            if( parameterCommunicationStatus0x5850Sub1 != null)
            {
                // Produces text such as "(<FullName>) = 10", matching the value that lights this
                // LED.
                ledControlInProgress.SetToolTipText(string.Format("({0}) = {1}", parameterCommunicationStatus0x5850Sub1.FullName, 10/* In progress*/));
                ledControlCanceled.SetToolTipText(string.Format("({0}) = {1}", parameterCommunicationStatus0x5850Sub1.FullName, 11/* Canceled*/));
                ledControlError.SetToolTipText(string.Format("({0}) = {1}", parameterCommunicationStatus0x5850Sub1.FullName, 12/* Error*/));
            }

            // The button shows the device's name for value 1; a result of "???" means no name was
            // found, so the button is hidden.
            buttonRestart.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 1/*Restart*/);
            if( buttonRestart.Text == "???")
            {
                buttonRestart.Visible = false;
            }
            labelInProgress.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 10/* In progress*/);
            // Each status hides its LED and label together, so no LED stands without its text.
            if( labelInProgress.Text == "???")
            {
                ledControlInProgress.Visible = false;
                labelInProgress.Visible = false;
            }
            labelCanceled.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 11/* Canceled*/);
            if( labelCanceled.Text == "???")
            {
                ledControlCanceled.Visible = false;
                labelCanceled.Visible = false;
            }
            labelError.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 12/* Error*/);
            if( labelError.Text == "???")
            {
                ledControlError.Visible = false;
                labelError.Visible = false;
            }
        }
        private IActionManager ActionManager
        {
            get
            {
                // The first call resolves the service and stores it, and later calls reuse the
                // stored instance.
                return actionManager ?? (actionManager = SystemManager.GetService<IActionManager>());
            }
        }
        private void ActionManager_ExecutionLevelChanged(object sender, ActionManagerEventArgs e)
        {
            this.RefreshControls();
        }

        public override void OnShow()
        {
            base.OnShow();
            deviceVisualizationControl.OnShow();
            // The state is re-read here because the handler is detached while hidden, so changes
            // made in that time are missed.
            connectionState = connectionManager.GetConnectionState(this.Device);
            this.RefreshControls();
            // Subscribed after the refresh. OnHide removes it, so each show adds exactly one
            // subscription.
            this.connectionManager.ConnectionStateChanged += connectionManager_ConnectionStateChanged;
        }

        public override void OnHide()
        {
            base.OnHide();
            deviceVisualizationControl.OnHide();
            this.connectionManager.ConnectionStateChanged -= connectionManager_ConnectionStateChanged;
        }

        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            connectionState = connectionManager.GetConnectionState(this.Device);
            this.RefreshControls();
        }

        private void parameterValueComponent0x5850Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // If any link in the result chain is null, all LEDs are switched off, but their
            // background colours are left as they were.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                ledControlInProgress.LedState = false;
                ledControlCanceled.LedState = false;
                ledControlError.LedState = false;
                return;
            }
            // On an error all LEDs go off on a red background, which stays until a later valid
            // result resets it.
            if (e.ParameterResult.HasError)
            {
                ledControlInProgress.LedState = false;
                ledControlInProgress.BackColor = Color.Red;
                ledControlCanceled.LedState = false;
                ledControlCanceled.BackColor = Color.Red;
                ledControlError.LedState = false;
                ledControlError.BackColor = Color.Red;
                return;
            }
            // Stays -1 when the value is not verified, so the switch falls to the default case and
            // clears every LED.
            int deviceValue = -1;
            if(e.ParameterResult.ParameterValue.IsVerified)
            {
                deviceValue = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }
            ledControlInProgress.BackColor = System.Drawing.SystemColors.Control;
            ledControlCanceled.BackColor = System.Drawing.SystemColors.Control;
            ledControlError.BackColor = System.Drawing.SystemColors.Control;
            // For example, a verified value of 11 lights only the Canceled LED, and the other two
            // go off.
            switch (deviceValue)
            {
                case 10: // In progress
                    ledControlInProgress.LedState = true;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = false;
                    break;
                case 11: // Canceled
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = true;
                    ledControlError.LedState = false;
                    break;
                case 12: // Error
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = true;
                    break;
                default: // e.g. -1=deviceValue not available
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = false;
                    break;
            }
        }

        /// <summary>
        /// Refresh all controls depending on Connection state and executionLevel
        /// </summary>
        private void RefreshControls()
        {
            // Example: a connected device whose action manager is executing still gets a disabled
            // button.
            if ((connectionState == ConnectionState.Connected) &&
                ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Idle))
            {
                this.buttonRestart.Enabled = true;
            }
            else
            {
                this.buttonRestart.Enabled = false;
            }
        }

        private void buttonRestart_Click(object sender, EventArgs e)
        {
            // Guards clicks that happen before Initialize has run.
            if (this.indexParameterManager == null) { return; }

            IIndexParameter parameter0x5850Sub1;
            parameter0x5850Sub1 = indexParameterManager.GetIndexParameter(this.Device, 0x5850, 0x01);
            // The returned result is not inspected here, so a failed write shows no message from
            // this handler.
            this.WriteParameterValue(parameter0x5850Sub1, "1"/*Restart*/);
        }

        private IResult<IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            // Every failure path returns a Result with a null value and a message instead of
            // throwing.
            if (parameter == null)
            {
                return new Result<IParameterValue>(null, "Parameter not found.");
            }

            // The invariant culture makes "1" parse the same way whatever the UI culture is.
            IParseResult parseResult = indexParameterManager.Parse(parameter, valueString, CultureInfo.InvariantCulture);
            if (!parseResult.Successful)
            {
                return new Result<IParameterValue>(null, parseResult.Message);
            }

            IParameterResult result = indexParameterManager.Write(parseResult.Value);
            if (result.HasError)
            {
                return new Result<IParameterValue>(null, result.Error);
            }
            // On success the written value is returned, along with any error text the write result
            // carries.
            return new Result<IParameterValue>(result.ParameterValue, result.Error);
        }
    }
}

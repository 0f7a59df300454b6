/*
 * Drives a device dialog page around the parameter at index 0x2450 sub 0: writes to it are
 * commands, and the values read back from it are shown as status lights. Initialize resolves
 * services, subscribes to execution-level changes, and labels or hides each button and light from
 * the device's value names. OnShow and OnHide hold the connection-state subscription only while
 * the page is visible. RefreshControls enables the three command buttons only when the device is
 * online and the application is at the Connected execution level. Value notifications from
 * 0x2450:0 drive the LEDs, and those from 0x2451:4 lock or unlock editing of 0x2451 subs 1 to 3.
 */
using System;
using System.Globalization;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.EngineeringPort
{
    using System.Drawing;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Action;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Parameter;

    public partial class EngineeringPortControl : ParameterDialogBase
    {
        /// <summary>
        /// Set in Initialize; the click handlers return without writing while it is still null.
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached connection state, re-read in Initialize, OnShow and on each
        /// ConnectionStateChanged; RefreshControls reads only this cached copy.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Backing field for the lazily resolved ActionManager property; do not read it directly.
        /// </summary>
        private IActionManager actionManager;

		public EngineeringPortControl()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The base call must come first, since later steps read the device and the container it
        /// stores. Controls are not refreshed here; the first RefreshControls call happens in
        /// OnShow.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Access services required in this dialog
            this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            
            this.devicei900VisualizationControl.Initialize(device);

            // access the services required
            this.connectionManager = SystemManager.GetService<IConnectionManager>();

            // Connect the events and status our run-time controls accordingly

            // Get the connection state of the device
            this.connectionState = this.connectionManager.GetConnectionState(device);

            // Connect the ExecutionLevelChanged event handler.
            this.ActionManager.ExecutionLevelChanged += this.ActionManager_ExecutionLevelChanged;
            // Unhooks the execution-level handler when the control is disposed, so the shared
            // action manager stops holding and calling this control.
            this.Disposed += (s, a) => this.ActionManager.ExecutionLevelChanged -= this.ActionManager_ExecutionLevelChanged;

            // The LED tooltips are only set when the device knows 0x2450:0. Each tooltip names the
            // parameter and the value that lights that LED, for example "(name) = 10" for the
            // in-progress LED.
            IParameter parameter = this.indexParameterManager.GetParameter(device, new IndexId(0x2450, 0));
            if (parameter != null)
            {
                this.ledControlInProgress.SetToolTipText(string.Format("({0}) = {1}", parameter.FullName, 10));
                this.ledControlCanceled.SetToolTipText(string.Format("({0}) = {1}", parameter.FullName, 11));
                this.ledControlError.SetToolTipText(string.Format("({0}) = {1}", parameter.FullName, 12));
            }

            // Each button shows the device's name for the value it writes (1, 2 or 5). If the
            // lookup returns "???", the device has no such value, so the button is hidden rather
            // than offering a command it cannot name.
            this.buttonRestartCurrentValues.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x2450, 0), 1);
            if(this.buttonRestartCurrentValues.Text == "???")
            {
                this.buttonRestartCurrentValues.Visible = false;
            }

            this.buttonRestartDefaultValues.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x2450, 0), 2);
            if(this.buttonRestartDefaultValues.Text == "???")
            {
                this.buttonRestartDefaultValues.Visible = false;
            }

            this.buttonAbort.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x2450, 0), 5);
            if(this.buttonAbort.Text == "???")
            {
                 this.buttonAbort.Visible = false;
            }

            // The same lookup for status values 10, 11 and 12 labels the three LEDs; an unknown
            // value hides both the label and its LED.
            this.label2.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x2450, 0), 10);
            if(this.label2.Text == "???")
            {
                this.ledControlInProgress.Visible = false;
                this.label2.Visible = false;
            }

            this.label4.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x2450, 0), 11);
            if(this.label4.Text == "???")
            {
                this.ledControlCanceled.Visible = false;
                this.label4.Visible = false;
            }

            this.label5.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(0x2450, 0), 12);
            if(this.label5.Text == "???")
            {
                this.ledControlError.Visible = false;
                this.label5.Visible = false;
            }
        }

        /// <summary>
        /// The execution level of the application has changed, so update the controls in this dialog.
        /// </summary>
        /// <param name="sender">A reference to the ActionManager.</param>
        /// <param name="e">A Action EventArgs event data.</param>
        private void ActionManager_ExecutionLevelChanged(object sender, ActionManagerEventArgs e)
        {
            this.RefreshControls();
        }
        
        /// <summary>
        /// The connection state is re-read before refreshing because changes while hidden were not
        /// delivered. The subscription is added last, so the handler never runs before this fresh
        /// state is in place.
        /// </summary>
        public override void OnShow()
        {
            this.devicei900VisualizationControl.OnShow();
            
            base.OnShow();
            
            // Get the connection state of the device
            this.connectionState = this.connectionManager.GetConnectionState(base.Device);

            // Refresh our app state based on the above.
            this.RefreshControls();

            // Register for connection status events
            this.connectionManager.ConnectionStateChanged += this.connectionManager_ConnectionStateChanged;
        }

        /// <summary>
        /// Drops the connection subscription taken in OnShow, so a hidden page is not refreshed.
        /// </summary>
        public override void OnHide()
        {
            this.devicei900VisualizationControl.OnHide();
            
            base.OnHide();
            
            // We are hidden, so unregister for connection status events
            this.connectionManager.ConnectionStateChanged -= this.connectionManager_ConnectionStateChanged;
        }

        /// <summary>
        /// The state of the device connection has changed.
        /// </summary>
        /// <param name="sender">A reference to the connection manager.</param>
        /// <param name="e">A device event data.</param>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Get the new connection state
            this.connectionState = this.connectionManager.GetConnectionState(base.Device);

            // Refresh the application state with the new state
            this.RefreshControls();
        }

        /// <summary>
        /// Resolves the service on first use and caches it. This lets Initialize, Dispose and
        /// RefreshControls all share one instance without fetching it again.
        /// </summary>
        private IActionManager ActionManager
        {
            get
            {
                return this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>());
            }
        }

        /// <summary>
        /// The buttons are enabled only when both conditions hold. For example, Online with any
        /// execution level other than Connected falls through to the disabled branch, as does any
        /// state other than Online.
        /// </summary>
        private void RefreshControls()
        {
			if(connectionState == ConnectionState.Online) {
				if(ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Connected))
				{
                    // we are online and the device is connected, so set controls accordingly
                    this.buttonRestartCurrentValues.Enabled = true;
                    this.buttonRestartDefaultValues.Enabled = true;
                    this.buttonAbort.Enabled = true;
                    
                    return;
                }
			}
			
            // We are offline or in an execution level whereby we don't want to allow access
            this.buttonRestartCurrentValues.Enabled = false;
            this.buttonRestartDefaultValues.Enabled = false;
            this.buttonAbort.Enabled = false;
        }

        /// <summary>
        /// Editing is re-enabled first, so any result that is empty or has an error leaves subs 1
        /// to 3 editable.
        /// </summary>
        private void parameterValueComponent0x2451Sub4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            this.parameterControl0x2451Sub1.AllowEdit = true;
            this.parameterControl0x2451Sub2.AllowEdit = true;
            this.parameterControl0x2451Sub3.AllowEdit = true;

            if (e == null
                || e.ParameterResult == null
                || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // Only a verified device value of exactly 1 makes subs 1 to 3 read-only. A value of 0
            // or 2, or an unverified 1, keeps them editable.
            if (e.ParameterResult.ParameterValue.IsVerified
                && Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue) == 1)
            {
                this.parameterControl0x2451Sub1.AllowEdit = false;
                this.parameterControl0x2451Sub2.AllowEdit = false;
                this.parameterControl0x2451Sub3.AllowEdit = false;
            }
        }

        /// <summary>
        /// Maps each notification of 0x2450:0 onto the three LEDs so that at most one is lit.
        /// </summary>
        private void parameterValueComponent0x2450Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // With no usable value all LEDs go dark; their BackColor is left as it was, so a red
            // background from an earlier error stays until a valid read arrives.
            if(e == null
                || e.ParameterResult == null
                || e.ParameterResult.ParameterValue == null
                || e.ParameterResult.ParameterValue.Value == null)
            {
                this.ledControlInProgress.LedState = false;
                this.ledControlCanceled.LedState = false;
                this.ledControlError.LedState = false;
                return;
            }
            
            // A read error turns all LEDs off and paints each one red.
            if(e.ParameterResult.HasError)
            {
                   this.ledControlInProgress.LedState = false;
                   this.ledControlInProgress.BackColor = Color.Red;

                   this.ledControlCanceled.LedState = false;
                   this.ledControlCanceled.BackColor = Color.Red;
                   
                   this.ledControlError.LedState = false;
                   this.ledControlError.BackColor = Color.Red;
                   return;
            }
            
            // -1 stands for an unverified value; it matches no case and falls to default, so an
            // unconfirmed read lights nothing.
            int value = -1;
            if(e.ParameterResult.ParameterValue.IsVerified)
            {
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }
            
            // A good read clears any red background left by an earlier error.
            this.ledControlInProgress.BackColor = SystemColors.Control;
            this.ledControlCanceled.BackColor = SystemColors.Control;
            this.ledControlError.BackColor = SystemColors.Control;

            // Values 10, 11 and 12 each light exactly one LED; any other value, including -1,
            // lights none.
            switch(value)
            {
                case 10:
                    // "In-Progress"
                    this.ledControlInProgress.LedState = true;
                    this.ledControlCanceled.LedState = false;
                    this.ledControlError.LedState = false;
                    break;
                
                 case 11:
                    // "Canceled"
                    this.ledControlInProgress.LedState = false;
                    this.ledControlCanceled.LedState = true;
                    this.ledControlError.LedState = false;
                    break;
                 
                case 12:
                    // "Error"
                    this.ledControlInProgress.LedState = false;
                    this.ledControlCanceled.LedState = false;
                    this.ledControlError.LedState = true;
                    break;
                
                default:
                    // "in-operation", not shown
                    this.ledControlInProgress.LedState = false;
                    this.ledControlCanceled.LedState = false;
                    this.ledControlError.LedState = false;
                    break;
            }
        }
        
        /// <summary>
        /// Writes 1 to 0x2450:0; the other two buttons differ only in the value written (2 and 5).
        /// </summary>
        private void buttonRestartCurrentValues_Click(object sender, EventArgs e)
        {
            if(this.indexParameterManager == null)
            {
                return;
            }
            
            // A null parameter is passed on as is; WriteParameterValue turns it into an error
            // result, which the user then sees.
            IIndexParameter parameter = this.indexParameterManager.GetIndexParameter(this.Device, 0x2450, 0);
            this.ShowWriteError(this.WriteParameterValue(parameter, "1"));
        }

        private void buttonRestartDefaultValues_Click(object sender, EventArgs e)
        {
            if(this.indexParameterManager == null)
            {
                return;
            }
            
            IIndexParameter parameter = this.indexParameterManager.GetIndexParameter(this.Device, 0x2450, 0);
            this.ShowWriteError(this.WriteParameterValue(parameter, "2"));
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            if(this.indexParameterManager == null)
            {
                return;
            }
            
            IIndexParameter parameter = this.indexParameterManager.GetIndexParameter(this.Device, 0x2450, 0);
            this.ShowWriteError(this.WriteParameterValue(parameter, "5"));
        }
        
        /// <summary>
        /// Tells the user of a failed write, with its message.
        /// </summary>
        private void ShowWriteError(IResult<IParameterValue> result)
        {
            // Only failures are reported; a successful write gives no feedback here, and the LEDs
            // update through the value notifications instead.
            if (result.HasError)
            {
                MessageBox.Show(this, Resource.ErrorWhileWritingParameter + "\n" + result.ErrorObject, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs in three steps (lookup check, parse, write) and stops at the first failure,
        /// returning a result with a null value and that step's message. No exceptions are thrown
        /// for these cases, so callers only need to check HasError.
        /// </summary>
        private IResult<IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            if (parameter == null)
            {
                return new Result<IParameterValue>(null, "Parameter not found.");
            }
            
            // Invariant culture makes the fixed command strings parse the same way under any UI
            // locale.
            IParseResult parseResult = this.indexParameterManager.Parse(parameter, valueString, CultureInfo.InvariantCulture);
            if (!parseResult.Successful)
            {
                return new Result<IParameterValue>(null, parseResult.Message);
            }
            
            IParameterResult result = this.indexParameterManager.Write(parseResult.Value);
            if (result.HasError)
            {
                return new Result<IParameterValue>(null, result.Error);
            }
            
            // On success the written value is returned together with whatever Error text the write
            // result carries.
            return new Result<IParameterValue>(result.ParameterValue, result.Error);
        }
    }
}

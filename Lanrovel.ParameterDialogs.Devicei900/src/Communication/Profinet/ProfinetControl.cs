/*
 * Runs a Windows Forms parameter dialog for a device's Profinet communication. It shows monitored
 * parameter controls, three command buttons and three state LEDs, with all button and label texts
 * taken from the value names of one index parameter. Initialize must run before OnShow, because it
 * resolves the services that OnShow and the click handlers use. Connection-state and
 * execution-level events are attached in OnShow and detached in OnHide; both lead to
 * RefreshControls, which sets whether the buttons are enabled. A click writes a command value
 * through WriteParameterValue and reports failures with ShowWriteError. A separate parameter
 * notification lights at most one LED.
 */
using System;
using System.ComponentModel;

using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Communication;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Model.Parameter;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Services.Action;
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.ParameterDialogs.Devicei900.Common;


namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Profinet
{
    /// <summary>
    /// Description of Profinet
    /// </summary>
    public class ProfinetControl : ParameterDialogBase
    {
        #region Private Fields
        /// <summary>
        /// Set only in Initialize and used by the click handlers and WriteParameterValue for
        /// lookup, parsing and writing.
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        /// <summary>
        /// Set in Initialize and used without a null check in OnShow, OnHide and the connection
        /// handler, so Initialize has to come first.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached state that RefreshControls and the disabled-button balloon read. It starts
        /// Offline until Initialize reads the real state, and changes only when the state is read
        /// again.
        /// </summary>
        private ConnectionState connectionState = ConnectionState.Offline;
        /// <summary>
        /// Backing field for the ActionManager property. It stays null until that property is first
        /// read.
        /// </summary>
        private IActionManager actionManager;
        /// <summary>
        /// True while the disabled-button balloon is on screen, so the mouse-move handler does not
        /// call Show again on every move.
        /// </summary>
        private bool isShown = false;
        #endregion

        #region Designer Fields
        /// <summary>
        /// Owns the components built with it in InitializeComponent (the two tooltips and the
        /// parameter value component), so Dispose releases them through this container.
        /// </summary>
        private IContainer components;
        private Label label1;
        private ParameterControl parameterControl0x2381Sub4;
        private ParameterControl parameterControl0x2382Sub4;
        private ParameterControl parameterControl0x2381Sub1;
        private ParameterControl parameterControl0x2382Sub1;
        private ParameterControl parameterControl0x2382Sub2;
        private ParameterControl parameterControl0x2381Sub2;
        private ParameterControl parameterControl0x2382Sub3;
        private ParameterControl parameterControl0x2381Sub3;
        private ParameterControl parameterControl0x2382Sub5;
        /// <summary>
        /// Their texts come from the target list in Initialize, and their Enabled state comes only
        /// from RefreshControls.
        /// </summary>
        private Button buttonRestartCurrentValues;
        private Button buttonRestartDefaultValues;
        private Button buttonStopCommunication;
        private Label label3;
        private PictureBox pictureBoxRJ45;
        private PictureBox pictureBoxPROFIenergyLogo;
        private PictureBox pictureBoxProfinet;
        private Label label2;
        /// <summary>
        /// Lit only by the parameter value notification handler, never by a ParameterId of their
        /// own, which InitializeComponent sets to null.
        /// </summary>
        private LedControl ledControlInProgress;
        private Label label4;
        private LedControl ledControlCanceled;
        private Label label5;
        private LedControl ledControlError;
        /// <summary>
        /// Raises ParameterResultNotified with results for parameter "I2380:0", and that event
        /// drives the three LEDs.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_0x2380Sub0;
        private ParameterControl parameterControl0x2388Sub0;
        private ParameterControl parameterControl0x2389Sub1;
        private ParameterControl parameterControl0x2389Sub2;
        private Devicei900VisualizationControl devicei900VisualizationControl;
        private ToolTip toolTip1;
        private ParameterControl parameterControl0x2590Sub3;
        private Label label6;
        private Panel panelButtons;
        /// <summary>
        /// Set to ShowAlways in InitializeComponent. It is shown and hidden by hand from the
        /// panel's mouse-move handler rather than attached to a control.
        /// </summary>
        private ToolTip toolTipForDisabledButtons;
        #endregion

        #region IParameterDialog overrides
        /// <summary>
        /// Builds only the controls. Services and device data are wired in Initialize, which the
        /// container calls once afterwards.
        /// </summary>
        public ProfinetControl()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }


        /// <summary>
        /// Must be implemented for each implementation, called once after creation.
        /// </summary>
        /// <param name="device">Logical device owning this parameter dialog</param>
        /// <param name="description">TreeNode entry for this parameter dialog</param>
        /// <param name="container">Container for the parameter dialog</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Services are fetched from the global SystemManager rather than passed in.
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

            // Uses the same device as this dialog. Its OnShow and OnHide are forwarded from this
            // dialog's own OnShow and OnHide.
            this.devicei900VisualizationControl.Initialize(device);

            connectionManager = SystemManager.GetService<IConnectionManager>();
            // This first value holds until OnShow reads the state again.
            connectionState = connectionManager.GetConnectionState(device);

            //
            // set ToolTipText for LedControls
            //
            IParameter parameterCommunicationState = indexParameterManager.GetParameter(device, new IndexId(Defines.INDEX_9088, 0));
            // The LED tooltips are set only if the parameter exists; each reads "(FullName) =
            // value".
            if (parameterCommunicationState != null)
            {
                // The three LEDs share one parameter name and differ only in the state value shown
                // after "=".
                this.ledControlInProgress.SetToolTipText(string.Format("({0}) = {1}", parameterCommunicationState.FullName, Defines.VALUE_9088_10));
                this.ledControlCanceled.SetToolTipText(string.Format("({0}) = {1}", parameterCommunicationState.FullName, Defines.VALUE_9088_11));
                this.ledControlError.SetToolTipText(string.Format("({0}) = {1}", parameterCommunicationState.FullName, Defines.VALUE_9088_12));
            }
            //
            // If an Inspection Frame is supported by the device,
            // make it visible.
            //
            label6.Visible= device.ExistsParameter(new IndexId(9616, 3));

            //
            // Get the text from the index parameter for the "Restart with current values" button
            // by refering to command value "1" of the target list
            //
            this.buttonRestartCurrentValues.Text = device.GetParameterValueName(new IndexId(Defines.INDEX_9088, 0), 1);
            // "???" is treated as the marker for a value with no name in the target list. The
            // button is then hidden, and the disabled-button balloon also skips it because it is
            // invisible.
            if (this.buttonRestartCurrentValues.Text == "???")
            {
                this.buttonRestartCurrentValues.Visible = false;
            }

            //
            // Get the text from the index parameter for the "Restart with default values" button
            // by refering to command value "2" of the target list
            //
            this.buttonRestartDefaultValues.Text = device.GetParameterValueName(new IndexId(Defines.INDEX_9088, 0), 2);
            // Command value 2 follows the same "???" rule as value 1 above.
            if (this.buttonRestartDefaultValues.Text == "???")
            {
                this.buttonRestartDefaultValues.Visible = false;
            }

            //
            // Get the text from the index parameter for the "Stop communication" button
            // by refering to command value "5" of the target list
            //
            this.buttonStopCommunication.Text = device.GetParameterValueName(new IndexId(Defines.INDEX_9088, 0), 5);
            // Command value 5 follows the same rule.
            if (this.buttonStopCommunication.Text == "???")
            {
                this.buttonStopCommunication.Visible = false;
            }

            //
            // Get the texts from the index parameter for the StateIndication LEDs
            // by refering to StateIndication values 10-12 of the target list 
            //
            this.label2.Text = device.GetParameterValueName(new IndexId(Defines.INDEX_9088, 0), Defines.VALUE_9088_10);
            // The label and its LED are hidden together so no unlabeled LED remains.
            if (this.label2.Text == "???")
            {
                this.ledControlInProgress.Visible = false;
                this.label2.Visible = false;
            }

            // The state values come from the same target list as the command values, so one index
            // parameter supplies all six texts.
            this.label4.Text = device.GetParameterValueName(new IndexId(Defines.INDEX_9088, 0), Defines.VALUE_9088_11);
            if (this.label4.Text == "???")
            {
                this.ledControlCanceled.Visible = false;
                this.label4.Visible = false;
            }

            this.label5.Text = device.GetParameterValueName(new IndexId(Defines.INDEX_9088, 0), Defines.VALUE_9088_12);
            if (this.label5.Text == "???")
            {
                this.ledControlError.Visible = false;
                this.label5.Visible = false;
            }
        }

        /// <summary>
        /// Uses the cached connectionState without reading it again. Only the execution-level half
        /// of RefreshControls' rule can change here.
        /// </summary>
        private void ActionManager_ExecutionLevelChanged(object sender, ActionManagerEventArgs e)
        {
            this.RefreshControls();
        }

        /// <summary>
        /// Inform the ParameterDialog that it has been attached to the visual logical tree
        /// </summary>
        public override void OnShow()
        {
            // The base call runs first, then the visualization control is shown.
            base.OnShow();
            this.devicei900VisualizationControl.OnShow();

            // The state is read again here because the handlers are detached while hidden, so
            // changes during that time would otherwise be missed.
            this.connectionState = this.connectionManager.GetConnectionState(Device);
            // RefreshControls runs before the handlers are attached, so the buttons are correct as
            // soon as the dialog appears, even if no event fires.
            this.RefreshControls();

            // The handlers are attached on show and removed on hide, so each OnShow must be paired
            // with one OnHide or the handlers run more than once.
            this.connectionManager.ConnectionStateChanged += new EventHandler<Lanrovel.Model.Device.DeviceEventArgs>(this.connectionManager_ConnectionStateChanged);
            // If no earlier call has read the ActionManager property, the service is resolved
            // here.
            this.ActionManager.ExecutionLevelChanged += this.ActionManager_ExecutionLevelChanged;
        }

        /// <summary>
        /// Inform the ParameterDialog that it has been removed from the visual logical tree
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            // The visualization control is hidden together with the dialog, mirroring OnShow.
            this.devicei900VisualizationControl.OnHide();

            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in OnShow.
            this.connectionManager.ConnectionStateChanged -= new EventHandler<Lanrovel.Model.Device.DeviceEventArgs>(this.connectionManager_ConnectionStateChanged);
            this.ActionManager.ExecutionLevelChanged -= this.ActionManager_ExecutionLevelChanged;
        }
        #endregion

        /// <summary>
        /// Raised by the connection manager for state changes; the new state is stored and the
        /// buttons are re-evaluated.
        /// </summary>
        void connectionManager_ConnectionStateChanged(object sender, Lanrovel.Model.Device.DeviceEventArgs e)
        {
            // The event arguments are not checked; the state is always re-read for this dialog's
            // own Device.
            this.connectionState = this.connectionManager.GetConnectionState(Device);
            this.RefreshControls();
        }

        /// <summary>
        /// Gets a IActionManager instance.
        /// </summary>
        private IActionManager ActionManager
        {
            // The service lookup runs only while the field is null.
            get
            {
                // Resolved on first use and cached for later calls.
                return this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>());
            }
        }

        /// <summary>
        /// Updates the buttons enabled state.
        /// </summary>
        private void RefreshControls()
        {
            // The command buttons are enabled only when online and the execution level is Atomic;
            // any other level or any offline state disables all three.
            if (this.connectionState == ConnectionState.Online)
            {
                // Equals on the enum compares values. Atomic is the only level that enables the
                // buttons; every other level disables them.
                if (this.ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.Atomic))
                {
                    this.buttonRestartCurrentValues.Enabled = true;
                    this.buttonRestartDefaultValues.Enabled = true;
                    this.buttonStopCommunication.Enabled = true;
                }
                else
                {
                    this.buttonRestartCurrentValues.Enabled = false;
                    this.buttonRestartDefaultValues.Enabled = false;
                    this.buttonStopCommunication.Enabled = false;
                }
            }
            else
            {
                this.buttonRestartCurrentValues.Enabled = false;
                this.buttonRestartDefaultValues.Enabled = false;
                this.buttonStopCommunication.Enabled = false;
            }
        }

        /// <summary>
        /// Wired in InitializeComponent to the "I2380:0" value component, so it runs for each
        /// result reported for that parameter.
        /// </summary>
        private void parameterValueComponent_0x2380Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // All three LEDs are cleared first so that every early return below leaves them dark
            // rather than showing a stale state.
            this.ledControlInProgress.LedState = false;
            this.ledControlCanceled.LedState = false;
            this.ledControlError.LedState = false;

            // Checked outermost first, so no step in the chain is dereferenced while null.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            // A result with an error also leaves all LEDs off.
            if (e.ParameterResult.HasError)
            {
                return;
            }

            // -1 is the fallback when the device value is not verified; it then goes to the
            // default case unless a Defines value matches it.
            int value = -1;

            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // Convert.ToInt32 turns whatever numeric type the device value has into an int, so
                // it can be compared with the int constants in the switch.
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }


            // At most one LED is lit at a time; any value other than the three state values turns
            // all of them off.
            switch (value)
            {
                case Defines.VALUE_9088_10:
                    {
                        this.ledControlInProgress.LedState = true;
                        this.ledControlCanceled.LedState = false;
                        this.ledControlError.LedState = false;
                        break;
                    }
                case Defines.VALUE_9088_11:
                    {
                        this.ledControlInProgress.LedState = false;
                        this.ledControlCanceled.LedState = true;
                        this.ledControlError.LedState = false;
                        break;
                    }
                case Defines.VALUE_9088_12:
                    {
                        this.ledControlInProgress.LedState = false;
                        this.ledControlCanceled.LedState = false;
                        this.ledControlError.LedState = true;
                        break;
                    }
                // Handles the -1 fallback as well as any device value that is not one of the three
                // state values.
                default:
                    {
                        this.ledControlInProgress.LedState = false;
                        this.ledControlCanceled.LedState = false;
                        this.ledControlError.LedState = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Tells the user of a failed write, with its message.
        /// </summary>
        private void ShowWriteError(Engineering.IResult<IParameterValue> result)
        {
            // A successful result shows nothing. On error, the box shows the resource message, a
            // line break, then the result's ErrorObject.
            if (result.HasError)
            {
                MessageBox.Show(this, Resource.ErrorWhileWritingParameter + "\n" + result.ErrorObject, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns a result with a null value and a message at the first failing step: a missing
        /// parameter, a parse failure or a write error.
        /// </summary>
        private Engineering.IResult<IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            // A null parameter is reported as a result, not thrown, so callers always get a value
            // to pass to ShowWriteError.
            if (parameter == null)
            {
                return new Result<IParameterValue>(null, "Parameter not found.");
            }

            // Parse the value string.
            //
            IParseResult parseResult = this.indexParameterManager.Parse(parameter, valueString, CultureInfo.InvariantCulture);
            // The value is parsed with the invariant culture, so the command strings "1", "2" and
            // "5" parse the same under any UI language.
            if (!parseResult.Successful)
            {
                return new Result<IParameterValue>(null, parseResult.Message);
            }

            // Write the device value.
            // This updates the device parameter value.
            //
            IParameterResult writeResult = this.indexParameterManager.Write(parseResult.Value);
            // A write error stops here with a null value, so the written value is returned only on
            // success.
            if (writeResult.HasError)
            {
                return new Result<IParameterValue>(null, writeResult.Error);
            }

            // On success the written parameter value is returned along with writeResult.Error.
            return new Result<IParameterValue>(writeResult.ParameterValue, writeResult.Error);
        }

        /// <summary>
        /// Writes command value 1 to the same index parameter whose value names label the buttons.
        /// </summary>
        private void buttonRestartCurrentValues_Click(object sender, EventArgs e)
        {
            // indexParameterManager is set only in Initialize; a click before that does nothing.
            if (this.indexParameterManager == null)
            {
                return;
            }

            // The parameter is looked up again on every click. If the lookup returns null,
            // WriteParameterValue turns that into the "Parameter not found." result.
            IIndexParameter parameterCommunicationState = this.indexParameterManager.GetIndexParameter(Device, Defines.INDEX_9088, 0);
            // The values written here must stay in step with the command values whose names become
            // the button texts in Initialize: 1, 2 and 5.
            ShowWriteError(WriteParameterValue(parameterCommunicationState, "1"));  // value for restart with current values
        }

        private void buttonRestartDefaultValues_Click(object sender, EventArgs e)
        {
            if (this.indexParameterManager == null)
            {
                return;
            }

            IIndexParameter parameterCommunicationState = this.indexParameterManager.GetIndexParameter(Device, Defines.INDEX_9088, 0);
            // Same path as above with command value 2.
            ShowWriteError(WriteParameterValue(parameterCommunicationState, "2"));  // value for restart with defaults
        }

        private void buttonStopCommunication_Click(object sender, EventArgs e)
        {
            if (this.indexParameterManager == null)
            {
                return;
            }

            IIndexParameter parameterCommunicationState = this.indexParameterManager.GetIndexParameter(Device, Defines.INDEX_9088, 0);
            // Same path with command value 5.
            ShowWriteError(WriteParameterValue(parameterCommunicationState, "5"));  // value for stop communication
        }

        /// <summary>
        /// Mousemove event handler that shows a tooltip balloon for a disabled button if desired
        /// </summary>
        /// <param name="sender">the sender <see cref="object"/></param>
        /// <param name="e">the <see cref="MouseEventArgs"/></param>
        private void HandleMouseMoveForDisabledButtonsToolTip(object sender, MouseEventArgs e)
        {
            // Only a Panel sender is handled, because the handler calls GetChildAtPoint on it and
            // gives the tooltip coordinates relative to it.
            Panel panel = sender as Panel;
            if (panel == null)
            {
                return;
            }

            // Disabled child controls get no mouse events in Windows Forms, so moves over a
            // disabled button reach the panel instead. That is why this handler hangs on
            // panelButtons and not on the buttons.
            Button button = panel.GetChildAtPoint(e.Location) as Button;
            if ((button != null) && (button.Visible == true))
            {
                // isShown keeps the balloon from being re-shown on every mouse move. It is cleared
                // only when the pointer is over no visible button, so moving straight from one
                // button to another keeps the first balloon.
                if (isShown != true)
                {
                    // While online the buttons can still be disabled by a non-Atomic execution
                    // level, but this message speaks only of the offline case, so no balloon is
                    // shown then.
                    if (this.connectionState == ConnectionState.Online)
                    {
                        return;
                    }

                    // All three buttons map to the same text. Another visible Button on the panel
                    // would get no message, and isShown would stay false.
                    string strMessage = null;

                    if (button == this.buttonRestartCurrentValues)
                    {
                        strMessage = Strings.OnlineNecessary;
                    }
                    else if (button == this.buttonRestartDefaultValues)
                    {
                        strMessage = Strings.OnlineNecessary;
                    }
                    else if (button == this.buttonStopCommunication)
                    {
                        strMessage = Strings.OnlineNecessary;
                    }

                    if (strMessage != null)
                    {
                        // The balloon is placed 18 pixels below the pointer so it does not sit
                        // under the cursor.
                        this.toolTipForDisabledButtons.Show(strMessage, panel, e.Location.X, e.Location.Y + 18);
                        isShown = true;
                        return;
                    }
                }
            }
            else
            {
                // This runs over empty panel space, a label, an LED or a hidden button. It clears
                // the balloon so it can appear again on the next visible button.
                this.toolTipForDisabledButtons.Hide(panel);
                isShown = false;
            }
        }

        /// <summary>
        /// Wired to panelButtons.MouseMove in InitializeComponent.
        /// </summary>
        private void panelButtons_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        /// <summary>
        /// Disposes resources used by the control.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // components owns both tooltips and the parameter value component, so they are
            // disposed here.
            if (disposing && components != null)
            {
                // The base Dispose still runs when disposing is false or no components were
                // created.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Designer-generated layout. Texts, positions and sizes come from the resource file
        /// through ApplyResources. Each ParameterControl is bound by a ParameterId string such as
        /// "I2381:4" to parameterMonitorComponent. The buttons, LEDs and their labels are placed
        /// inside panelButtons, which is what lets the panel's MouseMove handler see moves over
        /// disabled buttons. The designer also wires the click, notification and mouse-move
        /// handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfinetControl));
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl0x2381Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2381Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2381Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2381Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2382Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonRestartCurrentValues = new System.Windows.Forms.Button();
            this.buttonRestartDefaultValues = new System.Windows.Forms.Button();
            this.buttonStopCommunication = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxRJ45 = new System.Windows.Forms.PictureBox();
            this.pictureBoxPROFIenergyLogo = new System.Windows.Forms.PictureBox();
            this.pictureBoxProfinet = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ledControlInProgress = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label4 = new System.Windows.Forms.Label();
            this.ledControlCanceled = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ledControlError = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponent_0x2380Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x2388Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2389Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2389Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.parameterControl0x2590Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label6 = new System.Windows.Forms.Label();
            this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.toolTipForDisabledButtons = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPROFIenergyLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfinet)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl0x2381Sub4
            // 
            this.parameterControl0x2381Sub4.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2381Sub4, "parameterControl0x2381Sub4");
            this.parameterControl0x2381Sub4.Name = "parameterControl0x2381Sub4";
            this.parameterControl0x2381Sub4.ParameterId = "I2381:4";
            this.parameterControl0x2381Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub4
            // 
            this.parameterControl0x2382Sub4.AllowEdit = false;
            this.parameterControl0x2382Sub4.LanrovelLayout = 0;
            resources.ApplyResources(this.parameterControl0x2382Sub4, "parameterControl0x2382Sub4");
            this.parameterControl0x2382Sub4.Name = "parameterControl0x2382Sub4";
            this.parameterControl0x2382Sub4.ParameterId = "I2382:4";
            this.parameterControl0x2382Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2381Sub1
            // 
            this.parameterControl0x2381Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2381Sub1, "parameterControl0x2381Sub1");
            this.parameterControl0x2381Sub1.Name = "parameterControl0x2381Sub1";
            this.parameterControl0x2381Sub1.ParameterId = "I2381:1";
            this.parameterControl0x2381Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub1
            // 
            this.parameterControl0x2382Sub1.AllowEdit = false;
            this.parameterControl0x2382Sub1.LanrovelLayout = 0;
            resources.ApplyResources(this.parameterControl0x2382Sub1, "parameterControl0x2382Sub1");
            this.parameterControl0x2382Sub1.Name = "parameterControl0x2382Sub1";
            this.parameterControl0x2382Sub1.ParameterId = "I2382:1";
            this.parameterControl0x2382Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub2
            // 
            this.parameterControl0x2382Sub2.AllowEdit = false;
            this.parameterControl0x2382Sub2.LanrovelLayout = 0;
            resources.ApplyResources(this.parameterControl0x2382Sub2, "parameterControl0x2382Sub2");
            this.parameterControl0x2382Sub2.Name = "parameterControl0x2382Sub2";
            this.parameterControl0x2382Sub2.ParameterId = "I2382:2";
            this.parameterControl0x2382Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2381Sub2
            // 
            this.parameterControl0x2381Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2381Sub2, "parameterControl0x2381Sub2");
            this.parameterControl0x2381Sub2.Name = "parameterControl0x2381Sub2";
            this.parameterControl0x2381Sub2.ParameterId = "I2381:2";
            this.parameterControl0x2381Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub3
            // 
            this.parameterControl0x2382Sub3.AllowEdit = false;
            this.parameterControl0x2382Sub3.LanrovelLayout = 0;
            resources.ApplyResources(this.parameterControl0x2382Sub3, "parameterControl0x2382Sub3");
            this.parameterControl0x2382Sub3.Name = "parameterControl0x2382Sub3";
            this.parameterControl0x2382Sub3.ParameterId = "I2382:3";
            this.parameterControl0x2382Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2381Sub3
            // 
            this.parameterControl0x2381Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2381Sub3, "parameterControl0x2381Sub3");
            this.parameterControl0x2381Sub3.Name = "parameterControl0x2381Sub3";
            this.parameterControl0x2381Sub3.ParameterId = "I2381:3";
            this.parameterControl0x2381Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2382Sub5
            // 
            this.parameterControl0x2382Sub5.AllowEdit = false;
            this.parameterControl0x2382Sub5.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2382Sub5, "parameterControl0x2382Sub5");
            this.parameterControl0x2382Sub5.Name = "parameterControl0x2382Sub5";
            this.parameterControl0x2382Sub5.ParameterId = "I2382:5";
            this.parameterControl0x2382Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // buttonRestartCurrentValues
            // 
            resources.ApplyResources(this.buttonRestartCurrentValues, "buttonRestartCurrentValues");
            this.buttonRestartCurrentValues.Name = "buttonRestartCurrentValues";
            this.buttonRestartCurrentValues.UseVisualStyleBackColor = true;
            this.buttonRestartCurrentValues.Click += new System.EventHandler(this.buttonRestartCurrentValues_Click);
            // 
            // buttonRestartDefaultValues
            // 
            resources.ApplyResources(this.buttonRestartDefaultValues, "buttonRestartDefaultValues");
            this.buttonRestartDefaultValues.Name = "buttonRestartDefaultValues";
            this.buttonRestartDefaultValues.UseVisualStyleBackColor = true;
            this.buttonRestartDefaultValues.Click += new System.EventHandler(this.buttonRestartDefaultValues_Click);
            // 
            // buttonStopCommunication
            // 
            resources.ApplyResources(this.buttonStopCommunication, "buttonStopCommunication");
            this.buttonStopCommunication.Name = "buttonStopCommunication";
            this.buttonStopCommunication.UseVisualStyleBackColor = true;
            this.buttonStopCommunication.Click += new System.EventHandler(this.buttonStopCommunication_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBoxRJ45
            // 
            this.pictureBoxRJ45.Image = Resource.RJ45_125x125;
            resources.ApplyResources(this.pictureBoxRJ45, "pictureBoxRJ45");
            this.pictureBoxRJ45.Name = "pictureBoxRJ45";
            this.pictureBoxRJ45.TabStop = false;
            // 
            // pictureBoxPROFIenergyLogo
            // 
            this.pictureBoxPROFIenergyLogo.Image = Resource.PROFIenergyLogo_75x75;
            resources.ApplyResources(this.pictureBoxPROFIenergyLogo, "pictureBoxPROFIenergyLogo");
            this.pictureBoxPROFIenergyLogo.Name = "pictureBoxPROFIenergyLogo";
            this.pictureBoxPROFIenergyLogo.TabStop = false;
            // 
            // pictureBoxProfinet
            // 
            this.pictureBoxProfinet.Image = Resource.PROFINETLogo_150x75;
            resources.ApplyResources(this.pictureBoxProfinet, "pictureBoxProfinet");
            this.pictureBoxProfinet.Name = "pictureBoxProfinet";
            this.pictureBoxProfinet.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ledControlInProgress
            // 
            this.ledControlInProgress.BitExpression = null;
            resources.ApplyResources(this.ledControlInProgress, "ledControlInProgress");
            this.ledControlInProgress.Name = "ledControlInProgress";
            this.ledControlInProgress.ParameterId = null;
            this.ledControlInProgress.TextRequired = false;
            this.toolTip1.SetToolTip(this.ledControlInProgress, resources.GetString("ledControlInProgress.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ledControlCanceled
            // 
            this.ledControlCanceled.BitExpression = null;
            this.ledControlCanceled.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControlCanceled, "ledControlCanceled");
            this.ledControlCanceled.Name = "ledControlCanceled";
            this.ledControlCanceled.ParameterId = null;
            this.ledControlCanceled.TextRequired = false;
            this.toolTip1.SetToolTip(this.ledControlCanceled, resources.GetString("ledControlCanceled.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ledControlError
            // 
            this.ledControlError.BitExpression = null;
            this.ledControlError.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
            resources.ApplyResources(this.ledControlError, "ledControlError");
            this.ledControlError.Name = "ledControlError";
            this.ledControlError.ParameterId = null;
            this.ledControlError.TextRequired = false;
            this.toolTip1.SetToolTip(this.ledControlError, resources.GetString("ledControlError.ToolTip"));
            // 
            // parameterValueComponent_0x2380Sub0
            // 
            this.parameterValueComponent_0x2380Sub0.ParameterId = "I2380:0";
            this.parameterValueComponent_0x2380Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x2380Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x2380Sub0_ParameterResultNotified);
            // 
            // parameterControl0x2388Sub0
            // 
            this.parameterControl0x2388Sub0.AllowEdit = false;
            this.parameterControl0x2388Sub0.LanrovelLayout = 17;
            resources.ApplyResources(this.parameterControl0x2388Sub0, "parameterControl0x2388Sub0");
            this.parameterControl0x2388Sub0.Name = "parameterControl0x2388Sub0";
            this.parameterControl0x2388Sub0.ParameterId = "I2388:0";
            this.parameterControl0x2388Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2389Sub1
            // 
            this.parameterControl0x2389Sub1.AllowEdit = false;
            this.parameterControl0x2389Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2389Sub1, "parameterControl0x2389Sub1");
            this.parameterControl0x2389Sub1.Name = "parameterControl0x2389Sub1";
            this.parameterControl0x2389Sub1.ParameterId = "I2389:1";
            this.parameterControl0x2389Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2389Sub2
            // 
            this.parameterControl0x2389Sub2.AllowEdit = false;
            this.parameterControl0x2389Sub2.LanrovelLayout = 17;
            resources.ApplyResources(this.parameterControl0x2389Sub2, "parameterControl0x2389Sub2");
            this.parameterControl0x2389Sub2.Name = "parameterControl0x2389Sub2";
            this.parameterControl0x2389Sub2.ParameterId = "I2389:2";
            this.parameterControl0x2389Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2590Sub3
            // 
            this.parameterControl0x2590Sub3.AllowEdit = false;
            this.parameterControl0x2590Sub3.LanrovelLayout = 17;
            resources.ApplyResources(this.parameterControl0x2590Sub3, "parameterControl0x2590Sub3");
            this.parameterControl0x2590Sub3.Name = "parameterControl0x2590Sub3";
            this.parameterControl0x2590Sub3.ParameterId = "I2590:3";
            this.parameterControl0x2590Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // devicei900VisualizationControl
            // 
            resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonRestartCurrentValues);
            this.panelButtons.Controls.Add(this.buttonRestartDefaultValues);
            this.panelButtons.Controls.Add(this.buttonStopCommunication);
            this.panelButtons.Controls.Add(this.ledControlInProgress);
            this.panelButtons.Controls.Add(this.label2);
            this.panelButtons.Controls.Add(this.ledControlCanceled);
            this.panelButtons.Controls.Add(this.label4);
            this.panelButtons.Controls.Add(this.label5);
            this.panelButtons.Controls.Add(this.ledControlError);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelButtons_MouseMove);
            // 
            // toolTipForDisabledButtons
            // 
            this.toolTipForDisabledButtons.ShowAlways = true;
            // 
            // ProfinetControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.parameterControl0x2590Sub3);
            this.Controls.Add(this.devicei900VisualizationControl);
            this.Controls.Add(this.parameterControl0x2389Sub2);
            this.Controls.Add(this.parameterControl0x2389Sub1);
            this.Controls.Add(this.parameterControl0x2388Sub0);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBoxRJ45);
            this.Controls.Add(this.pictureBoxPROFIenergyLogo);
            this.Controls.Add(this.pictureBoxProfinet);
            this.Controls.Add(this.parameterControl0x2382Sub5);
            this.Controls.Add(this.parameterControl0x2382Sub3);
            this.Controls.Add(this.parameterControl0x2381Sub3);
            this.Controls.Add(this.parameterControl0x2382Sub2);
            this.Controls.Add(this.parameterControl0x2381Sub2);
            this.Controls.Add(this.parameterControl0x2382Sub1);
            this.Controls.Add(this.parameterControl0x2381Sub1);
            this.Controls.Add(this.parameterControl0x2382Sub4);
            this.Controls.Add(this.parameterControl0x2381Sub4);
            this.Controls.Add(this.label1);
            this.Name = "ProfinetControl";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2381Sub4, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2382Sub4, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2381Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2382Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2381Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2382Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2381Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2382Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2382Sub5, 0);
            this.Controls.SetChildIndex(this.pictureBoxProfinet, 0);
            this.Controls.SetChildIndex(this.pictureBoxPROFIenergyLogo, 0);
            this.Controls.SetChildIndex(this.pictureBoxRJ45, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2388Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2389Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2389Sub2, 0);
            this.Controls.SetChildIndex(this.devicei900VisualizationControl, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2590Sub3, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPROFIenergyLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfinet)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}

/*
 * Builds and drives a settings page for a device's EtherNet/IP communication, on top of
 * ParameterDialogBase. InitializeComponent creates the controls and binds the parameter controls
 * and one value watcher to entries by id string; Initialize then resolves the services, caches the
 * connection state and relabels or hides the buttons and lamps from the names of the command
 * entry's values. Button enabling depends on two inputs: the cached connection state, renewed by
 * OnShow and by the connection handler while shown, and the action manager's execution level,
 * whose handler stays attached until Dispose. Each button click writes a fixed text value through
 * WriteParameterValue and reports failures through ShowWriteError, while every notification from
 * the value watcher resets the three lamps and lights at most one. Initialize must run before
 * OnShow, because OnShow reads connectionManager, which only Initialize assigns.
 */
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Common;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Services.Action;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Strings = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Strings;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.EtherNetIP
{
    /// <summary>
    /// Settings page for the EtherNet/IP module. Parameter controls edit the I23A1, I23A2 and I23A9
    /// entries. The buttons write command values 1, 2 and 5 to 0x23A0, and the lamps show its
    /// states 10, 11 and 12.
    /// </summary>
    public class EtherNetIpControl : ParameterDialogBase
    {
        ///<summary>The IndexParameter Manager the parameter of the GUI should use</summary>
        private IIndexParameterManager indexParameterManager;
        private IConnectionManager connectionManager;
        private ConnectionState connectionState;
        /// <summary>
        /// Kept between mouse moves over panelButtons so one tooltip is shown per visit to a button
        /// instead of on every move.
        /// </summary>
        private bool isTooltipShown;
        private IActionManager actionManager;
        /// <summary>
        /// Owns the tooltip and the value watcher created in InitializeComponent; disposing it
        /// releases both.
        /// </summary>
        private IContainer components;
        private Devicei900VisualizationControl devicei900VisualizationControl;
        private Label label3;
        private Label label1;
        private ParameterControl parameterControl0x23A1Sub5;
        private ParameterControl parameterControl0x23A1Sub1;
        private ParameterControl parameterControl0x23A2Sub1;
        private ParameterControl parameterControl0x23A1Sub2;
        private ParameterControl parameterControl0x23A2Sub2;
        private ParameterControl parameterControl0x23A1Sub3;
        private ParameterControl parameterControl0x23A2Sub3;
        private ParameterControl parameterControl0x23A2Sub5;
        private ParameterControl parameterControl0x23A9Sub0;
        private PictureBox pictureBoxRJ45;
        private PictureBox pictureBoxEtherNetIp;
        private Panel panelButtons;
        private Button buttonRestartCurrentValues;
        private Button buttonRestartDefaultValues;
        private Button buttonStopCommunication;
        private LedControl ledControlInProgress;
        private Label labelInProgress;
        private LedControl ledControlCanceled;
        private Label labelCancelled;
        private Label label5;
        private LedControl ledControlError;
        private ToolTip toolTipForDisabledButtons;
        /// <summary>
        /// Watches entry "I23A0:0" and raises ParameterResultNotified, which is the only thing that
        /// sets the three lamps.
        /// </summary>
        private ParameterValueComponent parameterValueComponent_0x23A0Sub0;
        /// <summary>
        /// Resolved on first use and kept for later calls.
        /// </summary>
        private IActionManager ActionManager => this.actionManager ?? (this.actionManager = SystemManager.GetService<IActionManager>());

        /// <summary>
        /// Only builds the controls; services and the device are not known until Initialize is
        /// called.
        /// </summary>
        public EtherNetIpControl()
        {
            this.InitializeComponent();
        }

        public override void Initialize(IDevice device, IParameterDialogDescription description,
            IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            // The three click handlers test this field for null, so a click before Initialize
            // writes nothing.
            this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
            this.devicei900VisualizationControl.Initialize(device);
            this.connectionManager = SystemManager.GetService<IConnectionManager>();
            // Cached here and renewed on show and on each connection change. RefreshControls reads
            // only this copy.
            this.connectionState = this.connectionManager.GetConnectionState(device);
            // Reading ActionManager here sets the backing field, which Dispose needs before it can
            // detach this handler.
            this.ActionManager.ExecutionLevelChanged += this.ActionManager_ExecutionLevelChanged;
            // Index 9120 is 0x23A0, the same entry the value component "I23A0:0" watches. The
            // buttons write command values to it and the lamps read its state back.
            IParameter parameter = this.indexParameterManager.GetParameter(device,
            new IndexId((ushort)9120, (byte)0));
            if (parameter != null)
            {
                // Tooltips read "(name) = 10" and so on, tying each lamp to the value that lights
                // it. If the parameter is not found, the lamps get no tooltip but the texts below
                // are still set.
                this.ledControlInProgress.SetToolTipText(string.Format("({0}) = {1}", (object)parameter.FullName, (object)10));
                this.ledControlCanceled.SetToolTipText(string.Format("({0}) = {1}", (object)parameter.FullName, (object)11));
                this.ledControlError.SetToolTipText(string.Format("({0}) = {1}", (object)parameter.FullName, (object)12));
            }
            // Each button text comes from the lookup for the command value that button writes, and
            // it replaces any text ApplyResources set in InitializeComponent, because Initialize
            // runs after the constructor.
            this.buttonRestartCurrentValues.Text = Defines.GetParameterValueName(device,
            new IndexId((ushort)9120, (byte)0), 1);
            // When the lookup returns "???", the control is hidden instead of showing that text.
            // The same rule applies to each button and lamp below.
            if (this.buttonRestartCurrentValues.Text == "???")
                this.buttonRestartCurrentValues.Visible = false;
            this.buttonRestartDefaultValues.Text = Defines.GetParameterValueName(device,
            new IndexId((ushort)9120, (byte)0), 2);
            if (this.buttonRestartDefaultValues.Text == "???")
                this.buttonRestartDefaultValues.Visible = false;
            this.buttonStopCommunication.Text = Defines.GetParameterValueName(device,
            new IndexId((ushort)9120, (byte)0), 5);
            if (this.buttonStopCommunication.Text == "???")
                this.buttonStopCommunication.Visible = false;
            this.labelInProgress.Text = Defines.GetParameterValueName(device,
            new IndexId((ushort)9120, (byte)0), 10);
            if (this.labelInProgress.Text == "???")
            {
                // A lamp is hidden together with its label, so a state that has no name leaves no
                // empty lamp on the panel.
                this.ledControlInProgress.Visible = false;
                this.labelInProgress.Visible = false;
            }
            this.labelCancelled.Text = Defines.GetParameterValueName(device,
            new IndexId((ushort)9120, (byte)0), 11);
            if (this.labelCancelled.Text == "???")
            {
                this.ledControlCanceled.Visible = false;
                this.labelCancelled.Visible = false;
            }
            // Returns early unless the name is "???". Only then are the error lamp and its label
            // hidden.
            this.label5.Text = Defines.GetParameterValueName(device, new IndexId((ushort)9120, (byte)0),
                12);
            if (!(this.label5.Text == "???"))
                return;
            this.ledControlError.Visible = false;
            this.label5.Visible = false;
        }

        /// <summary>
        /// Attached from Initialize until Dispose, so it also runs while the page is hidden; in
        /// that case RefreshControls uses the connection state last cached before the page was
        /// hidden.
        /// </summary>
        private void ActionManager_ExecutionLevelChanged(object sender, ActionManagerEventArgs e)
        {
            this.RefreshControls();
        }

        /// <summary>
        /// Buttons are enabled only when the device is online and the action manager is at Normal
        /// execution level. Any other combination disables all three.
        /// </summary>
        private void RefreshControls()
        {
            // The boxed Equals compares enum values. For example, Online with Normal enables all
            // three buttons, while Online with any other level, or any state other than Online,
            // disables them all.
            if (this.connectionState == ConnectionState.Online &&
                this.ActionManager.ExecutionLevel.Equals((object)ActionManagerExecutionLevel.Normal))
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

        public override void OnShow()
        {
            // The base call comes first; the state is then read before the handler is attached, so
            // the buttons show the current state at once rather than after the next change.
            base.OnShow();
            // The state handler is detached while hidden, so the state is read again here before
            // the buttons are refreshed.
            this.connectionState = this.connectionManager.GetConnectionState(this.Device);
            this.RefreshControls();
            this.connectionManager.ConnectionStateChanged += connectionManager_ConnectionStateChanged;
        }

        public override void OnHide()
        {
            base.OnHide();
            // Pairs with the subscription in OnShow, so a hidden page does not react to connection
            // changes.
            this.connectionManager.ConnectionStateChanged -= connectionManager_ConnectionStateChanged;
        }

        /// <summary>
        /// The event arguments are not inspected. Every notification re-reads the state of this
        /// page's own device, whichever device raised it.
        /// </summary>
        void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            this.connectionState = this.connectionManager.GetConnectionState(this.Device);
            this.RefreshControls();
        }

        private void panelButtons_MouseMove(object sender, MouseEventArgs e)
        {
            // Only panelButtons is wired to this handler in InitializeComponent, so sender is that
            // panel.
            this.HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        /// <summary>
        /// Disabled controls get no mouse events in Windows Forms. The move is therefore caught on
        /// the enclosing panel, and the button under the cursor is found by hit-test.
        /// </summary>
        private void HandleMouseMoveForDisabledButtonsToolTip(object sender, MouseEventArgs e)
        {
            // Hauptproblem: Der Tooltip wird nur angezeigt, wenn man den Maus-Cursor auf das 
            // enabled == false Steuerlement bewegt
            if (!(sender is Panel panel))
                return;

            // e.Location is in panel coordinates, which GetChildAtPoint expects. Lamps and labels
            // are also children of the panel, but the cast makes them null, so hovering them takes
            // the hide branch.
            Button button = panel.GetChildAtPoint(e.Location) as Button;
            if (button != null && button.Visible)
            {
                // Keeps the tooltip from being shown again on every move while the cursor stays on
                // a button. The flag is cleared only when the cursor is over no visible button.
                if (this.isTooltipShown)
                    return;
                // Only the offline case gets a hint. When online but the execution level is not
                // Normal, the buttons are disabled without a tooltip.
                if (this.connectionState == ConnectionState.Online)
                    return;
                // All three buttons map to the same text; the null check below only matters for a
                // button that is none of the three.
                string str = (string)null;
                if (button == this.buttonRestartCurrentValues)
                    str = Strings.OnlineNecessary;
                else if (button == this.buttonRestartDefaultValues)
                    str = Strings.OnlineNecessary;
                else if (button == this.buttonStopCommunication)
                    str = Strings.OnlineNecessary;
                if (str == null)
                    return;
                // Placed 18 pixels below the cursor so the tip does not sit under the pointer.
                this.toolTipForDisabledButtons.Show(str, panel, e.Location.X, e.Location.Y + 18);
                // Set only after a tooltip is actually shown, so returns caused by Online or by a
                // null text leave the flag cleared.
                this.isTooltipShown = true;
            }
            else
            {
                // Reached over empty panel space, a lamp, a label or a hidden button, which also
                // lets the next button visit show the tooltip again.
                this.toolTipForDisabledButtons.Hide(panel);
                this.isTooltipShown = false;
            }
        }

        private void parameterValueComponent_0x23A0Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // All lamps go dark first, so every early return below leaves them off.
            this.ledControlInProgress.LedState = false;
            this.ledControlCanceled.LedState = false;
            this.ledControlError.LedState = false;
            // An errored result or a missing value leaves all lamps off rather than keeping the
            // last state shown.
            if (e == null || e.ParameterResult == null || (e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null) || e.ParameterResult.HasError)
                return;
            // Stays -1 for an unverified value, which falls to the default case and lights no
            // lamp. Only 10, 11 and 12 light one lamp each.
            int num = -1;
            if (e.ParameterResult.ParameterValue.IsVerified)
                num = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            switch (num)
            {
                case 10:
                    this.ledControlInProgress.LedState = true;
                    this.ledControlCanceled.LedState = false;
                    this.ledControlError.LedState = false;
                    break;
                case 11:
                    this.ledControlInProgress.LedState = false;
                    this.ledControlCanceled.LedState = true;
                    this.ledControlError.LedState = false;
                    break;
                case 12:
                    this.ledControlInProgress.LedState = false;
                    this.ledControlCanceled.LedState = false;
                    this.ledControlError.LedState = true;
                    break;
                default:
                    this.ledControlInProgress.LedState = false;
                    this.ledControlCanceled.LedState = false;
                    this.ledControlError.LedState = false;
                    break;
            }
        }

        /// <summary>
        /// Tells the user of a failed write, with its message.
        /// </summary>
        private void ShowWriteError(IResult<IParameterValue> result)
        {
            // A success shows nothing; a failure shows the resource text, a line break and the
            // ErrorObject in a modal box owned by this page.
            if (result.HasError)
            {
                MessageBox.Show(this, Resource.ErrorWhileWritingParameter + "\n" + result.ErrorObject, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes a text value to a parameter. A null parameter, a failed parse or a write error
        /// each give a result with a null value and the message. Nothing is written in the first
        /// two cases.
        /// </summary>
        private IResult<IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            // Lets the click handlers pass a lookup result straight in; the message then reaches
            // the user through ShowWriteError like any write error.
            if (parameter == null)
                return new Result<IParameterValue>((IParameterValue)null,
                    "Parameter not found.");
            // Parsed with the invariant culture so the fixed strings "1", "2" and "5" read the
            // same under any UI culture.
            IParseResult parseResult = this.indexParameterManager.Parse(parameter, valueString,
            CultureInfo.InvariantCulture);
            if (!parseResult.Successful)
                return new Result<IParameterValue>((IParameterValue)null,
                    parseResult.Message);
            // Writes the value that Parse built, not the raw string. On success the written value
            // and whatever Error holds are passed on together.
            IParameterResult parameterResult = this.indexParameterManager.Write(parseResult.Value);
            return parameterResult.HasError
                ? new Result<IParameterValue>((IParameterValue)null,
                    parameterResult.Error)
                : new Result<IParameterValue>(parameterResult.ParameterValue,
                    parameterResult.Error);
        }

        /// <summary>
        /// The button is enabled only when Online at Normal level, so in practice this handler runs
        /// only in that state; the write error, if any, is still shown.
        /// </summary>
        private void buttonRestartCurrentValues_Click(object sender, EventArgs e)
        {
            if (this.indexParameterManager == null)
                return;
            // Value 1 is the one whose name labels this button in Initialize. Values 2 and 5 pair
            // the same way with the other two buttons.
            this.ShowWriteError(this.WriteParameterValue(parameter: this.indexParameterManager.GetIndexParameter(this.Device,
            (ushort) 9120,
            (byte) 0), valueString: "1"));
        }

        private void buttonRestartDefaultValues_Click(object sender, EventArgs e)
        {
            if (this.indexParameterManager == null)
                return;
            // Writes command value 2, the value whose name labels this button.
            this.ShowWriteError(this.WriteParameterValue(parameter: this.indexParameterManager.GetIndexParameter(this.Device,
            (ushort) 9120,
            (byte) 0), valueString: "2"));
        }

        private void buttonStopCommunication_Click(object sender, EventArgs e)
        {
            if (this.indexParameterManager == null)
                return;
            // Writes command value 5, the value whose name labels this button.
            this.ShowWriteError(this.WriteParameterValue(parameter: this.indexParameterManager.GetIndexParameter(this.Device,
            (ushort) 9120,
            (byte) 0), valueString: "5"));
        }

        /// <summary>
        /// components owns the tooltip and the value component, so both are released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The handler is detached only when the backing field was set, which happens once
            // Initialize has read ActionManager.
            if (disposing && this.actionManager != null)
                this.actionManager.ExecutionLevelChanged -= this.ActionManager_ExecutionLevelChanged;
            // Releases the tooltip and the value watcher before the base control is disposed.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

            /// <summary>
            /// Creates all controls, applies the layout and texts from the resource file, and binds
            /// each ParameterControl to an entry through its ParameterId, all sharing one
            /// ParameterMonitor. The I23A1 entries and I23A2:5 use the Input layout, while I23A2:1
            /// to I23A2:3 use Output. Layout is suspended while children are added. Each
            /// SetChildIndex call moves one control to index 0, so the last control moved,
            /// panelButtons, ends up frontmost. The lamps get no ParameterId because the value
            /// watcher's handler sets their state directly.
            /// </summary>
            private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof (EtherNetIpControl));
            this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl0x23A1Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A1Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A2Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A1Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A2Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A1Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A2Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A2Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x23A9Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxRJ45 = new System.Windows.Forms.PictureBox();
            this.pictureBoxEtherNetIp = new System.Windows.Forms.PictureBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonRestartCurrentValues = new System.Windows.Forms.Button();
            this.buttonRestartDefaultValues = new System.Windows.Forms.Button();
            this.buttonStopCommunication = new System.Windows.Forms.Button();
            this.ledControlInProgress = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.labelInProgress = new System.Windows.Forms.Label();
            this.ledControlCanceled = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.labelCancelled = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.ledControlError = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.toolTipForDisabledButtons = new System.Windows.Forms.ToolTip(this.components);
            this.parameterValueComponent_0x23A0Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxRJ45).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxEtherNetIp).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            componentResourceManager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            componentResourceManager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.parameterControl0x23A1Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Input;
            componentResourceManager.ApplyResources(this.parameterControl0x23A1Sub5, "parameterControl0x23A1Sub5");
            this.parameterControl0x23A1Sub5.Name = "parameterControl0x23A1Sub5";
            this.parameterControl0x23A1Sub5.ParameterId = "I23A1:5";
            this.parameterControl0x23A1Sub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A1Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Input;
            componentResourceManager.ApplyResources(this.parameterControl0x23A1Sub1, "parameterControl0x23A1Sub1");
            this.parameterControl0x23A1Sub1.Name = "parameterControl0x23A1Sub1";
            this.parameterControl0x23A1Sub1.ParameterId = "I23A1:1";
            this.parameterControl0x23A1Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A2Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Output;
            componentResourceManager.ApplyResources(this.parameterControl0x23A2Sub1, "parameterControl0x23A2Sub1");
            this.parameterControl0x23A2Sub1.Name = "parameterControl0x23A2Sub1";
            this.parameterControl0x23A2Sub1.ParameterId = "I23A2:1";
            this.parameterControl0x23A2Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A1Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Input;
            componentResourceManager.ApplyResources(this.parameterControl0x23A1Sub2, "parameterControl0x23A1Sub2");
            this.parameterControl0x23A1Sub2.Name = "parameterControl0x23A1Sub2";
            this.parameterControl0x23A1Sub2.ParameterId = "I23A1:2";
            this.parameterControl0x23A1Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A2Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Output;
            componentResourceManager.ApplyResources(this.parameterControl0x23A2Sub2, "parameterControl0x23A2Sub2");
            this.parameterControl0x23A2Sub2.Name = "parameterControl0x23A2Sub2";
            this.parameterControl0x23A2Sub2.ParameterId = "I23A2:2";
            this.parameterControl0x23A2Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A1Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Input;
            componentResourceManager.ApplyResources(this.parameterControl0x23A1Sub3, "parameterControl0x23A1Sub3");
            this.parameterControl0x23A1Sub3.Name = "parameterControl0x23A1Sub3";
            this.parameterControl0x23A1Sub3.ParameterId = "I23A1:3";
            this.parameterControl0x23A1Sub3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A2Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Output;
            componentResourceManager.ApplyResources(this.parameterControl0x23A2Sub3, "parameterControl0x23A2Sub3");
            this.parameterControl0x23A2Sub3.Name = "parameterControl0x23A2Sub3";
            this.parameterControl0x23A2Sub3.ParameterId = "I23A2:3";
            this.parameterControl0x23A2Sub3.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A2Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Input;
            componentResourceManager.ApplyResources(this.parameterControl0x23A2Sub5, "parameterControl0x23A2Sub5");
            this.parameterControl0x23A2Sub5.Name = "parameterControl0x23A2Sub5";
            this.parameterControl0x23A2Sub5.ParameterId = "I23A2:5";
            this.parameterControl0x23A2Sub5.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x23A9Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayoutType.Input;
            componentResourceManager.ApplyResources(this.parameterControl0x23A9Sub0, "parameterControl0x23A9Sub0");
            this.parameterControl0x23A9Sub0.Name = "parameterControl0x23A9Sub0";
            this.parameterControl0x23A9Sub0.ParameterId = "I23A9:0";
            this.parameterControl0x23A9Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.pictureBoxRJ45.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.RJ45_125x125;
            componentResourceManager.ApplyResources(this.pictureBoxRJ45, "pictureBoxRJ45");
            this.pictureBoxRJ45.Name = "pictureBoxRJ45";
            this.pictureBoxRJ45.TabStop = false;
            this.pictureBoxEtherNetIp.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.ic_ethernet_ip_logo_150x75;
            componentResourceManager.ApplyResources(this.pictureBoxEtherNetIp, "pictureBoxEtherNetIp");
            this.pictureBoxEtherNetIp.Name = "pictureBoxEtherNetIp";
            this.pictureBoxEtherNetIp.TabStop = false;
            this.panelButtons.Controls.Add(this.buttonRestartCurrentValues);
            this.panelButtons.Controls.Add(this.buttonRestartDefaultValues);
            this.panelButtons.Controls.Add(this.buttonStopCommunication);
            this.panelButtons.Controls.Add(this.ledControlInProgress);
            this.panelButtons.Controls.Add(this.labelInProgress);
            this.panelButtons.Controls.Add(this.ledControlCanceled);
            this.panelButtons.Controls.Add(this.labelCancelled);
            this.panelButtons.Controls.Add(this.label5);
            this.panelButtons.Controls.Add(this.ledControlError);
            componentResourceManager.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelButtons_MouseMove);
            componentResourceManager.ApplyResources(this.buttonRestartCurrentValues, "buttonRestartCurrentValues");
            this.buttonRestartCurrentValues.Name = "buttonRestartCurrentValues";
            this.buttonRestartCurrentValues.UseVisualStyleBackColor = true;
            this.buttonRestartCurrentValues.Click += new System.EventHandler(this.buttonRestartCurrentValues_Click);
            componentResourceManager.ApplyResources(this.buttonRestartDefaultValues, "buttonRestartDefaultValues");
            this.buttonRestartDefaultValues.Name = "buttonRestartDefaultValues";
            this.buttonRestartDefaultValues.UseVisualStyleBackColor = true;
            this.buttonRestartDefaultValues.Click += new System.EventHandler(this.buttonRestartDefaultValues_Click);
            componentResourceManager.ApplyResources(this.buttonStopCommunication, "buttonStopCommunication");
            this.buttonStopCommunication.Name = "buttonStopCommunication";
            this.buttonStopCommunication.UseVisualStyleBackColor = true;
            this.buttonStopCommunication.Click += new System.EventHandler(this.buttonStopCommunication_Click);
            this.ledControlInProgress.BitExpression = (string) null;
            componentResourceManager.ApplyResources(this.ledControlInProgress, "ledControlInProgress");
            this.ledControlInProgress.Name = "ledControlInProgress";
            this.ledControlInProgress.ParameterId = (string) null;
            this.ledControlInProgress.TextRequired = false;
            componentResourceManager.ApplyResources(this.labelInProgress, "labelInProgress");
            this.labelInProgress.Name = "labelInProgress";
            this.ledControlCanceled.BitExpression = (string) null;
            this.ledControlCanceled.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            componentResourceManager.ApplyResources(this.ledControlCanceled, "ledControlCanceled");
            this.ledControlCanceled.Name = "ledControlCanceled";
            this.ledControlCanceled.ParameterId = (string) null;
            this.ledControlCanceled.TextRequired = false;
            componentResourceManager.ApplyResources(this.labelCancelled, "labelCancelled");
            this.labelCancelled.Name = "labelCancelled";
            componentResourceManager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.ledControlError.BitExpression = (string) null;
            this.ledControlError.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
            componentResourceManager.ApplyResources(this.ledControlError, "ledControlError");
            this.ledControlError.Name = "ledControlError";
            this.ledControlError.ParameterId = (string) null;
            this.ledControlError.TextRequired = false;
            this.toolTipForDisabledButtons.ShowAlways = true;
            this.parameterValueComponent_0x23A0Sub0.ParameterId = "I23A0:0";
            this.parameterValueComponent_0x23A0Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x23A0Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x23A0Sub0_ParameterResultNotified);
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.pictureBoxRJ45);
            this.Controls.Add(this.pictureBoxEtherNetIp);
            this.Controls.Add(this.parameterControl0x23A9Sub0);
            this.Controls.Add(this.parameterControl0x23A2Sub5);
            this.Controls.Add(this.parameterControl0x23A2Sub3);
            this.Controls.Add(this.parameterControl0x23A1Sub3);
            this.Controls.Add(this.parameterControl0x23A2Sub2);
            this.Controls.Add(this.parameterControl0x23A1Sub2);
            this.Controls.Add(this.parameterControl0x23A2Sub1);
            this.Controls.Add(this.parameterControl0x23A1Sub1);
            this.Controls.Add(this.parameterControl0x23A1Sub5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.devicei900VisualizationControl);
            this.Controls.Add(this.label3);
            this.Name = "EtherNetIpControl";
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.devicei900VisualizationControl, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A1Sub5, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A1Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A2Sub1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A1Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A2Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A1Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A2Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A2Sub5, 0);
            this.Controls.SetChildIndex(this.parameterControl0x23A9Sub0, 0);
            this.Controls.SetChildIndex(this.pictureBoxEtherNetIp, 0);
            this.Controls.SetChildIndex(this.pictureBoxRJ45, 0);
            this.Controls.SetChildIndex(this.panelButtons, 0);
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxRJ45).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.pictureBoxEtherNetIp).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

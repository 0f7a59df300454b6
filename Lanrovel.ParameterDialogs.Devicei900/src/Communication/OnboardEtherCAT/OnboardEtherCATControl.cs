#region using
//Syste modules
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

//Lanrovel Systemmodule
using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.ParameterDialogs.Devicei900.Common;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Action;
#endregion

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.OnboardEtherCAT
{
    /// <summary>
    /// A parameter dialog page that shows EtherCAT-related parameters of one device and sends
    /// commands to it. Three value components feed the handlers: 0x2372:9 picks the slave or master
    /// status panel, 0x2371:9 picks panelSlave1 or panelMatrix, and 0x5850:1 drives three status
    /// LEDs. The three buttons write command values to that same 0x5850:1. RefreshControls enables
    /// them from the cached connection state and the action manager's execution level. Initialize
    /// must run before OnShow, because OnShow and OnHide use connectionManager, which only
    /// Initialize sets.
    /// </summary>
    public class OnboardEtherCATControl : ParameterDialogBase
    {
        /// <summary>
        /// Builds every child control and wires the handlers. Device services, captions and
        /// tooltips are set later in Initialize.
        /// </summary>
        public OnboardEtherCATControl()
        {
            InitializeComponent();
        }

        #region Services

        /// <summary>
        /// Looked up on first use and cached. Dispose also goes through this property.
        /// </summary>
        private IActionManager ActionManager
        {
            get
            {
                // Because of ??, a null result from GetService is not cached, and the lookup is
                // tried again on the next access.
                return actionManager ?? (actionManager = SystemManager.GetService<IActionManager>());
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Set only in Initialize. The button handlers return early while it is still null.
        /// </summary>
        private Lanrovel.Services.Parameter.IIndexParameterManager indexParameterManager;
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached copy read by RefreshControls and panelTop_MouseMove. It is refreshed in
        /// Initialize, in OnShow and on each ConnectionStateChanged, and it can go stale while the
        /// page is hidden.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Backing field of the ActionManager property. Read it through the property so the lookup
        /// happens.
        /// </summary>
        private IActionManager actionManager;
        /// <summary>
        /// True while the offline hint is on screen. panelTop_MouseMove sets it when it shows the
        /// hint and clears it when it hides the hint.
        /// </summary>
        private bool tooltipShown = false;
        #endregion

        #region public Methods

        /// <summary>
        /// Fetches the services, binds the visualization, subscribes to execution-level changes and
        /// fills the button and LED captions from the device. It must run before OnShow. The
        /// buttons' Enabled state is not set here but by RefreshControls, which OnShow calls.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            //set label10 text with two lines
            label10.Text = Resource.OnboardEtherCATText1 + Environment.NewLine + Resource.OnboardEtherCATText2;

            indexParameterManager = SystemManager.GetService<Lanrovel.Services.Parameter.IIndexParameterManager>();
            
            // Paired with the OnShow and OnHide calls on the same control further down.
            devicei900VisualizationControl.Initialize(device);

            connectionManager = SystemManager.GetService<IConnectionManager>();
            // Initial value only. OnShow reads the state again before it is used for the buttons.
            connectionState = connectionManager.GetConnectionState(device);
            // This subscription lives for the whole life of the control and is removed only in
            // Dispose, unlike the connection event, which follows OnShow and OnHide.
            ActionManager.ExecutionLevelChanged += ActionManager_ExecutionLevelChanged;

            // The tag is the dialog id that linkLabel_LinkClicked navigates to.
            linkLabelSystembus.Tag = "PdIdSystembus";

            // panelMatrix takes the same spot as panelSlave1, and the 0x2371:9 handler shows only
            // one of the two at a time.
            panelMatrix.Visible = false;
            // Only the current Point is copied, so a later move of panelSlave1 is not followed by
            // panelMatrix.
            panelMatrix.Location = panelSlave1.Location;

            // The tooltips name the parameter and the value at which each LED lights, e.g. "(<full
            // name>) = 11" for Canceled. Without the parameter the LEDs simply keep no tooltip.
            IParameter dialogControlParameter = indexParameterManager.GetParameter(device, new IndexId(0x5850, 1));
            if (dialogControlParameter != null)
            {
                int toolTipValue = 10;
                ledControlInProgress.SetToolTipText(string.Format("({0}) = {1}", dialogControlParameter.FullName, toolTipValue));
                toolTipValue = 11;
                ledControlCanceled.SetToolTipText(string.Format("({0}) = {1}", dialogControlParameter.FullName, toolTipValue));
                toolTipValue = 12;
                ledControlError.SetToolTipText(string.Format("({0}) = {1}", dialogControlParameter.FullName, toolTipValue));
            }

            // Subindex 1 of 0x5850 is both the command the buttons write (1, 2, 5) and the status
            // the LEDs read (10, 11, 12). Each caption comes from that parameter's value names, so
            // the wording follows the device.
            buttonRestartCurrentValues.Text = Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 1); //RestartCurrentValues
            // "???" is treated as "this value has no name on this device", and the matching button
            // is hidden rather than shown with a placeholder.
            if (buttonRestartCurrentValues.Text == "???")
                buttonRestartCurrentValues.Visible = false;
            buttonRestartDefaultValues.Text = Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 2); //RestartDefaultValues
            if (buttonRestartDefaultValues.Text == "???")
                buttonRestartDefaultValues.Visible = false;
            buttonStopCommunication.Text = Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 5); //StopCommunication
            if (buttonStopCommunication.Text == "???")
                buttonStopCommunication.Visible = false;

            // The same rule applies to the status values. A missing name hides both the label and
            // its LED.
            label6.Text = Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 10); //InProgress
            if (label6.Text == "???")
            {
                ledControlInProgress.Visible = false;
                label6.Visible = false;
            }
            label4.Text = Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 11); //Canceled
            if (label4.Text == "???")
            {
                ledControlCanceled.Visible = false;
                label4.Visible = false;
            }
            label5.Text = Defines.GetParameterValueName(device, new IndexId(0x5850, 1), 12); //Error
            if (label5.Text == "???")
            {
                ledControlError.Visible = false;
                label5.Visible = false;
            }

            //default: hide details
            expandablePanelDetailDiagnose.IsExpanded = false;
        }

        /// <summary>
        /// Handles 0x2372:9 results. A verified 0 shows panelStatusSlave, and a verified 1 shows
        /// panelStatusMaster together with the detail diagnose panel. Null values and error results
        /// return before any panel is touched, so the last layout stays.
        /// </summary>
        private void parameterValueComponent0x2372Sub9_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;

            // A value that is present but not verified falls back to the slave layout, with master
            // status and detail diagnostics hidden. Values other than 0 and 1 leave the panels as
            // they were.
            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // DeviceValue decides the mode. Value is only tested for null above.
                int value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);

                if (value == 0) //Slave Mode
                {
                    panelStatusSlave.Visible = true;
                    panelStatusMaster.Visible = false;
                    expandablePanelDetailDiagnose.Visible = false;
                }
                else if (value == 1) //Master Mode
                {
                    panelStatusSlave.Visible = false;
                    panelStatusMaster.Visible = true;
                    expandablePanelDetailDiagnose.Visible = true;
                }
            }
            else
            {
                panelStatusMaster.Visible = false;
                panelStatusSlave.Visible = true;
                expandablePanelDetailDiagnose.Visible = false;
            }
        }

        /// <summary>
        /// Handles 0x2371:9 results. A verified 0 shows panelSlave1 and the slave error panel, and
        /// a verified 1 shows panelMatrix in the same place. Unlike the 0x2372:9 handler, it
        /// changes a panel before it checks the result.
        /// </summary>
        private void parameterValueComponent0x2371Sub9_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Hidden first, so every early return below (null, error) leaves the slave error panel
            // hidden. Only a verified 0 shows it again.
            panelErrorSlave.Visible = false;

            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
                return;

            if (e.ParameterResult.HasError)
                return;

            // An unverified value keeps whatever panelSlave1 and panelMatrix showed before. Only
            // panelErrorSlave was reset above.
            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                int value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);

                if (value == 0) //Slave-Mode
                {
                    panelSlave1.Visible = true;
                    panelErrorSlave.Visible = true;
                    panelMatrix.Visible = false;
                }
                else if (value == 1) //Master-Mode
                {
                    panelSlave1.Visible = false;
                    panelErrorSlave.Visible = false;
                    panelMatrix.Visible = true;
                }
            }
        }

        private void expandablePanelDetailDiagnose_ExpandedChanged(object sender, EventArgs e)
        {
            // The table is initialized and read only when the user opens the panel. Progress is
            // subscribed on expand and dropped on collapse, so the header text is not rewritten
            // while the panel is closed.
            if (expandablePanelDetailDiagnose.IsExpanded)
            {
                // Called on every expand, not once, so each opening passes the current Device to
                // the table again.
                etherCatTableControl.Initialize(Device);
                etherCatTableControl.OnShow();
                etherCatTableControl.ReadDataProgress += EtherCatTableControlOnReadDataProgress;
            }
            else
            {
                etherCatTableControl.OnHide();
                // Pairs with the += above, so repeated expanding and collapsing leaves at most one
                // subscription.
                etherCatTableControl.ReadDataProgress -= EtherCatTableControlOnReadDataProgress;
            }
        }

        private void EtherCatTableControlOnReadDataProgress(object sender, ReadDataProgressEventArgs args)
        {
            // The header shows the row counter while reading, e.g. row 3 of 8. When CurrentRow
            // reaches TotalNumberOfRows, the plain title returns.
            if (args.CurrentRow == args.TotalNumberOfRows)
            {
                expandablePanelDetailDiagnose.Text = Resource.DetailDiagnose;
            }
            else
            {
                // The resource format receives CurrentRow as its first argument and
                // TotalNumberOfRows as its second.
                expandablePanelDetailDiagnose.Text = string.Format(Resource.DetailDiagnoseReadRow, args.CurrentRow,
                    args.TotalNumberOfRows);
            }
        }

        /// <summary>
        /// Tells the user of a failed write, with its message.
        /// </summary>
        private void ShowWriteError(IResult<Lanrovel.Model.Parameter.IParameterValue> result)
        {
            // WriteParameterValue never returns null, so only HasError is checked. A successful
            // write shows nothing.
            if (result.HasError)
            {
                // The message box is owned by this control, and the error text goes on its own
                // line below the fixed message.
                MessageBox.Show(this, Resource.ErrorWhileWritingParameter + "\n" + result.ErrorObject, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses valueString and writes it to the device. Any failure (no parameter, parse error,
        /// write error) comes back as a result holding null and the message instead of an
        /// exception.
        /// </summary>
        private IResult<Lanrovel.Model.Parameter.IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            if (null == parameter)
                return new Engineering.Result<Lanrovel.Model.Parameter.IParameterValue>(null, "Parameter not found.");

            // Invariant culture, so the fixed command strings such as "1" parse the same on every
            // system locale.
            IParseResult result = indexParameterManager.Parse(parameter, valueString, CultureInfo.InvariantCulture);
            // A parse failure stops before anything is sent to the device, and the parser's
            // message becomes the error text.
            if (!result.Successful)
                return new Engineering.Result<Lanrovel.Model.Parameter.IParameterValue>(null, result.Message);

            // The parsed value from result.Value is what gets written, not the raw string.
            IParameterResult writeResult = indexParameterManager.Write(result.Value);
            if (writeResult.HasError)
                return new Engineering.Result<Lanrovel.Model.Parameter.IParameterValue>(null, writeResult.Error);

            // On success the written value is returned together with whatever Error the write
            // reported.
            return new Engineering.Result<Lanrovel.Model.Parameter.IParameterValue>(writeResult.ParameterValue, writeResult.Error);
        }

        /// <summary>
        /// Writes 1 to 0x5850:1. The outcome is reported back through the 0x5850:1 status LEDs, not
        /// through the return value.
        /// </summary>
        private void buttonRestartCurrentValues_Click(object sender, EventArgs e)
        {
            // indexParameterManager is set only in Initialize, so a click before Initialize does
            // nothing.
            if (indexParameterManager == null)
                return;

            // A null parameter is passed on, and WriteParameterValue turns it into a "Parameter
            // not found." result.
            IIndexParameter oParameter = indexParameterManager.GetIndexParameter(Device, 0x5850, 1);
            ShowWriteError(WriteParameterValue(oParameter, "1"));
        }

        /// <summary>
        /// Writes 2 to 0x5850:1.
        /// </summary>
        private void buttonRestartDefaultValues_Click(object sender, EventArgs e)
        {
            if (indexParameterManager == null)
                return;

            IIndexParameter oParameter = indexParameterManager.GetIndexParameter(Device, 0x5850, 1);
            // Same path as the restart-with-current-values button. Only the written string
            // differs.
            ShowWriteError(WriteParameterValue(oParameter, "2"));
        }

        /// <summary>
        /// Writes 5 to 0x5850:1.
        /// </summary>
        private void buttonStopCommunication_Click(object sender, EventArgs e)
        {
            if (indexParameterManager == null)
                return;

            IIndexParameter oParameter = indexParameterManager.GetIndexParameter(Device, 0x5850, 1);
            ShowWriteError(WriteParameterValue(oParameter, "5"));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called each time the page becomes visible. The visualization is shown first, then the
        /// base page. The buttons are brought up to date before live connection events are
        /// accepted.
        /// </summary>
        public override void OnShow()
        {
            devicei900VisualizationControl.OnShow();
            
            base.OnShow();

            // The state is read again because it may have changed while the page was hidden, when
            // no ConnectionStateChanged events were received.
            connectionState = connectionManager.GetConnectionState(Device);
            RefreshControls();

            // Subscribed after the refresh and removed again in OnHide, so a hidden page does not
            // react to connection changes.
            connectionManager.ConnectionStateChanged += connectionManager_ConnectionStateChanged;
        }

        /// <summary>
        /// Reverses OnShow: the visualization and the base page are hidden, and the subscriptions
        /// that follow visibility are dropped. The execution-level subscription stays, so
        /// RefreshControls can still run while the page is hidden.
        /// </summary>
        public override void OnHide()
        {
            devicei900VisualizationControl.OnHide();
            
            base.OnHide();

            connectionManager.ConnectionStateChanged -= connectionManager_ConnectionStateChanged;
            // Also dropped here in case the page is hidden while the detail panel is still
            // expanded. Removing a handler that is not attached does nothing.
            etherCatTableControl.ReadDataProgress -= EtherCatTableControlOnReadDataProgress;
        }

        /// <summary>
        /// The state is queried again for this control's Device instead of being read from e.
        /// </summary>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            connectionState = connectionManager.GetConnectionState(Device);
            RefreshControls();
        }

        /// <summary>
        /// Also fires while the page is hidden, because this subscription is kept until Dispose.
        /// </summary>
        private void ActionManager_ExecutionLevelChanged(object sender, ActionManagerEventArgs e)
        {
            RefreshControls();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The three command buttons are enabled only when the device is online and the action
        /// manager is at high-level access. Every other combination disables them.
        /// </summary>
        private void RefreshControls()
        {
            // Online with any other execution level, or HighLevelAccess while not online, leaves
            // all three buttons disabled.
            if (connectionState == ConnectionState.Online && ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.HighLevelAccess))
            {
                // Enabling a button that Initialize hid does not show it, because its Visible
                // stays false.
                buttonRestartCurrentValues.Enabled = true;
                buttonRestartDefaultValues.Enabled = true;
                buttonStopCommunication.Enabled = true;
            }
            else
            {
                buttonRestartCurrentValues.Enabled = false;
                buttonRestartDefaultValues.Enabled = false;
                buttonStopCommunication.Enabled = false;
            }
        }

        /// <summary>
        /// All LEDs are reset first, so a null, failed or unverified result shows no LED at all.
        /// </summary>
        private void parameterValueComponent_0x5850Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            //initialize 
            ledControlInProgress.LedState = false;
            ledControlCanceled.LedState = false;
            ledControlError.LedState = false;

            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) ||
                (e.ParameterResult.ParameterValue.Value == null))
                return;
            if (e.ParameterResult.HasError)
                return;

            // -1 matches no case, so an unverified value falls to default and all LEDs stay off.
            int value = -1;
            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                value = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }

            // At most one LED is lit at a time: 10 In progress, 11 Canceled, 12 Error.
            switch (value)
            {
                // Each case sets all three LEDs itself, so the outcome does not rely on the reset
                // at the top.
                case 10: //InProgress
                    ledControlInProgress.LedState = true;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = false;
                    break;
                case 11: //Canceled
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = true;
                    ledControlError.LedState = false;
                    break;
                case 12: //Error
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = true;
                    break;
                // Covers -1 and every device value other than 10, 11 and 12.
                default:
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = false;
                    break;
            }
        }

        /// <summary>
        /// Shared handler for link labels. The target comes from the Tag string set in Initialize,
        /// and a label without a Tag does nothing.
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
                return;

            // as yields null for any sender that is not a LinkLabel, so such a call is ignored.
            LinkLabel oLinkLabel = sender as LinkLabel;
            if (oLinkLabel == null)
                return;

            if (null == oLinkLabel.Tag)
                return;

            // For linkLabelSystembus this passes "PdIdSystembus" to the container's NavigateTo.
            ParameterDialogContainer.NavigateTo(oLinkLabel.Tag.ToString());
        }

        /// <summary>
        /// Shows why the command buttons cannot be used while offline. A disabled button does not
        /// receive mouse events itself, so hover is detected on panelTop over the child under the
        /// cursor.
        /// </summary>
        private void panelTop_MouseMove(object sender, MouseEventArgs e)
        {
            Control oControl = panelTop.GetChildAtPoint(e.Location);
            if (oControl != null)
            {
                if (oControl.Equals(buttonRestartCurrentValues) || oControl.Equals(buttonRestartDefaultValues) ||
                    oControl.Equals(buttonStopCommunication))
                {
                    // The hint depends on the connection state only. An online device at a lower
                    // execution level gets no hint, even though its buttons are disabled.
                    if (connectionState != ConnectionState.Online)
                    {
                        // tooltipShown stops the tooltip from being shown again on every mouse
                        // move while the cursor stays over a button.
                        if (tooltipShown)
                            return;

                        // Buttons hidden because their value has no name must not produce the
                        // tooltip.
                        if (oControl.Visible == false)
                            return;

                        toolTip1.ShowAlways = true;
                        // The hint is placed at the button's centre, e.g. at (60, 12) for a 120 by
                        // 24 button.
                        toolTip1.Show(Resource.OnlineConnectionNecessary, oControl, oControl.Width / 2, oControl.Height / 2);
                        tooltipShown = true;
                        return;
                    }
                }
            }

            // Reached whenever the cursor is off the buttons or the device is online. The tooltip
            // is hidden and can be shown again on the next hover.
            toolTip1.Hide(buttonRestartCurrentValues);
            toolTip1.Hide(buttonRestartDefaultValues);
            toolTip1.Hide(buttonStopCommunication);
            tooltipShown = false;
        }

        private void parameterControl0x10F1Sub2_Load(object sender, EventArgs e)
        {

        }

        private void panelTop_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The execution-level handler is removed only here, so the action manager stops
            // calling RefreshControls on a disposed control.
            if( disposing && (components != null) )
            {
                // components holds the three value components and the tooltip, so they are
                // disposed here.
                components.Dispose();
                // Goes through the ActionManager property, so the cached instance is the one that
                // is unsubscribed.
                ActionManager.ExecutionLevelChanged -= ActionManager_ExecutionLevelChanged;
            }
            // Called on every path, including when disposing is false.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnboardEtherCATControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.expandablePanelDetailDiagnose = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.etherCatTableControl = new Lanrovel.ParameterDialogs.Devicei900.Common.EtherCatTableControl();
            this.parameterControl0x5851Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5851Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label9 = new System.Windows.Forms.Label();
            this.parameterControl0x5851Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5851Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label8 = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pictureBoxInfoTooltip = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonRestartCurrentValues = new System.Windows.Forms.Button();
            this.buttonRestartDefaultValues = new System.Windows.Forms.Button();
            this.buttonStopCommunication = new System.Windows.Forms.Button();
            this.panelInProgressLed = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.ledControlInProgress = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.panelCanceledLed = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.ledControlCanceled = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.panelErrorLed = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.ledControlError = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.panelMatrix = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.linkLabelSystembus = new System.Windows.Forms.LinkLabel();
            this.panelStatusMaster = new System.Windows.Forms.Panel();
            this.parameterControl0x5851Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5851Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelStatusSlave = new System.Windows.Forms.Panel();
            this.parameterControl0x2379Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2378Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.panelErrorSlave = new System.Windows.Forms.Panel();
            this.parameterControl0x10F1Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.panelSlave1 = new System.Windows.Forms.Panel();
            this.parameterControl0x2020Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2020Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2020Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2020Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2020Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2020Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2372Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2371Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label3 = new System.Windows.Forms.Label();
            this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.pictureBoxRJ45 = new System.Windows.Forms.PictureBox();
            this.parameterValueComponent0x2372Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent0x2371Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_0x5850Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain.SuspendLayout();
            this.expandablePanelDetailDiagnose.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoTooltip)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panelInProgressLed.SuspendLayout();
            this.panelCanceledLed.SuspendLayout();
            this.panelErrorLed.SuspendLayout();
            this.panelMatrix.SuspendLayout();
            this.panelStatusMaster.SuspendLayout();
            this.panelStatusSlave.SuspendLayout();
            this.panelErrorSlave.SuspendLayout();
            this.panelSlave1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.expandablePanelDetailDiagnose);
            this.panelMain.Controls.Add(this.panelTop);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // expandablePanelDetailDiagnose
            // 
            this.expandablePanelDetailDiagnose.Controls.Add(this.etherCatTableControl);
            this.expandablePanelDetailDiagnose.Controls.Add(this.parameterControl0x5851Sub7);
            this.expandablePanelDetailDiagnose.Controls.Add(this.parameterControl0x5851Sub6);
            this.expandablePanelDetailDiagnose.Controls.Add(this.label9);
            this.expandablePanelDetailDiagnose.Controls.Add(this.parameterControl0x5851Sub2);
            this.expandablePanelDetailDiagnose.Controls.Add(this.parameterControl0x5851Sub5);
            this.expandablePanelDetailDiagnose.Controls.Add(this.label8);
            resources.ApplyResources(this.expandablePanelDetailDiagnose, "expandablePanelDetailDiagnose");
            this.expandablePanelDetailDiagnose.ExpandedHeight = 570;
            this.expandablePanelDetailDiagnose.Name = "expandablePanelDetailDiagnose";
            this.expandablePanelDetailDiagnose.ExpandedChanged += new System.EventHandler(this.expandablePanelDetailDiagnose_ExpandedChanged);
            // 
            // etherCatTableControl
            // 
            resources.ApplyResources(this.etherCatTableControl, "etherCatTableControl");
            this.etherCatTableControl.Name = "etherCatTableControl";
            this.etherCatTableControl.Title = null;
            // 
            // parameterControl0x5851Sub7
            // 
            this.parameterControl0x5851Sub7.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5851Sub7, "parameterControl0x5851Sub7");
            this.parameterControl0x5851Sub7.Name = "parameterControl0x5851Sub7";
            this.parameterControl0x5851Sub7.ParameterId = "I5851:7";
            this.parameterControl0x5851Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5851Sub6
            // 
            this.parameterControl0x5851Sub6.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5851Sub6, "parameterControl0x5851Sub6");
            this.parameterControl0x5851Sub6.Name = "parameterControl0x5851Sub6";
            this.parameterControl0x5851Sub6.ParameterId = "I5851:6";
            this.parameterControl0x5851Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label9
            // 
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.UseCompatibleTextRendering = true;
            // 
            // parameterControl0x5851Sub2
            // 
            this.parameterControl0x5851Sub2.AllowEdit = false;
            this.parameterControl0x5851Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.ThreeColumnsWithCheckbox;
            resources.ApplyResources(this.parameterControl0x5851Sub2, "parameterControl0x5851Sub2");
            this.parameterControl0x5851Sub2.Name = "parameterControl0x5851Sub2";
            this.parameterControl0x5851Sub2.ParameterId = "I5851:2";
            this.parameterControl0x5851Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5851Sub5
            // 
            this.parameterControl0x5851Sub5.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x5851Sub5, "parameterControl0x5851Sub5");
            this.parameterControl0x5851Sub5.Name = "parameterControl0x5851Sub5";
            this.parameterControl0x5851Sub5.ParameterId = "I5851:5";
            this.parameterControl0x5851Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label8
            // 
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.UseCompatibleTextRendering = true;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.pictureBoxInfoTooltip);
            this.panelTop.Controls.Add(this.label10);
            this.panelTop.Controls.Add(this.flowLayoutPanel1);
            this.panelTop.Controls.Add(this.panelMatrix);
            this.panelTop.Controls.Add(this.linkLabelSystembus);
            this.panelTop.Controls.Add(this.panelStatusMaster);
            this.panelTop.Controls.Add(this.panelStatusSlave);
            this.panelTop.Controls.Add(this.panelErrorSlave);
            this.panelTop.Controls.Add(this.panelSlave1);
            this.panelTop.Controls.Add(this.parameterControl0x2372Sub9);
            this.panelTop.Controls.Add(this.parameterControl0x2371Sub9);
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.devicei900VisualizationControl);
            this.panelTop.Controls.Add(this.pictureBoxRJ45);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            this.panelTop.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTop_Paint);
            this.panelTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelTop_MouseMove);
            // 
            // pictureBoxInfoTooltip
            // 
            this.pictureBoxInfoTooltip.Image = Resource.ic_info_16x16;
            resources.ApplyResources(this.pictureBoxInfoTooltip, "pictureBoxInfoTooltip");
            this.pictureBoxInfoTooltip.Name = "pictureBoxInfoTooltip";
            this.pictureBoxInfoTooltip.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxInfoTooltip, resources.GetString("pictureBoxInfoTooltip.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.buttonRestartCurrentValues);
            this.flowLayoutPanel1.Controls.Add(this.buttonRestartDefaultValues);
            this.flowLayoutPanel1.Controls.Add(this.buttonStopCommunication);
            this.flowLayoutPanel1.Controls.Add(this.panelInProgressLed);
            this.flowLayoutPanel1.Controls.Add(this.panelCanceledLed);
            this.flowLayoutPanel1.Controls.Add(this.panelErrorLed);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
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
            // panelInProgressLed
            // 
            this.panelInProgressLed.Controls.Add(this.label6);
            this.panelInProgressLed.Controls.Add(this.ledControlInProgress);
            resources.ApplyResources(this.panelInProgressLed, "panelInProgressLed");
            this.panelInProgressLed.Name = "panelInProgressLed";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ledControlInProgress
            // 
            this.ledControlInProgress.BitExpression = null;
            resources.ApplyResources(this.ledControlInProgress, "ledControlInProgress");
            this.ledControlInProgress.Name = "ledControlInProgress";
            this.ledControlInProgress.ParameterId = null;
            this.ledControlInProgress.TextRequired = false;
            // 
            // panelCanceledLed
            // 
            this.panelCanceledLed.Controls.Add(this.label4);
            this.panelCanceledLed.Controls.Add(this.ledControlCanceled);
            resources.ApplyResources(this.panelCanceledLed, "panelCanceledLed");
            this.panelCanceledLed.Name = "panelCanceledLed";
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
            // 
            // panelErrorLed
            // 
            this.panelErrorLed.Controls.Add(this.label5);
            this.panelErrorLed.Controls.Add(this.ledControlError);
            resources.ApplyResources(this.panelErrorLed, "panelErrorLed");
            this.panelErrorLed.Name = "panelErrorLed";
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
            // 
            // panelMatrix
            // 
            this.panelMatrix.Controls.Add(this.label7);
            resources.ApplyResources(this.panelMatrix, "panelMatrix");
            this.panelMatrix.Name = "panelMatrix";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // linkLabelSystembus
            // 
            resources.ApplyResources(this.linkLabelSystembus, "linkLabelSystembus");
            this.linkLabelSystembus.Name = "linkLabelSystembus";
            this.linkLabelSystembus.TabStop = true;
            this.linkLabelSystembus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // panelStatusMaster
            // 
            this.panelStatusMaster.Controls.Add(this.parameterControl0x5851Sub3);
            this.panelStatusMaster.Controls.Add(this.parameterControl0x5851Sub1);
            resources.ApplyResources(this.panelStatusMaster, "panelStatusMaster");
            this.panelStatusMaster.Name = "panelStatusMaster";
            // 
            // parameterControl0x5851Sub3
            // 
            this.parameterControl0x5851Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x5851Sub3, "parameterControl0x5851Sub3");
            this.parameterControl0x5851Sub3.Name = "parameterControl0x5851Sub3";
            this.parameterControl0x5851Sub3.ParameterId = "I5851:3";
            this.parameterControl0x5851Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5851Sub1
            // 
            this.parameterControl0x5851Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x5851Sub1, "parameterControl0x5851Sub1");
            this.parameterControl0x5851Sub1.Name = "parameterControl0x5851Sub1";
            this.parameterControl0x5851Sub1.ParameterId = "I5851:1";
            this.parameterControl0x5851Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelStatusSlave
            // 
            this.panelStatusSlave.Controls.Add(this.parameterControl0x2379Sub0);
            this.panelStatusSlave.Controls.Add(this.parameterControl0x2378Sub0);
            resources.ApplyResources(this.panelStatusSlave, "panelStatusSlave");
            this.panelStatusSlave.Name = "panelStatusSlave";
            // 
            // parameterControl0x2379Sub0
            // 
            this.parameterControl0x2379Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2379Sub0, "parameterControl0x2379Sub0");
            this.parameterControl0x2379Sub0.Name = "parameterControl0x2379Sub0";
            this.parameterControl0x2379Sub0.ParameterId = "I2379:0";
            this.parameterControl0x2379Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2378Sub0
            // 
            this.parameterControl0x2378Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2378Sub0, "parameterControl0x2378Sub0");
            this.parameterControl0x2378Sub0.Name = "parameterControl0x2378Sub0";
            this.parameterControl0x2378Sub0.ParameterId = "I2378:0";
            this.parameterControl0x2378Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // panelErrorSlave
            // 
            this.panelErrorSlave.Controls.Add(this.parameterControl0x10F1Sub2);
            this.panelErrorSlave.Controls.Add(this.label2);
            resources.ApplyResources(this.panelErrorSlave, "panelErrorSlave");
            this.panelErrorSlave.Name = "panelErrorSlave";
            // 
            // parameterControl0x10F1Sub2
            // 
            resources.ApplyResources(this.parameterControl0x10F1Sub2, "parameterControl0x10F1Sub2");
            this.parameterControl0x10F1Sub2.Name = "parameterControl0x10F1Sub2";
            this.parameterControl0x10F1Sub2.ParameterId = "I10F1:2";
            this.parameterControl0x10F1Sub2.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x10F1Sub2.Load += new System.EventHandler(this.parameterControl0x10F1Sub2_Load);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelSlave1
            // 
            this.panelSlave1.Controls.Add(this.parameterControl0x2020Sub6);
            this.panelSlave1.Controls.Add(this.parameterControl0x2020Sub5);
            this.panelSlave1.Controls.Add(this.parameterControl0x2020Sub1);
            this.panelSlave1.Controls.Add(this.parameterControl0x2020Sub4);
            this.panelSlave1.Controls.Add(this.parameterControl0x2020Sub3);
            this.panelSlave1.Controls.Add(this.parameterControl0x2020Sub2);
            resources.ApplyResources(this.panelSlave1, "panelSlave1");
            this.panelSlave1.Name = "panelSlave1";
            // 
            // parameterControl0x2020Sub6
            // 
            this.parameterControl0x2020Sub6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2020Sub6, "parameterControl0x2020Sub6");
            this.parameterControl0x2020Sub6.Name = "parameterControl0x2020Sub6";
            this.parameterControl0x2020Sub6.ParameterId = "I2020:6";
            this.parameterControl0x2020Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2020Sub5
            // 
            this.parameterControl0x2020Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2020Sub5, "parameterControl0x2020Sub5");
            this.parameterControl0x2020Sub5.Name = "parameterControl0x2020Sub5";
            this.parameterControl0x2020Sub5.ParameterId = "I2020:5";
            this.parameterControl0x2020Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2020Sub1
            // 
            this.parameterControl0x2020Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2020Sub1, "parameterControl0x2020Sub1");
            this.parameterControl0x2020Sub1.Name = "parameterControl0x2020Sub1";
            this.parameterControl0x2020Sub1.ParameterId = "I2020:1";
            this.parameterControl0x2020Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2020Sub4
            // 
            this.parameterControl0x2020Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2020Sub4, "parameterControl0x2020Sub4");
            this.parameterControl0x2020Sub4.Name = "parameterControl0x2020Sub4";
            this.parameterControl0x2020Sub4.ParameterId = "I2020:4";
            this.parameterControl0x2020Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2020Sub3
            // 
            this.parameterControl0x2020Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2020Sub3, "parameterControl0x2020Sub3");
            this.parameterControl0x2020Sub3.Name = "parameterControl0x2020Sub3";
            this.parameterControl0x2020Sub3.ParameterId = "I2020:3";
            this.parameterControl0x2020Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2020Sub2
            // 
            this.parameterControl0x2020Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2020Sub2, "parameterControl0x2020Sub2");
            this.parameterControl0x2020Sub2.Name = "parameterControl0x2020Sub2";
            this.parameterControl0x2020Sub2.ParameterId = "I2020:2";
            this.parameterControl0x2020Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2372Sub9
            // 
            this.parameterControl0x2372Sub9.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2372Sub9, "parameterControl0x2372Sub9");
            this.parameterControl0x2372Sub9.Name = "parameterControl0x2372Sub9";
            this.parameterControl0x2372Sub9.ParameterId = "I2372:9";
            this.parameterControl0x2372Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2371Sub9
            // 
            this.parameterControl0x2371Sub9.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.SingleLabel;
            resources.ApplyResources(this.parameterControl0x2371Sub9, "parameterControl0x2371Sub9");
            this.parameterControl0x2371Sub9.Name = "parameterControl0x2371Sub9";
            this.parameterControl0x2371Sub9.ParameterId = "I2371:9";
            this.parameterControl0x2371Sub9.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // devicei900VisualizationControl
            // 
            resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            // 
            // pictureBoxRJ45
            // 
            this.pictureBoxRJ45.Image = Resource.RJ45_R_125x125;
            resources.ApplyResources(this.pictureBoxRJ45, "pictureBoxRJ45");
            this.pictureBoxRJ45.Name = "pictureBoxRJ45";
            this.pictureBoxRJ45.TabStop = false;
            // 
            // parameterValueComponent0x2372Sub9
            // 
            this.parameterValueComponent0x2372Sub9.ParameterId = "I2372:9";
            this.parameterValueComponent0x2372Sub9.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2372Sub9.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2372Sub9_ParameterResultNotified);
            // 
            // parameterValueComponent0x2371Sub9
            // 
            this.parameterValueComponent0x2371Sub9.ParameterId = "I2371:9";
            this.parameterValueComponent0x2371Sub9.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2371Sub9.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2371Sub9_ParameterResultNotified);
            // 
            // parameterValueComponent_0x5850Sub1
            // 
            this.parameterValueComponent_0x5850Sub1.ParameterId = "I5850:1";
            this.parameterValueComponent_0x5850Sub1.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x5850Sub1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x5850Sub1_ParameterResultNotified);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // OnboardEtherCATControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "OnboardEtherCATControl";
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelMain.ResumeLayout(false);
            this.expandablePanelDetailDiagnose.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoTooltip)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panelInProgressLed.ResumeLayout(false);
            this.panelInProgressLed.PerformLayout();
            this.panelCanceledLed.ResumeLayout(false);
            this.panelCanceledLed.PerformLayout();
            this.panelErrorLed.ResumeLayout(false);
            this.panelErrorLed.PerformLayout();
            this.panelMatrix.ResumeLayout(false);
            this.panelMatrix.PerformLayout();
            this.panelStatusMaster.ResumeLayout(false);
            this.panelStatusSlave.ResumeLayout(false);
            this.panelErrorSlave.ResumeLayout(false);
            this.panelErrorSlave.PerformLayout();
            this.panelSlave1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Created in InitializeComponent. It owns the three ParameterValueComponent instances and
        /// toolTip1.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelMain;
        /// <summary>
        /// Bound to I2372:9 through the parameter monitor. Its results go to the handler that swaps
        /// the status panels.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2372Sub9;
        /// <summary>
        /// Bound to I2371:9. Its results decide between panelSlave1 and panelMatrix.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2371Sub9;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelDetailDiagnose;
        /// <summary>
        /// Given its device only when the detail panel is expanded. Its progress events rewrite the
        /// panel header.
        /// </summary>
        private Lanrovel.ParameterDialogs.Devicei900.Common.EtherCatTableControl etherCatTableControl;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5851Sub7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5851Sub6;
        private System.Windows.Forms.Label label9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5851Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5851Sub5;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Bound to I5850:1. Its results set the three LEDs.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_0x5850Sub1;
        /// <summary>
        /// Carries both the fixed tooltip of pictureBoxInfoTooltip and the offline hint shown over
        /// the buttons.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Its MouseMove handler shows and hides the offline hint.
        /// </summary>
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Its caption and visibility come from Initialize, and its Enabled state from
        /// RefreshControls. Each click writes one command value to 0x5850:1.
        /// </summary>
        private System.Windows.Forms.Button buttonRestartCurrentValues;
        private System.Windows.Forms.Button buttonRestartDefaultValues;
        private System.Windows.Forms.Button buttonStopCommunication;
        private System.Windows.Forms.Panel panelInProgressLed;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// ParameterId is null, so the LED state is set only by the 0x5850:1 handler.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlInProgress;
        private System.Windows.Forms.Panel panelCanceledLed;
        private System.Windows.Forms.Label label4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlCanceled;
        private System.Windows.Forms.Panel panelErrorLed;
        private System.Windows.Forms.Label label5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlError;
        /// <summary>
        /// Shares panelSlave1's location, and only one of the two is made visible by the 0x2371:9
        /// handler.
        /// </summary>
        private System.Windows.Forms.Panel panelMatrix;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Its Tag holds the target dialog id that linkLabel_LinkClicked reads.
        /// </summary>
        private System.Windows.Forms.LinkLabel linkLabelSystembus;
        /// <summary>
        /// Shown for a verified 1 of 0x2372:9. It is hidden for a verified 0 or an unverified
        /// value.
        /// </summary>
        private System.Windows.Forms.Panel panelStatusMaster;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5851Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5851Sub1;
        private System.Windows.Forms.Panel panelStatusSlave;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2379Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2378Sub0;
        /// <summary>
        /// Hidden at the start of every 0x2371:9 result, and shown again only for a verified 0.
        /// </summary>
        private System.Windows.Forms.Panel panelErrorSlave;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x10F1Sub2;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Holds the 0x2020 parameter controls. It is shown for a verified 0 of 0x2371:9 and hidden
        /// for a verified 1.
        /// </summary>
        private System.Windows.Forms.Panel panelSlave1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2020Sub6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2020Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2020Sub1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2020Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2020Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2020Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2372Sub9;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2371Sub9;
        private System.Windows.Forms.Label label3;
        private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl;
        private System.Windows.Forms.PictureBox pictureBoxRJ45;
        /// <summary>
        /// Its resource text is replaced in Initialize with two lines from Resource.
        /// </summary>
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBoxInfoTooltip;
    }
}

/*
 * Drives an EtherCAT settings page for a device. Controls bound in the designer show parameters of
 * indexes 0x2361, 0x2362, 0x2368 and 0x2369, while index 0x2360 sub 0 backs three status LEDs and
 * a restart button. Initialize fetches the services, takes the button and LED captions from the
 * value names of 0x2360, and hides those whose name comes back as "???". OnShow and OnHide add and
 * remove the handlers for connection state and execution level changes, and each change goes
 * through RefreshControls. A click writes 1 to 0x2360 sub 0, and the value component's result
 * handler turns the reported state into at most one lit LED.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Action;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.EtherCat
{
    /// <summary>
    /// Initialize must run before the first OnShow, because OnShow and OnHide use the connection
    /// manager fetched there. The handlers that OnShow adds are removed only by OnHide.
    /// </summary>
    public class EtherCatControl : ParameterDialogBase
    {
        #region Fields

        /// <summary>
        /// Used by the parameter lookup in Initialize, by the restart click guard, and by
        /// WriteParameterValue for both Parse and Write.
        /// </summary>
        private IIndexParameterManager indexParameterManager;
        /// <summary>
        /// Fetched only in Initialize. OnShow, OnHide and the connection handler all dereference
        /// it, so calling OnShow first would throw a NullReferenceException.
        /// </summary>
        private IConnectionManager connectionManager;
        /// <summary>
        /// Cached copy read by RefreshControls. It is refreshed in Initialize, in OnShow and on
        /// each connection state change, but not when only the execution level changes.
        /// </summary>
        private ConnectionState connectionState;
        /// <summary>
        /// Backing field for the ActionManager property. It stays null until that property is first
        /// read, and Dispose relies on that to know whether a handler was ever added.
        /// </summary>
        private IActionManager actionManager;

        #endregion

        #region Constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        public EtherCatControl()
        {
            // Call for initializing components
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the parameter dialog.
        /// </summary>
        /// <param name="device">The instance of the device.</param>
        /// <param name="description">The using description.</param>
        /// <param name="container">The connection container.</param>
        /// <remarks>
        /// Call the method base.Initialize(...) at the beginning of this method.
        /// </remarks>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // This must be set before the parameter lookup below and before any restart click.
            indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

            //Initialize device visu
            devicei900VisualizationControl.Initialize(device);

            //Instanciate services
            connectionManager = SystemManager.GetService<IConnectionManager>();

            //Get state
            connectionState = connectionManager.GetConnectionState(device);

            // Subscribing here means execution level changes refresh the button even before the
            // first OnShow. OnShow later removes and re-adds this handler so that only one copy
            // exists.
            ActionManager.ExecutionLevelChanged += ActionManager_ExecutionLevelChanged;

            // Convert.ToUInt32 reads "2360" as hexadecimal, so this is index 0x2360 (9024), sub 0.
            // The restart button writes the same index, and the designer binds the LED component
            // to "I2360:0". The tooltips show the values 10, 11 and 12, which match the cases in
            // the result handler below.
            var parameter = indexParameterManager.GetParameter(device, new IndexId(Convert.ToUInt32("2360", 16), 0));
            // When the parameter is not found, SetToolTipText is not called and the LEDs keep only
            // the tooltips the designer assigned through toolTip1.
            if(parameter != null)
            {
                // With a FullName of, say, P, the in-progress tooltip reads "(P) = 10".
                ledControlInProgress.SetToolTipText(string.Format("({0}) = {1}", parameter.FullName, 10));
                ledControlCanceled.SetToolTipText(string.Format("({0}) = {1}", parameter.FullName, 11));
                ledControlError.SetToolTipText(string.Format("({0}) = {1}", parameter.FullName, 12));
            }

            //auto visibility
            buttonRestartCurrentValues.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(Convert.ToUInt32("2360", 16), 0), 1 );
            // A name of "???" is taken to mean value 1 has no name for this device, so the restart
            // button is hidden rather than shown with that text.
            if (buttonRestartCurrentValues.Text == "???")
            {
                // Only Visible changes here. RefreshControls still sets Enabled later, and that
                // does not make the button visible again.
                buttonRestartCurrentValues.Visible = false;
            }

            //In Progress
            label2.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(Convert.ToUInt32("2360", 16), 0), 10);
            // The same "???" check applies to each LED: if state 10, 11 or 12 has no name, both
            // its label and its LED are hidden.
            if (label2.Text == "???")
            {
                // A hidden LED still has its LedState set by the result handler; it simply cannot
                // be seen.
                ledControlInProgress.Visible = false;
                label2.Visible = false;
            }
            //Canceled
            label4.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(Convert.ToUInt32("2360", 16), 0), 11);
            if (label4.Text == "???")
            {
                ledControlCanceled.Visible = false;
                label4.Visible = false;
            }
            //Error
            label5.Text = Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterValueName(device, new IndexId(Convert.ToUInt32("2360", 16), 0), 12);
            if (label5.Text == "???")
            {
                ledControlError.Visible = false;
                label5.Visible = false;
            }
        }

       /// <summary>
       /// Runs for every execution level change while subscribed. It reuses the cached
       /// connectionState instead of asking the connection manager again.
       /// </summary>
       private void ActionManager_ExecutionLevelChanged(object sender, ActionManagerEventArgs e)
        {
            RefreshControls();
        }

        #region Get called when the control is shown

        /// <summary>
        /// This method is called when the control is shown
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();

            //shown on the right position
            devicei900VisualizationControl.OnShow();

            //Get state
            connectionState = connectionManager.GetConnectionState(Device);

            //UI related to connection etc
            RefreshControls();

            //Register for changes during runtime
            connectionManager.ConnectionStateChanged += connectionManager_ConnectionStateChanged;

            // Removing before adding keeps a single subscription. On the first show, Initialize's
            // handler is removed and one is added back, so RefreshControls runs once per change,
            // not twice. After OnHide, the removal finds nothing and the add restores the handler.
            ActionManager.ExecutionLevelChanged -= ActionManager_ExecutionLevelChanged;
            ActionManager.ExecutionLevelChanged += ActionManager_ExecutionLevelChanged;
        }

        #endregion

        #region Get called when the control is hidden

        /// <summary>
        /// This method is called when the control is hidden.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();

            //shown on the right position
            devicei900VisualizationControl.OnHide();

            //Deregister for changes during runtime
            connectionManager.ConnectionStateChanged -= connectionManager_ConnectionStateChanged;

            // After this the control has neither handler, including the one Initialize added, so
            // nothing refreshes while it is hidden until OnShow adds them back.
            ActionManager.ExecutionLevelChanged -= ActionManager_ExecutionLevelChanged;
        }

        #endregion

        #region Device manager event handlers

        /// <summary>
        /// Handles changed connection state.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The device event argument.</param>
        private void connectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            //Get state
            connectionState = connectionManager.GetConnectionState(Device);

            //UI datat is changed
            RefreshControls();
        }

        #endregion

        #region ActionManager
        /// <summary>
        /// Fetched on first use and then cached. Initialize subscribes through this property before
        /// OnShow runs, so it must not rely on anything that OnShow sets up.
        /// </summary>
        private IActionManager ActionManager => actionManager ?? (actionManager = SystemManager.GetService<IActionManager>());

        #endregion

        #region Ui related handling
        /// <summary>
        /// Refreshes all controls of form.
        /// </summary>
        private void RefreshControls()
        {
            //restart button
            if ((connectionState == ConnectionState.Connected) &&
                (ActionManager.ExecutionLevel.Equals(ActionManagerExecutionLevel.ConfigurationView)))
                buttonRestartCurrentValues.Enabled = true;
            else
                buttonRestartCurrentValues.Enabled = false;

        }

        #region Parameter result
        /// <summary>
        /// Shows the restart state on the three LEDs, at most one lit. All three are cleared first,
        /// so a null, failed or unverified result leaves every LED off.
        /// </summary>
        private void parameterValueComponent_0x2380Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            ledControlInProgress.LedState = false;
            ledControlCanceled.LedState = false;
            ledControlError.LedState = false;

            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            // The -1 stays when the value is not verified. It then falls to the default case, so
            // an unconfirmed value never lights an LED.
            int state = -1;
            if (e.ParameterResult.ParameterValue.IsVerified)
            {
                // Convert.ToInt32 accepts numeric types and numeric strings, so a DeviceValue of
                // 11 or "11" both give state 11.
                state = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }

            // 10 lights the in-progress LED, 11 the canceled LED and 12 the error LED, in line
            // with the labels and tooltips set in Initialize. Any other value turns all three off.
            switch (state)
            {
                case 10:
                    ledControlInProgress.LedState = true;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = false;
                    break;
                case 11:
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = true;
                    ledControlError.LedState = false;
                    break;
                case 12:
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = true;
                    break;
                // Also reached for the unverified -1 and for 1, the value the restart button
                // writes.
                default:
                    ledControlInProgress.LedState = false;
                    ledControlCanceled.LedState = false;
                    ledControlError.LedState = false;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Tells the user of a failed write, with its message.
        /// </summary>
        private void ShowWriteError(IResult<IParameterValue> result)
        {
            // A result without an error shows nothing, so a successful write gives no confirmation
            // here.
            if (result.HasError)
            {
                // The message box is owned by this control. Its text is the localized write-error
                // message, a line break, then the result's ErrorObject.
                MessageBox.Show(this, Resource.ErrorWhileWritingParameter + "\n" + result.ErrorObject, Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Write a value for a parameter.
        /// </summary>
        /// <returns>Result of writing the value.</returns>
        private IResult<IParameterValue> WriteParameterValue(IParameter parameter, string valueString)
        {
            // A missing parameter gives a failed result and nothing is written.
            if (parameter == null)
            {
                return new Result<IParameterValue>(null, "Parameter not found.");
            }

            // parse value
            IParseResult parseResult = indexParameterManager.Parse(parameter, valueString, System.Globalization.CultureInfo.InvariantCulture);

            // write value
            if (parseResult.Successful == false)
                return new Result<IParameterValue>(null, parseResult.Message);
            else
            {
                // Parsing used the invariant culture, so "1" is read the same way in any user
                // locale, and only a successful parse reaches this write.
                IParameterResult parameterResult = indexParameterManager.Write(parseResult.Value);
                // On a write error the returned value is null and only the error text is kept.
                if (parameterResult.HasError)
                    return new Result<IParameterValue>(null, parameterResult.Error);
                // On success the written value is returned together with whatever Error text the
                // write reported.
                return new Result<IParameterValue>(parameterResult.ParameterValue, parameterResult.Error);
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// indexParameterManager is set only in Initialize, so a click before that does nothing.
        /// </summary>
        private void buttonRestartCurrentValues_Click(object sender, EventArgs e)
        { if (indexParameterManager == null)
              return;

            // Writes 1 to 0x2360 sub 0. The button's caption is the name of this same value 1.
            IIndexParameter indexParameter = indexParameterManager.GetIndexParameter(Device, 0x2360, 0);
            // A failed lookup, parse or write ends in a message box. The LEDs are not touched
            // here; they change only when the value component bound to I2360:0 reports a result.
            ShowWriteError(WriteParameterValue(indexParameter, "1"));
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and the parameter value component, because both are
            // created with this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Every subscription goes through the ActionManager property, which fills this field,
            // so a null field means there is no handler to remove.
            if (disposing && (actionManager != null))
            {
                actionManager.ExecutionLevelChanged -= ActionManager_ExecutionLevelChanged;
            }
            // Runs last, so the base class is disposed after this class has released its own
            // parts.
            base.Dispose(disposing);
        }

        #region Code generated by the Windows Forms Designer

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtherCatControl));
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl0x2361Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2362Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2362Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2362Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2362Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonRestartCurrentValues = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxRJ45 = new System.Windows.Forms.PictureBox();
            this.pictureBoxProfinet = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ledControlInProgress = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label4 = new System.Windows.Forms.Label();
            this.ledControlCanceled = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ledControlError = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.parameterValueComponent_0x2380Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterControl0x2362Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.devicei900VisualizationControl = new Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl();
            this.parameterControl0x2362Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2362Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2362Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2368Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x2369Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfinet)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl0x2361Sub4
            // 
            resources.ApplyResources(this.parameterControl0x2361Sub4, "parameterControl0x2361Sub4");
            this.parameterControl0x2361Sub4.Name = "parameterControl0x2361Sub4";
            this.parameterControl0x2361Sub4.ParameterId = "I2361:4";
            this.parameterControl0x2361Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2362Sub4
            // 
            this.parameterControl0x2362Sub4.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2362Sub4, "parameterControl0x2362Sub4");
            this.parameterControl0x2362Sub4.Name = "parameterControl0x2362Sub4";
            this.parameterControl0x2362Sub4.ParameterId = "I2362:4";
            this.parameterControl0x2362Sub4.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2362Sub6
            // 
            this.parameterControl0x2362Sub6.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2362Sub6, "parameterControl0x2362Sub6");
            this.parameterControl0x2362Sub6.Name = "parameterControl0x2362Sub6";
            this.parameterControl0x2362Sub6.ParameterId = "I2362:6";
            this.parameterControl0x2362Sub6.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2362Sub7
            // 
            this.parameterControl0x2362Sub7.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2362Sub7, "parameterControl0x2362Sub7");
            this.parameterControl0x2362Sub7.Name = "parameterControl0x2362Sub7";
            this.parameterControl0x2362Sub7.ParameterId = "I2362:7";
            this.parameterControl0x2362Sub7.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2362Sub8
            // 
            this.parameterControl0x2362Sub8.AllowEdit = false;
            resources.ApplyResources(this.parameterControl0x2362Sub8, "parameterControl0x2362Sub8");
            this.parameterControl0x2362Sub8.Name = "parameterControl0x2362Sub8";
            this.parameterControl0x2362Sub8.ParameterId = "I2362:8";
            this.parameterControl0x2362Sub8.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // buttonRestartCurrentValues
            // 
            resources.ApplyResources(this.buttonRestartCurrentValues, "buttonRestartCurrentValues");
            this.buttonRestartCurrentValues.Name = "buttonRestartCurrentValues";
            this.buttonRestartCurrentValues.UseVisualStyleBackColor = true;
            this.buttonRestartCurrentValues.Click += new System.EventHandler(this.buttonRestartCurrentValues_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBoxRJ45
            // 
            this.pictureBoxRJ45.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.RJ45_125x125;
            resources.ApplyResources(this.pictureBoxRJ45, "pictureBoxRJ45");
            this.pictureBoxRJ45.Name = "pictureBoxRJ45";
            this.pictureBoxRJ45.TabStop = false;
            // 
            // pictureBoxProfinet
            // 
            this.pictureBoxProfinet.Image = global::Lanrovel.ParameterDialogs.Devicei900.Resource.EtherCATLogo_200x75;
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
            this.ledControlCanceled.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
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
            this.ledControlError.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Green;
            resources.ApplyResources(this.ledControlError, "ledControlError");
            this.ledControlError.Name = "ledControlError";
            this.ledControlError.ParameterId = null;
            this.ledControlError.TextRequired = false;
            this.toolTip1.SetToolTip(this.ledControlError, resources.GetString("ledControlError.ToolTip"));
            // 
            // parameterValueComponent_0x2380Sub0
            // 
            this.parameterValueComponent_0x2380Sub0.ParameterId = "I2360:0";
            this.parameterValueComponent_0x2380Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent_0x2380Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_0x2380Sub0_ParameterResultNotified);
            // 
            // parameterControl0x2362Sub1
            // 
            this.parameterControl0x2362Sub1.AllowEdit = false;
            this.parameterControl0x2362Sub1.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2362Sub1, "parameterControl0x2362Sub1");
            this.parameterControl0x2362Sub1.Name = "parameterControl0x2362Sub1";
            this.parameterControl0x2362Sub1.ParameterId = "I2362:1";
            this.parameterControl0x2362Sub1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // devicei900VisualizationControl
            // 
            resources.ApplyResources(this.devicei900VisualizationControl, "devicei900VisualizationControl");
            this.devicei900VisualizationControl.Name = "devicei900VisualizationControl";
            // 
            // parameterControl0x2362Sub2
            // 
            this.parameterControl0x2362Sub2.AllowEdit = false;
            this.parameterControl0x2362Sub2.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2362Sub2, "parameterControl0x2362Sub2");
            this.parameterControl0x2362Sub2.Name = "parameterControl0x2362Sub2";
            this.parameterControl0x2362Sub2.ParameterId = "I2362:2";
            this.parameterControl0x2362Sub2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2362Sub3
            // 
            this.parameterControl0x2362Sub3.AllowEdit = false;
            this.parameterControl0x2362Sub3.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2362Sub3, "parameterControl0x2362Sub3");
            this.parameterControl0x2362Sub3.Name = "parameterControl0x2362Sub3";
            this.parameterControl0x2362Sub3.ParameterId = "I2362:3";
            this.parameterControl0x2362Sub3.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2362Sub5
            // 
            this.parameterControl0x2362Sub5.AllowEdit = false;
            this.parameterControl0x2362Sub5.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2362Sub5, "parameterControl0x2362Sub5");
            this.parameterControl0x2362Sub5.Name = "parameterControl0x2362Sub5";
            this.parameterControl0x2362Sub5.ParameterId = "I2362:5";
            this.parameterControl0x2362Sub5.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2368Sub0
            // 
            this.parameterControl0x2368Sub0.AllowEdit = false;
            this.parameterControl0x2368Sub0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2368Sub0, "parameterControl0x2368Sub0");
            this.parameterControl0x2368Sub0.Name = "parameterControl0x2368Sub0";
            this.parameterControl0x2368Sub0.ParameterId = "I2368:0";
            this.parameterControl0x2368Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x2369Sub0
            // 
            this.parameterControl0x2369Sub0.AllowEdit = false;
            this.parameterControl0x2369Sub0.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x2369Sub0, "parameterControl0x2369Sub0");
            this.parameterControl0x2369Sub0.Name = "parameterControl0x2369Sub0";
            this.parameterControl0x2369Sub0.ParameterId = "I2369:0";
            this.parameterControl0x2369Sub0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.parameterControl0x2369Sub0);
            this.Controls.Add(this.parameterControl0x2368Sub0);
            this.Controls.Add(this.parameterControl0x2362Sub5);
            this.Controls.Add(this.parameterControl0x2362Sub3);
            this.Controls.Add(this.parameterControl0x2362Sub2);
            this.Controls.Add(this.devicei900VisualizationControl);
            this.Controls.Add(this.parameterControl0x2362Sub1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ledControlError);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ledControlCanceled);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ledControlInProgress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pictureBoxRJ45);
            this.Controls.Add(this.pictureBoxProfinet);
            this.Controls.Add(this.buttonRestartCurrentValues);
            this.Controls.Add(this.parameterControl0x2362Sub8);
            this.Controls.Add(this.parameterControl0x2362Sub7);
            this.Controls.Add(this.parameterControl0x2362Sub6);
            this.Controls.Add(this.parameterControl0x2362Sub4);
            this.Controls.Add(this.parameterControl0x2361Sub4);
            this.Controls.Add(this.label1);
            this.Name = "EtherCatControl";
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2361Sub4, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub4, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub6, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub7, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub8, 0);
            this.Controls.SetChildIndex(this.buttonRestartCurrentValues, 0);
            this.Controls.SetChildIndex(this.pictureBoxProfinet, 0);
            this.Controls.SetChildIndex(this.pictureBoxRJ45, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.ledControlInProgress, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.ledControlCanceled, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.ledControlError, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub1, 0);
            this.Controls.SetChildIndex(this.devicei900VisualizationControl, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub2, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub3, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2362Sub5, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2368Sub0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x2369Sub0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRJ45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProfinet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Created first in InitializeComponent and passed to the tooltip and value component
        /// constructors, so Dispose releases them along with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The only parameter control here whose AllowEdit is not set to false in the designer; it
        /// is bound to I2361:4.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2361Sub4;
        /// <summary>
        /// Read-only display of I2362:4, fed by the shared parameterMonitorComponent like the other
        /// parameter controls.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub7;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub8;
        /// <summary>
        /// Caption and visibility are set once in Initialize, while Enabled is recomputed on every
        /// RefreshControls call.
        /// </summary>
        private System.Windows.Forms.Button buttonRestartCurrentValues;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBoxRJ45;
        private System.Windows.Forms.PictureBox pictureBoxProfinet;
        /// <summary>
        /// Captioned in Initialize with the name of state 10 of 0x2360 sub 0, next to the
        /// in-progress LED.
        /// </summary>
        private System.Windows.Forms.Label label2;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlInProgress;
        /// <summary>
        /// Captioned with the name of state 11, next to the canceled LED.
        /// </summary>
        private System.Windows.Forms.Label label4;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlCanceled;
        /// <summary>
        /// Captioned with the name of state 12, next to the error LED.
        /// </summary>
        private System.Windows.Forms.Label label5;
        private Lanrovel.Gui.ParameterToolbox.LedControl ledControlError;
        /// <summary>
        /// Bound in the designer to I2360:0. Its ParameterResultNotified event is the only path
        /// that lights the three LEDs.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_0x2380Sub0;
        /// <summary>
        /// Read-only display of I2362:1 with LanrovelLayout 1, the same layout used by subs 2, 3
        /// and 5 and by 0x2368 and 0x2369.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub1;
        /// <summary>
        /// Initialized with the device in Initialize and told of every OnShow and OnHide of this
        /// control.
        /// </summary>
        private Lanrovel.ParameterDialogs.Devicei900.Common.Devicei900VisualizationControl devicei900VisualizationControl;
        /// <summary>
        /// Holds the per-LED tooltip strings that the designer loads from resources.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub3;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub5;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2368Sub0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2369Sub0;
        #endregion
        #endregion
    }
}

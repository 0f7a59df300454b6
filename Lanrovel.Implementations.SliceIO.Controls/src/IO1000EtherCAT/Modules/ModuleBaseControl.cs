namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Modules
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Common;
    using Lanrovel.Gui.ParameterToolbox;
    using Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.Common;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Action;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Microsoft.Practices.ObjectBuilder2;
    using Unity;

    /// <summary>
    /// Modules base class which is having implementation for statuses update and absolute monitoring
    /// </summary>
    public partial class ModuleBaseControl : UserControl, IParameterSubscriber
    {
        #region Constantes

        /// <summary>
        /// These six colours pair a connection state with whether a text box is writable.
        /// InitializeControlBackColor picks one pair, and AssignControlBackColor applies it
        /// according to each box's ReadOnly flag.
        /// </summary>
        internal static readonly Color OfflineReadOnlyBackColor = Colors.OfflineReadOnlyValue;
        internal static readonly Color OfflineWriteableBackColor = SystemColors.Window;
        internal static readonly Color OnlineReadOnlyBackColor = Colors.DeviceReadOnlyValue;
        internal static readonly Color OnlineWriteableBackColor = Colors.DeviceValue;
        internal static readonly Color OnlineErrorReadonlyBackColor = Colors.ReadError;
        internal static readonly Color OnlineErrorWriteableBackColor = Colors.WriteError;

        #endregion
        #region Fields

        /// <summary>
        /// The back color value of read only control
        /// </summary>
        protected Color readOnlyBackColor;

        /// <summary>
        /// The backColor
        /// </summary>
        protected Color writeableBackColor;

        /// <summary>
        /// The module that is associated to the module specific control
        /// </summary>
        protected IDeviceModule module;

        /// <summary>
        /// The device
        /// </summary>
        protected IDevice device;

        /// <summary>
        /// The slot offset
        /// </summary>
        protected int slotOffset;

        /// <summary>
        /// Determines whether  connection state is Online
        /// </summary>
        protected bool isOnlineDevice;

        /// <summary>
        /// Online, Offline, Connectting or Disconnect connection state
        /// </summary>
        private ConnectionState connectionState;

        /// <summary>
        /// The tracing
        /// </summary>
        protected ITracing tracing;

        /// <summary>
        /// Gets the <see cref="IDeviceModuleManager" />.
        /// </summary>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        /// <summary>
        /// Gets the <see cref="IParameterManager" />.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// The action manager component is used to interact with commands being received during playback.
        /// </summary>
        [Dependency]
        public IActionManager ActionManager { get; set; }

        /// <summary>
        /// Used to subscribe to device connection state change event. 
        /// This Property helps to update the read only value
        /// of the device online offline status.
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Result monitor clients.
        /// </summary>
        private readonly List<MultiParameterValueTextBoxControl> multiParameterValueTextBoxControls =
            new List<MultiParameterValueTextBoxControl>();

        /// <summary>
        /// Clients already bound to a parameter. UpdateParameterMonitor checks this list so that
        /// each control is initialised only once, even when the subscription is rebuilt.
        /// </summary>
        private readonly List<IParameterMonitorClient> parameterMonitorClients = new List<IParameterMonitorClient>();

        /// <summary>
        /// List of parameters to subscribe
        /// </summary>
        private readonly List<IParameter> parametersToSubscribe = new List<IParameter>();

        /// <summary>
        /// Current action manager execution level.
        /// </summary>
        protected ActionManagerExecutionLevel executionLevel = ActionManagerExecutionLevel.Synchronous;

        #endregion

        #region Properties and Initialization

        /// <summary>
        /// Gets the parameter monitors.
        /// </summary>
        protected IEnumerable<IParameterMonitorClient> ParameterMonitorClients
        {
            get
            {
                return this.parameterMonitorClients;
            }
        }

        /// <summary>
        /// Gets the flag to indicate <see cref="module"/> is not null
        /// </summary>
        protected bool IsDeviceModuleValid => this.module != null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleBaseControl" /> class.
        /// serve as the default parameterless constructor for design time purpose
        /// </summary>
        public ModuleBaseControl()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModuleBaseControl" /> class.
        /// </summary>
        /// <param name="context">The device module</param>
        public ModuleBaseControl(IDeviceModule context)
        {
            // Save this into the service manager for lookup
            if (SystemManager.IsInitialized)
            {
                // Injection fills the [Dependency] properties. Without it they stay null, so only
                // the null-context path below avoids touching them.
                SystemManager.InjectServices(this);
            }

            // This runs before the module check so that the parameterless designer instance still
            // gets its components container.
            this.InitializeComponent();

            this.tracing = SystemManager.GetTracing(this);

            this.module = context;

            // A null module, as from the parameterless constructor, leaves device, colours and
            // slot unset. ClearAndInitializeParameterSubscription also returns early in that case.
            if (!this.IsDeviceModuleValid)
            {
                return;
            }

            // This is required to update the read only back color when the connection state changes
            this.ConnectionManager.ConnectionStateChanged +=
                new EventHandler<DeviceEventArgs>(this.ConnectionManager_ConnectionStateChanged);

            // The device must be resolved first, because InitializeConnection asks for the state
            // of this.device.
            this.device = this.DeviceModuleManager.GetDevice(this.module);
            // The connection state must be read before InitializeControlBackColor, which chooses
            // the colours from it.
            this.InitializeConnection();
            this.InitializeControlBackColor();

            // Initilize slot offset from DeviceModuleManager
            this.InitializeSlot();
        }

        /// <summary>
        /// Handle the connection state change event.
        /// This method helps to update the read only value of the device online offline status.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The device event <see cref="DeviceEventArgs" />.</param>
        private void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Order matters here: refresh the state, recompute the colours, then repaint the
            // existing text boxes. The constructor skips the repaint because Initialize calls
            // AssignControlBackColor itself.
            this.InitializeConnection();
            this.InitializeControlBackColor();
            this.AssignControlBackColor();
        }

        /// <summary>
        /// Initializes the connection state and flag <see cref="isOnlineDevice" />
        /// </summary>
        private void InitializeConnection()
        {
            this.connectionState = this.ConnectionManager.GetConnectionState(this.device);
            // Only Online sets the flag. Every other state counts as not online.
            this.isOnlineDevice = this.connectionState == ConnectionState.Online;
        }

        /// <summary>
        /// Initializes the slot no
        /// </summary>
        private void InitializeSlot()
        {
            ISlot slotPosition = this.DeviceModuleManager.GetSlot(this.module);
            // The container loads module controls only for offsets 1 to 63. GetParameter passes
            // this value minus one, so offset 3 becomes 2.
            this.slotOffset = slotPosition.Offset;
        }

        /// <summary>
        /// Initializes the back color of read only control based on execution level
        /// </summary>
        private void InitializeControlBackColor()
        {
            // Only check Action Manager if it comes to the design time execution.
            if (this.ActionManager != null)
            {
                // Without an action manager the level keeps its default, Synchronous, which gives
                // the editable colour scheme.
                this.executionLevel = this.ActionManager.ExecutionLevel;
            }

            // In Synchronous level, read-only and writable boxes get distinct colours. At any
            // other level both use a read-only colour, which matches ViewOnlyMode locking every
            // box.
            if (this.executionLevel == ActionManagerExecutionLevel.Synchronous)
            {
                if (this.connectionState == ConnectionState.Disconnecting)
                {
                    // Disconnecting marks every field with the read-error colour, whether it is
                    // writable or not.
                    this.readOnlyBackColor = Colors.ReadError;
                    this.writeableBackColor = Colors.ReadError;
                }
                else if (this.connectionState == ConnectionState.Offline)
                {
                    this.readOnlyBackColor = ModuleBaseControl.OfflineReadOnlyBackColor;
                    this.writeableBackColor = ModuleBaseControl.OfflineWriteableBackColor;
                }
                else
                {
                    // Any state other than Disconnecting and Offline, including Online, falls into
                    // the online colours.
                    this.readOnlyBackColor = ModuleBaseControl.OnlineReadOnlyBackColor;
                    this.writeableBackColor = ModuleBaseControl.OnlineWriteableBackColor;
                }
            }
            else
            {
                if (this.connectionState == ConnectionState.Disconnecting)
                {
                    this.readOnlyBackColor = this.writeableBackColor = Colors.ReadError;
                }
                else if (this.connectionState == ConnectionState.Offline)
                {
                    this.readOnlyBackColor = writeableBackColor = OfflineReadOnlyBackColor;
                }
                else
                {
                    this.readOnlyBackColor = writeableBackColor = ModuleBaseControl.OnlineReadOnlyBackColor;
                }
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Assign the back color of read only control
        /// </summary>
        private void AssignControlBackColor()
        {
            // GetControls matches the exact runtime type, so classes derived from TextBox are not
            // recoloured here.
            var textboxlist = this.GetControls(this, typeof(TextBox));

            foreach (TextBox item in textboxlist)
            {
                if (item.ReadOnly)
                {
                    // application try assigning the read only control with read only backcolor
                    item.BackColor = this.readOnlyBackColor;
                }
                else
                {
                    item.BackColor = this.writeableBackColor;
                }
            }
        }

        /// <summary>
        /// Makes controls read only depending an <see cref="executionLevel" />
        /// </summary>
        protected virtual void ViewOnlyMode()
        {
            // Outside Synchronous level every plain TextBox is locked. Nothing here unlocks them
            // if the level changes back.
            if (this.executionLevel != ActionManagerExecutionLevel.Synchronous)
            {
                var textBoxList = this.GetControls(this, typeof(TextBox));

                foreach (TextBox textBox in textBoxList)
                {
                    if (!textBox.ReadOnly)
                    {
                        textBox.ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the GetParameter from the <see cref="IParameterManager" />
        /// IF parameterIdText is available in parameter lib dont use the offset
        /// and if not pass the offset value to get the proper parameter.
        /// </summary>
        /// <param name="parameterIdText">The parameter id as text.</param>
        /// <returns>The <see cref="IParameter" />.</returns>
        protected IParameter GetParameter(string parameterIdText)
        {
            // Uses the control's own slot. For example, slot offset 3 passes offset 2 to
            // ParseParameterId.
            return this.GetParameter(parameterIdText, this.slotOffset - 1);
        }

        /// <summary>
        /// Gets the GetParameter from the <see cref="IParameterManager" />
        /// IF parameterIdText is available in parameter lib dont use the offset
        /// and if not pass the offset value to get the proper parameter.
        /// </summary>
        /// <param name="parameterIdText">The parameter id as text.</param>
        /// <returns>The <see cref="IParameter" />.</returns>
        protected IParameter GetParameter(string parameterIdText, int offset)
        {
            this.tracing.EnterMethod(parameterIdText);

            // A null or empty id yields null, the same result as a parameter that cannot be found.
            if (string.IsNullOrEmpty(parameterIdText))
            {
                return null;
            }

            // Ids without a leading "I" are treated as bare hex text and prefixed. For example,
            // "1A" becomes "I0x1A".
            if (!parameterIdText.StartsWith("I"))
            {
                parameterIdText = "I0x" + parameterIdText;
            }

            ParameterId id = ParameterMonitorComponent.ParseParameterId(parameterIdText, offset);

            if (id == null)
            {
                this.tracing.LeaveMethod(null);
                return null;
            }

            // If ParameterManager was not injected, the result is null, the same as a missing
            // parameter.
            var currentParameter = this.ParameterManager?.GetParameter(this.device, id);

            this.tracing.LeaveMethod(currentParameter);
            return currentParameter;
        }

        /// <summary>
        /// Gets the parameter controls of control type.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="controlType">The control type.</param>
        /// <returns>The parameter controls of control type.</returns>
        protected IEnumerable<IParameterMonitorClient> GetParameterControls(
            IParameter parameter,
            Type controlType)
        {
            List<IParameterMonitorClient> controls = new List<IParameterMonitorClient>();

            // controlType must implement IParameterMonitorClient, otherwise the cast below throws
            // InvalidCastException.
            foreach (Control control in this.GetControls(this, controlType))
            {
                // Find out whether the control is relevant for the parameter.
                var parameterMonitorClient = (IParameterMonitorClient)control;

                // The comparison uses the canonical IdString, which UpdateParameterMonitor writes
                // back into each client's ParameterId.
                if (parameter.Id.IdString.Equals(parameterMonitorClient.ParameterId))
                {
                    controls.Add(parameterMonitorClient);
                }
            }

            return controls;
        }

        /// <summary>
        /// Gets the parameter controls of control type within the given container.
        /// </summary>
        /// <param name="parent">The control container</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="controlType">The control type.</param>
        /// <returns>The parameter controls of control type.</returns>
        protected IEnumerable<IParameterMonitorClient> GetParameterControls(
            Control parent,
            IParameter parameter,
            Type controlType)
        {
            List<IParameterMonitorClient> controls = new List<IParameterMonitorClient>();

            // The same matching as above, but the search is limited to the descendants of parent.
            foreach (Control control in this.GetControls(parent, controlType))
            {
                // Find out whether the control is relevant for the parameter.
                var parameterMonitorClient = (IParameterMonitorClient)control;

                if (parameter.Id.IdString.Equals(parameterMonitorClient.ParameterId))
                {
                    controls.Add(parameterMonitorClient);
                }
            }

            return controls;
        }

        /// <summary>
        /// Sets control visibility to false if the parameter is missing
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="controls">Set of control to on off on negate value of isavailable</param>
        protected void ControlVisibilityOnParameterExist(string id, params Control[] controls)
        {
            IParameter parameter = this.GetParameter(id);
            // Controls are only ever hidden here. When the parameter exists, their visibility is
            // left unchanged.
            if (parameter == null)
            {
                foreach (Control control in controls)
                {
                    control.Visible = false;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Colours are applied before ViewOnlyMode changes ReadOnly. That order does not matter
            // outside Synchronous level, where both colours are the same.
            this.ClearAndInitializeParameterSubscription();
            this.AssignControlBackColor();
            this.ViewOnlyMode();
        }

        /// <summary>
        /// Initialize the parameter subscription.
        /// </summary>
        public virtual void ClearAndInitializeParameterSubscription()
        {
            if (!this.IsDeviceModuleValid)
            {
                return;
            }

            // The current list is unsubscribed, then subscribed again. The list is not emptied,
            // and AddParameterToListForSubscription filters out duplicates.
            this.ClearParameterSubscription();
            this.InitializeParameterSubscription();
        }

        /// <summary>
        /// Clears the parameter subscription.
        /// </summary>
        public void ClearParameterSubscription()
        {
            if (this.parametersToSubscribe.Count > 0)
            {
                this.ParameterManager.Unsubscribe(this, this.parametersToSubscribe);
            }
        }

        /// <summary>
        /// Initializes the parameter monitors.
        /// </summary>
        public void InitializeParameterSubscription()
        {
            // Collect all parameter monitors and resolve the relevant parameters from the parameter manager.
            // Check for all descendant controls for the interface
            this.GetAllChildControls<IParameterMonitorClient>(this)
                .ForEach(this.UpdateParameterMonitor);

            this.GetAllChildControls<MultiParameterValueTextBoxControl>(this)
                .ForEach(
                    c =>
                    {
                        // Keeps each multi-parameter control once across repeated initialisation.
                        if (!this.multiParameterValueTextBoxControls.Contains(c))
                        {
                            this.multiParameterValueTextBoxControls.Add(c);
                        }
                    });

            // Subscribes only when at least one client's parameter was resolved.
            if (this.parametersToSubscribe.Count > 0)
            {
                this.ParameterManager.Subscribe(this, this.parametersToSubscribe);
            }
        }

        #endregion

        #region Message Handling

        /// <summary>
        /// Handle the send (or expedited) result of an operation:
        /// Forward the result to all <see cref="IParameterMonitorClient"/>s.
        /// </summary>
        /// <param name="parameterResult">The parameter result</param>
        public virtual void Notify(IParameterResult parameterResult)
        {
            this.tracing.EnterMethod(parameterResult);

            // Take actions only for relevant parameters.
            foreach (IParameterMonitorClient monitorClient in this.ParameterMonitorClients)
            {
                // Do not handle the notification for Led control if the value is not verified
                if (monitorClient is LedControl)
                {
                    // LED clients receive only results that have a non-null, verified value and no
                    // error. Other clients also receive results that carry an error.
                    if (parameterResult?.ParameterValue?.Value == null
                        || parameterResult.HasError
                        || !parameterResult.ParameterValue.IsVerified)
                    {
                        continue;
                    }
                }
                // An exception from one client is traced, so the remaining clients still receive
                // the result.
                try
                {
                    if (monitorClient.ParameterId == parameterResult?.Parameter.Id.IdString)
                    {
                        monitorClient.Notify(parameterResult);
                    }
                }
                catch (Exception ex)
                {
                    this.tracing.Exception("Error Calling Notify", ex);
                }
            }

            // validate the result for the Multi-Parameter controls
            // Multi-parameter text boxes used to pass slot & index as interval for each textbox
            this.multiParameterValueTextBoxControls.ForEach(x => x.Notify(parameterResult));

            this.tracing.LeaveMethod();
        }

        #endregion
        #region Helper Methods

        /// <summary>
        /// Gets all the controls by  <see cref="Type"/>
        /// </summary>
        /// <param name="control">The current <see cref="Control"/>.</param>
        /// <param name="type">The filter by <see cref="Type"/>.</param>
        /// <returns>IEnumerable control list.</returns>
        public IEnumerable<Control> GetControls(Control control, Type type)
        {
            IEnumerable<Control> controls = control.Controls.Cast<Control>();

            // Walks recursively: the descendants of each child first, then the direct children,
            // filtered by exact type. Hidden controls are included, but the root control itself is
            // not.
            return controls.SelectMany(ctrl => this.GetControls(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Gets all the controls by  <see cref="Type"/>
        /// </summary>
        /// <param name="parent">The current <see cref="Control"/>.</param>
        /// <returns>List of parameter monitor clients.</returns>
        private IEnumerable<T> GetAllChildControls<T>(Control parent)
        {
            List<Control> controls = new List<Control>();
            foreach (Control control in parent.Controls)
            {
                // Hidden controls and their children are skipped. The walk recurses only into
                // Panel and its subclasses, so controls inside other containers are not found.
                if (control.Visible)
                {
                    if (control is Panel)
                    {
                        controls.AddRange(this.GetAllChildControls<T>(control).Cast<Control>());
                    }

                    if (control is T)
                    {
                        controls.Add(control);
                    }
                }
            }

            return controls.Cast<T>();
        }

        /// <summary>
        /// Initializes the specified control with their parameter.
        /// </summary>
        /// <param name="control">The control.</param>
        private void UpdateParameterMonitor(IParameterMonitorClient control)
        {
            // Controls that are already registered are skipped, so calling Initialize again
            // neither re-initialises nor duplicates them.
            if (this.parameterMonitorClients.Contains(control))
            {
                return;
            }

            this.parameterMonitorClients.Add(control);

            IParameter parameter = this.GetParameter(control.ParameterId);
            if (parameter != null)
            {
                this.AddParameterToListForSubscription(parameter);
                // The id is replaced with the manager's canonical form so that Notify and
                // GetParameterControls compare like with like.
                control.ParameterId = parameter.Id.IdString;
                control.Initialize(parameter);
            }
            else
            {
                // The parameter did not resolve: the control is registered but not subscribed.
                control.NotifyParameterNotFound();
            }
        }

        /// <summary>
        /// Add parameter to List of parameters. So that we can subscribe to the parameters of current ModuleBaseControl.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        private void AddParameterToListForSubscription(IParameter parameter)
        {
            if (parameter != null && !this.parametersToSubscribe.Contains(parameter))
            {
                this.parametersToSubscribe.Add(parameter);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Releases the subscription made in InitializeParameterSubscription while managed
            // disposal is still possible.
            if (disposing && this.parametersToSubscribe != null && this.parametersToSubscribe.Count > 0)
            {
                this.ParameterManager.Unsubscribe(this, this.parametersToSubscribe);
            }

            // Detaches the handler so the connection manager no longer calls into or keeps a
            // reference to a disposed control.
            if (this.ConnectionManager != null)
            {
                this.ConnectionManager.ConnectionStateChanged -=
                    new EventHandler<DeviceEventArgs>(this.ConnectionManager_ConnectionStateChanged);
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}

namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.ConnectionManager;
    using Lanrovel.Services.Device;
    using Lanrovel.FunctionExtensions.FactorySettings;
    using System;

    /// <summary>
    /// Factory settings function extension for i900.
    /// </summary>
    public class FactorySettingsFunctionExtensioni900 : IFactorySettingsFunctionExtension
    {
        #region Constants and Fields

        /// <summary>
        /// Tracer implementation.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Caches the reset option control.
        /// </summary>
        private IResetOptions resetOptionsControl;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FactorySettingsFunctionExtensioni900"/> class.
        /// </summary>
        public FactorySettingsFunctionExtensioni900()
        {
            // The tracer is bound to this instance and records entry to and exit from
            // GetFactorySettingsTransfer.
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the function extension context.
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets a value indicating whether the reset action is supported.
        /// </summary>
        public bool CanFactorySettings
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the reset action is supported offline.
        /// </summary>
        public bool CanFactorySettingsOffline
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the control for changing the reset options.
        /// </summary>
        public System.Windows.Forms.Control GetResetOptionControl
        {
            // Returns null when the context is not an IDevice or no connection manager is
            // available. The control is created once and cached. The connection state picks the
            // online or offline variant only on the first call, and later calls return that same
            // instance whatever the state is by then.
            get
            {
                var device = this.Context as IDevice;
                if (device == null)
                {
                    return null;
                }

                var connectionManager = SystemManager.GetService<IConnectionManager>();

                if (connectionManager == null)
                {
                    return null;
                }

                if (connectionManager.GetConnectionState(device) == Model.ConnectionManager.ConnectionState.Online)
                {
                    if (this.resetOptionsControl == null)
                    {
                        this.resetOptionsControl = new ResetOptionsControli900(this.Context); 
                        // Subscribed only when the control is created, so the handler is attached
                        // once per cached instance.
                        this.resetOptionsControl.ResetOptionChanged += this.ResetOptionsControl_ResetOptionChanged;
                    }
                }
                else if (connectionManager.GetConnectionState(device) == Model.ConnectionManager.ConnectionState.Offline)
                {
                    if (this.resetOptionsControl == null)
                    {
                        this.resetOptionsControl = new ResetOptionsControli900Offline(this.Context);
                        this.resetOptionsControl.ResetOptionChanged += this.ResetOptionsControl_ResetOptionChanged;
                    }
                }
                else
                {
                    // Any state other than online or offline gets the online variant.
                    if (this.resetOptionsControl == null)
                    {
                        this.resetOptionsControl = new ResetOptionsControli900(this.Context);
                        this.resetOptionsControl.ResetOptionChanged += this.ResetOptionsControl_ResetOptionChanged;
                    }
                }

                return this.resetOptionsControl as System.Windows.Forms.Control;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the factory settings transfer.
        /// </summary>
        /// <param name="device">The device instance.</param>
        /// <returns>Factory settings transfer instance.</returns>
        public Model.FactorySettings.IFactorySettingsTransfer GetFactorySettingsTransfer(IDevice device)
        {
            this.tracing.EnterService(new object[] { device });
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // Reading ResetOptions on the cached control also persists the current selections to
            // configuration. GetResetOptionControl creates the control where it was not read before.
            var factorySettingsTransferi900 = new FactorySettingsTransferi900
            {
                Device = device,
                ResetOptionSelections = ((IResetOptions)this.GetResetOptionControl).ResetOptions
            };

            this.tracing.LeaveService(new object[] { factorySettingsTransferi900 });
            return factorySettingsTransferi900;
        }

        #endregion

        #region Events

        /// <summary>
        /// Event handler, which is fired when the selected reset options have changed.
        /// </summary>
        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Reset selection has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Selected reset options.</param>
        private void ResetOptionsControl_ResetOptionChanged(object sender, ResetOptionsEventArgs e)
        {
            // Relayed with a null sender, as the control itself raises it, so listeners must not
            // rely on the sender.
            this.ResetOptionChanged?.Invoke(null, e);
        }

        #endregion
    }
}

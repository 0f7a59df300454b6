namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.FactorySettings
{
    using System;
    using System.Windows.Forms;
    using Engineering;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.FunctionExtensions.FactorySettings;
    using Model.Device;
    using Services.ConnectionManager;
    using Model.ConnectionManager;
    using Model.FactorySettings;
    using SystemFacade.FactorySettings;

    /// <summary>
    /// i500 implementation of IFactorySettingsFunctionExtension
    /// </summary>
    public class FactorySettingsFunctionExtensioni500 : IFactorySettingsFunctionExtension
    {
        private readonly ITracing tracing;

        private IResetOptions resetOptionsControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="FactorySettingsFunctionExtensioni500" /> class.
        /// </summary>
        public FactorySettingsFunctionExtensioni500()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets the selected device's context interface
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets a value indicating whether factory reset possible for online device
        /// </summary>
        public bool CanFactorySettings => true;

        /// <summary>
        /// Gets a value indicating whether factory reset possible for offline device
        /// </summary>
        public bool CanFactorySettingsOffline => true;

        /// <summary>
        /// Gets the factory settings option control.
        /// </summary>
        public Control GetResetOptionControl
        {
            get
            {
                // Returns null when there is no device or no connection manager, so no options
                // control is offered.
                IDevice device = Context as IDevice;
                if (device == null)
                {
                    return null;
                }

                IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
                if (connectionManager == null)
                {
                    return null;
                }

                // check device status. Online or Offline mode
                if (connectionManager.GetConnectionState(device) == ConnectionState.Offline)
                {
                    // The control is created only once per instance; its online or offline kind is
                    // fixed by the connection state at first access and not changed afterwards.
                    if (this.resetOptionsControl == null)
                    {
                        this.resetOptionsControl = new ResetOptionsControli500Offline();
                        this.resetOptionsControl.ResetOptionChanged += ResetOptionsControl_ResetOptionChanged;
                    }
                }
                else
                {
                    if (this.resetOptionsControl == null)
                    {
                        this.resetOptionsControl = new ResetOptionsControli500(Context);
                        this.resetOptionsControl.ResetOptionChanged += ResetOptionsControl_ResetOptionChanged;
                    }
                }

                return (Control)this.resetOptionsControl;
            }
        }

        private void ResetOptionsControl_ResetOptionChanged(object sender, ResetOptionsEventArgs e)
        {
            // The event is re-raised with a null sender, so listeners cannot rely on sender.
            this.ResetOptionChanged?.Invoke(null, e);
        }

        /// <summary>
        /// On selection of factory reset overrides the default factory setting option
        /// </summary>
        /// <param name="device">device</param>
        /// <returns>return Factory Setting Transfer</returns>
        public IFactorySettingsTransfer GetFactorySettingsTransfer(IDevice device)
        {
            this.tracing.EnterService(new object[]
            {
                device,
            });

            // UnExpected Parameter
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The options control is created through GetResetOptionControl where it was not read
            // before, with its default selection.
            FactorySettingsTransferi500 factorySettingsTransfer = new FactorySettingsTransferi500
            {
                Device = device,
                ResetOptionSelections = ((IResetOptions)this.GetResetOptionControl).ResetOptionSelection,
            };

            this.tracing.LeaveService(new object[]
            {
                factorySettingsTransfer,
            });

            return factorySettingsTransfer;
        }

        /// <summary>
        /// Rest Option changes event handler
        /// </summary>
        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;
    }
}

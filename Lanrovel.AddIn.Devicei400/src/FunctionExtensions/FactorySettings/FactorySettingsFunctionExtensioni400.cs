namespace Lanrovel.AddIn.Devicei400.FunctionExtensions.FactorySettings
{
    using Lanrovel.Engineering;
    using Lanrovel.FunctionExtensions.FactorySettings;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// FunctionExtensions for the i400 add-in
    /// </summary>
    public class FactorySettingsFunctionExtensioni400 : IFactorySettingsFunctionExtension
    {
        private readonly ITracing tracing;
        private ResetOptionsControli400 resetOptionsControl;

        /// <summary>
        /// Constructor for  <see cref="FactorySettingsFunctionExtensioni400"/>
        /// </summary>
        public FactorySettingsFunctionExtensioni400()
        {
            // Tracing is bound to this instance at construction for the enter and leave calls in
            // GetFactorySettingsTransfer.
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// The event is raised when the reset options are changed in the option panel.
        /// </summary>
        public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

        /// <summary>
        /// Gets or sets the current context containing a device object
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets a value indicating whether Loading of the factory setting for the device is supported or not.
        /// </summary>
        public bool CanFactorySettings => true;

        /// <summary>
        /// Gets a value indicating whether factory settings to device can be done offline or not.
        /// </summary>
        public bool CanFactorySettingsOffline => false;

        /// <summary>
        /// Gets the control needed to show the reset options
        /// </summary>
        public Control GetResetOptionControl
        {
            get
            {
                // The control is created once per extension instance so the selection made in it
                // survives until the transfer is requested.
                if (resetOptionsControl == null)
                {
                    resetOptionsControl = new ResetOptionsControli400(Context);
                }

                return resetOptionsControl;
            }
        }

        /// <summary>
        /// Gets the transfer to run Data transfer.
        /// </summary>
        /// <param name="device">The device for which the factory settings data has to be transfer.</param>
        /// <returns>
        /// A transfer
        /// </returns>
        public Model.FactorySettings.IFactorySettingsTransfer GetFactorySettingsTransfer(Model.Device.IDevice device)
        {
            tracing.EnterService(new object[] { device });
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // This reads the selection from the control created by GetResetOptionControl; if that
            // getter was never called, the control is created here with its default selection.
            var result = new FactorySettingsTransferi400() { Device = device, ResetOptionSelections = ((ResetOptionsControli400)GetResetOptionControl).ResetOptionSelection };
            tracing.LeaveService(new object[] { result });
            return result;
        }
    }
}

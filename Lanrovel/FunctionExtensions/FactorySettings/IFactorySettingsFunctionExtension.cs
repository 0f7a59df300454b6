namespace Lanrovel.FunctionExtensions.FactorySettings
{
    using System;
    using System.Windows.Forms;
    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.FactorySettings;

    /// <summary>
    /// A device add-in's factory reset: the options the user chooses among and the transfer that
    /// resets the device with them.
    /// </summary>
    public interface IFactorySettingsFunctionExtension : IFunctionStrategy
    {
        bool CanFactorySettings { get; }

        bool CanFactorySettingsOffline { get; }

        /// <summary>
        /// Gets the control that shows the reset options.
        /// </summary>
        Control GetResetOptionControl { get; }

        IFactorySettingsTransfer GetFactorySettingsTransfer(IDevice device);

        /// <summary>
        /// Raised when the chosen options change whether the reset may start or the dialog close.
        /// </summary>
        event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;
    }
}

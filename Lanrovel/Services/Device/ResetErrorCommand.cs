namespace Lanrovel.Services.Device
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.ApplicationController;

    /// <summary>
    /// Resets the error of one device, as its diagnosis asks: through the program's reset-error
    /// component, for both axes.
    /// </summary>
    public class ResetErrorCommand
    {
        /// <summary>
        /// Gets whether the program lets errors be reset: not in view-only mode, as its own reset commands.
        /// </summary>
        public bool IsEnabled => SystemManager.GetService<IApplicationController>()?.IsSwitchSet(ApplicationSwitches.ViewOnlyMode) != true;

        /// <summary>
        /// Resets the device's error; false where the device has no reset or is not connected.
        /// </summary>
        public bool Execute(IDevice device)
        {
            return SystemManager.GetService<IResetError>().ResetError(device, 0);
        }
    }
}

namespace Lanrovel.Services.Device
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Resets the error of one device, as its diagnosis asks: through the program's reset-error
    /// component, for both axes.
    /// </summary>
    public class ResetErrorCommand
    {
        /// <summary>
        /// Resets the device's error; false where the device has no reset or is not connected.
        /// </summary>
        public bool Execute(IDevice device)
        {
            return SystemManager.GetService<IResetError>().ResetError(device, 0);
        }
    }
}

namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    /// <summary>
    /// Specialization of IDeviceFacade interface for devices that require initiation of charging.
    /// </summary>
    public interface IChargeableDeviceFacade : IDeviceFacade
    {
        /// <summary>
        /// Starts charging of the device power supply.
        /// </summary>
        void StartCharging();
    }
}

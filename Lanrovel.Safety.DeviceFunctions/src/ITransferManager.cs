namespace Lanrovel.Safety.DeviceFunctions
{
    using Lanrovel.Safety.Model;

    /// <summary>
    ///  Provides functionality to get transfer strategy based on safety device type
    /// </summary>
    public interface ITransferManager
    {
        /// <summary>
        /// Gets the name of the transfer strategy.
        /// </summary>
        string StrategyName { get; }

        /// <summary>
        /// Returns Transfer Strategy associated with safety device.
        /// </summary>
        /// <param name="safetyOptionDescription">An object containing necessary information about the module.</param>
        /// <returns>Transfer Strategy associated with safety device.</returns>
        IDeviceTransfer GetTransferStrategy(ISafetyOptionDescription safetyOptionDescription);
    }
}

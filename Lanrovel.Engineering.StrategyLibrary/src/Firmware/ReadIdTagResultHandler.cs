namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
    using Lanrovel.Model.Firmware;

    /// <summary>
    /// Result handler for reading id tag.
    /// </summary>
    internal class ReadIdTagResultHandler : IReadIdTagResultHandler
    {
        /// <summary>
        /// Gets or sets the Hardware Version
        /// </summary>
        public int HardwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the AppDevTypeFromId.
        /// </summary>
        public string AppDevTypeFromId { get; set; }
    }
}

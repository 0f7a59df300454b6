namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.FactorySettings
{
    /// <summary>
    /// Offline/online state of the device
    /// </summary>
    public enum OnlineState
    {
        /// <summary>
        /// Online, connected by bus
        /// </summary>
        Online,

        /// <summary>
        /// Offline, no connection by bus
        /// </summary>
        Offline
    }
}

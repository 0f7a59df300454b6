namespace Lanrovel.AddIn.Devicei900.FunctionExtensions.FactorySettings
{
    /// <summary>
    /// Whether the reset runs on the device (online) or on the project's parameters (offline); written for the build.
    /// </summary>
    public enum OnlineState
    {
        Online,
        Offline
    }
}

namespace Lanrovel.Services.HelpManager
{
    /// <summary>
    /// What a help provider was made for; the detail names of the providers are the same callers.
    /// </summary>
    public enum HelpCaller
    {
        Device,
        Parameter,
        Module,
        DeviceDetail = Device,
        DeviceModuleDetail = Module
    }
}

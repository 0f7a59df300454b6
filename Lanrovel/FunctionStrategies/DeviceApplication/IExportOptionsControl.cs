namespace Lanrovel.FunctionStrategies.DeviceApplication
{
    /// <summary>
    /// A device family's control with its own options on the device application upload's options form.
    /// </summary>
    public interface IExportOptionsControl
    {
    }
}

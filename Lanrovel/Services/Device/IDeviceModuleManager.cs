using Lanrovel.Engineering;
namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The device modules of the current project.
    /// </summary>
    [Service]
    public interface IDeviceModuleManager
    {
    }
}

/*
 * Maps devices to applications and back, inserts an application into a device from its
 * description, and tells whether a device supports applications.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// The applications of the project's devices.
    /// </summary>
    [Service]
    public interface IApplicationManager
    {
        IApplication GetApplication(IDevice device);

        IDevice GetDevice(IApplication application);

        IApplication InsertApplication(IApplicationDescription description, IDevice device);

        bool ApplicationSupportedBy(IDevice device);
    }
}

/*
 * Extends IApplicationDataFile with a call taking two file names and returning a string, a device
 * description, a bool-returning setter taking an IDevice, and target info.
 */
namespace Lanrovel.Model.ApplicationData
{
    using Lanrovel.Model.Device;

    public interface IApplicationDataFileBin : IApplicationDataFile
    {
        string AddApplicationDataToBin(string applicationDataFileName, string resultFileName);

        IDeviceDescription DeviceDescription { get; }

        bool SetBaseDeviceDescription(IDevice device);

        ITargetInfo TargetInfo { get; }
    }
}

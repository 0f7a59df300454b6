using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Reads a device's drive fault state per axis through its function strategy.
    /// </summary>
    [Service]
    public interface IDriveFaultState
    {
        bool HasDriveFaultState(IDevice device);

        IDriveFaultResult GetDriveFaultState(IDevice device, bool useCache);

        event EventHandler<DriveFaultEventArgs> DriveFaultStateChanged;
    }
}

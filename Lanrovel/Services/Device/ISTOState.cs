using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Reads a device's safe torque off state per axis through its strategy.
    /// </summary>
    [Service]
    public interface ISTOState
    {
        bool HasSTOState(IDevice device);

        ISTOStateResult GetSTOState(IDevice device, bool useCache);

        event EventHandler<STOStateEventArgs> STOStateChanged;
    }
}

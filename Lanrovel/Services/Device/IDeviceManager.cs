using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Creates, lists and deletes the project's devices and keeps their names.
    /// </summary>
    [Service]
    public interface IDeviceManager
    {
        ReadOnlyCollection<IDevice> Devices { get; }
    }
}

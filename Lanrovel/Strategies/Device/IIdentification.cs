using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// Tells whether the device behind a connection matches a device description.
    /// </summary>
    [Strategy]
    public interface IIdentification
    {
        IConnection Connection { get; set; }
        bool IsCompatible(IDeviceDescription deviceDescription);
        IResult<IConnection, Version> ReadSoftwareVersion();
    }
}

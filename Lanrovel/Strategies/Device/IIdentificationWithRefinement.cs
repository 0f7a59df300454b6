using Lanrovel.Engineering;
using System;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// Refines a matching device description by what the online device reports.
    /// </summary>
    [Strategy]
    public interface IIdentificationWithRefinement
    {
        IDeviceDescription RefineDeviceDescription(IDeviceDescription deviceDescription, IProgress<Percentage> progress);
    }
}

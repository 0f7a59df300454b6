using System;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;
using Lanrovel.Model.Device;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// Refines a matching device description by what the online device reports; the
    /// identification asks its identification strategy for it, so it is no strategy of its own.
    /// </summary>
    public interface IIdentificationWithRefinement
    {
        IDeviceDescription RefineDeviceDescription(IDeviceDescription deviceDescription, IProgress<Percentage> progress);
    }
}

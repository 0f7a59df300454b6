/*
 * Declares the service contract for saving a device's parameter set: a per-device capability
 * check, a per-device transfer object, and a completion callback whose device and success
 * arguments match the finished event's data.
 */
using Lanrovel.Model.Device;
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.ParameterSetTransfer;

namespace Lanrovel.Services.ParameterSetTransfer
{
    [Service]
    public interface ISaveParameterSet
    {
        bool CanSaveParameterSet(IDevice device);

        void OnSaveParameterSetFinished(IDevice device, bool success);

        ISaveParameterSetTransfer GetSaveParameterSetTransfer(IDevice device);

        event EventHandler<SaveParameterSetFinishedEventArgs> SaveParameterSetFinished;
    }
}

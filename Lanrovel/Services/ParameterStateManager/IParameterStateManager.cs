using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ParameterStateManager
{
    /// <summary>
    /// Whether the parameters of devices are saved in the device (null: not known), and the request to save them.
    /// </summary>
    [Service]
    public interface IParameterStateManager
    {
        bool? GetParametersSavedState(IDevice device);

        bool? GetParametersSavedState(IEnumerable<IDevice> devices);

        bool CheckParametersSavedState(IEnumerable<IDevice> devices);

        event EventHandler<ParametersSavedStateChangedEventArgs> ParametersSavedStateChanged;

        event EventHandler<ParametersetSaveRequestEventArgs> ParameterSetSaveRequest;
    }
}

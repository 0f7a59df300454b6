using Lanrovel.Engineering;
using System.Collections.Generic;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Strategies.Device
{
    /// <summary>
    /// Names the parameters that tell a device's online state and handles their changes.
    /// </summary>
    [Strategy]
    public interface IParameterObservation : IDeviceStrategy
    {
        ICollection<ParameterId> ParametersToObserve { get; }
        void NotifyObservedValueChanged(ParameterId parameterId, IParameterValue parameterValue);
    }
}

using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// The parameters of the project's devices.
    /// </summary>
    [Service]
    public interface IParameterManager
    {
        IParameter GetParameter(IDevice device, ParameterId parameterId);

        void Subscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters);

        void Unsubscribe(IParameterSubscriber subscriber);
        IDevice GetDevice(IParameter parameter);
    }
}

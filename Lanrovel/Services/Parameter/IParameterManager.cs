namespace Lanrovel.Services.Parameter
{
    using Lanrovel.Engineering;
    using System.Collections.Generic;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// The parameter layer: finds a device's parameters, reads, writes and subscribes them.
    /// </summary>
    [Service]
    public interface IParameterManager
    {
        IParameter GetParameter(IDevice device, ParameterId parameterId);

        void Subscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters);

        void Unsubscribe(IParameterSubscriber subscriber);

        IParameterResult Read(IParameter parameter);

        IParameterValue CreateParameterValue(IParameter parameter, object value, object rawValue);

        void StartWrite(IParameterResultNotification notification, IParameterValue parameterValue);
    }
}

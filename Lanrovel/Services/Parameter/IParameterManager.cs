/*
 * Declares the service through which code gets a device's parameters and moves their values.
 * Parameters are looked up by id or listed, then wrapped into parameter values or parsed from
 * text. They are read or written one at a time or in batches, either blocking or started with a
 * notification, and observed through subscriptions. GetDevice and GetDeviceModule lead back from a
 * parameter to its owner.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// Gives the parameters of a device, built from its description, and reads and writes their values.
    /// </summary>
    [Service]
    public interface IParameterManager
    {
        IParameter GetParameter(IDevice device, ParameterId parameterId);

        ReadOnlyCollection<IParameter> GetParameters(IDevice device);

        IDevice GetDevice(IParameter parameter);

        /// <summary>Whether the device's description names members of its communication parameter group.</summary>
        bool CommunicationParametersAreDefined(IDevice device);

        /// <summary>Whether the device's description names members of its motor parameter group.</summary>
        bool MotorParametersAreDefined(IDevice device);

        IParameterValue CreateParameterValue(IParameter parameter, object value);

        /// <summary>
        /// Takes a target value beside the parameter value, both as untyped objects.
        /// </summary>
        IParameterValue CreateParameterValue(IParameter parameter, object parameterValue, object targetValue);

        IParseResult Parse(IParameter parameter, string text);

        /// <summary>
        /// The overload without a format provider leaves the culture used for parsing to the
        /// implementation.
        /// </summary>
        IParseResult Parse(IParameter parameter, string text, IFormatProvider formatProvider);

        IDeviceModule GetDeviceModule(IParameter parameter);

        IParameterResult Read(IParameter parameter);

        /// <summary>
        /// The data source is nullable, so null can be passed where no particular source is asked
        /// for.
        /// </summary>
        IParameterResult Read(IParameter parameter, ParameterValueDataSource? dataSource);

        ReadOnlyCollection<IParameterResult> Read(IEnumerable<IParameter> parameters);

        ReadOnlyCollection<IParameterResult> Read(IEnumerable<IParameter> parameters, ParameterValueDataSource? dataSource);

        IParameterResult Write(IParameterValue parameterValue);

        IParameterResult Write(IParameterValue parameterValue, ParameterValueDataSource? dataSource);

        ReadOnlyCollection<IParameterResult> Write(IEnumerable<IParameterValue> parameterValues);

        ReadOnlyCollection<IParameterResult> Write(IEnumerable<IParameterValue> parameterValues, ParameterValueDataSource? dataSource);

        /// <summary>
        /// Returns nothing; the outcome reaches the caller only through the notification object.
        /// </summary>
        void StartRead(IParameterResultNotification notification, IParameter parameter);

        void StartWrite(IParameterResultNotification notification, IParameterValue parameterValue);

        void Subscribe(IParameterSubscriber subscriber, IParameter parameter);

        void Subscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters);

        /// <summary>
        /// Unlike the two overloads after it, this one names only the subscriber and no parameters.
        /// </summary>
        void Unsubscribe(IParameterSubscriber subscriber);

        void Unsubscribe(IParameterSubscriber subscriber, IParameter parameter);

        void Unsubscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters);
    }
}

/*
 * Outcome of reading one parameter: the Parameter, the raw value from the driver, and the status
 * from ServerResult. FromDriverResult turns a driver read result into this form, and
 * MonitoringParameterResult extends it for monitoring updates.
 */
using System;
using System.Runtime.Serialization;

namespace Soltano.Service.Contracts
{
    [DataContract]
    [Serializable]
    public class ReadParameterResult : ServerResult
    {
        [DataMember]
        public Parameter Parameter { get; set; }

        // type of value provided by specific driver at runtime, no chance to convert it to another type

        [DataMember]
        public object Value { get; set; }

        public ReadParameterResult(Parameter parameter, object value, Error error)
            : base(error)
        {
            this.Parameter = parameter;
            this.Value = value;
        }

        public ReadParameterResult(Parameter parameter, object value)
        {
            this.Parameter = parameter;
            this.Value = value;
        }

        public ReadParameterResult(Parameter parameter, Error error)
            : base(error)
        {
            this.Parameter = parameter;
            this.Value = null;
        }

        public ReadParameterResult(ReadParameterResult readParameterResult)
            : base(readParameterResult)
        {
            this.Parameter = readParameterResult.Parameter;
            this.Value = readParameterResult.Value;
        }

        /// <summary>
        /// The error-only and parameterless forms leave Parameter null and store a boxed int 0 in
        /// Value, unlike the (parameter, error) form, which stores null.
        /// </summary>
        public ReadParameterResult(Error err)
            :base(err)
        {
            Value = 0;
        }

        public ReadParameterResult()
        {
            Value = 0;
        }

        /// <summary>
        /// On success the driver's value is passed through unconverted with an empty error.
        /// Otherwise Value is null and Success is recomputed from the converted error, so an info
        /// code would still read as success.
        /// </summary>
        public static ReadParameterResult FromDriverResult(Parameter parameter, Driver.Contracts.ReadParameterResult driverResult)
        {
            if (driverResult.Success)
            {
                return new ReadParameterResult(parameter, driverResult.Value);
            }
            else
            {
                return new ReadParameterResult(parameter, new Error(driverResult));
            }
        }
    }
}

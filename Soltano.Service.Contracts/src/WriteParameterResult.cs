using System.Runtime.Serialization;
using Soltano.Driver.Contracts;

namespace Soltano.Service.Contracts
{
    /// <summary>
    /// Contains parameter used in WriteParameter
    /// and error state.
    /// </summary>
    [System.SerializableAttribute()]
    [DataContract]
    public class WriteParameterResult : ServerResult
    {
        /// <summary>
        /// Parameter used in WriteParameter
        /// </summary>
        [DataMember]
        public Parameter Parameter { get; set; }

        /// <summary>
        /// Initializion with parameter; no errors.
        /// </summary>
        /// <param name="parameter">Parameter used in
        /// WriteParameter operation.</param>
        public WriteParameterResult(Parameter parameter)
        {
            Parameter = parameter;
        }

        /// <summary>
        /// Iitializion with parameter and specified Error.
        /// </summary>
        /// <param name="parameter">Parameter used in
        /// WriteParameter operation.</param>
        /// <param name="error">Error state.</param>
        public WriteParameterResult(Parameter parameter, Error error)
            :base(error)
        {
            Parameter = parameter;
        }

        /// <summary>
        /// Initialization without parameter and with
        /// specified Error.
        /// </summary>
        /// <param name="err">Error state.</param>
        public WriteParameterResult(Error err)
            :base(err)
        {
            // Callers must expect a null Parameter whenever the write failed before a parameter
            // was known.
            Parameter = null;
        }

        /// <summary>
        /// Creates WriteParameterResult from Parameter
        /// and DriverResult.
        /// If DriverResult is not successfull, converst it to
        /// created WriteParameterResult.
        /// </summary>
        /// <param name="parameter">Parameter used in 
        /// WriteParameter operation.</param>
        /// <param name="driverResult">Driver operation result.</param>
        /// <returns>WriteParameterResult.</returns>
        public static WriteParameterResult FromDriverResult(Parameter parameter, DriverResult driverResult)
        {
            // Success keeps the base error state empty; otherwise the driver's failure is turned
            // into an Error while the parameter is still returned.
            if (driverResult.Success)
                return new WriteParameterResult(parameter);

            // The parameter is kept even on failure so the caller can tell which write failed.
            return new WriteParameterResult(parameter, new Error(driverResult));
        }
    }
}

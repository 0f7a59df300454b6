/*
 * Pairs one Parameter with the outcome of reading it: a value on success, or a DriverResult status
 * with Value left null on failure.
 */
using System.Collections;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Contracts
{
    public class ReadParameterResult : DriverResult
    {
        public Parameter Parameter { get; }

        public object Value { get; }

        /// <summary>
        /// Uses the parameterless base constructor, so the result is a success with code 0 and
        /// class Undefined.
        /// </summary>
        public ReadParameterResult(Parameter parameter, object value)
        {
            Parameter = parameter;
            Value = value;
        }

        public ReadParameterResult(Parameter parameter, uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
            : base(errorCode, errorClass, errorInfo)
        {
            Parameter = parameter;
            this.Value = null;
        }


        /// <summary>
        /// With only a code given, the class is set to Soltano.
        /// </summary>
        public ReadParameterResult(Parameter parameter, uint errorCode)
            : base(errorCode, LanrovelExtErrorClass.Soltano)
        {
            Parameter = parameter;
            this.Value = null;
        }
        public ReadParameterResult(Parameter parameter, uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
            Parameter = parameter;
            this.Value = null;
        }

        public ReadParameterResult(Parameter parameter, DriverResult res)
            : base(res)
        {
            Parameter = parameter;
            this.Value = null;
        }
        public ReadParameterResult(Parameter parameter, DriverError res)
            : base(res)
        {
            Parameter = parameter;
            this.Value = null;
        }
        /// <summary>
        /// Unlike the other status constructors, this one keeps data as Value while the status
        /// comes from res, so a failing res can still carry data.
        /// </summary>
        public ReadParameterResult(Parameter parameter, DriverResult res, IEnumerable data)
            : base(res)
        {
            Parameter = parameter;
            Value = data;
        }

        /// <summary>
        /// Overwrites the status with that of res and keeps Parameter and Value; Failed is copied
        /// rather than derived from Success.
        /// </summary>
        public void SetDrvRes(DriverResult res)
        {
            ErrorCode = res.ErrorCode;
            ErrorClass = res.ErrorClass;
            ErrorInfo = res.ErrorInfo;
            Success = res.Success;
            Failed = res.Failed;
        }
    }
}

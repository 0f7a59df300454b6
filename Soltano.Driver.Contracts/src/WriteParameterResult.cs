/*
 * Pairs one written Parameter with the outcome that the DriverResult base class holds. Each
 * constructor passes its error data to the matching base constructor. SetDrvRes lets a caller
 * replace the outcome after construction.
 */
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Contracts
{
    public class WriteParameterResult : DriverResult
    {
        /// <summary>
        /// A write result carries no value, only the target parameter and the outcome.
        /// </summary>
        public Parameter Parameter { get; }

        /// <summary>
        /// Base default makes this a success with code zero.
        /// </summary>
        public WriteParameterResult(Parameter parameter)
        {
            Parameter = parameter;
        }
        public WriteParameterResult(Parameter parameter, uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
            : base(errorCode, errorClass, errorInfo)
        {
            Parameter = parameter;
        }
        public WriteParameterResult(Parameter parameter, uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
            Parameter = parameter;
        }
        /// <summary>
        /// The code-only form fills in the Soltano class, so (p, 5) gives code 5 with class
        /// Soltano, the same value as the SoltanoDrv alias.
        /// </summary>
        public WriteParameterResult(Parameter parameter, uint errorCode)
            : this(parameter, errorCode, LanrovelExtErrorClass.Soltano)
        {
        }
        public WriteParameterResult(Parameter parameter, DriverResult drvRes)
            : base(drvRes)
        {
            Parameter = parameter;
        }
        public WriteParameterResult(Parameter parameter, DriverError drvErr)
            : base(drvErr)
        {
            Parameter = parameter;
        }

        /// <summary>
        /// Copies all five outcome fields, so Success and Failed always match the source result;
        /// the Parameter stays the same.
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

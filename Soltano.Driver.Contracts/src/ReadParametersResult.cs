/*
 * Collects the per-parameter results of a batch read under one overall status. Constructors that
 * take a parameter list and an error give every parameter its own ReadParameterResult carrying
 * that same error, while those without a list leave ReadResults empty. Add merges single results
 * or another batch's items into the list, and SetDrvRes replaces only the overall status.
 */
using System.Collections.Generic;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Contracts
{
    public class ReadParametersResult : DriverResult
    {
        /// <summary>
        /// ReadResults starts as an empty list unless a constructor sets its own, so Add is always safe.
        /// </summary>
        public IList<ReadParameterResult> ReadResults { get; } = new List<ReadParameterResult>();
        /// <summary>
        /// NoErrCnt is not set anywhere in this type; callers assign it.
        /// </summary>
        public uint NoErrCnt { get; set; }

        public ReadParametersResult()
        {
            ReadResults = new List<ReadParameterResult>();
        }

        public ReadParametersResult(IEnumerable<ReadParameterResult> readResults)
        {
            // A List<ReadParameterResult> argument is kept as the same instance, so the caller's
            // later changes show here. Any other sequence is copied, and null gives an empty list.
            ReadResults = readResults as List<ReadParameterResult>
                ?? new List<ReadParameterResult>(readResults ?? new ReadParameterResult[0]);
        }

        public ReadParametersResult(IEnumerable<Parameter> parameters, uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
            : base(errorCode, errorClass, errorInfo)
        {
            ReadResults = new List<ReadParameterResult>();
            // parameters must not be null, or foreach throws. There is one result per entry in
            // order, so duplicate parameters give duplicate results.
            foreach (var param in parameters)
            {
                ReadResults.Add(new ReadParameterResult(param, errorCode, errorClass, errorInfo));
            }
        }
        public ReadParametersResult(IEnumerable<Parameter> parameters, uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
            ReadResults = new List<ReadParameterResult>();
            foreach (var param in parameters)
            {
                ReadResults.Add(new ReadParameterResult(param, errorCode, errorClass));
            }
        }
        public ReadParametersResult(IEnumerable<Parameter> parameters, uint errorCode)
            : this(parameters, errorCode, LanrovelExtErrorClass.Soltano)
        {
        }
        /// <summary>
        /// Without a parameter list, ReadResults stays the empty list from its initializer.
        /// </summary>
        public ReadParametersResult(uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
            : base(errorCode, errorClass, errorInfo)
        {
        }

        public ReadParametersResult(uint errorCode)
            : base(errorCode, LanrovelExtErrorClass.Soltano)
        {
        }
        public ReadParametersResult(uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
        }

        public ReadParametersResult(DriverError drvErr)
            : base(drvErr)
        {
        }
        public ReadParametersResult(IEnumerable<Parameter> parameters, DriverError drvErr)
            : base(drvErr)
        {
            ReadResults = new List<ReadParameterResult>();
            foreach (var param in parameters)
            {
                ReadResults.Add(new ReadParameterResult(param, drvErr));
            }
        }

        public void SetDrvRes(DriverResult res)
        {
            ErrorCode = res.ErrorCode;
            ErrorClass = res.ErrorClass;
            ErrorInfo = res.ErrorInfo;
            Success = res.Success;
            Failed = res.Failed;
        }
        public void Add(ReadParametersResult readResults)
        {
            // Only the items are appended; the other batch's overall status and NoErrCnt are not
            // merged.
            foreach (var result in readResults.ReadResults)
            {
                Add(result);
            }
        }
        public void Add(ReadParameterResult readResult)
        {
            ReadResults.Add(readResult);
        }
    }
}

/*
 * Gathers the per-parameter results of a batch write and keeps an overall outcome in the
 * DriverResult base class. Constructors that take a parameter sequence build one entry per
 * parameter, each carrying the same error as the batch. Constructors that take only an error leave
 * WriteResults null. Add merges another batch or a single entry into this one.
 */
using System.Collections.Generic;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Contracts
{
    public class WriteParametersResult : DriverResult
    {
        /// <summary>
        /// Null when built from only an error.
        /// </summary>
        public IList<WriteParameterResult> WriteResults { get; }
        public uint NoErrCnt { get; set; }

        public WriteParametersResult()
        {
            WriteResults = new List<WriteParameterResult>();
        }
        public WriteParametersResult(IEnumerable<WriteParameterResult> writeResults)
        {
            // Copies the entries; a null argument throws.
            WriteResults = new List<WriteParameterResult>(writeResults);
        }
        /// <summary>
        /// A failing batch of three parameters gives three entries with the same code, class and
        /// info. An empty sequence gives an empty list but still sets the error on the batch.
        /// </summary>
        public WriteParametersResult(IEnumerable<Parameter> parameters, uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
            : base(errorCode, errorClass, errorInfo)
        {
            WriteResults = new List<WriteParameterResult>();
            foreach (var param in parameters)
            {
                WriteResults.Add(new WriteParameterResult(param, errorCode, errorClass, errorInfo));
            }
        }

        public WriteParametersResult(IEnumerable<Parameter> parameters, uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
            WriteResults = new List<WriteParameterResult>();
            foreach (var param in parameters)
            {
                WriteResults.Add(new WriteParameterResult(param, errorCode, errorClass));
            }
        }
        /// <summary>
        /// The class defaults to Soltano, so (params, 7) puts code 7 with class Soltano on the
        /// batch and on each entry.
        /// </summary>
        public WriteParametersResult(IEnumerable<Parameter> parameters, uint errorCode)
            : this(parameters, errorCode, LanrovelExtErrorClass.Soltano)
        {
        }
        /// <summary>
        /// Each entry is built from the same DriverError through the WriteParameterResult
        /// constructor that takes one.
        /// </summary>
        public WriteParametersResult(IEnumerable<Parameter> parameters, DriverError res) 
            : base(res)
        {
            WriteResults = new List<WriteParameterResult>();
            foreach (var param in parameters)
            {
                WriteResults.Add(new WriteParameterResult(param, res));
            }
        }

        /// <summary>
        /// No list is created here, so WriteResults stays null for this and the other error-only
        /// constructors below.
        /// </summary>
        public WriteParametersResult(uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
            : base(errorCode, errorClass, errorInfo)
        {
        }

        public WriteParametersResult(uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
        }

        public WriteParametersResult(uint errorCode)
            : base(errorCode, LanrovelExtErrorClass.Soltano)
        {
        }

        public WriteParametersResult(DriverError res)
            : base(res)
        {
        }

        /// <summary>
        /// Only the outcome fields change; WriteResults and NoErrCnt keep their values.
        /// </summary>
        public void SetDrvRes(DriverResult res)
        {
            ErrorCode = res.ErrorCode;
            ErrorClass = res.ErrorClass;
            ErrorInfo = res.ErrorInfo;
            Success = res.Success;
            Failed = res.Failed;
        }
        /// <summary>
        /// Entries are appended in order, and a failed batch overwrites this result's error, so the
        /// last failed batch merged wins.
        /// </summary>
        public void Add(WriteParametersResult writeResults)
        {
            // A batch built from only an error has a null list, so it adds no entries, but its
            // error is still merged below.
            if (writeResults.WriteResults != null)
            foreach (var result in writeResults.WriteResults)
            {
                WriteResults.Add(result);   
            }
            // A successful batch never clears an earlier failure, so once this result has failed
            // it stays failed.
            if (writeResults.Failed) { SetDrvRes(writeResults); }
        }
        /// <summary>
        /// Adding a single entry never changes the overall error state.
        /// </summary>
        public void Add(WriteParameterResult writeResult)
        {
            WriteResults.Add(writeResult);
        }
    }
}

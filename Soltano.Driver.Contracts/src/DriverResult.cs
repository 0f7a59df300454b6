/*
 * Adds Success and Failed flags to a DriverError. Each constructor sets Success only when the code
 * is 0 and sets Failed to its negation. Both flags have public setters, so later assignments can
 * break that pairing.
 */
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Contracts
{
    public class DriverResult : DriverError
    {
        public bool Success { get; set; }
        public bool Failed { get; set; }

        public DriverResult()
        {
            Success = true;
            Failed = !Success;
        }
        public DriverResult(DriverError error) : base(error)
        {
            Success = error.IsEmpty();
            Failed = !Success;
        }
        public DriverResult(uint errorCode, LanrovelExtErrorClass errorClass, string errorInfo)
            : base(errorCode, errorClass, errorInfo)
        {
            Success = errorCode == 0;
            Failed = !Success;
        }
        public DriverResult(uint errorCode, LanrovelExtErrorClass errorClass)
            : base(errorCode, errorClass)
        {
            Success = errorCode == 0;
            Failed = !Success;
        }
        /// <summary>
        /// The int code is cast to uint, so -1 is stored as 0xFFFFFFFF, while Success still tests
        /// the original int against 0.
        /// </summary>
        public DriverResult(int errorCode, LanrovelExtErrorClass errorClass)
            : base((uint)errorCode, errorClass)
        {
            Success = errorCode == 0;
            Failed = !Success;
        }
        public DriverResult(uint errorCode)
            : base(errorCode)
        {
            Success = errorCode == 0;
            Failed = !Success;
        }
        /// <summary>
        /// Success is copied as stored rather than recomputed from the code.
        /// </summary>
        public DriverResult(DriverResult res)
            : base(res.ErrorCode, res.ErrorClass, res.ErrorInfo)
        {
            Success = res.Success;
            Failed = !Success;
        }
    }
}

/*
 * Carries the outcome of receiving a response frame: the data constructor stores the buffer and
 * its byte count, while every error constructor passes the error to DriverResult and leaves the
 * buffer null and Size at 0.
 */
using Soltano.Driver.Contracts;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Common
{
    public class ReceiveRespFrameRes : DriverResult
    {
        public int Size { get; private set; }

        readonly byte[] _data;

        public ReceiveRespFrameRes(byte[] data, int size)
        {
            _data  = data;
            Size = size;
        }

        public ReceiveRespFrameRes(DriverError err) : base(err)
        {
        }

        public ReceiveRespFrameRes(uint errCode) : base(errCode)
        {
        }

        public ReceiveRespFrameRes(uint errCode, LanrovelExtErrorClass errClass) : base(errCode, errClass)
        {
        }

        public ReceiveRespFrameRes(int errCode, LanrovelExtErrorClass errClass) : base(errCode, errClass)
        {
        }

        public ReceiveRespFrameRes(int errCode) : base(errCode, LanrovelExtErrorClass.NOT_DETAILED)
        {
        }

        public ReceiveRespFrameRes(DriverResult res) : base(res)
        {
        }

        /// <summary>
        /// Returns the stored array itself, not a copy, so any change the caller makes shows
        /// through this result.
        /// </summary>
        public byte[] Data()
        {
            return _data;
        }
    }
}

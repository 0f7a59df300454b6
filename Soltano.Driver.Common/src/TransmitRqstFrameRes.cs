/*
 * Carries the outcome of sending a request frame: the uint constructor records how many bytes were
 * sent, and the error constructors hand the error to DriverResult and leave Size at 0; the
 * overloads taking only an int code use NOT_DETAILED.
 */
using Soltano.Driver.Contracts;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Driver.Common
{
    public class TransmitRqstFrameRes : DriverResult
    {
        public uint Size { get; }

        public TransmitRqstFrameRes(uint sent)
        {
            Size = sent;
        }

        public TransmitRqstFrameRes(DriverResult res) : base(res)
        {
        }

        public TransmitRqstFrameRes(uint errCode, LanrovelExtErrorClass errClass) : base(errCode, errClass)
        {
        }

        public TransmitRqstFrameRes(int errCode, LanrovelExtErrorClass errClass) : base(errCode, errClass)
        {
        }

        public TransmitRqstFrameRes(int errCode) : base(errCode, LanrovelExtErrorClass.NOT_DETAILED)
        {
        }

        public TransmitRqstFrameRes(DriverError err) : base(err)
        {
        }
    }
}

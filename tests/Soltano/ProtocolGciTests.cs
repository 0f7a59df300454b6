/*
 * Tests ProtocolGci reads over a loopback link that builds each answer from the request it
 * receives. TransmitRqstFrame turns the request into a positive response carrying the value stored
 * for the requested index. It queues that answer, after an optional Mangle step, and
 * ReceiveRespFrame hands it back. One test checks the request's layout and the parsed value. The
 * other spoils the answer in three ways: cut short, wrong transaction id, and a changed qualifier.
 * Each read must then fail, with a GCI error code for the first two and a null value for the last
 * two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Soltano.Driver.Common;
using Soltano.Driver.Contracts;
using Soltano.Logger;
using Soltano.Logger.Contracts;
using Soltano.Protocol.Gci;
using Xunit;

namespace Lanrovel.Tests.Soltano
{
    public class ProtocolGciTests : IDisposable
    {
        // A link whose other end answers each read request like a drive holding one value per
        // wire index; Mangle may spoil the answer on its way back.
        private class LoopbackLink : LinkCommon
        {
            /// <summary>
            /// TransmitRqstFrame queues one answer per request and ReceiveRespFrame removes it; an
            /// empty queue gives a Timeout result.
            /// </summary>
            private readonly Queue<byte[]> _answers = new Queue<byte[]>();
            /// <summary>
            /// Keyed by the ushort in parameter 1 of the request. An index with no entry makes the
            /// transmit throw KeyNotFoundException.
            /// </summary>
            public readonly Dictionary<ushort, uint> Values = new Dictionary<ushort, uint>();
            /// <summary>
            /// Identity by default. A test replaces it to spoil later answers, and each replacement
            /// stays in force for every read after it.
            /// </summary>
            public Func<byte[], byte[]> Mangle = answer => answer;
            public byte[] LastRequest;

            public LoopbackLink(ISoltanoLog log) : base(null, new Dictionary<string, string>(), log)
            {
            }

            public override TransmitRqstFrameRes TransmitRqstFrame(byte[] data, int timeout)
            {
                // A copy, so later changes to the protocol's buffer cannot alter what the test
                // inspects.
                LastRequest = (byte[])data.Clone();
                // The answer starts as a copy of the request, so its transaction id and service
                // come back unchanged; only the message type and qualifier are set to a positive
                // response.
                var answer = new GciFrame((byte[])data.Clone())
                {
                    Gmt = (byte)GciConstants.Gmt.Response,
                    Gmq = (byte)GciConstants.Gmq.ResponsePositive,
                };
                answer.P3 = Values[answer.GetUshortFromParameter(1, 0)];
                _answers.Enqueue(Mangle(answer.GetTelegram()));
                // Reports the whole request as transmitted.
                return new TransmitRqstFrameRes((uint)data.Length);
            }

            public override ReceiveRespFrameRes ReceiveRespFrame(uint bufferSize, int timeout)
            {
                if (_answers.Count == 0) return new ReceiveRespFrameRes(SoltanoErrDrv.Timeout);
                byte[] answer = _answers.Dequeue();
                return new ReceiveRespFrameRes(answer, answer.Length);
            }

            public override bool IsConnectionError(uint errCode) => false;
            public override ReadParameterResult ReadParameter(Parameter parameter) => throw new NotSupportedException();
            public override WriteParameterResult WriteParameter(Parameter parameter, object data) => throw new NotSupportedException();
            public override ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters) => throw new NotSupportedException();
            public override WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter) => throw new NotSupportedException();
            public override DriverResult Connect(bool extendSetup) => throw new NotSupportedException();
            public override DriverResult Disconnect() => throw new NotSupportedException();
            protected override DriverResult ConnectBus(bool extendSetup) => throw new NotSupportedException();
            protected override DriverResult DisconnectBus() => throw new NotSupportedException();
        }

        private readonly Logging _log = new Logging("ProtocolGciTests");
        private readonly LoopbackLink _link;
        private readonly ProtocolGci _protocol;

        // Index 0x5F37 is code 200; a drive that is no index device takes it as 0x5FFF - index.
        private readonly Parameter _parameter = new Parameter("USB", 1, 0x5F37, 3, (ushort)VTTypes.VT_I4);

        public ProtocolGciTests()
        {
            _link = new LoopbackLink(_log);
            // Unchecked, -5 becomes 0xFFFFFFFB as a uint. Read back as the parameter's VT_I4 type,
            // the same bits must give -5 again.
            _link.Values[200] = unchecked((uint)-5);
            _protocol = new ProtocolGci(_link, new Dictionary<string, string>(), _log, LogCat.Soltano);
        }

        public void Dispose() => _log.Shutdown();

        [Fact]
        public void ReadRequestIsFramedAndItsAnswerParsed()
        {
            ReadParameterResult result = _protocol.ReadParameter(_parameter);

            Assert.True(result.Success, result.ErrorInfo);
            Assert.Equal(-5, result.Value);

            var request = new GciFrame(_link.LastRequest);
            // Size holds 20 of the 28 bytes sent, so 8 bytes of the frame lie outside what Size
            // counts.
            Assert.Equal(28, _link.LastRequest.Length);
            Assert.Equal(1, request.Gmt);
            Assert.Equal((byte)GciSvcId.ParRD, request.Gsv);
            Assert.Equal(20u, request.Size);
            Assert.Equal(3, request.GetByteFromParameter(0, 2)); // GCI type Integer32
            // The request carries 200, the key the link looks up, not the parameter's index
            // 0x5F37.
            Assert.Equal(200, request.GetUshortFromParameter(1, 0));
            // Parameter 2 carries 3, the same value as the Parameter constructor's fourth
            // argument.
            Assert.Equal(3, request.GetByteFromParameter(2, 0));
        }

        [Fact]
        public void ShortOrForeignAnswersAreReportedAsGciErrors()
        {
            // A 10-byte answer is too short to parse and must fail with GcierrServFunFailed.
            _link.Mangle = answer => answer.Take(10).ToArray();
            ReadParameterResult shortAnswer = _protocol.ReadParameter(_parameter);
            Assert.True(shortAnswer.Failed);
            Assert.Equal(GciErrorCodes.GcierrServFunFailed, shortAnswer.ErrorCode);

            // Raising the transaction id byte makes the answer belong to no pending request. The
            // read fails with GcierrResTid and returns no value.
            _link.Mangle = answer => { answer[GciConstants.ByteOfTid]++; return answer; };
            ReadParameterResult foreignAnswer = _protocol.ReadParameter(_parameter);
            Assert.True(foreignAnswer.Failed);
            Assert.Equal(GciErrorCodes.GcierrResTid, foreignAnswer.ErrorCode);
            Assert.Null(foreignAnswer.Value);

            // With bit 0x40 set in the qualifier byte the read must fail and return no value; the
            // error code is not checked.
            _link.Mangle = answer => { answer[GciConstants.ByteOfGmq] |= 0x40; return answer; };
            ReadParameterResult negativeAnswer = _protocol.ReadParameter(_parameter);
            Assert.True(negativeAnswer.Failed);
            Assert.Null(negativeAnswer.Value);
        }
    }
}

/*
 * Checks how DriverCommon turns link failures into results. A small driver subclass registers one
 * link under the connection name "USB". The links either throw IOException from their batch read
 * and write, or return only a LostConnection error with no entries. The tests assert the Failed
 * flags of the batch results and of their per-parameter entries. A separate test checks that a
 * removal result whose error is set to an empty error reports success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Soltano.Driver.Common;
using Soltano.Driver.Contracts;
using Soltano.Logger;
using Xunit;
using Service = Soltano.Service.Contracts;

namespace Lanrovel.Tests.Soltano
{
    /// <summary>
    /// xUnit calls Dispose after each test, shutting down that test's driver and then its log.
    /// </summary>
    public class DriverCommonTests : IDisposable
    {
        // A link whose device is gone: its batch read and write throw, as a link's transfer may.
        private class BrokenLink : LinkCommon
        {
            public BrokenLink(Logging log) : base(null, new Dictionary<string, string>(), log)
            {
            }

            public override ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters) => throw new IOException("Device gone");
            public override WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter) => throw new IOException("Device gone");
            /// <summary>
            /// No error code counts as a connection error for this link.
            /// </summary>
            public override bool IsConnectionError(uint errCode) => false;
            /// <summary>
            /// Members the tests do not reach; any call would surface as NotSupportedException.
            /// </summary>
            public override ReadParameterResult ReadParameter(Parameter parameter) => throw new NotSupportedException();
            public override WriteParameterResult WriteParameter(Parameter parameter, object data) => throw new NotSupportedException();
            public override DriverResult Connect(bool extendSetup) => throw new NotSupportedException();
            public override DriverResult Disconnect() => throw new NotSupportedException();
            protected override DriverResult ConnectBus(bool extendSetup) => throw new NotSupportedException();
            protected override DriverResult DisconnectBus() => throw new NotSupportedException();
            public override TransmitRqstFrameRes TransmitRqstFrame(byte[] data, int timeout) => throw new NotSupportedException();
            public override ReceiveRespFrameRes ReceiveRespFrame(uint bufferSize, int timeout) => throw new NotSupportedException();
        }

        // A link that answers a batch with only its error and no entry per parameter.
        private class LostLink : BrokenLink
        {
            public LostLink(Logging log) : base(log)
            {
            }

            /// <summary>
            /// The error result comes with no per-parameter entries.
            /// </summary>
            public override ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters) => new ReadParametersResult(SoltanoErrDrv.LostConnection);
            public override WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter) => new WriteParametersResult(SoltanoErrDrv.LostConnection);
        }

        // A driver with one connection, "USB", on the link it is given.
        private class OneLinkDriver : DriverCommon
        {
            public OneLinkDriver(Logging log, ILinkCommon link)
            {
                // The same log is passed for both of InitLog's logging arguments.
                InitLog(log, log);
                InitializeBlacklist();
                // Registered under "USB", the connection name that _parameter carries.
                LinkManagement.Add("USB", link);
                // Set last, after the link is registered.
                Initialized = true;
            }

            public override DriverResult Initialize() => throw new NotSupportedException();
            protected override void LogBinaryVersions() => throw new NotSupportedException();
            public override ScanResult Scan(string configData) => throw new NotSupportedException();
            public override DriverResult Connect(string connection, string configData = "") => throw new NotSupportedException();
            public override DriverResult Disconnect(string connection) => throw new NotSupportedException();
        }

        private readonly Logging _log = new Logging("DriverCommonTests");
        private readonly OneLinkDriver _driver;
        /// <summary>
        /// Connection "USB" with fixed numeric fields. VT_I4 is the variant type of a 4-byte signed
        /// integer.
        /// </summary>
        private readonly Parameter _parameter = new Parameter("USB", 1, 0x5F37, 3, (ushort)VTTypes.VT_I4);

        public DriverCommonTests()
        {
            // Each test starts with a fresh driver on a link that throws.
            _driver = new OneLinkDriver(_log, new BrokenLink(_log));
        }

        public void Dispose()
        {
            _driver.Shutdown();
            _log.Shutdown();
        }

        [Fact]
        public void AReadOrWriteThatFailsInItsLinkIsReportedAsFailed()
        {
            // The link's IOException does not escape the driver: the batch fails and holds one
            // failed entry for the one parameter.
            ReadParametersResult read = _driver.ReadParameters(new[] { _parameter });
            Assert.True(read.Failed);
            Assert.True(read.ReadResults.Single().Failed);

            // The same holds for a batch write of the value 1.
            WriteParametersResult write = _driver.WriteParameters(new Dictionary<Parameter, object> { { _parameter, 1 } });
            Assert.True(write.Failed);
            Assert.True(write.WriteResults.Single().Failed);
        }

        [Fact]
        public void ALinkThatAnswersOnlyAnErrorFailsTheReadAndWrite()
        {
            // A driver of its own; it is shut down in finally because Dispose shuts down only
            // _driver.
            var driver = new OneLinkDriver(_log, new LostLink(_log));
            try
            {
                // With no per-parameter entries, the batch still reports failure from the link's
                // error alone.
                Assert.True(driver.ReadParameters(new[] { _parameter }).Failed);
                Assert.True(driver.WriteParameters(new Dictionary<Parameter, object> { { _parameter, 1 } }).Failed);
            }
            finally
            {
                driver.Shutdown();
            }
        }

        [Fact]
        public void ARemovalWhoseErrorIsClearedIsReportedAsSucceeded()
        {
            var removal = new Service.RemoveMonitoringParameterResult(7);
            // Setting an empty error clears the failure: Success becomes true and Failed false.
            removal.SetError(Service.Error.Empty());
            Assert.True(removal.Success);
            Assert.False(removal.Failed);
        }
    }
}

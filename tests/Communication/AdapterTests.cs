/*
 * Registers communication adapters with the shared communication service and checks the channels
 * each one offers. LoopbackDriver is a GDD driver held entirely in memory: it reports one
 * connection, accepts only that one, and keeps written values by parameter id. The GDD test finds
 * it by loading drivers from the test assembly's own folder. The OPC and Soltano tests run without
 * their servers or services, so they check how failure is reported. The SystemManager collection
 * means these tests share services, and the registered adapters, with the other classes in that
 * collection.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanrovel.Adapters.Communication.GDD;
using Lanrovel.Adapters.Communication.GDD.Contracts;
using Lanrovel.Adapters.Communication.Opc;
using Lanrovel.Adapters.Communication.SOLTANO;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Services.Communication;
using Xunit;

namespace Lanrovel.Tests.Communication
{
    /// <summary>
    /// A GDD driver in a driver folder: its one device keeps the values written to it.
    /// </summary>
    public class LoopbackDriver : IDriver
    {
        /// <summary>
        /// Empty until the first write, so every read fails until then. Keys are
        /// ParameterId.IdString, and ReadParameter looks values up by that key alone.
        /// </summary>
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public string Name => "Loopback";

        public void Initialize()
        {
        }

        public void ShutDown()
        {
        }

        /// <summary>
        /// loop1 is the only id that Scan reports and the only one that Connect accepts; any other
        /// id gets an error text instead of null.
        /// </summary>
        public IEnumerable<string> Scan() => new[] { "loop1" };

        public ConnectResult Connect(string connectionId) => new ConnectResult(connectionId == "loop1" ? null : "no device " + connectionId);

        public void Disconnect(string connectionId)
        {
        }

        public IDictionary<string, object> ConnectionProperties(string connectionId) => new Dictionary<string, object>();

        /// <summary>
        /// A parameter that was never written returns a null value with the error "not written",
        /// which the GDD test expects from its first read.
        /// </summary>
        public ReadParameterResult ReadParameter(ParameterId parameterId) =>
            values.TryGetValue(parameterId.IdString, out var value) ? new ReadParameterResult(parameterId, value) : new ReadParameterResult(parameterId, null, "not written");

        /// <summary>
        /// ToList runs every read at once rather than when the caller first enumerates the results.
        /// </summary>
        public IEnumerable<ReadParameterResult> ReadParameters(IEnumerable<ParameterId> parameterIds) => parameterIds.Select(ReadParameter).ToList();

        public WriteParameterResult WriteParameter(ParameterId parameterId, object data)
        {
            // Writes to any connection other than loop1 fail and store nothing, which is what the
            // loop2 write in the GDD test relies on.
            if (parameterId.ConnectionId != "loop1")
            {
                return new WriteParameterResult(parameterId, "no device " + parameterId.ConnectionId);
            }

            // A later write to the same id overwrites the earlier one.
            values[parameterId.IdString] = data;
            return new WriteParameterResult(parameterId);
        }

        /// <summary>
        /// Each pair is written on its own, so one failure does not stop the others; ToList makes
        /// the writes happen during this call.
        /// </summary>
        public IEnumerable<WriteParameterResult> WriteParameters(IDictionary<ParameterId, object> parameterValues) => parameterValues.Select(p => WriteParameter(p.Key, p.Value)).ToList();
    }

    [Collection("SystemManager")]
    public class AdapterTests
    {
        private readonly ICommunication communication = SystemManager.GetService<ICommunication>();

        [Fact]
        public void GddDriverLoadedFromItsFolderIsAChannelWhoseDeviceIsReadAndWritten()
        {
            var adapter = new CommunicationAdapterGdd();
            // Single on the next line holds only while this folder yields exactly one driver.
            adapter.Register(adapter.LoadDrivers(Path.GetDirectoryName(typeof(AdapterTests).Assembly.Location)));
            communication.Register(adapter);

            var channel = communication.GetAvailableChannels(adapter).Single();
            Assert.Equal("Loopback", channel.Name);
            Assert.True(communication.Open(channel).ResultObject);
            var connection = communication.GetAvailableConnections(channel).Single();
            Assert.True(communication.Open(connection).ResultObject);
            // C11 is read as UInt32. Since nothing has been written yet, the first read must fail.
            var c11 = communication.CreateItemDefinitionByCode(connection, 11, 0, ItemDataType.UInt32).ResultObject;

            Assert.True(communication.Read(channel, c11).HasError);
            Assert.True(communication.Write(channel, c11, 42u).ResultObject);
            Assert.Equal(42u, communication.Read(channel, c11).ResultObject);
            // Creating the loop2 connection succeeds. Opening it, and writing through it, fail
            // because the driver's Connect and WriteParameter refuse that id.
            var loop2 = communication.CreateConnection(channel, "loop2").ResultObject;
            Assert.False(communication.Open(loop2).ResultObject);
            Assert.False(communication.Write(channel, communication.CreateItemDefinitionByCode(loop2, 11, 0, ItemDataType.UInt32).ResultObject, 42u).ResultObject);
            communication.Close(channel);
        }

        [Fact]
        public void OpcBusServersAreChannelsAndOneWithoutItsServerFailsToOpen()
        {
            var adapter = new CommunicationAdapterOpc();
            communication.Register(adapter);
            try
            {
                var channels = communication.GetAvailableChannels(adapter);
                Assert.Contains(channels, c => c.Name == "Lanrovel OPC Ethernet Server");
                var result = communication.Open(channels.First(c => c.Name == "Lanrovel OPC Ethernet Server"));
                Assert.True(result.HasError);
            }
            finally
            {
                // Runs in finally so the adapter is shut down even when an assertion fails.
                adapter.ShutDown();
            }
        }

        [Fact]
        public void SoltanoAdapterWithoutItsServiceOffersNoChannelAndTheSearchGoesOn()
        {
            // Reading this property registers the simulation adapter if nothing has yet, so the
            // search across all channels has a channel to find.
            var simulation = ProgramDevice.Adapter;
            var adapter = new CommunicationAdapterSoltano();
            communication.Register(adapter);

            Assert.Empty(communication.GetAvailableChannels(adapter));
            Assert.DoesNotContain(communication.GetAvailableChannels(), c => c.CommunicationAdapter == adapter);
            Assert.Contains(communication.GetAvailableChannels(), c => c.CommunicationAdapter == simulation);
        }

        [Fact]
        public void SoltanoChannelThatFailsToOpenStaysClosed()
        {
            // The channel is built directly with an id, without going through the adapter's
            // channel list.
            var channel = new ChannelSoltano(new CommunicationAdapterSoltano(), "{BEFE7F49-8639-4348-9156-5BD41CA3ED25}");

            Assert.ThrowsAny<System.Exception>(() => channel.Open());

            // When Open throws, the channel must stay closed. Closing it afterwards must not
            // throw.
            Assert.False(channel.IsOpen);
            channel.Close();
        }
    }
}

/*
 * Builds one simulation adapter per test process and uses its simulated devices to check parameter
 * reads and writes, online identification, file reading over GCI, and how the connection manager
 * saves and reloads connections. ProgramDevice creates the adapter lazily under a lock, then every
 * test opens the same simulation channel through OpenChannel. Simulated devices keep their values
 * for the whole process, so a value written by one test is what later tests read. Connections are
 * stored for TestDevice instances with distinct ids, so stored entries from different tests are
 * kept apart.
 */
using System;
using System.IO;
using System.Linq;
using Lanrovel.Adapters.Communication.Opc;
using Lanrovel.Adapters.Communication.Simulation;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.ProjectManager;
using Lanrovel.SystemFacade.Communication;
using Xunit;

namespace Lanrovel.Tests.Communication
{
    /// <summary>
    /// The program's device: the simulation adapter registered with the communication component as
    /// the program's start does it, reading the Simulation folder next to the program.
    /// </summary>
    internal static class ProgramDevice
    {
        /// <summary>
        /// Guards the lazy creation so that concurrent tests get one adapter and register it only
        /// once.
        /// </summary>
        private static readonly object Sync = new object();
        private static CommunicationAdapterSimulation adapter;

        public static string Folder => Path.GetDirectoryName(typeof(ProgramDevice).Assembly.Location);

        public static CommunicationAdapterSimulation Adapter
        {
            get
            {
                lock (Sync)
                {
                    // Runs once per process: the description index is loaded first, then the
                    // adapter is registered, and only then is it given its Simulation folder to
                    // read.
                    if (adapter == null)
                    {
                        SystemManager.GetService<IDescriptionManager>().LoadDescriptionIndex();
                        adapter = new CommunicationAdapterSimulation();
                        SystemManager.GetService<ICommunication>().Register(adapter);
                        adapter.ConfigDirectory = new DirectoryInfo(Path.Combine(Folder, "Simulation"));
                        adapter.ReadConfigDirectory();
                    }

                    return adapter;
                }
            }
        }

        /// <summary>
        /// Each test calls this method and asserts that Open returns true, so opening an already
        /// open simulation channel must also report success.
        /// </summary>
        public static IChannel OpenChannel()
        {
            var simulation = Adapter;
            var communication = SystemManager.GetService<ICommunication>();
            var channel = communication.GetAvailableChannels().Single(c => c.CommunicationAdapter == simulation);
            Assert.True(communication.Open(channel).ResultObject);
            return channel;
        }
    }

    [Collection("SystemManager")]
    public class CommunicationTests
    {
        private readonly ICommunication communication = SystemManager.GetService<ICommunication>();

        [Fact]
        public void SimulatedDeviceIsFoundAndItsParameterWrittenAndReadBack()
        {
            var channel = ProgramDevice.OpenChannel();
            var connection = communication.GetAvailableConnections(channel).Single(c => c.Id == "Device 1");
            var c11 = communication.CreateItemDefinitionByCode(connection, 11, 0, ItemDataType.UInt32).ResultObject;

            // 5000 is Device 1's C11 value as the Simulation folder gives it. This read depends on
            // no earlier test in the process having written that parameter.
            Assert.Equal(5000u, communication.Read(channel, c11).ResultObject);
            Assert.False(communication.Write(channel, c11, 7500u).HasError);
            Assert.Equal(7500u, communication.Read(channel, c11).ResultObject);
            // A value of the wrong type and one above the high limit are refused and change nothing.
            Assert.True(communication.Write(channel, c11, 1).HasError);
            Assert.True(communication.Write(channel, c11, 1000000u).HasError);
            // Neither refused write has changed the value, so the 7500 written before remains.
            Assert.Equal(7500u, communication.Read(channel, c11).ResultObject);
        }

        [Fact]
        public void SubParametersHaveTheirOwnDefaultsAndAnOctetStringWithoutOneHoldsNoBytes()
        {
            // Reads the simulated device straight from the adapter, with no channel or connection.
            var i500 = ProgramDevice.Adapter.GetDevice("Device 2");

            // A record's sub-object, an array's sub-object (its user menu entry: index and subindex), an octet string.
            Assert.Equal("I55AE155F", i500.ReadParameter(new IndexId(0x2000, 1)));
            Assert.Equal(0x60410000u, i500.ReadParameter(new IndexId(0x261C, 3)));
            // A subindex of the same array with no value of its own reads as 0.
            Assert.Equal(0u, i500.ReadParameter(new IndexId(0x261C, 9)));
            // An octet string without a default reads as an empty byte array, not null.
            Assert.Equal(new byte[0], i500.ReadParameter(new IndexId(0x2619, 1)));
        }

        [Fact]
        public void IdentificationReadsAndWritesTheDeviceParameters()
        {
            var channel = ProgramDevice.OpenChannel();
            var connection = communication.CreateConnection(channel, "Device 1").ResultObject;
            var online = SystemManager.GetService<IOnlineIdentification>();

            Assert.Equal("Drive", online.ReadString(connection, new CodeId(13, 0)).ResultObject);
            // C12 is written as an int through the identification service and read back the same
            // way.
            Assert.True(online.WriteInt(connection, new CodeId(12, 0), 1).ResultObject);
            Assert.Equal(1, online.ReadInt(connection, new CodeId(12, 0)).ResultObject);
            // The expected result of reading index 0x1018 subindex 1 on this device is an error,
            // not a value.
            Assert.True(online.ReadUInt(connection, new IndexId(0x1018, 1)).HasError);
        }

        [Fact]
        public void DeviceFileIsReadOverGci()
        {
            var path = Path.GetTempFileName();
            // The byte cast wraps, so the content counts 0 to 255 over and over; for example, i =
            // 256 gives 0 and i = 300 gives 44.
            var content = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(path, content);
            var channel = ProgramDevice.OpenChannel();
            var connection = communication.CreateConnection(channel, "Device 1").ResultObject;
            var gciManager = SystemManager.GetService<IGciManager>();

            var stream = new MemoryStream();
            // The simulated device reads the given path on the local disk, and the bytes come back
            // through the BinaryWriter.
            Assert.True(gciManager.ReadFile(gciManager.GetGciConnection(connection), path, new BinaryWriter(stream)));
            Assert.Equal(content, stream.ToArray());
            // A path that does not exist makes ReadFile return false.
            Assert.False(gciManager.ReadFile(gciManager.GetGciConnection(connection), path + ".missing", new BinaryWriter(new MemoryStream())));
            File.Delete(path);
        }

        [Fact]
        public void ConnectionIsSavedToTheConnectionsFileAndCreatedAgainFromIt()
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            var channel = ProgramDevice.OpenChannel();
            var device = new TestDevice("Drive A");
            // StoreConnection ties the project device to its connection; StoreConnections then
            // writes the ties for the listed devices to the file.
            connectionManager.StoreConnection(device, communication.CreateConnection(channel, "Device 1").ResultObject);
            var file = new FileInfo(Path.GetTempFileName());

            connectionManager.StoreConnections(new IDevice[] { device }, file);
            var loaded = connectionManager.LoadConnections(file);

            Assert.False(loaded.HasError);
            var information = loaded.ResultObject.Single();
            // The file keeps the connection id and the channel id SimulationChannel, while the
            // channel's display name is Simulation.
            Assert.Equal(new ConnectionInformation("Device 1", "SimulationChannel"), information);
            var connection = connectionManager.CreateConnection(information);
            Assert.Equal("Device 1", connection.Id);
            // The connection created from the file uses the simulation channel that is already
            // open, not a new channel.
            Assert.Same(channel, connection.Channel);
            Assert.Equal("Simulation", connectionManager.GetDisplayChannelName(connection));
            file.Delete();
        }

        [Fact]
        public void ServerPasswordIsSavedToTheConnectionsFileProtectedAndReadBack()
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            var device = new TestDevice("Drive B");
            // The channel is never opened: it is built with a null adapter and an empty GUID only
            // so that a connection holding credentials can be stored.
            var channel = new OpcChannel(null, Guid.Empty, "Ads", "Lanrovel OPC ADS Ethercat Server");
            connectionManager.StoreConnection(device, new OpcConnection(channel, "IPC:192_168_0_1.DM.Drives.Axis1") { UserName = "admin", Password = "Secret12" });
            var file = new FileInfo(Path.GetTempFileName());

            connectionManager.StoreConnections(new IDevice[] { device }, file);

            // The saved file must not contain the password as plain text, yet loading the file
            // must return it.
            Assert.DoesNotContain("Secret12", File.ReadAllText(file.FullName));
            Assert.Equal("Secret12", connectionManager.LoadConnections(file).ResultObject.Single().Password);
            // A file saved with the password in plain text is still read.
            File.WriteAllText(file.FullName, "<Connections><Connection><Channel>c</Channel><Connection>d</Connection><Password>Secret12</Password></Connection></Connections>");
            Assert.Equal("Secret12", connectionManager.LoadConnections(file).ResultObject.Single().Password);
            file.Delete();
        }

        [Fact]
        public void ServerPasswordIsStoredForTheNextStartProtectedAndReadBack()
        {
            var device = new TestDevice("Drive C");
            var channel = new OpcChannel(null, Guid.Empty, "Ads", "Lanrovel OPC ADS Ethercat Server");
            var projectManager = SystemManager.GetService<IProjectManager>();
            projectManager.Insert(projectManager.CurrentProject, device);
            SystemManager.GetService<IConnectionManager>().StoreConnection(device, new OpcConnection(channel, "IPC:192_168_0_1.DM.Drives.Axis2") { UserName = "admin", Password = "Secret12" });
            var controller = SystemManager.GetService<IApplicationController>();
            var switches = controller.Switches;

            // Stores the project's connections for the next start. LoadConnections() with no file
            // is then called while FixOnlineDevices is set.
            SystemManager.GetService<IApplicationLogic>().StoreConnections();
            controller.Switches |= ApplicationSwitches.FixOnlineDevices;
            var stored = SystemManager.GetService<IConnectionManager>().LoadConnections().Single(c => c.ConnectionId == "IPC:192_168_0_1.DM.Drives.Axis2");
            // The switches and the project are restored before any assertion, so a failing check
            // cannot leave them changed for later tests.
            controller.Switches = switches;
            projectManager.Remove(device);

            Assert.Equal("Secret12", stored.Password);
            var configuration = SystemManager.GetService<Lanrovel.Services.Configuration.IConfiguration>();
            // In the configuration, the password is kept under "Password" followed by the
            // connection's position in the ReconnectConnection list, and that raw value must
            // differ from the plain password.
            var index = configuration.GetList("ReconnectConnection").IndexOf(stored.ConnectionId);
            Assert.NotEqual("Secret12", configuration.GetValue("Password" + index, string.Empty));
        }

        [Fact]
        public void ControllerAndGatewayConnectionsShowTheirAddressWithoutTheDevicePartsNumbers()
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();

            Assert.Equal("192.168.0.1", connectionManager.GetDisplayAddressPath(new ConnectionInformation("IPC:192_168_0_1.DM.Drives.Axis2", "Opc")));
            // The address keeps the IPC's dotted IP address, the bus name in capitals with its
            // number, and the device number; for example, ecat1 and dev3 become /ECAT1/3, and
            // slave4 is dropped.
            Assert.Equal("192.168.0.1/ECAT1/3", connectionManager.GetDisplayAddressPath(new ConnectionInformation("IPC:192_168_0_1.ECAT.ecat1.dev3.slave4", "Opc")));
            Assert.Equal("192.168.0.1/CAN1/3", connectionManager.GetDisplayAddressPath(new ConnectionInformation("IPC:192_168_0_1.CAN.can1.dev3.node5", "Opc")));
        }

        [Fact]
        public void UnknownChannelDeviceOrConnectionsFileIsReported()
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            var channel = ProgramDevice.OpenChannel();

            // An unknown channel id gives null rather than an error result.
            Assert.Null(connectionManager.CreateConnection(new ConnectionInformation("Device 1", "NoSuchChannel")));
            // An address no simulated device has opens a connection that nothing answers on.
            var nowhere = communication.CreateConnection(channel, "No such device");
            // Creating a connection to an unknown address succeeds; the error only appears when
            // the connection is read.
            Assert.False(nowhere.HasError);
            var c11 = communication.CreateItemDefinitionByCode(nowhere.ResultObject, 11, 0, ItemDataType.UInt32).ResultObject;
            Assert.Equal("Device not found.", communication.Read(channel, c11).ErrorObject);

            Assert.Equal("The connections file was not found.", connectionManager.LoadConnections(new FileInfo(Path.Combine(ProgramDevice.Folder, "none.xml"))).ErrorObject);
            var file = new FileInfo(Path.GetTempFileName());
            // The content is well-formed XML, but the root is not Connections, so the format is
            // reported as invalid.
            File.WriteAllText(file.FullName, "<Devices/>");
            Assert.Equal("The connections file has an invalid format.", connectionManager.LoadConnections(file).ErrorObject);
            file.Delete();
        }
    }

    /// <summary>
    /// A project device, as the project keeps it.
    /// </summary>
    public class TestDevice : IDevice
    {
        /// <summary>
        /// The same id also serves as the display name and the system name.
        /// </summary>
        public TestDevice(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public string DisplayName => Id;

        public string SystemName => Id;
    }
}

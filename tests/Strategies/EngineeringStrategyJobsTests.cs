/*
 * Tests that resolve engineering-library strategies through SystemManager and run them against the
 * simulated drive. A strategy is found either from the "Interface:Strategy" entries of a device
 * description or directly by its name. The constructor registers the strategy libraries, creates
 * the simulated drive and opens one channel. Device and Online build on that setup: Device makes a
 * device from a description, and Online joins it to a connection on that channel. The xUnit
 * "SystemManager" collection keeps these tests from running in parallel with other tests that use
 * the same global services. Two nested classes supply identity reads and encoder data to single
 * tests, and the FTP test runs its own small server on loopback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using DorsaVo;
using Lanrovel.Adapters.Communication.Simulation.WriteHandlers;
using Lanrovel.Engineering;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Engineering.StrategyLibrary.Common;
using Lanrovel.Engineering.StrategyLibrary.DeviceName;
using Lanrovel.Engineering.StrategyLibrary.Logbook;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.CurveLC7FileTransfer;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Encoder;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ServiceDataUpload;
using Lanrovel.SystemFacade.Communication;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.DataTransfer;
using Lanrovel.Tests.Device;
using Moq;
using Xunit;
using IApplicationState = Lanrovel.Services.Device.IApplicationState;
using IIdentification = Lanrovel.Strategies.Device.IIdentification;
using IOpticalTracking = Lanrovel.Services.Device.IOpticalTracking;

namespace Lanrovel.Tests.Strategies
{
    /// <summary>
    /// The engineering library's strategies as the program resolves them for a device whose
    /// description names them, run against the simulated drive.
    /// </summary>
    [Collection("SystemManager")]
    public class EngineeringStrategyJobsTests
    {
        /// <summary>
        /// Taken from the global SystemManager, so every test sees the strategies registered by the
        /// constructor.
        /// </summary>
        private readonly IDeviceStrategyManager strategyManager = SystemManager.GetService<IDeviceStrategyManager>();
        /// <summary>
        /// xUnit creates a new instance for each test, so each test opens its own channel; Online
        /// and the 9400 test create their connections on it.
        /// </summary>
        private readonly IChannel channel;

        public EngineeringStrategyJobsTests()
        {
            // Registering the libraries comes first so that strategy names in descriptions, such
            // as "DeviceNameC13", can be resolved when a device is created.
            LogbookStrategyTests.RegisterStrategyLibraries();
            // The shipped drive is described, and the simulation has found it, before the tests'
            // own descriptions of it are made.
            Parameters.SimulatedDrive.Create();
            // The channel to the simulation; connections are created on it later by device name or
            // id.
            this.channel = ProgramDevice.OpenChannel();
        }

        /// <summary>
        /// Each argument is an "Interface:Strategy" pair, for example "IDeviceName:DeviceNameC13".
        /// The description always carries the "SIMDRV" identification, and with no arguments no
        /// strategy entries are passed.
        /// </summary>
        private static IDevice Device(params string[] strategies)
        {
            return SystemManager.GetService<IDeviceManager>().CreateDevice(DeviceServicesTests.Description("SIMDRV", strategies));
        }

        /// <summary>The device connected to the simulated drive, as the connection manager joins them.</summary>
        private IDevice Online(IDevice device)
        {
            // ResultObject is taken without checking for an error, so a failed connection shows up
            // later as a failed assert. The device is returned so that calls can nest, as in
            // Online(Device()).
            SystemManager.GetService<IConnectionManager>().Connect(device, SystemManager.GetService<ICommunication>().CreateConnection(this.channel, "Device 1").ResultObject);
            return device;
        }

        [Fact]
        public void TheDeviceNameIsReadAndWrittenInCode13()
        {
            var deviceManager = SystemManager.GetService<IDeviceManager>();
            // This device is never connected, so the name is both set and read back without the
            // drive.
            var device = Device("IDeviceName:DeviceNameC13");

            Assert.True(deviceManager.SupportsDeviceName(device));
            // "Drive" is the name the device reports before anything is written.
            Assert.Equal("Drive", deviceManager.GetDeviceName(device));
            Assert.True(deviceManager.SetDeviceName(device, "Axis 1"));
            var strategy = this.strategyManager.GetStrategy<IDeviceName>(device);
            Assert.IsType<DeviceNameC13>(strategy);
            // Reading with OfflineOnly shows that the name set at 87 was stored where an offline
            // read finds it.
            Assert.Equal("Axis 1", strategy.ReadDeviceName(ParameterValueDataSource.OfflineOnly).ResultObject);
            // The name parameter is code 13, subcode 0.
            Assert.Equal(new CodeId(13, 0), strategy.GetDeviceNameParameter().Id);
        }

        [Fact]
        public void OpticalTrackingIsOfferedWhereCode2SelectsIt()
        {
            var description = DeviceServicesTests.Description("SIMDRV", "IOpticalTracking:OpticalTrackingC2Sub0");
            // The drive's device command (C2) with 27 among its values.
            var code2 = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(description).Device.CodeList.GetCode(2);
            // Nothing keeps a reference to this entry. It is created against code 2's select list
            // from the description's LXD before the device at 101 is made from that same
            // description.
            new LXDSelectText(new LXDSelectList(code2)) { Value = "27" };
            var device = Online(SystemManager.GetService<IDeviceManager>().CreateDevice(description));
            var opticalTracking = SystemManager.GetService<IOpticalTracking>();

            // The test relies on the connected device to make the service report optical tracking.
            Assert.True(opticalTracking.HasOpticalTracking(device));
            // The track time (C182) and the start command (27 in C2) are written to the drive.
            Assert.Null(opticalTracking.StartOpticalTracking(device, 10));
            // A device whose description names no IOpticalTracking strategy has none, even when it
            // is connected.
            Assert.False(opticalTracking.HasOpticalTracking(Online(Device())));
        }

        [Fact]
        public void ThePlcStateObservationTellsTheApplicationStateFromCode620()
        {
            var device = Device("IParameterObservation:PlcStateObservation");
            var observation = this.strategyManager.GetStrategy<IParameterObservation>(device);
            ApplicationStateEventArgs changed = null;
            // Only events for this device replace changed; events for any other device leave it as
            // it was.
            SystemManager.GetService<IApplicationState>().ApplicationStateChanged += (s, e) => changed = e.Device == device ? e : changed;
            var parameterManager = SystemManager.GetService<IParameterManager>();
            // The simulated drive has no C620: a string value of its C13 carries the PLC's state text.
            var text = parameterManager.CreateParameterValue(parameterManager.GetParameter(device, new CodeId(13, 0)), "PLC_STATE_STOP");

            // The observation asks to watch exactly one parameter, C620.
            Assert.Equal(new ParameterId[] { new CodeId(620) }, observation.ParametersToObserve.ToArray());
            // The value is handed to the observation directly rather than read from the drive, so
            // the mapping from text to state is tested alone.
            observation.NotifyObservedValueChanged(new CodeId(620), text);
            Assert.Equal(ApplicationState.Stopped, changed.ApplicationState);
            // An unknown text, "?", maps to Undefined. The new value reuses the C13 parameter of
            // the first one.
            observation.NotifyObservedValueChanged(new CodeId(620), parameterManager.CreateParameterValue(text.Parameter, "?"));
            Assert.Equal(ApplicationState.Undefined, changed.ApplicationState);
        }

        [Fact]
        public void TheParameterLogbookHasEightSlotsWithTheQuantitiesTheDeviceCounts()
        {
            // Created by its name, as the shipped drive's description names the 8400 reader.
            var strategy = (LogbookReaderParameters)SystemManager.GetStrategy<ILogbookStrategy>("LogbookReaderParameters");
            // Device must be set before Read, because a strategy created by name has no device of
            // its own.
            strategy.Device = Online(Device());
            var observer = new LogbookObserver();

            // Read both returns the whole logbook and passes each item to the observer as it is
            // read.
            var logbook = strategy.Read(observer);

            Assert.Equal(8, logbook.Items.Count);
            // In the first slot the first two values are empty, and the third holds the count "3".
            Assert.Equal(new[] { "", "", "3" }, logbook.Items[0].Values);
            // A slot the device does not answer counts nothing.
            Assert.Equal("0", logbook.Items[7].Values[2]);
            // The observer received exactly as many items as the logbook holds.
            Assert.Equal(8, observer.Items.Count);
        }

        [Fact]
        public void AUserMenuEntryOfASubcodeFrom500OnKeepsItsCode()
        {
            var device = Online(Device());
            var parameterManager = SystemManager.GetService<IParameterManager>();
            // C517 subcode 4 is the user menu slot that this test writes.
            var slot = parameterManager.GetParameter(device, new CodeId(517, 4));
            try
            {
                // C12/600 in the drive's fourth user menu slot.
                Assert.False(parameterManager.Write(parameterManager.CreateParameterValue(slot, 12.6)).HasError);

                // The menu is read through the strategy resolved for the connected device, so it
                // picks up the value just written.
                var userMenu = this.strategyManager.GetStrategy<Lanrovel.Strategies.UserMenu.IUserMenu>(device).ReadUserMenu();

                // The slot written last is the last entry in the menu.
                Assert.Equal(new CodeId(12, 600), userMenu.Last());
            }
            finally
            {
                // Writing 0.0 back keeps the entry from reaching later tests that use the same
                // simulated drive.
                parameterManager.Write(parameterManager.CreateParameterValue(slot, 0.0));
            }
        }

        [Fact]
        public void AnI900IsIdentifiedByItsProductCodeAndVersionInObject1018()
        {
            // The product-code string "1030#000001#02" is what the compatibility check compares
            // with the identity the device reports.
            var description = DeviceServicesTests.Description("1030#000001#02", "IIdentification:IdDevI900");
            // Created by its name, as the shipped drive's description names its own identification.
            var strategy = (IdDevI900)SystemManager.GetStrategy<IIdentification>("IdDevI900");
            // The device's identity object as an i900 reports it: product code 0x10300402, version 1.0.
            strategy.OnlineIdentification = new IdentityObject(0x10300402, 0x10000);

            // Compatible because the description's code matches the product code given at 173.
            Assert.True(strategy.IsCompatible(description));
            // The revision 0x10000 given at 173 comes back as Version 1.0.0.0.
            Assert.Equal(new Version(1, 0, 0, 0), strategy.ReadSoftwareVersion().ResultObject);
            // The device's interface word is below 100: firmware that keeps no description package.
            Assert.Same(description, ((IIdentificationWithRefinement)strategy).RefineDeviceDescription(description, null));
            // Another product group in the description, or a malformed code, is not this device.
            Assert.False(strategy.IsCompatible(DeviceServicesTests.Description("1031#000001#02", "IIdentification:IdDevI900")));
            // The same digits with '-' in place of '#' are not accepted.
            Assert.False(strategy.IsCompatible(DeviceServicesTests.Description("1030-000001-02", "IIdentification:IdDevI900")));
        }

        [Fact]
        public void AnI900TakesOnlyHiperfaceAndSinCosEncoders()
        {
            // This device is not connected; the filter works on the strategy the description
            // names.
            var device = Device("IEncoderCommissioning:EncoderCommissioningI900");
            // Each entry carries only its interface name; everything else in Encoder is empty.
            var encoders = new Engineering.ReadOnlyCollection<IEncoderDescription>(new IEncoderDescription[] { new Encoder("Hiperface"), new Encoder("TTL"), new Encoder("sincos") });

            var taken = SystemManager.GetService<IFeedbackCommissioningService>().FilterEncoderDescriptions(device, encoders);

            // The TTL encoder is dropped, the other two keep their order, and the lowercase
            // "sincos" is taken.
            Assert.Equal(new[] { "Hiperface", "sincos" }, taken.Select(e => e.LxdEncoder.GetDataItem("Encoder Interface").Value));
        }

        [Fact]
        public void AnLC7CurveIsDownloadedValueByValueWhenItsIdMatchesTheDevicesCurve()
        {
            var device = Online(Device("ICurveLC7FileDownload:CurveLC7FileDownloadDefault"));
            var download = SystemManager.GetService<ICurveLC7FileDownload>();
            var transferManager = SystemManager.GetService<IDataTransferManager>();
            // The curve id the device holds (C506/1), 1241 values and the checksum given; true where the download succeeded.
            Func<string, bool> downloaded = checksum =>
            {
                var file = Path.GetTempFileName();
                File.WriteAllLines(file, new[] { "7" }.Concat(Enumerable.Range(1, 1241).Select(i => i.ToString(CultureInfo.InvariantCulture))).Concat(new[] { checksum }));
                var transfer = download.GetCurveLC7FileDownloadTransfer(device);
                download.SetValuesToDownload(transfer, file);
                var handler = new RecordingHandler();
                var process = transferManager.CreateTransferProcess();
                transferManager.Add(process, transfer);
                transferManager.Start(process, handler);
                // Waits up to 30 s for the process to finish; the assert fails the test if it does
                // not.
                Assert.True(handler.ProcessFinished.WaitOne(30000));
                File.Delete(file);
                return process.Successful;
            };

            Assert.True(download.HasCurveLC7FileDownload(device));
            Assert.True(downloaded("123"));
            var communication = SystemManager.GetService<IParameterCommunication>();
            // After the download, C504/2 holds the number of values written (1241) and C509/0
            // holds the checksum from the file (123).
            Assert.Equal(1241u, communication.ReadUInt(device, new CodeId(504, 2)).ResultObject);
            Assert.Equal(123u, communication.ReadUInt(device, new CodeId(509, 0)).ResultObject);
            // A file whose checksum line is empty fails.
            Assert.False(downloaded(""));
        }

        [Fact]
        public void TheLforceDownloadIsRefusedForADownloadCommunicationItDoesNotUse()
        {
            // The drive server's parameter with an application number names no download communication; the default
            // download takes files only where none (the device's own communication) is named.
            var device = Online(Device("ILforceFilesDownload:LforceFilesDownloadDefault"));
            var download = SystemManager.GetService<ILforceProjectFilesDownload>();
            var transfer = download.GetLforceProjectFilesDownloadTransfer(device);
            // No file list is given (null); only the drive server parameter with application
            // number 1.
            download.SetValuesToDownload(transfer, null, new Lanrovel.DriveServer.LforceProjectsFilesDownloadParameter(1));
            var handler = new RecordingHandler();
            var transferManager = SystemManager.GetService<IDataTransferManager>();
            var process = transferManager.CreateTransferProcess();
            transferManager.Add(process, transfer);

            // The device's own communication is the one the default download supports.
            Assert.Equal(NonBusServerCommunication.None, download.NonBusServerCommunicationType(device));
            transferManager.Start(process, handler);
            Assert.True(handler.ProcessFinished.WaitOne(30000));
            // The transfer ends as Failed, yet the handler records no error, so the refusal is a
            // state rather than a reported fault.
            Assert.Equal(TransferState.Failed, transfer.State);
            Assert.Empty(handler.Errors);
        }

        /// <summary>
        /// A file read over FTP into a result file that cannot be written is refused, and its session is ended, so the
        /// next read (the server serves one session at a time) gets the file.
        /// </summary>
        [Fact]
        public void AnFtpFileReadIntoAResultFileThatCannotBeWrittenIsRefusedAndEndsItsSession()
        {
            // Port 0 lets the operating system pick free ports for the control and data listeners.
            var control = new TcpListener(IPAddress.Loopback, 0);
            var data = new TcpListener(IPAddress.Loopback, 0);
            control.Start();
            data.Start();
            // The data port is announced in the PASV reply as two bytes, high and low. For
            // example, port 50000 gives 195,80, since 195 × 256 + 80 = 50000.
            var port = ((IPEndPoint)data.LocalEndpoint).Port;
            // Replies keyed by command word. RETR's "226 Done" is sent only after the data
            // connection has been written and closed.
            var answers = new Dictionary<string, string>
            {
                { "USER", "331 Password" }, { "PASS", "230 Logged in" }, { "PWD", "257 \"/\"" },
                { "PASV", string.Format(CultureInfo.InvariantCulture, "227 Passive (127,0,0,1,{0},{1})", port / 256, port % 256) }, { "RETR", "226 Done" }
            };
            // The server thread is a background thread, so it cannot keep the test process alive
            // if a session never ends.
            new Thread(() =>
            {
                // Exactly two sessions are served, one after the other. The second accept waits
                // until the first session sends QUIT or closes its stream, which is why the
                // refused read must end its session for 294 to pass.
                for (var session = 0; session < 2; session++)
                {
                    using (var client = control.AcceptTcpClient())
                    {
                        var reader = new StreamReader(client.GetStream());
                        var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                        writer.WriteLine("220 Ready");
                        // ReadLine returns null when the client closes the stream, and that also
                        // ends the session.
                        for (var command = reader.ReadLine(); command != null && command != "QUIT"; command = reader.ReadLine())
                        {
                            // For RETR, the server sends "150", accepts one data connection,
                            // writes the 7 bytes of "content" and closes it; closing the
                            // connection marks the end of the file.
                            if (command.StartsWith("RETR", StringComparison.Ordinal))
                            {
                                writer.WriteLine("150 Opening");
                                using (var transfer = data.AcceptTcpClient())
                                {
                                    transfer.GetStream().Write(Encoding.ASCII.GetBytes("content"), 0, 7);
                                }
                            }

                            // The key is the text before the first space, so "RETR /file.txt"
                            // finds "RETR". Any command not in the table gets "200 OK".
                            writer.WriteLine(answers.TryGetValue(command.Split(' ')[0], out var answer) ? answer : "200 OK");
                        }
                    }
                }
            }) { IsBackground = true }.Start();
            var handler = new FtpHandler("user", "password");
            var uri = new Uri("ftp://127.0.0.1:" + ((IPEndPoint)control.LocalEndpoint).Port + "/file.txt");
            // A uniquely named temporary folder keeps runs from finding each other's files.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

            // The "missing" subfolder does not exist, so the result file cannot be created and the
            // read reports false.
            Assert.False(handler.ReadFileOnServer(uri, Path.Combine(folder, "missing", "file.txt")));
            // This read can only reach the server if the first session was ended.
            Assert.True(handler.ReadFileOnServer(uri, Path.Combine(folder, "file.txt")));
            Assert.Equal("content", File.ReadAllText(Path.Combine(folder, "file.txt")));
            // The listeners are stopped before the folder is deleted; the background server thread
            // is not joined.
            control.Stop();
            data.Stop();
            Directory.Delete(folder, true);
        }

        /// <summary>The object 0x1018 (identity) of a device, read at identification.</summary>
        private class IdentityObject : IOnlineIdentification
        {
            /// <summary>
            /// The value returned for subindex 2.
            /// </summary>
            private readonly uint productCode;
            /// <summary>
            /// The value returned for any other subindex of 0x1018.
            /// </summary>
            private readonly uint revision;

            public IdentityObject(uint productCode, uint revision)
            {
                this.productCode = productCode;
                this.revision = revision;
            }

            public IResult<ParameterId, uint> ReadUInt(IConnection connection, ParameterId parameterId)
            {
                // The strategy must read object 0x1018 and nothing else; a read of any other index
                // fails the test here.
                Assert.Equal(0x1018, ((IndexId)parameterId).Index);
                // Subindex 2 gives the product code, and every other subindex gives the revision.
                return new Result<ParameterId, uint>(parameterId, ((IndexId)parameterId).SubIndex == 2 ? this.productCode : this.revision);
            }

            /// <summary>
            /// These members throw, so any read other than ReadUInt fails the test at once.
            /// </summary>
            public IResult<ParameterId, byte> ReadByte(IConnection connection, ParameterId parameterId) => throw new NotSupportedException();
            public IResult<ParameterId, ushort> ReadUShort(IConnection connection, ParameterId parameterId) => throw new NotSupportedException();
            public IResult<ParameterId, int> ReadInt(IConnection connection, ParameterId parameterId) => throw new NotSupportedException();
            public IResult<ParameterId, string> ReadString(IConnection connection, ParameterId parameterId) => throw new NotSupportedException();
            public IResult<ParameterId, bool> WriteUInt(IConnection connection, ParameterId parameterId, uint value) => throw new NotSupportedException();
            public IResult<ParameterId, bool> WriteInt(IConnection connection, ParameterId parameterId, int value) => throw new NotSupportedException();
            public bool ReadFile(IConnection connection, string deviceFileName, System.IO.BinaryWriter writer) => throw new NotSupportedException();
        }

        /// <summary>An encoder description with the interface its data names.</summary>
        private class Encoder : IEncoderDescription
        {
            /// <summary>
            /// The encoder is built in a new, empty LXD, with one data item named "Encoder
            /// Interface" whose value is the given interface. The filter result is read back
            /// through this item at 192.
            /// </summary>
            public Encoder(string encoderInterface)
            {
                this.LxdEncoder = new LXDEncoder(new LXD());
                var item = new LXDDataItem(this.LxdEncoder);
                item.AddAttribute("Name", "Encoder Interface");
                item.AddAttribute("Value", encoderInterface);
            }

            public LXDEncoder LxdEncoder { get; }
            /// <summary>
            /// EncoderInterface and the other members return null or 0; the test's check at 192
            /// uses only LxdEncoder.
            /// </summary>
            public string DescriptionFileName => null;
            public string EncoderId => null;
            public LXD Lxd => null;
            public string EncoderInterface => null;
            public double SupplyVoltage => 0;
            public int Increments => 0;
            public int AbsoluteRevolutions => 0;
            public int HiperfaceTypeId => 0;
            public int BootTime => 0;
        }

        /// <summary>
        /// The 9400 application identification: an application parameter description is the device's
        /// application when the IdInfo.dat of the device's project (read over GCI) carries its checksum.
        /// </summary>
        [Fact]
        public void A9400ApplicationIsIdentifiedByTheChecksumInTheDevicesIdInfo()
        {
            // A uniquely named temporary folder serves as the device's project directory.
            var project = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // The IdInfo.dat the strategy reads holds the checksum 0x5A3C that 372 matches.
            File.WriteAllText(Path.Combine(project, "IdInfo.dat"), "<IdInfo><ApplParDescCheckSum Value=\"0x5A3C\" /></IdInfo>");
            var description = DeviceServicesTests.Description("SIMDRV", "IApplicationIdentification:IdApplParDesc9400");
            // A second simulated device is added with a free id, built from the same description's
            // device part, so that the write handler can be registered on it alone.
            var drive = ProgramDevice.Adapter.CreateDevice(ProgramDevice.Adapter.CalculateFreeDeviceId(), SystemManager.GetService<ILxdDescriptionManager>().GetLxd(description).Device);
            var files = new XmlDocument();
            // The handler's configuration maps the device path "Device:\NVM\Projects\AP00001" to
            // the temporary folder, so GCI file access under that path reaches the file written at
            // 359.
            files.LoadXml("<WriteHandler><FilenameReplace Old=\"Device:\\NVM\\Projects\\AP00001\" New=\"" + project + "\" /></WriteHandler>");
            var gci = new GciWriteHandler();
            gci.Initialize(files.DocumentElement);
            drive.Register(gci);
            // The strategy is resolved from the description alone, so its connection has to be set
            // by hand on the next line.
            var strategy = this.strategyManager.GetStrategy<IApplicationIdentification>(description);
            strategy.Connection = SystemManager.GetService<ICommunication>().CreateConnection(this.channel, drive.Id).ResultObject;
            // Mock.Of with == sets up PropertyBag to return the given dictionary, which holds the
            // content type and checksum that the strategy compares.
            Func<string, string, bool> compatible = (content, checksum) => strategy.IsCompatible(Mock.Of<IApplicationDescription>(application =>
                application.PropertyBag == new Dictionary<string, string> { { "AdditionalContentInformation", content }, { "ApplParDescCheckSum", checksum } }));

            Assert.True(compatible("ApplicationParameterDescription9400", "0x5A3C"));
            // Same content type but a checksum one higher than the device's: not compatible.
            Assert.False(compatible("ApplicationParameterDescription9400", "0x5A3D"));
            // The right checksum but a different content type: also not compatible.
            Assert.False(compatible("ApplicationParameterDescriptionIpc", "0x5A3C"));
            Directory.Delete(project, true);
        }
    }
}

/*
 * Tests for the logbook reader strategies of the 8400, 8400 BaseLine, 9400 and controller
 * platform, with a device answering from in-memory lists. DeviceLogbook takes the place of
 * parameter and GCI communication. For an 8400, a byte written to C171 selects an entry, and
 * reading C167 returns that entry from Entries8400. For a 9400, log lines and their texts come
 * from Lines9400 and Texts9400. Each test assigns a DeviceLogbook to a strategy's
 * ParameterCommunication (and GCIManager), calls Read or DeleteLogbook, and checks what
 * LogbookObserver collected. RegisterStrategyLibraries loads the strategy assemblies found next to
 * the test assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;
using Lanrovel.Strategies.ServiceDataUpload;
using Lanrovel.StrategyLibrary.Device8400.Logbook;
using Lanrovel.StrategyLibrary.Device8400.LogbookBaseLine;
using Lanrovel.StrategyLibrary.Device9400.Logbook;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.Strategies
{
    /// <summary>
    /// The device's side of a logbook: the entries an 8400 gives line by line (code 171 selects the
    /// line, code 167 gives it) and the lines and texts a 9400 gives over GCI. It stands in for the
    /// device until the program's communication with the simulated device is in.
    /// </summary>
    public class DeviceLogbook : IParameterCommunication, IGciManager, IGciConnection
    {
        /// <summary>
        /// Indexed by the line last selected through C171.
        /// </summary>
        public readonly List<byte[]> Entries8400 = new List<byte[]>();
        /// <summary>
        /// Indexed by the line index the reader asks for.
        /// </summary>
        public readonly List<IGetLogLineByIndexResult> Lines9400 = new List<IGetLogLineByIndexResult>();
        /// <summary>
        /// Keyed by the full error code; GetLogText looks texts up here.
        /// </summary>
        public readonly Dictionary<uint, string> Texts9400 = new Dictionary<uint, string>();
        /// <summary>
        /// Starts at 0, so a read of C167 before any C171 write returns the first entry.
        /// </summary>
        private int selectedLine;

        /// <summary>
        /// Builds a 32-byte entry, zero except for bytes 4 and 5, the error number at offset 8 and
        /// the seconds at offset 12. BitConverter writes those two in the machine's byte order.
        /// </summary>
        public static byte[] Entry8400(uint errorNumber, uint seconds)
        {
            var entry = new byte[32];
            entry[4] = 1;
            entry[5] = 3;
            BitConverter.GetBytes(errorNumber).CopyTo(entry, 8);
            BitConverter.GetBytes(seconds).CopyTo(entry, 12);
            return entry;
        }

        /// <summary>
        /// Every accepted write, in order; refused writes are not recorded.
        /// </summary>
        public readonly List<ParameterId> Writes = new List<ParameterId>();
        /// <summary>
        /// When set, each WriteByte returns false with the error text "refused" and changes
        /// nothing.
        /// </summary>
        public bool RefusesWrites;

        public IResult<ParameterId, bool> WriteByte(IDevice device, ParameterId parameterId, byte value)
        {
            if (this.RefusesWrites)
            {
                return new Result<ParameterId, bool>(parameterId, false, "refused");
            }
            this.Writes.Add(parameterId);
            if (parameterId.Equals(new CodeId(171, 0)))
            {
                this.selectedLine = value;
            }
            return new Result<ParameterId, bool>(parameterId, true);
        }

        public IResult<ParameterId, byte[]> ReadByteArray(IDevice device, ParameterId parameterId)
        {
            // Any array read other than C167 fails the test.
            Assert.Equal(new CodeId(167, 0), parameterId);
            // A selection past the end returns 32 zero bytes, the empty entry at which the 8400
            // test expects reading to stop.
            return new Result<ParameterId, byte[]>(parameterId, this.selectedLine < this.Entries8400.Count ? this.Entries8400[this.selectedLine] : new byte[32]);
        }

        /// <summary>
        /// Accepted and discarded; nothing in the double depends on it.
        /// </summary>
        public IResult<ParameterId, bool> WriteUInt(IDevice device, ParameterId parameterId, uint value) => new Result<ParameterId, bool>(parameterId, true);

        // The 9400's code 167 names a device with an event counter: six '$'-separated fields.
        public IResult<ParameterId, string> ReadString(IDevice device, ParameterId parameterId) => new Result<ParameterId, string>(parameterId, "E94A$SERVO$01$00$00$01");

        /// <summary>
        /// The double is its own GCI connection, so the GCI calls below come back to the same
        /// lists.
        /// </summary>
        public IGciConnection GetGciConnection(IDevice device) => this;

        /// <summary>
        /// An index past the end gives a line with every field 0.
        /// </summary>
        public IGetLogLineByIndexResult GetLogLineByIndex(IGciConnection gciConnection, ushort logLineIndex) =>
            logLineIndex < this.Lines9400.Count ? this.Lines9400[logLineIndex] : new Line(0, 0, 0, 0);

        /// <summary>
        /// A trailing NUL is appended to the device's text. An error code with no entry in
        /// Texts9400 throws KeyNotFoundException.
        /// </summary>
        public IGetLogTextResult GetLogText(IGciConnection gciConnection, uint errorCode, byte language) => new Text(this.Texts9400[errorCode] + "\0");

        /// <summary>
        /// The members below throw, so a call the tests do not expect fails at once;
        /// CloseConnection alone does nothing.
        /// </summary>
        public IResult<ParameterId, byte> ReadByte(IDevice device, ParameterId parameterId) => throw new NotSupportedException();
        public IResult<ParameterId, sbyte> ReadSByte(IDevice device, ParameterId parameterId) => throw new NotSupportedException();
        public IResult<ParameterId, ushort> ReadUShort(IDevice device, ParameterId parameterId) => throw new NotSupportedException();
        public IResult<ParameterId, uint> ReadUInt(IDevice device, ParameterId parameterId) => throw new NotSupportedException();
        public IResult<ParameterId, bool> WriteUShort(IDevice device, ParameterId parameterId, ushort value) => throw new NotSupportedException();
        public IResult<ParameterId, bool> WriteString(IDevice device, ParameterId parameterId, string value) => throw new NotSupportedException();
        public IResult<ParameterId, bool> WriteByteArray(IDevice device, ParameterId parameterId, byte[] value) => throw new NotSupportedException();
        public bool ReadFile(IGciConnection connection, string path, BinaryWriter writer) => throw new NotSupportedException();
        public bool WriteFile(IGciConnection connection, string path, BinaryReader reader, uint length) => throw new NotSupportedException();
        public bool DeleteFile(IGciConnection connection, string path) => throw new NotSupportedException();
        public IGciConnection GetGciConnection(Lanrovel.Model.Communication.IConnection connection) => throw new NotSupportedException();
        public IGetSegmentSizeResult GetSegmentSize(IGciConnection gciConnection) => throw new NotSupportedException();
        public void CloseConnection(IGciConnection gciConnection) { }
        public IGetSizeDirResult GetSizeDir(IGciConnection gciConnection, string path) => throw new NotSupportedException();
        public bool ChangeDir(IGciConnection gciConnection, string path) => throw new NotSupportedException();
        public IReadDirStartResult ReadDirStart(IGciConnection gciConnection, string path) => throw new NotSupportedException();
        public IReadDirNextResult ReadDirNext(IGciConnection gciConnection, UInt32 directoryHandle) => throw new NotSupportedException();
        public bool CloseDir(IGciConnection gciConnection, UInt32 directoryHandle) => throw new NotSupportedException();
        public IReadDirResult ReadDir(IGciConnection gciConnection) => throw new NotSupportedException();
        public bool RemoveDir(IGciConnection gciConnection, string path) => throw new NotSupportedException();
        public bool ReadFile(IGciConnection gciConnection, String deviceFileName, BinaryWriter writer, NotifyProgress notifyProgressDelegate) => throw new NotSupportedException();
        public bool WriteFile(IGciConnection gciConnection, String deviceFileName, BinaryReader reader, UInt32 size, NotifyProgress notifyProgressDelegate) => throw new NotSupportedException();
        public bool FileExists(IGciConnection gciConnection, String deviceFileName) => throw new NotSupportedException();
        public IGetFileSizeResult GetFileSize(IGciConnection gciConnection, String deviceFileName) => throw new NotSupportedException();
        public IOpenFileResult OpenFile(IGciConnection gciConnection, String deviceFileName, String mode) => throw new NotSupportedException();
        public IReadFileResult ReadFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 offset, UInt32 length) => throw new NotSupportedException();
        public bool StartWriteFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 size) => throw new NotSupportedException();
        public bool WriteFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 offset, UInt32 length, byte[] data) => throw new NotSupportedException();
        public bool CloseFile(IGciConnection gciConnection, UInt32 fileHandle) => throw new NotSupportedException();

        /// <summary>
        /// RtcTimestampMS is always 0; all other values come from the constructor.
        /// </summary>
        public class Line : IGetLogLineByIndexResult
        {
            public Line(uint errorCode, uint powerUpTime, uint seconds, byte counter)
            {
                this.ErrorCode = errorCode;
                this.PowerUpTime = powerUpTime;
                this.RtcTimestampS = seconds;
                this.EventTypeCounter = counter;
            }

            public uint ErrorCode { get; }
            public uint PowerUpTime { get; }
            public uint RtcTimestampS { get; }
            public ushort RtcTimestampMS => 0;
            public byte EventTypeCounter { get; }
        }

        private class Text : IGetLogTextResult
        {
            public Text(string text)
            {
                this.LogText = text;
            }

            public string LogText { get; }
        }
    }

    /// <summary>Keeps what a logbook reader reports.</summary>
    public class LogbookObserver : ILogbookReaderObserver
    {
        /// <summary>
        /// States in the order the reader reported them; tests check the last one.
        /// </summary>
        public readonly List<LogbookReaderState> States = new List<LogbookReaderState>();
        public readonly List<ILogbookItem> Items = new List<ILogbookItem>();

        /// <summary>
        /// Only the state is kept; the text and image are ignored.
        /// </summary>
        public void OnStateChanged(LogbookReaderState state, string text, System.Drawing.Image stateImage) => this.States.Add(state);

        public void OnProgressChanged(int maximum, int progressValue)
        {
        }

        /// <summary>
        /// Items in the order the reader reported them.
        /// </summary>
        public void OnItemRead(ILogbookItem logbookItem) => this.Items.Add(logbookItem);
    }

    [Collection("SystemManager")]
    public class LogbookStrategyTests
    {
        /// <summary>
        /// The directory of the test assembly, where the strategy library DLLs are looked for.
        /// </summary>
        private static readonly string Folder = Path.GetDirectoryName(typeof(LogbookStrategyTests).Assembly.Location);

        /// <summary>
        /// The program's start registers the strategies of every "*StrategyLibrary*.dll" next to it
        /// (the application loader, 022).
        /// </summary>
        internal static void RegisterStrategyLibraries()
        {
            // The match is case-insensitive: the name must contain "StrategyLibrary" and end in
            // ".DLL".
            foreach (var file in Directory.GetFiles(Folder).Select(path => new FileInfo(path))
                .Where(fi => fi.Name.IndexOf("StrategyLibrary", StringComparison.OrdinalIgnoreCase) >= 0 && fi.Name.EndsWith(".DLL", StringComparison.OrdinalIgnoreCase)))
            {
                // Loaded by full path, and each assembly's strategy components are registered with
                // SystemManager.
                SystemManager.RegisterStrategyComponents(Assembly.LoadFile(file.FullName));
            }
        }

        [Fact]
        public void StrategyLibrariesAreLoadedFromTheirFilesAndTheSimulatedDrivesLogbookStrategyIsResolved()
        {
            // A precondition: the 8400 library must sit next to the tests, or nothing below can
            // resolve.
            Assert.Contains("Lanrovel.StrategyLibrary.Device8400.dll", Directory.GetFiles(Folder).Select(Path.GetFileName));
            RegisterStrategyLibraries();

            var device = SimulatedDrive.Create();
            var strategy = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<ILogbookStrategy>(device);

            Assert.IsType<LogbookReaderDevice8400>(strategy);
            // The resolved strategy is already bound to the device it was resolved for.
            Assert.Same(device, ((LogbookReaderDevice8400)strategy).Device);
        }

        [Fact]
        public void An8400LogbookIsReadUpToItsEmptyEntryWithTheTextsOfTheDescriptionsErrorList()
        {
            RegisterStrategyLibraries();
            var device = SimulatedDrive.Create();
            var strategy = (LogbookReaderDevice8400)SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<ILogbookStrategy>(device);
            var deviceLogbook = new DeviceLogbook();
            // Type 2 (trouble), subject 0, error 1; type 5 (warning), subject 0, error 2.
            deviceLogbook.Entries8400.Add(DeviceLogbook.Entry8400(0x08000001, 3725));
            deviceLogbook.Entries8400.Add(DeviceLogbook.Entry8400(0x14000002, 7200));
            // Replacing ParameterCommunication sends the strategy's reads and writes to the
            // in-memory entries.
            strategy.ParameterCommunication = deviceLogbook;

            var observer = new LogbookObserver();
            var logbook = strategy.Read(observer);

            // The texts come from the description's error list, keyed by the error numbers of the
            // two entries.
            Assert.Equal(new[] { "Overcurrent", "Overtemperature" }, logbook.Items.Select(item => item.Text));
            Assert.Equal(new[] { "1", "X", "3" }, logbook.Items[0].Values.Take(3));
            // 3725 seconds is 1 h 2 min 5 s, shown here as 00001.02.05.
            Assert.Equal("00001.02.05", logbook.Items[0].Values[6]);
            // The eighth value of the second entry shows its type, subject and error as given in
            // the comment at 570.
            Assert.Equal("05.0000.00002", logbook.Items[1].Values[7]);
            // The third read returns the all-zero entry, so reading ends after two items.
            Assert.Equal(2, observer.Items.Count);
            Assert.Equal(LogbookReaderState.Completed, observer.States.Last());
        }

        [Fact]
        public void An8400LogbookIsReadAgainAfterAnAbortedRead()
        {
            RegisterStrategyLibraries();
            var device = SimulatedDrive.Create();
            var strategy = (LogbookReaderDevice8400)SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<ILogbookStrategy>(device);
            var deviceLogbook = new DeviceLogbook();
            deviceLogbook.Entries8400.Add(DeviceLogbook.Entry8400(0x08000001, 3725));
            strategy.ParameterCommunication = deviceLogbook;

            // The abort comes before any read, and the first Read returns no items and ends in
            // Aborted.
            strategy.Abort();
            var aborted = new LogbookObserver();
            Assert.Empty(strategy.Read(aborted).Items);
            Assert.Equal(LogbookReaderState.Aborted, aborted.States.Last());

            var observer = new LogbookObserver();
            // The next read is not affected by the earlier abort and reads the entry.
            Assert.Equal(new[] { "Overcurrent" }, strategy.Read(observer).Items.Select(item => item.Text));
            Assert.Equal(LogbookReaderState.Completed, observer.States.Last());
        }

        /// <summary>The 8400 BaseLine's logbook strategy, created by its name as a description names it.</summary>
        private static LogbookReaderDevice8400BaseLine BaseLineReader(DeviceLogbook deviceLogbook)
        {
            RegisterStrategyLibraries();
            // Created by name rather than resolved for a device, so Device and
            // ParameterCommunication are set by hand.
            var reader = (LogbookReaderDevice8400BaseLine)SystemManager.GetStrategy<ILogbookStrategy>("LogbookReaderDevice8400BaseLine");
            reader.Device = SimulatedDrive.Create();
            reader.ParameterCommunication = deviceLogbook;
            return reader;
        }

        [Fact]
        public void An8400BaseLineLogbookIsReadUpToItsRingBufferOfEightEntries()
        {
            var deviceLogbook = new DeviceLogbook();
            for (uint i = 1; i <= 10; i++)
            {
                // Ten entries: i % 2 + 1 alternates errors 2, 1, 2, … starting at i = 1, with
                // times 100 s, 200 s, and so on.
                deviceLogbook.Entries8400.Add(DeviceLogbook.Entry8400(0x08000000 | (i % 2 + 1), 100 * i));
            }
            var reader = BaseLineReader(deviceLogbook);

            var observer = new LogbookObserver();
            var logbook = reader.Read(observer);

            // Only eight of the ten entries are read.
            Assert.Equal(8, logbook.Items.Count);
            // The first two items carry errors 2 and 1, which are the first two entries written.
            Assert.Equal("Overtemperature", observer.Items[0].Text);
            Assert.Equal("Overcurrent", observer.Items[1].Text);
            Assert.Equal(LogbookReaderState.Completed, observer.States.Last());
        }

        [Fact]
        public void An8400LogbookIsDeletedThroughCode2Sub21AndARefusedWriteIsReported()
        {
            var deviceLogbook = new DeviceLogbook();
            var device = SimulatedDrive.Create();
            var baseLine = BaseLineReader(deviceLogbook);
            // The standard reader shares the same DeviceLogbook, so both deletes are recorded in
            // one Writes list.
            var standard = (LogbookReaderDevice8400)SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<ILogbookStrategy>(device);
            standard.ParameterCommunication = deviceLogbook;
            var readers = new ILogbookStrategy[] { standard, baseLine };
            foreach (var reader in readers)
            {
                Assert.True(reader.CanDeleteLogbook);
                Assert.True(reader.DeleteLogbook().ResultObject);
            }
            // Each delete writes C2 subcode 21 once and nothing else.
            Assert.Equal(new ParameterId[] { new CodeId(2, 21), new CodeId(2, 21) }, deviceLogbook.Writes);

            deviceLogbook.RefusesWrites = true;
            var refused = readers[0].DeleteLogbook();
            // A refused write is reported as an error with a false result, not thrown.
            Assert.True(refused.HasError);
            Assert.False(refused.ResultObject);
        }

        [Fact]
        public void TheControllerPlatformsLogbookColumnsAreGivenBeforeAnyLogbookIsRead()
        {
            RegisterStrategyLibraries();
            var strategy = SystemManager.GetStrategy<ILogbookStrategy>("LogbookStrategyControllerPlatform");

            // The columns are available from a strategy created by name, with no device set and no
            // Read called.
            Assert.Equal(new[] { "Number", "Time", "Counter", "Severity", "Id", "Event", "Layer" }, strategy.LogbookColumns.Select(column => column.Name));
        }

        [Fact]
        public void A9400LogbookIsReadOverGciWithTheDevicesTextsAndAnAbortStopsIt()
        {
            var device = SimulatedDrive.Create();
            var deviceLogbook = new DeviceLogbook();
            // Reaction 2, module 0x6A, error 5.
            deviceLogbook.Lines9400.Add(new DeviceLogbook.Line(0x406A0005, 3725, 86400, 2));
            deviceLogbook.Lines9400.Add(new DeviceLogbook.Line(0x00010007, 10, 90000, 1));
            deviceLogbook.Texts9400[0x406A0005] = "Motor overtemperature";
            deviceLogbook.Texts9400[0x00010007] = "Encoder fault";
            // The reader is created directly, and the same double serves both GCI and parameter
            // communication.
            var reader = new LogbookReaderDevice9400 { Device = device, GCIManager = deviceLogbook, ParameterCommunication = deviceLogbook };

            var observer = new LogbookObserver();
            var logbook = reader.Read(observer);

            Assert.Equal(new[] { "Motor overtemperature", "Encoder fault" }, observer.Items.Select(item => item.Text));
            Assert.Equal(2, logbook.Items.Count);
            // A power-up time of 3725 seconds is shown as 1:02:05.
            Assert.Equal("1:02:05", observer.Items[0].GetValue("PowerUpTime"));
            // The counter value is the line's EventTypeCounter, 2.
            Assert.Equal("2", observer.Items[0].GetValue("Counter"));
            Assert.Equal(LogbookReaderState.Completed, observer.States.Last());

            // The abort comes after a completed read, and the following Read returns no items and
            // ends in Aborted.
            reader.Abort();
            var aborted = new LogbookObserver();
            Assert.Empty(reader.Read(aborted).Items);
            Assert.Equal(LogbookReaderState.Aborted, aborted.States.Last());
        }
    }
}

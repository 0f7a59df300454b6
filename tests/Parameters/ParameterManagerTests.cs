/*
 * Exercises the parameter manager against simulated drives built from descriptions. It covers
 * which parameters a description yields and their units, limits and defaults, and how display
 * values convert to device values and back. It also covers offline writes that are checked against
 * limits and storage of byte values longer than 255. Further tests cover reading and writing
 * through a connection to the program's simulated device, and subscriptions, including delivery
 * through `SystemManager.Main`. The collection shares the `SystemManager` services. A test that
 * changes the connected device's value writes the default back, and one that replaces
 * `SystemManager.Main` restores it in a `finally`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Communication;
using Xunit;

namespace Lanrovel.Tests.Parameters
{
    /// <summary>
    /// xUnit runs tests in one collection one after another, so tests here and in the dialog tests
    /// never touch the shared services at once.
    /// </summary>
    [Collection("SystemManager")]
    public class ParameterManagerTests
    {
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own simulated
        /// drive and offline values.
        /// </summary>
        private readonly IDevice device = SimulatedDrive.Create();

        [Fact]
        public void DeviceParametersAreBuiltFromItsDescription()
        {
            // One object serves both services, which is why the later cast to
            // `ICodeParameterManager` works.
            Assert.Same(this.manager, SystemManager.GetService<ICodeParameterManager>());
            // C517 is an array code: a parameter for each of its eight sub-codes.
            Assert.Equal(new[] { "C11:0", "C12:0", "C13:0", "C14:0", "C2108:0", "C2:0", "C3:0", "C4:0" }.Concat(Enumerable.Range(1, 8).Select(sub => "C517:" + sub)).Concat(new[] { "C8:0" }),
                this.manager.GetParameters(this.device).Select(p => p.Id.IdString).OrderBy(id => id, StringComparer.Ordinal));

            var acceleration = ((ICodeParameterManager)this.manager).GetCodeParameter(this.device, 11, 0);
            Assert.Equal("s", acceleration.Unit);
            Assert.Equal("Acceleration time", acceleration.DisplayName);
            Assert.True(acceleration.Attributes.HasWriteAccess());
            var limits = (ILinearValue)acceleration.Option;
            Assert.Equal(0.0, limits.LowLimit.Value);
            Assert.Equal(999.999, limits.HighLimit.Value);
            // The device default 5000 shows as 5.0, a display factor of 1000 that also matches the
            // three decimals of the 999.999 limit.
            Assert.Equal(5.0, acceleration.DefaultValue.Value);
            Assert.Equal(5000u, acceleration.DefaultValue.DeviceValue);

            var mode = this.manager.GetParameter(this.device, ParameterId.FromIdString("C12"));
            Assert.Equal(new[] { "Off", "Speed control" }, ((IAllowedValueList)mode.Option).AllowedValues.Values);
            Assert.Equal("Drive", this.manager.GetParameter(this.device, new CodeId(13, 0)).DefaultValue.Value);
            // A code the description does not contain gives null rather than an error.
            Assert.Null(this.manager.GetParameter(this.device, new CodeId(15, 0)));

            // Values shown as ten times the device value (C20, C21), a record sub-code of bytes, a
            // record sub-object without attributes, an array sub-object without its own default.
            var withRecords = SimulatedDrive.CreateOfTestDescription("SimulatedDriveWithRecords");
            var distance = this.manager.GetParameter(withRecords, new CodeId(20, 0));
            // Device value 5 displays as 50.0, ten times the device value.
            Assert.Equal(50.0, this.manager.CreateParameterValue(distance, null, (ushort)5).Value);
            Assert.True(this.manager.CreateParameterValue(distance, 0.0).IsValid);
            Assert.Equal(10.0, this.manager.CreateParameterValue(this.manager.GetParameter(withRecords, new CodeId(21, 0)), null, (ushort)1).Value);
            // The hex text is parsed into the bytes 01 02, and the formatted value lists them back
            // as "0102".
            Assert.Equal("0102", this.manager.Parse(this.manager.GetParameter(withRecords, new CodeId(22, 1)), "0x0102").Value.GetFormattedValueText(NumberFormat.Default));
            Assert.Equal((ushort)7, this.manager.GetParameter(withRecords, new IndexId(0x2000, 1)).DefaultValue.Value);
            Assert.Equal((ushort)5, this.manager.GetParameter(withRecords, new IndexId(0x2001, 2)).DefaultValue.Value);
        }

        [Fact]
        public void ValueIsFormattedAndParsedBackWithItsDisplayFactor()
        {
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));

            // "12.345" times 1000 gives device value 12345, and 12345 is 0x3039, shown padded to
            // eight hex digits.
            var parsed = this.manager.Parse(acceleration, "12.345", CultureInfo.InvariantCulture);
            Assert.True(parsed.Successful);
            Assert.Equal(12345u, parsed.Value.DeviceValue);
            Assert.Equal(string.Format(CultureSettings.RegionalSettings, "{0:0.000}", 12.345), parsed.Value.ValueText);
            // Parsing the value text back with the regional culture yields the same device value,
            // so text and value round-trip.
            Assert.Equal(12345u, this.manager.Parse(acceleration, parsed.Value.ValueText, CultureSettings.RegionalSettings).Value.DeviceValue);
            Assert.Equal("0x00003039", parsed.Value.GetFormattedDeviceValueText(NumberFormat.Hexadecimal));

            Assert.Equal("Speed control [1]", this.manager.CreateParameterValue(this.manager.GetParameter(this.device, new CodeId(12, 0)), 1).ValueText);
            // Text that is not a number is reported as unsuccessful rather than thrown.
            Assert.False(this.manager.Parse(acceleration, "fast", CultureInfo.InvariantCulture).Successful);
        }

        [Fact]
        public void OfflineWriteOutOfItsLimitsIsRefused()
        {
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));

            // 1000.0 is above the 999.999 high limit. The error names the limit, and the stored
            // value stays at its default of 5.0.
            var refused = this.manager.Write(this.manager.CreateParameterValue(acceleration, 1000.0));
            Assert.True(refused.HasError);
            Assert.Contains("999.999", refused.Error.ToString());
            Assert.Equal(5.0, this.manager.Read(acceleration).ParameterValue.Value);

            var written = this.manager.Write(this.manager.CreateParameterValue(acceleration, 12.5));
            Assert.False(written.HasError);
            var read = this.manager.Read(acceleration);
            Assert.Equal(ParameterValueDataSource.OfflineValue, read.DataSource);
            Assert.Equal(12500u, read.ParameterValue.DeviceValue);
        }

        [Fact]
        public void OfflineBytesLongerThan255AreSavedAndLoadedBackWhole()
        {
            var key = this.manager.GetParameter(SimulatedDrive.CreateOfTestDescription("SimulatedDriveWithRecords"), new CodeId(22, 1));
            // `ParameterList` and its store methods are reached by reflection on the runtime
            // types.
            var list = key.GetType().GetProperty("ParameterList").GetValue(key);
            // 300 bytes, more than one byte can count, and byte i holds i mod 256, so a shifted or
            // truncated read fails the comparison.
            var bytes = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            list.GetType().GetMethod("StoreValue").Invoke(list, new object[] { key.Id, bytes });
            var stream = new MemoryStream();
            // `WriteData`'s return value is handed back to `ReadData` as the version of the data.
            var version = list.GetType().GetMethod("WriteData").Invoke(list, new object[] { new BinaryWriter(stream) });

            stream.Position = 0;
            list.GetType().GetMethod("ReadData").Invoke(list, new object[] { version, new BinaryReader(stream) });
            Assert.Equal(bytes, list.GetType().GetMethod("GetValue").Invoke(list, new object[] { key.Id }));
            // Position equal to Length shows that reading consumed exactly the bytes written.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void ReadAndWriteReachTheSimulatedDeviceItIsConnectedTo()
        {
            var communication = SystemManager.GetService<ICommunication>();
            var channel = ProgramDevice.OpenChannel();
            var connection = communication.CreateConnection(channel, "Device 1").ResultObject;
            // An item definition for code 11 sub 0 reads the device directly, bypassing the
            // manager, as an independent check.
            var c11 = communication.CreateItemDefinitionByCode(connection, 11, 0, ItemDataType.UInt32).ResultObject;
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));
            SystemManager.GetService<IConnectionManager>().Connect(this.device, connection);

            var read = this.manager.Read(acceleration);
            // Once connected, reads come from the device rather than the offline store.
            Assert.Equal(ParameterValueDataSource.Device, read.DataSource);
            Assert.Equal(communication.Read(channel, c11).ResultObject, read.ParameterValue.DeviceValue);

            Assert.False(this.manager.Write(this.manager.CreateParameterValue(acceleration, 12.5)).HasError);
            Assert.Equal(12.5, this.manager.Read(acceleration).ParameterValue.Value);
            // Writing 12.5 stores device value 12500 on the device itself.
            Assert.Equal(12500u, communication.Read(channel, c11).ResultObject);

            var refused = this.manager.Write(this.manager.CreateParameterValue(acceleration, 1000.0));
            Assert.True(refused.HasError);
            Assert.Equal(ParameterValueDataSource.Device, refused.DataSource);
            // The refused write leaves the device at 12500.
            Assert.Equal(12500u, communication.Read(channel, c11).ResultObject);
            // The offline value is still this instance's default, so the device writes did not
            // touch it.
            Assert.Equal(5.0, this.manager.Read(acceleration, ParameterValueDataSource.OfflineValue).ParameterValue.Value);
            // The shared simulated device is left with its default for the other tests.
            this.manager.Write(this.manager.CreateParameterValue(acceleration, 5.0));
        }

        /// <summary>
        /// Records every result in arrival order so tests can check what was told and when.
        /// </summary>
        private class Subscriber : IParameterSubscriber
        {
            public List<IParameterResult> Results { get; } = new List<IParameterResult>();

            public void Notify(IParameterResult parameterResult) => this.Results.Add(parameterResult);
        }

        [Fact]
        public void SubscriberIsToldTheValueAndItsChangesUntilItUnsubscribes()
        {
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));
            var mode = this.manager.GetParameter(this.device, new CodeId(12, 0));
            var subscriber = new Subscriber();

            // A parameter the device does not have (null), as a page that subscribes all of its fields gives it, is none of the subscription's.
            this.manager.Subscribe(subscriber, new[] { acceleration, null });
            // Subscribing delivers the current value at once as the first result.
            Assert.Equal(5.0, Assert.Single(subscriber.Results).ParameterValue.Value);

            this.manager.Write(this.manager.CreateParameterValue(acceleration, 7.5));
            // The mode parameter is not subscribed, so its write adds no result.
            this.manager.Write(this.manager.CreateParameterValue(mode, 1));
            Assert.Equal(new object[] { 5.0, 7.5 }, subscriber.Results.Select(r => r.ParameterValue.Value));

            this.manager.Unsubscribe(subscriber, new[] { acceleration, null });
            this.manager.Write(this.manager.CreateParameterValue(acceleration, 8.0));
            // After unsubscribing, the write of 8.0 adds nothing, and the count stays at the two
            // results from before.
            Assert.Equal(2, subscriber.Results.Count);
        }

        /// <summary>The program's UI thread as its main synchronization object: each caller is on another thread.</summary>
        private class UiThread : ISynchronizeInvoke
        {
            public Queue<Delegate> Handed { get; } = new Queue<Delegate>();

            /// <summary>
            /// Always true, so every notification has to go through `BeginInvoke` or `Invoke`.
            /// </summary>
            public bool InvokeRequired => true;

            /// <summary>
            /// Queues the delegate without running it, so the test decides when the notification
            /// reaches the subscriber.
            /// </summary>
            public IAsyncResult BeginInvoke(Delegate method, object[] args)
            {
                this.Handed.Enqueue(method);
                return null;
            }

            public object EndInvoke(IAsyncResult result) => null;

            public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
        }

        [Fact]
        public void SubscriberIsToldOfAWriteFromAnotherThreadOnTheUIThread()
        {
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));
            var subscriber = new Subscriber();
            this.manager.Subscribe(subscriber, new[] { acceleration });
            // The original main object is kept so the `finally` can put it back for the other
            // tests in the collection.
            var main = SystemManager.Main;
            var ui = new UiThread();
            SystemManager.Main = ui;
            try
            {
                // A background worker's write (the advanced motor setup's): the pages' controls are told on the UI thread.
                this.manager.Write(this.manager.CreateParameterValue(acceleration, 7.5));
                // Only the result from subscribing is there: the write's notification is still
                // waiting in the queue.
                Assert.Single(subscriber.Results);
                // Running the queued delegate delivers the 7.5 to the subscriber.
                ui.Handed.Dequeue().DynamicInvoke();
                Assert.Equal(7.5, subscriber.Results.Last().ParameterValue.Value);
            }
            finally
            {
                SystemManager.Main = main;
                this.manager.Unsubscribe(subscriber, new[] { acceleration });
            }
        }
    }
}

/*
 * Tests manual control of the simulated i500 through the manual-control strategies, with the test
 * itself playing the drive. The constructor loads the device description from an LDP package,
 * creates the device and connects it to "Device 2" on the simulation channel. It also keeps that
 * simulated drive so the values the strategies write can be read back from it. Report writes a
 * state through the parameter manager, and Answer waits for a request on the drive before
 * reporting. The 8400 test swaps in a mocked parameter manager to record the order of the values
 * the strategy creates.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.EventArguments;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;
using Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary;
using Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Device8400;
using Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.DeviceI500;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Communication;
using LanrovelDocumentPackage;
using Moq;
using Xunit;

namespace Lanrovel.Tests.ManualDeviceControl
{
    /// <summary>
    /// Manual control of the simulated i500 ("Device 2" of the simulation channel) through the strategies its
    /// description names. The test plays the drive's side: it answers a control request with the state a drive
    /// reports (the active control source, the device state) as the parameter monitor would hand it on.
    /// </summary>
    [Collection("SystemManager")]
    public class ManualControlTests
    {
        /// <summary>
        /// The first four ids are read back from the drive after the strategy writes them; the last
        /// two are states the test reports with Report.
        /// </summary>
        private static readonly IndexId KeypadControl = new IndexId(0x2602, 3);
        private static readonly IndexId MovementControlWord = new IndexId(0x2602, 5);
        private static readonly IndexId TargetFrequency = new IndexId(0x2602, 6);
        private static readonly IndexId KeepAliveCounter = new IndexId(0x2602, 10);
        private static readonly IndexId DeviceState = new IndexId(0x282A, 5);
        private static readonly IndexId ActiveControlSource = new IndexId(0x282B, 1);

        /// <summary>
        /// Fetched from the system manager when the test object is built, so Report and the
        /// strategies go through the same registered service.
        /// </summary>
        private readonly IParameterManager parameters = SystemManager.GetService<IParameterManager>();
        private readonly IDevice device;
        private readonly Lanrovel.Adapters.Communication.Simulation.SimulatedDevice drive;

        public ManualControlTests()
        {
            // As the program's start does with each *StrategyLibrary*.dll next to it.
            SystemManager.RegisterStrategyComponents(typeof(ManualSetFrequencyi500).Assembly);
            // A language set earlier is kept; en-US is only the fallback, and the precondition
            // text asserted below is in English.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }

            var ldp = new LDP();
            ldp.Open(Path.Combine(ProgramDevice.Folder, "LDP", "SimulatedI500.ldp"), FileAccess.Read);
            // The description is built from the open package, which is closed only after the
            // device exists.
            this.device = SystemManager.GetService<IDeviceManager>().CreateDevice(SystemManager.GetService<ILxdDescriptionManager>().CreateDeviceDescription(ldp));
            ldp.Close();
            var channel = ProgramDevice.OpenChannel();
            SystemManager.GetService<IConnectionManager>().Connect(this.device, SystemManager.GetService<ICommunication>().CreateConnection(channel, "Device 2").ResultObject);
            // The same simulated device the connection above talks to, so its values show what the
            // strategy wrote.
            this.drive = ProgramDevice.Adapter.GetDevice("Device 2");
        }

        /// <summary>
        /// Writes a byte state through the parameter manager, so it reaches the device the strategy
        /// watches; a write error fails the test at once.
        /// </summary>
        private void Report(IndexId id, byte value) =>
            Assert.False(this.parameters.Write(this.parameters.CreateParameterValue(this.parameters.GetParameter(this.device, id), value)).HasError);

        /// <summary>
        /// Waits until the strategy has written the request to the drive, then reports the drive's answer.
        /// </summary>
        private void Answer(IndexId request, byte requested, IndexId state, byte answer)
        {
            // Polls every 20 ms for at most 5 s; the drive's value must equal the boxed byte.
            // After the 5 s the answer is reported anyway.
            var until = DateTime.Now.AddSeconds(5);
            while (!Equals(this.drive.GetParameterValue(request), requested) && DateTime.Now < until)
            {
                Thread.Sleep(20);
            }

            this.Report(state, answer);
        }

        [Fact]
        public void SpeedSetpointIsRunWithControlTakenKeptAliveAndReleased()
        {
            // The states are reported before the strategy is fetched, so they are in place when it
            // reads them.
            this.Report(ActiveControlSource, 0);
            this.Report(DeviceState, 4);
            var strategy = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<IManualSetFrequency>(this.device);
            Assert.Equal(SetpointMode.Frequency, strategy.Mode);
            Assert.True(strategy.IsSupported());
            strategy.Initialize(0);

            // TakeControl runs on a task so this thread stays free to give the drive's answer it
            // waits for.
            var take = Task.Run(() => strategy.TakeControl(0, CancellationToken.None));
            this.Answer(KeypadControl, 2, ActiveControlSource, 9);
            take.Wait();
            // The states reach the strategy through its parameter subscription, polled in the background.
            var until = DateTime.Now.AddSeconds(5);
            // The same 5 s, 20 ms poll as Answer, since the reported state reaches the
            // preconditions only through the background polling.
            while (!strategy.GetPreconditions(0).All(p => p.GetResult()) && DateTime.Now < until)
            {
                Thread.Sleep(20);
            }

            Assert.True(strategy.GetPreconditions(0).All(p => p.GetResult()));

            // Like TakeControl, Run is started on a task and completed by the answer below.
            var run = Task.Run(() => strategy.Run(0, 50.0, CancellationToken.None));
            this.Answer(MovementControlWord, 1, DeviceState, 6);
            run.Wait();
            // A setpoint of 50.0 is found in the drive as 500.
            Assert.Equal((short)500, this.drive.GetParameterValue(TargetFrequency));
            // Run leaves the keep-alive counter at 1, and each KeepAlive call adds one, giving 2.
            Assert.Equal(1, this.drive.GetParameterValue(KeepAliveCounter));
            strategy.KeepAlive(0);
            Assert.Equal(2, this.drive.GetParameterValue(KeepAliveCounter));

            strategy.Stop(0);
            // Stop sets the movement control word back to 0, and ReleaseControl then sets the
            // keypad control back to 0.
            Assert.Equal((byte)0, this.drive.GetParameterValue(MovementControlWord));
            strategy.ReleaseControl();
            Assert.Equal((byte)0, this.drive.GetParameterValue(KeypadControl));
        }

        [Fact]
        public void An8400RampsDownToZeroSpeedBeforeItsControllerIsInhibited()
        {
            var written = new List<string>();
            // DefaultValue.Mock makes members not set up return mocks instead of null.
            var manager = new Mock<IParameterManager> { DefaultValue = DefaultValue.Mock };
            manager.Setup(m => m.GetParameter(It.IsAny<IDevice>(), It.IsAny<ParameterId>())).Returns((IDevice d, ParameterId id) => Mock.Of<IParameter>(p => p.Id == id));
            // Every created value records its parameter's id, so the list follows the order in
            // which values are created.
            manager.Setup(m => m.CreateParameterValue(It.IsAny<IParameter>(), It.IsAny<object>(), It.IsAny<object>())).Returns((IParameter p, object value, object raw) =>
            {
                written.Add(p.Id.IdString);
                return Mock.Of<IParameterValue>(v => v.Parameter == p);
            });
            // A ramp time of 0.1 s: one keep-alive cycle.
            manager.Setup(m => m.Read(It.IsAny<IParameter>())).Returns(Mock.Of<IParameterResult>(r => r.ParameterValue.Value == (object)0.1));
            var strategy = new ManualControl8400();
            // The strategy's non-public ParameterManager field is set by reflection so it uses the
            // mock instead of the registered service.
            typeof(RemoteBaseStrategy).GetField("ParameterManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(strategy, manager.Object);

            strategy.Stop(0);

            // Speed 0, a keep-alive through the ramp, then the controller inhibit, a last keep-alive and manual control off.
            Assert.Equal(new[] { "C729:2", "C462:2", "C2:16", "C462:2", "C462:1" }, written);
        }

        [Fact]
        public void KeypadInLocalModeForbidsTakingControl()
        {
            // With this control source reported, the control precondition fails.
            this.Report(ActiveControlSource, 8);
            var strategy = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<IManualSetFrequency>(this.device);

            // The query is lazy; Assert.Equal enumerates it and evaluates each precondition then.
            var failed = strategy.GetPreconditions(0).Where(p => p.Type == PreconditionType.ForControl && !p.GetResult()).Select(p => p.DisplayTitle);

            Assert.Equal(new[] { "Please turn the KEYPAD to AUTO ID mode in order to control the motor." }, failed);
            // Reports 0 again so the drive is not left with the local-mode source.
            this.Report(ActiveControlSource, 0);
        }

        [Fact]
        public void EngineKeepsOneRecordPerDeviceWithItsAxesAndHandsOnStatusMessages()
        {
            var remoteControl = SystemManager.GetService<IRemoteControl>();
            var information = remoteControl.GetDeviceInformation(this.device);

            // A second call returns the same object, so there is one record per device.
            Assert.Same(information, remoteControl.GetDeviceInformation(this.device));
            // The i500's axis detector reports a single axis, which is not listed.
            Assert.Empty(information.GetAxisData());
            StatusMessageEventArguments received = null;
            EventHandler<StatusMessageEventArguments> handler = (sender, e) => received = e;
            // The handler is removed right after the fired event, so later status messages do not
            // overwrite received.
            remoteControl.Status += handler;
            remoteControl.FireStatus(new StatusMessageEventArguments("Device I/O error", null, StatusMessageType.DeviceError));
            remoteControl.Status -= handler;
            Assert.Equal("Device I/O error", received.Message);
        }
    }
}

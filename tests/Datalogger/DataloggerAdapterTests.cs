/*
 * Records two channels of a simulated drive through the datalogger on the program's own adapters.
 * The drive is put into the current project and connected over the program's channel, and C11 and
 * C14 get known values. An online data set with those two channels records three samples, and each
 * channel must hold only the value written. Dispose writes both parameters back and deletes the
 * device.
 */
using System;
using System.Linq;
using AxTrView20Lib;
using Lanrovel.Datalogger.Contracts.Adapters;
using Lanrovel.Datalogger.Core;
using Lanrovel.Datalogger.Implementation.Services;
using Lanrovel.Datalogger.Implementations.Adapters;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Tests.Communication;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.Datalogger
{
    /// <summary>
    /// The datalogger on the program's own adapters (191): the session's channels are the simulated
    /// drive's parameters, read from the device it is connected to.
    /// </summary>
    [Collection("SystemManager")]
    public class DataloggerAdapterTests : IDisposable
    {
        /// <summary>
        /// DataSets is built on this AxTrend, which is disposed with the test instance.
        /// </summary>
        private readonly AxTrend trend = new AxTrend();
        private readonly IParameterManager parameters = SystemManager.GetService<IParameterManager>();
        private readonly IDevice device = SimulatedDrive.Create();
        /// <summary>
        /// These fields are set in the test and read by Dispose to restore the device; controlValue
        /// keeps C14's value from before the write.
        /// </summary>
        private IParameter acceleration;
        private IParameter control;
        private object controlValue;

        public void Dispose()
        {
            // The shared simulated device is left with its default for the other tests.
            parameters.Write(parameters.CreateParameterValue(acceleration, 5.0));
            // C11 gets the fixed value 5.0 back, while C14 gets the value read before the test.
            parameters.Write(parameters.CreateParameterValue(control, controlValue));
            SystemManager.GetService<IDeviceManager>().DeleteDevice(device);
            trend.Dispose();
        }

        [Fact]
        public void RecordsTwoChannelsOfTheConnectedDriveThroughTheProgramsAdapters()
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            // The drive is inserted into the project and connected before the session is made, so
            // the channels below read from the connected device.
            projectManager.Insert(projectManager.CurrentProject, device);
            var connection = SystemManager.GetService<ICommunication>().CreateConnection(ProgramDevice.OpenChannel(), "Device 1").ResultObject;
            SystemManager.GetService<IConnectionManager>().Connect(device, connection);
            acceleration = parameters.GetParameter(device, new CodeId(11, 0));
            parameters.Write(parameters.CreateParameterValue(acceleration, 12.0));
            control = parameters.GetParameter(device, new CodeId(14, 0));
            controlValue = parameters.Read(control).ParameterValue.Value;
            // C14 is written as ushort 3; channel 2 must later yield 3 for every sample.
            parameters.Write(parameters.CreateParameterValue(control, (ushort)3));

            var session = new DataloggerSession(null, new ToolHost());
            var controller = session.GetAdapter<IControllerAdapter>();
            var online = new DataSets(trend).CreateOnlineDataSet(session);
            var identity = Utility.GetDeviceIdentityFromDevice(device);
            // Channels 1 and 2 take variables for C11 and C14 at subindex 0, marked as code
            // variables of the drive's identity.
            online.Channels.CreateChannel(1, controller.GetCodeIndexedVariable(11, 0, false, 0, true, identity, false));
            online.Channels.CreateChannel(2, controller.GetCodeIndexedVariable(14, 0, false, 0, true, identity, false));
            DataloggerTests.Record(online, 3);

            Assert.IsType<ControllerAdapter>(controller);
            Assert.Equal("Acceleration time", online.Channels.GetChannel(1).Variable.DisplayName);
            // Each channel holds the samples read from the device: the values written to it, not the project's.
            Assert.True(online.Channels.ToList().All(channel => channel.CurvePointCollection.Count >= 3));
            // Distinct().Single() demands that every sample equals the written value: 12 for C11
            // and 3 for C14.
            Assert.Equal(12, DataloggerTests.Values(online.Channels.GetChannel(1)).Distinct().Single());
            Assert.Equal(3, DataloggerTests.Values(online.Channels.GetChannel(2)).Distinct().Single());
            // A single read (the trigger's) takes the value the device gives.
            var single = new Lanrovel.Datalogger.Implementations.Adapters.DomainModel.Parameter(11, 0, true);
            // The single read must report error code 0 and put the device's 12 into the parameter
            // it is given.
            Assert.Equal(0, session.GetAdapter<IDeviceCommunicationAdapter>().ReadParameter("Drive", null, identity, single).ErrorCode);
            Assert.Equal(12, Convert.ToDouble(single.Value));
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using LanrovelDocumentPackage;
using Unity;
using Xunit;

namespace Lanrovel.Tests.Parameters
{
    /// <summary>A project device of the shipped simulated drive.</summary>
    public class SimulatedDriveDevice : IDevice
    {
        public string SystemName => "SimulatedDrive";

        public string Id { get; } = Guid.NewGuid().ToString();

        public string DisplayName => "Simulated drive";
    }

    /// <summary>
    /// Gives a device the description shipped in LDP/SimulatedDrive.ldp, until the program has a
    /// description manager of its own.
    /// </summary>
    public class ShippedDescriptions : ILxdDescriptionManager
    {
        public LXDDevice GetLxd(IDevice device)
        {
            var ldp = new LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetLXD("SimulatedDrive.lxd", ldp.GetCulturesOfStringTables("SimulatedDrive.lxd"));
            ldp.Close();
            return lxd.Device;
        }
    }

    /// <summary>
    /// Offline: no device is connected, until the program has a connection manager of its own.
    /// </summary>
    public class NoConnections : IConnectionManager
    {
        public IConnection GetConnection(IDevice device) => null;
    }

    /// <summary>
    /// Offline: nothing is read or written, until the program has a communication of its own.
    /// </summary>
    public class NoCommunication : ICommunication
    {
        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByIndex(IConnection connection, int index, int subIndex, ItemDataType itemDataType) => throw new NotSupportedException();

        public IResult<IConnection, IItemDefinition> CreateItemDefinitionByCode(IConnection connection, int code, int subCode, ItemDataType itemDataType) => throw new NotSupportedException();

        public IResult<IItemDefinition, object> Read(IChannel channel, IItemDefinition itemDefinition) => throw new NotSupportedException();

        public IResult<IItemDefinition, bool> Write(IChannel channel, IItemDefinition itemDefinition, object value) => throw new NotSupportedException();
    }

    [Collection("SystemManager")]
    public class ParameterManagerTests
    {
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();
        private readonly IDevice device = new SimulatedDriveDevice();

        /// <summary>
        /// Registers the stand-ins for the services the program does not have yet.
        /// </summary>
        static ParameterManagerTests()
        {
            // The test run starts the SystemManager without the user's cultures.
            CultureSettings.Language = CultureSettings.Language ?? new CultureInfo("en-US");
            var container = (IUnityContainer)typeof(SystemManager).GetField("serviceContainer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            RegisterWhenMissing<ILxdDescriptionManager>(container, new ShippedDescriptions());
            RegisterWhenMissing<IConnectionManager>(container, new NoConnections());
            RegisterWhenMissing<ICommunication>(container, new NoCommunication());
        }

        private static void RegisterWhenMissing<T>(IUnityContainer container, T service)
        {
            if (!container.IsRegistered<T>())
            {
                container.RegisterInstance(service);
            }
        }

        [Fact]
        public void DeviceParametersAreBuiltFromItsDescription()
        {
            Assert.Same(this.manager, SystemManager.GetService<ICodeParameterManager>());
            Assert.Equal(new[] { "C11:0", "C12:0", "C13:0" }, this.manager.GetParameters(this.device).Select(p => p.Id.IdString).OrderBy(id => id));

            var acceleration = ((ICodeParameterManager)this.manager).GetCodeParameter(this.device, 11, 0);
            Assert.Equal("s", acceleration.Unit);
            Assert.Equal("Acceleration time", acceleration.DisplayName);
            Assert.True(acceleration.Attributes.HasWriteAccess());
            var limits = (ILinearValue)acceleration.Option;
            Assert.Equal(0.0, limits.LowLimit.Value);
            Assert.Equal(999.999, limits.HighLimit.Value);
            Assert.Equal(5.0, acceleration.DefaultValue.Value);
            Assert.Equal(5000u, acceleration.DefaultValue.DeviceValue);

            var mode = this.manager.GetParameter(this.device, ParameterId.FromIdString("C12"));
            Assert.Equal(new[] { "Off", "Speed control" }, ((IAllowedValueList)mode.Option).AllowedValues.Values);
            Assert.Equal("Drive", this.manager.GetParameter(this.device, new CodeId(13, 0)).DefaultValue.Value);
            Assert.Null(this.manager.GetParameter(this.device, new CodeId(14, 0)));
        }

        [Fact]
        public void ValueIsFormattedAndParsedBackWithItsDisplayFactor()
        {
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));

            var parsed = this.manager.Parse(acceleration, "12.345", CultureInfo.InvariantCulture);
            Assert.True(parsed.Successful);
            Assert.Equal(12345u, parsed.Value.DeviceValue);
            Assert.Equal(string.Format(CultureSettings.RegionalSettings, "{0:0.000}", 12.345), parsed.Value.ValueText);
            Assert.Equal(12345u, this.manager.Parse(acceleration, parsed.Value.ValueText, CultureSettings.RegionalSettings).Value.DeviceValue);
            Assert.Equal("0x00003039", parsed.Value.GetFormattedDeviceValueText(NumberFormat.Hexadecimal));

            Assert.Equal("Speed control [1]", this.manager.CreateParameterValue(this.manager.GetParameter(this.device, new CodeId(12, 0)), 1).ValueText);
            Assert.False(this.manager.Parse(acceleration, "fast", CultureInfo.InvariantCulture).Successful);
        }

        [Fact]
        public void OfflineWriteOutOfItsLimitsIsRefused()
        {
            var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));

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
    }
}

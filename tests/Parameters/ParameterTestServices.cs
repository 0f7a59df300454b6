using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using LanrovelDocumentPackage;
using Unity;

namespace Lanrovel.Tests.Parameters
{
    /// <summary>A project device of the shipped simulated drive.</summary>
    public class SimulatedDriveDevice : IDevice
    {
        public string SystemName => "SimulatedDrive";

        public string Id { get; } = Guid.NewGuid().ToString();

        public virtual string DisplayName => "Simulated drive";
    }

    /// <summary>
    /// Gives a device the description shipped in LDP/SimulatedDrive.ldp, until the program has a
    /// description manager of its own.
    /// </summary>
    public class ShippedDescriptions : ILxdDescriptionManager
    {
        public LXD GetLxd(IDescription description) => null;

        public LXDDeviceModuleBase GetLxd(IDeviceModule deviceModule) => null;

        public LXDApplication GetLxd(IApplication application) => null;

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

        public ConnectionState GetConnectionState(IDevice device) => ConnectionState.Offline;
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

    /// <summary>
    /// No device has modules or an application, until the program has managers of its own.
    /// </summary>
    public class NoModulesNorApplication : IDeviceModuleManager, IApplicationManager
    {
        public ReadOnlyCollection<IDeviceModule> GetDeviceModules(IDevice device) => new ReadOnlyCollection<IDeviceModule>();

        public ISlot GetSlot(IDeviceModule deviceModule) => null;

        public IApplication GetApplication(IDevice device) => null;
    }

    /// <summary>
    /// Device names are their display names, until the program has a device manager of its own.
    /// </summary>
    public class DisplayNames : IDeviceManager
    {
        public string GetDeviceName(IDevice device) => device.DisplayName;
    }

    /// <summary>
    /// No device description is known, until the program has a description manager of its own.
    /// </summary>
    public class NoDescriptions : IDescriptionManager
    {
        public IDeviceDescription GetDescription(IDevice device) => null;

        public ReadOnlyCollection<IDeviceDescription> DeviceDescriptions => new ReadOnlyCollection<IDeviceDescription>();
    }

    /// <summary>
    /// No device has strategies, until the program has a device strategy manager of its own.
    /// </summary>
    public class NoStrategies : IDeviceStrategyManager
    {
        public T GetStrategy<T>(IDevice device) where T : class => null;
    }

    public static class ParameterTestServices
    {
        /// <summary>
        /// Registers stand-ins for the services the program does not have yet, before the
        /// implementations are loaded, so that the program's own components replace them; and the
        /// language the program would set up.
        /// </summary>
        public static void Register()
        {
            CultureSettings.Language = CultureSettings.Language ?? new CultureInfo("en-US");
            var container = (IUnityContainer)typeof(SystemManager).GetField("serviceContainer", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var noModules = new NoModulesNorApplication();
            container.RegisterInstance<ILxdDescriptionManager>(new ShippedDescriptions());
            container.RegisterInstance<IConnectionManager>(new NoConnections());
            container.RegisterInstance<ICommunication>(new NoCommunication());
            container.RegisterInstance<IDeviceModuleManager>(noModules);
            container.RegisterInstance<IApplicationManager>(noModules);
            container.RegisterInstance<IDeviceManager>(new DisplayNames());
            container.RegisterInstance<IDescriptionManager>(new NoDescriptions());
            container.RegisterInstance<IDeviceStrategyManager>(new NoStrategies());
        }
    }
}

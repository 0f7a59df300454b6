using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Packages;

namespace Lanrovel.Tests.Device
{
    // Test doubles of the services of other areas that the device services depend on and that the
    // build does not hold yet (configuration, packages, connections). The fixture
    // registers them before the program's implementations, which replace them once they are in.

    [Component]
    public class TestConfiguration : IConfiguration
    {
        public string GetValue(string key, string defaultValue)
        {
            return key == "ApplicationDirectory" ? Path.GetDirectoryName(typeof(TestConfiguration).Assembly.Location) : defaultValue;
        }

        public T GetValue<T>(string key, T defaultValue)
        {
            return defaultValue;
        }
    }

    [Component]
    public class TestModuleRepositoryAccess : IModuleRepositoryAccess
    {
        public ReadOnlyCollection<FileInfo> GetModules(string pattern, string content)
        {
            return new ReadOnlyCollection<FileInfo>(new FileInfo[0]);
        }
    }

    [Component]
    public class TestConnectionManager : IConnectionManager
    {
        public IConnection GetConnection(IConnectableElement connectableElement)
        {
            return null;
        }

        public static readonly System.Collections.Generic.Dictionary<IDevice, ConnectionState> States = new System.Collections.Generic.Dictionary<IDevice, ConnectionState>();

        public event EventHandler<DeviceEventArgs> ConnectionStateChanged;

        public ConnectionState GetConnectionState(IDevice device)
        {
            return device != null && States.TryGetValue(device, out var state) ? state : ConnectionState.Offline;
        }

        public void SetConnectionState(IDevice device, ConnectionState state)
        {
            States[device] = state;
            this.ConnectionStateChanged?.Invoke(this, new DeviceEventArgs(device));
        }
    }

}

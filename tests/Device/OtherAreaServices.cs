using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Tests.Device
{
    // Test doubles of the services of other areas that the device services depend on and that the
    // build does not hold yet (configuration, connections, parameters). The fixture
    // registers them before the program's implementations, which replace them once they are in.

    [Component]
    public class TestConfiguration : IConfiguration
    {
        public string GetValue(string key, string defaultValue)
        {
            return key == "ApplicationDirectory" ? Path.GetDirectoryName(typeof(TestConfiguration).Assembly.Location) : defaultValue;
        }
    }

    [Component]
    public class TestConnectionManager : IConnectionManager
    {
        public IConnection GetConnection(IConnectableElement connectableElement)
        {
            return null;
        }

        public ConnectionState GetConnectionState(IDevice device)
        {
            return ConnectionState.Offline;
        }
    }

    [Component]
    public class TestParameterManager : IParameterManager, IParameterManagerEvents
    {
        public event EventHandler<ParameterResultEventArgs> ParameterOfflineValueChanged;

        public IDevice GetDevice(IParameter parameter)
        {
            return null;
        }
    }
}

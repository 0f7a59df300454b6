using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Packages;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Tests.Device
{
    // Test doubles of the services of other areas that the device services depend on and that the
    // build does not hold yet (configuration, packages, connections, parameters). The fixture
    // registers them before the program's implementations, which replace them once they are in.

    [Component]
    public class TestConfiguration : IConfiguration
    {
        public string GetValue(string key, string defaultValue)
        {
            return key == "ApplicationDirectory" ? Path.GetDirectoryName(typeof(TestConfiguration).Assembly.Location) : defaultValue;
        }

        public void SetValue<T>(StorageOption storageOption, string key, T value) => throw new NotSupportedException();

        public System.Collections.Generic.IList<string> GetList(string key) => throw new NotSupportedException();

        public void SetList(StorageOption storageOption, string key, System.Collections.Generic.IList<string> values) => throw new NotSupportedException();
    }

    [Component]
    public class TestModuleRepositoryAccess : IModuleRepositoryAccess
    {
        public ReadOnlyCollection<FileInfo> GetModules(string pattern, string content)
        {
            return new ReadOnlyCollection<FileInfo>(new FileInfo[0]);
        }

        public Lanrovel.Model.Packages.IPackageManifest GetPackageManifest(FileInfo packageFile) => throw new NotSupportedException();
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

        public IIdentificationResult GetIdentificationResult(IConnectableElement connectableElement) => null;

        public string GetDisplayAddressPath(IConnection connection) => throw new NotSupportedException();

        public string GetDisplayChannelName(IConnection connection) => throw new NotSupportedException();

        public string GetDisplayAddressPath(ConnectionInformation connectionInformation) => throw new NotSupportedException();

        public string GetDisplayChannelName(ConnectionInformation connectionInformation) => throw new NotSupportedException();
    }

    [Component]
    public class TestParameterManager : IParameterManager, IParameterManagerEvents
    {
        public event EventHandler<ParameterResultEventArgs> ParameterOfflineValueChanged;

        public event EventHandler<ParameterResultEventArgs> ParameterOnlineValueWritten;

        public IDevice GetDevice(IParameter parameter)
        {
            return null;
        }

        // The rest of the parameter layer is not used by the device services.
        public IParameter GetParameter(IDevice device, ParameterId parameterId) => throw new NotSupportedException();

        public ReadOnlyCollection<IParameter> GetParameters(IDevice device) => throw new NotSupportedException();

        public IParameterValue CreateParameterValue(IParameter parameter, object value) => throw new NotSupportedException();

        public IParameterValue CreateParameterValue(IParameter parameter, object value, object deviceValue) => throw new NotSupportedException();

        public IParseResult Parse(IParameter parameter, string text, IFormatProvider formatProvider) => throw new NotSupportedException();

        public IParameterResult Read(IParameter parameter) => throw new NotSupportedException();

        public IParameterResult Read(IParameter parameter, ParameterValueDataSource? dataSource) => throw new NotSupportedException();

        public ReadOnlyCollection<IParameterResult> Read(System.Collections.Generic.IEnumerable<IParameter> parameters) => throw new NotSupportedException();

        public IParameterResult Write(IParameterValue parameterValue) => throw new NotSupportedException();

        public IParameterResult Write(IParameterValue parameterValue, ParameterValueDataSource? dataSource) => throw new NotSupportedException();

        public ReadOnlyCollection<IParameterResult> Write(System.Collections.Generic.IEnumerable<IParameterValue> parameterValues) => throw new NotSupportedException();

        public void StartRead(IParameterResultNotification notification, IParameter parameter) => throw new NotSupportedException();

        public void StartWrite(IParameterResultNotification notification, IParameterValue parameterValue) => throw new NotSupportedException();

        public void Subscribe(IParameterSubscriber subscriber, IParameter parameter) => throw new NotSupportedException();

        public void Subscribe(IParameterSubscriber subscriber, System.Collections.Generic.IEnumerable<IParameter> parameters) => throw new NotSupportedException();

        public void Unsubscribe(IParameterSubscriber subscriber) => throw new NotSupportedException();

        public void Unsubscribe(IParameterSubscriber subscriber, IParameter parameter) => throw new NotSupportedException();

        public void Unsubscribe(IParameterSubscriber subscriber, System.Collections.Generic.IEnumerable<IParameter> parameters) => throw new NotSupportedException();
    }
}

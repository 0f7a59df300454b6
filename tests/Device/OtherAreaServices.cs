using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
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
    }

    [Component]
    public class TestModuleRepositoryAccess : IModuleRepositoryAccess
    {
        public ReadOnlyCollection<FileInfo> GetModules(string pattern, string content)
        {
            return new ReadOnlyCollection<FileInfo>(Packages.Where(p => p.Item1 == content).Select(p => p.Item3).ToList());
        }

        /// <summary>The installed packages by content, with their module files by name.</summary>
        public static readonly System.Collections.Generic.List<Tuple<string, Lanrovel.Model.Packages.IPackageManifest, FileInfo>> Packages = new System.Collections.Generic.List<Tuple<string, Lanrovel.Model.Packages.IPackageManifest, FileInfo>>();

        public IReadOnlyCollection<Lanrovel.Model.Packages.IPackageManifest> GetInstalledPackages(string content)
        {
            return new ReadOnlyCollection<Lanrovel.Model.Packages.IPackageManifest>(Packages.Where(p => p.Item1 == content).Select(p => p.Item2).ToList());
        }

        public Lanrovel.Model.Packages.IHashValueList ContentHashList { get; } = new NoHashValues();

        private sealed class NoHashValues : Lanrovel.Model.Packages.IHashValueList
        {
            public Lanrovel.Model.Packages.IHashValue this[string content] => null;

            public bool Contains(string content) => false;
        }

        public Lanrovel.Model.Packages.IPackageManifest GetPackageManifest(FileSystemInfo moduleInfo)
        {
            return null;
        }

        public ReadOnlyCollection<FileInfo> GetModules(Lanrovel.Model.Packages.IPackageManifest packageManifest, Predicate<Lanrovel.Model.Packages.IPackageModule> moduleFilter)
        {
            return new ReadOnlyCollection<FileInfo>(new FileInfo[0]);
        }
    }

    [Component]
    public class TestModuleRepository : IModuleRepository
    {
        public DirectoryInfo GlobalInstallationFolder { get; } = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "ModuleRepository", Guid.NewGuid().ToString("N")));

        public FileInfo GetModuleFile(Lanrovel.Model.Packages.IPackageManifest packageManifest, string moduleName)
        {
            return TestModuleRepositoryAccess.Packages.Where(p => p.Item2 == packageManifest && p.Item3.Name == moduleName).Select(p => p.Item3).FirstOrDefault();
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

    [Component]
    public class TestParameterManager : IParameterManager, IParameterManagerEvents
    {
        public event EventHandler<ParameterResultEventArgs> ParameterOfflineValueChanged;

        /// <summary>The code parameters of the devices, by device and "number.subcode".</summary>
        public static readonly System.Collections.Generic.Dictionary<Tuple<IDevice, string>, object> Values = new System.Collections.Generic.Dictionary<Tuple<IDevice, string>, object>();

        public IDevice GetDevice(IParameter parameter)
        {
            return (parameter as TestParameter)?.Device ?? (parameter as HelpManager.HelpTestParameter)?.Device;
        }

        public IDeviceModule GetDeviceModule(IParameter parameter)
        {
            return null;
        }

        public IParameter GetParameter(IDevice device, ParameterId parameterId)
        {
            var code = parameterId as CodeId;
            var key = Tuple.Create(device, code?.Number + "." + code?.SubCode);
            return code != null && Values.ContainsKey(key) ? new TestParameter(device, parameterId, key) : null;
        }

        public IParameterResult Read(IParameter parameter)
        {
            // A parameter the device does not have reads as an error.
            var testParameter = parameter as TestParameter;
            return testParameter == null ? new TestParameter(null, null, null)
                : new TestParameter(testParameter.Device, testParameter.Id, testParameter.Key) { Value = Values[testParameter.Key] };
        }

        public IParameterResult Write(IParameterValue parameterValue)
        {
            var testParameter = (TestParameter)parameterValue;
            Values[testParameter.Key] = testParameter.Value;
            return testParameter;
        }

        public IParameterValue CreateParameterValue(IParameter parameter, object value, object rawValue)
        {
            var testParameter = (TestParameter)parameter;
            return new TestParameter(testParameter.Device, testParameter.Id, testParameter.Key) { Value = value };
        }

        /// <summary>A parameter, its value and the result of its access in one.</summary>
        private sealed class TestParameter : IParameter, IParameterValue, IParameterResult
        {
            public TestParameter(IDevice device, ParameterId id, Tuple<IDevice, string> key)
            {
                this.Device = device;
                this.Id = id;
                this.Key = key;
            }

            public IDevice Device { get; }

            public ParameterId Id { get; }

            public Tuple<IDevice, string> Key { get; }

            public object Value { get; set; }

            public IParameter Parameter => this;

            public string ValueText => Convert.ToString(this.Value);

            public IParameterValue ParameterValue => this;

            public bool HasError => this.Key == null;

            public bool IsValid => !this.HasError;

            public string ValidationMessage => null;
        }
    }
}

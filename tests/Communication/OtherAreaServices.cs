using System.Collections.Generic;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.Communication
{
    // Test doubles of the services of other areas that the communication services depend on and
    // that this branch does not hold (devices, descriptions, projects, configuration, parameters).
    // They know no device description, so the simulation offers no device with them; the program's
    // implementations replace them once they are registered after them.

    [Component]
    public class TestDescriptionManager : IDescriptionManager
    {
        public ReadOnlyCollection<IDeviceDescription> DeviceDescriptions => new ReadOnlyCollection<IDeviceDescription>(new IDeviceDescription[0]);

        public ReadOnlyCollection<IApplicationDescription> ApplicationDescriptions => new ReadOnlyCollection<IApplicationDescription>(new IApplicationDescription[0]);

        public void LoadDescriptionIndex()
        {
        }

        public ReadOnlyCollection<IDeviceModuleDescription> GetDeviceModuleDescriptions(IDeviceDescription deviceDescription) => new ReadOnlyCollection<IDeviceModuleDescription>(new IDeviceModuleDescription[0]);

        public ReadOnlyCollection<ISlotDescription> GetSlotDescriptions(IDeviceDescription deviceDescription) => new ReadOnlyCollection<ISlotDescription>(new ISlotDescription[0]);

        public void ResolvePreview(IDescription description)
        {
        }
    }

    [Component]
    public class TestLxdDescriptionManager : ILxdDescriptionManager
    {
        public LXD GetLxd(IDescription description) => null;
    }

    [Component]
    public class TestDeviceStrategyManager : IDeviceStrategyManager
    {
        public T GetStrategy<T>(IDevice device) where T : class => null;

        public T GetStrategy<T>(IDeviceDescription deviceDescription) where T : class => null;
    }

    [Component]
    public class TestDeviceManager : IDeviceManager
    {
        public ReadOnlyCollection<IDevice> Devices => new ReadOnlyCollection<IDevice>(new IDevice[0]);
    }

    [Component]
    public class TestDeviceModuleManager : IDeviceModuleManager
    {
    }

    [Component]
    public class TestProjectManager : IProjectManager
    {
        private readonly Dictionary<string, IDataElement> dataElements = new Dictionary<string, IDataElement>();

        public IProject CurrentProject => null;

        public ReadOnlyCollection<T> GetElementsByType<T>(IProjectElement parent, bool recursive) where T : class => new ReadOnlyCollection<T>(new T[0]);

        public T GetDataElement<T>(IProjectElement projectElement) where T : class, IDataElement, new() => GetDataElement<T>(projectElement, typeof(T).FullName);

        public T GetDataElement<T>(IProjectElement projectElement, string key) where T : class, IDataElement, new()
        {
            if (!dataElements.TryGetValue(projectElement.Id + "/" + key, out var dataElement))
            {
                dataElement = new T();
                dataElement.Initialize(projectElement);
                dataElements[projectElement.Id + "/" + key] = dataElement;
            }

            return (T)dataElement;
        }

        public IDataElement RemoveDataElement(IProjectElement projectElement, string key)
        {
            dataElements.TryGetValue(projectElement.Id + "/" + key, out var dataElement);
            dataElements.Remove(projectElement.Id + "/" + key);
            return dataElement;
        }
    }

    [Component]
    public class TestConfiguration : IConfiguration
    {
        public T GetValue<T>(string key, T defaultValue) => defaultValue;

        public void SetValue<T>(StorageOption storageOption, string key, T value)
        {
        }

        public IList<string> GetList(string key) => new List<string>();

        public void SetList(StorageOption storageOption, string key, IList<string> values)
        {
        }
    }

    [Component]
    public class TestParameterManager : IParameterManager
    {
        public IParameter GetParameter(IDevice device, ParameterId parameterId) => null;

        public void Subscribe(IParameterSubscriber subscriber, IEnumerable<IParameter> parameters)
        {
        }

        public void Unsubscribe(IParameterSubscriber subscriber)
        {
        }
    }
}

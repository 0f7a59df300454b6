/*
 * Holds the custom-tab add-in's cached control descriptions for each device, and GetInstance
 * obtains the device's instance from the project manager. Initialize does nothing, so
 * ControlDescriptions starts out null until the add-in fills it.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.AddIn.CustomTabs
{
    internal class CustomTabsDataElement : IDataElement
    {
        public static CustomTabsDataElement GetInstance(IDevice device)
        {
            IProjectManager manager = SystemManager.GetService<IProjectManager>();
            return manager.GetDataElement<CustomTabsDataElement>(device);
        }

        public void Initialize(IProjectElement projectElement)
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> ControlDescriptions { get; set; }
    }
}

using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.AddInManagement;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// An add-in the tests put into the program's AddIns folder: for an offline folder it offers a free tab and
    /// one that needs the standard licence, for a device a device tab.
    /// </summary>
    public class TestAddIn : IAddIn
    {
        public void StartUpAddIn()
        {
        }

        public void ShutDownAddIn()
        {
        }

        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            var addInManager = SystemManager.GetService<IAddInManager>();
            if (context is IDevice)
            {
                return new ReadOnlyCollection<IAddInControlDescription>(addInManager.CreateAddInControlDescription(this, "Test.Device", "Device tab", 10, null));
            }

            if (!(context is IOfflineFolder))
            {
                return null;
            }

            var licensed = addInManager.CreateAddInControlDescription(this, "Test.Licensed", "Licensed tab", 20, null);
            licensed.RequiredLicenceLevel = LicenseLevel.Standard;
            return new ReadOnlyCollection<IAddInControlDescription>(licensed, addInManager.CreateAddInControlDescription(this, "Test.Free", "Free tab", 10, null));
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context) => null;

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
        }
    }
}

/*
 * Prism module found through MEF's ModuleExport; when Prism initializes it, it attaches the device
 * information control to its named region so the view appears there.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Lanrovel.Safety.View;
using Lanrovel.Safety.DeviceInformationModule.Views;

namespace Lanrovel.Safety.DeviceInformationModule
{
    [ExcludeFromCodeCoverage]
    [ModuleExport(typeof(DeviceInformation))]
    public class DeviceInformation : IModule
    {
        [Import]
        private IRegionManager regionManager;

        public void Initialize()
        {
            // Registered by type, so Prism creates the control through the container when the
            // region is filled.
            regionManager.RegisterViewWithRegion(RegionNames.DeviceInformationRegion,
                                                 typeof(DeviceInformationControl));
        }
    }
}

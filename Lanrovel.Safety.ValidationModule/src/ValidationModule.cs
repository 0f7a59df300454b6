/*
 * Exports a Prism module through MEF. On initialization, it registers the validation control with
 * the validation region, so the region manager creates and shows the control there.
 */
using Lanrovel.Safety.View;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using System.ComponentModel.Composition;
using Lanrovel.Safety.ValidationModule.Views;
using System.Diagnostics.CodeAnalysis;

namespace Lanrovel.Safety.ValidationModule
{
    [ModuleExport(typeof(ValidationModule))]
    [ExcludeFromCodeCoverage]
    public class ValidationModule : IModule
    {
        /// <summary>
        /// MEF fills this before Prism calls Initialize.
        /// </summary>
        [Import]
        private IRegionManager RegionManager { get; set; }

        public void Initialize()
        {
            RegionManager.RegisterViewWithRegion(RegionNames.ValidationRegion, typeof(ValidationControl));
        }
    }
}

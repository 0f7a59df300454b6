/*
 * Prism module that MEF discovers through its export attribute; when Prism initializes it, it maps
 * four editor views to their named regions. The region manager then creates each view from the
 * container whenever the matching region appears in the shell.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Lanrovel.Safety.View;
using Microsoft.Practices.Prism.MefExtensions.Modularity;
using Microsoft.Practices.Prism.Modularity;
using Lanrovel.Safety.EditorModule.Views;
using Microsoft.Practices.Prism.Regions;

namespace Lanrovel.Safety.EditorModule
{
    [ModuleExport(typeof(SafetyParameterEditorModule))]
    [ExcludeFromCodeCoverage]
    public class SafetyParameterEditorModule : IModule
    {
        /// <summary>
        /// MEF sets this after construction, so it is only available from Initialize onward, not in
        /// a constructor.
        /// </summary>
        [Import]
        public IRegionManager RegionManager
        {
            get; set;
        }

        /// <summary>
        /// Registration only records the view type for a region name, so order does not matter and
        /// regions that do not exist yet are filled once they are created.
        /// </summary>
        public void Initialize()
        {
            // Register Views for regions
            RegionManager.RegisterViewWithRegion(RegionNames.ParameterGroupsRegion, typeof(ParameterGroupsControl));
            RegionManager.RegisterViewWithRegion(RegionNames.ParameterListRegion, typeof(ParameterListControl));
            RegionManager.RegisterViewWithRegion(RegionNames.EditorRegion, typeof(EditorControl));
            RegionManager.RegisterViewWithRegion(RegionNames.PlausibilityCheckRegion, typeof(PlausibilityCheckControl));
        }

    }
}

// Stand-in for the older Prism's region manager (namespace Microsoft.Practices.Prism.Regions,
// Prism 4), which no package registry serves: the newer generation's region manager
// (stubs/Prism/Regions.cs) under the older names; MefBootstrapper creates the registered views
// through its MEF container.
using System;

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        void RegisterViewWithRegion(string regionName, Type viewType);
    }

    public class RegionManager : global::Prism.Regions.RegionManager, IRegionManager
    {
    }
}

// Stand-in for the older Prism's MEF bootstrapper (namespace Microsoft.Practices.Prism.MefExtensions,
// Prism 4), which no package registry serves: Run composes a MEF container over the catalogs the
// subclass configures, exports an event aggregator and a region manager into it, builds the shell,
// attaches the shell's regions and initializes every exported module.
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Microsoft.Practices.Prism.MefExtensions
{
    public abstract class MefBootstrapper
    {
        /// <summary>Null until Run.</summary>
        protected AggregateCatalog AggregateCatalog { get; private set; }

        /// <summary>Null until Run.</summary>
        protected CompositionContainer Container { get; private set; }

        protected DependencyObject Shell { get; set; }

        public void Run()
        {
            this.AggregateCatalog = new AggregateCatalog();
            this.ConfigureAggregateCatalog();
            this.Container = new CompositionContainer(this.AggregateCatalog);

            var regionManager = new RegionManager { ViewFactory = this.CreateView };
            this.Container.ComposeExportedValue<IRegionManager>(regionManager);
            this.Container.ComposeExportedValue<IEventAggregator>(new EventAggregator());

            this.Shell = this.CreateShell();
            if (this.Shell != null)
            {
                regionManager.AttachRegions(this.Shell);
            }

            foreach (IModule module in this.Container.GetExportedValues<IModule>())
            {
                module.Initialize();
            }
        }

        protected abstract DependencyObject CreateShell();

        /// <summary>Adds the catalogs whose parts the container composes; the base adds none.</summary>
        protected virtual void ConfigureAggregateCatalog()
        {
        }

        private object CreateView(Type viewType) => this.Container.GetExports(viewType, null, null).Single().Value;
    }
}

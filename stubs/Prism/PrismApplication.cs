// Stand-in for Prism's WPF application over Unity (namespace Prism.Unity, Prism 7), which no
// package registry serves: on startup it fills a Unity container with the event aggregator, the
// region manager and the application's registrations, builds the shell, attaches its regions, then
// creates and initializes the catalog's modules.
using System;
using System.Windows;
using System.Windows.Markup;
using Prism.Events;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;
using Unity;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Unity")]

namespace Prism.Unity
{
    public abstract class PrismApplication : Application
    {
        private readonly ModuleCatalog moduleCatalog = new ModuleCatalog();
        private UnityContainerExtension container;

        public IContainerProvider Container => this.container;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            this.container = new UnityContainerExtension();
            var regionManager = new RegionManager { ViewFactory = this.container.Resolve };
            this.container.RegisterInstance<IEventAggregator>(new EventAggregator());
            this.container.RegisterInstance<IRegionManager>(regionManager);
            this.RegisterTypes(this.container);
            this.ConfigureModuleCatalog(this.moduleCatalog);

            Window shell = this.CreateShell();
            if (shell != null)
            {
                regionManager.AttachRegions(shell);
                this.InitializeShell(shell);
            }

            this.InitializeModules();
        }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract Window CreateShell();

        protected virtual void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
        }

        /// <summary>
        /// Setting MainWindow does not display the shell, and nothing in this stub calls Show.
        /// Prism's application shows MainWindow once initialization is done.
        /// </summary>
        protected virtual void InitializeShell(Window shell)
        {
            this.MainWindow = shell;
        }

        /// <summary>Each module, in catalog order, registers its types and is then initialized.</summary>
        protected virtual void InitializeModules()
        {
            // Every catalog entry is created and initialized at startup, in list order. Prism's
            // module manager also orders modules by their dependencies and leaves OnDemand modules
            // for a later load.
            foreach (ModuleInfo info in this.moduleCatalog.Modules)
            {
                var module = (IModule)this.container.Resolve(Type.GetType(info.ModuleType, true));
                module.RegisterTypes(this.container);
                module.OnInitialized(this.container);
            }
        }
    }

    internal sealed class UnityContainerExtension : IContainerProvider, IContainerRegistry
    {
        private readonly IUnityContainer unity = new UnityContainer();

        public object Resolve(Type type) => this.unity.Resolve(type);

        public T Resolve<T>() => this.unity.Resolve<T>();

        public void Register<T>() => this.unity.RegisterType<T>();

        public void RegisterSingleton<T>() => this.unity.RegisterSingleton<T>();

        public void RegisterSingleton<TFrom, TTo>() where TTo : TFrom => this.unity.RegisterSingleton<TFrom, TTo>();

        public void RegisterSingleton(Type from, Type to) => this.unity.RegisterSingleton(from, to);

        public void RegisterInstance<TInterface>(TInterface instance) => this.unity.RegisterInstance(instance);

        public void RegisterInstance(Type type, object instance) => this.unity.RegisterInstance(type, instance);
    }
}

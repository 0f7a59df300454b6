// Stand-in for Prism's container and module contracts (namespaces Prism.Ioc and Prism.Modularity,
// Prism 7), which no package registry serves: what the application's registrations and modules
// call. PrismApplication (Prism.Unity) implements them over the Unity container.
using System;
using System.Collections.Generic;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        T Resolve<T>();
    }

    public interface IContainerRegistry
    {
        /// <summary>A new instance on every resolve.</summary>
        void Register<T>();

        void RegisterSingleton<T>();

        void RegisterSingleton<TFrom, TTo>() where TTo : TFrom;

        void RegisterSingleton(Type from, Type to);

        void RegisterInstance<TInterface>(TInterface instance);

        void RegisterInstance(Type type, object instance);
    }
}

namespace Prism.Modularity
{
    using Prism.Ioc;

    public interface IModule
    {
        /// <summary>Called first, to register the module's types.</summary>
        void RegisterTypes(IContainerRegistry containerRegistry);

        /// <summary>Called after RegisterTypes.</summary>
        void OnInitialized(IContainerProvider containerProvider);
    }

    public class ModuleInfo
    {
        public string ModuleName { get; set; }

        /// <summary>The module class's assembly-qualified name.</summary>
        public string ModuleType { get; set; }
    }

    public interface IModuleCatalog
    {
        void AddModule(ModuleInfo moduleInfo);
    }

    internal sealed class ModuleCatalog : IModuleCatalog
    {
        public List<ModuleInfo> Modules { get; } = new List<ModuleInfo>();

        public void AddModule(ModuleInfo moduleInfo) => this.Modules.Add(moduleInfo);
    }
}

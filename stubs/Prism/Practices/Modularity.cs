// Stand-in for the older Prism's module contracts (namespaces Microsoft.Practices.Prism.Modularity
// and Microsoft.Practices.Prism.MefExtensions.Modularity, Prism 4), which no package registry
// serves: a module is a MEF export of IModule that MefBootstrapper initializes once composed.
using System;
using System.ComponentModel.Composition;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}

namespace Microsoft.Practices.Prism.MefExtensions.Modularity
{
    using Microsoft.Practices.Prism.Modularity;

    /// <summary>Exports the marked class as an <see cref="IModule"/>.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ModuleExportAttribute : ExportAttribute
    {
        public ModuleExportAttribute(Type moduleType)
            : base(typeof(IModule))
        {
            this.ModuleType = moduleType;
        }

        public Type ModuleType { get; }
    }
}

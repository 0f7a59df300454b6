using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Oscilloscope2.Implementations.View;

namespace Lanrovel.Oscilloscope2.Implementations
{
    /// <summary>
    /// The implementations a device tool is built from: the views (068), the base model and
    /// presenter factories (185, 176) and the tool's own second-level factories found in its
    /// assembly, the host's adapter factory, and the number sets by name.
    /// </summary>
    public class ToolImplementationsContainer : IToolImplementationsContainer
    {
        private readonly Assembly _toolAssembly;
        private readonly IAdapterFactory _adapterFactory;
        private readonly Dictionary<string, INumberSet> _numberSets = new Dictionary<string, INumberSet>(StringComparer.OrdinalIgnoreCase);

        public ToolImplementationsContainer(Assembly toolAssembly, IAdapterFactory adapterFactory)
        {
            _toolAssembly = toolAssembly;
            _adapterFactory = adapterFactory;
            // A number set is found by its IEC name (its ToString: "DINT") or by the name of its
            // type ("INT32" for Int32NumberSet).
            foreach (var type in LoadableTypes(typeof(Model.ModelFactory).Assembly).Where(t => typeof(INumberSet).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
            {
                var numberSet = (INumberSet)Activator.CreateInstance(type);
                _numberSets[numberSet.ToString()] = numberSet;
                _numberSets[type.Name.Replace("NumberSet", string.Empty)] = numberSet;
            }
        }

        public T GetToolImplementation<T>() where T : class
        {
            if (typeof(T) == typeof(IViewFactory))
            {
                return (T)(object)new ViewFactory();
            }
            if (typeof(T) == typeof(IAdapterFactory))
            {
                return (T)_adapterFactory;
            }
            return null;
        }

        /// <summary>
        /// "BaseModelFactory" and "BasePresenterFactory" are the framework's; the second-level
        /// ones are the tool's own, else the framework's.
        /// </summary>
        public T GetToolImplementation<T>(string name) where T : class
        {
            switch (name)
            {
                case "BaseModelFactory":
                    return new Model.ModelFactory() as T;
                case "BasePresenterFactory":
                    return new Presenter.PresenterFactory() as T;
                case "SecondLevelModelFactory":
                case "SecondLevelPresenterFactory":
                    var type = _toolAssembly == null ? null : LoadableTypes(_toolAssembly).FirstOrDefault(t => typeof(T).IsAssignableFrom(t) && !t.IsAbstract);
                    return type != null ? (T)Activator.CreateInstance(type, true) : GetToolImplementation<T>(name.Replace("SecondLevel", "Base"));
            }
            return null;
        }

        /// <summary>
        /// The types of an assembly that load here; types that need an assembly that is not
        /// present (WPF under Mono) are left out.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                return exception.Types.Where(type => type != null);
            }
        }

        public T GetDataImplementation<T>(string name) where T : class, INumberSet
        {
            INumberSet numberSet;
            return _numberSets.TryGetValue(name, out numberSet) ? numberSet as T : null;
        }
    }
}

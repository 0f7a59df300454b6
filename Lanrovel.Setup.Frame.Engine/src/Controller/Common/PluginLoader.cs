using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Controller.Common
{
    /// <summary>
    /// Loads plugin implementations from matching assemblies
    /// </summary>
    public class PluginLoader
    {
        /// <summary>
        /// Matched against the full path that Directory.GetFiles returns, case insensitive.
        /// </summary>
        private static readonly Regex FileMatchRegex =
            new Regex("^.*Lanrovel[.]Setup[.]Plugin[.].*[.]dll$", RegexOptions.IgnoreCase);

        private readonly Type interfaceType;
        private readonly string location;

        /// <summary>
        /// </summary>
        /// <param name="directory"></param>
        public PluginLoader(string directory = null)
        {
            // Without a directory, the folder of the assembly holding this loader is used. An
            // empty result makes Directory.GetFiles throw.
            location = directory ?? Path.GetDirectoryName(GetType().Assembly.Location) ?? "";
            interfaceType = typeof(IPlugin);
        }

        /// <summary>
        /// Creates an instance of every plugin class found
        /// </summary>
        public IEnumerable<IPlugin> Load()
        {
            var instances = new List<IPlugin>();
            foreach (var e in Directory.GetFiles(location)
                .Where(a => FileMatchRegex.IsMatch(a)))
            {
                // One unreadable assembly throws out of Load, and no plugins are returned at all.
                Load(Assembly.LoadFrom(e), instances);
            }

            return instances;
        }

        private void Load(Assembly asm, ICollection<IPlugin> instances)
        {
            if (asm == null)
                return;

            // GetTypes throws if any type in the assembly cannot be loaded. Abstract classes are
            // skipped by this filter.
            foreach (var type in asm.GetTypes()
                .Where(a => a.IsClass && !a.IsAbstract && interfaceType.IsAssignableFrom(a)))
            {
                // Needs a public parameterless constructor, otherwise Activator throws.
                var instance = Activator.CreateInstance(type) as IPlugin;
                if (instance != null)
                {
                    instances.Add(instance);
                }
            }
        }
    }
}

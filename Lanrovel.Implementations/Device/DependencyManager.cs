namespace Lanrovel.Implementations.Device
{
    using System;
    using System.IO;
    using System.Reflection;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// Finds the post-change functions that a device's description names: the static method
    /// <c>call</c> ("Namespace.Class.Method") of the assembly <c>lib</c>, a file next to the
    /// program. Writing a set of stored values switches them off (<see cref="IsActive"/>), so the
    /// values are taken as they are stored.
    /// </summary>
    [Component]
    public class DependencyManager : IDependencyManager
    {
        public bool IsActive { get; set; } = true;

        public MethodInfo GetDependencyMethod(IDevice device, string lib, string call)
        {
            string assemblyFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lib);
            if (string.IsNullOrEmpty(Path.GetExtension(assemblyFile)))
            {
                assemblyFile += ".dll";
            }

            int separator = call.LastIndexOf('.');
            Type type = Assembly.LoadFrom(assemblyFile).GetType(call.Substring(0, separator), true);
            return type.GetMethod(call.Substring(separator + 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
        }
    }
}

using Lanrovel.Engineering;
using System.Reflection;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.Device
{
    /// <summary>
    /// Finds the post-change functions that a device's description names.
    /// </summary>
    [Service]
    public interface IDependencyManager
    {
        MethodInfo GetDependencyMethod(IDevice device, string lib, string call);

        /// <summary>Whether a written value runs the post-change functions of its parameter.</summary>
        bool IsActive { get; set; }
    }
}

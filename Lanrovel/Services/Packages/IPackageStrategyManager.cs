using Lanrovel.Engineering;
using System.Collections.Generic;
using System.IO;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// The install, import, release and build-up strategies, by interface type.
    /// </summary>
    [Service]
    public interface IPackageStrategyManager
    {
        IEnumerable<T> GetStrategies<T>();

        void RegisterStrategy<TStrategy>(TStrategy stragegy);

        bool IsDeviceDescription(FileInfo file);

        bool IsMotorDescription(FileInfo file);
    }
}

using System;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Marked CLSCompliant(false) even though only strings are exposed.
    /// </summary>
    [CLSCompliant(false)]
    public interface IPackageInfo
    {
        /// <summary>
        /// Name of commposition of files packed with Compress function
        /// </summary>
        string PackageName { get; }

        /// <summary>
        /// Version of commposition of files packed with Compress function
        /// </summary>
        string PackageVersion { get; }
    }
}

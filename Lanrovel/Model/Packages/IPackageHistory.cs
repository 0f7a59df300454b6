using System;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// When a package was installed and updated.
    /// </summary>
    public interface IPackageHistory
    {
        DateTime UpdatedAt { get; }
    }
}

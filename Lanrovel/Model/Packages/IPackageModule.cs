using System;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A module file of a package, with its version and properties.
    /// </summary>
    public interface IPackageModule
    {
        string Name { get; set; }

        Version Version { get; set; }

        IPropertyCollection Properties { get; }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The manifest of an installed package.
    /// </summary>
    public interface IPackageManifest
    {
        string Name { get; }

        string IdString { get; }

        IEnumerable<IPackageModule> Modules { get; }

        IPackageHistory PackageHistory { get; }

        Version Version { get; }

        string GetCulturedName(CultureInfo culture);

        IPropertyCollection Properties { get; }
    }
}

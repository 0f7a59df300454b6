using System;
using System.Globalization;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The manifest of an installed package.
    /// </summary>
    public interface IPackageManifest
    {
        string Name { get; }

        Version Version { get; }

        string GetCulturedName(CultureInfo culture);

        IPropertyCollection Properties { get; }
    }
}

namespace Lanrovel.Model.Packages
{
    using System;

    /// <summary>
    /// The manifest of an installed package: its name and version.
    /// </summary>
    public interface IPackageManifest
    {
        string Name { get; }

        Version Version { get; }
    }
}

using System;
using Lanrovel.Model.Packages;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// A module file of a package: its name in the archive, its version and its properties.
    /// </summary>
    internal class PackageModule : IPackageModule
    {
        private readonly PropertyCollection properties = new PropertyCollection();

        public string Name { get; set; }

        public Version Version { get; set; }

        public IPropertyCollection Properties => this.properties;

        internal PropertyCollection PropertyCollection => this.properties;
    }
}

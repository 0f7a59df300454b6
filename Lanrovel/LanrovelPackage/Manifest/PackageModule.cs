using System;

namespace LanrovelPackage.Manifest
{
    /// <summary>
    /// A module of a package: its name, the path of its file in the package and its version.
    /// </summary>
    public class PackageModule
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public Version Version { get; set; }

        public PropertyCollection Properties { get; } = new PropertyCollection();

        public void AddProperty(string propertyName, string propertyValue)
        {
            this.Properties[propertyName] = propertyValue;
        }
    }
}

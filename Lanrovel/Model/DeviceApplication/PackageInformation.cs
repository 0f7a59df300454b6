using System;

namespace Lanrovel.Model.DeviceApplication
{
    /// <summary>
    /// The name and version under which a device application is exported as a package.
    /// </summary>
    public class PackageInformation
    {
        public string Name { get; set; }

        public Version Version { get; set; }

        public bool IsUserApplication { get; set; }
    }
}

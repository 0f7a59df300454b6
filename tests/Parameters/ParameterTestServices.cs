using System;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using LanrovelDocumentPackage;

namespace Lanrovel.Tests.Parameters
{
    public static class SimulatedDrive
    {
        /// <summary>
        /// Creates a project device of the shipped simulated drive, with a description of its own
        /// read from the package as the program reads it.
        /// </summary>
        public static IDevice Create() => CreateOfPackage("SimulatedDrive");

        /// <summary>
        /// Creates a project device of a description the program ships (LDP/NAME.ldp), read from the package as the program reads it.
        /// </summary>
        public static IDevice CreateOfPackage(string name) => Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", name + ".ldp"));

        /// <summary>
        /// Creates a project device of a description the tests ship (Parameters/NAME.lxd), packed as the program's packages are.
        /// </summary>
        public static IDevice CreateOfTestDescription(string name)
        {
            var package = Path.Combine(Path.GetTempPath(), name + ".ldp");
            var ldp = new LDP();
            ldp.Create(package, "LDP/Device");
            ldp.AddMainDocumentFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters", name + ".lxd"));
            ldp.Close();
            return Create(package);
        }

        private static IDevice Create(string package)
        {
            // The program sets its language at start; the shared fixture leaves cultures alone.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }

            var ldp = new LDP();
            ldp.Open(package, FileAccess.Read);
            var description = SystemManager.GetService<ILxdDescriptionManager>().CreateDeviceDescription(ldp);
            ldp.Close();
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }
    }
}

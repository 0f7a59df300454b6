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
        public static IDevice Create()
        {
            // The program sets its language at start; the shared fixture leaves cultures alone.
            if (CultureManager.Language == null)
            {
                CultureManager.Language = CultureInfo.GetCultureInfo("en-US");
            }

            var ldp = new LDP();
            ldp.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var description = SystemManager.GetService<ILxdDescriptionManager>().CreateDeviceDescription(ldp);
            ldp.Close();
            return SystemManager.GetService<IDeviceManager>().CreateDevice(description);
        }
    }
}

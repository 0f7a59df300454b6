using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Gui.Information;
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
    /// <summary>
    /// The i700's description warnings (written for the build: the part names it only): an outdated
    /// description and modules without one, for an identified device.
    /// </summary>
    internal class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
    {
        public IDevice Device { get; set; }

        public object Context { get; set; }

        public ICollection<IWarningSection> WarningSections
        {
            get
            {
                var sections = new List<IWarningSection>();
                var result = SystemManager.GetService<IConnectionManager>().GetIdentificationResult(this.Device);
                if (result != null)
                {
                    sections.Add(OldDeviceDescriptionSection.CreateWarningSection(this.Device, result));
                    sections.Add(DeviceModuleDescriptionSection.CreateWarningSection(this.Device, result));
                }

                sections.RemoveAll(section => section == null);
                return sections;
            }
        }
    }
}

/*
 * Builds the warning sections shown for a device's description status from the connection
 * manager's identification result for that device.
 */
using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.Communication;
using Lanrovel.Gui.Information;
using Lanrovel.Model.Device;
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Engineering;

namespace Lanrovel.AddIn.SliceIO.DeviceView.FunctionExtensions
{
    class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
    {
        public IDevice Device { get; set; }

        public object Context { get; set; }

        /// <summary>
        /// A new list is built on every read, so callers may keep or change it. When there is no
        /// identification result the list is empty; otherwise the OldDeviceDescriptionSection comes
        /// first and the DeviceModuleDescriptionSection second, and each is added only when its
        /// factory returns one.
        /// </summary>
        public ICollection<IWarningSection> WarningSections
        {
            get
            {
                List<IWarningSection> warningSections = new List<IWarningSection>();

                // Device must be set before this is read, and GetFunctionStrategy sets it when it
                // creates the instance.
                IIdentificationResult result = SystemManager.GetService<IConnectionManager>().GetIdentificationResult(Device);
                if (result == null)
                    return warningSections;

                OldDeviceDescriptionSection oldDescriptionSection = OldDeviceDescriptionSection.CreateWarningSection(Device, result);
                if (oldDescriptionSection != null)
                {
                    warningSections.Add(oldDescriptionSection);
                }

                DeviceModuleDescriptionSection moduleDescriptionSection = DeviceModuleDescriptionSection.CreateWarningSection(Device, result);
                if (moduleDescriptionSection != null)
                {
                    warningSections.Add(moduleDescriptionSection);
                }

                return warningSections;
            }
        }

    }
}

/*
 * Builds the description-status warnings for a DrivePLC device. Every read of WarningSections
 * builds a new list. If the connection manager has no identification result for Device, the list
 * is empty. Otherwise the list gets one of two warnings: a missing-user-description warning, or,
 * for a user description, an optional old-description warning. An optional module-description
 * warning follows. Device must be assigned before reading; the strategy factory sets it.
 */
using System.Collections.Generic;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Gui.Information;
using Lanrovel.Gui.Information.WarningSections;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.DeviceDrivePLC.FunctionExtensions
{
    /// <summary>
    /// Device description status extension for DrivePLC devices
    /// </summary>
    internal class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
    {
        /// <inheritdoc />
        public IDevice Device { get; set; }

        /// <inheritdoc />
        public object Context { get; set; }

        /// <inheritdoc />
        public ICollection<IWarningSection> WarningSections {
            get {
                List<IWarningSection> sections = new List<IWarningSection>();
                var service = SystemManager.GetService<IConnectionManager>();

                IIdentificationResult result = service.GetIdentificationResult(this.Device);
                // Without an identification result there is nothing to compare the description
                // against, so no warnings at all are produced.
                if (null == result)
                    return sections;

                IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
                // The old-description comparison only runs for user descriptions. Otherwise the
                // missing-user-description warning takes its place.
                if (!NoUserPdbDescriptionSection.IsUserPdbDescription(descriptionManager.GetDescription(Device)))
                    sections.Add(new NoUserPdbDescriptionSection());
                else
                {
                    OldDeviceDescriptionSection warningSection = OldDeviceDescriptionSection.CreateWarningSection(Device, result);
                    if (null != warningSection)
                        sections.Add(warningSection);
                }
                
                // The module check runs in both branches, so it can appear alongside either
                // earlier warning.
                DeviceModuleDescriptionSection section = DeviceModuleDescriptionSection.CreateWarningSection(Device, result);
                if (null != section)
                    sections.Add(section);
                
                return sections;
            }
        }
    }   
}

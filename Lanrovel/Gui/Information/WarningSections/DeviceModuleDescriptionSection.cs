namespace Lanrovel.Gui.Information.WarningSections
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;

    /// <summary>
    /// The warning that descriptions of a device's modules are older than the modules the
    /// identification found in its slots.
    /// </summary>
    public class DeviceModuleDescriptionSection : IWarningSection
    {
        private DeviceModuleDescriptionSection(IList<IDeviceModuleIdentificationResult> outdatedModules)
        {
            OutdatedModules = outdatedModules;
        }

        /// <summary>Gets the identified modules whose description is older than the module.</summary>
        public IList<IDeviceModuleIdentificationResult> OutdatedModules { get; }

        /// <summary>
        /// Gives the warning when, in a slot in use, the selected module description (major and minor
        /// version) is older than the identified module; null when no module is outdated.
        /// </summary>
        public static DeviceModuleDescriptionSection CreateWarningSection(IDevice device, IIdentificationResult identificationResult)
        {
            var outdated = (identificationResult?.IdentifiedDeviceModules ?? Enumerable.Empty<IDeviceModuleIdentificationResult>())
                .Where(module => module.IsSlotInUse && module.OnlineModuleVersion != null && module.SelectedDescription?.Identity?.Version != null
                    && new Version(module.SelectedDescription.Identity.Version.Major, module.SelectedDescription.Identity.Version.Minor)
                        < new Version(module.OnlineModuleVersion.Major, Math.Max(module.OnlineModuleVersion.Minor, 0)))
                .ToList();
            return outdated.Count == 0 ? null : new DeviceModuleDescriptionSection(outdated);
        }

        /// <inheritdoc />
        public Control CreateSectionControl()
        {
            return new Label
            {
                AutoSize = true,
                Text = "The descriptions of these modules are older than the modules: "
                    + string.Join(", ", OutdatedModules.Select(module => $"{module.SelectedDescription.DisplayName} (version {module.OnlineModuleVersion.ToString(2)})"))
                    + ". Install the newer descriptions.",
            };
        }
    }
}

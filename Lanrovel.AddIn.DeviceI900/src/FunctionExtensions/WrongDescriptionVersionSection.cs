/*
 * Builds a warning for the case where the major version of the software found online differs from
 * the major version of the description the device uses. CreateWarningSection decides whether a
 * warning is needed and returns null if not. CreateSectionControl turns the stored versions into a
 * formatted section and hosts it in a WarningSectioni900Control.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Gui.Information;
using Lanrovel.Model.Device;
using Lanrovel.Model.Communication;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
    public class WrongDescriptionVersionSection : IWarningSection
    {
        /// <summary>
        /// Null means no warning: the identification result is missing, no description is selected,
        /// or the major versions are equal.
        /// </summary>
        public static WrongDescriptionVersionSection CreateWarningSection(IDevice device, IIdentificationResult identificationResult)
        {
            if (identificationResult == null)
            {
                return null;
            }

                if (identificationResult.SelectedDescription == null)
                {
                    return null;
                }

                var onlineVersion = identificationResult.OnlineSoftwareVersion;
                var usedVersion = SystemManager.GetService<Services.Device.IDescriptionManager>().GetDescription(device).Identity.Version;

                // Only Major is compared: online 3.4 against used 3.1 gives no warning, while 4.0
                // against 3.5 does.
                if (onlineVersion.Major == usedVersion.Major)
                {
                    return null;
                }

                return new WrongDescriptionVersionSection { Device = device, OnlineVersion = onlineVersion, UsedDescriptionVersion = usedVersion };
            
        }

        public IDevice Device { get; private set; }
        public Version OnlineVersion { get; set; }
        public Version UsedDescriptionVersion { get; set; }

        public Control CreateSectionControl()
        {
            var section = new Gui.Information.Section();
            // Both versions are shown as major.minor through ToString(2).
            section.SetHeader(
                Strings.WrongDescriptionVersionHeader,
                UsedDescriptionVersion.ToString(2),
                OnlineVersion.ToString(2)
                );

            // The message is formatted with the package manager title, its icon and the OEM title.
            section.AddWarningMessage(
                Strings.WrongDescriptionVersionDetails,
                OEMSettings.PackageManagerSettings.Title,
                Gui.Information.Section.FormatIcon(Lanrovel.Engineering.CommonResources.EngineeringResources.L_force_Package_Manager),
                OEMSettings.Title);

            var control = new WarningSectioni900Control();
            control.Initialize(section, Device);
            return control;
        }
    }
}

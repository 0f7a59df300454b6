namespace Lanrovel.Gui.Information.WarningSections
{
    using System;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// Warns that the description the device is set up with is older than the software the device
    /// runs (an outdated structure file).
    /// </summary>
    public class OldDeviceDescriptionSection : IWarningSection
    {
        private OldDeviceDescriptionSection(Version usedVersion, Version onlineVersion)
        {
            UsedVersion = usedVersion;
            OnlineVersion = onlineVersion;
        }

        public Version UsedVersion { get; }

        public Version OnlineVersion { get; }

        /// <returns>The section, or null where the online version is unknown or not newer (major and minor) than the description's.</returns>
        public static OldDeviceDescriptionSection CreateWarningSection(IDevice device, IIdentificationResult identificationResult)
        {
            var onlineVersion = identificationResult?.OnlineSoftwareVersion;
            var usedVersion = SystemManager.GetService<IDescriptionManager>().GetDescription(device)?.Identity.Version;
            if (onlineVersion == null || usedVersion == null || new Version(onlineVersion.Major, onlineVersion.Minor) <= new Version(usedVersion.Major, usedVersion.Minor))
            {
                return null;
            }

            return new OldDeviceDescriptionSection(usedVersion, onlineVersion);
        }

        public Control CreateSectionControl()
        {
            return new Label { AutoSize = true, Text = $"The device description (version {UsedVersion.ToString(2)}) is older than the device's software (version {OnlineVersion.ToString(2)})." };
        }
    }
}

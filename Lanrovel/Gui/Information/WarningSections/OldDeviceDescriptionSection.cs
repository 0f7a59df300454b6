namespace Lanrovel.Gui.Information.WarningSections
{
    using System;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// The warning that the description a device is engineered with is older than the software the
    /// identified device runs.
    /// </summary>
    public class OldDeviceDescriptionSection : IWarningSection
    {
        private OldDeviceDescriptionSection(Version usedVersion, Version onlineVersion)
        {
            UsedDescriptionVersion = usedVersion;
            OnlineVersion = onlineVersion;
        }

        /// <summary>Gets the version of the description the device uses.</summary>
        public Version UsedDescriptionVersion { get; }

        /// <summary>Gets the software version the identified device reported.</summary>
        public Version OnlineVersion { get; }

        /// <summary>
        /// Gives the warning when the device's description (major and minor version) is older than the
        /// identified device's software; null otherwise or when either version is unknown.
        /// </summary>
        public static OldDeviceDescriptionSection CreateWarningSection(IDevice device, IIdentificationResult identificationResult)
        {
            var onlineVersion = identificationResult?.OnlineSoftwareVersion;
            var usedVersion = SystemManager.GetService<IDescriptionManager>().GetDescription(device)?.Identity?.Version;
            if (onlineVersion == null || usedVersion == null)
            {
                return null;
            }

            return new Version(usedVersion.Major, usedVersion.Minor) < new Version(onlineVersion.Major, Math.Max(onlineVersion.Minor, 0))
                ? new OldDeviceDescriptionSection(usedVersion, onlineVersion)
                : null;
        }

        /// <inheritdoc />
        public Control CreateSectionControl()
        {
            return new Label
            {
                AutoSize = true,
                Text = $"The device description (version {UsedDescriptionVersion.ToString(2)}) is older than the device (version {OnlineVersion.ToString(2)}). Install the newer description.",
            };
        }
    }
}

namespace Lanrovel.Gui.Information
{
    using System.Collections.Generic;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Information.WarningSections;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.ConnectionManager;

    /// <summary>
    /// The warnings about a device's description, as its add-in's
    /// <see cref="IDeviceDescriptionStatusExtension"/> gives them, and why an unidentified device has none.
    /// </summary>
    public static class DescriptionInformation
    {
        public static ICollection<IWarningSection> GetDescriptionWarnings(IDevice device)
        {
            var extension = SystemManager.FunctionStrategyManager?.GetFunctionStrategy<IDeviceDescriptionStatusExtension>(device);
            return extension?.WarningSections ?? new List<IWarningSection>();
        }

        public static bool HasDescriptionWarnings(IDevice device)
        {
            return GetDescriptionWarnings(device).Count > 0;
        }

        /// <summary>
        /// Gets why a device that was found but not identified has no description, from the identification result
        /// the connection manager keeps for it (the device families' status extensions judge identified devices).
        /// </summary>
        public static ICollection<IWarningSection> GetWarnings(IUnidentifiedDevice unidentifiedDevice)
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            var section = NotIdentifiedSection.CreateWarningSection(
                connectionManager.GetIdentificationResult(unidentifiedDevice),
                connectionManager.GetDisplayAddressPath(connectionManager.GetConnection(unidentifiedDevice)));
            return section == null ? new List<IWarningSection>() : new List<IWarningSection> { section };
        }
    }
}

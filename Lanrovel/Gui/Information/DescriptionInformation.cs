namespace Lanrovel.Gui.Information
{
    using System.Collections.Generic;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;

    /// <summary>
    /// The warnings about a device's description, as its add-in's
    /// <see cref="IDeviceDescriptionStatusExtension"/> gives them.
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
        /// Gets the warnings the description-status extensions give for a device that was found but not identified.
        /// </summary>
        public static ICollection<IWarningSection> GetWarnings(IUnidentifiedDevice unidentifiedDevice)
        {
            var extension = SystemManager.FunctionStrategyManager?.GetFunctionStrategy<IDeviceDescriptionStatusExtension>(unidentifiedDevice);
            return extension?.WarningSections ?? new List<IWarningSection>();
        }
    }
}

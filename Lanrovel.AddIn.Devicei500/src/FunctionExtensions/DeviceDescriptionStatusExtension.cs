namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    using System.Collections.Generic;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Information;
    using Lanrovel.Gui.Information.WarningSections;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.ConnectionManager;

    /// <summary>
    /// Determines if the device is old (in comparison to the current description in the catalog).
    /// </summary>
    public class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
    {
        /// <summary>
        /// Gets or sets the device whose description is in question.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets the context for this strategy.
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// Gets the warning sections.
        /// </summary>
        /// <returns>Returns the list of warning sections.</returns>
        public ICollection<IWarningSection> WarningSections
        {
            // Builds a new list on each access. It is empty, never null, when the device is
            // offline or no warning applies.
            get
            {
                var warningSections = new List<IWarningSection>();

                var identificationResult =
                    SystemManager.GetService<IConnectionManager>().GetIdentificationResult(this.Device);
                // Without an identification result there is nothing to compare the catalog
                // description with.
                if (identificationResult == null) //// device is offline
                {
                    return warningSections;
                }

                var oldDeviceDescriptionSection =
                    OldDeviceDescriptionSection.CreateWarningSection(this.Device, identificationResult);
                // A null section means no warning, and it is skipped so the list holds no null
                // entries.
                if (oldDeviceDescriptionSection != null)
                {
                    warningSections.Add(oldDeviceDescriptionSection);
                }

                return warningSections;
            }
        }
    }
}

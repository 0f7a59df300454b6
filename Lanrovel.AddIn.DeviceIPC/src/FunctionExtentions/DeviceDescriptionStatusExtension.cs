/*
 * Builds the warning sections shown for a device's description status. The getter asks the
 * connection manager for the device's identification result. When there is one, it adds a section
 * for an outdated structure file and one for an outdated device module, each only if its factory
 * method returns a section.
 */
namespace Lanrovel.AddIn.DeviceIPC.FunctionExtentions
{
    #region Using Directives

    using System.Collections.Generic;

    using global::Engineering.ComponentModel.FunctionStrategies;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Information;
    using Lanrovel.Gui.Information.WarningSections;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.ConnectionManager;

    #endregion

    /// <summary>
    /// The device description status extension.
    /// </summary>
    internal class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
    {
        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        public IDevice Device { get; set; }

        #region IDeviceDescriptionStatusExtension Members

        /// <summary>
        /// Gets the extended warning sections.
        /// </summary>
        /// <returns>The warning sections.</returns>
        public ICollection<IWarningSection> WarningSections
        {
            // A new list is built on each read, so nothing is kept between reads; Device must be
            // set first, as the strategy factory creates this type with only Device assigned.
            get
            {
                List<IWarningSection> warningSections = new List<IWarningSection>();
                var identification = SystemManager.GetService<IConnectionManager>().GetIdentificationResult(this.Device);
                // Without an identification result neither check can run, so the result is an
                // empty list, never null.
                if (identification == null)
                {
                    return warningSections;
                }
                
                // check for outdated structure file
                OldDeviceDescriptionSection oldDeviceDescriptionSection = OldDeviceDescriptionSection.CreateWarningSection(
                    this.Device, 
                    identification);
                // A null return means there is nothing to show for this check, and nulls are never
                // added to the list.
                if (oldDeviceDescriptionSection != null)
                {
                    warningSections.Add(oldDeviceDescriptionSection);
                }

                // check for outdated device module
                DeviceModuleDescriptionSection warningSection = DeviceModuleDescriptionSection.CreateWarningSection(
                   this.Device,
                   identification);
                if (warningSection != null)
                {
                    warningSections.Add(warningSection);
                }

                return warningSections;
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        public object Context { get; set; }
    }
}

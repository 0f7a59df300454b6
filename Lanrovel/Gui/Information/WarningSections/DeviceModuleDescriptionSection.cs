namespace Lanrovel.Gui.Information.WarningSections
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.Device;

    /// <summary>
    /// Warns about the modules plugged into the device's slots for which no description was found.
    /// </summary>
    public class DeviceModuleDescriptionSection : IWarningSection
    {
        private DeviceModuleDescriptionSection(IList<string> slots)
        {
            Slots = slots;
        }

        /// <summary>
        /// Gets the ids of the slots whose modules have no description.
        /// </summary>
        public IList<string> Slots { get; }

        /// <returns>The section, or null where every module in use has a description.</returns>
        public static DeviceModuleDescriptionSection CreateWarningSection(IDevice device, IIdentificationResult identificationResult)
        {
            var slots = identificationResult?.IdentifiedDeviceModules?
                .Where(module => module.IsSlotInUse && module.SelectedDescription == null)
                .Select(module => module.SlotDescription.Id).ToList();
            return slots == null || slots.Count == 0 ? null : new DeviceModuleDescriptionSection(slots);
        }

        public Control CreateSectionControl()
        {
            return new Label { AutoSize = true, Text = "No description was found for the modules in the slots: " + string.Join(", ", Slots) };
        }
    }
}

/*
 * Holds the outcome of identifying a device module in one slot. Every setter is internal, so only
 * this assembly fills it in, while callers read it through the interface.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Communication
{
    public class DeviceModuleIdentificationResult : IDeviceModuleIdentificationResult
    {
        public ISlotDescription SlotDescription { get; internal set; }

        public bool IsSlotInUse { get; internal set; }

        public IDeviceModuleDescription SelectedDescription { get; internal set; }

        /// <summary>
        /// Kept apart from SelectedDescription, so every matching description stays available.
        /// </summary>
        public ReadOnlyCollection<IDeviceModuleDescription> MatchingDescriptions { get; internal set; }

        public Version OnlineModuleVersion { get; internal set; }
    }
}

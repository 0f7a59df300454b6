using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// Identification result for one slot of a device. When no module is identified in the slot,
	/// MatchingDescriptions is empty and OnlineModuleVersion is null.
	/// </summary>
	public interface IDeviceModuleIdentificationResult
	{
		/// <summary>
		/// The description of the slot on which the device module is available.
		/// </summary>
		ISlotDescription SlotDescription { get; }

		/// <summary>
		/// Indicates if the slot is currently in use, also if no device module is available on this slot.
		/// If <code>true</code> the OnlineModuleVersion is not available.
		/// </summary>
		bool IsSlotInUse { get; }

		/// <summary>
		/// Gets the description of the device module selected by the user or if he chooses to automatically identify the module the description with the highest version from the MatchingDescription list.
		/// </summary>
		IDeviceModuleDescription SelectedDescription { get; }

		/// <summary>
		/// Gets list of the device module descriptions that match info about the online module.
		/// Is empty if no device module is identified in the slot.
		/// </summary>
		ReadOnlyCollection<IDeviceModuleDescription> MatchingDescriptions { get; }

		/// <summary>
		/// Gets object containing info about the module in the slot.
		/// Is null if no device module is identified in the slot.
		/// </summary>
		System.Version OnlineModuleVersion { get; }
	}
}

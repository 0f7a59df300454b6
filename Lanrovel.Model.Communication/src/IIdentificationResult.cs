using System;

using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.Communication
{
	/// <summary>
	/// The identification result is the result of the identification process and contains the identified device description as well as the description of all identified device modules of the identified device.
	/// </summary>
	public interface IIdentificationResult
	{
		/// <summary>
		/// The corresponding connection instance.
		/// </summary>
		IConnection Connection { get; }

		/// <summary>
		/// Indicates if a valid response has been received.
		/// If <code>false</code> the OnlineSoftwareVersion and MatchingDescriptions are not available.
		/// </summary>
		bool ResponseReceived { get; }

		/// <summary>
		/// Gets the online software version.
		/// </summary>
		Version OnlineSoftwareVersion { get; }

		/// <summary>
		/// Gets the description that has been selected by the user.
		/// </summary>
		IDeviceDescription SelectedDescription { get; }

		/// <summary>
		/// Gets the full list of descriptions that match the online software version.
		/// Is empty if no valid response was received.
		/// </summary>
		ReadOnlyCollection<IDeviceDescription> MatchingDescriptions { get; }

		/// <summary>
		/// Gets the list of results of the identification process for all available slots.
		/// Can be empty!
		/// </summary>
		ReadOnlyCollection<IDeviceModuleIdentificationResult> IdentifiedDeviceModules { get; }

		/// <summary>
		/// Gets the description of the application that is running on the device.
		/// </summary>
		IApplicationDescription IdentifiedApplication { get; }

		/// <summary>
		/// Indicates if the device to be identified is a Lanrovel device.
		/// If <code>true</code> the device identification was executed.
		/// </summary>
		bool IsLanrovelDevice { get; }
	}
}

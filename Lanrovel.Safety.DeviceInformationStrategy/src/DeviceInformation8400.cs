/*
 * Supplies one MEF-exported IDeviceInformation variant, so the container builds it through the
 * importing constructor and hands the services on to DeviceInformationBase. The class only fixes
 * the parameter address pairs and the type string. Each SerialNumber or DeviceName access calls
 * the base reader again, with no caching: it reads over DeviceCommunication when connected and
 * asks the host adapter when disconnected.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Services;
using Microsoft.Practices.Prism.Events;
using System.ComponentModel.Composition;

namespace Lanrovel.Safety.DeviceInformationStrategy
{
	/// <summary>
	///     Represents the device information for a 8400 device.
	/// </summary>
	[Export(typeof(Lanrovel.Safety.Strategies.IDeviceInformation))]
	public class DeviceInformation8400 : DeviceInformationBase
	{
		/// <summary>
		/// Code and sub-code reach ReadParameter only while connected; offline, the host adapter
		/// supplies the name and this pair is ignored.
		/// </summary>
		private const int DeviceNameCode = 199;
		private const int DeviceNameSubCode = 1;
		/// <summary>
		/// If the connected read fails or returns null data, ReadSerialNumber yields the read-error
		/// resource text, not an empty string.
		/// </summary>
		private const int SerialNumber8400Code = 204;
		private const int SerialNumber8400SubCode = 7;

		/// <summary>
		///     Initializes a new instance of the <see cref="DeviceInformation8400"/> class.
		/// </summary>
		[ImportingConstructor]
		public DeviceInformation8400(IDeviceCommunication deviceCommunication, 
			IDescriptionManager descriptionManager, IAdapterController adapterController, ICommonSettings commonSettings, 
			IEventAggregator eventAggregator) : base(deviceCommunication, descriptionManager, adapterController, commonSettings, eventAggregator)
		{
		}

		/// <inheritdoc />
		public override bool HasMemoryModuleChecksum => true;

		/// <inheritdoc />
		public override string EncodedType => "E84";

		/// <inheritdoc />
		public override string SerialNumber => ReadSerialNumber(SerialNumber8400Code, SerialNumber8400SubCode);

		/// <inheritdoc />
		public override string DeviceName => ReadDeviceName(DeviceNameCode, DeviceNameSubCode);
	}
}

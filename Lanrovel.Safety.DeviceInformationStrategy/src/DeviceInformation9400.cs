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
	///     Represents the device information for a 9400 device.
	/// </summary>
	[Export(typeof(Lanrovel.Safety.Strategies.IDeviceInformation))]
	public class DeviceInformation9400 : DeviceInformationBase
	{
		/// <summary>
		/// This pair is used only for a connected ReadParameter call; when disconnected the host
		/// adapter's GetDeviceName answers instead.
		/// </summary>
		private const int DeviceNameCode = 199;
		private const int DeviceNameSubCode = 0;
		/// <summary>
		/// A failed connected read gives the read-error text; an empty offline adapter result gives
		/// the offline text.
		/// </summary>
		private const int SerialNumber9400Code = 204;
		private const int SerialNumber9400SubCode = 7;

		/// <summary>
		///     Initializes a new instance of the <see cref="DeviceInformation9400"/> class.
		/// </summary>
		[ImportingConstructor]
		public DeviceInformation9400(IDeviceCommunication deviceCommunication, 
			IDescriptionManager descriptionManager, IAdapterController adapterController, ICommonSettings commonSettings, 
			IEventAggregator eventAggregator) : base(deviceCommunication, descriptionManager, adapterController, commonSettings, eventAggregator)
		{
		}

		/// <inheritdoc />
		public override bool HasMemoryModuleChecksum => true;

		/// <inheritdoc />
		public override string EncodedType => "E94";

		/// <inheritdoc />
		public override string SerialNumber => ReadSerialNumber(SerialNumber9400Code, SerialNumber9400SubCode);

		/// <inheritdoc />
		public override string DeviceName => ReadDeviceName(DeviceNameCode, DeviceNameSubCode);
	}
}

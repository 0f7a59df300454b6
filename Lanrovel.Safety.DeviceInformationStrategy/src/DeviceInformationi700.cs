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
	///     Represents the device information for a i700 device.
	/// </summary>
	[Export(typeof(Lanrovel.Safety.Strategies.IDeviceInformation))]
	public class DeviceInformationi700 : DeviceInformationBase
	{
		/// <summary>
		/// The name pair goes to ReadParameter only while connected; offline, the host adapter
		/// supplies the name and this pair is unused.
		/// </summary>
		private const int DeviceNameCode = 8193;
		private const int DeviceNameSubCode = 0;
		/// <summary>
		/// Both values pass unchanged to ReadParameter as code and sub-code; the base does no range
		/// check on them.
		/// </summary>
		private const int SerialNumberi700Index = 0;
		private const int SerialNumberi700SubIndex = 0;

		/// <summary>
		///     Initializes a new instance of the <see cref="DeviceInformationi700"/> class.
		/// </summary>
		[ImportingConstructor]
		public DeviceInformationi700(IDeviceCommunication deviceCommunication, 
			IDescriptionManager descriptionManager, IAdapterController adapterController, ICommonSettings commonSettings, 
			IEventAggregator eventAggregator) : base(deviceCommunication, descriptionManager, adapterController, commonSettings, eventAggregator)
		{
		}

		/// <inheritdoc />
		public override bool HasMemoryModuleChecksum => false;

		/// <inheritdoc />
		public override string EncodedType => "6907000";

		/// <inheritdoc />
		public override string SerialNumber => ReadSerialNumber(SerialNumberi700Index, SerialNumberi700SubIndex);

		/// <inheritdoc />
		public override string DeviceName => ReadDeviceName(DeviceNameCode, DeviceNameSubCode);
	}
}

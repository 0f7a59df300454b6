/*
 * Help-topic strategy for encoded types that start with "6907000". It caches only the device
 * encoded type, keyed by parameter, reports no modules or offsets, and sends every error code to
 * one fixed topic.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System;

	using Lanrovel.Engineering;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;

	public class Devicei700ChmStrategy : IDeviceChmStrategy
	{
		private const int ErrorCodesTopicId = 904000;

		private string deviceEncodedType;

		/// <summary>
		/// Compared by reference; the device is not part of the key.
		/// </summary>
		private IParameter actualParameter;

		public bool IsProductLineForStrategy(string encodedType)
		{
			return encodedType.StartsWith("6907000", StringComparison.OrdinalIgnoreCase);
		}

		public bool IsModuleParameter(IDevice device, IParameter parameter)
		{
			return false;
		}

		public string GetEncodedTypeForDevice(IDevice device, IParameter parameter)
		{
			if (this.actualParameter == null || this.actualParameter != parameter)
			{
				this.FindEncodedTypes(device);
				this.actualParameter = parameter;
			}

			return this.deviceEncodedType;
		}

		public string GetEncodedTypeForDeviceModule(IDevice device, uint errorCode)
		{
			return string.Empty;
		}

		public string GetEncodedTypeForDevice(IDevice device, uint errorCode)
		{
			// Refreshes the shared field without updating actualParameter. A later parameter-based
			// call with the cached parameter therefore returns this device's type.
			this.FindEncodedTypes(device);
			return this.deviceEncodedType;
		}

		public string GetEncodedTypeForDeviceModule(IDevice device, IParameter parameter)
		{
			return string.Empty;
		}

		public int GetModuleOffset(IDevice device, IParameter parameter)
		{
			return 0;
		}

		/// <summary>
		/// The error code is ignored, and every code yields ErrorCodesTopicId.
		/// </summary>
		public int? GetTopicIdFromErrorCode(IDevice device, uint errorCode)
		{
			// i700 not using LXD 
			return ErrorCodesTopicId;
		}

		private void FindEncodedTypes(IDevice device)
		{
			var descriptionManager = SystemManager.GetService<IDescriptionManager>();
			this.deviceEncodedType = descriptionManager.GetDescription(device).Identity.EncodedType;
		}
	}
}

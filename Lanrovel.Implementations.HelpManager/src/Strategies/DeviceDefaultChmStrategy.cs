/*
 * Help-topic strategy that accepts every encoded type, including null or empty ones. It caches the
 * device and module encoded types per parameter, the same way the 8400 strategy does. Unlike that
 * strategy, it reports no module offset and turns an error code into a topic id by a plain cast.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using Lanrovel.Engineering;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;
	using Lanrovel.Services.Parameter;

	public class DeviceDefaultChmStrategy : IDeviceChmStrategy
	{
		private string deviceEncodedType;

		private string deviceModuleEncodedType;

		/// <summary>
		/// Key of the cache, compared by reference. The device argument is not checked, so a cached
		/// parameter keeps returning the values of the device first used with it.
		/// </summary>
		private IParameter actualParameter;

		private bool isModule;

		public bool IsProductLineForStrategy(string encodedType) => true;

		public bool IsModuleParameter(IDevice device, IParameter parameter)
		{
			if (this.actualParameter == null || this.actualParameter != parameter)
			{
				this.FindEncodedTypes(device, parameter);
				this.actualParameter = parameter;
			}

			return this.isModule;
		}

		public string GetEncodedTypeForDevice(IDevice device, IParameter parameter)
		{
			if (this.actualParameter == null || this.actualParameter != parameter)
			{
				this.FindEncodedTypes(device, parameter);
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
			if (device == null)
			{
				return string.Empty;
			}

			return SystemManager.GetService<IDescriptionManager>().GetDescription(device).Identity.EncodedType;
		}

		public string GetEncodedTypeForDeviceModule(IDevice device, IParameter parameter)
		{
			if (this.actualParameter == null || this.actualParameter != parameter)
			{
				this.FindEncodedTypes(device, parameter);
				this.actualParameter = parameter;
			}

			return this.deviceModuleEncodedType;
		}

		/// <summary>
		/// Returns 0 even for module parameters, unlike the slot-based offset of the 8400 strategy.
		/// </summary>
		public int GetModuleOffset(IDevice device, IParameter parameter)
		{
			return 0;
		}

		public int? GetTopicIdFromErrorCode(IDevice device, uint errorCode)
		{
			// Cast directly, so the topic id equals the error code for values up to int.MaxValue.
			return (int?)errorCode;
		}

		/// <summary>
		/// Fills all three cached fields together. The module type is empty rather than null when
		/// the parameter has no module.
		/// </summary>
		private void FindEncodedTypes(IDevice device, IParameter parameter)
		{
			var descriptionManager = SystemManager.GetService<IDescriptionManager>();
			var deviceModule = SystemManager.GetService<IParameterManager>().GetDeviceModule(parameter);
			this.deviceEncodedType = descriptionManager.GetDescription(device).Identity.EncodedType;
			if (deviceModule != null)
			{
				this.isModule = true;
				this.deviceModuleEncodedType = descriptionManager.GetDescription(deviceModule).Identity.EncodedType;
			}
			else
			{
				this.isModule = false;
				this.deviceModuleEncodedType = string.Empty;
			}
		}
	}
}

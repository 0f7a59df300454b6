/*
 * Help-topic strategy for encoded types that start with "IOFW5" or "i500", ignoring case. It never
 * reports a module parameter or an offset, yet it still caches the device and module encoded types
 * per parameter for the parameter-based lookups. Topic ids come from the device's LXD error list,
 * where each error entry carries its own topic id as text.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System;

	using Lanrovel.Engineering;
	using DorsaVo;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;
	using Lanrovel.Services.Parameter;

	public class DeviceI500ChmStrategy : IDeviceChmStrategy
	{
		private string deviceEncodedType;

		private string deviceModuleEncodedType;

		/// <summary>
		/// Parameter the cached types belong to, compared by reference; a null parameter forces a
		/// new lookup each time.
		/// </summary>
		private IParameter actualParameter;

		private const string EncodedTypePrefixFori500 = "IOFW5";

		public bool IsProductLineForStrategy(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType))
			{
				return false;
			}

			return encodedType.StartsWith(EncodedTypePrefixFori500, StringComparison.OrdinalIgnoreCase) ||
			       encodedType.StartsWith("i500", StringComparison.OrdinalIgnoreCase);
		}

		public bool IsModuleParameter(IDevice device, IParameter parameter)
		{
			return false;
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

		public int GetModuleOffset(IDevice device, IParameter parameter)
		{
			return 0;
		}

		public int? GetTopicIdFromErrorCode(IDevice device, uint errorCode)
		{
			// With no LXD or no error list there is no topic, and null is returned.
			var lxd = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
			if (lxd?.ErrorList == null)
			{
				return null;
			}

			foreach (var error in lxd.ErrorList.Errors)
			{
				if (error != null)
				{
					if (error.Number != errorCode)
					{
						continue;
					}

					// Entries with a matching number but an empty TID are skipped, so a later
					// entry with the same number may still supply the topic.
					if (string.IsNullOrEmpty(error.TID))
					{
						continue;
					}

					if (int.TryParse(error.TID, out var tid))
					{
						return tid;
					}

					// The first matching entry with a non-empty TID ends the search. A TID that is
					// not an integer yields null even if a later duplicate would parse; a TID of
					// "42" yields 42.
					return null;
				}
			}

			return null;
		}

		private void FindEncodedTypes(IDevice device, IParameter parameter)
		{
			var descriptionManager = SystemManager.GetService<IDescriptionManager>();
			var deviceModule = SystemManager.GetService<IParameterManager>().GetDeviceModule(parameter);
			this.deviceEncodedType = descriptionManager.GetDescription(device).Identity.EncodedType;
			this.deviceModuleEncodedType = deviceModule != null ?
				descriptionManager.GetDescription(deviceModule).Identity.EncodedType : string.Empty;
		}
	}
}

/*
 * Answers help-topic lookups for encoded types that start with "E84", ignoring case. The three
 * parameter-based queries share one cache. The first call for a parameter resolves the device's
 * encoded type, the encoded type of the parameter's module and whether such a module exists, and
 * later calls with the same parameter reuse those values. The error-code queries do not use that
 * cache: error codes become topic ids one to one, and module offsets come from the slot of the
 * parameter's module.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System;

	using Lanrovel.Engineering;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;
	using Lanrovel.Services.Parameter;

	public class Device8400ChmStrategy : IDeviceChmStrategy
	{
		private string deviceEncodedType;

		private string deviceModuleEncodedType;

		/// <summary>
		/// Parameter the cached fields belong to, compared by reference. The device argument is not
		/// part of the key, so a later call with the same parameter but another device returns the
		/// first device's values. A null parameter is never treated as cached and forces a new
		/// lookup each time.
		/// </summary>
		private IParameter actualParameter;

		private bool isModule;

		public bool IsProductLineForStrategy(string encodedType)
		{
			return !string.IsNullOrEmpty(encodedType) && encodedType.StartsWith("E84", StringComparison.OrdinalIgnoreCase);
		}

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
			// Module types are not resolved from error codes here, so the result is empty for
			// every input.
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
			// Offset of the slot that holds the parameter's module; 0 when the parameter has no
			// module or the module has no slot.
			var deviceModule = SystemManager.GetService<IParameterManager>().GetDeviceModule(parameter);
			if (deviceModule != null)
			{
				var slot = SystemManager.GetService<IDeviceModuleManager>().GetSlot(deviceModule);
				if (slot != null)
				{
					return slot.Offset;
				}
			}

			return 0;
		}

		/// <summary>
		/// 8400 error codes are used directly as topic numbers; values above int.MaxValue have
		/// no topic and return null.
		/// </summary>
		public int? GetTopicIdFromErrorCode(IDevice device, uint errorCode)
		{
			// 8400 not using LXD 
			if (errorCode > int.MaxValue)
			{
				return null;
			}

			// The check above keeps the conversion in range; for example, error code 123 yields
			// topic 123.
			return Convert.ToInt32(errorCode);
		}

		/// <summary>
		/// Resolves both encoded types and the module flag in one pass. The module type is an empty
		/// string, not null, when the parameter has no module.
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

/*
 * Derives help-hint information for 9400 devices from their encoded type. The product line comes
 * from the "E94" prefix and a device-type name from the sixth character. The encoded type for a
 * hint is the module's when the parameter belongs to a module, else the device's, and module
 * offsets come from the module's slot, else 0.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System;
	using System.Collections.Generic;

	using Lanrovel.Engineering;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;
	using Lanrovel.Services.Parameter;

	public class Device9400HintsStrategy : IDeviceHintsStrategy
	{
		public string GetProductLine(string encodedType)
		{
			return encodedType.StartsWith("E94", StringComparison.OrdinalIgnoreCase) ? "9400" : string.Empty;
		}

		public string GetTDInfoDeviceType(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType) || encodedType.Length < 6)
			{
				return string.Empty;
			}

			// Only the sixth character counts, upper-cased. For example, "E94AxH" and "e94axh"
			// both give HighLine, and an unlisted letter gives an empty string.
			string deviceTypeChar = encodedType.ToUpperInvariant().Substring(5, 1);
			switch (deviceTypeChar)
			{
				case "H":
					return "HighLine";
				case "P":
					return "PLC";
				case "S":
					return "StateLine";
				case "R":
					return "VRModul";
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Values match the names GetTDInfoDeviceType returns; a new instance is built on every
		/// read.
		/// </summary>
		public Dictionary<string, string> TDInfoDeviceTypeDictionary =>
			new Dictionary<string, string>
			{
				{ "stateline", "StateLine" },
				{ "highline", "HighLine" },
				{ "plc", "PLC" },
				{ "vrmodul", "VRModul" }
			};

		/// <inheritdoc/>
		public string GetEncodedTypeForHint(IDevice device, IParameter parameter)
		{
			var descriptionManager = SystemManager.GetService<IDescriptionManager>();
			var deviceModule = SystemManager.GetService<IParameterManager>().GetDeviceModule(parameter);
			if (deviceModule != null)
			{
				return descriptionManager.GetDescription(deviceModule).Identity.EncodedType;
			}

			return descriptionManager.GetDescription(device).Identity.EncodedType;
		}

		public int GetModuleOffset(IDevice device, IParameter parameter)
		{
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
	}
}

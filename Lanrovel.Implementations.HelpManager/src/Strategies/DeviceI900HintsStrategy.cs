/*
 * Derives help-hint information for i900 devices. Encoded types that start with "1900" or "i900"
 * get the product line "i950", and a device-type name is taken from the encoded type's suffix. The
 * encoded type used for hints has its third "#" part set to "Neutral" when that part is 100 or
 * more.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System;
	using System.Collections.Generic;
	using Lanrovel.Engineering;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;

	public class DeviceI900HintsStrategy : IDeviceHintsStrategy
	{
		private const string EncodedTypePrefixFori900 = "1900";

		public string GetProductLine(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType))
			{
				return string.Empty;
			}

			return encodedType.StartsWith(EncodedTypePrefixFori900, StringComparison.OrdinalIgnoreCase) ||
			       encodedType.StartsWith("i900", StringComparison.OrdinalIgnoreCase)
				? "i950"
				: string.Empty;
		}

		public string GetTDInfoDeviceType(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType))
			{
				return string.Empty;
			}

			// "#100" maps to BasicMotion and "#0" to CiA402; any other suffix, such as "#5", gives
			// "unknown i900".
			if (encodedType.EndsWith("#100"))
				return "i900 TA BasicMotion";

			if (encodedType.EndsWith("#0"))
				return "i900 TA CiA402";

			return "unknown i900";
		}

		public Dictionary<string, string> TDInfoDeviceTypeDictionary =>
			new Dictionary<string, string>
			{
				{ "i900_TA_BasicMotion", "i900 TA BasicMotion" },
				{ "i900_TA_CiA402", "i900 TA CiA402" },
				{ "unknown_i500", "unknown i500" }
			};

		/// <inheritdoc/>
		public string GetEncodedTypeForHint(Model.Device.IDevice device, Model.Parameter.IParameter parameter)
		{
			var devicePostfix = SystemManager.GetService<IDescriptionManager>().GetDescription(device).Identity.EncodedType;
			var split = devicePostfix.Split('#');
			// Only exactly three parts with an integer third part of 100 or more become "Neutral".
			// For example, "A#B#100" becomes "A#B#Neutral", while "A#B#0" stays as it is, unlike
			// in the chm strategy.
			if (split.Length == 3 && int.TryParse(split[2], out var extendedMotorFilterType) &&
			    extendedMotorFilterType >= 100)
			{
				devicePostfix = $"{split[0]}#{split[1]}#Neutral";
			}

			return devicePostfix;
		}

		public int GetModuleOffset(Model.Device.IDevice device, Model.Parameter.IParameter parameter)
		{
			return 0;
		}
	}
}

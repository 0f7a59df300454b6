/*
 * Derives help-hint information for i700 devices whose encoded type starts with "6907000". It
 * gives the product line "i700" and an axis variant found by an exact match on the whole encoded
 * type. Hints always use the device's own encoded type, with module offset 0.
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

	public class DeviceI700HintsStrategy : IDeviceHintsStrategy
	{
		public string GetProductLine(string encodedType)
		{
			return encodedType.StartsWith("6907000", StringComparison.OrdinalIgnoreCase) ? "i700" : string.Empty;
		}

		public string GetTDInfoDeviceType(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType) || encodedType.Length < 6)
			{
				return string.Empty;
			}

			// The whole string must match. For example, "69070002" gives DoubleAxis, while any
			// other string of six or more characters gives an empty string.
			switch (encodedType.ToUpperInvariant())
			{
				case "69070001":
					return "SingleAxis";
				case "69070002":
					return "DoubleAxis";

				default:
					return string.Empty;
			}
		}

		public Dictionary<string, string> TDInfoDeviceTypeDictionary =>
			new Dictionary<string, string>
			{
				{ "singleAxis", "SingleAxis" },
				{ "doubleAxis", "DoubleAxis" }
			};

		/// <inheritdoc/>
		public string GetEncodedTypeForHint(IDevice device, IParameter parameter)
		{
			return SystemManager.GetService<IDescriptionManager>().GetDescription(device).Identity.EncodedType;
		}

		public int GetModuleOffset(IDevice device, IParameter parameter)
		{
			return 0;
		}
	}
}

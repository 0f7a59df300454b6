/*
 * Derives help-hint information for i500 devices. Encoded types that start with "IOFW5" or "i500"
 * get the product line "i500", and a readable device-type name is taken from a five-character code
 * inside the encoded type. The hint always uses the device's own encoded type and the module
 * offset is always 0, so module parameters get no special treatment.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System.Collections.Generic;
	using System;

	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;

	public class DeviceI500HintsStrategy : IDeviceHintsStrategy
	{
		private const string EncodedTypePrefixFori500 = "IOFW5";
		public string GetProductLine(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType))
			{
				return string.Empty;
			}

			return encodedType.StartsWith(EncodedTypePrefixFori500, StringComparison.OrdinalIgnoreCase) ||
			       encodedType.StartsWith("i500", StringComparison.OrdinalIgnoreCase)
				? "i500"
				: string.Empty;
		}

		public string GetTDInfoDeviceType(string encodedType)
		{
			// Substring(4, 5) needs nine characters, so shorter encoded types give an empty
			// string.
			if (string.IsNullOrEmpty(encodedType) || encodedType.Length < 9)
			{
				return string.Empty;
			}

			// Characters 5 to 9, upper-cased. For example, "IOFW51AC1" gives "51AC1", which names
			// the Can standard IO variant. Any code of nine or more characters that is not listed
			// gives "unknown i500" rather than an empty string.
			string typeOrInterface = encodedType.ToUpperInvariant().Substring(4, 5);
			switch (typeOrInterface)
			{
				case "50A01":
					return "i500 compact No Bus";
				case "50AC1":
					return "i500 compact Can";
				case "50AW1":
					return "i500 compact Modbus";
				case "51AC2":
					return "i500 Can application IO";
				case "51AC1":
					return "i500 Can standard IO";
				case "51AW2":
					return "i500 Modbus application IO";
				case "51AW1":
					return "i500 Modbus standard IO";
				case "51A02":
					return "i500 No Bus application IO";
				case "51A01":
					return "i500 No Bus standard IO";
				case "51AP2":
					return "i500 Profibus application IO";
				case "51AP1":
					return "i500 Profibus standard IO";
				default:
					return "unknown i500";
			}

		}

		/// <summary>
		/// Keys are the names with spaces replaced by underscores. Each value matches a name
		/// GetTDInfoDeviceType returns, including the unknown case, and a new instance is built on
		/// every read.
		/// </summary>
		public Dictionary<string, string> TDInfoDeviceTypeDictionary =>
			new Dictionary<string, string>
			{
				{ "i500_compact_No_Bus", "i500 compact No Bus" },
				{ "i500_compact_Can", "i500 compact Can" },
				{ "i500_compact_Modbus", "i500 compact Modbus" },
				{ "i500_Can_application_IO", "i500 Can application IO" },
				{ "i500_Modbus_application_IO", "i500 Modbus application IO" },
				{ "i500_Can_standard_IO", "i500 Can standard IO" },
				{ "i500_Modbus_standard_IO", "i500 Modbus standard IO" },
				{ "i500_No_Bus_application_IO", "i500 No Bus application IO" },
				{ "i500_No_Bus_standard_IO", "i500 No Bus standard IO" },
				{ "i500_Profibus_application_IO", "i500 Profibus application IO" },
				{ "i500_Profibus_standard_IO", "i500 Profibus standard IO" },
				{ "unknown_i500", "unknown i500" }
			};

		/// <inheritdoc/>
		public string GetEncodedTypeForHint(Model.Device.IDevice device, Model.Parameter.IParameter parameter)
		{
			// The parameter is ignored, so a parameter of a module still resolves to the device's
			// encoded type.
			var descriptionManager = Engineering.SystemManager.GetService<IDescriptionManager>();
			return descriptionManager.GetDescription(device).Identity.EncodedType;
		}

		public int GetModuleOffset(Model.Device.IDevice device, Model.Parameter.IParameter parameter)
		{
			return 0;
		}
	}
}

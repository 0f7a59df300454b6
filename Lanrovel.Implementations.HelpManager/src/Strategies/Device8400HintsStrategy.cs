/*
 * Derives help-hint information for 8400 drives from their encoded type. The product line comes
 * from the "E84" prefix and a device-type name from fixed character positions. The encoded type
 * used for a parameter's hint is the module's when the parameter belongs to a module, else the
 * device's. The names that GetTDInfoDeviceType returns are the values of
 * TDInfoDeviceTypeDictionary, keyed by lower-case identifiers.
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

	public class Device8400HintsStrategy : IDeviceHintsStrategy
	{
		public string GetProductLine(string encodedType)
		{
			return encodedType.StartsWith("E84", StringComparison.OrdinalIgnoreCase) ? "8400" : string.Empty;
		}

		public string GetTDInfoDeviceType(string encodedType)
		{
			// The line checks below read up to index 7, so eight characters are needed.
			if (string.IsNullOrEmpty(encodedType) || encodedType.Length < 8)
			{
				return string.Empty;
			}


			// The fourth character picks the family: "A" goes on to the two-letter line code at
			// positions 6 and 7, and "D" to the single code at position 6. Upper-casing makes
			// every match case-insensitive.
			string deviceTypeChar = encodedType.ToUpperInvariant().Substring(3, 1);
			switch (deviceTypeChar)
			{
				case "A":
					string deviceLine = encodedType.ToUpperInvariant().Substring(6, 2);
					switch (deviceLine)
					{
						case "BC":
							return "BaseLine_C";
						case "BD":
							return "BaseLine_D";
						case "SC":
						case "SD":
							return "StateLine";
						case "TC":
						case "TA":
						case "TP":
							return "TopLine";
						// Two-letter codes not listed fall back to their first letter alone. For
						// example, "E84AxxHx" gives "HX", which has no case, and then "H" gives
						// HighLine_C.
						default:
							deviceLine = encodedType.ToUpperInvariant().Substring(6, 1);
							switch (deviceLine)
							{
								case "H":
									return "HighLine_C";
								case "T":
									return "TopLine";
								default:
									return string.Empty;
							}
					}

				case "D":
					string deviceProtec = encodedType.ToUpperInvariant().Substring(6, 1);
					switch (deviceProtec)
					{
						case "H":
							return "Protec_HL";
						case "S":
							return "Protec_SL";
						case "E":
							return "Protec_EMS";
						case "V":
							return "Motec";
						default:
							return string.Empty;
					}

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Built anew on each read, so changes a caller makes do not persist; note that "highline"
		/// maps to HighLine_C.
		/// </summary>
		public Dictionary<string, string> TDInfoDeviceTypeDictionary =>
			new Dictionary<string, string>
			{
				{ "baseline_d", "BaseLine_D" },
				{ "baseline_c", "BaseLine_C" },
				{ "motec", "Motec" },
				{ "stateline", "StateLine" },
				{ "protec_sl", "Protec_SL" },
				{ "protec_hl", "Protec_HL" },
				{ "highline", "HighLine_C" },
				{ "topline", "TopLine" }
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

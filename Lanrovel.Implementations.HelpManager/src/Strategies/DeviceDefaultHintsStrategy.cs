/*
 * Hint strategy for any encoded type. It reports the product line "unknown" and uses the encoded
 * type itself as the device-type name. GetProductLine and GetTDInfoDeviceType store a string that
 * TDInfoDeviceTypeDictionary then returns as a one-entry map, so that property reflects whichever
 * of those calls last stored a value.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System.Collections.Generic;

	using Lanrovel.Engineering;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;
	using Lanrovel.Services.Parameter;

	public class DeviceDefaultHintsStrategy : IDeviceHintsStrategy
	{
		/// <summary>
		/// Set by GetProductLine for a non-empty input, and by GetTDInfoDeviceType only for an
		/// input shorter than three characters.
		/// </summary>
		private string _dictionaryCodeHelper;
		public string GetProductLine(string encodedType)
		{
			if (!string.IsNullOrEmpty(encodedType))
			{
				_dictionaryCodeHelper = encodedType;
				return "unknown";
			}

			return string.Empty;
		}

		public string GetTDInfoDeviceType(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType) || encodedType.Length < 3)
			{
				_dictionaryCodeHelper = encodedType;
				return string.Empty;
			}

			return encodedType;

		}

		public Dictionary<string, string> TDInfoDeviceTypeDictionary =>
			new Dictionary<string, string>
			{
				{ _dictionaryCodeHelper, _dictionaryCodeHelper }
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
			return 0;
		}
	}
}

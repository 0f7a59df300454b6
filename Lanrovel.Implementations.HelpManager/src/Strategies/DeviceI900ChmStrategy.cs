/*
 * Help-topic strategy for encoded types that start with "1900". Encoded types are read as
 * "#"-separated parts, and the third part is replaced with "Neutral" unless it already is
 * "Neutral" or a number from 1 to 99. It has no module handling and keeps no cache, and it looks
 * up topic ids in the device's LXD error list the same way the i500 strategy does.
 */
namespace Lanrovel.Implementations.HelpManager.Utilities.Strategies
{
	using System;
	using System.Globalization;
	using Lanrovel.Engineering;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Device;
	using Lanrovel.Services.HelpManager.Utilities.Strategies;

	public class DeviceI900ChmStrategy : IDeviceChmStrategy
	{
		private const string EncodedTypePrefixFori900 = "1900";

		public bool IsProductLineForStrategy(string encodedType)
		{
			if (string.IsNullOrEmpty(encodedType))
			{
				return false;
			}

			return encodedType.StartsWith(EncodedTypePrefixFori900, StringComparison.OrdinalIgnoreCase);
		}

		public bool IsModuleParameter(IDevice device, IParameter parameter)
		{
			return false;
		}

		public string GetEncodedTypeForDevice(IDevice device, IParameter parameter)
		{
			return this.FindEncodedTypes(device);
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
			return string.Empty;
		}

		public int GetModuleOffset(IDevice device, IParameter parameter)
		{
			return 0;
		}

		public int? GetTopicIdFromErrorCode(IDevice device, uint errorCode)
		{
			var lxd = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
			if (lxd?.ErrorList == null)
			{
				return null;
			}

			// Same first-match rule as for i500: entries with an empty TID are skipped, and the
			// first entry with a TID decides the result.
			foreach (var error in lxd.ErrorList.Errors)
			{
				if (error != null)
				{
					if (error.Number != errorCode)
					{
						continue;
					}

					if (string.IsNullOrEmpty(error.TID))
					{
						continue;
					}

					if (int.TryParse(error.TID, out var tid))
					{
						return tid;
					}

					return null;
				}
			}

			return null;
		}

		/// <summary>
		/// "A#B#Neutral" and "A#B#5" come back unchanged, while "A#B#0" and "A#B#100" both become
		/// "A#B#Neutral". "A#B#250#C" also becomes "A#B#Neutral", which drops the fourth part.
		/// </summary>
		private string FindEncodedTypes(IDevice device)
		{
			var devicePostfix = SystemManager.GetService<IDescriptionManager>().GetDescription(device).Identity.EncodedType;
			try
			{
				var split = devicePostfix.Split('#');
				if (split[2].Equals("Neutral"))
					return devicePostfix;

				int extendedMotorFilterType = int.Parse(split[2], CultureInfo.InvariantCulture);
				if (extendedMotorFilterType > 0 && extendedMotorFilterType < 100)
					return devicePostfix;

				return $"{split[0]}#{split[1]}#Neutral";
			}
			catch (Exception)
			{
				// Fewer than three parts or a non-numeric third part throws inside the try and
				// ends here, returning the encoded type unchanged.
				return devicePostfix;
			}
		}
	}
}

using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.Strategies;
using Microsoft.Practices.Prism.Events;

namespace Lanrovel.Safety.DeviceInformationStrategy
{
	/// <summary>
	///     Represents the device information base class.
	/// </summary>
	public abstract class DeviceInformationBase : IDeviceInformation
	{
		/// <summary>
		/// Set once in the constructor; every connected read and every connection state check goes
		/// through this field, and a null value makes each read fall through to the error text.
		/// </summary>
		private readonly IDeviceCommunication _deviceCommunication;
		private readonly IDescriptionManager _descriptionManager;

		/// <summary>
		///	   Adapter controller needed from derived classe(s).
		/// </summary>
		internal IAdapterController _adapterController;

		/// <summary>
		/// Both checksum fields stay null until the first checksum getter runs, then are filled
		/// together by ReadChecksumParameterDescriptions.
		/// </summary>
		private ChecksumParameter safetyModuleChecksumParameter;

		private ChecksumParameter memoryModuleChecksumParameter;

		/// <summary>
		///		Name of safety option strategy which containts checksum parameters.
		/// </summary>
		private const string ChecksumStrategy = "ChecksumReader";

		/// <summary>
		///		Name of property which containst the parameter for memory module checksum
		/// </summary>
		private const string ChecksumMemoryModuleProperty = "MemoryModuleCRC";

		/// <summary>
		///		Name of property which containts the parameter for safety module checksum
		/// </summary>
		private const string ChecksumSafetyModuleProperty = "SafetyModuleCRC";

		/// <summary>
		///     Gets the serial number of the device.
		/// </summary>
		public abstract string SerialNumber { get; }

		/// <summary>
		///     Gets the device name.
		/// </summary>
		public abstract string DeviceName { get; }

		/// <summary>
		///     Gets a value indicating whether the device has a memory module and a memory module checksum.
		/// </summary>
		public abstract bool HasMemoryModuleChecksum { get; }
		
		/// <summary>
		///     Gets the encoded type of the device.
		/// </summary>
		public abstract string EncodedType { get; }

		/// <summary>
		///     Initializes a new instance of the <see cref="DeviceInformationBase"/> class with provided arguments.
		/// </summary>
		/// <param name="deviceCommunication">The communication device.</param>
		/// <param name="descriptionManager">The description manager.</param>
		/// <param name="adapterController">The adapter controller.</param>
		/// <param name="commonSettings">The common setting</param>
		/// <param name="eventAggregator">The event aggregator.</param>
		protected DeviceInformationBase(IDeviceCommunication deviceCommunication, IDescriptionManager descriptionManager,
			IAdapterController adapterController, ICommonSettings commonSettings, IEventAggregator eventAggregator)
		{
			// Null arguments are accepted here; each getter checks its dependencies for null and
			// falls back to placeholder text.
			CommonSettings = commonSettings;
			_deviceCommunication = deviceCommunication;
			_descriptionManager = descriptionManager;
			_adapterController = adapterController;
			_deviceCommunication = deviceCommunication;
			// With no event aggregator, DeviceConnectionStateChanged never fires, but the getters
			// still work because they query ConnectionState on every call.
			if (eventAggregator != null)
			{
				var sessionChangedEvent = eventAggregator.GetEvent<ConnectionStateChangedEvent>();
				sessionChangedEvent?.Subscribe(ConnectionStateChanged);
			}
		}

		/// <summary>
		///     Gets the common settings.
		/// </summary>
		protected ICommonSettings CommonSettings { get; private set; }

		/// <summary>
		///     Gets the EngineeringDevice from DeviceInformation.
		/// </summary>
		protected object EngineeringDevice
		{
			// Dereferences CommonSettings and its DeviceInformation without null checks, so both
			// must be set before any offline read.
			get
			{
				return CommonSettings.DeviceInformation.EngineeringDevice;
			}
		}

		/// <summary>
		///     Gets the safety module Checksum.
		/// </summary>
		public string SafetyModuleChecksum
		{
			get
			{
				string checksum = string.Empty;
				// The descriptions are read again on every call while either field is null, so an
				// unavailable description manager is retried each time rather than cached as a
				// failure.
				if (safetyModuleChecksumParameter == null || memoryModuleChecksumParameter == null)
				{
					ReadChecksumParameterDescriptions();
				}
				
				// An undefined or malformed parameter skips both the connected and the offline
				// paths, so the result is always the read error text.
				if (safetyModuleChecksumParameter != null && safetyModuleChecksumParameter.IsDefined)
				{
					if (_deviceCommunication != null && _deviceCommunication.ConnectionState == ConnectionState.Connected)
					{
						var result = _deviceCommunication.ReadParameter(safetyModuleChecksumParameter.Address, safetyModuleChecksumParameter.Subaddress);
						if (result != null && result.Success && result.Data != null)
						{
							// The device value is converted with the invariant culture so that a
							// numeric string parses the same under any UI language; a value
							// outside the uint range throws here.
							uint srsChecksum = Convert.ToUInt32(result.Data, CultureInfo.InvariantCulture);
							checksum = new Checksum(srsChecksum).ToString();
						}
					}
					else if (DeviceCommunication != null && DeviceCommunication.ConnectionState == ConnectionState.Disconnected)
					{
						if (AdapterController != null)
						{
							IHostAdapter adapter = AdapterController.GetAdapter<IHostAdapter>();
							if (adapter != null)
							{
								checksum = adapter.GetChecksum(EngineeringDevice);
							}
						}
				
						// Offline with no adapter or an empty adapter result shows the offline
						// text, not the error text.
						if (string.IsNullOrEmpty(checksum))
						{
							checksum = Properties.Resource.OfflineText;
						}
					}
				}

				// Covers a failed connected read, an undefined parameter and any other connection
				// state.
				if (string.IsNullOrEmpty(checksum))
				{
					checksum = Properties.Resource.ReadErrorText;
				}

				return checksum;
			}
		}

		/// <summary>
		///     Gets the memory module Checksum.
		/// </summary>
		public string MemoryModuleChecksum
		{
			get
			{
				string checksum = string.Empty;
				if (safetyModuleChecksumParameter == null || memoryModuleChecksumParameter == null)
				{
					ReadChecksumParameterDescriptions();
				}

				// Same flow as SafetyModuleChecksum, but reads the memory module parameter and
				// uses GetChecksum2 offline.
				if (memoryModuleChecksumParameter != null && memoryModuleChecksumParameter.IsDefined)
				{
					if (_deviceCommunication != null && _deviceCommunication.ConnectionState == ConnectionState.Connected)
					{
						var result = _deviceCommunication.ReadParameter(memoryModuleChecksumParameter.Address, memoryModuleChecksumParameter.Subaddress);
						if (result != null && result.Success && result.Data != null)
						{
							uint srsSMChecksum = Convert.ToUInt32(result.Data, CultureInfo.InvariantCulture);
							checksum = new Checksum(srsSMChecksum).ToString();
						}
					}
					else if (DeviceCommunication != null && DeviceCommunication.ConnectionState ==  ConnectionState.Disconnected)
					{
						if (AdapterController != null)
						{
							IHostAdapter adapter = AdapterController.GetAdapter<IHostAdapter>();
							if (adapter != null)
							{
								checksum = adapter.GetChecksum2(EngineeringDevice);
							}
						}
						if (string.IsNullOrEmpty(checksum))
						{
							checksum = Properties.Resource.OfflineText;
						}
					}
				}
				if (string.IsNullOrEmpty(checksum))
				{
					checksum = Properties.Resource.ReadErrorText;
				}
				return checksum;
			}
		}

		/// <summary>
		///     Reads the serial number.
		/// </summary>
		/// <param name="code">The device information code.</param>
		/// <param name="subCode">The device information sub-code.</param>
		/// <returns>The serial number</returns>
		protected string ReadSerialNumber(int code, int subCode)
		{
			string returnValue = string.Empty;
			// A failed connected read gives the error text; offline with no adapter value gives
			// the offline text; any other state gives the error text.
			if (DeviceCommunication != null && DeviceCommunication.ConnectionState == ConnectionState.Connected)
			{
				var result = DeviceCommunication.ReadParameter(code, subCode);
				if (result != null && result.Success && result.Data != null)
				{
					returnValue = result.Data.ToString();
				}
				else if (string.IsNullOrEmpty(returnValue))
				{
					returnValue = Properties.Resource.ReadErrorText;
				}
			}
			else if (DeviceCommunication != null && DeviceCommunication.ConnectionState == ConnectionState.Disconnected)
			{
				if (AdapterController != null)
				{
					IHostAdapter adapter = AdapterController.GetAdapter<IHostAdapter>();
					if (adapter != null)
					{
						returnValue = adapter.GetSerialNumber(EngineeringDevice);
					}
				}
				if (string.IsNullOrEmpty(returnValue))
				{
					returnValue = Properties.Resource.OfflineText;
				}
			}
			else
			{
				returnValue = Properties.Resource.ReadErrorText;
			}
			return returnValue;
		}

		/// <summary>
		///     Reads the device name.
		/// </summary>
		/// <param name="code">The device information code.</param>
		/// <param name="subCode">The device information sub-code.</param>
		/// <returns>The device name</returns>
		protected string ReadDeviceName(int code, int subCode)
		{
			string returnValue = string.Empty;
			// Unlike ReadSerialNumber, a failed connected read is caught by the final empty check,
			// which gives the same error text.
			if (DeviceCommunication != null && DeviceCommunication.ConnectionState == ConnectionState.Connected)
			{
				var result = DeviceCommunication.ReadParameter(code, subCode);
				if (result != null && result.Success && result.Data != null)
				{
					returnValue = result.Data.ToString();
				}
			}
			else if (DeviceCommunication != null && DeviceCommunication.ConnectionState == ConnectionState.Disconnected)
			{
				if (AdapterController != null)
				{
					IHostAdapter adapter = AdapterController.GetAdapter<IHostAdapter>();
					if (adapter != null)
					{
						returnValue = adapter.GetDeviceName(EngineeringDevice);
					}
				}
				if (string.IsNullOrEmpty(returnValue))
				{
					returnValue = Properties.Resource.OfflineText;
				}
			}
			if (string.IsNullOrEmpty(returnValue))
			{
				returnValue = Properties.Resource.ReadErrorText;
			}
			return returnValue;
		}

		/// <summary>
		///     Reads the Parameter Defintions of the Checksums that shall be read on Sessions
		/// </summary>
		private void ReadChecksumParameterDescriptions()
		{
			// If the description manager or the ChecksumReader strategy is missing, both fields
			// stay null and the checksum getters return the error text.
			if (_descriptionManager != null && _descriptionManager.SafetyOptionDescription != null)
			{
				ISafetyOptionDescription safetyOptionDescription = _descriptionManager.SafetyOptionDescription;
				if (safetyOptionDescription != null)
				{
					ISafetyOptionStrategy checksumReaderStrategy = safetyOptionDescription.GetStrategy(ChecksumStrategy);
					if (checksumReaderStrategy != null)
					{
						memoryModuleChecksumParameter = ReadProperty(checksumReaderStrategy, ChecksumMemoryModuleProperty);
						safetyModuleChecksumParameter = ReadProperty(checksumReaderStrategy, ChecksumSafetyModuleProperty);
					}
				}
			}
		}
		
		/// <summary>
		///     Reads a Property of the SafetyOption Description
		/// </summary>
		/// <param name="safetyOptionStrategy">The safety option strategy</param>
		/// <param name="property">The name of the property within the safetystrategy</param>
		/// <returns>A ChecksumParameter</returns>
		private static ChecksumParameter ReadProperty(ISafetyOptionStrategy safetyOptionStrategy, string property)
		{
			// Every rejected format returns an undefined parameter instead of throwing, so a bad
			// description only hides the checksum.
			string paramStr = safetyOptionStrategy.GetProperty(property);
			if (string.IsNullOrEmpty(paramStr))
			{
				// Parameter is NOT defined
				return new ChecksumParameter(false, 0, 0);
			}

			// Decimal form, for example "C228:8" gives address 228 and sub-address 8.
			if (paramStr.StartsWith("C", StringComparison.Ordinal))
			{
				// Pattern: 'C' Address ':' Subaddress
				// Example: 'C228:8'
				string cRegexMatch = @"C\d+:\d+";
				// IsMatch is not anchored, so text after the digits is allowed by the pattern and
				// then rejected by TryParse.
				if (!Regex.IsMatch(paramStr, cRegexMatch))
				{
					return new ChecksumParameter(false, 0, 0);
				}

				// Parse 'paramStr':
				//  separate the 'Address' and the 'Subaddress' from the full string
				string addressText = paramStr.Substring(1, paramStr.IndexOf(":", StringComparison.Ordinal) - 1);
				string subaddressText = paramStr.Substring(paramStr.IndexOf(":", StringComparison.Ordinal) + 1, paramStr.Length - paramStr.IndexOf(":", StringComparison.Ordinal) - 1);

				int address;
				int subaddress;
				if (!int.TryParse(addressText, out address) || !int.TryParse(subaddressText, out subaddress))
				{
					return new ChecksumParameter(false, 0, 0);
				}

				return new ChecksumParameter(true, address, subaddress);
			}

			// Hex form: "I0x1A:3" gives address 26 and sub-address 3; the "I0x" prefix is skipped
			// before hex parsing because AllowHexSpecifier does not accept a "0x" prefix.
			if (paramStr.StartsWith("I0x", StringComparison.Ordinal))
			{
				// Pattern: 'I0x' HexAddress ':' Subaddress
				const string iRegexMatch = @"I0x[0-9a-fA-F]+:\d+";
				if (!Regex.IsMatch(paramStr, iRegexMatch))
				{
					return new ChecksumParameter(false, 0, 0);
				}

				// Parse 'paramStr':
				//  separate the 'Address' and the 'Subaddress' from the full string
				string addressText = paramStr.Substring(3, paramStr.IndexOf(":", StringComparison.Ordinal) - 3);
				string subaddressText = paramStr.Substring(paramStr.IndexOf(":", StringComparison.Ordinal) + 1, paramStr.Length - paramStr.IndexOf(":", StringComparison.Ordinal) - 1);

				int address;
				int subaddress;
				// A hex value above 7FFFFFFF parses as a negative int rather than failing.
				if (!int.TryParse(addressText, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out address) || !int.TryParse(subaddressText, out subaddress))
				{
					return new ChecksumParameter(false, 0, 0);
				}
				return new ChecksumParameter(true, address, subaddress);
			}

			// Any other prefix, including an "I" without "0x", is treated as undefined.
			return new ChecksumParameter(false, 0, 0);
		}

		#region Implementation

		/// <summary>
		///     Gets the device communication in read only mode.
		/// </summary>
		protected IDeviceCommunication DeviceCommunication
		{
			get { return _deviceCommunication; }
		}

		/// <summary>
		///     Gets the adapter controller.
		/// </summary>
		protected IAdapterController AdapterController
		{
			get { return _adapterController; }
		}

		/// <summary>
		///     Connection state has been changed event handler.
		/// </summary>
		/// <param name="connectionState">Connection state.</param>
		private void ConnectionStateChanged(ConnectionState connectionState)
		{
			// Forwards every aggregator notification without filtering by the new state; the state
			// argument is ignored.
			DeviceConnectionStateChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		///     Device connection state changed event.
		/// </summary>
		public event EventHandler DeviceConnectionStateChanged;

		#endregion

		/// <summary>
		/// Immutable; IsDefined false always comes with address and sub-address 0.
		/// </summary>
		private class ChecksumParameter
		{
			/// <summary>
			/// Initiializes a new instance with the given parameters.
			/// </summary>
			public ChecksumParameter(bool isDefined, int address, int subaddress)
			{
				Address = address;
				Subaddress = subaddress;
				IsDefined = isDefined;
			}

			/// <summary>
			/// Specifies the paramerter Address
			/// </summary>
			public int Address { get; }

			/// <summary>
			/// Specifies the paramerter Subaddress
			/// </summary>
			public int Subaddress { get; }

			/// <summary>
			/// Specifies whether the parameter is defined
			/// </summary>
			public bool IsDefined { get; }
		}
	}
}

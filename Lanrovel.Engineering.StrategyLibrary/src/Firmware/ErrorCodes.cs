namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using Lanrovel.Model.Firmware;

  /// <summary>
  /// The 9400 download's names of the firmware model's errors (<see cref="FirmwareDownloadError"/>).
  /// </summary>
  internal enum ErrorCodes
  {
    /// <summary>The SLL library or one of its functions is not there.</summary>
    FileNF = FirmwareDownloadError.EDdcmpSllDllNotLoaded,

    /// <summary>An exception was caught in a call of the SLL library.</summary>
    ErrorDisconnect = FirmwareDownloadError.Exception,

    /// <summary>The offset that an SLL function's result is added to.</summary>
    ErrorConnectToDevice = FirmwareDownloadError.EDdcmpSllDllErrorOffset,

    /// <summary>No device with the serial number was found.</summary>
    NoDeviceFound = FirmwareDownloadError.ENoDiagnosisAdaptorConnected,

    /// <summary>The firmware does not fit the device's revision.</summary>
    SuitableFirmware = FirmwareDownloadError.EFirmwareDeviceMismatch,

    /// <summary>The firmware's application variant does not match the device's ID tag.</summary>
    NoMatch = FirmwareDownloadError.EFirmwareDeviceMismatch,

    /// <summary>The firmware file could not be opened.</summary>
    FileError = FirmwareDownloadError.EFirmwareOpen,
  }
}

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  using Lanrovel.Model.Firmware;

  /// <summary>
  /// The error numbers of the boot protocol (ER_BOOT_*) and of its link layer (ER_LMOD_*). Where
  /// the firmware model's <see cref="FirmwareDownloadError"/> has the error, the number is its.
  /// </summary>
  internal static class Messages
  {
    /// <summary>No data was read from the device: its info block address is not known.</summary>
    public const int ER_BOOT_Noinit = (int)FirmwareDownloadError.EGetDeviceData;

    /// <summary>Erasing the internal flash failed.</summary>
    public const int ER_BOOT_DeleteIntFlash = (int)FirmwareDownloadError.EEraseIntFlash;

    /// <summary>Erasing the external flash failed.</summary>
    public const int ER_BOOT_DeleteExternFlash = (int)FirmwareDownloadError.EEraseExtFlash;

    /// <summary>Starting or ending the programming of the flash failed.</summary>
    public const int ER_BOOT_BlockWriteFlash = (int)FirmwareDownloadError.EDownloadWriteData;

    /// <summary>The device did not accept a data block for the flash.</summary>
    public const int ER_BOOT_BlockWriteFlashData = -120;

    /// <summary>The device did not answer a data block for the flash.</summary>
    public const int ER_BOOT_TransFlashData = (int)FirmwareDownloadError.EDownloadFlashResult;

    /// <summary>The download failed: the unit (an MCI index other than 1) is not known.</summary>
    public const int ER_BOOT_DownloadFailed = (int)FirmwareDownloadError.EWrongMciIndex;

    /// <summary>The device answered with NACK instead of a confirmation, also after the retries.</summary>
    public const int ER_BOOT_NConfirmResponse = -121;

    /// <summary>The device's reply had not the expected number of bytes.</summary>
    public const int ER_BOOT_RxCheckQuantity = -122;

    /// <summary>The device's reply had an unknown tag (neither an acknowledge nor a NACK) or was short.</summary>
    public const int ER_LMOD_RxCheckTagError = (int)FirmwareDownloadError.EReceivingNotAcknowledged;

    /// <summary>Sending the request to the device failed.</summary>
    public const int ER_LMOD_TxErrorChksum = (int)FirmwareDownloadError.ErrorSendingData;
  }
}

namespace Lanrovel.Safety.DeviceFunctions
{
    /// <summary>
    /// <para>Defines Exception types</para>
    /// <para>Note: values used here shouldn't collide to well known firmware error code</para>
    /// </summary>
    public enum OnlineExceptionType
    {
        /// <summary>
        /// Unspecified
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// Host throws exception when user cancels the completion
        /// </summary>
        CanceledByUser = 1,

        /// <summary>
        /// Waiting for user acknowledge position change
        /// </summary>
        Timeout = 2,

        /// <summary>
        /// Read fail
        /// </summary>
        ReadFailed = 3,

        /// <summary>
        /// Write fail
        /// </summary>
        WriteFailed = 4,

        /// <summary>
        /// If server is not in STO state
        /// </summary>
        DeviceStateNotSTO = 5, // NOTSTO

        /// <summary>
        /// upload password fails
        /// </summary>
        PasswordUploadFailed = 6, // RESETPASS

        /// <summary>
        /// download password fails
        /// </summary>
        PasswordDownloadFailed = 7, // RESETPASS

        /// <summary>
        /// Invalid password
        /// </summary>
        PasswordInvalid = 8, // HASH

        /// <summary>
        /// If download parameterset is fail
        /// </summary>
        ParameterFileDownloadFailed = 9, // SETPARAF

        /// <summary>
        /// If upload parameterset is fail
        /// </summary>
        ParameterFileUploadFailed = 10, // No command status change

        /// <summary>
        /// If file length is Zero
        /// </summary>
        ParameterFileLengthNull = 11, // FILE

        /// <summary>
        /// Command execution fails
        /// </summary>
        CommandFailed = 12, // CMD

        /// <summary>
        /// Parameterset error
        /// </summary>
        ParametersetError = 13,

        /// <summary>
        /// CRC error
        /// </summary>
        CrcError = 14,

        // The remaining items do not have to be checked with STO safety firmware,
        // they are used for our own checks (see above)

        /// <summary>
        /// Delete file fails
        /// </summary>
        DeleteFileFailed = 15,

        /// <summary>
        /// Write empty file fails
        /// </summary>
        WriteEmptyFileFailed = 16,

        /// <summary>
        /// Plausibility check failure.> Module not present
        /// </summary>
        PlausibilityCheckFailed = 17,    // SMTYPE

        /// <summary>
        /// Bootstrap failed
        /// </summary>
        BootstrapFailed = 18,
    }
}

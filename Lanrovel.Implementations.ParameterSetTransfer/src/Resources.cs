namespace Lanrovel.Implementations.ParameterSetTransfer
{
    /// <summary>
    /// The messages the parameter-set transfers report.
    /// </summary>
    internal static class Resources
    {
        internal static string ErrorReadingParameter => "Error reading parameter {0}.";

        internal static string ErrorWritingParameter => "Error writing parameter {0}.";

        internal static string LoadLanrovelDefaultSetting => "Loading the default settings.";

        internal static string NoDownloadStrategy => "The device has no parameter set download.";

        internal static string NoParameterValues => "There are no parameter values to download.";

        // The upload and the save in the device both report a missing strategy with this text.
        internal static string NoUploadStrategy => "The device has no strategy for this parameter set transfer.";

        internal static string NotSupported => "The device does not support this transfer.";

        internal static string SaveUserSetting => "Saving the parameter set in the device.";
    }
}

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The texts of the data-transfer dialogs.
    /// </summary>
    internal static class Resources
    {
        internal static string AllParameters => "All parameters";

        internal static string Axis => "Axis";

        internal static string CancelButtonText => "Cancel";

        internal static string Close => "Close";

        internal static string Continue => "Continue";

        internal static string DeviceApplicationFile => "Device application file";

        internal static string DeviceApplicationFileFilter => "Device application files (*.lda)|*.lda";

        internal static string Devices => "Devices";

        internal static string Error => "Error";

        internal static string ErrorWritingFile => "The file {0} could not be written: {1}";

        internal static string FileFormat => "File format";

        internal static string Folder => "Folder";

        internal static string ModifyDeviceApplication => "Write into the device applications";

        internal static string ModifyLinkedDevice => "Write to the linked project devices";

        internal static string NonExistingPathError => "The folder does not exist.";

        internal static string ParameterList => "Parameter list";

        internal static string ParameterSelectionFormTitle => "Select parameters";

        internal static string ParameterSet => "Parameter set";

        internal static string ParameterSetFilterCsv => "CSV files|*.csv";

        internal static string ParametersetAllFiles => "All files|*.*";

        internal static string ParametersetFilterBeckhoff => "Beckhoff XML files|*.xml";

        internal static string ParametersetFilterGdc => "GDC files|*.gdc";

        internal static string ParametersetFilterLdaxml => "LDA XML files|*.ldaxml";

        internal static string ParametersetFilterTxt => "Text files|*.txt";

        internal static string Print => "Print";

        internal static string Progress => "Progress";

        internal static string SaveNew => "Save in new files";

        internal static string SaveParameterSetTitle => "Save parameter set in the device";

        internal static string SaveServiceDataFilter => "CSV files (*.csv)|*.csv";

        internal static string SaveServiceDataTitle => "Save service information";

        internal static string SelectAxis => "Select the axis whose parameters are saved.";

        internal static string SelectParametersetFolder => "Select the folder the parameter sets are saved in.";

        internal static string ServiceInformation => "Service information";

        internal static string Settings => "Settings";

        internal static string SettingsDifferentFromFactorySettings => "Settings different from the factory settings";

        internal static string State => "State";

        internal static string StateAborted => "Aborted";

        internal static string StateNotStarted => "Not started";

        internal static string StateRunning => "Running";

        internal static string StateSuccessful => "Done";

        internal static string Target => "Target";

        internal static string UploadFormTitle => "Upload";

        internal static string UserDefined => "User-defined selection";

        internal static string WarningsText => "The descriptions of these devices have warnings. Upload anyway?";
    }
}

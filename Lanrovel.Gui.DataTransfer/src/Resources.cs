/*
 * Supplies the English texts that the data-transfer dialogs show, each as a fixed literal returned
 * by an expression-bodied property, alongside a ResourceManager for lookups by key. The properties
 * do not read from that ResourceManager, so changing Resources.resx leaves them unchanged. Several
 * texts are repeated under two names, and each copy must be edited on its own. Texts that contain
 * {0} or {1} are composite format strings: each placeholder needs a matching argument, or
 * string.Format throws a FormatException.
 */
namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The texts of the data-transfer dialogs.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The titles of the application data's display lines (TextFor_DisplayData and the five-digit key), in
        /// Resources.resx beside this file.
        /// </summary>
        internal static readonly System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.DataTransfer.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Abort and AbortButtonText return the same word but are separate literals, so editing one
        /// does not change the other.
        /// </summary>
        internal static string Abort => "Abort";

        internal static string AbortButtonText => "Abort";

        internal static string Aborting => "Aborting";

        internal static string AbortTransfer => "Abort the transfer?";

        internal static string ActivePassword => "The device is protected by a password.";

        /// <summary>
        /// Two placeholders: {0} is the device's application credits and {1} is the number the
        /// application needs, so the format call needs at least two arguments.
        /// </summary>
        internal static string ApplicationCreditsNotSufficientText => "The device has {0} application credits; the application needs {1}. Continue?";

        internal static string ApplicationFileAndDeviceMismatch => "The device application does not fit the device.";

        /// <summary>
        /// The download progress form sets its close button from Close, not from this property, so
        /// editing this text does not change that button.
        /// </summary>
        internal static string CloseButtonText => "Close";

        internal static string DataContainsSafetyData => "The device application contains safety data.";

        /// <summary>
        /// {0} takes a code and {1} its text, as the wording shows, so two arguments are needed.
        /// </summary>
        internal static string DataDoesNotFitDevice => "The data does not fit the device (code {0}: {1})";

        /// <summary>
        /// DownloadSelectionForm uses this both as its window title and as the caption of its first
        /// group box, so one edit changes both.
        /// </summary>
        internal static string DownloadFormTitle => "Download";

        internal static string ErrorAnalyzingParameterSetFile => "The parameter file could not be analysed.";

        internal static string ErrorInvalidFile => "The file is no valid parameter file.";

        internal static string ExcludeCommunicationParameters => "Leave out the communication parameters";

        internal static string ExcludeMotorParameters => "Leave out the motor parameters";

        internal static string Failed => "Failed";

        internal static string Finished => "Finished";

        internal static string Information => "Information";

        internal static string InvalidFile => "The file cannot be read.";

        /// <summary>
        /// {0} takes the number of values that do not fit, so one argument is needed.
        /// </summary>
        internal static string InvalidValues => "Ready; {0} values do not fit the device";

        internal static string No => "No";

        internal static string ParameterFileAndDeviceMismatch => "The parameter file does not fit the devices.";

        internal static string ParameterFileMismatch => "The parameter file does not fit the device.";

        internal static string Ready => "Ready";

        /// <summary>
        /// This labels the check box whose state DownloadSelectionForm.Initialize presets and whose
        /// value Selection reports as IsSaveParametersInDeviceSelected.
        /// </summary>
        internal static string SaveParametersInDevice => "Save the parameters in the device";

        internal static string SelectFile => "Select file";

        internal static string SelectFileAxisText => "Select the axis whose parameters are downloaded.";

        internal static string Source => "Source";

        /// <summary>
        /// Together with the two texts below, this labels the three source radio buttons in
        /// DownloadSelectionForm.
        /// </summary>
        internal static string SourceFile => "A file";

        internal static string SourceLinkedDevice => "The linked devices of the project";

        internal static string SourceOfflineDevice => "An offline device of the project";

        internal static string Started => "Started";

        internal static string TypeDoesNotMatchTheSelectedOnlineDevice => "The type does not match the selected online device.";

        internal static string Unknown => "Unknown";

        internal static string UnknownParameterFile => "The parameter file is unknown.";

        internal static string WaitForReboot => "Waiting for the device to restart";

        internal static string WaitForRebootTimeout => "The device did not answer after its restart.";

        internal static string Warning => "Warning";

        internal static string WarningMultipleParametersets => "The file holds several parameter sets.";

        internal static string WriteDeviceApplicationToDevice => "Write the device application to the devices";

        internal static string WriteParametersetToDevice => "Write the parameter set to the devices";

        internal static string Yes => "Yes";

        internal static string AllParameters => "All parameters";

        internal static string Axis => "Axis";

        internal static string CancelButtonText => "Cancel";

        /// <summary>
        /// This is the text DownloadProgressForm.Initialize assigns to its close button.
        /// </summary>
        internal static string Close => "Close";

        internal static string Continue => "Continue";

        /// <summary>
        /// DownloadSelectionForm uses this as the label of the device application download radio
        /// button, not as a file filter.
        /// </summary>
        internal static string DeviceApplicationFile => "Device application file";

        /// <summary>
        /// FileDialog.Filter reads "description|pattern" pairs; to offer several filters in one
        /// dialog, join these strings with a further "|".
        /// </summary>
        internal static string DeviceApplicationFileFilter => "Device application files (*.lda)|*.lda";

        internal static string Devices => "Devices";

        internal static string Error => "Error";

        /// <summary>
        /// {0} takes the file and {1} the reason it could not be written, so two arguments are
        /// needed.
        /// </summary>
        internal static string ErrorWritingFile => "The file {0} could not be written: {1}";

        internal static string FileFormat => "File format";

        internal static string Folder => "Folder";

        internal static string ModifyDeviceApplication => "Write into the device applications";

        internal static string ModifyLinkedDevice => "Write to the linked project devices";

        internal static string NonExistingPathError => "The folder does not exist.";

        internal static string ParameterList => "Parameter list";

        internal static string ParameterSelectionFormTitle => "Select parameters";

        /// <summary>
        /// DownloadSelectionForm labels its default download radio button with this text.
        /// </summary>
        internal static string ParameterSet => "Parameter set";

        /// <summary>
        /// Like the other filter texts below, this holds a single description-and-pattern pair that
        /// can stand alone as a dialog filter.
        /// </summary>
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

        /// <summary>
        /// These four texts name the states of a transfer; StateSuccessful reads "Done", while
        /// Finished below is a separate text.
        /// </summary>
        internal static string StateAborted => "Aborted";

        internal static string StateNotStarted => "Not started";

        internal static string StateRunning => "Running";

        internal static string StateSuccessful => "Done";

        internal static string Target => "Target";

        internal static string UploadFormTitle => "Upload";

        internal static string UserDefined => "User-defined selection";

        /// <summary>
        /// No placeholder is used here, so the devices with warnings must be shown elsewhere in the
        /// dialog.
        /// </summary>
        internal static string WarningsText => "The descriptions of these devices have warnings. Upload anyway?";
    }
}

namespace Lanrovel.SafetyParameterEditor.Properties {
    using System;
    
    /// <summary>
    ///   The strongly typed resources of this part (Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.SafetyParameterEditor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Active".
        /// </summary>
        internal static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Safety parameter sets (*.bin)|*.bin".
        /// </summary>
        internal static string BinaryFileFilter {
            get {
                return ResourceManager.GetString("BinaryFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Change muting password preparation success".
        /// </summary>
        internal static string ChangeMutingPasswordPreparationSuccess {
            get {
                return ResourceManager.GetString("ChangeMutingPasswordPreparationSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Change password failed".
        /// </summary>
        internal static string ChangePasswordFailed {
            get {
                return ResourceManager.GetString("ChangePasswordFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Change password success".
        /// </summary>
        internal static string ChangePasswordSuccess {
            get {
                return ResourceManager.GetString("ChangePasswordSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Module ID".
        /// </summary>
        internal static string CheckModuleIDCaption {
            get {
                return ResourceManager.GetString("CheckModuleIDCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check module id text1".
        /// </summary>
        internal static string CheckModuleIdText1 {
            get {
                return ResourceManager.GetString("CheckModuleIdText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check module id text2".
        /// </summary>
        internal static string CheckModuleIdText2 {
            get {
                return ResourceManager.GetString("CheckModuleIdText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check module id text3".
        /// </summary>
        internal static string CheckModuleIdText3 {
            get {
                return ResourceManager.GetString("CheckModuleIdText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check module id text4".
        /// </summary>
        internal static string CheckModuleIdText4 {
            get {
                return ResourceManager.GetString("CheckModuleIdText4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check module id text5".
        /// </summary>
        internal static string CheckModuleIdText5 {
            get {
                return ResourceManager.GetString("CheckModuleIdText5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check verify address 1".
        /// </summary>
        internal static string CheckVerifyAddrText1 {
            get {
                return ResourceManager.GetString("CheckVerifyAddrText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check verify addr text2".
        /// </summary>
        internal static string CheckVerifyAddrText2 {
            get {
                return ResourceManager.GetString("CheckVerifyAddrText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Check verify addr text3".
        /// </summary>
        internal static string CheckVerifyAddrText3 {
            get {
                return ResourceManager.GetString("CheckVerifyAddrText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Confirm password empty".
        /// </summary>
        internal static string ConfirmPasswordEmpty {
            get {
                return ResourceManager.GetString("ConfirmPasswordEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Confirm safety address tooltip".
        /// </summary>
        internal static string ConfirmSafetyAddressTooltip {
            get {
                return ResourceManager.GetString("ConfirmSafetyAddressTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Current parameter set".
        /// </summary>
        internal static string CurrentParameterSet {
            get {
                return ResourceManager.GetString("CurrentParameterSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Default password".
        /// </summary>
        internal static string DefaultPassword {
            get {
                return ResourceManager.GetString("DefaultPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Description file not found".
        /// </summary>
        internal static string DescriptionFileNotFound {
            get {
                return ResourceManager.GetString("DescriptionFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Device offline".
        /// </summary>
        internal static string DeviceOffline {
            get {
                return ResourceManager.GetString("DeviceOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Device offline download fails".
        /// </summary>
        internal static string DeviceOfflineDownloadFails {
            get {
                return ResourceManager.GetString("DeviceOfflineDownloadFails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Device offline reset fails".
        /// </summary>
        internal static string DeviceOfflineResetFails {
            get {
                return ResourceManager.GetString("DeviceOfflineResetFails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Device offline upload fails".
        /// </summary>
        internal static string DeviceOfflineUploadFails {
            get {
                return ResourceManager.GetString("DeviceOfflineUploadFails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Download".
        /// </summary>
        internal static string DonwloadQuestionCaption {
            get {
                return ResourceManager.GetString("DonwloadQuestionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Download failed".
        /// </summary>
        internal static string DownloadFailed {
            get {
                return ResourceManager.GetString("DownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Download finished".
        /// </summary>
        internal static string DownloadFinished {
            get {
                return ResourceManager.GetString("DownloadFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Download password length".
        /// </summary>
        internal static string DownloadPasswordLength {
            get {
                return ResourceManager.GetString("DownloadPasswordLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Download question".
        /// </summary>
        internal static string DownloadQuestion {
            get {
                return ResourceManager.GetString("DownloadQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Editor closed".
        /// </summary>
        internal static string EditorClosed {
            get {
                return ResourceManager.GetString("EditorClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Error".
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Error create safety editor muting".
        /// </summary>
        internal static string ErrorCreateSafetyEditorMuting {
            get {
                return ResourceManager.GetString("ErrorCreateSafetyEditorMuting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Error encrypting failed".
        /// </summary>
        internal static string ErrorEncryptingFailed {
            get {
                return ResourceManager.GetString("ErrorEncryptingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "The value {0} of {1} is not valid.".
        /// </summary>
        internal static string ErrorImportVerificationFailed {
            get {
                return ResourceManager.GetString("ErrorImportVerificationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Error muting is active".
        /// </summary>
        internal static string ErrorMutingIsActive {
            get {
                return ResourceManager.GetString("ErrorMutingIsActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Error reading identification parameters".
        /// </summary>
        internal static string ErrorReadingIdentificationParameters {
            get {
                return ResourceManager.GetString("ErrorReadingIdentificationParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Error reading muting state".
        /// </summary>
        internal static string ErrorReadingMutingState {
            get {
                return ResourceManager.GetString("ErrorReadingMutingState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Error reading remaining time".
        /// </summary>
        internal static string ErrorReadingRemainingTime {
            get {
                return ResourceManager.GetString("ErrorReadingRemainingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "File open failed".
        /// </summary>
        internal static string FileOpenFailed {
            get {
                return ResourceManager.GetString("FileOpenFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Import window device type title".
        /// </summary>
        internal static string ImportWindowDeviceTypeTitle {
            get {
                return ResourceManager.GetString("ImportWindowDeviceTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Import window file type title".
        /// </summary>
        internal static string ImportWindowFileTypeTitle {
            get {
                return ResourceManager.GetString("ImportWindowFileTypeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Loaded parameter set".
        /// </summary>
        internal static string LoadedParameterSet {
            get {
                return ResourceManager.GetString("LoadedParameterSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Missed parameters from device".
        /// </summary>
        internal static string MissedParametersFromDevice {
            get {
                return ResourceManager.GetString("MissedParametersFromDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Missed parameters from file".
        /// </summary>
        internal static string MissedParametersFromFile {
            get {
                return ResourceManager.GetString("MissedParametersFromFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Muting cant be started".
        /// </summary>
        internal static string MutingCantBeStarted {
            get {
                return ResourceManager.GetString("MutingCantBeStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Muting is already active".
        /// </summary>
        internal static string MutingIsAlreadyActive {
            get {
                return ResourceManager.GetString("MutingIsAlreadyActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Muting password verification error".
        /// </summary>
        internal static string MutingPasswordVerificationError {
            get {
                return ResourceManager.GetString("MutingPasswordVerificationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Muting password verification failed".
        /// </summary>
        internal static string MutingPasswordVerificationFailed {
            get {
                return ResourceManager.GetString("MutingPasswordVerificationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Muting password verification title".
        /// </summary>
        internal static string MutingPasswordVerificationTitle {
            get {
                return ResourceManager.GetString("MutingPasswordVerificationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Muting was aborted".
        /// </summary>
        internal static string MutingWasAborted {
            get {
                return ResourceManager.GetString("MutingWasAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "New confirm equal".
        /// </summary>
        internal static string NewConfirmEqual {
            get {
                return ResourceManager.GetString("NewConfirmEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "New password empty".
        /// </summary>
        internal static string NewPasswordEmpty {
            get {
                return ResourceManager.GetString("NewPasswordEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Not active".
        /// </summary>
        internal static string NotActive {
            get {
                return ResourceManager.GetString("NotActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "(not named)".
        /// </summary>
        internal static string NotNamed {
            get {
                return ResourceManager.GetString("NotNamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Old new unequal".
        /// </summary>
        internal static string OldNewUnequal {
            get {
                return ResourceManager.GetString("OldNewUnequal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Old password empty".
        /// </summary>
        internal static string OldPasswordEmpty {
            get {
                return ResourceManager.GetString("OldPasswordEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Old password verification failed".
        /// </summary>
        internal static string OldPasswordVerificationFailed {
            get {
                return ResourceManager.GetString("OldPasswordVerificationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Parameter set data falsified".
        /// </summary>
        internal static string ParameterSetDataFalsified {
            get {
                return ResourceManager.GetString("ParameterSetDataFalsified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Parameter set falsified".
        /// </summary>
        internal static string ParameterSetFalsified {
            get {
                return ResourceManager.GetString("ParameterSetFalsified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Parameter set save failed".
        /// </summary>
        internal static string ParameterSetSaveFailed {
            get {
                return ResourceManager.GetString("ParameterSetSaveFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Beckhoff (*.xml)|*.xml|CSV (*.csv)|*.csv".
        /// </summary>
        internal static string ParametersetFilterBeckhoffAndCSV {
            get {
                return ResourceManager.GetString("ParametersetFilterBeckhoffAndCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Parameterset load confirm message".
        /// </summary>
        internal static string ParametersetLoadConfirmMessage {
            get {
                return ResourceManager.GetString("ParametersetLoadConfirmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Parameterset not available".
        /// </summary>
        internal static string ParametersetNotAvailable {
            get {
                return ResourceManager.GetString("ParametersetNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Password not empty".
        /// </summary>
        internal static string PasswordNotEmpty {
            get {
                return ResourceManager.GetString("PasswordNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Read error file failed".
        /// </summary>
        internal static string ReadErrorFileFailed {
            get {
                return ResourceManager.GetString("ReadErrorFileFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Readback successful caption".
        /// </summary>
        internal static string ReadbackSuccessfulCaption {
            get {
                return ResourceManager.GetString("ReadbackSuccessfulCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Reopen muting dialog".
        /// </summary>
        internal static string ReopenMutingDialog {
            get {
                return ResourceManager.GetString("ReopenMutingDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Reset caption".
        /// </summary>
        internal static string ResetCaption {
            get {
                return ResourceManager.GetString("ResetCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Reset confirmation".
        /// </summary>
        internal static string ResetConfirmation {
            get {
                return ResourceManager.GetString("ResetConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Reset failed".
        /// </summary>
        internal static string ResetFailed {
            get {
                return ResourceManager.GetString("ResetFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Reset successful".
        /// </summary>
        internal static string ResetSuccessful {
            get {
                return ResourceManager.GetString("ResetSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Retry download".
        /// </summary>
        internal static string RetryDownload {
            get {
                return ResourceManager.GetString("RetryDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Retry download caption".
        /// </summary>
        internal static string RetryDownloadCaption {
            get {
                return ResourceManager.GetString("RetryDownloadCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Set device state failure".
        /// </summary>
        internal static string SetDeviceStateFailure {
            get {
                return ResourceManager.GetString("SetDeviceStateFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Set download failed".
        /// </summary>
        internal static string SetDownloadFailed {
            get {
                return ResourceManager.GetString("SetDownloadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Safety Parameter Editor".
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Title default password".
        /// </summary>
        internal static string TitleDefaultPassword {
            get {
                return ResourceManager.GetString("TitleDefaultPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Unable to perform operation".
        /// </summary>
        internal static string UnableToPerformOperation {
            get {
                return ResourceManager.GetString("UnableToPerformOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Unsafe import message".
        /// </summary>
        internal static string UnsafeImportMessage {
            get {
                return ResourceManager.GetString("UnsafeImportMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Upload data overwrite".
        /// </summary>
        internal static string UploadDataOverwrite {
            get {
                return ResourceManager.GetString("UploadDataOverwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Upload data overwrite title".
        /// </summary>
        internal static string UploadDataOverwriteTitle {
            get {
                return ResourceManager.GetString("UploadDataOverwriteTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Upload failed".
        /// </summary>
        internal static string UploadFailed {
            get {
                return ResourceManager.GetString("UploadFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Verification failed".
        /// </summary>
        internal static string VerificationFailed {
            get {
                return ResourceManager.GetString("VerificationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Verify password failed".
        /// </summary>
        internal static string VerifyPasswordFailed {
            get {
                return ResourceManager.GetString("VerifyPasswordFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Version mismatch".
        /// </summary>
        internal static string VersionMismatch {
            get {
                return ResourceManager.GetString("VersionMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Warning".
        /// </summary>
        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}

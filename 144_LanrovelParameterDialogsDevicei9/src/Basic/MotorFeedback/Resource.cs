namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resource.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource", typeof(Resource).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string BrakeDetectionWasAlreadyExecutedByInverter => ResourceManager.GetString("BrakeDetectionWasAlreadyExecutedByInverter", Culture);
        internal static string BrakeWasDetected => ResourceManager.GetString("BrakeWasDetected", Culture);
        internal static string CableCheckAborted => ResourceManager.GetString("CableCheckAborted", Culture);
        internal static string CableCheckCompletedSuccessfully => ResourceManager.GetString("CableCheckCompletedSuccessfully", Culture);
        internal static string CableCheckFailed => ResourceManager.GetString("CableCheckFailed", Culture);
        internal static string CableCheckFinishedSuccessfully => ResourceManager.GetString("CableCheckFinishedSuccessfully", Culture);
        internal static string CableCheckIsRunningPleaseWait => ResourceManager.GetString("CableCheckIsRunningPleaseWait", Culture);
        internal static string CableCheckWasAbortedByUser => ResourceManager.GetString("CableCheckWasAbortedByUser", Culture);
        internal static string CableCheckWasNotCompletedSuccessfully => ResourceManager.GetString("CableCheckWasNotCompletedSuccessfully", Culture);
        internal static string CableCheckWasNotCompletedSuccessfully2 => ResourceManager.GetString("CableCheckWasNotCompletedSuccessfully2", Culture);
        internal static string CheckLogbookForFurtherDetails => ResourceManager.GetString("CheckLogbookForFurtherDetails", Culture);
        internal static string CurrentlyItIsUnknownIfABrakeExists => ResourceManager.GetString("CurrentlyItIsUnknownIfABrakeExists", Culture);
        internal static string DcBusVoltageError => ResourceManager.GetString("DcBusVoltageError", Culture);
        internal static string DisablingTheDriveControllerFailed => ResourceManager.GetString("DisablingTheDriveControllerFailed", Culture);
        internal static string DriveCouldNotBeSetToStatusOperationEnabled => ResourceManager.GetString("DriveCouldNotBeSetToStatusOperationEnabled", Culture);
        internal static string DriveCouldNotBeSetToStatusReadyToSwitchOn => ResourceManager.GetString("DriveCouldNotBeSetToStatusReadyToSwitchOn", Culture);
        internal static string DriveCouldNotBeSetToStatusSwitchedOn => ResourceManager.GetString("DriveCouldNotBeSetToStatusSwitchedOn", Culture);
        internal static string DriveIsNotInStatusSwitchOnDisabled => ResourceManager.GetString("DriveIsNotInStatusSwitchOnDisabled", Culture);
        internal static string EnablingTheController => ResourceManager.GetString("EnablingTheController", Culture);
        internal static string Error => ResourceManager.GetString("Error", Culture);
        internal static string ErrorWhileReadingParameter => ResourceManager.GetString("ErrorWhileReadingParameter", Culture);
        internal static string ErrorWhileWritingParameter => ResourceManager.GetString("ErrorWhileWritingParameter", Culture);
        internal static string ExecutingPolePositionIdentificationRequiresReleasingTheBrake => ResourceManager.GetString("ExecutingPolePositionIdentificationRequiresReleasingTheBrake", Culture);
        internal static string IdentificationAborted => ResourceManager.GetString("IdentificationAborted", Culture);
        internal static string IdentificationAlreadyRunning => ResourceManager.GetString("IdentificationAlreadyRunning", Culture);
        internal static string IdentificationCompletedSuccessfully => ResourceManager.GetString("IdentificationCompletedSuccessfully", Culture);
        internal static string IdentificationWasNotCompletedSuccessfully => ResourceManager.GetString("IdentificationWasNotCompletedSuccessfully", Culture);
        internal static string IsThereABrake => ResourceManager.GetString("IsThereABrake", Culture);
        internal static string MotorControlModeMustBeSetToServoControlMode => ResourceManager.GetString("MotorControlModeMustBeSetToServoControlMode", Culture);
        internal static string NoBrakeWasDetected => ResourceManager.GetString("NoBrakeWasDetected", Culture);
        internal static string PolePositionIdentificationFailedBecauseOfDeviceInternalErrors => ResourceManager.GetString("PolePositionIdentificationFailedBecauseOfDeviceInternalErrors", Culture);
        internal static string PolePositionIdentificationFinishedWithUndefinedResult => ResourceManager.GetString("PolePositionIdentificationFinishedWithUndefinedResult", Culture);
        internal static string PolePositionIdentificationIsRunningPleaseWait => ResourceManager.GetString("PolePositionIdentificationIsRunningPleaseWait", Culture);
        internal static string PolePositionIdentificationWasAbortedByUser => ResourceManager.GetString("PolePositionIdentificationWasAbortedByUser", Culture);
        internal static string PolePositionIdentifiedSuccessfully => ResourceManager.GetString("PolePositionIdentifiedSuccessfully", Culture);
        internal static string Read => ResourceManager.GetString("Read", Culture);
        internal static string ReleasingTheBrakeDuringIdentificationWillBeSkipped => ResourceManager.GetString("ReleasingTheBrakeDuringIdentificationWillBeSkipped", Culture);
        internal static string RichTextBoxContentErrorsDuringPostprocessing => ResourceManager.GetString("RichTextBoxContentErrorsDuringPostprocessing", Culture);
        internal static string RichTextBoxContentReactivateDeviceControlViaPDO => ResourceManager.GetString("RichTextBoxContentReactivateDeviceControlViaPDO", Culture);
        internal static string RichTextBoxContentReleaseBrake => ResourceManager.GetString("RichTextBoxContentReleaseBrake", Culture);
        internal static string RichTextBoxContentStartCableCheck => ResourceManager.GetString("RichTextBoxContentStartCableCheck", Culture);
        internal static string RichTextBoxContentStartIdentification => ResourceManager.GetString("RichTextBoxContentStartIdentification", Culture);
        internal static string Save => ResourceManager.GetString("Save", Culture);
        internal static string SeeMessagesListedAbove => ResourceManager.GetString("SeeMessagesListedAbove", Culture);
        internal static string StepTextCableCheckRunning => ResourceManager.GetString("StepTextCableCheckRunning", Culture);
        internal static string StepTextFinish => ResourceManager.GetString("StepTextFinish", Culture);
        internal static string StepTextIdentificationRunning => ResourceManager.GetString("StepTextIdentificationRunning", Culture);
        internal static string StepTextPostProcessing => ResourceManager.GetString("StepTextPostProcessing", Culture);
        internal static string StepTextPreparation => ResourceManager.GetString("StepTextPreparation", Culture);
        internal static string StepTextReleaseBrake => ResourceManager.GetString("StepTextReleaseBrake", Culture);
        internal static string StepTextStartCableCheck => ResourceManager.GetString("StepTextStartCableCheck", Culture);
        internal static string StepTextStartIdentification => ResourceManager.GetString("StepTextStartIdentification", Culture);
        internal static string StoActive => ResourceManager.GetString("StoActive", Culture);
        internal static string TroubleActive => ResourceManager.GetString("TroubleActive", Culture);
        internal static string UserConfirmedReleasingTheBrakeAutomatically => ResourceManager.GetString("UserConfirmedReleasingTheBrakeAutomatically", Culture);
        internal static string UserRefusedReactivatingDeviceControlViaPDO => ResourceManager.GetString("UserRefusedReactivatingDeviceControlViaPDO", Culture);
        internal static string UserRefusedStartingTheCableCheck => ResourceManager.GetString("UserRefusedStartingTheCableCheck", Culture);
        internal static string UserRefusedStartingThePolePositionIdentification => ResourceManager.GetString("UserRefusedStartingThePolePositionIdentification", Culture);
        internal static string UserStatedThatThereIsABrake => ResourceManager.GetString("UserStatedThatThereIsABrake", Culture);
        internal static string UserStatedThatThereIsNoBrake => ResourceManager.GetString("UserStatedThatThereIsNoBrake", Culture);
        internal static string ValueConversionFailed => ResourceManager.GetString("ValueConversionFailed", Culture);
        internal static string Write => ResourceManager.GetString("Write", Culture);
    }
}

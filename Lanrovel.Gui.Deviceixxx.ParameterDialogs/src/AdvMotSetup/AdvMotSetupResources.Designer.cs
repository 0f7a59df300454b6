namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    /// <summary>
    /// The dialogs' texts and pictures (written for the build: the part's resources are missing; the pictures are blank placeholders).
    /// </summary>
    internal class AdvMotSetupResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup.AdvMotSetupResources", typeof(AdvMotSetupResources).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static string AbortReasonDriveStatus => ResourceManager.GetString("AbortReasonDriveStatus", resourceCulture);

        internal static string Calculating => ResourceManager.GetString("Calculating", resourceCulture);

        internal static string CalibrationAborted => ResourceManager.GetString("CalibrationAborted", resourceCulture);

        internal static string CalibrationCompletedSuccessfully => ResourceManager.GetString("CalibrationCompletedSuccessfully", resourceCulture);

        internal static string CalibrationExecutionFailed => ResourceManager.GetString("CalibrationExecutionFailed", resourceCulture);

        internal static string CalibrationExecutionSucceeded => ResourceManager.GetString("CalibrationExecutionSucceeded", resourceCulture);

        internal static string CalibrationRunningUnexpectedDriveBehavior => ResourceManager.GetString("CalibrationRunningUnexpectedDriveBehavior", resourceCulture);

        internal static string CalibrationWasNotCompletedSuccessfully => ResourceManager.GetString("CalibrationWasNotCompletedSuccessfully", resourceCulture);

        internal static string CanNotStartCheck => ResourceManager.GetString("CanNotStartCheck", resourceCulture);

        internal static string CanNotStartDCLink => ResourceManager.GetString("CanNotStartDCLink", resourceCulture);

        internal static string CanNotStartMode => ResourceManager.GetString("CanNotStartMode", resourceCulture);

        internal static string CanNotStartNoCommand => ResourceManager.GetString("CanNotStartNoCommand", resourceCulture);

        internal static string CanNotStartNoError => ResourceManager.GetString("CanNotStartNoError", resourceCulture);

        internal static string CanNotStartNoInhibit => ResourceManager.GetString("CanNotStartNoInhibit", resourceCulture);

        internal static string CanNotStartNoQuickStop => ResourceManager.GetString("CanNotStartNoQuickStop", resourceCulture);

        internal static string CanNotStartOpMode => ResourceManager.GetString("CanNotStartOpMode", resourceCulture);

        internal static string CanNotStartRunningDisabled => ResourceManager.GetString("CanNotStartRunningDisabled", resourceCulture);

        internal static string ConfirmRatedValuesLine1 => ResourceManager.GetString("ConfirmRatedValuesLine1", resourceCulture);

        internal static string ConfirmRatedValuesLine2E => ResourceManager.GetString("ConfirmRatedValuesLine2E", resourceCulture);

        internal static string ConfirmRatedValuesLine2NE => ResourceManager.GetString("ConfirmRatedValuesLine2NE", resourceCulture);

        internal static string ConfirmRatedValuesQuestion => ResourceManager.GetString("ConfirmRatedValuesQuestion", resourceCulture);

        internal static string CurrentlyParameterizationCanNotBeDone => ResourceManager.GetString("CurrentlyParameterizationCanNotBeDone", resourceCulture);

        internal static string Error => ResourceManager.GetString("Error", resourceCulture);

        internal static string ErrorMotorCalibrationCanNotBeStarted => ResourceManager.GetString("ErrorMotorCalibrationCanNotBeStarted", resourceCulture);

        internal static string ErrorWhileCalculatingParameterValues => ResourceManager.GetString("ErrorWhileCalculatingParameterValues", resourceCulture);

        internal static string ErrorWhileReadingParameter => ResourceManager.GetString("ErrorWhileReadingParameter", resourceCulture);

        internal static string ErrorWhileWritingParameter => ResourceManager.GetString("ErrorWhileWritingParameter", resourceCulture);

        internal static string EstimateAndDeriveMotorParametersHeadline => ResourceManager.GetString("EstimateAndDeriveMotorParametersHeadline", resourceCulture);

        internal static string IdentifyingInputParameters => ResourceManager.GetString("IdentifyingInputParameters", resourceCulture);

        internal static string InitializationOfControllerSettingsAborted => ResourceManager.GetString("InitializationOfControllerSettingsAborted", resourceCulture);

        internal static string InitializeControllerSettingsHeadline => ResourceManager.GetString("InitializeControllerSettingsHeadline", resourceCulture);

        internal static string InitializeMonitoringSettingsHeadline => ResourceManager.GetString("InitializeMonitoringSettingsHeadline", resourceCulture);

        internal static string InitializeSpeedControllerSettingsHeadline => ResourceManager.GetString("InitializeSpeedControllerSettingsHeadline", resourceCulture);

        internal static string InvalidParameterValue => ResourceManager.GetString("InvalidParameterValue", resourceCulture);

        internal static string MotorCalibrationEnergized => ResourceManager.GetString("MotorCalibrationEnergized", resourceCulture);

        internal static string MotorCalibrationNonEnergized => ResourceManager.GetString("MotorCalibrationNonEnergized", resourceCulture);

        internal static string MotorCalibrationWasAbortedByUser => ResourceManager.GetString("MotorCalibrationWasAbortedByUser", resourceCulture);

        internal static string ParameterCorrectionNote1 => ResourceManager.GetString("ParameterCorrectionNote1", resourceCulture);

        internal static string ParameterCorrectionNote2 => ResourceManager.GetString("ParameterCorrectionNote2", resourceCulture);

        internal static string ParameterCorrectionWithUnitNote1 => ResourceManager.GetString("ParameterCorrectionWithUnitNote1", resourceCulture);

        internal static string ParameterCorrectionWithUnitNote2 => ResourceManager.GetString("ParameterCorrectionWithUnitNote2", resourceCulture);

        internal static string ParameterizationAborted => ResourceManager.GetString("ParameterizationAborted", resourceCulture);

        internal static string ParameterizationFinished => ResourceManager.GetString("ParameterizationFinished", resourceCulture);

        internal static string ParameterizationFinishedSuccessfully => ResourceManager.GetString("ParameterizationFinishedSuccessfully", resourceCulture);

        internal static string ParametersMissingMessage => ResourceManager.GetString("ParametersMissingMessage", resourceCulture);

        internal static string ParametersMissingRequest => ResourceManager.GetString("ParametersMissingRequest", resourceCulture);

        internal static string PleaseStartMotorCalibrationViaStartButton => ResourceManager.GetString("PleaseStartMotorCalibrationViaStartButton", resourceCulture);

        internal static string PreparationDriveIsNotInRequiredState => ResourceManager.GetString("PreparationDriveIsNotInRequiredState", resourceCulture);

        internal static string PreparationThereIsAnAlreadyActiveAxisCommand => ResourceManager.GetString("PreparationThereIsAnAlreadyActiveAxisCommand", resourceCulture);

        internal static string Read => ResourceManager.GetString("Read", resourceCulture);

        internal static string ReadingParameterValues => ResourceManager.GetString("ReadingParameterValues", resourceCulture);

        internal static string RecentlyReadParameterValues => ResourceManager.GetString("RecentlyReadParameterValues", resourceCulture);

        internal static string SeeMessagesListedAbove => ResourceManager.GetString("SeeMessagesListedAbove", resourceCulture);

        internal static string SetCommonMotorParametersHeadline => ResourceManager.GetString("SetCommonMotorParametersHeadline", resourceCulture);

        internal static string StartCalibrationFlexible => ResourceManager.GetString("StartCalibrationFlexible", resourceCulture);

        internal static string StartCalibrationKeypad => ResourceManager.GetString("StartCalibrationKeypad", resourceCulture);

        internal static string StartCalibrationNetwork => ResourceManager.GetString("StartCalibrationNetwork", resourceCulture);

        internal static string StartCalibrationNote => ResourceManager.GetString("StartCalibrationNote", resourceCulture);

        internal static string StartCalibrationPleaseEnableNow => ResourceManager.GetString("StartCalibrationPleaseEnableNow", resourceCulture);

        internal static string StartCalibrationUnexpectedResponseToMotorCalibration => ResourceManager.GetString("StartCalibrationUnexpectedResponseToMotorCalibration", resourceCulture);

        internal static string StartCalibrationWaitingUnexpectedDriveBehaviour => ResourceManager.GetString("StartCalibrationWaitingUnexpectedDriveBehaviour", resourceCulture);

        internal static string StepTextCalibrationRunning => ResourceManager.GetString("StepTextCalibrationRunning", resourceCulture);

        internal static string StepTextFinish => ResourceManager.GetString("StepTextFinish", resourceCulture);

        internal static string StepTextPreparation => ResourceManager.GetString("StepTextPreparation", resourceCulture);

        internal static string StepTextStartCalibration => ResourceManager.GetString("StepTextStartCalibration", resourceCulture);

        internal static string SynchronServoMotorHint => ResourceManager.GetString("SynchronServoMotorHint", resourceCulture);

        internal static string TheFollowingParametersAreNotAvailable => ResourceManager.GetString("TheFollowingParametersAreNotAvailable", resourceCulture);

        internal static string ToolTipBtnSelectMotor => ResourceManager.GetString("ToolTipBtnSelectMotor", resourceCulture);

        internal static string UserConfirmedRatedValues => ResourceManager.GetString("UserConfirmedRatedValues", resourceCulture);

        internal static string Using => ResourceManager.GetString("Using", resourceCulture);

        internal static string ValueConversionFailed => ResourceManager.GetString("ValueConversionFailed", resourceCulture);

        internal static string ValueIsNotInitialized => ResourceManager.GetString("ValueIsNotInitialized", resourceCulture);

        internal static string WaitingForCompletionOfCommandExecution => ResourceManager.GetString("WaitingForCompletionOfCommandExecution", resourceCulture);

        internal static string Write => ResourceManager.GetString("Write", resourceCulture);

        internal static string WritingParameterValues => ResourceManager.GetString("WritingParameterValues", resourceCulture);
    }
}

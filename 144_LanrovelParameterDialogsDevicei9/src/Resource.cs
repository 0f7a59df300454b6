namespace Lanrovel.ParameterDialogs.Devicei900
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resource.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.Resource", typeof(Resource).Assembly));

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string AIx => ResourceManager.GetString("AIx", Culture);
        internal static string ActualStatus => ResourceManager.GetString("ActualStatus", Culture);
        internal static string BrakeDetectionWasAlreadyExecutedByInverter => ResourceManager.GetString("BrakeDetectionWasAlreadyExecutedByInverter", Culture);
        internal static string BrakeWasDetected => ResourceManager.GetString("BrakeWasDetected", Culture);
        internal static string CheckLogbookForFurtherDetails => ResourceManager.GetString("CheckLogbookForFurtherDetails", Culture);
        internal static string Comment => ResourceManager.GetString("Comment", Culture);
        internal static string CurrentlyItIsUnknownIfABrakeExists => ResourceManager.GetString("CurrentlyItIsUnknownIfABrakeExists", Culture);
        internal static string DeviceName => ResourceManager.GetString("DeviceName", Culture);
        internal static string DeviceType => ResourceManager.GetString("DeviceType", Culture);
        internal static string DisablingTheDriveControllerFailed => ResourceManager.GetString("DisablingTheDriveControllerFailed", Culture);
        internal static string DriveCouldNotBeSetToStatusOperationEnabled => ResourceManager.GetString("DriveCouldNotBeSetToStatusOperationEnabled", Culture);
        internal static string DriveCouldNotBeSetToStatusReadyToSwitchOn => ResourceManager.GetString("DriveCouldNotBeSetToStatusReadyToSwitchOn", Culture);
        internal static string DriveCouldNotBeSetToStatusSwitchedOn => ResourceManager.GetString("DriveCouldNotBeSetToStatusSwitchedOn", Culture);
        internal static string DriveIsNotInStatusSwitchOnDisabled => ResourceManager.GetString("DriveIsNotInStatusSwitchOnDisabled", Culture);
        internal static string EnablingTheController => ResourceManager.GetString("EnablingTheController", Culture);
        internal static string Error => ResourceManager.GetString("Error", Culture);
        internal static string ErrorWhileReadingParameter => ResourceManager.GetString("ErrorWhileReadingParameter", Culture);
        internal static string ErrorWhileWritingParameter => ResourceManager.GetString("ErrorWhileWritingParameter", Culture);
        internal static string ExecutingMotorParameterIdentificationRequiresReleasingTheBrake => ResourceManager.GetString("ExecutingMotorParameterIdentificationRequiresReleasingTheBrake", Culture);
        internal static System.Drawing.Bitmap FB_manual_jog_70x401 => (System.Drawing.Bitmap)ResourceManager.GetObject("FB_manual_jog_70x401", Culture);
        internal static string IdentificationAborted => ResourceManager.GetString("IdentificationAborted", Culture);
        internal static string IdentificationAlreadyRunning => ResourceManager.GetString("IdentificationAlreadyRunning", Culture);
        internal static string IdentificationCompletedSuccessfully => ResourceManager.GetString("IdentificationCompletedSuccessfully", Culture);
        internal static string IdentificationWasNotCompletedSuccessfully => ResourceManager.GetString("IdentificationWasNotCompletedSuccessfully", Culture);
        internal static string Initialization => ResourceManager.GetString("Initialization", Culture);
        internal static System.Drawing.Bitmap InteractionPanelBackground => (System.Drawing.Bitmap)ResourceManager.GetObject("InteractionPanelBackground", Culture);
        internal static System.Drawing.Bitmap InteractionPanelBackground_697x131 => (System.Drawing.Bitmap)ResourceManager.GetObject("InteractionPanelBackground_697x131", Culture);
        internal static string InvalidParameterValue => ResourceManager.GetString("InvalidParameterValue", Culture);
        internal static string IsMandatory => ResourceManager.GetString("IsMandatory", Culture);
        internal static string IsThereABrake => ResourceManager.GetString("IsThereABrake", Culture);
        internal static string MotorParameterIdentificationFailedBecauseOfDeviceInternalErrors => ResourceManager.GetString("MotorParameterIdentificationFailedBecauseOfDeviceInternalErrors", Culture);
        internal static string MotorParameterIdentificationFinishedWithUndefinedResult => ResourceManager.GetString("MotorParameterIdentificationFinishedWithUndefinedResult", Culture);
        internal static string MotorParameterIdentificationIsRunningPleaseWait => ResourceManager.GetString("MotorParameterIdentificationIsRunningPleaseWait", Culture);
        internal static string MotorParameterIdentificationWasAbortedByUser => ResourceManager.GetString("MotorParameterIdentificationWasAbortedByUser", Culture);
        internal static string MotorParametersIdentifiedSuccessfully => ResourceManager.GetString("MotorParametersIdentifiedSuccessfully", Culture);
        internal static string NoBrakeWasDetected => ResourceManager.GetString("NoBrakeWasDetected", Culture);
        internal static string ParameterCorrectionNote1 => ResourceManager.GetString("ParameterCorrectionNote1", Culture);
        internal static string ParameterCorrectionNote2 => ResourceManager.GetString("ParameterCorrectionNote2", Culture);
        internal static string ParameterCorrectionWithUnitNote1 => ResourceManager.GetString("ParameterCorrectionWithUnitNote1", Culture);
        internal static string ParameterCorrectionWithUnitNote2 => ResourceManager.GetString("ParameterCorrectionWithUnitNote2", Culture);
        internal static string Read => ResourceManager.GetString("Read", Culture);
        internal static string ReadRow => ResourceManager.GetString("ReadRow", Culture);
        internal static string ReadingParameterValues => ResourceManager.GetString("ReadingParameterValues", Culture);
        internal static string ReleasingTheBrakeDuringIdentificationWillBeSkipped => ResourceManager.GetString("ReleasingTheBrakeDuringIdentificationWillBeSkipped", Culture);
        internal static string RichTextBoxContentErrorsDuringPostprocessing => ResourceManager.GetString("RichTextBoxContentErrorsDuringPostprocessing", Culture);
        internal static string RichTextBoxContentReactivateDeviceControlViaPDO => ResourceManager.GetString("RichTextBoxContentReactivateDeviceControlViaPDO", Culture);
        internal static string RichTextBoxContentReleaseBrake => ResourceManager.GetString("RichTextBoxContentReleaseBrake", Culture);
        internal static string RichTextBoxContentStartIdentification => ResourceManager.GetString("RichTextBoxContentStartIdentification", Culture);
        internal static string SeeMessagesListedAbove => ResourceManager.GetString("SeeMessagesListedAbove", Culture);
        internal static string StationAddress => ResourceManager.GetString("StationAddress", Culture);
        internal static string StepTextFinish => ResourceManager.GetString("StepTextFinish", Culture);
        internal static string StepTextIdentificationRunning => ResourceManager.GetString("StepTextIdentificationRunning", Culture);
        internal static string StepTextPostProcessing => ResourceManager.GetString("StepTextPostProcessing", Culture);
        internal static string StepTextPreparation => ResourceManager.GetString("StepTextPreparation", Culture);
        internal static string StepTextReleaseBrake => ResourceManager.GetString("StepTextReleaseBrake", Culture);
        internal static string StepTextStartIdentification => ResourceManager.GetString("StepTextStartIdentification", Culture);
        internal static string Summary => ResourceManager.GetString("Summary", Culture);
        internal static string TheFollowingParametersAreNotAvailable => ResourceManager.GetString("TheFollowingParametersAreNotAvailable", Culture);
        internal static string ThisDevice => ResourceManager.GetString("ThisDevice", Culture);
        internal static string TimeoutI1018S2 => ResourceManager.GetString("TimeoutI1018S2", Culture);
        internal static string UserConfirmedReleasingTheBrakeAutomatically => ResourceManager.GetString("UserConfirmedReleasingTheBrakeAutomatically", Culture);
        internal static string UserRefusedReactivatingDeviceControlViaPDO => ResourceManager.GetString("UserRefusedReactivatingDeviceControlViaPDO", Culture);
        internal static string UserRefusedStartingTheMotorParameterIdentification => ResourceManager.GetString("UserRefusedStartingTheMotorParameterIdentification", Culture);
        internal static string UserStatedThatThereIsABrake => ResourceManager.GetString("UserStatedThatThereIsABrake", Culture);
        internal static string UserStatedThatThereIsNoBrake => ResourceManager.GetString("UserStatedThatThereIsNoBrake", Culture);
        internal static string ValueConversionFailed => ResourceManager.GetString("ValueConversionFailed", Culture);
        internal static string Write => ResourceManager.GetString("Write", Culture);
        internal static string WritingParameterValues => ResourceManager.GetString("WritingParameterValues", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulBlindplate_A_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulBlindplate_A_25x85", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulBlindplate_B_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulBlindplate_B_25x85", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulSubD15_A_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulSubD15_A_25x85", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulSubD15_B_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulSubD15_B_25x85", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulSubD9_A_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulSubD9_A_25x85", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulSubD9_B_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulSubD9_B_25x85", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulUnknown_A_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulUnknown_A_25x85", Culture);
        internal static System.Drawing.Bitmap i900FeedbackModulUnknown_B_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FeedbackModulUnknown_B_25x85", Culture);
        internal static System.Drawing.Bitmap i900FieldbusModulBlindplate_70x75 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FieldbusModulBlindplate_70x75", Culture);
        internal static System.Drawing.Bitmap i900FieldbusModulEtherNet_IP_70x75 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FieldbusModulEtherNet_IP_70x75", Culture);
        internal static System.Drawing.Bitmap i900FieldbusModulProfinet_70x75 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FieldbusModulProfinet_70x75", Culture);
        internal static System.Drawing.Bitmap i900FieldbusModulUnknown_70x75 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900FieldbusModulUnknown_70x75", Culture);
        internal static System.Drawing.Bitmap i900_DL_10x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_DL_10x85", Culture);
        internal static System.Drawing.Bitmap i900_DR_10x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_DR_10x85", Culture);
        internal static System.Drawing.Bitmap i900_IO_extension_A_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_IO_extension_A_25x85", Culture);
        internal static System.Drawing.Bitmap i900_IO_extension_B_25x85 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_IO_extension_B_25x85", Culture);
        internal static System.Drawing.Bitmap i900_safety_SOC_70x140 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_safety_SOC_70x140", Culture);
        internal static System.Drawing.Bitmap i900_safety_STO_70x140 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_safety_STO_70x140", Culture);
        internal static System.Drawing.Bitmap i900_x100_x101_200x200 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_x100_x101_200x200", Culture);
        internal static System.Drawing.Bitmap i900_x105_200x200 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_x105_200x200", Culture);
        internal static System.Drawing.Bitmap i900_x5_200x200 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_x5_200x200", Culture);
        internal static string ic_cross_cutter => ResourceManager.GetString("ic_cross_cutter", Culture);
        internal static System.Drawing.Bitmap ic_cross_cutter_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_cross_cutter_100x100", Culture);
        internal static System.Drawing.Bitmap ic_refresh_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_refresh_16x16", Culture);
        internal static string ic_ta_cia402 => ResourceManager.GetString("ic_ta_cia402", Culture);
        internal static System.Drawing.Bitmap ic_ta_cia402_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_cia402_100x100", Culture);
        internal static string ic_ta_cia402_advanced => ResourceManager.GetString("ic_ta_cia402_advanced", Culture);
        internal static System.Drawing.Bitmap ic_ta_cia402_advanced_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_cia402_advanced_100x100", Culture);
        internal static string ic_ta_electronic_gear => ResourceManager.GetString("ic_ta_electronic_gear", Culture);
        internal static System.Drawing.Bitmap ic_ta_electronic_gear_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_electronic_gear_100x100", Culture);
        internal static string ic_ta_speed_control => ResourceManager.GetString("ic_ta_speed_control", Culture);
        internal static System.Drawing.Bitmap ic_ta_speed_control_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_speed_control_100x100", Culture);
        internal static string ic_ta_syncronisation => ResourceManager.GetString("ic_ta_syncronisation", Culture);
        internal static System.Drawing.Bitmap ic_ta_syncronisation_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_syncronisation_100x100", Culture);
        internal static string ic_ta_table_positioning => ResourceManager.GetString("ic_ta_table_positioning", Culture);
        internal static System.Drawing.Bitmap ic_ta_table_positioning_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_table_positioning_100x100", Culture);
        internal static string ic_ta_unknown => ResourceManager.GetString("ic_ta_unknown", Culture);
        internal static string ic_ta_user => ResourceManager.GetString("ic_ta_user", Culture);
        internal static System.Drawing.Bitmap ic_ta_user_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_user_100x100", Culture);
        internal static System.Drawing.Bitmap ic_ta_winder_100x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ic_ta_winder_100x100", Culture);
        internal static string ic_ta_winder_speed_controlled => ResourceManager.GetString("ic_ta_winder_speed_controlled", Culture);
        internal static string ic_ta_winder_torque_controlled => ResourceManager.GetString("ic_ta_winder_torque_controlled", Culture);
        internal static System.Drawing.Bitmap manual_jog_450x250 => (System.Drawing.Bitmap)ResourceManager.GetObject("manual_jog_450x250", Culture);
        internal static System.Drawing.Bitmap message_warning_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_40x40", Culture);
    }
}

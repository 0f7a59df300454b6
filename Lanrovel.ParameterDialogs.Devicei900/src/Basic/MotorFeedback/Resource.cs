/*
 * Gives typed access to this namespace's embedded strings and images through one ResourceManager
 * created on first use. Every property looks up its own key, spelled exactly as the property name,
 * on each read with the Culture set at that moment, so changing Culture or the UI culture changes
 * what the next read returns, not text already taken. Strings go through GetString and images
 * through GetObject with a cast to Bitmap; a key found in no culture gives null.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback
{
    /// <summary>
    /// The strings and images of the dialogs in this namespace, read from Resource.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// Stays null until ResourceManager is first read, after which every property shares the
        /// instance stored here.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name must equal the name of the embedded resources, built from the root
        /// namespace, folders and file name; a mismatch throws MissingManifestResourceException at
        /// the first lookup, not when the manager is created.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback.Resource", typeof(Resource).Assembly));

        /// <summary>
        /// Null by default, which makes every lookup use the current thread's CurrentUICulture;
        /// setting it fixes all lookups here to one culture, which still falls back through parent
        /// cultures to the neutral resources.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each read is a fresh lookup rather than a stored value, so a caller that needs the same
        /// text often can keep it in a local; the key string must stay identical to the entry in
        /// Resource.resx, case included, or the read gives null.
        /// </summary>
        internal static string BrakeDetectionWasAlreadyExecutedByInverter => ResourceManager.GetString("BrakeDetectionWasAlreadyExecutedByInverter", Culture);
        internal static string BrakeWasDetected => ResourceManager.GetString("BrakeWasDetected", Culture);
        internal static string CableCheckAborted => ResourceManager.GetString("CableCheckAborted", Culture);
        internal static string CableCheckCompletedSuccessfully => ResourceManager.GetString("CableCheckCompletedSuccessfully", Culture);
        internal static string CableCheckFailed => ResourceManager.GetString("CableCheckFailed", Culture);
        /// <summary>
        /// A separate key from CableCheckCompletedSuccessfully; each is read from its own entry, so
        /// the two texts can differ.
        /// </summary>
        internal static string CableCheckFinishedSuccessfully => ResourceManager.GetString("CableCheckFinishedSuccessfully", Culture);
        internal static string CableCheckIsRunningPleaseWait => ResourceManager.GetString("CableCheckIsRunningPleaseWait", Culture);
        internal static string CableCheckWasAbortedByUser => ResourceManager.GetString("CableCheckWasAbortedByUser", Culture);
        internal static string CableCheckWasNotCompletedSuccessfully => ResourceManager.GetString("CableCheckWasNotCompletedSuccessfully", Culture);
        /// <summary>
        /// The trailing 2 is part of the key, so this reads a separate entry from the one above.
        /// </summary>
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
        /// <summary>
        /// Short keys get no prefix or namespace added; the lookup is by this exact name within the
        /// resource file named in the base name.
        /// </summary>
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
        /// <summary>
        /// The RichTextBoxContent keys return plain strings like the rest; nothing here converts
        /// them, so any markup they hold reaches the caller as it stands.
        /// </summary>
        internal static string RichTextBoxContentErrorsDuringPostprocessing => ResourceManager.GetString("RichTextBoxContentErrorsDuringPostprocessing", Culture);
        internal static string RichTextBoxContentReactivateDeviceControlViaPDO => ResourceManager.GetString("RichTextBoxContentReactivateDeviceControlViaPDO", Culture);
        internal static string RichTextBoxContentReleaseBrake => ResourceManager.GetString("RichTextBoxContentReleaseBrake", Culture);
        internal static string RichTextBoxContentStartCableCheck => ResourceManager.GetString("RichTextBoxContentStartCableCheck", Culture);
        internal static string RichTextBoxContentStartIdentification => ResourceManager.GetString("RichTextBoxContentStartIdentification", Culture);
        internal static string Save => ResourceManager.GetString("Save", Culture);
        internal static string SeeMessagesListedAbove => ResourceManager.GetString("SeeMessagesListedAbove", Culture);
        /// <summary>
        /// The StepText keys, like all others, are looked up one by one; nothing groups them, so
        /// adding a step text means a new property and a new entry of the same name.
        /// </summary>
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
        /// <summary>
        /// A second alphabetical run of keys starts here; lookups go by name alone, so where a
        /// property sits in this class has no effect.
        /// </summary>
        internal static string AbortReasonDriveStatus => ResourceManager.GetString("AbortReasonDriveStatus", Culture);
        internal static string AbortReasonIdentificationRunning => ResourceManager.GetString("AbortReasonIdentificationRunning", Culture);
        internal static string Calculating => ResourceManager.GetString("Calculating", Culture);
        internal static string ControllerMustBeInhibited => ResourceManager.GetString("ControllerMustBeInhibited", Culture);
        internal static string CurrentlyParameterizationCanNotBeDone => ResourceManager.GetString("CurrentlyParameterizationCanNotBeDone", Culture);
        /// <summary>
        /// Label and Text entries sharing a stem are read independently; nothing here keeps them in
        /// step.
        /// </summary>
        internal static string EncoderDescriptionIndexIsEmptyLabel => ResourceManager.GetString("EncoderDescriptionIndexIsEmptyLabel", Culture);
        internal static string EncoderDescriptionIndexIsEmptyText => ResourceManager.GetString("EncoderDescriptionIndexIsEmptyText", Culture);
        internal static string EncoderInterfaceSelectionAny => ResourceManager.GetString("EncoderInterfaceSelectionAny", Culture);
        internal static string ErrorWhileCalculatingParameterValues => ResourceManager.GetString("ErrorWhileCalculatingParameterValues", Culture);
        /// <summary>
        /// The first image key: GetObject returns the stored object and the cast makes it a Bitmap,
        /// giving null for a missing key and throwing InvalidCastException if the entry holds
        /// another type.
        /// </summary>
        internal static System.Drawing.Bitmap Hiperface_absolute_value_EncoderSubD15_175x150 => (System.Drawing.Bitmap)ResourceManager.GetObject("Hiperface_absolute_value_EncoderSubD15_175x150", Culture);
        internal static string IdentifyingInputParameters => ResourceManager.GetString("IdentifyingInputParameters", Culture);
        internal static string InitializeSpeedControllerSettingsHeadline => ResourceManager.GetString("InitializeSpeedControllerSettingsHeadline", Culture);
        internal static string NoParametersHaveBeenChanged => ResourceManager.GetString("NoParametersHaveBeenChanged", Culture);
        internal static string NotSupportedByThisDeviceVersion => ResourceManager.GetString("NotSupportedByThisDeviceVersion", Culture);
        internal static string OperationAborted => ResourceManager.GetString("OperationAborted", Culture);
        internal static string OperationCompletedSuccessfully => ResourceManager.GetString("OperationCompletedSuccessfully", Culture);
        internal static string OperationFinishedWithErrors => ResourceManager.GetString("OperationFinishedWithErrors", Culture);
        internal static string PdIdWinderDancerInertia => ResourceManager.GetString("PdIdWinderDancerInertia", Culture);
        internal static string PleaseWaitWhileLoadingEncoderData => ResourceManager.GetString("PleaseWaitWhileLoadingEncoderData", Culture);
        /// <summary>
        /// This Resolver key is a string; the image keys further down that start with the same word
        /// are separate entries.
        /// </summary>
        internal static string Resolver => ResourceManager.GetString("Resolver", Culture);
        internal static string ResolverDetectedAndPrioritized => ResourceManager.GetString("ResolverDetectedAndPrioritized", Culture);
        internal static System.Drawing.Bitmap ResolverSubD9_175x100 => (System.Drawing.Bitmap)ResourceManager.GetObject("ResolverSubD9_175x100", Culture);
        internal static System.Drawing.Bitmap SSI_EncoderSubD15_175x150 => (System.Drawing.Bitmap)ResourceManager.GetObject("SSI_EncoderSubD15_175x150", Culture);
        internal static System.Drawing.Bitmap SSI_telegram_350x75 => (System.Drawing.Bitmap)ResourceManager.GetObject("SSI_telegram_350x75", Culture);
        internal static string SelectedMotorFeedbackSystem => ResourceManager.GetString("SelectedMotorFeedbackSystem", Culture);
        internal static System.Drawing.Bitmap SinCos_EncoderSubD15_175x150 => (System.Drawing.Bitmap)ResourceManager.GetObject("SinCos_EncoderSubD15_175x150", Culture);
        internal static string StepTextInitializeControlSettings => ResourceManager.GetString("StepTextInitializeControlSettings", Culture);
        internal static string StepTextSelectEncoder => ResourceManager.GetString("StepTextSelectEncoder", Culture);
        internal static string StepTextSelectResolver => ResourceManager.GetString("StepTextSelectResolver", Culture);
        internal static string StepTextSetEncoderParameters => ResourceManager.GetString("StepTextSetEncoderParameters", Culture);
        /// <summary>
        /// The ToolTip keys differ in prefix, Btn against Button; each name is used exactly as
        /// written, so the prefix can't be made uniform without renaming the resource entry too.
        /// </summary>
        internal static string ToolTipBtnSelectEncoder => ResourceManager.GetString("ToolTipBtnSelectEncoder", Culture);
        internal static string ToolTipBtnSelectResolver => ResourceManager.GetString("ToolTipBtnSelectResolver", Culture);
        internal static string ToolTipButtonExecuteCableCheck => ResourceManager.GetString("ToolTipButtonExecuteCableCheck", Culture);
        internal static string ToolTipButtonStartPPI => ResourceManager.GetString("ToolTipButtonStartPPI", Culture);
        internal static string UserRefusedInitializingControl => ResourceManager.GetString("UserRefusedInitializingControl", Culture);
        /// <summary>
        /// Lower-case keys work the same way: IgnoreCase is never set on this manager, so the case
        /// here must match the resource entry exactly.
        /// </summary>
        internal static System.Drawing.Bitmap i900_X109_55x50 => (System.Drawing.Bitmap)ResourceManager.GetObject("i900_X109_55x50", Culture);
        internal static System.Drawing.Bitmap i950_feedback_425x400 => (System.Drawing.Bitmap)ResourceManager.GetObject("i950_feedback_425x400", Culture);
        internal static System.Drawing.Bitmap message_warning_40x40 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_40x40", Culture);
        /// <summary>
        /// reference_A_16x16 and reference_B_16x16 are two entries; the letter is part of each key.
        /// </summary>
        internal static System.Drawing.Bitmap reference_A_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("reference_A_16x16", Culture);
        internal static System.Drawing.Bitmap reference_B_16x16 => (System.Drawing.Bitmap)ResourceManager.GetObject("reference_B_16x16", Culture);
        /// <summary>
        /// The last key breaks the alphabetical run above, which changes nothing since lookups
        /// don't depend on order; a new image needs only a property here and a matching entry in
        /// the resource file.
        /// </summary>
        internal static System.Drawing.Bitmap inverter_i900_B_125x175 => (System.Drawing.Bitmap)ResourceManager.GetObject("inverter_i900_B_125x175", Culture);
    }
}

/*
 * Gives the i700 motor commissioning code typed access to its texts and one bitmap, each read by
 * key from one shared ResourceManager. Every property looks up a key equal to its own name on each
 * read and passes the class-wide Culture. Changing Culture therefore changes the language of every
 * text read afterwards, but not of strings already fetched.
 */
namespace Lanrovel.AddIn.I700MotorCommissioning.Properties
{
    /// <summary>
    /// The strings and images of the i700 motor commissioning pieces, read from Resources.resx beside this file.
    /// The texts are plain ones after the names; the images are blank placeholders.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read; after that the same manager serves every
        /// lookup.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name must match the manifest name of the embedded resources in this assembly;
        /// if it does not, lookups throw MissingManifestResourceException instead of returning
        /// text.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.AddIn.I700MotorCommissioning.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Null by default, in which case the manager resolves each text with the thread's current
        /// UI culture; a value set here overrides that for all properties in this class.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is missing from every resource set it consults, so
        /// callers that build messages from these texts can receive null.
        /// </summary>
        internal static string AbortReasonDriveModeIdentification => ResourceManager.GetString("AbortReasonDriveModeIdentification", Culture);
        internal static string AbortReasonDriveStatus => ResourceManager.GetString("AbortReasonDriveStatus", Culture);
        internal static string AbortReasonIdentificationRunning => ResourceManager.GetString("AbortReasonIdentificationRunning", Culture);
        internal static string Calculating => ResourceManager.GetString("Calculating", Culture);
        internal static string ClickOnIdentifyEncoder => ResourceManager.GetString("ClickOnIdentifyEncoder", Culture);
        internal static string CurrentlyParameterizationCanNotBeDone => ResourceManager.GetString("CurrentlyParameterizationCanNotBeDone", Culture);
        internal static string ErrorWhileCalculatingParameterValues => ResourceManager.GetString("ErrorWhileCalculatingParameterValues", Culture);
        internal static string ErrorWhileWritingParameter => ResourceManager.GetString("ErrorWhileWritingParameter", Culture);
        internal static string IdentifyingInputParameters => ResourceManager.GetString("IdentifyingInputParameters", Culture);
        internal static string InitializeSpeedControllerSettingsHeadline => ResourceManager.GetString("InitializeSpeedControllerSettingsHeadline", Culture);
        /// <summary>
        /// GetObject returns object, so the cast throws InvalidCastException if the entry is not a
        /// Bitmap, while a missing key yields null.
        /// </summary>
        internal static System.Drawing.Bitmap InteractionPanelBackground697 => (System.Drawing.Bitmap)ResourceManager.GetObject("InteractionPanelBackground697", Culture);
        internal static string NoParametersHaveBeenChanged => ResourceManager.GetString("NoParametersHaveBeenChanged", Culture);
        internal static string OperationAborted => ResourceManager.GetString("OperationAborted", Culture);
        internal static string OperationCompletedSuccessfully => ResourceManager.GetString("OperationCompletedSuccessfully", Culture);
        internal static string OperationFinishedWithErrors => ResourceManager.GetString("OperationFinishedWithErrors", Culture);
        /// <summary>
        /// The key is the property name exactly, so renaming a property without renaming its entry
        /// makes it return null.
        /// </summary>
        internal static string Resolver => ResourceManager.GetString("Resolver", Culture);
        internal static string SeeMessagesListedAbove => ResourceManager.GetString("SeeMessagesListedAbove", Culture);
        internal static string SelectedMotorFeedbackSystem => ResourceManager.GetString("SelectedMotorFeedbackSystem", Culture);
        internal static string StepTextFinish => ResourceManager.GetString("StepTextFinish", Culture);
        internal static string StepTextInitializeControlSettings => ResourceManager.GetString("StepTextInitializeControlSettings", Culture);
        internal static string StepTextSelectResolver => ResourceManager.GetString("StepTextSelectResolver", Culture);
        internal static string ToolTipBtnIdentifyEncoder => ResourceManager.GetString("ToolTipBtnIdentifyEncoder", Culture);
        internal static string ToolTipBtnInitializeCtrlSet => ResourceManager.GetString("ToolTipBtnInitializeCtrlSet", Culture);
        internal static string ToolTipBtnInitializeSpeedControllerCtrlSet => ResourceManager.GetString("ToolTipBtnInitializeSpeedControllerCtrlSet", Culture);
        internal static string ToolTipBtnSelectEncoder => ResourceManager.GetString("ToolTipBtnSelectEncoder", Culture);
        internal static string ToolTipBtnSelectResolver => ResourceManager.GetString("ToolTipBtnSelectResolver", Culture);
        internal static string ToolTipButtonExecuteCableCheck => ResourceManager.GetString("ToolTipButtonExecuteCableCheck", Culture);
        internal static string ToolTipButtonStartPPI => ResourceManager.GetString("ToolTipButtonStartPPI", Culture);
        internal static string UserRefusedInitializingControl => ResourceManager.GetString("UserRefusedInitializingControl", Culture);
    }
}

/*
 * Serves the add-in's user-visible texts by key from an embedded resource set and looks each one
 * up again on every read. All properties share one ResourceManager and the settable Culture.
 * Setting Culture therefore changes what every later read returns, with nothing to rebuild. Each
 * getter passes a string literal equal to its own property name, so renaming a property without
 * its key, or the reverse, makes that property return null.
 */
namespace Lanrovel.AddIn.Device8400
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The add-in's texts (written for the build: the part's string resources are missing).
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The base name must match the embedded resource's namespace-qualified name in this
        /// assembly. ResourceManager loads lazily, so a wrong name does not fail here; it throws
        /// MissingManifestResourceException at the first GetString call.
        /// </summary>
        internal static readonly ResourceManager ResourceManager = new ResourceManager("Lanrovel.AddIn.Device8400.Strings", typeof(Strings).Assembly);

        /// <summary>
        /// Null by default. ResourceManager.GetString then uses the current thread's UI culture.
        /// For a culture without its own entry it falls back through parent cultures to the neutral
        /// resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property is an expression-bodied getter, not a cached field. Its value follows
        /// Culture at the moment of reading, and a key absent from the resources reads as null
        /// rather than throwing.
        /// </summary>
        internal static string Active => ResourceManager.GetString("Active", Culture);

        internal static string AnalogValue1 => ResourceManager.GetString("AnalogValue1", Culture);

        internal static string Apply => ResourceManager.GetString("Apply", Culture);

        internal static string ApplyUploadError => ResourceManager.GetString("ApplyUploadError", Culture);

        internal static string ComboEntryActive => ResourceManager.GetString("ComboEntryActive", Culture);

        internal static string ComboEntryInactive => ResourceManager.GetString("ComboEntryInactive", Culture);

        /// <summary>
        /// The ComboEntry texts are looked up separately, each at the moment it is read. List
        /// entries built from them keep the culture that was active when they were built, even if
        /// Culture changes later.
        /// </summary>
        internal static string ComboEntryMatchingAll => ResourceManager.GetString("ComboEntryMatchingAll", Culture);

        internal static string ConsNo => ResourceManager.GetString("ConsNo", Culture);

        internal static string Counter => ResourceManager.GetString("Counter", Culture);

        internal static string CurrentDeviceTime => ResourceManager.GetString("CurrentDeviceTime", Culture);

        internal static string CurrentTime => ResourceManager.GetString("CurrentTime", Culture);

        internal static string CurrentTimeZone => ResourceManager.GetString("CurrentTimeZone", Culture);

        internal static string DeleteLogbook => ResourceManager.GetString("DeleteLogbook", Culture);

        internal static string DeviceName => ResourceManager.GetString("DeviceName", Culture);

        internal static string DigitalValue1 => ResourceManager.GetString("DigitalValue1", Culture);

        internal static string DigitalValue2 => ResourceManager.GetString("DigitalValue2", Culture);

        internal static string ErrorNumber => ResourceManager.GetString("ErrorNumber", Culture);

        internal static string ErrorOccursWhenResettingFaultAtTheDevice => ResourceManager.GetString("ErrorOccursWhenResettingFaultAtTheDevice", Culture);

        internal static string ErrorText => ResourceManager.GetString("ErrorText", Culture);

        internal static string ExportLogbookFailed => ResourceManager.GetString("ExportLogbookFailed", Culture);

        internal static string LoadLanrovelDefaultSetting => ResourceManager.GetString("LoadLanrovelDefaultSetting", Culture);

        internal static string LoadUserSettings => ResourceManager.GetString("LoadUserSettings", Culture);

        /// <summary>
        /// Status texts for start, read and update come from separate keys, so each can be worded
        /// differently per culture. Nothing is formatted here, so any placeholders in them are left
        /// for the caller to fill.
        /// </summary>
        internal static string LogbookStateReadEntries => ResourceManager.GetString("LogbookStateReadEntries", Culture);

        internal static string LogbookStateReadEntriesStart => ResourceManager.GetString("LogbookStateReadEntriesStart", Culture);

        internal static string LogbookStateUpdateEntries => ResourceManager.GetString("LogbookStateUpdateEntries", Culture);

        internal static string NoSafetyDataPresent => ResourceManager.GetString("NoSafetyDataPresent", Culture);

        internal static string NoUploadStrategy => ResourceManager.GetString("NoUploadStrategy", Culture);

        internal static string NotSupported => ResourceManager.GetString("NotSupported", Culture);

        internal static string ParameterNotFoundAtTarget => ResourceManager.GetString("ParameterNotFoundAtTarget", Culture);

        internal static string ParameterSetUploadFailed => ResourceManager.GetString("ParameterSetUploadFailed", Culture);

        internal static string ParameterValueNotValidAtTarget => ResourceManager.GetString("ParameterValueNotValidAtTarget", Culture);

        /// <summary>
        /// Question and title are read independently. Reading both while Culture holds the same
        /// value keeps the dialog text in one language.
        /// </summary>
        internal static string QueryResetLogBook => ResourceManager.GetString("QueryResetLogBook", Culture);

        internal static string ReadDataFromDevice => ResourceManager.GetString("ReadDataFromDevice", Culture);

        internal static string RelativeTime => ResourceManager.GetString("RelativeTime", Culture);

        internal static string ResetCanNode => ResourceManager.GetString("ResetCanNode", Culture);

        internal static string ResetError => ResourceManager.GetString("ResetError", Culture);

        internal static string ResetPassword => ResourceManager.GetString("ResetPassword", Culture);

        internal static string SafetyDataNotPresent => ResourceManager.GetString("SafetyDataNotPresent", Culture);

        internal static string SafetyParameterMessageText => ResourceManager.GetString("SafetyParameterMessageText", Culture);

        internal static string Save => ResourceManager.GetString("Save", Culture);

        internal static string SaveUserSetting => ResourceManager.GetString("SaveUserSetting", Culture);

        internal static string SelectAnotherDevice => ResourceManager.GetString("SelectAnotherDevice", Culture);

        internal static string SetInhibit => ResourceManager.GetString("SetInhibit", Culture);

        internal static string SourceAnalogValue1 => ResourceManager.GetString("SourceAnalogValue1", Culture);

        internal static string SourceDigitalValue1 => ResourceManager.GetString("SourceDigitalValue1", Culture);

        internal static string SourceDigitalValue2 => ResourceManager.GetString("SourceDigitalValue2", Culture);

        internal static string SubjectArea => ResourceManager.GetString("SubjectArea", Culture);

        internal static string Timestamp => ResourceManager.GetString("Timestamp", Culture);

        internal static string TitleLogBook => ResourceManager.GetString("TitleLogBook", Culture);

        internal static string TitleResetLogBook => ResourceManager.GetString("TitleResetLogBook", Culture);

        internal static string TraceItemHeaderBool => ResourceManager.GetString("TraceItemHeaderBool", Culture);

        internal static string TraceItemHeaderNormed100 => ResourceManager.GetString("TraceItemHeaderNormed100", Culture);

        internal static string TraceItemHeaderSource => ResourceManager.GetString("TraceItemHeaderSource", Culture);

        internal static string TransferSafetyParameters => ResourceManager.GetString("TransferSafetyParameters", Culture);

        internal static string Type => ResourceManager.GetString("Type", Culture);

        internal static string Unknown => ResourceManager.GetString("Unknown", Culture);

        internal static string UploadErrorDeviceProtected => ResourceManager.GetString("UploadErrorDeviceProtected", Culture);

        internal static string UploadErrorNoStrategy => ResourceManager.GetString("UploadErrorNoStrategy", Culture);

        internal static string WriteParametersetToDevice => ResourceManager.GetString("WriteParametersetToDevice", Culture);

        /// <summary>
        /// These keys keep their names exactly as they are in the resources. Each getter's literal
        /// must stay identical to the resource key, whatever the property is renamed to.
        /// </summary>
        internal static string btnMoreDetails_intern_NewOutface => ResourceManager.GetString("btnMoreDetails_intern_NewOutface", Culture);

        internal static string btnMoreDetails_intern_OldOutface => ResourceManager.GetString("btnMoreDetails_intern_OldOutface", Culture);
    }
}

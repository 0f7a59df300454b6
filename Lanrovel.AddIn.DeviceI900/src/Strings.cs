/*
 * Gives the add-in's texts as static properties; each property passes its own name as the key to
 * one shared ResourceManager bound to this assembly's embedded Strings resources, so the property
 * names and the resource keys must stay identical. Lookups happen on every read and use the
 * current UI culture, so a text read after a culture change comes back in the new language, and a
 * key absent from the resources returns null.
 */
namespace Lanrovel.AddIn.DeviceI900
{
    /// <summary>
    /// The add-in's texts (written for the build: the part's string resources are missing).
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Static readonly, so it is built once when the class is first touched and is reused by
        /// all properties; the ResourceManager keeps the resource sets it loads for each culture,
        /// so repeated reads do not reload the resources.
        /// </summary>
        private static readonly System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("Lanrovel.AddIn.DeviceI900.Strings", typeof(Strings).Assembly);

        /// <summary>
        /// Keys are matched case-sensitively because the manager's IgnoreCase stays at its default
        /// of false; renaming a property without renaming its key, or the other way round, makes
        /// the property return null.
        /// </summary>
        internal static string ApplicationLoadFactorySetting => ResourceManager.GetString("ApplicationLoadFactorySetting");

        internal static string AtLast => ResourceManager.GetString("AtLast");

        internal static string Close => ResourceManager.GetString("Close");

        internal static string DeleteLogbook => ResourceManager.GetString("DeleteLogbook");

        internal static string DescriptionCheckFailed => ResourceManager.GetString("DescriptionCheckFailed");

        internal static string DescriptionUploadFailed => ResourceManager.GetString("DescriptionUploadFailed");

        internal static string Enable => ResourceManager.GetString("Enable");

        internal static string FaultActive => ResourceManager.GetString("FaultActive");

        internal static string Fieldbus => ResourceManager.GetString("Fieldbus");

        internal static string FieldbusNoText => ResourceManager.GetString("FieldbusNoText");

        internal static string FieldbusUnknown => ResourceManager.GetString("FieldbusUnknown");

        internal static string FieldbusUnknownText => ResourceManager.GetString("FieldbusUnknownText");

        internal static string LoadDefaultSettings => ResourceManager.GetString("LoadDefaultSettings");

        internal static string NoApplicationDescriptionHeader => ResourceManager.GetString("NoApplicationDescriptionHeader");

        internal static string NoApplicationTANeutralPTAActiveDetails => ResourceManager.GetString("NoApplicationTANeutralPTAActiveDetails");

        internal static string NoApplicationTANeutralTAActiveDetails => ResourceManager.GetString("NoApplicationTANeutralTAActiveDetails");

        internal static string NotReadyToSwitchOn => ResourceManager.GetString("NotReadyToSwitchOn");

        internal static string OldApplicationDescriptionVersion => ResourceManager.GetString("OldApplicationDescriptionVersion");

        /// <summary>
        /// This key and the next differ in the casing of TASpecific and TAspecific; because lookups
        /// are case-sensitive, each must keep its exact spelling to find its resource.
        /// </summary>
        internal static string OldApplicationTASpecificTAActive => ResourceManager.GetString("OldApplicationTASpecificTAActive");

        internal static string OldApplicationTAspecificPTAActive => ResourceManager.GetString("OldApplicationTAspecificPTAActive");

        internal static string OperationEnabled => ResourceManager.GetString("OperationEnabled");

        /// <summary>
        /// The six PdIdTechnologyApplication texts are each looked up on their own, like all the
        /// others; none is derived from another, so each needs its own entry in the resources.
        /// </summary>
        internal static string PdIdTechnologyApplicationElectronicGearbox => ResourceManager.GetString("PdIdTechnologyApplicationElectronicGearbox");

        internal static string PdIdTechnologyApplicationSpeedControl => ResourceManager.GetString("PdIdTechnologyApplicationSpeedControl");

        internal static string PdIdTechnologyApplicationSyncAndCorrection => ResourceManager.GetString("PdIdTechnologyApplicationSyncAndCorrection");

        internal static string PdIdTechnologyApplicationTablePositioning => ResourceManager.GetString("PdIdTechnologyApplicationTablePositioning");

        internal static string PdIdTechnologyApplicationWinderDancer => ResourceManager.GetString("PdIdTechnologyApplicationWinderDancer");

        internal static string PdIdTechnologyApplicationWinderTension => ResourceManager.GetString("PdIdTechnologyApplicationWinderTension");

        internal static string ProductCodeMismatch => ResourceManager.GetString("ProductCodeMismatch");

        internal static string QuickStopActive => ResourceManager.GetString("QuickStopActive");

        internal static string ReadyToSwitchOn => ResourceManager.GetString("ReadyToSwitchOn");

        internal static string Save => ResourceManager.GetString("Save");

        internal static string SaveParameterSet => ResourceManager.GetString("SaveParameterSet");

        internal static string SetInhibit => ResourceManager.GetString("SetInhibit");

        internal static string SwitchOnDisabled => ResourceManager.GetString("SwitchOnDisabled");

        internal static string SwitchedOn => ResourceManager.GetString("SwitchedOn");

        internal static string TAversion => ResourceManager.GetString("TAversion");

        internal static string TitleTADiagnosisForm => ResourceManager.GetString("TitleTADiagnosisForm");

        internal static string Unknown => ResourceManager.GetString("Unknown");

        internal static string UnknownEvent => ResourceManager.GetString("UnknownEvent");

        internal static string WrongDescriptionVersionDetails => ResourceManager.GetString("WrongDescriptionVersionDetails");

        internal static string WrongDescriptionVersionHeader => ResourceManager.GetString("WrongDescriptionVersionHeader");

        /// <summary>
        /// The three keys that start with a lowercase ts are looked up with that lowercase start,
        /// so a resource entry named TsCommunicationText would not be found.
        /// </summary>
        internal static string tsCommunicationText => ResourceManager.GetString("tsCommunicationText");

        internal static string tsFieldBusText => ResourceManager.GetString("tsFieldBusText");

        internal static string tsFieldBusToolTipText => ResourceManager.GetString("tsFieldBusToolTipText");

        /// <summary>
        /// These last four are fetched the same way; their position in the class has no effect on
        /// the lookups.
        /// </summary>
        internal static string DeviceApplication => ResourceManager.GetString("DeviceApplication");

        internal static string ErrorReadSafetyFirmwareVersion => ResourceManager.GetString("ErrorReadSafetyFirmwareVersion");

        internal static string ErrorSafetyParameterOptionInvalid => ResourceManager.GetString("ErrorSafetyParameterOptionInvalid");

        internal static string ParameterSetUploadFailed => ResourceManager.GetString("ParameterSetUploadFailed");
    }
}

/*
 * Gives the wizard typed access to its localized strings and one bitmap, each property asking a
 * single lazily created ResourceManager for its key at the moment it is read. Nothing is cached
 * here, so setting Culture changes what every later read returns. A null Culture means the current
 * UI culture, with the usual fallback to the neutral resources. A key absent from the resources
 * yields null rather than an exception.
 */
namespace Lanrovel.Gui.MotorAndEncoder
{
    /// <summary>
    /// The strings and images of the preset-values wizard, read from Resource.resx beside this file.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// Stays null until the first read of ResourceManager; every property goes through that
        /// getter, never this field.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// The base name must match the embedded resource's full name in this assembly, or every
        /// lookup throws MissingManifestResourceException. Creation is not locked, so simultaneous
        /// first reads may each build a manager, and one of them is kept.
        /// </summary>
        internal static System.Resources.ResourceManager ResourceManager =>
            resourceManager ?? (resourceManager = new System.Resources.ResourceManager("Lanrovel.Gui.MotorAndEncoder.Resource", typeof(Resource).Assembly));

        /// <summary>
        /// Read on every property access, so assigning it at any time switches the language of all
        /// later lookups; left null, lookups follow the calling thread's UI culture.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each string property makes a fresh GetString call, so every read costs a lookup and
        /// reflects the Culture of that moment.
        /// </summary>
        internal static string DeltaConnection => ResourceManager.GetString("DeltaConnection", Culture);
        internal static string Encoder => ResourceManager.GetString("Encoder", Culture);
        /// <summary>
        /// The Label and Text entries of one stem are separate keys and are looked up
        /// independently.
        /// </summary>
        internal static string EncoderDescriptionIndexIsEmptyLabel => ResourceManager.GetString("EncoderDescriptionIndexIsEmptyLabel", Culture);
        internal static string EncoderDescriptionIndexIsEmptyText => ResourceManager.GetString("EncoderDescriptionIndexIsEmptyText", Culture);
        internal static string EncoderInterfaceSelectionAny => ResourceManager.GetString("EncoderInterfaceSelectionAny", Culture);
        internal static string EncoderVia => ResourceManager.GetString("EncoderVia", Culture);
        internal static string ErrorWhileWritingParameter => ResourceManager.GetString("ErrorWhileWritingParameter", Culture);
        internal static string ForSelectedInverterNoSuitableEncoderDescription => ResourceManager.GetString("ForSelectedInverterNoSuitableEncoderDescription", Culture);
        internal static string ForSelectedTerminalNoSuitableEncoderDescription => ResourceManager.GetString("ForSelectedTerminalNoSuitableEncoderDescription", Culture);
        internal static string InterpolationPoint1 => ResourceManager.GetString("InterpolationPoint1", Culture);
        internal static string InterpolationPoint2 => ResourceManager.GetString("InterpolationPoint2", Culture);
        internal static string InverterWithoutPredefinedSensorCharacteristic => ResourceManager.GetString("InverterWithoutPredefinedSensorCharacteristic", Culture);
        internal static string IsolationClass => ResourceManager.GetString("IsolationClass", Culture);
        internal static string MotorCircuitConfiguration => ResourceManager.GetString("MotorCircuitConfiguration", Culture);
        internal static string MotorDescriptionIndexIsEmptyLabel => ResourceManager.GetString("MotorDescriptionIndexIsEmptyLabel", Culture);
        internal static string MotorDescriptionIndexIsEmptyText => ResourceManager.GetString("MotorDescriptionIndexIsEmptyText", Culture);
        internal static string MotorType => ResourceManager.GetString("MotorType", Culture);
        internal static string NewerToolVersionIsRecommended => ResourceManager.GetString("NewerToolVersionIsRecommended", Culture);
        internal static string No => ResourceManager.GetString("No", Culture);
        internal static string NoMotorParameters => ResourceManager.GetString("NoMotorParameters", Culture);
        internal static string NoThermalSensorExists => ResourceManager.GetString("NoThermalSensorExists", Culture);
        internal static string OfMotor => ResourceManager.GetString("OfMotor", Culture);
        internal static string OperationCompletedSuccessfully => ResourceManager.GetString("OperationCompletedSuccessfully", Culture);
        internal static string OperationFinishedWithErrors => ResourceManager.GetString("OperationFinishedWithErrors", Culture);
        internal static string PleaseSelect => ResourceManager.GetString("PleaseSelect", Culture);
        internal static string PleaseWaitWhileLoadingMotorData => ResourceManager.GetString("PleaseWaitWhileLoadingMotorData", Culture);
        internal static string PresentToolVersionIsNotPrepared => ResourceManager.GetString("PresentToolVersionIsNotPrepared", Culture);
        internal static string RadioButtonResolverTextConnectedVia => ResourceManager.GetString("RadioButtonResolverTextConnectedVia", Culture);
        internal static string RadioButtonResolverTextStandard => ResourceManager.GetString("RadioButtonResolverTextStandard", Culture);
        /// <summary>
        /// These return text only; nothing here formats or converts numbers.
        /// </summary>
        internal static string RatedCosinePhi => ResourceManager.GetString("RatedCosinePhi", Culture);
        internal static string RatedCurrent => ResourceManager.GetString("RatedCurrent", Culture);
        internal static string RatedFrequency => ResourceManager.GetString("RatedFrequency", Culture);
        internal static string RatedPower => ResourceManager.GetString("RatedPower", Culture);
        internal static string RatedSpeed => ResourceManager.GetString("RatedSpeed", Culture);
        internal static string RatedVoltage => ResourceManager.GetString("RatedVoltage", Culture);
        internal static string ResolverVia => ResourceManager.GetString("ResolverVia", Culture);
        internal static string SeeMessagesListedAbove => ResourceManager.GetString("SeeMessagesListedAbove", Culture);
        internal static string StarConnection => ResourceManager.GetString("StarConnection", Culture);
        /// <summary>
        /// The StepText entries share a prefix but are looked up one key at a time; a new step
        /// needs both a resource entry and a property here, or it reads as null.
        /// </summary>
        internal static string StepTextFinish => ResourceManager.GetString("StepTextFinish", Culture);
        internal static string StepTextMotorFeedbackSystem => ResourceManager.GetString("StepTextMotorFeedbackSystem", Culture);
        internal static string StepTextSelectMotor => ResourceManager.GetString("StepTextSelectMotor", Culture);
        internal static string StepTextThermalSensor => ResourceManager.GetString("StepTextThermalSensor", Culture);
        internal static string StepTextUsePresetValues => ResourceManager.GetString("StepTextUsePresetValues", Culture);
        internal static string UsePresetValuesForMotorParameters => ResourceManager.GetString("UsePresetValuesForMotorParameters", Culture);
        internal static string UsePresetValuesForPlantParameters => ResourceManager.GetString("UsePresetValuesForPlantParameters", Culture);
        internal static string WritingParameterValues => ResourceManager.GetString("WritingParameterValues", Culture);
        internal static string Yes => ResourceManager.GetString("Yes", Culture);
        /// <summary>
        /// GetObject's result is cast to Bitmap: a missing key gives null, while an entry of
        /// another type throws InvalidCastException here.
        /// </summary>
        internal static System.Drawing.Bitmap message_warning_20x20 => (System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_20x20", Culture);
    }
}

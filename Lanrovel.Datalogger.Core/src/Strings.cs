/*
 * Holds the datalogger core's fixed English texts as internal static properties: captions,
 * prompts, trigger edge names and error or warning messages. Each property returns a constant
 * literal. Some literals contain composite-format placeholders that callers fill through
 * string.Format.
 */
namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// The datalogger core's texts.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// ActiveDataSetError and ErrorInSettingActiveDataSet return identical text, as do
        /// Datalogger, EngineerDatalogger and _410. Each is a separate literal, so editing one
        /// leaves the others unchanged.
        /// </summary>
        internal static string ActiveDataSetError => "The active data set could not be set.";
        internal static string AllChannelsOfServiceType => "All channels of this data set are already in use.";
        internal static string ChangeEdge => "Any edge";
        internal static string Channel => "Channel";
        internal static string ChannelSelect => "Select a channel.";
        /// <summary>
        /// {0} takes the variable name, e.g. "Speed" gives "The variable Speed of the trigger
        /// channel is not available."
        /// </summary>
        internal static string ChannelVarNotAvl => "The variable {0} of the trigger channel is not available.";
        internal static string ClipboardCopy => "Copy to clipboard";
        internal static string ConnectionError => "The device is not connected.";
        internal static string CouldNotOpenSetCauseMeasuringActive => "The data set cannot be opened while a measurement is running.";
        internal static string DataSetLoad => "Load data set";
        internal static string DataSetNameAlreadyUsed => "A data set of this name exists already.";
        internal static string Datalogger => "Datalogger";
        internal static string DatasetSourceNull => "The data set has no source.";
        internal static string EngineerDatalogger => "Datalogger";
        internal static string EnterDataSetName => "Enter a name for the data set.";
        internal static string Error => "Error";
        internal static string ErrorInSettingActiveDataSet => "The active data set could not be set.";
        internal static string ForcedTrigger => "Forced trigger";
        internal static string InputError => "Invalid input.";
        internal static string InvalidChannel => "Invalid channel.";
        internal static string InvalidDataSet => "Invalid data set.";
        internal static string InvalidTriggerSource => "Invalid trigger source.";
        /// <summary>
        /// NegEdge, PosEdge and ChangeEdge are the three trigger edge captions.
        /// </summary>
        internal static string NegEdge => "Falling edge";
        internal static string NoData => "No data.";
        internal static string PosEdge => "Rising edge";
        internal static string ReadError => "The device values could not be read.";
        internal static string SelectVariable => "Select a variable.";
        internal static string SessionInvalid => "Invalid session.";
        internal static string TrigChanNotAvailable => "The trigger channel is not available.";
        internal static string TrigDelayFaulty => "Invalid trigger delay.";
        /// <summary>
        /// The bounds fill the slots in order, e.g. 0 and 500 give "The trigger delay must lie
        /// between 0 and 500."; TrigLimit below uses the same pattern.
        /// </summary>
        internal static string TrigDelayLimits => "The trigger delay must lie between {0} and {1}.";
        internal static string TrigLevel => "Trigger level";
        internal static string TrigLimit => "The value must lie between {0} and {1}.";
        internal static string TriggerInitError => "The trigger could not be set up.";
        internal static string TriggerVariableNotAvailable => "The trigger variable {0} is not available.";
        internal static string UnableToDeleteFileFromProject => "The file could not be deleted from the project.";
        internal static string UnableToSaveDataSet => "The data set could not be saved.";
        internal static string UnableToSelectFile => "The file could not be selected.";
        internal static string UnableToUpdateCommentFromDataset => "The comment could not be updated.";
        internal static string Variable => "Variable";
        /// <summary>
        /// The literal has a single placeholder, so all missing parameters must arrive as one
        /// already-joined text.
        /// </summary>
        internal static string WarningMissingCodeParameters => "These parameters are missing in the device: {0}";
        internal static string Warnung => "Warning";
        internal static string _410 => "Datalogger";
    }
}

/*
 * Supplies the i500 tool's status and error texts by looking each one up by name in an embedded
 * resource set, for the culture held in Culture. The resource manager is created on first use and
 * then reused by every text property.
 */
using System.Globalization;
using System.Resources;

namespace Lanrovel.Oscilloscope2.Tool.i500
{
    /// <summary>
    /// The texts of the i500 tool.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Stays null until ResourceManager is first read.
        /// </summary>
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            // Builds the manager from the base name and this class's assembly on first access;
            // later reads return the same instance.
            get { return resourceManager ?? (resourceManager = new ResourceManager("Lanrovel.Oscilloscope2.Tool.i500.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>
        /// When left null, GetString falls back to the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property uses its own name as the resource key via nameof, so renaming a property
        /// changes the key it looks up; a missing key yields null.
        /// </summary>
        internal static string AwaitingTrigger => ResourceManager.GetString(nameof(AwaitingTrigger), Culture);

        internal static string ErrorCheckIfOscillogramIsAvailable => ResourceManager.GetString(nameof(ErrorCheckIfOscillogramIsAvailable), Culture);

        internal static string ErrorReadingOscilloscopeState => ResourceManager.GetString(nameof(ErrorReadingOscilloscopeState), Culture);

        internal static string ErrorStartRecording => ResourceManager.GetString(nameof(ErrorStartRecording), Culture);

        internal static string ErrorStopRecording => ResourceManager.GetString(nameof(ErrorStopRecording), Culture);

        internal static string ErrorUploadingOscillogram => ResourceManager.GetString(nameof(ErrorUploadingOscillogram), Culture);

        internal static string ErrorWhileLoadingSignalSourceDefinitions => ResourceManager.GetString(nameof(ErrorWhileLoadingSignalSourceDefinitions), Culture);

        internal static string Loading => ResourceManager.GetString(nameof(Loading), Culture);

        internal static string LoadingFailed => ResourceManager.GetString(nameof(LoadingFailed), Culture);

        internal static string Oscillogram => ResourceManager.GetString(nameof(Oscillogram), Culture);

        internal static string Ready => ResourceManager.GetString(nameof(Ready), Culture);

        internal static string SampleRateHintText => ResourceManager.GetString(nameof(SampleRateHintText), Culture);

        internal static string StartingOscilloscope => ResourceManager.GetString(nameof(StartingOscilloscope), Culture);

        internal static string TriggerConditionLabel => ResourceManager.GetString(nameof(TriggerConditionLabel), Culture);

        /// <summary>
        /// The text is fetched again on every read, so a change to Culture applies from the next
        /// access.
        /// </summary>
        internal static string Triggered => ResourceManager.GetString(nameof(Triggered), Culture);
    }
}

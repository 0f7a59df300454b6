/*
 * Looks up the i700 tool's texts by key in its embedded resource table. The ResourceManager is
 * built on first use, and every lookup passes the settable Culture.
 */
using System.Globalization;
using System.Resources;

namespace Lanrovel.Oscilloscope2.Tool.i700
{
    /// <summary>
    /// The texts of the i700 tool.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            // Built on first read and cached in the field after that; the base name must match the
            // embedded resource's name, or the lookups throw.
            get { return resourceManager ?? (resourceManager = new ResourceManager("Lanrovel.Oscilloscope2.Tool.i700.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>
        /// While Culture is null, GetString uses the current UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// The key is the property's own name through nameof, so renaming a property changes the
        /// entry it looks up.
        /// </summary>
        internal static string ErrorReadingOscilloscopeState => ResourceManager.GetString(nameof(ErrorReadingOscilloscopeState), Culture);

        internal static string ErrorUnknownVariableNumberType => ResourceManager.GetString(nameof(ErrorUnknownVariableNumberType), Culture);

        internal static string ErrorUploadingOscillogram => ResourceManager.GetString(nameof(ErrorUploadingOscillogram), Culture);

        internal static string ErrorWhileLoadingSignalSourceDefinitions => ResourceManager.GetString(nameof(ErrorWhileLoadingSignalSourceDefinitions), Culture);

        internal static string SampleRateHintText => ResourceManager.GetString(nameof(SampleRateHintText), Culture);
    }
}

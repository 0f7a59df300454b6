/*
 * Gives the oscilloscope's texts, each looked up by key in the embedded resources named
 * "Lanrovel.Oscilloscope2.Implementations.Resources" in this assembly. The resource manager is
 * created on first use and then reused. Each text property calls it again with the current
 * Culture, so a change of Culture shows on the next read.
 */
using System.Globalization;
using System.Resources;

namespace Lanrovel.Oscilloscope2.Implementations
{
    /// <summary>
    /// The texts of the oscilloscope's model and presenters.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until the first read of ResourceManager fills it; later reads return the same
        /// instance.
        /// </summary>
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            // The base name must match the embedded resource's full name, namespace plus class. If
            // no resource set of that name can be found, each GetString call below throws
            // MissingManifestResourceException.
            get { return resourceManager ?? (resourceManager = new ResourceManager("Lanrovel.Oscilloscope2.Implementations.Resources", typeof(Resources).Assembly)); }
        }

        /// <summary>
        /// Null by default, and GetString then uses the calling thread's current UI culture. A key
        /// with no translation for the chosen culture falls back to the neutral resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property's lookup key is the same string as its name, so renaming a property
        /// without changing its string keeps the lookup working.
        /// </summary>
        internal static string AllFiles
        {
            get { return ResourceManager.GetString("AllFiles", Culture); }
        }

        internal static string ChannelAbbreviation
        {
            get { return ResourceManager.GetString("ChannelAbbreviation", Culture); }
        }

        internal static string ErrorLoadingOscillogramWithWrongTarget
        {
            get { return ResourceManager.GetString("ErrorLoadingOscillogramWithWrongTarget", Culture); }
        }

        internal static string ErrorOscillogramFileLoad
        {
            get { return ResourceManager.GetString("ErrorOscillogramFileLoad", Culture); }
        }

        internal static string LoadOscillogramFile
        {
            get { return ResourceManager.GetString("LoadOscillogramFile", Culture); }
        }

        internal static string Loading
        {
            get { return ResourceManager.GetString("Loading", Culture); }
        }

        internal static string LoadingFailed
        {
            get { return ResourceManager.GetString("LoadingFailed", Culture); }
        }

        internal static string MathSignalSourceFftName
        {
            get { return ResourceManager.GetString("MathSignalSourceFftName", Culture); }
        }

        internal static string None
        {
            get { return ResourceManager.GetString("None", Culture); }
        }

        internal static string OscillogramFile
        {
            get { return ResourceManager.GetString("OscillogramFile", Culture); }
        }

        /// <summary>
        /// The key is spelled with "Osz", unlike the other keys, and must stay that way to match
        /// the resource entry.
        /// </summary>
        internal static string OszillogramNotAvailable
        {
            get { return ResourceManager.GetString("OszillogramNotAvailable", Culture); }
        }

        internal static string SaveOscillogramFile
        {
            get { return ResourceManager.GetString("SaveOscillogramFile", Culture); }
        }

        internal static string ToolSettings
        {
            get { return ResourceManager.GetString("ToolSettings", Culture); }
        }

        /// <summary>
        /// The keys from here to the end start with "Wf". A key that the resources do not hold
        /// makes GetString return null, not throw.
        /// </summary>
        internal static string WfBartlett
        {
            get { return ResourceManager.GetString("WfBartlett", Culture); }
        }

        internal static string WfBlackman
        {
            get { return ResourceManager.GetString("WfBlackman", Culture); }
        }

        internal static string WfBlackmanHarris
        {
            get { return ResourceManager.GetString("WfBlackmanHarris", Culture); }
        }

        internal static string WfBlackmanNuttall
        {
            get { return ResourceManager.GetString("WfBlackmanNuttall", Culture); }
        }

        internal static string WfFlatTop
        {
            get { return ResourceManager.GetString("WfFlatTop", Culture); }
        }

        internal static string WfHamming
        {
            get { return ResourceManager.GetString("WfHamming", Culture); }
        }

        internal static string WfHanning
        {
            get { return ResourceManager.GetString("WfHanning", Culture); }
        }

        internal static string WfNone
        {
            get { return ResourceManager.GetString("WfNone", Culture); }
        }

        internal static string WfTriangular
        {
            get { return ResourceManager.GetString("WfTriangular", Culture); }
        }
    }
}

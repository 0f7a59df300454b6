using System;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;

namespace Lanrovel.Oscilloscope2.Common
{
    /// <summary>
    /// Global settings for the Oscilloscope tool that are stored in the IDE customization settings
    /// </summary>
    public class GlobalToolSettings
    {
        /// <summary>
        /// Created lazily by Instance and shared by every caller.
        /// </summary>
        private static GlobalToolSettings _instance;
        /// <summary>
        /// Set only after the stored option has been read, so a successful read happens at most
        /// once per process.
        /// </summary>
        private static bool _isLoadedFromConfiguration;
        private static SummarizationMethod _summarizationMethod;

        /// <summary>
        /// Singleton for the <see cref="GlobalToolSettings"/>
        /// </summary>
        public static GlobalToolSettings Instance
        {
            get
            {
                if (_instance == null) _instance = new GlobalToolSettings();
                return _instance;
            }
        }

        /// <summary>
        /// IDE-Adapter for storing and reading the global settings
        /// </summary>
        public IFrameEnvironmentAdapter EnvironmentAdapter { get; set; }

        /// <summary>
        /// Type of value summarization method to be used for the Power-Cursor
        /// </summary>
        public SummarizationMethod CursorValuesSummarizationSelection
        {
            get
            {
                // Without an adapter, the field is returned as it stands and nothing is read. The
                // first get after an adapter is assigned performs the load.
                if (EnvironmentAdapter != null && !_isLoadedFromConfiguration)
                {
                    try
                    {
                        // DeltaY is passed to the host as the fallback value.
                        var selectedOption =
                            EnvironmentAdapter.GetGlobalToolOptionValue("Oscilloscope2.Settings.SummarizationSelection", "DeltaY");

                        // Any stored text other than "RootMeanSquare", including an unknown value,
                        // maps to DeltaY.
                        _summarizationMethod = selectedOption == "RootMeanSquare"
                            ? SummarizationMethod.RootMeanSquare
                            : SummarizationMethod.DeltaY;

                        _isLoadedFromConfiguration = true;

                        /*
                         * Value changes usually use the setter to trigger the event, but if the value is loaded from the configuration the backing
                         * field must be used directly followed by triggering the event manually because else the configuration is stored again.
                         */
                        CursorValuesSummarizationSelectionChanged?.Invoke(this,
                            new SummarizationSelectionEventArgs(_summarizationMethod));
                    }
                    catch (Exception exception)
                    {
                        // Leaving the flag false makes every later get retry the read and report
                        // again if it still fails.
                        _isLoadedFromConfiguration = false;
                        // In case the loading from the identifiable option fails, we should simply print a error in the .NET console
                        EnvironmentAdapter.ShowQuietError("Loading from configuration file failed.", exception);
                    }
                }

                return _summarizationMethod;
            }
            set
            {
                _summarizationMethod = value;

                /* In case storing of an identifiable option fails for some reason, we should simply print a error in the .NET console.
                 * But we will not stop here and raise the event so that the functionality can work. */
                try
                {
                    // The key and both option strings must match the ones the getter reads, or a
                    // stored choice is not recognized on the next load. Any value other than
                    // DeltaY is written as "RootMeanSquare".
                    EnvironmentAdapter?.SetGlobalToolOptionValue("Oscilloscope2.Settings.SummarizationSelection",
                        value == SummarizationMethod.DeltaY ? "DeltaY" : "RootMeanSquare");
                }
                catch (Exception exception)
                {
                    EnvironmentAdapter?.ShowQuietError("Saving to configuration file failed.", exception);
                }

                // Raised even when saving failed, so listeners still see the new choice for this
                // session.
                CursorValuesSummarizationSelectionChanged?.Invoke(this, new SummarizationSelectionEventArgs(value));
            }
        }

        /// <summary>
        /// Event raised when the to be used summery value method is changed in the settings
        /// </summary>
        public event EventHandler<SummarizationSelectionEventArgs> CursorValuesSummarizationSelectionChanged;
    }
}

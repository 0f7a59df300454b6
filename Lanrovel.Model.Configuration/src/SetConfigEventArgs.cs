using System;

namespace   Lanrovel.Model.Configuration
{
    /// <summary>
    /// Event arguments for the config property event
    /// </summary>
    public class SetConfigEventArgs : EventArgs
    {
        /// <summary>
        /// The key is stored exactly as passed; null or empty keys are not rejected, so handlers
        /// must tolerate them.
        /// </summary>
        private readonly string configKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetConfigEventArgs"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        public SetConfigEventArgs(string key)
        {
            configKey = key;
        }

        /// <summary>
        /// Gets the config key.
        /// </summary>
        /// <value>The config key.</value>
        public string ConfigKey
        {
            // Read-only, so every handler of one event sees the same key.
            get { return configKey; }
        }

    }
}

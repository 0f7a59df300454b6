using System;
using System.IO;

namespace Lanrovel.Engineering.Settings.Contracts
{
    /// <summary>
    /// The custom settings cannot be read or a setting does not exist.
    /// </summary>
    public class CustomSettingsException : Exception
    {
        public CustomSettingsException(string message)
            : base(message)
        {
        }

        public CustomSettingsException(FileInfo file, string message, Exception innerException)
            : base(message, innerException)
        {
            this.File = file;
        }

        /// <summary>
        /// Gets the settings file that could not be read.
        /// </summary>
        public FileInfo File { get; }
    }
}

using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace Lanrovel.Model.JalreRioInstallation
{
    /// <summary>
    /// An executableinfo describes an executable of a dedicated version of a program. So, each ToolsInstallation Program can have one to many ExecutableInfos
    /// </summary>
    public interface IExecutableInfo : IComparable
    {
        /// <summary>
        /// Short name of the program as specified in ProgramDescription.xml
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Display name as specified in the registry (key DisplayName)
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Gets the executable path to the program.
        /// </summary>
        FileInfo ExecutablePath { get; }

        /// <summary>
        /// Gets the version of the program as defined in the registry (key Displayversion)
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Gets the registry key of the version.
        /// </summary>
        /// <value>
        /// The registry key.
        /// </value>
        RegistryKey RegistryKey { get; }

        /// <summary>
        /// Adds an url that links to the help content for this program version
        /// </summary>
        void AddUrl(CultureInfo culture, Uri url);

        /// <summary>
        /// Gets the url for an specified culture
        /// </summary>
        /// <param name="culture">The specified language</param>
        /// <returns>The url of the content (might be null!)</returns>
        Uri GetUrl(CultureInfo culture);

        /// <summary>
        /// Gets the service pack (short name) as specified in the registry (key AR Service Pack)
        /// </summary>
        string ServicePack { get; }

        /// <summary>
        /// Gets the service pack version as specified in the registry (key AR Service Pack Version)
        /// </summary>
        string ServicePackVersion { get; }

        /// <summary>
        /// Gets the program group title specified in the registry (userdefined value)
        /// </summary>
        string ProgramGroupTitle { get; }
    }

    /// <summary>
    /// EventArgs for Changed Events on Programs
    /// </summary>
    public class ProgramChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Captures the enabled and installed state at the moment the event is raised, so handlers
        /// can read it without querying the program again. The constructor does not check program
        /// for null.
        /// </summary>
        public ProgramChangedEventArgs(IProgram program, bool enabled, bool installed)
        {
            // The properties have private setters, so these values are fixed once the args are
            // created and every handler of the same event sees the same state.
            this.Program = program;
            // Enabled and Installed are independent flags: a program can be enabled but not
            // installed, or installed but disabled by the filter.
            this.Enabled = enabled;
            this.Installed = installed;
        }

        /// <summary>
        /// Gets the program
        /// </summary>
        public IProgram Program { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the program is enabled
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the program is installed
        /// </summary>
        public bool Installed { get; private set; }
    }
}

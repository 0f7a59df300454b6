using Lanrovel.Engineering;
using System.Globalization;

namespace Lanrovel.Model.JalreRioInstallation
{
    /// <summary>
    /// Interface representing ARToolsOhneVision Programs
    /// </summary>
    public interface IProgram
    {
        /// <summary>
        /// Short Name specified in ProgramDescription.xml
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Indicates, if the Program is Versioned or independent of Versions (e.g. TIAResA is not versioned)
        /// </summary>
        bool Versioned { get; }

        /// <summary>
        /// Title specified in ProgramDescription.xml
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Description specified in ProgramDescription.xml
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Retrieves the command line for a specific executable info of the program
        /// </summary>
        /// <param name="executableInfo">The executable info to retrieve the command line for</param>
        /// <returns>The command line to execute the program (without executing)</returns>
        string GetCommandLine(IExecutableInfo executableInfo);

        /// <summary>
        /// Gets the ExecutableInfos. For each Version of the program there is an ExecutableInfo
        /// </summary>
        ReadOnlyCollection<IExecutableInfo> ExecutableInfos { get; }

        /// <summary>
        /// Gets the Default ExecutableInfo. This usually is latest version of a program
        /// </summary>
        IExecutableInfo DefaultExecutable { get; }

        /// <summary>
        /// Gets a value indicating whether the program is enabled to be installed/updated. This is specified in ArIntelligentHandlingForOEM\ProgramFilter.xml
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Gets a value indicating whether the program will be hidden in the ToolsInstallation.
        /// The program is hidden if the corresponding version of the program is not sufficient for the OEM installation software.
        /// Example: The program is a new version of the AGDrive and the ToolsInstallation is compiled against the AGDrive V9 Dll, while the Package (Models) contains the new AGDrive V10.
        /// </summary>
        bool Hide { get; }

        /// <summary>
        /// Gets the alternate process. This is important, if the program is able to restart by itself (e.g. Navigator for > V13).
        /// In this case, the restarted process needs to be monitored by this property
        /// </summary>
        string AlternateProcess { get; }

        /// <summary>
        /// Gets a value indicating whether the program uses the Navigator-Start-Mechanism
        /// </summary>
        bool UseNavigatorStartArgument { get; }

        /// <summary>
        /// Occurs, when the Installation state of this program has changed (This occurs, when something is installed/uninstalled)
        /// </summary>
        event System.EventHandler<ProgramChangedEventArgs> InstallationChanged;

        /// <summary>
        /// Occurs, when the Enabled state of this program has changed (This occurs, when the Filter file changed)
        /// </summary>
        event System.EventHandler<ProgramChangedEventArgs> EnabledChanged;

        /// <summary>
        /// Writes a Language that will be set when the program starts next time
        /// </summary>
        void WriteGlobalLanguage(CultureInfo culture);

        /// <summary>
        /// Returns true if this program is a member of the internet program group
        /// </summary>
        bool IsOnlineProgram { get; }
    }
}

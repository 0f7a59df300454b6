using System;
using System.Drawing;
using System.Globalization;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    public interface IFrameEnvironmentAdapter
    {
        /// <summary>
        /// Returns a new instance of the application window of the hosting application.
        /// </summary>
        /// <remarks>
        /// This object can be used by the tool's applications in a RunInteractive mode to open new windows and to 
        /// change the application window of the frame..
        /// </remarks>
        object FrameApplicationWindow { get; }

        /// <summary>
        /// Returns the path to a temporary directory. This path is to preferred over Path.GetTempPath() if .NET is 
        /// within a sandbox.
        /// </summary>
        string TemporaryDirectoryPath { get; }

        /// <summary>
        /// Returns the path to the current working directory.
        /// </summary>
        string WorkingDirectoryPath { get; }

        /// <summary>
        /// Provides the access to dedicated resources that shall be used instead of standard images in the Oscilloscope tool..
        /// </summary>
        IResourceProvider ResourceProvider { get; }

        /// <summary>
        /// Returns true if a project repository is available; otherwise false.
        /// </summary>
        bool IsProjectRepositoryAvailable { get; }

        /// <summary>
        /// Enables dedicated look and feel for supported hosting applications.
        /// </summary>
        bool IsLargeIconSetPreferred { get; }

        /// <summary>
        /// Returns true if a license is not available and the tools run in the view-only-mode; otherwise false.
        /// </summary>
        bool IsViewOnlyModeActive { get; }

        /// <summary>
        /// When active, the user may load symbol files from outside the device.
        /// </summary>
        bool IsExternalSymbolFileLoadOptionActive { get; }

        /// <summary>
        /// Lets the tool switch on functions that depend on this host add-on.
        /// </summary>
        bool IsAutomotiveAddOnInstalled { get; }

        /// <summary>
        /// Culture to use for showing numbers and texts to the user, which can differ from the
        /// thread culture.
        /// </summary>
        CultureInfo RegionalCulture { get; }

        // Printing ............................................................
        RectangleF PrintDocumentFrame(RectangleF rectF, Graphics graphics, String pages, String footerName);

        // Settings ............................................................

        void SetGlobalToolOptionValue(string key, string value);
        /// <summary>
        /// The default value is returned when no value is stored under the key.
        /// </summary>
        string GetGlobalToolOptionValue(string key, string defaultValue);

        /// <summary>
        /// Reads and returns the a panel box background color using the DeviceDescription information.
        /// </summary>
        int PanelBoxBackgroundColor { get; }

        /// <summary>
        /// Reads and returns the a panel box line color using the DeviceDescription information.
        /// </summary>
        int PanelBoxLineColor { get; }

        /// <summary>
        /// Reads and returns the active filter background color using the DeviceDescription information.
        /// </summary>
        int ActiveFilterBackgroundColor { get; }

        // Error messages ------------------------------------------------------
        void ShowError(string text);
        /// <summary>
        /// The exception gives details beyond the user-facing text.
        /// </summary>
        void ShowError(string text, Exception exception);

        /// <summary>
        /// Reports an error without interrupting the user in the way ShowError does.
        /// </summary>
        void ShowQuietError(string text);
        /// <summary>
        /// As ShowQuietError, with the exception attached for error analysis.
        /// </summary>
        void ShowQuietError(string text, Exception exception);
    }
}

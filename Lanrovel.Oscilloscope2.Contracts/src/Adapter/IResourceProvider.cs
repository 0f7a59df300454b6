using System.Drawing;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// Images the host supplies in place of the tool's standard images; the names ending in 16X16
    /// and 32X32 give the expected size in pixels.
    /// </summary>
    public interface IResourceProvider
    {
        /// <summary>
        /// Returns the image to be used for the Open File command in the menu. 
        /// </summary>
        Image FileOpenImage { get; }

        /// <summary>
        /// Returns the image to be used for the Open Directory command in the menu. 
        /// </summary>
        Image DirectoryOpenImage16X16 { get; }

        /// <summary>
        /// Returns the image to be used for the Load Oscilloscope command in the menu. 
        /// </summary>
        Image LoadOscilloscopeImage { get; }

        /// <summary>
        /// Returns the image to be used for the Save command in the menu. 
        /// </summary>
        Image SaveImage { get; }

        /// <summary>
        /// Returns the image to be used for the Copy command in the menu. 
        /// </summary>
        Image CopyImage { get; }

        /// <summary>
        /// Returns the image to be used for the Print command in the menu. 
        /// </summary>
        Image PrintImage { get; }

        /// <summary>
        /// Returns the image to be used for the ShowCursor command in the menu.
        /// </summary>
        Image ShowCursorImage { get; }

        /// <summary>
        /// Returns the image to be used for the CenterCursor command in the menu.
        /// </summary>
        Image CenterCursorImage { get; }

        /// <summary>
        /// Returns the image to be used for the AutoScale command in the menu.
        /// </summary>
        Image AutoScaleImage { get; }

        /// <summary>
        /// Returns the image to be used for the Zoom command in the menu.
        /// </summary>
        Image ZoomImage { get; }

        /// <summary>
        /// Returns the image to be used for the Settings command in the menu.
        /// </summary>
        Image SettingsImage { get; }

        /// <summary>
        /// Returns the image to be used for the Import command.
        /// </summary>
        Image ImportImage16X16 { get; }

        /// <summary>
        /// Returns the image to be used on the start tool strip button.
        /// </summary>
        Image StartImage16X16 { get; }

        /// <summary>
        /// Returns the larger image to be used on the start tool strip button.
        /// </summary>
        Image StartImage32X32 { get; }

        /// <summary>
        /// Returns the image to be used on the start marked tool strip button.
        /// </summary>
        Image StartMarkedImage16X16 { get; }

        /// <summary>
        /// Returns the larger image to be used on the start marked tool strip button.
        /// </summary>
        Image StartMarkedImage32X32 { get; }

        /// <summary>
        /// Returns the image to be used on the stop tool strip button.
        /// </summary>
        Image StopImage { get; }

        /// <summary>
        /// Returns the image to be used to mark a device in the Load Oscillogram dialog.
        /// </summary>
        Image DeviceImage16X16 { get; }
        /// <summary>
        /// Returns the image to be used to mark a opened folder in the Load Oscillogram dialog.
        /// </summary>
        Image FolderOpen16X16 { get; }

        /// <summary>
        /// Returns the image to be used to mark a closed folder in the Load Oscillogram dialog.
        /// </summary>
        Image FolderClosed16X16 { get; }
    }
}

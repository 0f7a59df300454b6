/*
 * Defines three message severity levels: error, warning and information.
 */
namespace Lanrovel.PackageManager.Utilities.Gui
{
    public enum MessageType
    {
        Error,

        Warning,

        Information
    }
}

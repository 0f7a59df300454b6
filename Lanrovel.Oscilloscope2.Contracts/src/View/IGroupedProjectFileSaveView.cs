/*
 * A save dialog view with memento support that holds a file name and whether an external save is
 * chosen.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
    public interface IGroupedProjectFileSaveView : IPopupDialogView, IMementoView
    {
        string FileName { get; set; }
        bool IsExternalFileSaveSelected { get; }
        bool SaveAsExternalFileUntilRestart { get; set; }
    }
}

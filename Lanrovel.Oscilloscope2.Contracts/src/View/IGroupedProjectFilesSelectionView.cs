/*
 * A selection dialog view with memento support that exposes the selected grouped file info and
 * whether an external load is chosen.
 */
using Lanrovel.Oscilloscope2.Contracts.Adapter;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
    public interface IGroupedProjectFilesSelectionView : IPopupDialogView, IMementoView
    {
        IGroupedFileInfo SelectedFileInfo { get; }
        bool IsExternalFileLoadSelected { get; }
    }
}

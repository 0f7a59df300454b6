using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Dialogs
{
    /// <summary>
    /// The file-open dialog of the tool; "open as settings" is offered where the option is
    /// visible.
    /// </summary>
    internal sealed class FileOpenPopupDialogWrapper : FilePopupDialogWrapper<OpenFileDialog>, IFileOpenPopupDialog
    {
        public FileOpenPopupDialogWrapper(IToolBase toolBase)
            : base(toolBase, new OpenFileDialog { CheckFileExists = true })
        {
        }

        public bool IsOptionVisible
        {
            get { return _dialog.ShowReadOnly; }
            set { _dialog.ShowReadOnly = value; }
        }

        /// <summary>The option box of the dialog: open the file's settings only.</summary>
        public bool OpenFileAsSettings
        {
            get { return IsOptionVisible && _dialog.ReadOnlyChecked; }
        }
    }
}

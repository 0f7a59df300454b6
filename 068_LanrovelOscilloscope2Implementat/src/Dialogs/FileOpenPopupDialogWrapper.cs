using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Dialogs
{
    /// <summary>
    /// The file-open dialog of the tool; "open as settings" is offered where the option is
    /// visible.
    /// </summary>
    internal sealed class FileOpenPopupDialogWrapper : IFileOpenPopupDialog
    {
        private readonly IToolBase _toolBase;
        private readonly OpenFileDialog _dialog = new OpenFileDialog { CheckFileExists = true };

        public FileOpenPopupDialogWrapper(IToolBase toolBase)
        {
            _toolBase = toolBase;
        }

        public string Title
        {
            get { return _dialog.Title; }
            set { _dialog.Title = value; }
        }

        public string Filter
        {
            get { return _dialog.Filter; }
            set { _dialog.Filter = value; }
        }

        public string FileName
        {
            get { return _dialog.FileName; }
            set { _dialog.FileName = value; }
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

        public bool IsCommitted { get; private set; }

        public void ShowPopupDialog()
        {
            IsCommitted = _dialog.ShowDialog(_toolBase?.FrameAdapterFactory?.CreateFrameEnvironmentAdapter()?.FrameApplicationWindow as IWin32Window) == DialogResult.OK;
        }

        public void Commit()
        {
            IsCommitted = true;
        }

        public void Dismiss()
        {
            IsCommitted = false;
        }

        public void Dispose()
        {
            _dialog.Dispose();
        }
    }
}

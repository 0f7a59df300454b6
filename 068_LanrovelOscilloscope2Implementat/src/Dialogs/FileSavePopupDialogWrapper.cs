using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Dialogs
{
    /// <summary>
    /// The file-save dialog of the tool.
    /// </summary>
    internal sealed class FileSavePopupDialogWrapper : IFileSavePopupDialog
    {
        private readonly IToolBase _toolBase;
        private readonly SaveFileDialog _dialog = new SaveFileDialog { OverwritePrompt = true };

        public FileSavePopupDialogWrapper(IToolBase toolBase)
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

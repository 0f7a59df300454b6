/*
 * Wraps a WinForms file dialog whose title, filter and file name pass straight through, and
 * records whether the user confirmed. ShowPopupDialog shows the dialog modally over the frame's
 * application window. Commit and Dismiss only set that answer, and Dispose disposes the wrapped
 * dialog.
 */
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Dialogs
{
    /// <summary>
    /// What the tool's file-open and file-save dialogs share: title, filter, file name and the
    /// user's answer, shown over the frame's window.
    /// </summary>
    internal abstract class FilePopupDialogWrapper<TDialog> where TDialog : FileDialog
    {
        private readonly IToolBase _toolBase;
        protected readonly TDialog _dialog;

        protected FilePopupDialogWrapper(IToolBase toolBase, TDialog dialog)
        {
            _toolBase = toolBase;
            _dialog = dialog;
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
            // A null anywhere in the chain, or a window that isn't an IWin32Window, gives a null
            // owner. Only OK counts as committed; Cancel or closing the dialog gives false.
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

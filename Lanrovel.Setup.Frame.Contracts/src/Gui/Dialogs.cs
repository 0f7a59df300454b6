using System;
using System.Threading.Tasks;

// The wizard's dialogs, as its pages ask for them.
namespace Lanrovel.Setup.Frame.Contracts.Gui
{
    public enum DialogIcon { None, Information, Question, Warning, Error, Info = Information }

    [Flags]
    public enum DialogButtons { None = 0, OK = 0x1, Cancel = 0x2, Yes = 0x4, No = 0x8, Close = 0x10, Copy = 0x20, Save = 0x40, OKCancel = OK | Cancel }

    public enum DialogResult { None, OK, Cancel, Yes = OK, No = Cancel }

    /// <summary>Shows the wizard's dialogs.</summary>
    public interface IDialogService
    {
        Task<DialogResult> ShowConfirmationAsync(string caption, string question, DialogIcon icon = DialogIcon.Question, DialogButtons buttons = DialogButtons.Yes | DialogButtons.No);
        Task ShowDialogAsync<T>() where T : class;
        Task ShowErrorAsync(Exception error);
        DialogResult ShowOpenFolderDialogModal(ref string path, string description = null);
        DialogResult ShowSaveFileDialog(ref string filePath, string filter);
    }

    /// <summary>A dialog's content that closes its dialog through the callback it is given.</summary>
    public interface ICloseable
    {
        void SetCloseCallback(Action cb);
    }
}

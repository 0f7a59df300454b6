/*
 * Builds the shared file-dialog wrapper around a new SaveFileDialog that asks before overwriting
 * an existing file; the wrapper disposes it.
 */
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Dialogs
{
    /// <summary>
    /// The file-save dialog of the tool.
    /// </summary>
    internal sealed class FileSavePopupDialogWrapper : FilePopupDialogWrapper<SaveFileDialog>, IFileSavePopupDialog
    {
        public FileSavePopupDialogWrapper(IToolBase toolBase)
            : base(toolBase, new SaveFileDialog { OverwritePrompt = true })
        {
        }
    }
}

using System;
using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Tells the handler of a transfer form's apply button which transfer process the form shows; the handler sets
    /// <see cref="CloseDialog"/> when the form is to close.
    /// </summary>
    public class ApplyButtonClickedEventArgs : EventArgs
    {
        public ApplyButtonClickedEventArgs(ITransferProcess transferProcess)
        {
            TransferProcess = transferProcess;
        }

        public ITransferProcess TransferProcess { get; }

        public bool CloseDialog { get; set; }
    }
}

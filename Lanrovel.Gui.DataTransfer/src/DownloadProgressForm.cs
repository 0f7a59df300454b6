using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Runs the transfers a download's preparation made, each device with its progress and state; closing it while
    /// they run aborts them.
    /// </summary>
    internal class DownloadProgressForm : GenericTransferForm
    {
        public void Initialize(DownloadSelection selection, ITransferProcess transferProcess, string title, bool autoStart)
        {
            Text = title;
            AutoStart = autoStart;
            CloseButtonText = Resources.Close;
            Initialize(transferProcess);
        }

        /// <summary>
        /// Whether every transfer has ended successfully.
        /// </summary>
        public bool TransferSuccessful => TransferProcess != null && !TransferProcess.IsRunning && TransferProcess.Successful;
    }
}

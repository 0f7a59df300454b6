using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.ParameterSetTransfer;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// Uploads the parameter sets of the devices and shows each upload's progress and state; for a parameter list
    /// to print it closes by itself once all have been uploaded. <see cref="UploadStatus"/> tells how it ended.
    /// </summary>
    public class UploadParameterSetForm : GenericTransferForm
    {
        public UploadParameterSetForm()
        {
            Text = Resources.UploadFormTitle;
            AutoStart = true;
        }

        public bool IsPrintingParameterList
        {
            get { return AutoClose; }
            set { AutoClose = value; }
        }

        public ReadOnlyCollection<ITransfer> Transfers => TransferProcess.Transfers;

        /// <summary>
        /// Finished when every upload succeeded, cancelled when one was aborted, an error otherwise; not started
        /// while the process has not finished.
        /// </summary>
        public TransferState UploadStatus { get; private set; } = TransferState.NotStarted;

        public void InitializeParameterSetUpload(ReadOnlyCollection<IDevice> devices)
        {
            var dataTransferManager = SystemManager.GetService<IDataTransferManager>();
            var parameterSetUpload = SystemManager.GetService<IParameterSetUpload>();
            var process = dataTransferManager.CreateTransferProcess();
            foreach (var device in devices)
            {
                dataTransferManager.Add(process, parameterSetUpload.GetParameterSetUploadTransfer(device));
            }

            Initialize(process);
        }

        protected override void OnProcessFinished()
        {
            UploadStatus = TransferProcess.Successful ? TransferState.TransferFinished
                : Transfers.Any(transfer => transfer.State == TransferState.Aborted) ? TransferState.CanceledByUser
                : TransferState.ErrorOccurred;
            base.OnProcessFinished();
        }
    }
}

/*
 * Wraps a device application download so that, after the inner transfer returns, the caller's
 * thread waits for the device to answer again. Device, State and IsSequential come straight from
 * the wrapped transfer. Execute hands this wrapper to the inner transfer as its message handler.
 * The explicit handler methods pass each notification on to the caller's handler with the wrapper
 * as sender. The caller's handler is stored when Execute starts, and while it is null every
 * forwarded notification is dropped by the null-conditional calls.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.Parameter;
using System;
using System.Threading;


namespace Lanrovel.Gui.DataTransfer
{
    public class DownloadDeviceApplicationTransfer : ITransfer, ITransferMessageHandler
    {
        public DownloadDeviceApplicationTransfer(ILforceProjectsFilesDownloadTransfer lforceProjectsFilesDownloadTransfer)
        {
            LforceProjectsFilesDownloadTransfer = lforceProjectsFilesDownloadTransfer;
        }


        public ILforceProjectsFilesDownloadTransfer LforceProjectsFilesDownloadTransfer { get; }


        #region ITransfer Members

        public IDevice Device
        {
            get { return LforceProjectsFilesDownloadTransfer.Device; }
        }

        public TransferState State
        {
            get { return LforceProjectsFilesDownloadTransfer.State; }
        }

        public bool IsSequential
        {
            get { return LforceProjectsFilesDownloadTransfer.IsSequential; }
        }

        private ITransferMessageHandler MessageHandler { get; set; }

        #endregion


        #region ITransfer Members

        /// <summary>
        /// Runs synchronously and blocks the calling thread, first for the inner transfer and then
        /// for the polling. Example: if the device answers 12 s after the transfer returns, the
        /// first read happens at 5 s and the failed reads repeat each second. The read at about 12
        /// s succeeds, followed by a 3 s pause and the write at about 15 s. With no answer by 60 s,
        /// the timeout message is sent and no write happens.
        /// </summary>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            MessageHandler = messageHandler;
            // Passing this wrapper rather than the caller's handler routes every inner
            // notification through the forwarding methods below.
            LforceProjectsFilesDownloadTransfer.Execute(this);
            messageHandler.NotifyMessage(this, Resources.WaitForReboot);
            IDeviceManager manager = SystemManager.GetService<IDeviceManager>();
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            IParameter parameterDeviceName = manager.GetDeviceNameParameter(Device);
            // The deadline is fixed before the initial 5 s sleep, so that sleep counts against the
            // one-minute limit.
            DateTime testEndTime = DateTime.Now.AddMinutes(1);
            Thread.Sleep(5000);

            // If the device has no device-name parameter, the loop is skipped and the method ends
            // after the initial sleep without reading anything.
            while (parameterDeviceName != null)
            {
                if (DateTime.Now > testEndTime)
                {
                    messageHandler.NotifyMessage(this, Resources.WaitForRebootTimeout);
                    return;
                }

                IParameterResult parameterResultDeviceName = parameterManager.Read(parameterDeviceName);

                // A null or failed read is taken to mean the device is not reachable yet; it
                // sleeps one second and checks the deadline again.
                if (parameterResultDeviceName == null || parameterResultDeviceName.HasError)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                Thread.Sleep(3000);

                // The value just read is written back unchanged to the hardware data source, and
                // the loop ends after this single write.
                parameterManager.Write(parameterResultDeviceName.ParameterValue, ParameterValueDataSource.Hardware);
                break;
            }

            MessageHandler = null;
        }


        /// <summary>
        /// Only the inner transfer is told to abort; this call does not interrupt the reboot wait
        /// in Execute.
        /// </summary>
        public void Abort()
        {
            LforceProjectsFilesDownloadTransfer.Abort();
        }

        #endregion


        #region ITransferMessageHandler Members

        /// <summary>
        /// Each forwarding method ignores the transfer argument and reports this wrapper instead,
        /// so the caller sees one transfer rather than the inner one.
        /// </summary>
        void ITransferMessageHandler.NotifyProgress(ITransfer transfer, int current, int max, string message)
        {
            MessageHandler?.NotifyProgress(this, current, max, message);
        }

        void ITransferMessageHandler.NotifyError(ITransfer transfer, string message)
        {
            MessageHandler?.NotifyError(this, message);
        }

        void ITransferMessageHandler.NotifyFinished(ITransfer transfer)
        {
            MessageHandler?.NotifyFinished(this);
        }

        void ITransferMessageHandler.NotifyProcessFinished(ITransferProcess transferProcess)
        {
            MessageHandler?.NotifyProcessFinished(transferProcess);
        }

        void ITransferMessageHandler.NotifyMessage(ITransfer transfer, string message)
        {
            MessageHandler?.NotifyMessage(this, message);
        }

        public void NotifyAborting(ITransferProcess transferProcess)
        {
            MessageHandler?.NotifyAborting(transferProcess);
        }

        #endregion
    }
}

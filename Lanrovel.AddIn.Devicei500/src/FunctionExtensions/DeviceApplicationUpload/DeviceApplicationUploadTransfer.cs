using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Model.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.Engineering;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Parameter;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions.DeviceApplicationUpload
{
    /// <summary>
    /// Implements uploading the parameter set of a i500 device from the device.
    /// </summary>
    public class DeviceApplicationUploadTransfer : ITransfer, IParameterSetTransferNotification
    {
        /// <summary>
        /// Constructor.
        /// <param>The device.</param>
        /// </summary>
        public DeviceApplicationUploadTransfer(IDevice device)
        {
            // Kept as given; the strategy lookup in Execute only reads it at run time.
            Device = device;
        }

        /// <summary>
        /// The device.
        /// </summary>
        public IDevice Device { get; }

        /// <summary>
        /// The current state.
        /// </summary>
        public TransferState State { get; private set; }

        /// <summary>
        /// Is the transfer sequential?
        /// </summary>
        public bool IsSequential { get; }

        /// <summary>
        /// Parameter values which could be read from the device.
        /// </summary>
        public IEnumerable<IParameterValue> ParameterValues { get; private set; }

        /// <summary>
        /// Message handler for notifications.
        /// </summary>
        private ITransferMessageHandler MessageHandler { get; set; }

        /// <summary>
        /// Has the transfer been aborted?
        /// </summary>
        private bool IsAborted { get; set; }

        /// <summary>
        /// Are there errors from explicit error messages from the strategy?
        /// </summary>
        private bool HasUploadErrors { get; set; }

        /// <summary>
        /// The parameter set upload strategy.
        /// </summary>
        private IParameterSetUpload ParameterSetUploadStrategy { get; set; }

        /// <summary>
        /// Execute the application upload.
        /// <param name="messageHandler">Message handler for notifications.</param>
        /// </summary>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            // Set the message handler for progess notifications
            MessageHandler = messageHandler;

            // Flag transfer is running
            State = TransferState.Runs;

            // Reset cancel and error flags
            IsAborted = false;
            HasUploadErrors = false;

            // Reset results
            ParameterValues = null;

            // Every path below ends in exactly one of Successful, Canceled or Error, and
            // NotifyFinished is always sent afterwards.
            try
            {
                var deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
                // Looked up per run so Abort can forward to the active strategy; it stays null
                // until this point.
                ParameterSetUploadStrategy = deviceStrategyManager.GetStrategy<IParameterSetUpload>(Device);
                // A strategy that exists but reports no upload support is treated the same as a
                // missing one.
                if (ParameterSetUploadStrategy == null || !ParameterSetUploadStrategy.HasParameterSetUpload)
                {
                    throw new Exception(Strings.UploadErrorNoStrategy);
                }

                // Upload parameter set
                ParameterValues = ParameterSetUploadStrategy.UploadParameterSet(this);
                // Cleared right after the upload returns so a late Abort no longer reaches a
                // finished strategy.
                ParameterSetUploadStrategy = null;

                // Was there an error?
                if (HasUploadErrors)
                {
                    // Errors are checked before the abort flag, so a run with both reported errors
                    // and an abort ends as Error, not Canceled.
                    throw new Exception(Strings.ParameterSetUploadFailed);
                }

                // Aborted?
                if (IsAborted)
                {
                    throw new TransferAbortedException();
                }

                // Flag transfer is finished
                messageHandler.NotifyProgress(this, 100, 100, "");
                // The progress handler may trigger Abort synchronously, so the flag is checked
                // again after the final 100 of 100 report.
                if (IsAborted)
                {
                    throw new TransferAbortedException();
                }

                // Flag transfer is successfully ended
                State = TransferState.Successful;
            }
            catch (TransferAbortedException)
            {
                // A cancellation sends no error message, only the finish notification.
                State = TransferState.Canceled;
            }
            catch (Exception exception)
            {
                State = TransferState.Error;
                // The exception text is the only error detail passed on; a failed strategy lookup
                // surfaces here too.
                messageHandler.NotifyError(this, exception.Message);
            }

            messageHandler.NotifyFinished(this);
            // Cleared so notifications arriving after the run are dropped by the null checks
            // below.
            MessageHandler = null;
        }

        /// <summary>
        /// Abort the application upload.
        /// </summary>
        public void Abort()
        {
            // Set abort flag.
            IsAborted = true;

            // Notify strategy.
            ParameterSetUploadStrategy?.Abort();
        }

        /// <summary>
        /// Notify the progress of the application upload.
        /// </summary>
        /// <param name="current">Current progress value</param>
        /// <param name="max">Max progress value</param>
        /// <param name="message">Progress message</param>
        public void NotifyProgress(int current, int max, string message)
        {
            // Progress reported outside a running Execute is silently ignored.
            MessageHandler?.NotifyProgress(this, current, max, message);
        }

        /// <summary>
        /// Notify error during the application upload.
        /// </summary>
        /// <param name="transferError">Transfer error information</param>
        public void NotifyError(object transferError)
        {
            // register error
            NotifyErrorPrivate(transferError, true);
        }

        /// <summary>
        /// Notify error of a parameter during the application upload.
        /// </summary>
        /// <param name="parameterResult">Information about a parameter and its error</param>
        public void NotifyError(IParameterResult parameterResult)
        {
            object transferError = parameterResult?.Error;
            if (parameterResult?.Parameter != null)
            {
                // Prefixes the parameter id, e.g. an id string "P1" and error "timeout" yield "P1:
                // timeout"; without a parameter the bare error is used.
                transferError = parameterResult.Parameter.Id.IdString + ": " + parameterResult.Error;
            }

            // register error
            NotifyErrorPrivate(transferError, true);
        }

        /// <summary>
        /// Notify error during the application upload.
        /// </summary>
        /// <param name="transferError">Transfer error information.</param>
        /// <param name="registerError">If false, do not register error.</param>
        private void NotifyErrorPrivate(object transferError, bool registerError)
        {
            if (registerError)
            {
                // Any registered error makes Execute fail once the upload returns, even if values
                // were read.
                HasUploadErrors = true;
            }

            // A null error is sent as an empty string rather than skipped.
            MessageHandler?.NotifyError(this, transferError != null ? transferError.ToString() : "");
        }
    }
}

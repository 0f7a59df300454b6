using Lanrovel.AddIn.Device8400.FunctionExtensions.Export;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Safety;
using Lanrovel.Services.Device;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.Password;
using Lanrovel.Services.Safety;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using System;
using System.Collections.Generic;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Transfers
{
    /// <summary>
    ///     Implements a data transfer that uploads the parameter set and the safety data of a device.
    /// </summary>
    public class DeviceApplicationUploadTransfer : ITransfer, IParameterSetTransferNotification
    {
        /// <summary>
        /// Lives only during the safety upload, so that Abort can cancel it. It is cleared in the
        /// finally block.
        /// </summary>
        private CancelationToken safetyCancelationToken;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DeviceApplicationUploadTransfer" /> class.
        /// </summary>
        /// <param name="device">The device parameters shall be uploaded from.</param>
        public DeviceApplicationUploadTransfer(IDevice device)
        {
            Device = device;
        }

        /// <summary>
        ///     Gets the device the parameters shall be uploaded from.
        /// </summary>
        /// <value>The device the parameters shall be uploaded from.</value>
        public IDevice Device { get; }

        /// <summary>
        ///     Gets the current state of the upload transfer.
        /// </summary>
        /// <value>The current state of the upload transfer.</value>
        public TransferState State { get; private set; }

        /// <summary>
        ///     Gets the information, whether the data transfer has to run sequentially.
        /// </summary>
        public bool IsSequential { get; }

        /// <summary>
        ///     Gets the resulting parameter data values of the upload transfer, when the upload was successful.
        /// </summary>
        /// <value>The resulting parameter data values of the upload transfer.</value>
        public IEnumerable<IParameterValue> ParameterValues { get; private set; }

        /// <summary>
        /// Gets the safety data of the device.
        /// </summary>
        /// <value>The safety data of the device.</value>
        public ISafetyData SafetyData { get; private set; }

        /// <summary>
        /// Gets or sets the export options
        /// </summary>
        public WriteDeviceApplicationFileOptions ExportOptions { get; set; }

        private ITransferMessageHandler MessageHandler { get; set; }
        private bool IsAborted { get; set; }
        private bool HasUploadErrors { get; set; }
        private IParameterSetUpload ParameterSetUploadStrategy { get; set; }


        /// <summary>
        ///     Executes the upload transfer with possible message notifications.
        /// </summary>
        /// <param name="messageHandler">The object implementing upload message notifications.</param>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            MessageHandler = messageHandler;
            State = TransferState.Busy;
            IsAborted = false;
            HasUploadErrors = false;
            ParameterValues = null;
            SafetyData = null;

            try
            {
                var passwordManager = SystemManager.GetService<IPasswordManager>();
                // A protected device is refused before any progress is reported.
                if (passwordManager.HasPasswordFunctionality(this.Device) && passwordManager.IsProtected(this.Device))
                {
                    throw new Exception(Strings.UploadErrorDeviceProtected);
                }

                // Progress split: 0 to 5 covers the start, 5 to 70 the parameter set upload
                // (scaled in NotifyProgress), 70 to 100 the safety data.
                messageHandler.NotifyProgress(this, 5, 100);
                if (IsAborted)
                {
                    throw new TransferAbortedException();
                }

                var strategyManager = SystemManager.GetService<IDeviceStrategyManager>();
                ParameterSetUploadStrategy = strategyManager.GetStrategy<IParameterSetUpload>(this.Device);
                if (ParameterSetUploadStrategy == null || !ParameterSetUploadStrategy.HasParameterSetUpload)
                {
                    throw new Exception(Strings.UploadErrorNoStrategy);
                }

                ParameterValues = ParameterSetUploadStrategy.UploadParameterSet(this);
                // Cleared right after the upload, so that a later Abort no longer reaches the
                // finished strategy.
                ParameterSetUploadStrategy = null;

                // Errors count here only if NotifyError registered them; ignored read-only
                // parameters do not fail the upload.
                if (HasUploadErrors)
                {
                    throw new Exception(Strings.ParameterSetUploadFailed);
                }

                if (IsAborted)
                {
                    throw new TransferAbortedException();
                }

                messageHandler.NotifyProgress(this, 70, 100);
                if (IsAborted)
                {
                    throw new TransferAbortedException();
                }

                // Safety data is uploaded only when both safety files exist on the device. A
                // missing upload result is reported but does not fail the transfer.
                if (CheckIfSafetyDataExists(messageHandler))
                {
                    var safetyManager = SystemManager.GetService<ISafetyManager>();
                    if (safetyManager.HasParameterisedSafetyOption(this.Device, HostApplication.Default))
                    {
                        this.safetyCancelationToken = new CancelationToken();
                        this.SafetyData = safetyManager.UploadSafetyData(this.Device, this.safetyCancelationToken);
                        if (this.SafetyData == null)
                        {
                            messageHandler.NotifyError(this, Strings.SafetyDataNotPresent);
                        }
                    }
                }

                messageHandler.NotifyProgress(this, 100, 100);
                if (IsAborted)
                {
                    throw new TransferAbortedException();
                }

                State = TransferState.Successful;
            }
            catch (TransferAbortedException)
            {
                State = TransferState.Aborted;
            }
            catch (Exception exception)
            {
                State = TransferState.Failed;
                messageHandler.NotifyError(this, exception.Message);
            }
            finally
            {
                safetyCancelationToken = null;
            }

            // NotifyFinished is sent for every outcome: success, abort and failure.
            messageHandler.NotifyFinished(this);
            MessageHandler = null;
        }

        private bool CheckIfSafetyDataExists(ITransferMessageHandler messageHandler)
        {
            var gciManager = SystemManager.GetService<IGciManager>();
            var connection = gciManager.GetGciConnection(this.Device);
            if (connection == null)
            {
                return false;
            }

            try
            {
                // A null size means the file is absent. The connection is always closed, even when
                // an exception makes the check return false.
                if (gciManager.GetFileSize(connection, "Device:\\NVM\\safety\\SafePWD.pwd") == null)
                {
                    messageHandler.NotifyMessage(this, Strings.NoSafetyDataPresent);
                    return false;
                }

                if (gciManager.GetFileSize(connection, "Device:\\NVM\\safety\\SafePar.ssf") == null)
                {
                    messageHandler.NotifyMessage(this, Strings.NoSafetyDataPresent);
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                gciManager.CloseConnection(connection);
            }

            return true;
        }

        /// <summary>
        ///     Aborts the running upload transfer.
        /// </summary>
        public void Abort()
        {
            IsAborted = true;
            safetyCancelationToken?.Abort();
            ParameterSetUploadStrategy?.Abort();
        }


        /// <summary>
        ///     Notifies that some progress has been made.
        /// </summary>
        /// <param name="current">The completed amount of actions betweeen 0 and max.</param>
        /// <param name="max">The maximum amount of actions.</param>
        /// <param name="message">The progress message.</param>
        public void NotifyProgress(int current, int max, string message)
        {
            // Maps the strategy's progress into the 5 to 70 band. For example, 50 of 100 gives
            // 50*65/100+5 = 37. A max of zero would throw DivideByZeroException.
            var progress = current * 65 / max + 5;
            MessageHandler?.NotifyProgress(this, progress, 100, message);
        }

        /// <summary>
        ///     Notifies that an error has occured during upload. Treat errors on setting parameters as non error reports.
        /// </summary>
        /// <param name="transferError">Object describing the error.</param>
        public void NotifyError(Object transferError)
        {
            NotifyErrorPrivate(transferError, true);
        }

        /// <summary>
        ///     Notifies that an parameter result error has occured during upload. Treat errors on setting parameters as non error reports.
        /// </summary>
        /// <param name="parameterResult">Object describing the error.</param>
        public void NotifyError(IParameterResult parameterResult)
        {
            bool registerError = true;
            // Errors on parameters C15000 to C15999 that are not settings are reported but do not
            // fail the upload.
            if (parameterResult?.Parameter != null
                && parameterResult.Parameter is ICodeParameter codeParam
                && codeParam.Code >= 15000 && codeParam.Code <= 15999
                && !codeParam.Attributes.IsSetting())
            {
                registerError = false;
            }

            object error = parameterResult?.Error;
            if (parameterResult?.Parameter != null)
            {
                error = parameterResult.Parameter.Id.IdString + ": " + parameterResult.Error;
            }

            NotifyErrorPrivate(error, registerError);
        }

        private void NotifyErrorPrivate(Object transferError, bool registerError)
        {
            if (registerError)
            {
                HasUploadErrors = true;
            }

            if (transferError != null)
            {
                MessageHandler?.NotifyError(this, transferError.ToString());
            }
            else
            {
                MessageHandler?.NotifyError(this, "");
            }
        }
    }
}

namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Transfers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanrovel.Model.DataTransferManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Packages;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.Safety;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Services.Password;
    using Lanrovel.Services.Safety;
    using Lanrovel.Strategies.ParameterSetTransfer;
    using Lanrovel.Engineering;
    using Lanrovel.SystemFacade.ParameterSetTransfer;

    /// <summary>Wrapper for transferring all deviceData from the device to the engineering tool.</summary>
    internal class UploadAllDataTransfer : ITransfer, IParameterSetTransferNotification
    {
        #region Fields

        // Handle for cancelation of safety strategy
        private CancelationToken mSafetyCancelationToken;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="UploadAllDataTransfer" /> class</summary>
        /// <param name="sourceDevice">Source device to upload from</param>
        /// <param name="targetDevice">Target device which shall receive the data</param>
        public UploadAllDataTransfer(
            IDevice sourceDevice,
            IDevice targetDevice)
        {
            this.Device = sourceDevice;
            this.TargetDevice = targetDevice;
        }

        #endregion

        #region Properties

        /// <summary>Gets the target parameter values</summary>
        public ReadOnlyCollection<IParameterValue> TargetParameterValues { get; private set; }

        /// <summary>Gets the safety target data</summary>
        public ISafetyData TargetSafetyData { get; private set; }

        /// <summary>Gets or sets the message handler</summary>
        private ITransferMessageHandler MessageHandler { get; set; }

        /// <summary>Gets or sets a value indicating whether the transfer is aborted</summary>
        private bool IsAborted { get; set; }

        /// <summary>Gets or sets the device parameter write strategy</summary>
        private IParameterSetUpload ParameterSetUploadStrategy { get; set; }

        #endregion

        #region ITransfer Members

        /// <summary>Gets the target device</summary>
        public IDevice TargetDevice { get; private set; }

        /// <summary>Gets the source device</summary>
        public IDevice Device { get; private set; }

        /// <summary>Gets the transfer state</summary>
        public TransferState State { get; private set; }

        /// <summary>
        /// Gets a value whether the <see cref="ITransfer"/> is to be executed sequentially after another one. Return false for 
        /// exceuting all <see cref="ITransfer"/> in parallel.
        /// </summary>
        public bool IsSequential
        {
            get
            {
                // Lets this transfer run in parallel with the others.
                return false;
            }
        }

        /// <summary>Executes the retrieve transfer</summary>
        /// <param name="messageHandler">Message handler for callbacks</param>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            this.MessageHandler = messageHandler;
            this.State = TransferState.Running;
            this.IsAborted = false;

            try
            {
                var passwordManager = SystemManager.GetService<IPasswordManager>();
                // A protected device is refused before any data is read. The exception goes to the
                // general catch, which sets Error and reports its message.
                if (passwordManager.HasPasswordFunctionality(this.Device) && passwordManager.IsProtected(this.Device))
                {
                    throw new Exception(Strings.UploadErrorDeviceProtected);
                }

                //// Read device data
                messageHandler.NotifyProgress(this, 5, 100, string.Empty);
                if (this.IsAborted)
                {
                    throw new TransferAbortedException();
                }

                //// Gets the parameterSetUpload strategy for the device
                var deviceStrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
                // Kept in a property so that Abort, called while UploadParameterSet is still
                // running, can pass the abort on to the strategy.
                this.ParameterSetUploadStrategy = deviceStrategyManager.GetStrategy<IParameterSetUpload>(this.Device);

                if (this.ParameterSetUploadStrategy == null || !this.ParameterSetUploadStrategy.HasParameterSetUpload)
                {
                    throw new Exception(Strings.UploadErrorNoStrategy);
                }

                // The strategy reports progress and errors back through this instance, so
                // MessageHandler has to be set before this call.
                ReadOnlyCollection<IParameterValue> uploadedParameterValues = this.ParameterSetUploadStrategy
                    .UploadParameterSet(this);
                // Cleared once the upload returns, so a later Abort no longer reaches the
                // strategy.
                this.ParameterSetUploadStrategy = null;

                if (this.IsAborted)
                {
                    throw new TransferAbortedException();
                }

                // The uploaded count is an upper bound, because skipped parameters are never
                // added.
                var targetParameterValues = new List<IParameterValue>(uploadedParameterValues.Count);

                // Data was successfully retrieved, now create new parameter values from the results
                if (this.IsAborted)
                {
                    throw new TransferAbortedException();
                }

                var deviceParameterManager = SystemManager.GetService<IParameterManager>();

                // Build target parameter set and check if single parameters of the source parameter set are valid in the target.
                // This is necessary, e.g. for devices with different power sizes (options): there may be trips in the source parameter set that have not been installed in the target parameter set.
                foreach (var sourceParameterValue in uploadedParameterValues)
                {
                    var ps = sourceParameterValue.Parameter.Id;

                    // Without a target device, values are checked against the source device
                    // itself.
                    var device = this.TargetDevice ?? this.Device;

                    // Get target parameter
                    var targetParameter = deviceParameterManager.GetParameter(device, ps);
                    // A parameter missing on the target is reported and skipped rather than
                    // failing the transfer. TargetParameterValues can therefore hold fewer entries
                    // than were uploaded.
                    if (targetParameter == null)
                    {
                        messageHandler.NotifyError(this, string.Format(Strings.ParameterNotFoundAtTarget, ps));
                        continue;
                    }

                    // Create target parameter value
                    var targetParameterValue = deviceParameterManager.CreateParameterValue(targetParameter, sourceParameterValue.Value, null);

                    // Check and collect
                    if (!targetParameterValue.IsValid)
                    {
                        messageHandler.NotifyError(this, string.Format(Strings.ParameterValueNotValidAtTarget, ps));
                        continue;
                    }

                    targetParameterValues.Add(targetParameterValue);
                }

                // Assigned only after the loop completes. An abort or error before this point
                // leaves the property as it was.
                this.TargetParameterValues = new ReadOnlyCollection<IParameterValue>(targetParameterValues);

                messageHandler.NotifyProgress(this, 70, 100, string.Empty);
                if (this.IsAborted)
                {
                    throw new TransferAbortedException();
                }

                //// Read safety data
                var safetyManager = SystemManager.GetService<ISafetyManager>();

                // Check if SafetyData are supported in this context
                if (safetyManager.HasParameterisedSafetyOption(this.Device, HostApplication.Unknown))
                {
                    // A new token is made for each run so that Abort can cancel a safety upload in
                    // progress. The finally block clears it again, so a later Abort never touches
                    // a finished run.
                    this.mSafetyCancelationToken = new CancelationToken();
                    this.TargetSafetyData = safetyManager.UploadSafetyData(this.Device, this.mSafetyCancelationToken);

                    // Missing safety data is reported as an error, but the transfer still ends as
                    // Finished.
                    if (this.TargetSafetyData == null)
                    {
                        messageHandler.NotifyError(this, Strings.SafetyDataNotPresent);
                    }
                }

                messageHandler.NotifyProgress(this, 100, 100, string.Empty);
                if (this.IsAborted)
                {
                    throw new TransferAbortedException();
                }

                this.State = TransferState.Finished;
            }
            catch (TransferAbortedException)
            {
                // An abort sets the state only and reports no error.
                this.State = TransferState.Aborted;
            }
            catch (Exception ex)
            {
                this.State = TransferState.Error;
                messageHandler.NotifyError(this, ex.Message);
            }
            finally
            {
                this.mSafetyCancelationToken = null;
            }

            // Always sent once, whether the run finished, aborted or failed.
            messageHandler.NotifyFinished(this);

            // Cleared after NotifyFinished so that late strategy callbacks are dropped by the null
            // checks in the callbacks.
            this.MessageHandler = null;
        }

        /// <summary>Aborts working</summary>
        public void Abort()
        {
            this.IsAborted = true;
            if (this.mSafetyCancelationToken != null)
            {
                this.mSafetyCancelationToken.Abort();
            }

            if (this.ParameterSetUploadStrategy != null)
            {
                this.ParameterSetUploadStrategy.Abort();
            }
        }

        #endregion

        #region IParameterSetTransferNotification Members

        /// <summary>Callback for progress report</summary>
        /// <param name="current">Number of parameter/byte already processed</param>
        /// <param name="max">Total number of parameter/byte</param>
        /// <param name="message">Message of the operation</param>
        public void NotifyProgress(int current, int max, string message)
        {
            if (this.MessageHandler == null)
            {
                return;
            }

            // Maps the strategy's progress into the 5..70 band of the overall bar, between the 5
            // reported before the upload and the 70 reported after it. Example: current 50, max
            // 200 gives 50*65/200 = 16 in integer division, plus 5 = 21. Multiplying before
            // dividing keeps small steps from rounding to zero. A max of zero throws
            // DivideByZeroException.
            var currentValue = current * 65 / max + 5;
            this.MessageHandler.NotifyProgress(this, currentValue, 100, message);
        }

        /// <summary>Callback for error report</summary>
        /// <param name="transferError">Error from the transfer</param>
        public void NotifyError(object transferError)
        {
            if (this.MessageHandler == null)
            {
                return;
            }

            if (transferError != null)
            {
                this.MessageHandler.NotifyError(this, transferError.ToString());
            }
            else
            {
                // A null error is still reported, with an empty message.
                this.MessageHandler.NotifyError(this, string.Empty);
            }
        }

        /// <summary>Callback for error report</summary>
        /// <param name="parameterResult">Error from the transfer</param>
        public void NotifyError(IParameterResult parameterResult)
        {
            // Error is typed object, so the object overload is called. A null parameterResult throws
            // NullReferenceException.
            this.NotifyError(parameterResult.Error);
        }
        #endregion
    }
}

/*
 * Reads every parameter value of the source device, rebuilds each downloadable one on the matching
 * parameter of the target device, and hands the result to the target's parameter-set download
 * strategy as one set. While Execute runs, the strategy reports progress and errors back through
 * the notification methods, which forward them to the message handler stored for that run. Abort
 * sets a flag that Execute checks between read results and after the download, and it also cancels
 * the strategy once one has been obtained. State goes from Busy to Successful, Failed or Aborted,
 * then NotifyFinished is raised.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Lanrovel.AddIn.Device8400.FunctionExtensions.Transfers
{
    /// <summary>
    /// Copies every downloadable parameter value read from the source device onto the matching
    /// parameter of the target device.
    /// </summary>
    internal class DownloadAllDataTransfer : ITransfer, IParameterSetTransferNotification
    {
        /// <summary>
        /// The target is stored as Device, which is the device whose parameters receive the values
        /// and whose strategy performs the download.
        /// </summary>
        public DownloadAllDataTransfer(IDevice sourceDevice, IDevice targetDevice)
        {
            this.Device = targetDevice;
            this.SourceDevice = sourceDevice;
        }

        /// <summary>
        /// Set only while Execute runs and cleared at its end, so strategy callbacks arriving
        /// outside a run reach no handler.
        /// </summary>
        private ITransferMessageHandler MessageHandler { get; set; }
        private bool IsAborted { get; set; }
        /// <summary>
        /// Stays null until Execute reaches the strategy lookup, so an Abort before that point only
        /// sets the flag.
        /// </summary>
        private IParameterSetDownload ParameterSetDownloadStrategy { get; set; }
        public IDevice SourceDevice { get; private set; }
        public IDevice Device { get; private set; }
        public TransferState State { get; private set; }
        public bool IsSequential
        {
            get
            {
                return false;
            }
        }

        public void Execute(ITransferMessageHandler messageHandler)
        {
            MessageHandler = messageHandler;
            State = TransferState.Busy;
            // Clearing here means an Abort called before Execute starts has no effect on this run.
            IsAborted = false;

            try
            {
                IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
                var parameters = parameterManager.GetParameters(SourceDevice);
                // All source values are read before the first abort check, so an abort during the
                // read is noticed only when the first result is inspected.
                var readValues = parameterManager.Read(parameters);

                // The source parameter count is an upper bound on the values collected here.
                var parameterValues = new List<IParameterValue>(parameters.Count);
                // Parameters missing at the target, or whose value is invalid there, are reported
                // and skipped. The download still runs with the rest.
                foreach (var result in readValues)
                {
                    if (IsAborted)
                    {
                        throw new TransferAbortedException();
                    }

                    var readValue = result.ParameterValue;
                    // Results without a value and non-downloadable parameters are skipped without
                    // any error message.
                    if (readValue != null && readValue.Parameter.Attributes.IsDownloadable())
                    {
                        ParameterId paramId = readValue.Parameter.Id;
                        IParameter parameter = parameterManager.GetParameter(Device, paramId);
                        if (parameter == null)
                        {
                            messageHandler.NotifyError(this, string.Format(Strings.ParameterNotFoundAtTarget, paramId));
                        }
                        else
                        {
                            var paramValue = parameterManager.CreateParameterValue(parameter, readValue.Value);
                            if (!paramValue.IsValid)
                            {
                                messageHandler.NotifyError(this, string.Format(Strings.ParameterValueNotValidAtTarget, paramId));
                            }
                            else
                            {
                                // Values are created on the target's parameter, so they validate
                                // against the target's ranges and not the source's.
                                parameterValues.Add(paramValue);   
                            }
                        }
                    }
                }

                IDeviceStrategyManager strategyManager = SystemManager.GetService<IDeviceStrategyManager>();
                ParameterSetDownloadStrategy = strategyManager.GetStrategy<IParameterSetDownload>(this.Device);
                // This check comes after the loop, so a target without a strategy still goes
                // through the full read and per-parameter errors before the generic catch marks
                // the transfer Failed.
                if (ParameterSetDownloadStrategy == null || !ParameterSetDownloadStrategy.HasParameterSetDownload)
                {
                    throw new Exception(Strings.UploadErrorNoStrategy);
                }

                // The whole set goes into a single set with index 0, which is the same index
                // passed to DownloadParameterSet.
                var paramValueDict = new Dictionary<int, ReadOnlyCollection<IParameterValue>>()
                {
                    { 0, new ReadOnlyCollection<IParameterValue>(parameterValues) },
                };

                // Passing this as the notification sink routes the strategy's progress and errors
                // through NotifyProgress and NotifyError below.
                bool successful = ParameterSetDownloadStrategy.DownloadParameterSet(0, paramValueDict, this);

                // Progress is reported as complete even when the strategy returned false.
                messageHandler.NotifyProgress(this, 100, 100);

                // An abort during the download overrides the strategy's success result.
                if (IsAborted)
                {
                    throw new TransferAbortedException();
                }

                if (successful)
                {
                    State = TransferState.Successful;
                }
                else
                {
                    State = TransferState.Failed;
                }
            }
            catch (TransferAbortedException)
            {
                // An abort reports no error and only ends with NotifyFinished.
                State = TransferState.Aborted;
            }
            catch (Exception exception)
            {
                State = TransferState.Failed;
                // Uses the messageHandler argument directly, so the error is reported even though
                // the property is cleared afterwards.
                messageHandler.NotifyError(this, exception.Message);
            }

            messageHandler.NotifyFinished(this);
            MessageHandler = null;
        }

        public void Abort()
        {
            IsAborted = true;
            // Once a strategy has been obtained, Abort also cancels it.
            if (ParameterSetDownloadStrategy != null)
            {
                ParameterSetDownloadStrategy.Abort();
            }
        }
        public void NotifyProgress(int current, int max, string message)
        {
            // The null check drops strategy progress that arrives while no Execute run is active.
            MessageHandler?.NotifyProgress(this, current, max, message);
        }

        public void NotifyError(object transferError)
        {
            if (transferError != null)
            {
                MessageHandler?.NotifyError(this, transferError.ToString());
            }
            else
            {
                // A null error is still reported, with an empty message.
                MessageHandler?.NotifyError(this, "");
            }
        }

        public void NotifyError(IParameterResult parameterResult)
        {
            // Throws NullReferenceException if parameterResult is null, unlike the object
            // overload.
            NotifyError(parameterResult.Error);
        }
    }
}

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Services.Safety;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Safety;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
   /// <summary>
   /// Class representing a upload transfer.
   /// </summary>
   public class ParameterSetUploadTransfer : IParameterSetUploadTransfer, ITransfer, IParameterSetTransferNotification
   {
      /// <summary>
      /// The tracing object is used to record exceptions from the safety upload, which are not
      /// passed to the message handler.
      /// </summary>
      private readonly ITracing tracing;
      private IDeviceStrategyManager deviceStrategyManager;
      private ISafetyManager safetyManager;
      private IParameterSetUpload strategy;
      /// <summary>
      /// Collects per-parameter read errors of the current run; Execute clears it at the start.
      /// </summary>
      private readonly List<IParameterResult> parameterErrors = new List<IParameterResult>();

      /// <summary>
      /// Non-null only while the safety upload is in progress, so Abort can cancel that step.
      /// </summary>
      private CancelationToken safetyCancelationToken;

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="device">device.</param>
      public ParameterSetUploadTransfer(IDevice device)
      {
         State = TransferState.NotStarted;
         Device = device;
         Error = null;
         // Uses the same channel test as the downloads, so all transfer kinds agree on sequential
         // mode for a device.
         IsSequential = CompleteParameterSetDownloadTransfer.IsSequentialDevice(device);
         
         tracing = SystemManager.GetTracing(this);
      }

      /// <summary>
      /// Gets or sets the device strategy manager
      /// </summary>
      [Dependency]
      public IDeviceStrategyManager DeviceStrategyManager
      {
         get
         {
            if (deviceStrategyManager == null)
            {
               SystemManager.InjectServices(this);
            }
            return deviceStrategyManager;
         }

         set
         {
            deviceStrategyManager = value;
         }
      }

      /// <summary>
      /// Gets or sets the SafetyManager
      /// </summary>
      [Dependency]
      public ISafetyManager SafetyManager
      {
         get
         {
            if (safetyManager == null)
            {
               SystemManager.InjectServices(this);
            }
            return safetyManager;
         }

         set
         {
            safetyManager = value;
         }
      }

      /// <summary>
      /// Returns the message handler to notify about sub transfers.
      /// </summary>
      public ITransferMessageHandler MessageHandler { get; private set; }

      /// <summary>
      /// The current state of the transfer.
      /// </summary>
      public TransferState State { get; private set; }

      /// <summary>
      /// Indicates whether this transfer executes only sequential or not.
      /// </summary>
      public bool IsSequential { get; private set; }

      /// <summary>
      /// Starts the execution of this transfer.
      /// </summary>
      /// <param name="messageHandler">The handler to notify about the progress of this transfer.</param>
      public void Execute(ITransferMessageHandler messageHandler)
      {
         State = TransferState.Running;
         MessageHandler = messageHandler;
         // Clearing here keeps errors from an earlier run out of ParameterErrors when the transfer
         // is executed again.
         parameterErrors.Clear();

         //get the strategy
         strategy = DeviceStrategyManager.GetStrategy<IParameterSetUpload>(Device);
         if (strategy == null)
         {
            // Without a strategy an empty collection is returned instead of null; when the
            // strategy exists but does not support upload, ParameterValues stays as it was.
            ParameterValues = new ReadOnlyCollection<IParameterValue>(new IParameterValue[0]);
            MessageHandler.NotifyError(this, Resources.NoUploadStrategy);
            State = TransferState.Error;
         }
         else if (!strategy.HasParameterSetUpload)
         {
            MessageHandler.NotifyError(this, Resources.NotSupported);
            State = TransferState.Error;
         }
         else
         {
            //upload the parameter set
            ParameterValues = strategy.UploadParameterSet(this);
            // Abort may have run during the upload; returning here keeps the Aborted state and
            // skips the safety upload.
            if (State == TransferState.Aborted)
            {
               return;
            }

            //set the state
            if (ParameterValues != null)
            {
               // A null result from the strategy means failure; an empty collection still counts
               // as completed.
               State = TransferState.Completed;
            }
            else
            {
               State = TransferState.Error;
            }
         }

         // The safety upload runs whatever the outcome of the parameter upload, including the
         // error branches above.
         try
         {
            //check whether a safety upload is available for the device
            if (SafetyManager.HasParameterisedSafetyOption(Device, HostApplication.Parameterization))
            {
               safetyCancelationToken = new CancelationToken();

               //if yes, upload the safety data
               SafetyData = SafetyManager.UploadSafetyData(Device, safetyCancelationToken);
            }
         }
         catch (Exception ex)
         {
            // A safety upload failure is only traced; the transfer state and message handler are
            // left untouched.
            tracing.Exception(ex);
         }
         finally
         {
            // The token is cleared in all cases so a later Abort does not cancel a finished safety
            // upload.
            safetyCancelationToken = null;
         }
      }

      /// <summary>
      /// Aborts the execution of this transfer.
      /// </summary>
      public void Abort()
      {
         // Before Execute has fetched a strategy, Abort returns at once and does not cancel the
         // safety token either.
         if (strategy == null) return;
         strategy.Abort();
         State = TransferState.Aborted;

         //Cancel safety
         if(safetyCancelationToken != null)
         {
            safetyCancelationToken.Abort();
         }
      }

      /// <summary>
      /// The device of the transfer.
      /// </summary>
      public IDevice Device { get; private set; }

      /// <summary>
      /// The read parameter values.
      /// </summary>
      public ReadOnlyCollection<IParameterValue> ParameterValues { get; private set; }

      /// <summary>
      /// Parameter group errors
      /// </summary>
      public ReadOnlyCollection<IParameterResult> ParameterErrors
      {
         get
         {
            // A new read-only view is built on each call over the live list, so it shows errors
            // added later in the run.
            return new ReadOnlyCollection<IParameterResult>(parameterErrors);
         }
      }

      /// <summary>
      /// Safety data inside the upload
      /// </summary>
      public ISafetyData SafetyData { get; private set; }

      /// <summary>
      /// An error object or null of no error occurrred.
      /// </summary>
      public object Error { get; internal set; }

      /// <summary>
      /// Indicates whether this transfer has an error or not.
      /// </summary>
      public bool HasError
      {
         get
         {
            return Error != null;
         }
      }

      /// <summary>
      /// Notifies this transfer about proceeding.
      /// </summary>
      /// <param name="current">The current step.</param>
      /// <param name="max">The maximum number of steps.</param>
      /// <param name="message">A short message about the progress.</param>
      public void NotifyProgress(int current, int max, string message)
      {
         MessageHandler.NotifyProgress(this, current, max, message);
      }

      /// <summary>
      /// Notifies this transfer about an error.
      /// </summary>
      /// <param name="transferError">The object of the error.</param>
      public void NotifyError(object transferError)
      {
         string errorMessage = "";
         if (transferError != null)
         {
            errorMessage = transferError.ToString();
         }
         MessageHandler.NotifyError(this, errorMessage);
      }

      /// <summary>
      /// Notifies this transfer about an error while reading a parameter value.
      /// </summary>
      /// <param name="parameterResult">The result for the parameter.</param>
      public void NotifyError(IParameterResult parameterResult)
      {
         // The error is stored before it is reported, so ParameterErrors already contains it when
         // the handler runs.
         parameterErrors.Add(parameterResult);
         MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, Resources.ErrorReadingParameter, parameterResult.Parameter.Id));
      }
   }
}

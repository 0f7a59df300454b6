using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using System.Collections.Generic;
using System;
using System.Windows.Forms;

namespace Lanrovel.AddIn.Devicei400.FunctionExtensions.DeviceApplicationUpload
{
	/// <summary>
	/// Performs the device application upload as transfer.
	/// </summary>
	public class DeviceApplicationUploadTransfer : ITransfer, IParameterSetTransferNotification
   {
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceApplicationUploadTransfer" /> class.
		/// </summary>
		/// <param name="device">The device.</param>
		public DeviceApplicationUploadTransfer(IDevice device)
      {
         // IsSequential is never assigned and therefore always false.
         Device = device;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets the device that is involved in the transfer, if any.
      /// </summary>
      public IDevice Device { get; }

      /// <summary>
      /// Gets the current state of the transfer, e.g. initialized, running, ...
      /// </summary>
      public TransferState State { get; private set; }

      /// <summary>
      /// Gets a value indicating whether this instance is sequentially and/or parallel.
      /// </summary>
      public bool IsSequential { get; }

      /// <summary>
      /// Gets the parameter values loaded from the device.
      /// </summary>
      /// <value>
      /// The parameter values.
      /// </value>
      public IEnumerable<IParameterValue> ParameterValues { get; private set; }

      /// <summary>
      /// Gets or sets the message handler.
      /// </summary>
      ITransferMessageHandler MessageHandler { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance is aborted.
      /// </summary>
      /// <value>
      ///   <c>true</c> if this instance is aborted; otherwise, <c>false</c>.
      /// </value>
      bool IsAborted { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether this instance has upload errors.
      /// </summary>
      /// <value>
      ///   <c>true</c> if this instance has upload errors; otherwise, <c>false</c>.
      /// </value>
      bool HasUploadErrors { get; set; }

      /// <summary>
      /// Gets or sets the parameter set upload strategy.
      /// </summary>
      /// <value>
      /// The parameter set upload strategy.
      /// </value>
      IParameterSetUpload ParameterSetUploadStrategy { get; set; }

      #endregion

      #region Methods

      /// <summary>
      /// Executes this transfer.
      /// </summary>
      /// <param name="messageHandler">The message handler of which notifications will be forwarded to.</param>
      public void Execute(ITransferMessageHandler messageHandler)
      {
         // Per-run state is reset so the same instance can be executed again. The handler is set
         // first because upload callbacks forward through it.
         MessageHandler = messageHandler;
         State = TransferState.Running;
         IsAborted = false;
         HasUploadErrors = false;
         ParameterValues = null;

         try
         {
            var deviceStrategyManager = Engineering.SystemManager.GetService<IDeviceStrategyManager>();
            // The strategy is kept during the upload so that Abort can reach it; it is cleared
            // afterwards, so a later Abort only sets the flag.
            ParameterSetUploadStrategy = deviceStrategyManager
               .GetStrategy<IParameterSetUpload>(Device);

            // A missing strategy, or one without parameter set upload, ends the transfer as Failed
            // through the general catch.
            if (ParameterSetUploadStrategy == null
               || !ParameterSetUploadStrategy.HasParameterSetUpload)
            {
               throw new Exception(AddIn.Devicei500.Strings.UploadErrorNoStrategy);
            }

            // The strategy reports back through this object's notification methods, and any
            // reported error sets HasUploadErrors.
            ParameterValues = ParameterSetUploadStrategy.UploadParameterSet(this);
            ParameterSetUploadStrategy = null;

            // Errors are checked before abort, so a run that both reported errors and was aborted
            // ends as Failed.
            if (HasUploadErrors)
            {
               throw new Exception(AddIn.Devicei500.Strings.ParameterSetUploadFailed);
            }

            if (IsAborted)
            {
               throw new TransferAbortedException();
            }

            // Completion is reported as 100 of 100.
            messageHandler.NotifyProgress(this, 100, 100, string.Empty);

            // Catches an abort requested during the final progress notification.
            if (IsAborted)
            {
               throw new TransferAbortedException();
            }

            State = TransferState.Done;
         }
         catch (TransferAbortedException)
         {
            // An abort sets the state only and sends no error message.
            State = TransferState.Aborted;
         }
         catch (Exception exc)
         {
            // Any other exception, including a strategy lookup failure, ends as Failed with its
            // message.
            State = TransferState.Failed;
            messageHandler.NotifyError(this, exc.Message);
         }

         // Sent on every path, once State holds its final value.
         messageHandler.NotifyFinished(this);

         // After this, late callbacks from the strategy are dropped by the null-conditional calls.
         MessageHandler = null;
      }

      /// <summary>
      /// Aborts this transfer.
      /// </summary>
      public void Abort()
      {
         // The flag is set first, so Execute sees it after the upload returns even if the strategy
         // is already cleared.
         IsAborted = true;

         ParameterSetUploadStrategy?.Abort();
      }

      #endregion

      #region IParameterSetTransferNotification Members

      /// <summary>
      /// Notifies progress for the running transfer.
      /// </summary>
      /// <param name="current">The current progress.</param>
      /// <param name="max">The maximum of the progress.</param>
      /// <param name="message">The message.</param>
      public void NotifyProgress(int current, int max, string message)
      {
         MessageHandler?.NotifyProgress(this, current, max, message);
      }

      /// <summary>
      /// Notifies the error.
      /// </summary>
      /// <param name="transferError">The transfer error.</param>
      public void NotifyError(object transferError)
      {
         NotifyErrorPrivate(transferError, true);
      }

      /// <summary>
      /// Notifies the error.
      /// </summary>
      /// <param name="parameterResult">The parameter result.</param>
      public void NotifyError(IParameterResult parameterResult)
      {
         // Without a parameter the raw error object is reported; with one, the text becomes
         // "IdString: error".
         object errorObj = parameterResult?.Error;

         if (parameterResult?.Parameter != null)
         {
            errorObj = parameterResult.Parameter.Id.IdString + ": " + parameterResult.Error?.ToString();
         }

         NotifyErrorPrivate(errorObj, true);
      }

      /// <summary>
      /// Notifies for an error.
      /// </summary>
      /// <param name="transferError">The transfer error.</param>
      /// <param name="registerError">if set to <c>true</c> the error gets register, which means that in the event of an error set
      ///   the end result to not successfull.</param>
      void NotifyErrorPrivate(object transferError, bool registerError)
      {
         // Both public overloads pass true, so every reported error makes the run fail.
         if (registerError)
         {
            HasUploadErrors = true;
         }

         // A null error is forwarded as an empty string.
         MessageHandler?.NotifyError(this, transferError?.ToString() ?? string.Empty);
      }

      #endregion
   }
}

using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Xceed.FileSystem;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
   /// <summary>
   /// Class representing a download transfer.
   /// </summary>
   public class CompleteParameterSetDownloadTransfer : IParameterSetDownloadTransfer, ITransfer, IParameterSetTransferNotification
   {
      private IDeviceStrategyManager deviceStrategyManager;
      private IControllerState controllerState;
      private IApplicationState applicationState;
      private ICompleteParameterSetDownload strategy;
      private Dictionary<int, ReadOnlyCollection<IParameterValue>> values;
      private int parameterSetToLoad;
      private IDictionary<AbstractFile, string> safety;

      /// <summary>
      /// constructor.
      /// </summary>
      /// <param name="device">device.</param>
      public CompleteParameterSetDownloadTransfer(IDevice device)
      {
         // A new transfer starts as NotStarted; Execute moves it to Running and then to Completed
         // or Error, and Abort to Aborted.
         State = TransferState.NotStarted;
         Device = device;
         // Sequential mode is decided once, from the connection present when the transfer is
         // built.
         IsSequential = IsSequentialDevice(device);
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
      /// Gets or sets the controller state service
      /// </summary>
      [Dependency]
      public IControllerState ControllerState
      {
         get
         {
            if (controllerState == null)
            {
               SystemManager.InjectServices(this);
            }
            return controllerState;
         }

         set
         {
            controllerState = value;
         }
      }

      /// <summary>
      /// Gets or sets the application state service
      /// </summary>
      [Dependency]
      public IApplicationState ApplicationState
      {
         get
         {
            if (applicationState == null)
            {
               SystemManager.InjectServices(this);
            }
            return applicationState;
         }
         set
         {
            applicationState = value;
         }
      }

      /// <summary>
      /// Returns true only when the device has a connection whose channel name matches the tunnel
      /// name exactly; a missing connection manager or connection gives false.
      /// </summary>
      internal static bool IsSequentialDevice(IDevice device)
      {
         IConnectionManager cManager = SystemManager.GetService<IConnectionManager>();
         if (cManager == null) return false;

         Model.Communication.IConnection connection = cManager.GetConnection(device);
         if (connection == null) return false;

         if (connection.Channel.Name == "Lanrovel Digitec OPC Tunnel") return true;

         return false;
      }

      /// <summary>
      /// Returns the message handler to notify about sub transfers.
      /// </summary>
      public ITransferMessageHandler MessageHandler { get; private set; }

      /// <summary>
      /// Sets the parameter values for the specified parameter set.
      /// </summary>
      /// <param name="parameterSet">The parameter set that should be written. Devices supporting only one parameter set will ignore this parameter.</param>
      /// <param name="parameterValues">The values to write. The key of the dictionary is the group number of the parameter.</param>
      /// <param name="safetyData">safety data to be downloaded</param>
      public void StoreValues(int parameterSet, Dictionary<int, IEnumerable<IParameterValue>> parameterValues, IDictionary<AbstractFile, string> safetyData)
      {
         // The strategy field is set by Execute, so values cannot be replaced once execution has
         // begun.
         if (strategy != null)
         {
            throw new InvalidOperationException("Transfer already started.");
         }
         safety = safetyData;
         parameterSetToLoad = parameterSet;
         // The groups are copied into a new dictionary, so later changes to the caller's
         // dictionary do not alter what is downloaded; a duplicate key cannot occur because the
         // source is a dictionary.
         values = new Dictionary<int, ReadOnlyCollection<IParameterValue>>();
         foreach (KeyValuePair<int, IEnumerable<IParameterValue>> pair in parameterValues)
         {
            values.Add(pair.Key, new ReadOnlyCollection<IParameterValue>(pair.Value));
         }
      }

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
         // MessageHandler must be set before any notification, because the Notify callbacks used
         // by the strategy forward to it.
         State = TransferState.Running;
         MessageHandler = messageHandler;

         //get the strategy
         strategy = DeviceStrategyManager.GetStrategy<ICompleteParameterSetDownload>(Device);
         // No check on empty values here: unlike ParameterSetDownloadTransfer, a transfer with no
         // stored values still goes to the strategy.
         if (strategy == null)
         {
            MessageHandler.NotifyError(this, Resources.NoDownloadStrategy);
            State = TransferState.Error;
            return;
         }
         if (!strategy.HasParameterSetDownload)
         {
            MessageHandler.NotifyError(this, Resources.NotSupported);
            State = TransferState.Error;
            return;
         }

         //se the controller state
         if (InhibitController && ControllerState.HasControllerState(Device))
         {
            // Inhibit and stop happen before the download so the drive does not run while its
            // parameters change.
            ControllerState.SetControllerState(Device, Lanrovel.Model.Device.ControllerState.Inhibited);
         }

         //set the application state
         if (StopApplication && ApplicationState.HasApplicationState(Device) == ApplicationStateAccess.ReadWrite)
         {
            ApplicationState.SetApplicationState(Device, Lanrovel.Model.Device.ApplicationState.Stopped);
         }

         //download the parameter set
         bool downloaded = strategy.DownloadParameterSet(parameterSetToLoad, values, safety, this);

         //start/stop the application
         if (StartApplication && ApplicationState.HasApplicationState(Device) == ApplicationStateAccess.ReadWrite)
         {
            ApplicationState.SetApplicationState(Device, Lanrovel.Model.Device.ApplicationState.Running);
         }
         //set the controller state
         if (EnableController && ControllerState.HasControllerState(Device))
         {
            ControllerState.SetControllerState(Device, Lanrovel.Model.Device.ControllerState.Enabled);
         }

         //update state
         if (downloaded)
         {
            // Final state reflects only the download result, not whether the start/stop steps took
            // effect.
            State = TransferState.Completed;
         }
         else
         {
            State = TransferState.Error;
         }
      }

      /// <summary>
      /// Aborts the execution of this transfer.
      /// </summary>
      public void Abort()
      {
         // Before Execute has fetched a strategy there is nothing to abort, and the state stays as
         // it is.
         if (strategy == null) return;
         strategy.Abort();
         State = TransferState.Aborted;
      }

      /// <summary>
      /// The device of the transfer.
      /// </summary>
      public IDevice Device { get; private set; }

      /// <summary>
      /// Indicates whether the controller should be inhibited.
      /// </summary>
      public bool InhibitController { get; internal set; }

      /// <summary>
      /// Indicates whether the application should be stopped.
      /// </summary>
      public bool StopApplication { get; internal set; }

      /// <summary>
      /// Indicates whether the application should be started.
      /// </summary>
      public bool StartApplication { get; internal set; }

      /// <summary>
      /// Indicates whether the controller should be enabled.
      /// </summary>
      public bool EnableController { get; internal set; }

      /// <summary>
      /// Indicates whether the transfer should load the Lanrovel default setting
      /// </summary>
      public bool LoadLanrovelDefaultSetting { get; internal set; }

      /// <summary>
      /// Indicates whether the transfer should save the user setting
      /// </summary>
      public bool SaveUserSetting { get; internal set; }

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
         // A null error object is reported as an empty message rather than skipped.
         string errorMessage = "";
         if (transferError != null)
         {
            errorMessage = transferError.ToString();
         }
         MessageHandler.NotifyError(this, errorMessage);
      }

      /// <summary>
      /// Notifies this transfer about an error while writing a parameter value.
      /// </summary>
      /// <param name="parameterResult">The result for the parameter.</param>
      public void NotifyError(IParameterResult parameterResult)
      {
         // The parameter id is formatted with the regional culture settings into the writing-error
         // text.
         MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, Resources.ErrorWritingParameter, parameterResult.Parameter.Id));
      }
   }
}

using Lanrovel.Model.Device;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.Strategies.FactorySettings;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;
using System;
using System.Collections.Generic;
using Lanrovel.Engineering;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
   /// <summary>
   /// Class representing a download transfer.
   /// </summary>
   public class ParameterSetDownloadTransfer : IParameterSetDownloadTransfer, ITransfer, IParameterSetTransferNotification
   {
      private IDeviceStrategyManager deviceStrategyManager;
      private IControllerState controllerState;
      private ISaveParameterSet saveParameterSet;
      private ISetLanrovelDefaultSetting setLanrovelDefaultSetting;
      private IApplicationState applicationState;
      private IParameterSetDownload strategy;
      private Dictionary<int, ReadOnlyCollection<IParameterValue>> values;
      private int parameterSetToLoad;

      /// <summary>
      /// constructor.
      /// </summary>
      /// <param name="device">device.</param>
      public ParameterSetDownloadTransfer(IDevice device)
      {
         // A new transfer starts as NotStarted; Execute moves it to Running and then to Completed
         // or Error, and Abort to Aborted.
         State = TransferState.NotStarted;
         Device = device;
         // Uses the same channel test as the complete download, so both transfer kinds agree on
         // sequential mode for a device.
         IsSequential = CompleteParameterSetDownloadTransfer.IsSequentialDevice(device);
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
      /// Returns the message handler to notify about sub transfers.
      /// </summary>
      public ITransferMessageHandler MessageHandler { get; private set; }

      /// <summary>
      /// Sets the parameter values for the specified parameter set.
      /// </summary>
      /// <param name="parameterSet">The parameter set that should be written. Devices supporting only one parameter set will ignore this parameter.</param>
      /// <param name="parameterValues">The values to write. The key of the dictionary is the group number of the parameter.</param>
      public void StoreValues(int parameterSet, Dictionary<int, IEnumerable<IParameterValue>> parameterValues)
      {
         // The strategy field is set by Execute, so values cannot be replaced once execution has
         // begun.
         if (strategy != null)
         {
            throw new InvalidOperationException("Transfer already started.");
         }
         parameterSetToLoad = parameterSet;
         // The groups are copied into a new dictionary, so later changes to the caller's
         // dictionary do not alter what is downloaded.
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
         State = TransferState.Running;
         MessageHandler = messageHandler;

         // Values are counted over all groups, skipping null groups; for example groups of 3, null
         // and 0 values give 3. A total of 0 ends the transfer with an error before any device
         // access.
         int valuesToDownload = 0;
         foreach (ReadOnlyCollection<IParameterValue> groupValues in values.Values)
         {
            if (groupValues != null)
            {
               valuesToDownload += groupValues.Count;
            }
         }
         // This check needs StoreValues to have been called; otherwise values is null and the loop
         // above throws.
         if (0 == valuesToDownload)
         {
            MessageHandler.NotifyError(this, Resources.NoParameterValues);
            State = TransferState.Error;
            return;
         }

         //get the strategy
         strategy = DeviceStrategyManager.GetStrategy<IParameterSetDownload>(Device);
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
            // Inhibit and stop happen before the default reset and download so the drive does not
            // run while its parameters change.
            ControllerState.SetControllerState(Device, Lanrovel.Model.Device.ControllerState.Inhibited);
         }

         //set the application state
         if (StopApplication && ApplicationState.HasApplicationState(Device) == ApplicationStateAccess.ReadWrite)
         {
            ApplicationState.SetApplicationState(Device, Lanrovel.Model.Device.ApplicationState.Stopped);
         }

         //set the Lanrovel default setting
         bool statusLanrovelDefaultSetting = true;
         if (LoadLanrovelDefaultSetting)
         {
            statusLanrovelDefaultSetting = false;
            setLanrovelDefaultSetting = DeviceStrategyManager.GetStrategy<ISetLanrovelDefaultSetting>(Device);
            if (setLanrovelDefaultSetting != null)
            {
               if (setLanrovelDefaultSetting.CanSetLanrovelDefaultSetting)
               {
                  // The reset runs before the download, so the downloaded values are written on
                  // top of the default setting.
                  MessageHandler.NotifyMessage(this, Resources.LoadLanrovelDefaultSetting);
                  statusLanrovelDefaultSetting = setLanrovelDefaultSetting.SetLanrovelDefaultSetting(this);
               }
            }
         }

         //assign variable for the download and save
         bool downloaded = false;

         //download the parameter set
         if (statusLanrovelDefaultSetting == true)
         {
            // The user setting is saved even if the download returned false.
            downloaded = strategy.DownloadParameterSet(parameterSetToLoad, values, this);
            if (SaveUserSetting)
            {
               saveParameterSet = DeviceStrategyManager.GetStrategy<ISaveParameterSet>(Device);
               if (saveParameterSet != null)
               {
                  if (saveParameterSet.CanSaveParameterSet)
                  {
                     MessageHandler.NotifyMessage(this, Resources.SaveUserSetting);
                     bool storeState = saveParameterSet.SaveParameterSet(this);
                     // Listeners are told only about a successful save; a failed save sends
                     // nothing and does not affect the final state.
                     if (storeState)
                     {
                        Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet saveParameterSetNotifier = SystemManager.GetService<Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet>();
                        if (saveParameterSetNotifier != null)
                        {
                           saveParameterSetNotifier.OnSaveParameterSetFinished(Device, true);
                        }
                     }
                  }
               }
            }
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
         }

         //update state
         if (downloaded && (statusLanrovelDefaultSetting == true))
         {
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
         MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, Resources.ErrorWritingParameter, parameterResult.Parameter.Id));
      }
   }
}

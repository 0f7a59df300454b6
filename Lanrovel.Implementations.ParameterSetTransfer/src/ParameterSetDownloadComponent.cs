using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterSetTransfer;
using Unity;
using System;
using System.Collections.Generic;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
   /// <summary>
   /// Component Implementation <see cref="ParameterSetDownloadComponent"/> of <see
   /// cref="IParameterSetDownload"/>.
   /// </summary>
   [Component]
   public class ParameterSetDownloadComponent : IParameterSetDownload
   {
      private readonly ITracing tracing;
      private IDeviceStrategyManager deviceStrategyManager;
      private IParameterManager parameterManager;

      /// <summary>
      /// conctructor.
      /// </summary>
      public ParameterSetDownloadComponent()
      {
         // The tracing object is taken once here; every public method below brackets its work with
         // EnterService and LeaveService on it.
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
               // Services are resolved lazily: if the container has not filled this property yet,
               // InjectServices is asked to set it before it is returned.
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
      /// Gets or sets the parameter manager.
      /// </summary>
      [Dependency]
      public IParameterManager ParameterManager
      {
         get
         {
            if (parameterManager == null)
            {
               SystemManager.InjectServices(this);
            }
            return parameterManager;
         }

         set
         {
            parameterManager = value;
         }
      }

      /// <summary>
      /// true if the given device has a parameter set download access. Not all devices support a parameter download access - some devices must support original codes and this can only be achieved by a setting with the inverter drives 8400 and 9400 input keypad, therefore
      /// </summary>
      public bool HasParameterSetDownload(IDevice device)
      {
         tracing.EnterService(device);
         if (device == null) throw new ArgumentNullException("device");

         bool result = false;
         Lanrovel.Strategies.ParameterSetTransfer.IParameterSetDownload strategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.ParameterSetTransfer.IParameterSetDownload>(device);
         if (strategy != null)
         {
            result = strategy.HasParameterSetDownload;
         }
         tracing.LeaveService(result);
         return result;
      }

      /// <summary>
      /// Number of parameter  sets that are supported for the device. Returns 1 if no download strategy is available for the device.
      /// </summary>
      public int NumberOfParameterSets(IDevice device)
      {
         tracing.EnterService(device);
         if (device == null) throw new ArgumentNullException("device");

         // One set is the default, so a device without a download strategy is treated as holding a
         // single parameter set.
         int result = 1;
         Lanrovel.Strategies.ParameterSetTransfer.IParameterSetDownload strategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.ParameterSetTransfer.IParameterSetDownload>(device);
         if (strategy != null)
         {
            result = strategy.NumberOfParameterSets;
         }
         tracing.LeaveService(result);
         return result;
      }

      /// <summary>
      /// Returns a download transfer object to get and transmit values to a device. This object may be executed within <see cref="Lanrovel.Services.DataTransferManager.IDataTransferManager"/>.
      /// </summary>
      public IParameterSetDownloadTransfer GetParameterSetDownloadTransfer(IDevice device)
      {
         tracing.EnterService(device);
         if (device == null) throw new ArgumentNullException("device");

         // The transfer only captures the device here; strategy lookup and all device access wait
         // until Execute.
         ParameterSetDownloadTransfer result = new ParameterSetDownloadTransfer(device);
         tracing.LeaveService(result);
         return result;
      }

      /// <summary>
      /// Sets the start stop options for the transfer.
      /// </summary>
      /// <param name="transfer">The transfer of the parameter values</param>
      /// <param name="inhibitController">inhibit controller?</param>
      /// <param name="stopApplication">stop application?</param>
      /// <param name="startApplication">start application?</param>
      /// <param name="enableController">enable controller?</param>
      /// <param name="loadLanrovelDefaultSetting">Load Lanrovel default setting?</param>
      /// <param name="saveUserSetting">Save user setting?</param>
      public void SetStartStopOptions(IParameterSetDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController, bool loadLanrovelDefaultSetting, bool saveUserSetting)
      {
         // The default-setting and save flags are stored but not passed to the trace entry.
         tracing.EnterService(transfer, inhibitController, stopApplication, startApplication, enableController);
         if (transfer == null) throw new ArgumentNullException("transfer");

         // The cast assumes the transfer came from GetParameterSetDownloadTransfer of this
         // component; any other implementation throws InvalidCastException.
         ParameterSetDownloadTransfer transferObject = (ParameterSetDownloadTransfer)transfer;
         transferObject.InhibitController = inhibitController;
         transferObject.StopApplication = stopApplication;
         transferObject.StartApplication = startApplication;
         transferObject.EnableController = enableController;
         transferObject.LoadLanrovelDefaultSetting = loadLanrovelDefaultSetting;
         // All six flags are only read when Execute runs, so they must be set before the transfer
         // starts.
         transferObject.SaveUserSetting = saveUserSetting;

         tracing.LeaveService();
      }

      /// <summary>
      /// Set the values to be download
      /// </summary>
      /// <param name="parameterSet">The parameter set that should be written. 
      /// Devices supporting only one parameter set will ignore this parameter. 
      /// 0 means the parameter set in device should be used.</param>
      /// <param name="transfer">The transfer of the parameter values</param>
      /// <param name="values">The key is the group number and the IEnumerable contains the values of the group.</param>
      public void SetValuesToDownload(IParameterSetDownloadTransfer transfer, int parameterSet, Dictionary<int, IEnumerable<IParameterValue>> values)
      {
         tracing.EnterService(transfer, values);
         if (transfer == null) throw new ArgumentNullException("transfer");
         if (values == null) throw new ArgumentNullException("values");

         ((ParameterSetDownloadTransfer)transfer).StoreValues(parameterSet, values);

         tracing.LeaveService();
      }
   }
}

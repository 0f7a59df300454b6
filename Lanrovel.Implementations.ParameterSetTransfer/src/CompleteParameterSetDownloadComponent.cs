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
using Xceed.FileSystem;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
   /// <summary>
   /// Component Implementation <see cref="CompleteParameterSetDownloadComponent"/> of <see
   /// cref="ICompleteParameterSetDownload"/>.
   /// </summary>
   [Component]
   public class CompleteParameterSetDownloadComponent : ICompleteParameterSetDownload
   {
      private readonly ITracing tracing;
      private IDeviceStrategyManager deviceStrategyManager;
      private IParameterManager parameterManager;

      /// <summary>
      /// conctructor.
      /// </summary>
      public CompleteParameterSetDownloadComponent()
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
            // Services are resolved lazily: if the container has not filled this property yet,
            // InjectServices is asked to set it before it is returned.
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
      /// Gets or sets the parameter manager.
      /// </summary>
      [Dependency]
      public IParameterManager ParameterManager
      {
         get
         {
            // Same lazy injection as DeviceStrategyManager; the getter may return null if
            // injection does not supply a manager.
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
         // The trace entry is written before the null check, so a null device is still logged
         // before the exception.
         if (device == null) throw new ArgumentNullException("device");

         // With no complete-download strategy for the device, the answer is false rather than an
         // error.
         bool result = false;
         Lanrovel.Strategies.ParameterSetTransfer.ICompleteParameterSetDownload strategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.ParameterSetTransfer.ICompleteParameterSetDownload>(device);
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

         // One set is the default, so a device without a strategy is treated as holding a single
         // parameter set.
         int result = 1;
         Lanrovel.Strategies.ParameterSetTransfer.ICompleteParameterSetDownload strategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.ParameterSetTransfer.ICompleteParameterSetDownload>(device);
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
         CompleteParameterSetDownloadTransfer result = new CompleteParameterSetDownloadTransfer(device);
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
      public void SetStartStopOptions(IParameterSetDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController)
      {
         tracing.EnterService(transfer, inhibitController, stopApplication, startApplication, enableController);
         if (transfer == null) throw new ArgumentNullException("transfer");

         // The cast assumes the transfer came from GetParameterSetDownloadTransfer of this
         // component; any other implementation throws InvalidCastException.
         CompleteParameterSetDownloadTransfer transferObject = (CompleteParameterSetDownloadTransfer)transfer;
         transferObject.InhibitController = inhibitController;
         transferObject.StopApplication = stopApplication;
         transferObject.StartApplication = startApplication;
         // These flags are only read when Execute runs, so they must be set before the transfer
         // starts.
         transferObject.EnableController = enableController;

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
      /// <param name="safetyData">safety data to be downloaded</param>
      public void SetValuesToDownload(IParameterSetDownloadTransfer transfer, int parameterSet, Dictionary<int, IEnumerable<IParameterValue>> values, IDictionary<AbstractFile, string> safetyData)
      {
         tracing.EnterService(transfer, values);
         if (transfer == null) throw new ArgumentNullException("transfer");
         // safetyData is not checked and may be null; it is passed on unchanged to the strategy.
         if (values == null) throw new ArgumentNullException("values");

         ((CompleteParameterSetDownloadTransfer)transfer).StoreValues(parameterSet, values, safetyData);

         tracing.LeaveService();
      }

      /// <summary>
      /// Loads the safety data.
      /// </summary>
      /// <param name="device">device.</param>
      /// <param name="safetyData">The safety data to be conditioned to download.</param>
      public bool LoadSafetyData(IDevice device, IDictionary<AbstractFile, string> safetyData)
      {
         tracing.EnterService(device);
         if (device == null) throw new ArgumentNullException("device");

         bool result = false;

         // Without a strategy nothing is loaded and false is returned, so the caller cannot tell a
         // missing strategy from a failed load.
         Lanrovel.Strategies.ParameterSetTransfer.ICompleteParameterSetDownload strategy = DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.ParameterSetTransfer.ICompleteParameterSetDownload>(device);
         if (strategy != null)
         {
            result = strategy.LoadSafetyData(safetyData);
         }

         tracing.LeaveService(result);
         return result;
      }
   }
}

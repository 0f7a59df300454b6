/*
 * Answers per-device questions about project-file download and creates and configures the transfer
 * objects that carry it out. Each capability query looks up the device's ILforceFilesDownload
 * strategy through the device strategy manager and returns a default such as false or Unknown when
 * the device has none. Callers first obtain a transfer from GetLforceProjectFilesDownloadTransfer.
 * They then configure it with the start/stop, value and save setters before it is executed,
 * because StoreValues refuses new values once execution has found a strategy. Every setter casts
 * the interface back to LforceProjectFilesDownloadTransfer, so it only accepts transfers created
 * here.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Services.Device;
using Lanrovel.Services.LforceFilesTransfer;
using Unity;

namespace Lanrovel.Implementations.LforceFilesTransfer
{
    [Component]
    public class LforceProjectFilesDownloadComponent : ILforceProjectFilesDownload
    {
        #region private member
        /// <summary>
        /// Created once in the constructor; every public method brackets its work with EnterService
        /// and LeaveService on it, passing the arguments in and the result out.
        /// </summary>
        private readonly ITracing tracing;
        private IDeviceStrategyManager deviceStrategyManager;
        #endregion

        public LforceProjectFilesDownloadComponent()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// If nothing has set the field yet, the getter asks SystemManager.InjectServices to
        /// populate this instance and then returns whatever the field holds.
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                if (deviceStrategyManager == null)
                    SystemManager.InjectServices(this);
                return deviceStrategyManager;
            }
            set { deviceStrategyManager = value; }
        }

        /// <summary>
        /// Returns false rather than failing when the device has no download strategy; only a null
        /// device throws.
        /// </summary>
        public bool HasLforceProjectFilesDownload(IDevice device)
        {
            tracing.EnterService(device);
            if (device == null)
                throw new ArgumentNullException("device");

            bool hasLforceProjectFilesDownload = false;
            Strategies.LforceFilesTransfer.ILforceFilesDownload strategy = DeviceStrategyManager.GetStrategy<Strategies.LforceFilesTransfer.ILforceFilesDownload>(device);
            if (strategy != null)
            {
                hasLforceProjectFilesDownload = strategy.HasLforceProjectFilesDownload;
            }

            tracing.LeaveService(hasLforceProjectFilesDownload);
            return hasLforceProjectFilesDownload;
        }

        /// <summary>
        /// Falls back to NonBusServerCommunication.Unknown when no strategy is registered for the
        /// device, so callers must handle Unknown as a normal result.
        /// </summary>
        public NonBusServerCommunication NonBusServerCommunicationType(IDevice device)
        {
            tracing.EnterService(device);
            if (device == null)
                throw new ArgumentNullException("device");

            NonBusServerCommunication communication = NonBusServerCommunication.Unknown;
            Strategies.LforceFilesTransfer.ILforceFilesDownload strategy = DeviceStrategyManager.GetStrategy<Strategies.LforceFilesTransfer.ILforceFilesDownload>(device);
            if (strategy != null)
            {
                communication = strategy.TypeOfDownloadCommunication;
            }

            tracing.LeaveService(communication);
            return communication;
        }

        /// <summary>
        /// Builds a fresh transfer on each call without any strategy lookup; whether the device can
        /// download is only checked when the transfer executes, which then fails it.
        /// </summary>
        public ILforceProjectsFilesDownloadTransfer GetLforceProjectFilesDownloadTransfer(IDevice device)
        {
            tracing.EnterService(device);
            if (device == null)
                throw new ArgumentNullException("device");
            LforceProjectFilesDownloadTransfer transfer = new LforceProjectFilesDownloadTransfer(device);
            tracing.LeaveService(transfer);
            return transfer;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other implementation of the interface. The
        /// four flags are only stored here; Execute applies inhibit and stop before the download
        /// and start and enable after it.
        /// </summary>
        public void SetStartStopOptions(ILforceProjectsFilesDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController)
        {
            tracing.EnterService(transfer, inhibitController, stopApplication, startApplication, enableController);
            if (transfer == null)
                throw new ArgumentNullException("transfer");
            LforceProjectFilesDownloadTransfer lforceDownloadTransfer = (LforceProjectFilesDownloadTransfer)transfer;
            lforceDownloadTransfer.InhibitController = inhibitController;
            lforceDownloadTransfer.StopApplication = stopApplication;
            lforceDownloadTransfer.StartApplication = startApplication;
            lforceDownloadTransfer.EnableController = enableController;
            tracing.LeaveService();
        }

        /// <summary>
        /// Must run before execution: once Execute has found a strategy, StoreValues throws
        /// InvalidOperationException. Only the transfer is checked for null; the file and parameter
        /// are passed on as given.
        /// </summary>
        public void SetValuesToDownload(ILforceProjectsFilesDownloadTransfer transfer, Model.ApplicationData.IApplicationDataFile applicationDataFile, ILforceProjectsFilesDownloadParameter parameter)
        {
            tracing.EnterService(transfer, applicationDataFile);
            if (transfer == null)
                throw new ArgumentNullException("transfer");

            ((LforceProjectFilesDownloadTransfer)transfer).StoreValues(applicationDataFile, parameter);
            tracing.LeaveService();
        }

        /// <summary>
        /// This only requests a save. Execute performs it only after a successful download, when
        /// the strategy allows it and the device offers a parameter-set save strategy that reports
        /// it can save.
        /// </summary>
        public void SetSaveOption(ILforceProjectsFilesDownloadTransfer transfer, bool saveInDevice)
        {
            tracing.EnterService(transfer, saveInDevice);
            if (transfer == null)
                throw new ArgumentNullException("transfer");

            ((LforceProjectFilesDownloadTransfer)transfer).SaveInDevice = saveInDevice;
            tracing.LeaveService();
        }

        /// <summary>
        /// Uses the same lookup as the other capability queries and returns false when the device
        /// has no strategy.
        /// </summary>
        public bool SupportsDeviceApplicationDownloadInEasyStarter(IDevice device)
        {
            tracing.EnterService(device);
            if (device == null)
                throw new ArgumentNullException("device");

            bool supportsDeviceApplicationDownload = false;
            Strategies.LforceFilesTransfer.ILforceFilesDownload strategy = DeviceStrategyManager.GetStrategy<Strategies.LforceFilesTransfer.ILforceFilesDownload>(device);
            if (strategy != null)
            {
                supportsDeviceApplicationDownload = strategy.SupportsDeviceApplicationDownloadInEasyStarter;
            }

            tracing.LeaveService(supportsDeviceApplicationDownload);
            return supportsDeviceApplicationDownload;
        }
    }
}

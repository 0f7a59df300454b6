/*
 * Answers whether a device supports curve file download, and builds and configures the transfer
 * objects that carry one out. A caller can check support through the device's download strategy,
 * get a new transfer for the device, then set its controller and application options and the curve
 * file before the transfer is executed elsewhere. The only shared state is the strategy manager,
 * which is injected lazily on first use. The curve file has to be set before the transfer's
 * Execute obtains a strategy, because the transfer rejects new values after that.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.CurveLC7FileTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.CurveLC7FileTransfer;
using Unity;
using System;

namespace Lanrovel.Implementations.CurveLC7FileTransfer
{
    [Component]
    public class CurveLC7FileDownloadComponent : ICurveLC7FileDownload
    {
        public CurveLC7FileDownloadComponent()
        {
            // Each service method brackets its work with EnterService and LeaveService on this
            // per-instance tracing object.
            this.tracing = SystemManager.GetTracing(this);
        }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                // If the container has not set the property, the first read asks SystemManager to
                // inject this instance, so the component also works when it was created without
                // the container.
                if (this.deviceStrategyManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.deviceStrategyManager;
            }
            set
            {
                this.deviceStrategyManager = value;
            }
        }

        public bool HasCurveLC7FileDownload(IDevice device)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            bool result = false;
            // A device with no download strategy yields null here, and the result stays false.
            var curveLC7FileDownload = this.DeviceStrategyManager.GetStrategy<Strategies.CurveLC7FileTransfer.ICurveLC7FileDownload>(device);
            if (curveLC7FileDownload != null)
            {
                result = curveLC7FileDownload.HasCurveLC7FileDownload;
            }
            this.tracing.LeaveService(result);
            return result;
        }

        public ICurveLC7FileDownloadTransfer GetCurveLC7FileDownloadTransfer(IDevice device)
        {
            this.tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            // A new transfer is created on every call and no support check is made here, so a
            // device without a strategy still gets a transfer, whose Execute then ends in the
            // Error state.
            var downloadTransfer = new CurveLC7FileDownloadTransfer(device);
            this.tracing.LeaveService(downloadTransfer);
            return downloadTransfer;
        }

        public void SetStartStopOptions(ICurveLC7FileDownloadTransfer transfer, bool inhibitController, bool stopApplication, bool startApplication, bool enableController)
        {
            this.tracing.EnterService(transfer, inhibitController, stopApplication, startApplication, enableController);
            if (transfer == null)
            {
                throw new ArgumentNullException(nameof(transfer));
            }

            // The cast only succeeds for transfers created by GetCurveLC7FileDownloadTransfer; any
            // other ICurveLC7FileDownloadTransfer implementation throws InvalidCastException.
            var downloadTransfer = (CurveLC7FileDownloadTransfer)transfer;
            downloadTransfer.InhibitController = inhibitController;
            downloadTransfer.StopApplication = stopApplication;
            downloadTransfer.StartApplication = startApplication;
            downloadTransfer.EnableController = enableController;

            this.tracing.LeaveService();
        }

        public void SetValuesToDownload(ICurveLC7FileDownloadTransfer transfer, string curveFile)
        {
            this.tracing.EnterService(transfer, curveFile);
            if (transfer == null)
            {
                throw new ArgumentNullException(nameof(transfer));
            }

            // An empty path is rejected as well, and it is also reported as ArgumentNullException.
            if (string.IsNullOrEmpty(curveFile))
            {
                throw new ArgumentNullException(nameof(curveFile));
            }

            var downloadTransfer = (CurveLC7FileDownloadTransfer)transfer;
            // Throws InvalidOperationException if the transfer's Execute has already found a
            // strategy.
            downloadTransfer.StoreValues(curveFile);

            this.tracing.LeaveService();
        }

        private readonly ITracing tracing;

        private IDeviceStrategyManager deviceStrategyManager;
    }
}

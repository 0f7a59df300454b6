/*
 * Runs one download of a curve file to one device as an ITransfer. The transfer starts in the
 * Ready state, and the constructor records whether the device's connection needs sequential
 * handling. The component fills in the file path and the four start/stop flags. Execute then finds
 * the device's download strategy and can inhibit the controller and stop the application first. It
 * runs the download with itself as the notification sink and afterwards can restart the
 * application and re-enable the controller. Progress and error callbacks from the strategy are
 * passed on to the message handler supplied to Execute.
 */
using Lanrovel.Model.CurveLC7FileTransfer;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.CurveLC7FileTransfer;
using Lanrovel.Model.ProjectManager;
using Unity;
using System;

namespace Lanrovel.Implementations.CurveLC7FileTransfer
{
    public class CurveLC7FileDownloadTransfer : ITransfer, ICurveLC7FileDownloadTransfer, ICurveLC7FileTransferNotification
    {
        public CurveLC7FileDownloadTransfer(IDevice device)
        {
            this.State = TransferState.Ready;
            this.Device = device;
            this.IsSequential = CurveLC7FileDownloadTransfer.IsSequentialDevice(device);
        }

        /// <summary>
        /// Returns true only when a connection manager is available, the device has a connection,
        /// and that connection's channel name equals one fixed name; in every other case it returns
        /// false.
        /// </summary>
        internal static bool IsSequentialDevice(IDevice device)
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            if (connectionManager == null)
            {
                return false;
            }

            var deviceChannel = connectionManager.GetConnection(device);
            if (deviceChannel == null)
            {
                return false;
            }

            if (deviceChannel.Channel.Name == "Lanrovel Digitec OPC Tunnel")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Execute assigns this, so NotifyProgress and NotifyError only have a handler to call once
        /// Execute has started.
        /// </summary>
        public ITransferMessageHandler MessageHandler { get; private set; }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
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

        [Dependency]
        public IControllerState ControllerState
        {
            get
            {
                if (this.controllerState == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.controllerState;
            }
            set
            {
                this.controllerState = value;
            }
        }

        [Dependency]
        public IApplicationState ApplicationState
        {
            get
            {
                if (this.applicationState == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.applicationState;
            }
            set
            {
                this.applicationState = value;
            }
        }

        /// <summary>
        /// Values are rejected only after Execute has stored a non-null strategy. If Execute
        /// stopped because no strategy was found, StoreValues can still be called.
        /// </summary>
        public void StoreValues(string binFile)
        {
            if( this.strategy != null)
            {
                throw new System.InvalidOperationException("Transfer already started.");
            }
            this.curveLC7File = binFile;            
        }

        public TransferState State { get; private set; }

        public bool IsSequential { get; private set; }

        public void Execute(ITransferMessageHandler messageHandler)
        {
            // The handler is assigned before the strategy lookup and the download, so callbacks
            // made during the download can reach it.
            this.State = TransferState.InTransfer;
            this.MessageHandler = messageHandler;
            this.strategy = this.DeviceStrategyManager.GetStrategy<Strategies.CurveLC7FileTransfer.ICurveLC7FileDownload>(this.Device);
            if (this.strategy == null)
            {
                this.State = TransferState.Error;
                return;
            }

            // A strategy that reports no support ends the transfer in Error before any controller
            // or application state is changed.
            if (!this.strategy.HasCurveLC7FileDownload)
            {
                this.State = TransferState.Error;
                return;
            }

            // Stop/inhibit controller if required and device implements the interface
            if (this.InhibitController && this.ControllerState.HasControllerState(this.Device))
            {
                this.ControllerState.SetControllerState(this.Device, Model.Device.ControllerState.Inhibited);
            }

            // Stop application if required and device implements the interface
            if (this.StopApplication && this.ApplicationState.HasApplicationState(this.Device) == ApplicationStateAccess.ReadWrite)
            {
                this.ApplicationState.SetApplicationState(this.Device, Model.Device.ApplicationState.BootApplication);
            }

            // This instance is passed as the notification sink, so the strategy's progress and
            // errors come back through NotifyProgress and NotifyError. The path is null if
            // StoreValues was never called.
            bool success = this.strategy.DownloadCurveLC7File(this.curveLC7File, this);

            // Start application if required and device implements the interface
            if (this.StartApplication && this.ApplicationState.HasApplicationState(this.Device) == ApplicationStateAccess.ReadWrite)
            {
                this.ApplicationState.SetApplicationState(this.Device, Model.Device.ApplicationState.Application);
            }

            // Enable controller if required and device implements the interface
            if (this.EnableController && this.ControllerState.HasControllerState(this.Device))
            {
                this.ControllerState.SetControllerState(this.Device, Model.Device.ControllerState.Enabled);
            }

            // A download result of true gives Completed, and false gives Error.
            this.State = success ? TransferState.Completed : TransferState.Error;
        }

        public void Abort()
        {
            // Before Execute has found a strategy there is nothing to cancel, so Abort returns and
            // the State is left unchanged.
            if (this.strategy == null)
            {
                return;
            }

            this.strategy.Abort();
            this.State = TransferState.Aborted;
        }

        public IDevice Device { get; private set; }

        public bool InhibitController { get; internal set; }

        public bool StopApplication { get; internal set; }

        public bool StartApplication { get; internal set; }

        public bool EnableController { get; internal set; }

        public void NotifyProgress(int current, int max, string message)
        {
            this.MessageHandler.NotifyProgress(this, current, max, message);
        }

        public void NotifyError(object transferError)
        {
            // A null error object is reported to the handler as an empty message.
            string errorMessage = "";
            if (transferError != null)
            {
                errorMessage = transferError.ToString();
            }
            this.MessageHandler.NotifyError(this, errorMessage);
        }

        private IDeviceStrategyManager deviceStrategyManager;
        private IControllerState controllerState;
        private IApplicationState applicationState;
        private Strategies.CurveLC7FileTransfer.ICurveLC7FileDownload strategy;
        private string curveLC7File;
    }
}

/*
 * Runs one project-file download against a device and tracks its outcome in State. Execute
 * resolves the device's download strategy and optionally inhibits the controller and stops the
 * application. It then has the strategy download the stored file and parameter, optionally saves
 * the parameter set, and optionally restarts the application and re-enables the controller. The
 * object also serves as the notification sink for the strategy, forwarding progress and errors to
 * the message handler given to Execute. The strategy field doubles as the started marker that
 * StoreValues and Abort check.
 */
using Lanrovel.Model;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.SystemFacade.LforceFilesTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using System;
using Lanrovel.Strategies.LforceFilesTransfer;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.Model.Communication;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Engineering;
using Unity;

namespace Lanrovel.Implementations.LforceFilesTransfer
{

    public class LforceProjectFilesDownloadTransfer : ILforceProjectsFilesDownloadTransfer, ILforceProjectsFilesTransferNotification, IParameterSetTransferNotification
    {
        #region private member

        private IDeviceStrategyManager deviceStrategyManager;
        private IControllerState controllerState;
        private IApplicationState applicationState;
        /// <summary>
        /// Set only by Execute; a non-null value means the transfer has started, which both
        /// StoreValues and Abort test.
        /// </summary>
        private ILforceFilesDownload strategy;
        /// <summary>
        /// Held from StoreValues until Execute hands it to the strategy; stays null if StoreValues
        /// was never called.
        /// </summary>
        private ILforceProjectsFilesDownloadParameter downloadParameter;
        private IApplicationDataFile applicationDataFileLocal;
        #endregion

        #region constructor

        /// <summary>
        /// Starts as NotExecuted with saving off. The sequential flag is fixed here from the
        /// device's current connection, so a connection opened or changed later does not update it.
        /// </summary>
        public LforceProjectFilesDownloadTransfer(IDevice device)
        {
            State = TransferState.NotExecuted;
            Device = device;
            IsSequential = IsSequentialDevice(device);
            SaveInDevice = false;
        }

        /// <summary>
        /// True only when the connection manager service exists, the device has a connection, and
        /// that connection's channel name equals one fixed name; any missing piece yields false.
        /// </summary>
        internal static bool IsSequentialDevice(IDevice device)
        {
            IConnectionManager connMgr = SystemManager.GetService<IConnectionManager>();
            if (connMgr == null)
                return false;

            IConnection connection = connMgr.GetConnection(device);
            if (connection == null)
                return false;

            if (connection.Channel.Name == "Lanrovel Digitec OPC Tunnel")
                return true;

            return false;
        }
        #endregion

        /// <summary>
        /// Like the other two service properties, this falls back to SystemManager.InjectServices
        /// on first use when nothing has set the field.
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

        [Dependency]
        public IControllerState ControllerState
        {
            get
            {
                if (controllerState == null)
                    SystemManager.InjectServices(this);
                return controllerState;
            }
            set { controllerState = value; }
        }

        [Dependency]
        public IApplicationState ApplicationState
        {
            get
            {
                if (applicationState == null)
                    SystemManager.InjectServices(this);
                return applicationState;
            }
            set { applicationState = value; }
        }

        #region public interface

        /// <summary>
        /// Null until Execute runs; the notification callbacks forward to it.
        /// </summary>
        public ITransferMessageHandler MessageHandler { get; private set; }


        public void StoreValues(IApplicationDataFile applicationDataFile, ILforceProjectsFilesDownloadParameter parameter)
        {
            if (strategy != null)
                throw new InvalidOperationException("Transfer already started.");
            downloadParameter = parameter;
            applicationDataFileLocal = applicationDataFile;
        }

        public TransferState State { get; private set; }

        public bool IsSequential { get; private set; }

        public void Execute(Model.DataTransferManager.ITransferMessageHandler messageHandler)
        {
            State = TransferState.Running;
            MessageHandler = messageHandler;
            // A missing strategy fails the transfer immediately and leaves strategy null, so
            // StoreValues still accepts values afterwards.
            strategy = DeviceStrategyManager.GetStrategy<ILforceFilesDownload>(Device);
            if (strategy == null)
            {
                State = TransferState.Failed;
                return;
            }

            // A strategy that exists but reports no project-file download fails the transfer
            // before any device state is touched.
            if (!strategy.HasLforceProjectFilesDownload)
            {
                State = TransferState.Failed;
                return;
            }

            // Each state change is attempted only when the device supports it; devices without
            // that support skip the step silently.
            if (InhibitController)
            {
                if (ControllerState.HasControllerState(Device))
                {
                    ControllerState.SetControllerState(Device, Model.Device.ControllerState.Inhibited);
                }
            }

            if (StopApplication)
            {
                // Stopping needs ReadWrite access; any other access level skips the step.
                if (ApplicationState.HasApplicationState(Device) == ApplicationStateAccess.ReadWrite)
                {
                    ApplicationState.SetApplicationState(Device, Model.Device.ApplicationState.Stopped);
                }
            }

            // Passes this object as the notification sink, so strategy progress and errors come
            // back through NotifyProgress and NotifyError.
            bool result = strategy.DownloadLforceProjectFiles(applicationDataFileLocal, downloadParameter,this);

            // Saving needs all three conditions. For example, SaveInDevice true with
            // DontSaveParameterSetAfterDownload also true skips the save.
            if (result == true && SaveInDevice == true && strategy.DontSaveParameterSetAfterDownload == false)
            {
                ISaveParameterSet saveParameterSet = DeviceStrategyManager.GetStrategy<ISaveParameterSet>(Device);
                if (saveParameterSet != null)
                {
                    if (saveParameterSet.CanSaveParameterSet == true)
                    {
                        saveParameterSet.SaveParameterSet(this);
                    }
                }
            }

            // Restarting the application and re-enabling the controller run whatever the download
            // result, so a failed download still gets these requested states applied.
            if (StartApplication)
            {
                if (ApplicationState.HasApplicationState(Device) == ApplicationStateAccess.ReadWrite)
                {
                    ApplicationState.SetApplicationState(Device, Model.Device.ApplicationState.Started);
                }
            }

            if (EnableController)
            {
                if (ControllerState.HasControllerState(Device))
                {
                    ControllerState.SetControllerState(Device, Model.Device.ControllerState.Enabled);
                }
            }

            // Only the download result decides Done or Failed; the save and the state changes do
            // not affect it.
            State = result ? TransferState.Done : TransferState.Failed;
        }

        /// <summary>
        /// Before Execute has obtained a strategy, this does nothing and leaves State unchanged.
        /// </summary>
        public void Abort()
        {
            if (strategy == null)
                return;
            strategy.Abort();
            State = TransferState.Aborted;
        }

        public IDevice Device { get; private set; }


        /// <summary>
        /// Set through the component's SetStartStopOptions; internal setters keep code outside this
        /// assembly from changing them.
        /// </summary>
        public bool InhibitController { get; internal set; }

        public bool StopApplication { get; internal set; }

        public bool StartApplication { get; internal set; }

        public bool EnableController { get; internal set; }

        public bool SaveInDevice { get; set; }

        #endregion

        #region LforceProjectsFilesTransferNotification
        /// <summary>
        /// Requires Execute to have set MessageHandler first; the strategy calls this during the
        /// download.
        /// </summary>
        public void NotifyProgress(int current, int max, string message)
        {
            MessageHandler.NotifyProgress(this, current, max, message);
        }

        /// <summary>
        /// A null error is reported as an empty string; otherwise the object's ToString text is
        /// sent.
        /// </summary>
        public void NotifyError(object transferError)
        {
            String errorText = String.Empty;
            if(transferError!=null)
            {
                errorText = transferError.ToString();
            }
            MessageHandler.NotifyError(this, errorText);
        }
        #endregion

        #region IParameterResultNotification
        public void NotifyError(IParameterResult parameterResult)
        {
        }
        #endregion
    }
}

/*
 * Resets a device by running a chosen set of steps in a fixed order: inhibit the controller if it
 * has a state, load the default setting, load the saved parameter set, save the parameter set,
 * delete the logbook and reset the CAN node. ResetOptionSelections and Device must be set before
 * Execute, which also sets the MessageHandler used by the notification methods. The object passes
 * itself to strategies as their notification sink, so their progress and errors reach the same
 * handler. Services come in lazily through the property getters, and progress is split evenly over
 * the selected steps.
 */
using System.Threading;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.FactorySettings;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Strategies.FactorySettings;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.Strategies.ServiceDataUpload;
using Lanrovel.SystemFacade.FactorySettings;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;

namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
    /// <summary>
    /// class for reset a drive operating.
    /// </summary>
    public class FactorySettingsTransfer8400Baseline : IFactorySettingsTransfer, ITransfer, IFactorySettingsNotification, IParameterSetTransferNotification
    {
        private readonly ITracing tracing;
        /// <summary>
        /// Backing field filled by SystemManager.InjectServices through the property setter on
        /// first access.
        /// </summary>
        private IControllerState controllerState;
        private IDeviceStrategyManager deviceStrategyManager;

        #region ITransfer members

        /// <summary>
        /// Set at the start of Execute. Every notification method dereferences it, so they only
        /// work once Execute has begun.
        /// </summary>
        public ITransferMessageHandler MessageHandler { get; private set; }

        /// <summary>
        /// On first read, the getter injects all [Dependency] properties of this object, which also
        /// fills the other lazy property.
        /// </summary>
        [Dependency]
        public IControllerState ControllerState
        {
            get
            {
                // InjectServices assigns this field through the setter, so the same getter then
                // returns the injected instance.
                if (this.controllerState == null)
                    SystemManager.InjectServices(this);

                return this.controllerState;
            }
            set { this.controllerState = value; }
        }

        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager
        {
            get
            {
                // Same lazy injection as ControllerState; whichever property is read first fills
                // both.
                if (this.deviceStrategyManager == null)
                    SystemManager.InjectServices(this);

                return this.deviceStrategyManager;
            }
            set { this.deviceStrategyManager = value; }
        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        public FactorySettingsTransfer8400Baseline()
        {
            // The tracing instance is obtained once, here, and kept for the object's lifetime.
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets or sets the state of the transfer.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public TransferState State { get; private set; }

        /// <summary>
        /// Gets a value indicating this Transfer has a sequential order
        /// </summary>
        public bool IsSequential => false;

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>
        /// The device.
        /// </value>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets the reset option selection.
        /// </summary>
        /// <value>
        /// The reset option selection.
        /// </value>
        public ResetOptionSelection8400Baseline ResetOptionSelections { get; set; }

        /// <summary>
        /// Execute the factory settings transfer.
        /// </summary>
        /// <param name="messageHandler">The message handler.</param>
        public void Execute(ITransferMessageHandler messageHandler)
        {
            // Running is set first; each later step overwrites State with its own outcome.
            this.State = TransferState.Running;

            this.MessageHandler = messageHandler;
            // Step count is one fixed step plus one per selected option. For example,
            // LoadFactorySetting and DeleteLogbook give 3, so each step advances progress by 100 /
            // 3 = 33.
            int max = 0;
            max++;
            if (ResetOptionSelections.LoadSavedParameterSet)
                max++;
            if (ResetOptionSelections.LoadFactorySetting)
                max++;
            if (ResetOptionSelections.SaveParameterSetAfterLoading)
                max++;
            if (ResetOptionSelections.DeleteLogbook)
                max++;
            if (ResetOptionSelections.CanResetNode)
                max++;

            // Integer division; with all five options selected, the count is 6 and each step adds
            // 16.
            max = 100 / max;
            int progressValue = 0;
            bool stepFailed = false;

            // The inhibit step runs only for devices that expose a controller state, and it is
            // followed by a one-second pause.
            if (this.ControllerState.HasControllerState(this.Device))
            {
                messageHandler.NotifyMessage(this, Strings.SetInhibit);
                messageHandler.NotifyProgress(this, progressValue, 100, Strings.SetInhibit);
                progressValue += max;
                this.ControllerState.SetControllerState(this.Device, Model.Device.ControllerState.Inhibited);
                Thread.Sleep(1000);
            }

            if (ResetOptionSelections.LoadFactorySetting)
            {
                ISetLanrovelDefaultSetting setLanrovelDefaultSettingStrategy =
                    DeviceStrategyManager.GetStrategy<ISetLanrovelDefaultSetting>(Device);
                // A missing strategy marks the transfer as failed but does not return, so the
                // steps after it still run; the transfer still ends failed.
                if (setLanrovelDefaultSettingStrategy == null)
                {
                    MessageHandler.NotifyError(this, Strings.NoUploadStrategy);
                    State = TransferState.Failed;
                    stepFailed = true;
                }
                else
                {
                    // An unsupported strategy ends the transfer at once, skipping all later steps
                    // and the final 100 % progress report.
                    if (!setLanrovelDefaultSettingStrategy.CanSetLanrovelDefaultSetting)
                    {
                        MessageHandler.NotifyError(this, Strings.NotSupported);
                        State = TransferState.Failed;
                        return;
                    }
                    messageHandler.NotifyMessage(this, Strings.LoadLanrovelDefaultSetting);
                    messageHandler.NotifyProgress(this, progressValue, 100, Strings.LoadLanrovelDefaultSetting);
                    progressValue += max;

                    // This object is passed as the notification sink, so strategy messages go
                    // through MessageHandler.
                    if (setLanrovelDefaultSettingStrategy.SetLanrovelDefaultSetting(this))
                        State = TransferState.Succeeded;
                    else
                    {
                        State = TransferState.Failed;
                        return;
                    }
                    // Six-second pause after the default setting is loaded, before the next step
                    // talks to the device.
                    Thread.Sleep(6000);
                }
            }

            if (ResetOptionSelections.LoadSavedParameterSet)
            {
                messageHandler.NotifyMessage(this, Strings.LoadUserSettings);
                messageHandler.NotifyProgress(this, progressValue, 100, Strings.LoadUserSettings);
                progressValue += max;

                // A failure here only sets State; later steps still run and may overwrite it.
                if (LoadUserSettings(this.Device, this))
                    State = TransferState.Succeeded;
                else
                    State = TransferState.Failed;
                // The ten-second pause applies whether loading succeeded or not.
                Thread.Sleep(10000);
            }

            if (ResetOptionSelections.SaveParameterSetAfterLoading)
            {
                var saveStrategy =
                    this.DeviceStrategyManager.GetStrategy<Lanrovel.Strategies.ParameterSetTransfer.ISaveParameterSet>(Device);
                // A missing or unsupported save strategy skips this step silently, without a
                // message, a progress update or a state change.
                if (saveStrategy != null && saveStrategy.CanSaveParameterSet)
                {
                    messageHandler.NotifyMessage(this, Strings.SaveUserSetting);
                    messageHandler.NotifyProgress(this, progressValue, 100, Strings.SaveUserSetting);
                    progressValue += max;

                    if (saveStrategy.SaveParameterSet(this))
                    {
                        // The parameter-set service is told the save finished; the two-second
                        // pause happens only when that service exists.
                        var pstService = SystemManager.GetService<Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet>();
                        if (pstService != null)
                        {
                            pstService.OnSaveParameterSetFinished(Device, true);
                            Thread.Sleep(2000);
                        }
                    }
                    else
                    {
                        MessageHandler.NotifyError(this, Strings.SaveUserSetting);
                        State = TransferState.Failed;
                        stepFailed = true;
                    }
                }
            }

            if (ResetOptionSelections.DeleteLogbook)
            {
                messageHandler.NotifyMessage(this, Strings.DeleteLogbook);
                messageHandler.NotifyProgress(this, progressValue, 100, Strings.DeleteLogbook);
                progressValue += max;

                // Resolves the strategy manager through SystemManager, not through the lazily
                // injected property.
                var serviceDataUploadStrategy = SystemManager.GetService<IDeviceStrategyManager>().GetStrategy<ILogbookStrategy>(Device);
                if (serviceDataUploadStrategy != null)
                {
                    // A missing logbook strategy or one that cannot delete leaves State as it was,
                    // without reporting anything.
                    if (serviceDataUploadStrategy.CanDeleteLogbook)
                    {
                        IResult<bool> result = serviceDataUploadStrategy.DeleteLogbook();
                        // A delete error is reported but does not change State.
                        if (result.HasError)
                            NotifyError(result.ErrorObject);
                        else
                            State = TransferState.Succeeded;
                        Thread.Sleep(2000);
                    }
                }
            }

            if (ResetOptionSelections.CanResetNode)
            {
                messageHandler.NotifyMessage(this, Strings.ResetCanNode);
                messageHandler.NotifyProgress(this, progressValue, 100, Strings.ResetCanNode);
                progressValue += max;

                if (ResetCanNode(this.Device, this))
                    State = TransferState.Succeeded;
                else
                    State = TransferState.Failed;
            }
            // A failed save step or a missing default-setting strategy still ends the transfer as
            // failed, even if a later step set Succeeded.
            if (stepFailed)
                State = TransferState.Failed;
            // The final progress report is always 100 of 100 when Execute runs to the end.
            messageHandler.NotifyProgress(this, 100, 100, string.Empty);
        }

        public void Abort()
        {
        }

        public string EndingMessage
        {
            get { return null; }
        }

        /// <summary>
        /// Forwards progress from strategies to the handler, with this transfer as the sender.
        /// </summary>
        public void NotifyProgress(int current, int max, string message)
        {
            this.MessageHandler.NotifyProgress(this, current, max, message);
        }

        /// <summary>
        /// A null error object is reported as an empty message.
        /// </summary>
        public void NotifyError(object transferError)
        {
            string message = "";
            if (transferError != null)
                message = transferError.ToString();
            this.MessageHandler.NotifyError(this, message);
        }

        public void NotifyError(IParameterResult parameterResult)
        {
            var error = parameterResult.Error;
            if (error == null)
                return;
            MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, "{0} - {1}", parameterResult.Parameter.Id, error));
        }

        public void NotifyLogMessage(string message)
        {
            this.MessageHandler.NotifyMessage(this, message);
        }

        /// <summary>
        /// Returns false without any notification when either service or the item definition cannot
        /// be obtained. Only a write error is reported through the notification.
        /// </summary>
        public bool ResetCanNode(IDevice device, IParameterSetTransferNotification notification)
        {
            bool result = false;
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
            ICommunication communicationService = SystemManager.GetService<ICommunication>();

            if (communicationService != null && connectionManager != null)
            {
                IConnection connection = connectionManager.GetConnection(device);
                // Builds an Int8 item for code 2, subcode 26 on the device's connection; the value
                // 1 is written to it on the connection's channel.
                IResult<IConnection, IItemDefinition> resultItem =
                    communicationService.CreateItemDefinitionByCode(connection, 2, 26, ItemDataType.Int8);
                if (!resultItem.HasError)
                {
                    IResult<IItemDefinition, bool> resultWrite = communicationService.Write(
                        connection.Channel, resultItem.ResultObject, 1);
                    if (resultWrite.HasError)
                        notification.NotifyError(resultWrite);
                    else
                        result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern as ResetCanNode, writing byte 1 to code 2, subcode 2. The notification is
        /// cast to IParameterSetTransferNotification, which throws for a sink that does not
        /// implement it; this class does. Being virtual, derived transfers can override it.
        /// </summary>
        public virtual bool LoadUserSettings(IDevice device, IFactorySettingsNotification notification)
        {

            bool result = false;
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();
            ICommunication communicationService = SystemManager.GetService<ICommunication>();

            if (communicationService != null && connectionManager != null)
            {
                IConnection connection = connectionManager.GetConnection(device);
                IResult<IConnection, IItemDefinition> resultItem = communicationService.CreateItemDefinitionByCode(connection, 2, 2, ItemDataType.Int8);
                if (!resultItem.HasError)
                {
                    // The value is passed as a byte to match the Int8 item definition.
                    IResult<IItemDefinition, bool> resultWrite = communicationService.Write(connection.Channel,
                        resultItem.ResultObject, (byte)1);
                    if (resultWrite.HasError)
                        ((IParameterSetTransferNotification)notification).NotifyError(resultWrite);
                    else
                        result = true;
                }
            }

            return result;
        }
    }
    #endregion
}

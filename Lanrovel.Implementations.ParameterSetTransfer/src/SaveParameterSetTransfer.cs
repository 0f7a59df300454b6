/*
 * Runs one parameter-set save for a single device and relays the save strategy's feedback to a
 * transfer message handler. Execute moves State from Idle to Processing, resolves the device's
 * save strategy and passes this object to the strategy as its notification sink; the strategy's
 * boolean result picks Completed or Error. The callbacks NotifyProgress and NotifyError forward to
 * the handler stored by Execute, so they rely on Execute having run first. The resolved strategy
 * is kept for Abort and EndingMessage.
 */
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Engineering;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Services.Device;
using Lanrovel.Model.Device;
using Unity;

namespace Lanrovel.Implementations.ParameterSetTransfer
{
    class SaveParameterSetTransfer : Lanrovel.Model.ParameterSetTransfer.ISaveParameterSetTransfer, ITransfer, IParameterSetTransferNotification
    {
        IDeviceStrategyManager deviceStrategyManager;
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
            set { deviceStrategyManager = value; }
        }

        Strategies.ParameterSetTransfer.ISaveParameterSet strategy;

        public SaveParameterSetTransfer(IDevice device)
        {
            State = TransferState.Idle;
            Device = device;
        }

        #region ITransfer Members

        public ITransferMessageHandler MessageHandler
        {
            get;
            private set;
        }

        public TransferState State
        {
            get;
            private set;
        }

        public bool IsSequential
        {
            get { return false; }
        }

        public void Execute(ITransferMessageHandler messageHandler)
        {
            State = TransferState.Processing;
            MessageHandler = messageHandler;
            strategy = DeviceStrategyManager.GetStrategy<Strategies.ParameterSetTransfer.ISaveParameterSet>(Device);
            if (strategy == null)
            {
                MessageHandler.NotifyError(this, Resources.NoUploadStrategy);
                State = TransferState.Error;
                return;
            }
            // A strategy that exists but reports it cannot save is treated like a missing one: an
            // error message and Error state, with no call to SaveParameterSet.
            if (!strategy.CanSaveParameterSet)
            {
                MessageHandler.NotifyError(this, Resources.NotSupported);
                State = TransferState.Error;
                return;
            }

            // Errors the strategy reports during the save reach the handler through the
            // NotifyError methods below; State changes only after this call returns.
            if (strategy.SaveParameterSet(this))
            {
                State = TransferState.Completed;
                return;
            }

            State = TransferState.Error;
        }

        public void Abort()
        {
            // Before Execute has found a strategy there is nothing to stop, and State is left
            // unchanged.
            if (strategy == null)
            {
                return;
            }
            strategy.Abort();
            State = TransferState.Aborted;
        }

        #endregion

        #region ISaveParameterSetTransfer Members

        public Model.Device.IDevice Device
        {
            get;
            private set;
        }

        public string EndingMessage
        {
            get
            {
                // Stays null until Execute has resolved a strategy.
                if (strategy == null)
                {
                    return null;
                }
                return strategy.EndingMessage;
            }
        }

        #endregion

        #region IParameterSetTransferNotification Members

        public void NotifyProgress(int current, int max, string message)
        {
            MessageHandler.NotifyProgress(this, current, max, message);
        }

        public void NotifyError(object transferError)
        {
            // A null error is still reported, as an empty text.
            string text = "";
            if (transferError != null)
            {
                text = transferError.ToString();
            }
            MessageHandler.NotifyError(this, text);
        }

        public void NotifyError(IParameterResult parameterResult)
        {
            // A result without an error produces no message; otherwise, for example, parameter Id
            // P7 with error Timeout is reported as "P7 - Timeout".
            object error = parameterResult.Error;
            if (error == null)
            {
                return;
            }

            MessageHandler.NotifyError(this, string.Format(CultureSettings.RegionalSettings, "{0} - {1}", parameterResult.Parameter.Id, error));
        }
        #endregion
    }
}

/*
 * Saves the parameter set through an I2022Command executed with the string "1001". It is offered
 * only for devices whose description has index 0x2022, subindex 0. The command is created once on
 * the first save and reused. The notification is stored only while Execute runs, so the progress
 * handler can relay the command's progress.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.SaveParameterSet
{   
    [StrategyComponent]
    public class SaveParameterSetI2022 :
        ISaveParameterSet,
        IDeviceStrategy
    {
        #region Dependencies

        [Dependency]
        public IIndexParameterManager IndexParameterManager { get; set; }

        #endregion

        private I2022Command i2022Command;
        private IParameterSetTransferNotification currentNotification;
      
        #region ISaveParameterSet Members

        public bool CanSaveParameterSet
        {
            get
            {
                // The lookup runs on every read of this property; a missing entry disables saving.
                IIndexParameter parameter = IndexParameterManager.GetIndexParameter(Device, 0x2022, 0);
                return parameter != null;
            }
        }

        public bool SaveParameterSet(IParameterSetTransferNotification notification)
        {
            currentNotification = notification;
            // One command and one subscription for the lifetime of this strategy.
            if (i2022Command == null)
            {
                i2022Command = new I2022Command(Device, IndexParameterManager);
                i2022Command.ProgressChanged += CommandProgressChanged;
            }

            // Returns only when the command finishes.
            bool success = i2022Command.Execute("1001");
            if (!success)
            {
                notification.NotifyError(i2022Command.ErrorObject);
            }

            // Cleared so progress events outside a save are dropped.
            currentNotification = null;
            return success;
        }

        public void Abort()
        {
            //if command is sent, it will be ready when the device finally responses.
            if (i2022Command != null)
            {
                // Sets a flag only; has no effect before the first save has created the command.
                i2022Command.Abort = true;
            }
        }

        public string EndingMessage
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region IDeviceStrategy Members

        public IDevice Device { get; set; }

        #endregion

        #region Event Handler

        private void CommandProgressChanged(object sender, EventArgs e)
        {
            if (currentNotification != null)
            {
                // Relays the command's progress against a total of 100.
                currentNotification.NotifyProgress(i2022Command.Progress, 100, "");
            }
        }

        #endregion
    }
}

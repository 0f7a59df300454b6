/*
 * Saves the parameter set through an I2022S3Command that targets index 0x2022, subindex 3,
 * executed with argument 1. It is available only when the device has that entry. The command
 * receives the looked-up parameter when it is created on the first save, and is reused afterwards.
 * Progress events are forwarded only while a save runs, and failures pass the command's error
 * object to the notification.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.SaveParameterSet
{   
    [StrategyComponent]
    public class SaveParameterSetI2022Sub3 :
        ISaveParameterSet,
        IDeviceStrategy
    {
        #region Dependencies

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        [Dependency]
        public IIndexParameterManager IndexParameterManager { get; set; }

        #endregion

        private I2022S3Command i2022S3Command;
        private IParameterSetTransferNotification currentNotification;
      
        #region ISaveParameterSet Members

        public bool CanSaveParameterSet
        {
            get
            {
                // Evaluated on each access; a device without this entry cannot save through this
                // strategy.
                IIndexParameter parameter = IndexParameterManager.GetIndexParameter(Device, 0x2022, 3);
                return parameter != null;
            }
        }

        public bool SaveParameterSet(IParameterSetTransferNotification notification)
        {
            currentNotification = notification;
            if (i2022S3Command == null)
            {
                // The entry is looked up again and handed to the command once; later saves reuse
                // the command with that same lookup result.
                i2022S3Command = new I2022S3Command(Device, ParameterCommunication, IndexParameterManager.GetIndexParameter(Device, 0x2022, 3));
                i2022S3Command.ProgressChanged += C18CommandProgressChanged;
            }

            // Returns only when the command finishes.
            bool success = i2022S3Command.Execute(1);
            if (!success)
            {
                notification.NotifyError(i2022S3Command.ErrorObject);
            }

            // Cleared so late progress events are ignored.
            currentNotification = null;
            return success;
        }

        public void Abort()
        {
            //if command is sent, it will be ready when the device finally responses.
            if (i2022S3Command != null)
            {
                // Only sets the command's flag; before the first save nothing happens.
                i2022S3Command.Abort = true;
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

        private void C18CommandProgressChanged(object sender, EventArgs e)
        {
            if (currentNotification != null)
            {
                // Relays the command's progress against a total of 100 while a save is active.
                currentNotification.NotifyProgress(i2022S3Command.Progress, 100, "");
            }
        }

        #endregion
    }
}

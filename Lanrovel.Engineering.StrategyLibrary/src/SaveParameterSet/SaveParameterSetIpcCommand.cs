/*
 * Saves the parameter set by running a C18CommandIPC with argument 279, relaying its progress and
 * error object to the notification. It is the single-step form of SaveParameterSetCombinedIpc,
 * which runs the same command followed by a C650CommandIPC. The command is created once and reused
 * across saves.
 */
using System;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.SaveParameterSet
{
    [StrategyComponent]
    public class SaveParameterSetIpcCommand
        : ISaveParameterSet,
          IDeviceStrategy
    {
        C18CommandIPC c18Command;
        IParameterSetTransferNotification currentNotification;

        #region Dependencies
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }
        #endregion

        #region ISaveParameterSet Members

        public bool CanSaveParameterSet
        {
            get { return true; }
        }

        public bool SaveParameterSet(IParameterSetTransferNotification notification)
        {
            currentNotification = notification;
            // Created lazily so the progress handler is subscribed only once.
            if (c18Command == null)
            {
                c18Command = new C18CommandIPC(Device, ParameterCommunication);
                c18Command.ProgressChanged += C18CommandProgressChanged;
            }
            // Returns only when the command completes.
            bool result = c18Command.Execute(279);

            if (!result)
            {
                notification.NotifyError(c18Command.ErrorObject);
            }

            // Cleared so progress events outside a save are not forwarded.
            currentNotification = null;
            return result;
        }

        public void Abort()
        {
            //if command is sent, it will be ready when the device finally responses.
            if (c18Command != null)
            {
                // Sets the command's abort flag; has no effect before the first save.
                c18Command.Abort = true;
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
                // Relays the command's progress against a total of 100.
                currentNotification.NotifyProgress(c18Command.Progress, 100, "");
            }
        }

        #endregion
    }
}

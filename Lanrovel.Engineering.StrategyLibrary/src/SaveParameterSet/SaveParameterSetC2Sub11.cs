/*
 * Saves the parameter set through a C2Command8400 executed with arguments 11 and 1, forwarding the
 * command's progress and error object to the notification. The command is built once on the first
 * save and reused. The notification is held only while Execute runs.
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
    public class SaveParameterSetC2Sub11
        : ISaveParameterSet,
          IDeviceStrategy
    {
        C2Command8400 c2Command;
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
            // Lazy creation keeps a single ProgressChanged subscription across repeated saves.
            if (c2Command==null)
            {
                c2Command = new C2Command8400(Device, ParameterCommunication);
                c2Command.ProgressChanged += c2Command_ProgressChanged;                
            }

            // Returns only when the command completes; the flag is also the method's result.
            bool result = c2Command.Execute(11,1);            

            if (!result)
            {
                notification.NotifyError(c2Command.ErrorObject);
            }

            // Cleared so later progress events are ignored.
            currentNotification = null;
            return result;
        }

        /// <summary>
        /// Nothing is forwarded to the command, so a running save continues until Execute returns.
        /// </summary>
        public void Abort()
        {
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

        private void c2Command_ProgressChanged(object sender, EventArgs e)
        {
            if (currentNotification!=null)
            {
                // Forwards the command's progress against a total of 100, only while a save is
                // active.
                currentNotification.NotifyProgress(c2Command.Progress, 100, "");
            }
        }

        #endregion
    }
}

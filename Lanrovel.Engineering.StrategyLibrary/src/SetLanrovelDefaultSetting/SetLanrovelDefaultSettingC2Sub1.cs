/*
 * Sets the device to its default setting by running a C2Command8400 with arguments 1 and 1. This
 * is the same command type SaveParameterSetC2Sub11 uses for saving, with different arguments. The
 * command is created on the first call and reused. Progress events are relayed only while the call
 * runs, and a failure passes the command's error object to the notification.
 */
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Model.Device;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.FactorySettings;
using Unity;
using System;

namespace Lanrovel.Engineering.StrategyLibrary.SetLanrovelDefaultSetting
{
    [StrategyComponent]
    public class SetLanrovelDefaultSettingC2Sub1 :
        ISetLanrovelDefaultSetting,
        IDeviceStrategy
    {
        #region Dependencies

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        #endregion

        private C2Command8400 c2Command;
        private IParameterSetTransferNotification currentNotification;

        #region ISetLanrovelDefaultSetting Members

        public bool CanSetLanrovelDefaultSetting
        {
            get
            {
                return true;
            }
        }

        public bool SetLanrovelDefaultSetting(IParameterSetTransferNotification notification)
        {
            currentNotification = notification;
            // Creating the command only once keeps a single ProgressChanged subscription across
            // calls.
            if (c2Command == null)
            {
                c2Command = new C2Command8400(Device, ParameterCommunication);
                c2Command.ProgressChanged += c2Command_ProgressChanged;
            }

            // Returns only when the command finishes.
            bool success = c2Command.Execute(1, 1);

            if (!success)
            {
                notification.NotifyError(c2Command.ErrorObject);
            }

            // Cleared so later progress events are dropped.
            currentNotification = null;
            return success;
        }

        /// <summary>
        /// No abort is passed to the command, so a running call completes.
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
            if (currentNotification != null)
            {
                // Relays the command's progress against a total of 100.
                currentNotification.NotifyProgress(c2Command.Progress, 100, "");
            }
        }

        #endregion
    }
}

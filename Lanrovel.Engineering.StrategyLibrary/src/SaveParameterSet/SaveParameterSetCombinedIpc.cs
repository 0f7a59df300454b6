/*
 * Saves the parameter set with two device commands run in sequence: a C18CommandIPC with argument
 * 279, then, only if it succeeds, a C650CommandIPC with argument 1. Each command's progress is
 * stored in its own field, and the two are averaged into one overall figure for the notification.
 * Both commands are created together on the first save and reused. The first failing command's
 * error object is reported and the result is false.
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
    public class SaveParameterSetCombinedIpc
        : ISaveParameterSet,
          IDeviceStrategy
    {
        /// <summary>
        /// Last progress reported by each command, combined by NotifyProgress.
        /// </summary>
        int progressC18;
        int progressC650;

        C18CommandIPC c18Command;
        C650CommandIPC c650Command;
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
            // Both commands are created under this one check, so they are either both null or both
            // set.
            if (c18Command == null)
            {
                c18Command = new C18CommandIPC(Device, ParameterCommunication);
                c18Command.ProgressChanged += C18CommandProgressChanged;

                c650Command = new C650CommandIPC(Device, ParameterCommunication);
                c650Command.ProgressChanged += c650Command_ProgressChanged;
            }

            // The second step runs only after the first succeeds.
            bool result = c18Command.Execute(279);
            if (!result)
            {
                notification.NotifyError(c18Command.ErrorObject);
            }
            else
            {
                // From here the result reflects the second command alone.
                result = c650Command.Execute(1);

                if (!result)
                {
                    notification.NotifyError(c650Command.ErrorObject);
                }
            }

            currentNotification = null;
            return result;
        }

        public void Abort()
        {
            //if command is sent, it will be ready when the device finally responses.
            if (c18Command != null)
            {
                // Both commands are flagged, covering whichever step is running.
                c18Command.Abort = true;
            }

            if (c650Command != null)
            {
                c650Command.Abort = true;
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
            progressC18 = c18Command.Progress;
            NotifyProgress();
        }

        private void c650Command_ProgressChanged(object sender, EventArgs e)
        {
            progressC650 = c650Command.Progress;
            NotifyProgress();
        }

        private void NotifyProgress()
        {
            if (currentNotification != null)
            {
                // Each half is divided separately with integer division: 100 and 0 give 50, 99 and
                // 0 give 49, and 100 and 100 give 100.
                currentNotification.NotifyProgress(progressC18 / 2 + progressC650 / 2, 100, "");
            }
        }

        #endregion
    }
}

/*
 * Saves a device's parameter set by running a C2Command9400 with argument 11 and relaying its
 * progress and errors to the caller's notification. The command is created on the first save with
 * the current Device and dependencies, then reused, with its ProgressChanged handler subscribed
 * once. The notification is kept in a field only while Execute runs, so progress events are
 * forwarded only during a save.
 */
using System;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Services.Device;
using Unity;
using Lanrovel.Services.ErrorTexts;

namespace Lanrovel.Engineering.StrategyLibrary.SaveParameterSet
{
    [StrategyComponent]
    public class SaveParameterSetC2 : ISaveParameterSet, IDeviceStrategy
    {
        /// <summary>
        /// Created lazily by SaveParameterSet; it stays null until the first save, which Abort
        /// checks for.
        /// </summary>
        private C2Command9400 c2Command9400;
        /// <summary>
        /// Set for the duration of a save so the progress handler knows where to report.
        /// </summary>
        private IParameterSetTransferNotification currentNotification;

        #region Dependencies

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }
        
        [Dependency]
        public ILxdDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public IErrorTextManager ErrorTextManager { get; set; }

        #endregion

        #region ISaveParameterSet Members

        public bool CanSaveParameterSet
        {
            get { return true; }
        }

        public bool SaveParameterSet(IParameterSetTransferNotification notification)
        {
                      
            currentNotification = notification;           

            // Creating and subscribing only once avoids attaching the handler again on later
            // saves, which would report each progress change twice.
            if (c2Command9400 == null)
            {
                c2Command9400 = new C2Command9400(Device, ParameterCommunication,DescriptionManager);
                c2Command9400.ProgressChanged += c2Command9400_ProgressChanged;
            }

            // Execute returns only when the command has finished. The error text manager is handed
            // over so the command can build its error object.
            bool result = c2Command9400.Execute(11, ErrorTextManager);

            if (!result)
            {
                // On failure, the command's own error object is forwarded to the caller.
                notification.NotifyError(c2Command9400.ErrorObject);
            }
          
            // Cleared so progress events arriving after the save are dropped.
            currentNotification = null;
            return result;
        }

        public void Abort()
        {
            //if command is sent, it will be ready when the device finally responses.
            if (c2Command9400 != null)
            {
                // Only sets the flag. Before the first save there is no command, so the call has
                // no effect.
                c2Command9400.Abort = true;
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

        private void c2Command9400_ProgressChanged(object sender, EventArgs e)
        {
            if (currentNotification != null)
            {
                // Passes the command's Progress value unchanged, against a total of 100.
                currentNotification.NotifyProgress(c2Command9400.Progress, 100, "");
            }
        }

        #endregion
    }
}

/*
 * Handles devices whose parameter set cannot be saved on the device itself. Saving does nothing on
 * the device: it reports full progress, passes a fixed German notice through the error channel and
 * still returns true. The same notice is returned as EndingMessage.
 */
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;

namespace Lanrovel.Engineering.StrategyLibrary.SaveParameterSet
{
    [StrategyComponent]
    public class SaveParameterSetControllerHint
        : ISaveParameterSet,
          IDeviceStrategy
    {
        #region ISaveParameterSet Members

        public bool CanSaveParameterSet
        {
            get { return true; }
        }

        public bool SaveParameterSet(IParameterSetTransferNotification notification)
        {
            // Progress is set to complete before the notice, so the transfer shows as finished.
            notification.NotifyProgress(100, 100, string.Empty);
            notification.NotifyError("Hinweis: Der Parametersatz dieses Geräts kann nur im überlagerten Controller gespeichert werden.");
            // Returns true even though the notice went through NotifyError.
            return true;
        }
        
        /// <summary>
        /// Nothing runs, so there is nothing to abort.
        /// </summary>
        public void Abort()
        {
        }

        public string EndingMessage
        {
            get
            {
                return "Hinweis: Der Parametersatz dieses Geräts kann nur im überlagerten Controller gespeichert werden.";
            }
        }
        #endregion

        #region IDeviceStrategy Members

        public IDevice Device { get; set; }

        #endregion
    }
}

/*
 * Sets the device to its default setting with a single write of 1000 to index 0x2022, subindex 0.
 * It reports either the write error or full progress to the notification. No polling follows, so
 * the method returns as soon as the write result is known.
 */
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.FactorySettings;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.SetLanrovelDefaultSetting
{
    [StrategyComponent]
    public class SetLanrovelDefaultSetting0x2022 : ISetLanrovelDefaultSetting, IDeviceStrategy
    {
        #region Dependencies

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        #endregion

        private IParameterSetTransferNotification currentNotification;

        #region ISetLanrovelDefaultSetting Members

        public bool CanSetLanrovelDefaultSetting
        {
            get
            {
                // Always offered; nothing is checked against the device description.
                return true;
            }
        }

        public bool SetLanrovelDefaultSetting(IParameterSetTransferNotification notification)
        {
            // Stored only so ProgressChanged can reach the notification.
            currentNotification = notification;

            IResult<ParameterId, bool> result = ParameterCommunication.WriteUInt(Device, new IndexId(0x2022, 0), 1000);

            // On error, the method returns before any progress is reported.
            if (result.HasError)
            {
                notification.NotifyError(result.ErrorObject);
                return false;
            }

            // Progress goes straight from nothing to 100.
            ProgressChanged(100);

            currentNotification = null;
            return true;
        }

        /// <summary>
        /// The single write cannot be interrupted, so Abort does nothing.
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

        /// <summary>
        /// Forwards a progress value against a total of 100 when a notification is set.
        /// </summary>
        private void ProgressChanged(int progress)
        {
            if (currentNotification != null)
            {
                currentNotification.NotifyProgress(progress, 100, "");
            }
        }

        #endregion
    }
}

/*
 * Saves the parameter set by writing 10000 to code 3, subindex 0, then polling the same code every
 * 100 ms. Polling stops when the device reports 0, the user aborts, or 60 seconds pass. Progress
 * jumps to 50 after the write and to 100 on completion. Failures are reported as an error object
 * or as the texts "Abort" or "Timeout".
 */
using System;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.SystemFacade.Parameter;
using System.Threading;
using Lanrovel.Model.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.SaveParameterSet
{
    [StrategyComponent]
    public class SaveParameterSetC3
        : ISaveParameterSet,
          IDeviceStrategy
    {
        /// <summary>
        /// Set by Abort from outside and checked once per poll cycle.
        /// </summary>
        private bool abort;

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
            // Reset at the start, so an Abort issued before this call has no effect on it.
            abort = false;
            CodeId c3_0 = new CodeId(3 , 0);
            IResult<ParameterId, bool> result = ParameterCommunication.WriteUInt(Device, c3_0, 10000);

            // A failed write ends the save at once, without polling.
            if (result.HasError)
            {
                notification.NotifyError(result.ErrorObject);
                return false;
            }
            notification.NotifyProgress(50, 100, "");
            // A wall-clock deadline. With 100 ms sleeps plus read time, this allows at most about
            // 600 polls.
            DateTime endTime = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < endTime)
            {
                // The sleep comes before each read, so the first poll happens 100 ms after the
                // write.
                Thread.Sleep(100);
                if (abort)
                {
                    
                    notification.NotifyError("Abort");
                    return false;
                }
                // Reads the code that was written; any read error ends the save.
                IResult<ParameterId, UInt32> state = ParameterCommunication.ReadUInt(Device, c3_0);
               
                if (state.HasError)
                {
                    notification.NotifyError((state.ErrorObject));
                    return false;
                }
                // A value of 0 means the device has finished; any other value keeps the loop
                // going.
                if (state.ResultObject == 0)
                {
                    notification.NotifyProgress(100, 100, "");
                    return true;
                }
            }
            notification.NotifyError("Timeout");
            return false;
        }

        public void Abort()
        {
            abort = true;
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
    }
}

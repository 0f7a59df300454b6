/*
 * Saves the parameter set by writing the fixed value 0x65766173 to index 4112, subindex 1. It then
 * polls that entry every 100 ms, for up to 1000 seconds, until its low 16 bits equal 1. Abort
 * stops the polling at the next cycle. Errors, abort and timeout are reported through the
 * notification and return false.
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
    public class SaveParameterSetI1010
        : ISaveParameterSet,
          IDeviceStrategy
    {
        /// <summary>
        /// Written by Abort and read inside the polling loop.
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
            // Cleared for each save, so an earlier Abort does not cancel this one.
            abort = false;
            IndexId i10_1 = new IndexId(4112, 1);
            IResult<ParameterId, bool> result = ParameterCommunication.WriteUInt(Device, i10_1, 0x65766173);

            if (result.HasError)
            {
                notification.NotifyError(result.ErrorObject);
                return false;
            }
            notification.NotifyProgress(50, 100, "");
            // A 1000-second deadline measured with DateTime.Now.
            DateTime endTime = DateTime.Now.AddSeconds(1000);
            while (DateTime.Now < endTime)
            {
                // The sleep comes before the abort check and the read, so the first poll follows
                // the write by 100 ms.
                Thread.Sleep(100);
                if (abort)
                {                    
                    notification.NotifyError("Abort");
                    return false;
                }
                // Each poll reads the entry that was written; a read error ends the save.
                IResult<ParameterId, UInt32> state = ParameterCommunication.ReadUInt(Device, i10_1);
               
                if (state.HasError)
                {
                    notification.NotifyError((state.ErrorObject));
                    return false;
                }
                // Only the low word is checked: 0x00020001 counts as done, 0x00010002 does not.
                if ((Convert.ToUInt32(state.ResultObject) & 0xFFFF) == 0x1)
                {
                    notification.NotifyProgress(100, 100, "");
                    return true;
                }
            }
            // Reached only when the deadline passes without the done value appearing.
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

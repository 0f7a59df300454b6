/*
 * Reads a fixed set of eight logbook slots from device parameters, one LogbookItemParameters per
 * slot. It uses the injected parameter model for the two text values and raw communication for the
 * count. Unlike the EtherCAT reader, it reports only items and progress, never a state change. It
 * supports neither converting raw data nor deleting.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Strategies.ServiceDataUpload;
using Lanrovel.Model.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    [StrategyComponent]
    public class LogbookReaderParameters : ILogbookStrategy
    {
        private bool abortPending;
        private const int NumberOfSubcodes = 8;

        [Dependency]
        public IParameterModel ParameterModel { get; set; }

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        public IDevice Device { get; set; }

        public ILogbook Read(ILogbookReaderObserver subscriber)
        {
            LogbookParameters logbook = new LogbookParameters();
            for (int i = 1; i <= NumberOfSubcodes; i++)
            {
                // Abort stops further slots and returns the entries already read. It never reports
                // an Aborted state; the flag is cleared for later reads.
                if (abortPending)
                {
                    abortPending = false;
                    break;
                }

                // For slot i, code 168 gives the message, 169 the power-on time and 170 the
                // quantity, all at subindex i. Missing texts become empty strings and a failed
                // quantity read leaves 0, so every slot yields an entry even when its reads fail.
                string message = ParameterModel.GetParameterValueText(Device, new CodeId(168, i)) ?? String.Empty;
                string onTime = ParameterModel.GetParameterValueText(Device, new CodeId(169, i)) ?? String.Empty;
                uint quantity = 0;
                var readResult = ParameterCommunication.ReadUInt(Device, new CodeId(170, i));
                if (!readResult.HasError)
                    quantity = readResult.ResultObject;

                LogbookItemParameters newLogbookEntry = new LogbookItemParameters(i) { Text = message, PowerOnTime = onTime, Quantity = quantity };
                logbook.AddItem(newLogbookEntry);
                subscriber.OnItemRead(newLogbookEntry);
                // Progress is total 8 and done i, so the last slot reports 8 of 8.
                subscriber.OnProgressChanged(NumberOfSubcodes, i);
            }

            return logbook;
        }

        public ReadOnlyCollection<LogbookColumn> LogbookColumns
        {
            get
            {
                return new LogbookParameters().Columns;
            }
        }

        public void Abort()
        {
            abortPending = true;
        }

        public ILogbookItem ConvertToLogbookItem(object data)
        {
            return null;
        }

        public bool CanDeleteLogbook
        {
            get { return false; }
        }

        public IResult<bool> DeleteLogbook()
        {
            // Always fails with no message; CanDeleteLogbook is false to match.
            return new Result<bool>(false, null);
        }
    }
}

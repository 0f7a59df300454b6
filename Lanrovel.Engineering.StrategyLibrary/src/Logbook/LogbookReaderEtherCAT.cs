/*
 * Reads the device's diagnosis-message ring buffer through object-index parameters and turns each
 * stored message into a logbook item. Read walks the subindices from oldest to newest and reports
 * state and progress to the observer. It returns whatever was read when it stops on an error or an
 * abort. Every value goes through ReadIndexValue, which uses the parameter manager and falls back
 * to raw communication for unknown parameters. LogbookIndex, CreateLogbook and CreateLogbookItem
 * are virtual, so a derived reader can target another index and item type while reusing this loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Lanrovel.Model.Parameter;
using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Model.ServiceDataUpload;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Strategies.ServiceDataUpload;


namespace Lanrovel.Engineering.StrategyLibrary.Logbook
{
    [StrategyComponent]
    public class LogbookReaderEtherCAT : ILogbookStrategy
    {
        #region Private Members

        private readonly ITracing tracing;
        /// <summary>
        /// Ring size, read from subindex 1 at the start of each Read; 0 when that parameter is
        /// missing or its read fails.
        /// </summary>
        private byte maxmimumMessages;
        /// <summary>
        /// Set by Abort and polled by Read before each message.
        /// </summary>
        private bool abortPending;

        #endregion

        #region ctor

        public LogbookReaderEtherCAT()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region Dependencies

        /// <summary>
        /// Filled by the Unity container through property injection, as are the two dependencies
        /// below.
        /// </summary>
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        [Dependency]
        public ILxdDescriptionManager LxdDescriptionManager { get; set; }

        #endregion

        #region IDeviceStrategy Member

        /// <summary>
        /// Target device for every read; must be assigned before Read or DeleteLogbook.
        /// </summary>
        public IDevice Device { get; set; }

        #endregion
        
        #region ILogbookStrategy Member

        public ILogbook Read(ILogbookReaderObserver subscriber)
        {
            tracing.EnterMethod();

            var logbook = CreateLogbook() as LogbookEtherCAT;

            subscriber.OnStateChanged(LogbookReaderState.Initializing, Resources.LogbookStateInitialize);

            ReadMaximumMessages();

            subscriber.OnStateChanged(LogbookReaderState.Reading, Resources.LogbookStateLoading);

            // Subindex 2 holds the subindex of the newest message; 0 means nothing has been
            // logged.
            Object newestMsgObj = ReadIndexValue(new IndexId(LogbookIndex, 2));

            if (newestMsgObj == null)
            {
                subscriber.OnStateChanged(LogbookReaderState.Error, Resources.LogbookStateError, Resources.message_abbort_16x16);
                tracing.LeaveMethod();
                return logbook;
            }

            Byte newestByte = Convert.ToByte(newestMsgObj, CultureInfo.InvariantCulture);
            if (newestByte == 0)
            {
                subscriber.OnStateChanged(LogbookReaderState.Successful, Resources.LogbookStateSuccess);
                subscriber.OnProgressChanged(1, 1);
                tracing.LeaveMethod();
                return logbook;
            }

            tracing.Info("Reading logbook: newest message: {0}", newestByte);

            Object numOfMsgsObj = ReadIndexValue(new IndexId(LogbookIndex, 0));

            if (numOfMsgsObj == null)
            {
                subscriber.OnStateChanged(LogbookReaderState.Error, Resources.LogbookStateError, Resources.message_abbort_16x16);
                tracing.LeaveMethod();
                return logbook;
            }

            Byte numOfMsgsByte = Convert.ToByte(numOfMsgsObj, CultureInfo.InvariantCulture);

            tracing.Info("Reading logbook: number of messages: {0}", numOfMsgsByte);

            // Message slots start at subindex 6, so a count below 6 means no slot exists and an
            // empty logbook is returned as successful.
            if (numOfMsgsByte < 6)
            {
                subscriber.OnStateChanged(LogbookReaderState.Successful, Resources.LogbookStateSuccess);
                subscriber.OnProgressChanged(1, 1);
                tracing.LeaveMethod();
                return logbook;
            }

            Int32 readMsgIndex;
            Int32 range;

            // When the count exceeds the newest index, the buffer is read as wrapped: reading
            // starts just after the newest entry and covers the whole ring. Otherwise only
            // subindices 6 up to the newest are read. Example with a ring of 4 (subindices 6-9),
            // newest 7 and count 9: start 8, range 4, reading 8, 9, 6, 7. With newest 10 and count
            // 10: start 6, range 5, reading 6 to 10.
            if (numOfMsgsByte > newestByte)
            {
                readMsgIndex = newestByte + 1;
                range = maxmimumMessages;
            }
            else
            {
                readMsgIndex = 6; // HINT: Message Indices start with 6
                range = newestByte - 5;
            }

            // The UI culture is captured once, so all items in this read localize their texts the
            // same way.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;

            for (Int32 ii = 0; ii < range; ii++)
            {
                // Abort only takes effect between messages. The flag is cleared, so a later Read
                // on this instance reads again.
                if (abortPending)
                {
                    abortPending = false;
                    subscriber.OnStateChanged(LogbookReaderState.Aborted, Resources.LogbookStateAborted, Resources.message_abbort_16x16);
                    // Reports total equal to done, so the progress display ends full at the point
                    // of stopping.
                    subscriber.OnProgressChanged(ii, ii);
                    tracing.LeaveMethod();
                    return logbook;
                }

                byte[] diagData = ReadIndexValue(new IndexId(LogbookIndex, readMsgIndex)) as byte[];

                tracing.Info("Reading logbook: message ({0}): {1}", ii, diagData);

                if (diagData != null)
                {
                    // All-zero slots are skipped without creating an item but still count toward
                    // progress.
                    if (!IsMessageEmpty(diagData))
                    {
                        //Create instance for EtherCAT logbook
                        ILogbookItem newLogbookItem = CreateLogbookItem(this, diagData, Device, culture);
                        logbook.AddItem(newLogbookItem);
                        subscriber.OnItemRead(newLogbookItem);

                        tracing.Info("Logbook entry read subindex: {0} - {1}", readMsgIndex, newLogbookItem);
                    }
                    else
                    {
                        tracing.Info("Logbook entry read subindex: {0} - message value empty", readMsgIndex);
                    }
                }
                else
                {
                    // A failed slot read ends the whole read with Error but keeps the items
                    // already added.
                    subscriber.OnStateChanged(LogbookReaderState.Error, Resources.LogbookStateError, Resources.message_abbort_16x16);
                    subscriber.OnProgressChanged(ii, ii);
                    tracing.LeaveMethod();
                    return logbook;
                }

                subscriber.OnProgressChanged(range, ii + 1);

                readMsgIndex++;

                // Wraps back to subindex 6 after the last ring slot, 6 + maximum - 1.
                if (readMsgIndex >= maxmimumMessages + 6)
                {
                    readMsgIndex = 6;
                }
            }

            subscriber.OnProgressChanged(range, range);
            subscriber.OnStateChanged(LogbookReaderState.Successful, Resources.LogbookStateSuccess);

            tracing.LeaveMethod(logbook);

            return logbook;
        }

        public ReadOnlyCollection<LogbookColumn> LogbookColumns
        {
            get
            {
                // Builds a throwaway logbook only to get its column set, so derived readers report
                // their own columns.
                return CreateLogbook().Columns;
            }
        }

        /// <summary>
        /// If no Read is running, the flag stays set and the next Read that reaches the message
        /// loop stops before its first message.
        /// </summary>
        public void Abort()
        {
            abortPending = true;
        }

        /// <summary>
        /// Accepts only a byte array; any other object gives null. Any exception while parsing is
        /// traced and also turned into null, so a malformed message does not propagate to the
        /// caller.
        /// </summary>
        public ILogbookItem ConvertToLogbookItem(Object data)
        {
            byte[] diagData = data as byte[];
            if (diagData == null)
            {
                return null;
            }

            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                return CreateLogbookItem(this, diagData, Device, culture);
            }
            catch (Exception exc)
            {
                tracing.Exception("Failure at converting data to logbook item",exc);
                return null;
            }
        }

        public bool CanDeleteLogbook
        {
            get { return true; }
        }

        /// <summary>
        /// Writes 0 to subindex 3 through parse and write. A missing parameter or a failed parse
        /// returns false with a message; otherwise the result mirrors the write error.
        /// </summary>
        public IResult<bool> DeleteLogbook()
        {
            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(LogbookIndex, 3));
            if (parameter == null)
            {
                return new Result<bool>(false, "Logbook parameter not found!");
            }

            IParseResult parseResult = ParameterManager.Parse(parameter, "0");
            if (!parseResult.Successful)
            {
                return new Result<bool>(false, parseResult.Message);
            }
            IParameterResult parameterResult = ParameterManager.Write(parseResult.Value);
            return new Result<bool>(!parameterResult.HasError, parameterResult.Error);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// namespace for parameters to get the logbook entries
        /// </summary>
        protected virtual int LogbookIndex
        {
            get
            {
                // Base object index for all subindex reads and the delete write; LogbookReaderi500
                // overrides it.
                return 4339;
            }
        }

        /// <summary>
        /// Factory hook used for every parsed message, both in Read and in ConvertToLogbookItem.
        /// </summary>
        protected virtual ILogbookItem CreateLogbookItem(LogbookReaderEtherCAT logbookReader, byte[] diagnosisMessage, IDevice context, CultureInfo culture)
        {
            return new LogbookItemEtherCAT(logbookReader, diagnosisMessage, context, culture);
        }

        protected virtual ILogbook CreateLogbook()
        {
            return new LogbookEtherCAT();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Parameters the manager knows are read through it, and unknown ones fall back to
        /// ReadDirectIndexValue. A manager read error yields null, which Read treats as a failed
        /// read.
        /// </summary>
        private object ReadIndexValue(IndexId indexId)
        {
            tracing.EnterMethod(indexId);

            IParameter logbookParameterValue = ParameterManager.GetParameter(Device, indexId);
            if (logbookParameterValue == null)
                return ReadDirectIndexValue(indexId);

            IParameterResult result = ParameterManager.Read(logbookParameterValue);
            if (result.HasError)
            {
                tracing.Warn("Logbook parameter read error: {0}", indexId);
                return null;
            }

            object value = result.ParameterValue.DeviceValue;
            tracing.LeaveMethod(value);
            return value;
        }

        /// <summary>
        /// Reads current directly using communication-class
        /// </summary>
        /// <param name="indexId">Given parameter index</param>
        /// <returns>Parameter value</returns>
        private object ReadDirectIndexValue(IndexId indexId)
        {
            tracing.EnterMethod(indexId);
            object result = null;
            // Direct reads need a type per subindex: 0-4 are bytes, 5 is an unsigned int, and
            // message slots from 6 up are byte arrays. Any communication error yields null.
            switch (indexId.SubIndex)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    var byteResult = ParameterCommunication.ReadByte(Device, indexId);
                    if (byteResult.ErrorObject == null) result = byteResult.ResultObject;
                    break;
                case 5:
                    var uintResult = ParameterCommunication.ReadUInt(Device, indexId);
                    if (uintResult.ErrorObject == null) result = uintResult.ResultObject;
                    break;
                default:
                    var byteArrayResult = ParameterCommunication.ReadByteArray(Device, indexId);
                    if (byteArrayResult.ErrorObject == null) result = byteArrayResult.ResultObject;
                    break;
            }
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Leaves 0 on any failure, which makes a wrapped read cover zero messages.
        /// </summary>
        private void ReadMaximumMessages()
        {
            tracing.EnterMethod();

            IParameter parameter = ParameterManager.GetParameter(Device, new IndexId(LogbookIndex, 1));
            if (parameter == null)
            {
                maxmimumMessages = 0;
                return;
            }

            IParameterResult result = ParameterManager.Read(parameter);
            if (result.HasError)
            {
                maxmimumMessages = 0;
                return;
            }

            maxmimumMessages = (byte)result.ParameterValue.DeviceValue;
            tracing.LeaveMethod();
        }

        /// <summary>
        /// True for an empty array as well as for one holding only zero bytes.
        /// </summary>
        private static bool IsMessageEmpty(IEnumerable<byte> messsageValue)
        {
            bool isEmpty = true;
            foreach (byte value in messsageValue)
            {
                if (value > 0)
                {
                    isEmpty = false;
                    break;
                }
            }

            return isEmpty;
        }

        #endregion

    }
}

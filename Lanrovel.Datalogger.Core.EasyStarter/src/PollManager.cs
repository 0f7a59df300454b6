/*
 * Runs the periodic data recording for one device. Start stores the timing and trigger
 * specifications, binds each channel to its device parameter in a per-channel PollingResource, and
 * launches one background thread. That thread's loop depends on the trigger type and on the sign
 * of the trigger delay. Each loop calls ReadParameters on the communication service, takes the
 * sample from every channel's parameter object and enqueues it with its offset from the channel's
 * first read, while a consumer drains the queues through DequeueData under each resource's lock.
 * IsTriggerConditionFulfilled gates the two trigger-delay loops, and ReadNegativeTrigger buffers
 * pre-trigger samples that UpdateQueues moves into the main queues once the trigger fires.
 * PollManagers keeps one PollManager per device identity, and ChannelPropertyChangedEventArgs
 * carries a channel property change.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Core.HelperClasses;
using System.Globalization;
using System.Collections.ObjectModel;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// It records the data periodically
    /// </summary>
    public sealed class PollManager
    {
        #region Constructors
        /// <summary>
        /// Blocks parameterless construction; instances are built through the internal constructor,
        /// as PollManagers.Create does.
        /// </summary>
        private PollManager() { }

        /// <summary>
        /// Only stores the device identity and session; nothing polls until the Start overload with
        /// specifications has run, because Start() without arguments does nothing while
        /// isConfigured is false.
        /// </summary>
        internal PollManager(string deviceName, string deviceId, IDeviceIdentity deviceReferenceId, ISession session)
        {
            this.deviceName = deviceName;
            this.deviceId = deviceId;
            this.deviceReferenceId = deviceReferenceId;
            this.session = session;
        }
        #endregion

        #region event
        /// <summary>
        /// Raised by ReadForceTrigger only, from the polling thread, so handlers run on that thread
        /// and not on the thread that called Start.
        /// </summary>
        public event EventHandler<ChannelStatusEventArgs> ChannelErrorStatusChanged;
        #endregion

        /// <summary>
        /// cancelPolling is the loop exit flag written through CancelPolling;
        /// firstTriggerValueFound records that an edge trigger has seen a reading on its starting
        /// side of the threshold, and together with oldTriggerValue it is reset only by the Start
        /// overload that takes specifications, so a plain Start() keeps the previous trigger state.
        /// </summary>
        bool cancelPolling, firstTriggerValueFound;
        /// <summary>
        /// Holds the first reading seen in ValueChanged mode; later readings are compared with it,
        /// and it is not replaced once set.
        /// </summary>
        double? oldTriggerValue;
        string deviceId = string.Empty, deviceName = string.Empty;
        /// <summary>
        /// Created anew by each configuring Start and keyed by channel; DequeueData,
        /// GetRecordingStartTime, GetParameterList and Stop all read it, so they depend on that
        /// Start having run.
        /// </summary>
        Dictionary<IChannel, PollingResource> queueDictionary;
        Thread pollingThread;
        ITimingSpecifications timingSpecifications;
        ITriggerSpecifications triggerSpecifications;

        ISession session;
        bool isScaleTypeTime;
        /// <summary>
        /// Starts true and is set true again by the positive and force loops; only
        /// ReadNegativeTrigger clears it, until its trigger fires and the pre-trigger samples are
        /// in the main queues.
        /// </summary>
        bool isReadyToDequeue = true;
        IDeviceIdentity deviceReferenceId;
        bool isConfigured;
        bool isMeasurementFinished;
        /// <summary>
        /// Per parameter, whether its last read in ReadForceTrigger failed, so a recovery can be
        /// reported differently from a steady good read; that loop clears it when it starts.
        /// </summary>
        Dictionary<IParameter, bool> IsErrorInReading = new Dictionary<IParameter, bool>();

        /// <summary>
        /// False before the first Start and after the loop method returns, whether through Stop, an
        /// early error return or an abort.
        /// </summary>
        public bool IsPollingActive
        {
            get
            {
                return (pollingThread != null && pollingThread.IsAlive);
            }
        }

        bool CancelPolling
        {
            get
            {
                return cancelPolling;
            }
            set
            {
                cancelPolling = value;
                // Setting this to true from another thread aborts the polling thread. When this
                // runs on the polling thread itself (overflow, Stop, a failed trigger read), no
                // abort is raised and the loop's own exit check ends the loop.
                if (value && Thread.CurrentThread != pollingThread)
                    pollingThread.Abort();
            }
        }

        public string DeviceId
        {
            get
            {
                return deviceId;
            }
        }

        /// <summary>
        /// Trigger delay in milliseconds, as a percentage of a record span of ten time-base units.
        /// With a time base of 100000 µs the span is 100000 / 1000 * 10 = 1000 ms, and a
        /// TriggerDelay of -10 gives -100 ms. Its sign picks the polling loop in Start.
        /// </summary>
        private long ActualTriggerDelayms
        {
            get
            {
                return Convert.ToInt64((timingSpecifications.CurrentRecordData.TimeBaseMicroseconds / 1000 * 10) * triggerSpecifications.TriggerDelay / 100.0d);
            }
        }

        /// <summary>
        /// Record span in microseconds; every overflow check compares a sample's age with it.
        /// </summary>
        private long RecordTimeMicroseconds
        {
            get
            {
                // In time-scale mode the span is a fixed 5400000000 µs (5400 s) whatever the time
                // base; otherwise it is ten time-base units, for example 1000000 µs for a 100000
                // µs time base.
                if (isScaleTypeTime)
                    return 5400000000;
                else
                    return Convert.ToInt64(timingSpecifications.CurrentRecordData.TimeBaseMicroseconds * 10);
            }
        }

        /// <summary>
        /// Meant to indicate if data dequeue can be started.
        /// </summary>
        public bool IsReadyToDequeue
        {
            get
            {
                return isReadyToDequeue;
            }
        }

        public object DeviceReferenceId
        {
            get
            {
                return deviceReferenceId;
            }
        }

        public bool IsMeasurementFinished
        {
            get
            {
                return isMeasurementFinished;
            }
        }

        /// <summary>
        /// Per-channel state: the channel's parameter object, whose Value and Timestamp the loops
        /// read after each ReadParameters call, the main queue drained by DequeueData, a
        /// pre-trigger queue, and the timestamps from which sample offsets are measured.
        /// </summary>
        private class PollingResource
        {
            /// <summary>
            /// PreQueue is filled only by ReadNegativeTrigger before the trigger and emptied by
            /// UpdateQueues, both on the polling thread, and it is accessed without MainQueueLock.
            /// </summary>
            private Queue<QueueValue> preQueue;
            private Queue<QueueValue> queue;
            private IParameter parameter;
            private DateTime? firstReadTimeStamp;
            private DateTime startTimeStamp;
            /// <summary>
            /// Guards Queue between the polling thread, which enqueues, and DequeueData, which
            /// drains it on the caller's thread.
            /// </summary>
            public object MainQueueLock { get { return mainQueueLock; } }
            private object mainQueueLock = new object();

            public PollingResource(IParameter parameter, Queue<QueueValue> queue, DateTime startTime)
            {
                this.parameter = parameter;
                this.queue = queue;
                startTimeStamp = startTime;
                preQueue = new Queue<QueueValue>();
            }

            public Queue<QueueValue> Queue
            {
                get
                {
                    return queue;
                }

                set
                {
                    queue = value;
                }
            }

            public Queue<QueueValue> PreQueue
            {
                get
                {
                    return preQueue;
                }

                set
                {
                    preQueue = value;
                }
            }

            public IParameter Parameter
            {
                get
                {
                    return parameter;
                }

                set
                {
                    parameter = value;
                }
            }

            /// <summary>
            /// Reference point for every queued sample's offset; null until a first sample is taken
            /// or, in negative-delay mode, until UpdateQueues sets it at the trigger.
            /// </summary>
            public DateTime? FirstReadTimeStamp
            {
                get
                {
                    return firstReadTimeStamp;
                }

                set
                {
                    firstReadTimeStamp = value;
                }
            }

            /// <summary>
            /// The wall-clock time of the configuring Start, shared by all channels of that run;
            /// only ReadForceTrigger uses it, for its first overflow test.
            /// </summary>
            public DateTime StartTimeStamp
            {
                get
                {
                    return startTimeStamp;
                }
            }
        }

        /// <summary>
        /// Determines if the current device parameter is in trigger state.
        /// </summary>
        private TriggerCondition IsTriggerConditionFulfilled()
        {
            // Reads the trigger source variable once per call and decides from the edge setting
            // whether this reading fires the trigger; the edge state lives in fields, so callers
            // poll this method repeatedly. IsTriggerFulfilled stays false unless a branch sets it.
            TriggerCondition triggerCondition = new TriggerCondition();
            triggerCondition.TriggerParameter = null;

            // Only trigger source 1 is consulted here and in every other method of this class.
            ITriggerSource triggerSource = triggerSpecifications.GetTriggerSource(1);
            // The trigger variable's associated parameter is fetched and read; the reading is then
            // taken from that parameter's Value and Timestamp, while the ErrorInfo only reports
            // failure.
            if (triggerSource.Variable != null)
            {
                triggerCondition.TriggerParameter = this.session.GetSystemService<IDeviceOperations>().GetAssociatedParameter(triggerSource.Variable);
                ErrorInfo error = this.session.GetSystemService<ICommunicationService>().ReadParameter(triggerSource.Variable.DeviceName, triggerSource.Variable.DeviceSystemName, triggerSource.Variable.DeviceReferenceId, triggerCondition.TriggerParameter);

                // A failed read of the trigger source cancels polling. When this runs on the
                // polling thread, the loop sees the flag and stops.
                if (!string.IsNullOrEmpty(error.ErrorMessage))
                {
                    CancelPolling = true;
                    triggerCondition.IsTriggerFulfilled = false;
                    return triggerCondition;
                }

                if (triggerCondition.TriggerParameter!= null)
                {
                    // A null Value is neither fulfilled nor cancelled, so the caller simply polls
                    // again.
                    if (triggerCondition.TriggerParameter.Value != null)
                    {
                        double triggerSourceValue;

                        // A non-bit variable, or BitNumber -1, compares the whole value as a
                        // number; a bit number from 0 to 31 compares the value that
                        // Utility.GetBitValue returns for that bit.
                        if (!triggerSource.Variable.IsBitMeaning || triggerSource.Variable.BitNumber == -1)
                        {
                            triggerSourceValue = Convert.ToDouble(triggerCondition.TriggerParameter.Value, CultureInfo.InvariantCulture);
                        }
                        else 
                        {
                            if (triggerSource.Variable.BitNumber <= 31 && triggerSource.Variable.BitNumber > -1)
                            {
                                //reads the bit value from triggersource
                                triggerSourceValue = HelperClasses.Utility.GetBitValue(Convert.ToUInt32(triggerCondition.TriggerParameter.Value, CultureInfo.InvariantCulture), Convert.ToInt32(triggerSource.Variable.BitNumber, CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                // Any other bit number, such as 32 or -2, fires the trigger at
                                // once without comparing, and returns before TriggerTime is set.
                                triggerCondition.IsTriggerFulfilled = true;
                                return triggerCondition;
                            }
                        }

                        // Ordering the reading and the threshold into min and max lets the edge
                        // tests below tell which side of the threshold the reading is on; equal
                        // values make both equal the threshold.
                        double userTriggerVal = triggerSource.TriggerValueIntern;

                        double minValue = Math.Min(triggerSourceValue, userTriggerVal);
                        double maxValue = Math.Max(triggerSourceValue, userTriggerVal);

                        /*
                         * Trigger condition verification as per Edge.
                         */
                        if (triggerSource.TriggerEdge == TriggerEdge.RisingEdge)	//Trigger edge set it as rising edge
                        {
                            // A rising edge fires only after a first reading at or below the
                            // threshold has been seen, and the current reading is then strictly
                            // above it. With threshold 5, readings 2 and then 8 fire on the 8. A
                            // reading equal to the threshold never fires, because max then equals
                            // the threshold.
                            if (firstTriggerValueFound && maxValue.Equals(triggerSourceValue) && !minValue.Equals(triggerSourceValue))
                            {
                                triggerCondition.IsTriggerFulfilled = true;
                            }

                            if (!firstTriggerValueFound && minValue.Equals(triggerSourceValue))
                            {
                                firstTriggerValueFound = true;
                            }
                        }
                        else if (triggerSource.TriggerEdge == TriggerEdge.FallingEdge) //Trigger edge set it as falling edge
                        {
                            // A falling edge fires when, after a first reading at or above the
                            // threshold, a reading is strictly below it. With threshold 5,
                            // readings 7 and then 3 fire on the 3. Equality never fires.
                            if (firstTriggerValueFound && maxValue.Equals(userTriggerVal) && !minValue.Equals(userTriggerVal))
                            {
                                triggerCondition.IsTriggerFulfilled = true;
                            }

                            if (!firstTriggerValueFound && maxValue.Equals(triggerSourceValue))
                            {
                                firstTriggerValueFound = true;
                            }
                        }
                        else if (triggerSource.TriggerEdge == TriggerEdge.ValueChanged)  //when Trigger edge set it as value change
                        {
                            // ValueChanged fires on the first reading that differs from the stored
                            // first reading; the call that stores it never fires.
                            if (oldTriggerValue.HasValue)
                            {
                                if (!oldTriggerValue.Value.Equals(triggerSourceValue))
                                {
                                    triggerCondition.IsTriggerFulfilled = true;
                                }
                            }
                            else
                            {
                                oldTriggerValue = triggerSourceValue;
                            }
                        }
                    }
                }
                else
                {
                    // Without an associated parameter polling is cancelled and the condition
                    // returns unfulfilled, so the waiting loop's cancel check ends it.
                    CancelPolling = true;
                }
            }
            else
            {
                // With no trigger variable there is nothing to wait for: the condition is
                // fulfilled at once and TriggerTime keeps its default value.
                triggerCondition.IsTriggerFulfilled = true;
                return triggerCondition;
            }

            if (triggerCondition.IsTriggerFulfilled)
            {
                // The trigger time comes from the trigger parameter's timestamp, not from
                // DateTime.Now, so ReadNegativeTrigger measures its pre-trigger window against
                // parameter timestamps.
                triggerCondition.TriggerTime = triggerCondition.TriggerParameter.Timestamp;
            }
            return triggerCondition;
        }

        /// <summary>
        /// This method reads data in positive trigger state.
        /// </summary>
        private void ReadPositiveTrigger()
        {
            IParameter triggerParameter;

            // Waits in a tight loop, with no sleep between trigger reads, until the trigger fires
            // or polling is cancelled, then records from the trigger plus the delay onward; with a
            // zero delay recording begins right after the trigger.
            long triggerDelay = ActualTriggerDelayms;
            double sampleRateInMilliSec = timingSpecifications.CurrentRecordData.SampleRateMicroseconds / 1000;

            List<IParameter> activeParameters = GetParameterList();

            isReadyToDequeue = true;
            TriggerCondition triggerCondition = IsTriggerConditionFulfilled();
            triggerParameter = triggerCondition.TriggerParameter;

            // On cancellation while waiting, the trigger parameter is put offline unless a channel
            // reads the same code and subcode, then Stop puts the channel parameters offline.
            while (triggerCondition.IsTriggerFulfilled == false)
            {
                if (this.CancelPolling)
                {
                    if (triggerParameter != null && !IsParameterPresent(triggerParameter, activeParameters))
                    {
                        this.session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, new ReadOnlyCollection<IParameter>(new IParameter[] { triggerParameter }));
                    }
                    Stop();
                    return;
                }
                triggerCondition = IsTriggerConditionFulfilled();
                triggerParameter = triggerCondition.TriggerParameter;
            }

            // The trigger parameter was read only for the trigger test; unless a channel shares
            // its code and subcode, it is put offline once the trigger fires.
            if (triggerParameter != null && !IsParameterPresent(triggerParameter, activeParameters))
            {
                this.session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, new ReadOnlyCollection<IParameter>(new IParameter[] { triggerParameter }));
            }

            var triggerSourceForConfig = triggerSpecifications.GetTriggerSource(1);

            // The delay sleep is skipped for Constant trigger sources; otherwise a 100 ms delay
            // postpones the first read by 100 ms.
            if (triggerSourceForConfig.TriggerType != TriggerType.Constant)
            {
                System.Threading.Thread.Sleep(Convert.ToInt32(triggerDelay));
            }

            do
            {
                // The results map each parameter only to its ErrorInfo; the sample values are read
                // from the parameters held in queueDictionary.
                Dictionary<IParameter, ErrorInfo> results = session.GetSystemService<ICommunicationService>().ReadParameters(deviceName, deviceId, deviceReferenceId, activeParameters.AsReadOnly());

                foreach (var key in results.Keys)
                {
                    ErrorInfo error = null;
                    if (results.ContainsKey(key))
                    {
                        results.TryGetValue(key, out error);
                    }
                    if (!string.IsNullOrEmpty(error.ErrorMessage))
                    {
                        // Error code 13 leaves the loop without calling Stop, so the parameters
                        // are not put offline; any other error message stops polling.
                        if (error.ErrorCode == 13)
                        {
                            return;
                        }
                        Stop();
                        return;
                    }
                }

                // The first sample of each channel sets FirstReadTimeStamp and is enqueued with
                // offset 0; later samples are offset from it.
                foreach (KeyValuePair<IChannel, PollingResource> item in this.queueDictionary)
                {
                    bool isOverflow = false;
                    IParameter parameter = item.Value.Parameter;

                    if (item.Value.FirstReadTimeStamp.HasValue)
                    {
                        // The age is converted to microseconds to match RecordTimeMicroseconds.
                        // With a 1000000 µs span, a sample 1.2 s after the first read overflows;
                        // it is not enqueued, and the loop ends after the current pass over the
                        // channels.
                        isOverflow = (parameter.Timestamp.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000) > RecordTimeMicroseconds;
                    }
                    else
                    {
                        item.Value.FirstReadTimeStamp = parameter.Timestamp;
                    }

                    if (isOverflow)
                    {
                        this.CancelPolling = true;
                    }
                    else
                    {
                        lock (item.Value.MainQueueLock)
                        {
                            // The cast applies before the multiplication, so offsets are whole
                            // milliseconds times 1000: 12.7 ms becomes 12000 µs.
                            item.Value.Queue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, (long)parameter.Timestamp.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000, true));
                        }
                    }
                }

                // Each pass sleeps 20 ms less than the sample period, so a 100 ms rate sleeps 80
                // ms plus the read time; at 20 ms or below there is no sleep.
                if (sampleRateInMilliSec > 20)
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(sampleRateInMilliSec - 20));
                }
            }
            while (this.CancelPolling == false);
            // Reached when the loop exits after an overflow.
            Stop();
            return;
        }

        /// <summary>
        /// This method reads data in negative trigger state.
        /// </summary>
        private void ReadNegativeTrigger()
        {
            // Records with a negative delay. Before the trigger every sample goes to a bounded
            // pre-queue, and when the trigger fires UpdateQueues keeps the part inside the
            // pre-trigger window. After that, samples go straight to the main queues until the
            // record span is exceeded or a read fails.
            bool isTriggerFulfilled = false;
            // MinValue makes the first elapsed-time test pass, so a sample is taken on the first
            // pass.
            var startTime = DateTime.MinValue;
            var triggerTime = DateTime.Now;
            var timeAfterRead = DateTime.Now;
            if (triggerSpecifications.GetTriggerSource(1) == null)
            {
                return;
            }
            IParameter triggerParameter;

            var triggerDelay = ActualTriggerDelayms;
            var sampleRate = timingSpecifications.CurrentRecordData.SampleRateMicroseconds / 1000;
            // The pre-queue holds one more sample than the pre-trigger span needs. For example, a
            // 1000 ms delay at a 100 ms rate gives |-1000 / 100| + 1 = 11 slots. A sample rate
            // below 1000 µs gives 0 here, and the division by zero throws.
            var numberOfPrevQueueValues = Convert.ToInt32(Math.Abs(triggerDelay / sampleRate) + 1);
            var activeParameters = GetParameterList();

            // Consumers see false here until UpdateQueues has moved the pre-trigger samples.
            isReadyToDequeue = false;
            do
            {
                // The trigger is tested once per pass only until it fires; afterwards the passes
                // only read and enqueue.
                if (isTriggerFulfilled == false)
                {
                    var triggerCondition = IsTriggerConditionFulfilled();
                    isTriggerFulfilled = triggerCondition.IsTriggerFulfilled;
                    triggerTime = triggerCondition.TriggerTime;
                    triggerParameter = triggerCondition.TriggerParameter;
                    if (isTriggerFulfilled)
                    {
                        if (triggerParameter != null && !IsParameterPresent(triggerParameter, activeParameters))
                        {
                            this.session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, new ReadOnlyCollection<IParameter>(new IParameter[] { triggerParameter }));
                        }
                        // The delay's magnitude becomes a span before the trigger time: a -100 ms
                        // delay with a trigger at time t gives a window start of t minus 100 ms.
                        var tmpSpan = new TimeSpan(0, 0, 0, 0, Math.Abs((int)triggerDelay));
                        var calculatedStartTimeAsPerTrigDelay = triggerTime.Subtract(tmpSpan);//Substracting to get actual start time as per trigger delay
                        UpdateQueues(triggerTime, calculatedStartTimeAsPerTrigDelay);
                        isReadyToDequeue = true;
                    }
                }

                // Taken just before the read and compared below with startTime, the time of the
                // last kept sample.
                timeAfterRead = DateTime.Now;
                var results = session.GetSystemService<ICommunicationService>().ReadParameters(deviceName, deviceId, deviceReferenceId, activeParameters.AsReadOnly());

                var flag = false;
                foreach (var key in results.Keys)
                {
                    ErrorInfo error = null;
                    if (results.ContainsKey(key))
                    {
                        results.TryGetValue(key, out error);
                    }
                    if (!string.IsNullOrEmpty(error.ErrorMessage))
                    {
                        flag = true;
                    }
                }

                // Any error message in the results ends recording through Stop, before the failing
                // pass's samples are queued.
                if (flag && results.Count > 0)
                {
                    Stop();
                    return;
                }

                // Before the trigger the loop does not sleep, so it reads as fast as the device
                // answers and keeps only samples at least one sample period apart; a 100 ms rate
                // keeps about one read per 100 ms.
                if (Math.Abs(timeAfterRead.Subtract(startTime).TotalMilliseconds) >= sampleRate)
                {
                    startTime = DateTime.Now;
                    foreach (KeyValuePair<IChannel, PollingResource> item in this.queueDictionary)
                    {
                        var isOverflow = false;
                        var parameter = item.Value.Parameter;
                        if (isTriggerFulfilled)
                        {
                            // The overflow test applies only from the pass where the trigger fired
                            // onward, so pre-trigger samples never end recording.
                            isOverflow = (parameter.Timestamp.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000) > RecordTimeMicroseconds;
                        }
                        if (isOverflow)
                        {
                            this.CancelPolling = true;
                        }
                        else
                        {
                            // FirstReadTimeStamp separates the two phases: null before the
                            // trigger, set by UpdateQueues once it fires.
                            if (item.Value.FirstReadTimeStamp.HasValue)
                            {
                                lock (item.Value.MainQueueLock)
                                {
                                    item.Value.Queue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, (long)parameter.Timestamp.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000, true));
                                }
                            }
                            else
                            {
                                // Pre-trigger samples carry offset -2 until UpdateQueues
                                // recomputes it, and the oldest is dropped once the pre-queue
                                // exceeds its size, so it holds the latest samples of the
                                // pre-trigger span.
                                item.Value.PreQueue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, -2, true));
                                if (item.Value.PreQueue.Count > numberOfPrevQueueValues)
                                {
                                    item.Value.PreQueue.Dequeue();
                                }
                            }
                        }
                    }
                }

                // After the trigger each pass sleeps the full sample period when it exceeds 20 ms,
                // unlike the other loops, which subtract 20 ms.
                if (sampleRate > 20 && isTriggerFulfilled)
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(sampleRate));
                }
            }
            while (this.CancelPolling == false);
            Stop();
        }

        /// <summary>
        /// This method updates values in queue as per calculated startTime.
        /// If Trigger Delay is for example -10, 10% of the complete data is
        /// shown before trigger occurrence and 90% is shown after that.
        /// </summary>
        /// <param name="triggerTime"></param>
        /// <param name="calculatedStartTimeAsPerTrigDelay"></param>
        private void UpdateQueues(DateTime triggerTime, DateTime calculatedStartTimeAsPerTrigDelay)
        {
            // For each channel with buffered samples, the start becomes the later of the oldest
            // buffered timestamp and the window start. With a trigger at t and a -100 ms delay, an
            // oldest sample at t minus 150 ms gives a start of t minus 100 ms, while an oldest
            // sample at t minus 50 ms gives t minus 50 ms. Channels with an empty pre-queue are
            // left unchanged.
            foreach (KeyValuePair<IChannel, PollingResource> item in this.queueDictionary)
            {
                if (item.Value.PreQueue.Count > 0)
                {
                    var firstPreQueuepeeked = item.Value.PreQueue.Peek().Timestamp;
                    if (firstPreQueuepeeked > calculatedStartTimeAsPerTrigDelay)
                    {
                        item.Value.FirstReadTimeStamp = firstPreQueuepeeked;
                    }
                    else
                    {
                        item.Value.FirstReadTimeStamp = calculatedStartTimeAsPerTrigDelay;
                    }

                    // TriggerDelayPoint becomes the trigger's offset from that start in
                    // microseconds, 100000 or 50000 in the example; it is written once per
                    // channel, so the last channel processed sets the final value.
                    triggerSpecifications.TriggerDelayPoint = Convert.ToInt64(triggerTime.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000);

                    while (item.Value.PreQueue.Count > 0)
                    {
                        var tempPreQValue = item.Value.PreQueue.Dequeue();
                        if (tempPreQValue != null)
                        {
                            // Samples older than the window start are dropped; the rest move to
                            // the main queue with offsets from the new start, truncated to whole
                            // milliseconds as elsewhere.
                            if (tempPreQValue.Timestamp >= calculatedStartTimeAsPerTrigDelay)
                            {
                                tempPreQValue.SpanFromStartTimeMicroseconds = (long)tempPreQValue.Timestamp.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000;
                                item.Value.Queue.Enqueue(tempPreQValue);
                            }
                        }
                    }
                }
            }
        }

        private void ReadForceTrigger()
        {
            // Records without waiting for a trigger and keeps going through read errors. Each pass
            // reads all channel parameters, reports each channel's status through
            // ChannelErrorStatusChanged and queues samples, until CancelPolling is set, which an
            // overflow also does.
            long triggerDelay = ActualTriggerDelayms;
            double sampleRateInMilliSec = timingSpecifications.CurrentRecordData.SampleRateMicroseconds / 1000;

            List<IParameter> activeParameters = GetParameterList();
            isReadyToDequeue = true;

            IsErrorInReading.Clear();

            do
            {
                if (CancelPolling)
                {
                    Stop();
                    return;
                }

                Dictionary<IParameter, ErrorInfo> results = session.GetSystemService<ICommunicationService>()
                    .ReadParameters(deviceName, deviceId, deviceReferenceId, activeParameters.AsReadOnly());


                if (CancelPolling)
                {
                    Stop();
                    return;
                }

                // Both maps are keyed by channel number and rebuilt on every pass; only channels
                // matched to a parameter this pass get an entry, and only those get a sample
                // queued below.
                Dictionary<int, bool> errorChannelStatus = new Dictionary<int, bool>();
                Dictionary<int, string> errorChannelMessage = new Dictionary<int, string>();
                foreach (var parameter in activeParameters)
                {
                    ErrorInfo error = null;
                    if (results.ContainsKey(parameter) && !results.TryGetValue(parameter, out error))
                    {
                        continue;
                    }
                    if (!IsErrorInReading.ContainsKey(parameter))
                    {
                        IsErrorInReading.Add(parameter, false);
                    }
                    // A good read yields status false when the parameter recovers from a failed
                    // read or when the channel's Error is DeviceStatus.GrayHacken, and true
                    // otherwise; a failed read yields true and marks the parameter as failing.
                    if (error.ErrorCode == ErrorInfo.NoError.ErrorCode)
                    {
                        // The search stops at the first channel holding this parameter object, so
                        // other channels bound to the same object get no status entry and no
                        // samples.
                        foreach (var channel in this.queueDictionary.Keys)
                        {
                            if (queueDictionary[channel].Parameter == parameter)
                            {
                                if (IsErrorInReading[parameter] == true)
                                {
                                    errorChannelStatus[channel.ChannelNumber] = false;
                                    errorChannelMessage[channel.ChannelNumber] = error.ErrorMessage;
                                    IsErrorInReading[parameter] = false;
                                }
                                else if (channel.Error == DeviceStatus.GrayHacken)
                                {
                                    errorChannelStatus[channel.ChannelNumber] = false;
                                    errorChannelMessage[channel.ChannelNumber] = error.ErrorMessage;
                                }
                                else
                                {
                                    errorChannelStatus[channel.ChannelNumber] = true;
                                    errorChannelMessage[channel.ChannelNumber] = error.ErrorMessage;
                                }

                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (var channel in this.queueDictionary.Keys)
                        {
                            if (queueDictionary[channel].Parameter == parameter)
                            {
                                errorChannelStatus[channel.ChannelNumber] = true;
                                errorChannelMessage[channel.ChannelNumber] = error.ErrorMessage;

                                IsErrorInReading[parameter] = true;
                                break;
                            }
                        }
                    }
                }
                // The event is raised on every cycle when a handler is attached.
                var channelErrorHandler = ChannelErrorStatusChanged;
                if (channelErrorHandler != null)
                    channelErrorHandler(this, new ChannelStatusEventArgs(errorChannelStatus, queueDictionary.Keys, errorChannelMessage));

                // Channels without a status entry this pass are skipped entirely.
                foreach (KeyValuePair<IChannel, PollingResource> item in this.queueDictionary)
                {
                    var isOverflow = false;
                    var parameter = item.Value.Parameter;
                    var channelNumber = item.Key.ChannelNumber;

                    if (errorChannelStatus.ContainsKey(channelNumber))
                    {
                        DateTime currentDateTimeMachine = DateTime.Now;
                        // The first overflow test compares the local clock with the run's start,
                        // so the run ends once the record span has passed in wall-clock time, even
                        // without new samples; with a 1000000 µs span that is one second after
                        // Start.
                        isOverflow = (currentDateTimeMachine.Subtract(item.Value.StartTimeStamp).TotalMilliseconds * 1000) > RecordTimeMicroseconds;
                        if (!isOverflow)
                        {
                            // Once the channel has a first read, the parameter timestamp is also
                            // tested against it; otherwise the first read is set only on a pass
                            // whose status is false.
                            if (item.Value.FirstReadTimeStamp.HasValue)
                            {
                                currentDateTimeMachine = parameter.Timestamp;
                                isOverflow = (currentDateTimeMachine.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000) > RecordTimeMicroseconds;
                            }
                            else if (!errorChannelStatus[channelNumber])
                            {
                                item.Value.FirstReadTimeStamp = parameter.Timestamp;
                            }
                        }
                        if (isOverflow)
                        {
                            // After an overflow here IsMeasurementFinished reads true until the
                            // next Start(); no other path sets it.
                            isMeasurementFinished = true;
                            CancelPolling = true;
                        }
                        else
                        {
                            lock (item.Value.MainQueueLock)
                            {
                                if (item.Value.FirstReadTimeStamp.HasValue)
                                {
                                    currentDateTimeMachine = parameter.Timestamp;
                                    // Samples are queued only once the first read is set, with the
                                    // negated status as the last QueueValue argument, so status
                                    // false queues true.
                                    item.Value.Queue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, (long)currentDateTimeMachine.Subtract(item.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000, !errorChannelStatus[channelNumber]));
                                }
                            }
                        }
                    }
                }


                if (sampleRateInMilliSec > 20)
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(sampleRateInMilliSec - 20));
                }
            }
            while (this.CancelPolling == false);
            Stop();
        }


        /// <summary>
        /// Returns the List of Parameter from the Channels.
        /// </summary>
        /// <returns>List of Parameter</returns>
        List<IParameter> GetParameterList()
        {
            // Order follows the dictionary's enumeration, and a new list is built on each call, so
            // each loop takes its list once at its start.
            List<IParameter> returnResult = new List<IParameter>();

            foreach (PollingResource item in this.queueDictionary.Values)
            {
                returnResult.Add(item.Parameter);
            }

            return returnResult;
        }

        /// <summary>
        /// Determines weather the parameter is present in a sequence of parameters 
        /// or not
        /// </summary>
        /// <param name="parametertoCheck">Parameter to check</param>
        /// <param name="parameters">Sequence of parameters</param>
        /// <returns>
        /// true if parameter is present in parameters,
        /// false if parameter is not present in parameters
        /// </returns>
        static bool IsParameterPresent(IParameter parametertoCheck, List<IParameter> parameters)
        {
            foreach (IParameter parameter in parameters)
            {
                // Matching is by Code and SubCode, not by reference, so a channel reading the same
                // code and subcode as the trigger variable keeps the trigger parameter online.
                if (parametertoCheck.Code == parameter.Code && parametertoCheck.SubCode == parameter.SubCode)
                    return true;
            }
            return false;
        }

        public void Start(ITimingSpecifications timingSpecifications, ITriggerSpecifications triggerSpecifications, ReadOnlyCollection<IChannel> channels, bool isScaleTypeTime)
        {
            // Validation throws before any field changes, so a rejected call leaves the previous
            // configuration in place.
            if (timingSpecifications == null)
            {
                throw new DataloggerException("Invalid timing specification");
            }

            if (triggerSpecifications == null)
            {
                throw new DataloggerException("Invalid trigger specification");
            }

            if (channels == null || channels.Count <= 0)
            {
                throw new DataloggerException("Invalid channel specification");
            }

            this.timingSpecifications = timingSpecifications;
            this.triggerSpecifications = triggerSpecifications;
            this.isScaleTypeTime = isScaleTypeTime;

            // important!!! Reset the trigger delay point
            this.triggerSpecifications.TriggerDelayPoint = 0;

            // Clearing the edge and value-change state makes each configured run wait for a fresh
            // trigger sequence; Start() alone does not clear it.
            firstTriggerValueFound = false;
            oldTriggerValue = null;

            // A new dictionary replaces the old one, so values not yet dequeued from a previous
            // run are dropped; duplicate channels share one entry, the last one winning.
            queueDictionary = new Dictionary<IChannel, PollingResource>();

            // One timestamp for all channels, used by ReadForceTrigger's wall-clock overflow test.
            DateTime startTimeStamp = DateTime.Now;
            foreach (IChannel channel in channels)
            {
                queueDictionary[channel] = new PollingResource(
                session.GetSystemService<IDeviceOperations>().GetAssociatedParameter(channel.Variable),
                new Queue<QueueValue>(), startTimeStamp);

            }
            isConfigured = true;
            // Start() reuses the stored specifications and queues, so calling it again later
            // restarts polling with the existing queues and first-read timestamps.
            Start();
        }

        public void Start()
        {

            if (isConfigured)
            {
                // The trigger type and the delay sign choose the loop: for AutoTrigger and Forced
                // a negative delay runs ReadNegativeTrigger and a zero or positive one runs
                // ReadPositiveTrigger; every other type, such as Constant, runs ReadForceTrigger.
                ITriggerSource triggerSource = triggerSpecifications.GetTriggerSource(1);
                if (triggerSource == null)
                {
                    throw new DataloggerException("Invalid trigger specification");
                }
                var triggerDelay = ActualTriggerDelayms;

                if (triggerSource.TriggerType == TriggerType.AutoTrigger || triggerSource.TriggerType == TriggerType.Forced)
                {
                    if (triggerDelay < 0)
                    {
                        pollingThread = new System.Threading.Thread(ReadNegativeTrigger);
                    }
                    else if (triggerDelay > 0)
                    {
                        pollingThread = new System.Threading.Thread(ReadPositiveTrigger);
                    }
                    else if (triggerDelay == 0)
                    {
                        pollingThread = new System.Threading.Thread(ReadPositiveTrigger);
                    }
                }
                else
                {
                    pollingThread = new System.Threading.Thread(ReadForceTrigger);
                }

                pollingThread.Name = "POLLING_THREAD";
				isMeasurementFinished = false;
				if (pollingThread != null)
                {
                    // Clearing the flag before starting lets the new loop run; the setter aborts
                    // nothing when given false.
                    CancelPolling = false;
                    pollingThread.Start();
                }
            }
        }

        public void Stop()
        {
            CancelPolling = true;
            // All channel parameters are put offline after cancelling. When Stop is called on the
            // polling thread, no abort is raised, so this line also runs there.
            session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, this.GetParameterList().AsReadOnly());
        }

        /// <summary>
        /// Removes and returns all queued values of the channel.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public QueueValue[] DequeueData(IChannel channel)
        {
            // Drains the whole queue under its lock, so the polling thread waits for that lock
            // while a drain is in progress. An unknown channel gives an empty array.
            List<QueueValue> values = new List<QueueValue>();

            if (queueDictionary.ContainsKey(channel))
            {
                lock (queueDictionary[channel].MainQueueLock)
                {
                    // Thread.CurrentThread.IsAlive is true for the calling thread, so the loop
                    // runs until the queue is empty.
                    while (queueDictionary[channel].Queue.Count > 0 && Thread.CurrentThread.IsAlive)
                    {
                        values.Add(queueDictionary[channel].Queue.Dequeue());
                    }
                }
            }
            return values.ToArray();
        }

        /// <summary>
        /// Gets the recording start time
        /// </summary>
        public DateTime? GetRecordingStartTime(IChannel channel)
        {
            // Null for an unknown channel and for a channel without a first sample yet.
            if (queueDictionary.ContainsKey(channel))
            {
                return queueDictionary[channel].FirstReadTimeStamp;
            }
            return null;
        }

        /// <summary>
        /// Result of one trigger test; TriggerTime is set only when a reading fires the trigger.
        /// </summary>
        private class TriggerCondition
        {
            public DateTime TriggerTime { get; set; }

            public IParameter TriggerParameter { get; set; }

            public bool IsTriggerFulfilled { get; set; }
        }
    }

    /// <summary>
    /// Deals with all PollManagers 
    /// </summary>
    public sealed class PollManagers
    {
        /// <summary>
        /// One PollManager per device identity; lookups rely on IDeviceIdentity's equality as a
        /// dictionary key.
        /// </summary>
        Dictionary<IDeviceIdentity, PollManager> pollManagers = new Dictionary<IDeviceIdentity, PollManager>();

        public PollManagers() { }

        public int Count
        {
            get
            {
                return pollManagers.Count;
            }
        }

        /// <summary>
        /// Gets the PollManager for the device.
        /// </summary>
        /// <returns></returns>
        public PollManager GetPollManager(IDeviceIdentity deviceReferenceId)
        {
            // Returns null rather than throwing for an unknown device.
            if (pollManagers.ContainsKey(deviceReferenceId))
                return pollManagers[deviceReferenceId];
            else
                return null;
        }

        /// <summary>
        /// Returns the list of all PollManager instances.
        /// </summary>
        public ReadOnlyCollection<PollManager> ToList()
        {
            // An empty registry gives null, not an empty collection; otherwise it returns a
            // read-only snapshot that later Create or Remove calls do not change.
            if (pollManagers.Count == 0)
                return null;

            return (new List<PollManager>(pollManagers.Values)).AsReadOnly();
        }

        /// <summary>
        /// Creates new instance of PollManager.
        /// </summary>
        /// <param name="deviceName">Name of device.</param>
        /// <param name="deviceId">DeviceId</param>
        /// <returns></returns>
        public PollManager Create(string deviceName, string deviceId, IDeviceIdentity deviceReferenceId, ISession session)
        {

            // An existing manager is returned unchanged, and the new name, id and session are
            // ignored for it.
            if (pollManagers.ContainsKey(deviceReferenceId))
                return pollManagers[deviceReferenceId];

            PollManager pollManager = new PollManager(deviceName, deviceId, deviceReferenceId, session);
            pollManagers[deviceReferenceId] = pollManager;

            return pollManager;
        }

        /// <summary>
        /// Removes the PollManager using specified deviceId.
        /// </summary>
        /// <param name="deviceReferenceId">Unique identifier of the device.</param>
        /// <returns>True if removed successfully otherwise false.</returns>
        public bool Remove(IDeviceIdentity deviceReferenceId)
        {
            // False for an unknown identity; removal does not call Stop on the manager.
            if (!pollManagers.ContainsKey(deviceReferenceId))
                return false;

            return pollManagers.Remove(deviceReferenceId);
        }

        /// <summary>
        /// Removes all PollManager instances.
        /// </summary>
        public void Clear()
        {
            // Drops the references only and calls Stop on no manager.
            pollManagers.Clear();
        }
    }

    #region ChannelPropertyChangedEventArgs
    /// <summary>
    /// Represents method that handles the ChannelPropertyChanged event.
    /// </summary>
    public class ChannelPropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and exposed only through getters.
        /// </summary>
        ChannelProperty property;
        short channelNumber;
        object value;

        public ChannelPropertyChangedEventArgs(ChannelProperty property, short channelNumber, object value)
        {
            this.property = property;
            this.channelNumber = channelNumber;
            this.value = value;
        }

        public ChannelProperty Property
        {
            get
            {
                return property;
            }
        }

        public short ChannelNumber
        {
            get
            {
                return channelNumber;
            }
        }

        public object Value
        {
            get
            {
                return value;
            }
        }
    }
    #endregion
}

/*
 * Records one device's channel values on a background thread. Start validates the specifications,
 * wraps each channel's associated parameter in a PollingResource, and chooses a loop. A negative
 * trigger delay buffers samples before the trigger; a zero or positive delay waits for the trigger
 * and then the delay; other trigger types record at once. Every pass reads all parameters in one
 * call, stamps queued values with their offset from that channel's first timestamp, and enqueues
 * them under the channel's lock, while DequeueData drains the queues from another thread. Loops
 * end on a read failure, on exceeding the record time, or on CancelPolling.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Core.HelperClasses;

namespace Lanrovel.Datalogger.Core
{
    public sealed class PollManager
    {
        #region PollingResource class

        /// <summary>
        /// Per-channel state shared between two threads: the polling thread fills Queue and
        /// DequeueData drains it, both under MainQueueLock. PreQueue is used only by the
        /// negative-trigger loop and UpdateQueues, and it is not locked.
        /// </summary>
        private class PollingResource
        {
            #region Fields

            private Queue<QueueValue> preQueue;
            private Queue<QueueValue> queue;
            private IParameter parameter;
            /// <summary>
            /// Recording start for the channel, from which every span in Queue is measured; it
            /// stays null until the first post-trigger sample, or until UpdateQueues sets it.
            /// </summary>
            private DateTime? firstReadTimeStamp;

            #endregion

            #region Properties

            public object MainQueueLock => mainQueueLock;

            #endregion Properties

            /// <summary>
            /// Guards Queue only: the enqueue in each read loop and the drain in DequeueData both
            /// take it.
            /// </summary>
            object mainQueueLock = new object();

            #region Constructor

            /// <summary>
            ///   Initializes a new instance of the <see cref="PollingResource" /> class.
            /// </summary>
            /// <param name="parameter">The parameter.</param>
            /// <param name="queue">The queue.</param>
            public PollingResource(IParameter parameter, Queue<QueueValue> queue)
            {
                this.parameter = parameter;
                this.queue = queue;
                // Queue is supplied by Start, while the pre-trigger buffer is always created here,
                // empty.
                preQueue = new Queue<QueueValue>();
            }

            #endregion

            #region Methods

            /// <summary>
            ///   Gets or sets the queue.
            /// </summary>
            /// <value>
            ///   The queue.
            /// </value>
            public Queue<QueueValue> Queue
            {
                get { return queue; }
                set { queue = value; }
            }

            /// <summary>
            ///   Gets or sets the prequeue.
            /// </summary>
            /// <value>
            ///   The prequeue.
            /// </value>
            public Queue<QueueValue> PreQueue
            {
                get { return preQueue; }
                set { preQueue = value; }
            }

            /// <summary>
            ///   Gets or sets the parameter.
            /// </summary>
            /// <value>
            ///   The parameter.
            /// </value>

            public IParameter Parameter
            {
                get { return parameter; }
                set { parameter = value; }
            }

            /// <summary>
            ///   Gets or sets the first read time stamp.
            /// </summary>
            /// <value>
            ///   The first read time stamp.
            /// </value>
            public DateTime? FirstReadTimeStamp
            {
                get { return firstReadTimeStamp; }
                set { firstReadTimeStamp = value; }
            }

            #endregion
        }

        /// <summary>
        /// Result of one trigger evaluation. TriggerTime is copied from the trigger parameter's
        /// timestamp only when an edge check fires; on the early-returning paths it keeps the
        /// DateTime default.
        /// </summary>
        private class TriggerCondition
        {
            #region Properties

            public DateTime TriggerTime
            {
                get;
                set;
            }
            public IParameter TriggerParameter
            {
                get;
                set;
            }

            public bool IsTriggerFulfilled
            {
                get;
                set;
            }
            #endregion
        }
        #endregion

        #region Fields

        /// <summary>
        /// Read by the loops' exit checks and written through CancelPolling, which can abort the
        /// thread.
        /// </summary>
        bool cancelPolling;
        string deviceId = string.Empty;
        string deviceName = string.Empty;
        /// <summary>
        /// Edge arming state for rising and falling triggers, reset by Start; a trigger can fire
        /// only on a later evaluation than the one that armed it.
        /// </summary>
        bool firstTriggerValueFound;

        /// <summary>
        /// Stays true except in the negative-trigger loop, which clears it until UpdateQueues has
        /// moved the buffered samples into the main queues.
        /// </summary>
        bool isReadyToDequeue = true;
        /// <summary>
        /// First value seen by a sign-change trigger, reset by Start; it is set once and not
        /// updated afterwards.
        /// </summary>
        double? oldTriggerValue;
        /// <summary>
        /// Created by Start, so DequeueData, GetRecordingStartTime and GetParameterList need Start
        /// to have run first.
        /// </summary>
        Dictionary<IChannel, PollingResource> queueDictionary;

        Thread pollingThread;
        ITimingSpecifications timingSpecifications;
        ITriggerSpecifications triggerSpecifications;
        ISession session;
        bool isScaleTypeTime;
        IDeviceIdentity deviceReferenceId;
        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="PollManager" /> class.
        /// </summary>
        PollManager()
        {
        }

        /// <summary>
        /// Only stores the device identity and the session; specifications and channels arrive
        /// later through Start.
        /// </summary>
        internal PollManager(string deviceName, string deviceId, IDeviceIdentity deviceReferenceId, ISession session)
        {
            this.deviceName = deviceName;
            this.deviceId = deviceId;
            this.deviceReferenceId = deviceReferenceId;
            this.session = session;
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Gets a value indicating whether this instance is polling active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is polling active; otherwise, <c>false</c>.
        /// </value>
        public bool IsPollingActive
        {
            get
            {
                // False before the first Start and after the loop method has returned.
                return pollingThread != null && pollingThread.IsAlive;
            }
        }

        /// <summary>
        /// Setting false never aborts the thread, which is why Start can clear the flag before the
        /// new thread runs.
        /// </summary>
        bool CancelPolling
        {
            get
            {
                return cancelPolling;
            }
            set
            {
                cancelPolling = value;
                if (value && Thread.CurrentThread != pollingThread)
                {
                    // Setting true from another thread aborts the polling thread; on the polling
                    // thread itself no abort is raised, and the loop's own exit check ends it.
                    pollingThread.Abort();
                }
            }

        }

        /// <summary>
        ///   Gets the device id.
        /// </summary>
        /// <value>
        ///   The device id.
        /// </value>
        public string DeviceId => deviceId;
        /// <summary>
        /// Trigger delay in milliseconds: the time base converted to ms, times ten (the same window
        /// RecordTimeMicroseconds uses), times TriggerDelay as a percentage. Example: a 100000 µs
        /// time base and TriggerDelay -50 give 100 × 10 × -0.5 = -500 ms, and the sign selects the
        /// loop in Start.
        /// </summary>
        long ActualTriggerDelayms => (Convert.ToInt64(timingSpecifications.CurrentRecordData.TimeBaseMicroseconds / 1000.0 * 10 * (double)triggerSpecifications.TriggerDelay / 100.0));

        /// <summary>
        ///   Gets the record time in microseconds.
        /// </summary>
        long RecordTimeMicroseconds
        {
            get
            {
                if (isScaleTypeTime)
                {
                    return 5400000000;  //To get the data in 1.5 hr.
                }
                else
                {
                    // Ten time bases: a 100000 µs time base gives a 1000000 µs window, so a sample
                    // more than 1 s after the channel's first timestamp ends recording.
                    return Convert.ToInt64(timingSpecifications.CurrentRecordData.TimeBaseMicroseconds * 10);
                }

            }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance is ready to dequeue.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is ready to dequeue; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadyToDequeue => isReadyToDequeue;

        #endregion

        #region Methods

        #region Triggers

        /// <summary>
        /// Reads trigger source 1 once and reports whether it fires now. With no trigger variable
        /// it fires immediately. A read error or a null associated parameter sets CancelPolling.
        /// Otherwise the value, or one bit of it, is compared with TriggerValueIntern using the
        /// edge state held in firstTriggerValueFound and oldTriggerValue.
        /// </summary>
        TriggerCondition IsTriggerConditionFulfilled()
        {
            TriggerCondition retValue = new TriggerCondition();
            retValue.TriggerParameter = null;
            var triggerSource = triggerSpecifications.GetTriggerSource(1);

            var localTriggerParam = triggerSource.Variable;
            if (localTriggerParam != null)
            {
                // The same associated parameter object is passed to ReadParameter, and its Value
                // and Timestamp are read afterwards.
                retValue.TriggerParameter = session.GetSystemService<IDeviceOperations>().GetAssociatedParameter(localTriggerParam);
                // A read error cancels polling; on the polling thread the loop sees the flag and
                // stops.
                if (!string.IsNullOrEmpty(session.GetSystemService<ICommunicationService>().ReadParameter(localTriggerParam.DeviceName, localTriggerParam.DeviceSystemName, localTriggerParam.DeviceReferenceId, retValue.TriggerParameter).ErrorMessage))
                {
                    CancelPolling = true;
                    retValue.IsTriggerFulfilled = false;
                    return retValue;
                }

                if (retValue.TriggerParameter != null)
                {
                    if (retValue.TriggerParameter.Value != null)
                    {
                        double currentValue;

                        // With BitNumber -1 the whole value is compared, even when IsBitMeaning is
                        // set.
                        if (localTriggerParam.IsBitMeaning  && localTriggerParam.BitNumber != -1)
                        {
                            //check for valid bit range
                            if (localTriggerParam.BitNumber <= 31 && localTriggerParam.BitNumber > -1)
                            {
                                // The value is converted to UInt32 and passed with the bit index
                                // to Utility.GetBitValue; the result is then compared with the
                                // trigger value like any other reading.
                                currentValue = Utility.GetBitValue(Convert.ToUInt32(retValue.TriggerParameter.Value, CultureInfo.InvariantCulture), Convert.ToInt32(localTriggerParam.BitNumber, CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                //for invalid bit range select trigger as fulfilled
                                retValue.IsTriggerFulfilled = true;
                                // Returns before the edge checks, so TriggerTime is not set and
                                // the edge state is left untouched.
                                return retValue;
                            }
                        }
                        else
                        {
                            currentValue = Convert.ToDouble(retValue.TriggerParameter.Value, CultureInfo.InvariantCulture);
                        }
                        double tempWindowValue = triggerSource.TriggerValueIntern;

                        // Comparing the current value with the min and max of the pair shows which
                        // side of the threshold it is on. The current value is the min when at or
                        // below the threshold, the max when at or above, and both when equal.
                        var minValue = Math.Min(currentValue, tempWindowValue);
                        var maxValue = Math.Max(currentValue, tempWindowValue);

                        if (triggerSource.TriggerEdge == TriggerEdge.RisingEdge) //positive edge
                        {
                            // Rising: a reading at or below the threshold arms the trigger, and a
                            // later reading strictly above it fires. Example with threshold 5: 3
                            // arms, 5 does nothing, 7 fires. The arm check runs after the fire
                            // check, so one reading cannot both arm and fire.
                            if (firstTriggerValueFound && maxValue.Equals(currentValue) && !minValue.Equals(currentValue))
                            {
                                //Trigger condition is fulfilled
                                retValue.IsTriggerFulfilled = true;
                            }
                            if (!firstTriggerValueFound && minValue.Equals(currentValue))
                            {
                                firstTriggerValueFound = true;
                            }
                        }
                        else if (triggerSource.TriggerEdge == TriggerEdge.FallingEdge) //negative edge
                        {
                            // Falling mirrors rising: a reading at or above the threshold arms the
                            // trigger, and a later reading strictly below it fires. Example with
                            // threshold 5: 8 arms, then 2 fires.
                            if (firstTriggerValueFound && maxValue.Equals(tempWindowValue) && !minValue.Equals(tempWindowValue))
                            {
                                retValue.IsTriggerFulfilled = true;
                            }
                            if (!firstTriggerValueFound && maxValue.Equals(currentValue))
                            {
                                firstTriggerValueFound = true;
                            }
                        }
                        else if (triggerSource.TriggerEdge == TriggerEdge.SignChange) //any change trigger
                        {
                            // The first reading is stored, and any later reading that differs from
                            // it fires; for example 4, 4, 6 fires on the 6.
                            if (oldTriggerValue != null)
                            {
                                if (!oldTriggerValue.Value.Equals(currentValue))
                                {
                                    retValue.IsTriggerFulfilled = true;
                                }
                            }
                            else
                            {
                                oldTriggerValue = currentValue;
                            }
                        }
                    }
                }
                else
                {
                    // Polling stops, but this evaluation still returns not fulfilled, so the
                    // caller's cancel check ends its loop.
                    CancelPolling = true;
                }
            }
            else //if trigger timing mode is "Trigger Always"
            {
                retValue.IsTriggerFulfilled = true;
                return retValue;
            }

            // Only a fired edge check reaches here with IsTriggerFulfilled true, and then
            // TriggerParameter is non-null, so TriggerTime is that reading's timestamp.
            if (retValue.IsTriggerFulfilled)
            {
                retValue.TriggerTime = retValue.TriggerParameter.Timestamp;
            }

            return retValue;
        }

        /// <summary>
        ///   Reads the positive trigger.
        /// </summary>
        void ReadPositiveTrigger()
        {
            // Polling-thread body for zero or positive delays. It waits for the trigger, sleeps
            // the delay, then samples every channel until cancel, read failure or timeout. The
            // queues are readable from the start because isReadyToDequeue is set true here.
            var triggerDelay = ActualTriggerDelayms;
            var sampleRate = timingSpecifications.CurrentRecordData.SampleRateMicroseconds / 1000.0;
            var parameters = GetParameterList();
            isReadyToDequeue = true;
            var triggerCondition = IsTriggerConditionFulfilled();
            var triggerParameter = triggerCondition.TriggerParameter;

            // Polls the trigger with no sleep between reads. Apart from the trigger firing, the
            // only way out is CancelPolling, set by Stop or by a failed trigger read.
            while (!triggerCondition.IsTriggerFulfilled)
            {
                if (CancelPolling)
                {
                    // The trigger parameter is set offline only when it is not also recorded
                    // (matched by Code and SubCode), so a recorded channel stays online for the
                    // loop below.
                    if (triggerParameter != null && !IsParameterPresent(triggerParameter, parameters))
                    {
                        session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, new ReadOnlyCollection<IParameter>(new[] { triggerParameter }));
                    }
                    Stop();
                    return;
                }

                triggerCondition = IsTriggerConditionFulfilled();
                triggerParameter = triggerCondition.TriggerParameter;

            }
            if (triggerParameter != null && !IsParameterPresent(triggerParameter, parameters))
            {
                session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, new ReadOnlyCollection<IParameter>(new[] { triggerParameter }));
            }

            // Trigger Always skips the delay; otherwise the thread sleeps the full
            // ActualTriggerDelayms, for example 500 ms, before the first sample.
            if (triggerSpecifications.GetTriggerSource(1).TriggerType != TriggerType.TriggerAlways)
            {
                Thread.Sleep(Convert.ToInt32(triggerDelay));
            }
            do
            {
                //[TP1601] Recorded data and Trigger Pointer moved while recording process
                var readParametersDictionary = session.GetSystemService<ICommunicationService>().ReadParameters(deviceName, deviceId, deviceReferenceId, parameters.AsReadOnly());
                // A pass fails only when the result is non-empty and every entry carries an error
                // message. One successful parameter is enough to keep recording, and an empty
                // result also continues.
                bool readOperationSucceededFlag = false;

                foreach (var parameter in readParametersDictionary.Keys)
                {
                    ErrorInfo errorInfo = null;
                    if (readParametersDictionary.ContainsKey(parameter))
                    {
                        readParametersDictionary.TryGetValue(parameter, out errorInfo);
                    }
                    if (string.IsNullOrEmpty(errorInfo.ErrorMessage))
                    {
                        readOperationSucceededFlag = true;
                    }
                }

                if (!readOperationSucceededFlag && readParametersDictionary.Count > 0)
                {
                    Stop();
                    return;
                }

                // Each channel's first sample sets FirstReadTimeStamp and gets span 0. Later
                // samples get their offset, truncated to whole milliseconds before scaling; for
                // example 250.7 ms gives 250000 µs.
                foreach (var queueValue in queueDictionary)
                {
                    var timeOut = false;
                    var parameter = queueValue.Value.Parameter;
                    if (queueValue.Value.FirstReadTimeStamp != null)
                    {
                        timeOut = ((parameter.Timestamp.Subtract(queueValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000) > RecordTimeMicroseconds);
                    }
                    else
                    {
                        queueValue.Value.FirstReadTimeStamp = parameter.Timestamp;
                    }

                    // A timed-out sample is not queued. CancelPolling is set from the polling
                    // thread, so no abort occurs; the remaining channels are still processed, and
                    // the do-while check ends the loop.
                    if (timeOut)// Stop polling
                    {
                        CancelPolling = true;
                    }
                    else
                    {
                        lock (queueValue.Value.MainQueueLock)
                        {
                            queueValue.Value.Queue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, (long)(parameter.Timestamp.Subtract(queueValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds) * 1000));
                        }
                    }
                }


                // Sleeps 20 ms less than the sample period, for example 80 ms at a 100 ms sample
                // rate; periods of 20 ms or less loop without sleeping.
                if (sampleRate > 20)
                {
                    Thread.Sleep(Convert.ToInt32(sampleRate - 20));
                }
            }
            while (!CancelPolling);

            // Stop runs on the polling thread here, so it sets the flag without aborting and then
            // sets all recorded parameters offline.
            Stop();
        }

        /// <summary>
        ///   Reads the Negative trigger.
        /// </summary>
        void ReadNegativeTrigger()
        {
            // Polling-thread body for negative delays. It samples into a rolling pre-trigger
            // buffer per channel until the trigger fires. It then moves the part of that buffer
            // inside the delay window into the main queues and keeps recording until cancel, read
            // failure or timeout.
            bool isTriggerPresent = false;

            DateTime triggerTime = DateTime.Now;
            // MinValue makes the first pass always take a sample.
            DateTime prevTime = DateTime.MinValue;

            //[TP1620] Recording occurring only for one second
            if (triggerSpecifications.GetTriggerSource(1) == null)
            {
                return;
            }
            var triggerDelay = ActualTriggerDelayms;
            var sampleRate = timingSpecifications.CurrentRecordData.SampleRateMicroseconds / 1000.0;
            // Pre-trigger buffer depth covers the delay plus one sample. Example: -500 ms at 100
            // ms gives |-5|+1 = 6.
            var count = Convert.ToInt32(Math.Abs(triggerDelay / sampleRate) + 1);

            var parameters = GetParameterList();
            // The queues stay unready until UpdateQueues has placed the pre-trigger samples ahead
            // of the live ones.
            isReadyToDequeue = false;

            IParameter triggerParameter;

            do
            {
                // The trigger is evaluated once per pass until it fires, and never again after
                // that.
                if (!isTriggerPresent)
                {
                    var triggerCondition = IsTriggerConditionFulfilled();
                    isTriggerPresent = triggerCondition.IsTriggerFulfilled;
                    triggerTime = triggerCondition.TriggerTime;
                    triggerParameter = triggerCondition.TriggerParameter;

                    if (isTriggerPresent)
                    {
                        if (triggerParameter != null && !IsParameterPresent(triggerParameter, parameters))
                        {
                            session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, new ReadOnlyCollection<IParameter>(new[] { triggerParameter }));
                        }
                        // The delay is negative, so its absolute value is used: -500 ms with a
                        // trigger at time t gives a window start of t − 500 ms.
                        var span = new TimeSpan(0, 0, 0, 0, Math.Abs(Convert.ToInt32(triggerDelay)));
                        UpdateQueues(triggerTime, triggerTime.Subtract(span));
                        isReadyToDequeue = true;
                    }
                }

                // Taken before the read, so the spacing check below measures from the start of
                // this pass.
                var nowPollTime = DateTime.Now;
                //[TP1601] Recorded data and Trigger Pointer moved while recording process
                //Read Data from device
                var readParametersDictionary = session.GetSystemService<ICommunicationService>().ReadParameters(deviceName, deviceId, deviceReferenceId, parameters.AsReadOnly());
                bool readOperationSucceededFlag = false;
                foreach (var parameter in readParametersDictionary.Keys)
                {
                    ErrorInfo errorInfo = null;
                    if (readParametersDictionary.ContainsKey(parameter))
                    {
                        readParametersDictionary.TryGetValue(parameter, out errorInfo);
                    }
                    if (string.IsNullOrEmpty(errorInfo.ErrorMessage))
                    {
                        readOperationSucceededFlag = true;
                    }
                }
                if (!readOperationSucceededFlag && readParametersDictionary.Count > 0)
                {
                    Stop();
                    return;
                }

                // Samples are taken at most once per sample period. Before the trigger the loop
                // does not sleep, so this elapsed-time check sets the pace.
                if (Math.Abs(nowPollTime.Subtract(prevTime).TotalMilliseconds) >= sampleRate)
                {
                    prevTime = DateTime.Now;
                    foreach (var queueValue in queueDictionary)
                    {
                        bool timeOut = false;

                        var parameter = queueValue.Value.Parameter;
                        // Timeout is checked only after the trigger, measured from the start that
                        // UpdateQueues gave the channel.
                        if (isTriggerPresent)
                        {
                            timeOut = (parameter.Timestamp.Subtract(queueValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000) > RecordTimeMicroseconds;
                        }

                        if (timeOut)// Stop polling
                        {
                            CancelPolling = true;
                        }
                        else
                        {
                            // A channel with a start goes to the locked main queue. One without a
                            // start goes to the unlocked pre-trigger buffer, whose oldest sample
                            // is dropped once it holds more than count; with count 6, the seventh
                            // sample pushes out the first.
                            if (queueValue.Value.FirstReadTimeStamp.HasValue)
                            {
                                lock (queueValue.Value.MainQueueLock)
                                {
                                    queueValue.Value.Queue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, (long)(parameter.Timestamp.Subtract(queueValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds) * 1000));
                                }
                            }
                            else
                            {
                                // The span of -2 is kept only until UpdateQueues recomputes it for
                                // the samples it moves.
                                queueValue.Value.PreQueue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, -2));
                                if (queueValue.Value.PreQueue.Count > count)
                                {
                                    queueValue.Value.PreQueue.Dequeue();
                                }
                            }
                        }
                    }
                }

                // Sleeps the full sample period, but only after the trigger; before it, the loop
                // spins and relies on the elapsed-time check.
                if (sampleRate > 20 && isTriggerPresent)
                {
                    Thread.Sleep(Convert.ToInt32(sampleRate));
                }
            }
            while (!CancelPolling);
            Stop();
        }

        /// <summary>
        /// Runs once, when the negative trigger fires. For each channel with buffered samples it
        /// takes as the recording start the later of the oldest buffered timestamp and the trigger
        /// time minus the delay, and records the trigger offset. It then drains the buffer, moving
        /// samples at or after the window start into Queue with recomputed spans and discarding
        /// older ones. Channels with an empty buffer get no start here.
        /// </summary>
        void UpdateQueues(DateTime triggerTime, DateTime calculatedStartTimeAsPerTrigDelay)
        {
            foreach (KeyValuePair<IChannel, PollingResource> keyValue in queueDictionary)
            {
                if (keyValue.Value.PreQueue.Count > 0)
                {
                    //continue recording to queue from previous queue to new queue
                    DateTime firstQueueVal = keyValue.Value.PreQueue.Peek().Timestamp;

                    // Example: with a window start of t − 500 ms, an oldest sample at t − 400 ms
                    // gives a start of t − 400 ms, while one at t − 600 ms gives t − 500 ms.
                    if (firstQueueVal > calculatedStartTimeAsPerTrigDelay)
                    {
                        keyValue.Value.FirstReadTimeStamp = firstQueueVal;
                    }
                    else
                    {
                        keyValue.Value.FirstReadTimeStamp = calculatedStartTimeAsPerTrigDelay;
                    }

                    // The trigger's offset from the start in microseconds, for example 500000 for
                    // a start 500 ms before the trigger. It is written per channel, so the last
                    // channel enumerated sets the final value.
                    triggerSpecifications.TriggerDelayPoint = Convert.ToInt64(triggerTime.Subtract(keyValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000);
                    while (keyValue.Value.PreQueue.Count > 0)
                    {
                        var oldValue = keyValue.Value.PreQueue.Dequeue();

                        // Samples before the window start are dropped, and when the start came
                        // from the oldest sample all of them pass. Kept samples get spans from the
                        // start; a sample 100 ms after it gets 100000.
                        if (oldValue != null && oldValue.Timestamp >= calculatedStartTimeAsPerTrigDelay)
                        {
                            oldValue.SpanFromStartTimeMicroseconds = (long)(oldValue.Timestamp.Subtract(keyValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds) * 1000;
                            keyValue.Value.Queue.Enqueue(oldValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        ///   Reads the Within forced trigger.
        /// </summary>
        void ReadForceTrigger()
        {
            // Polling-thread body for trigger types other than the within-trigger ones. It records
            // immediately with no trigger check, sampling every channel until cancel, read failure
            // or timeout.
            var sampleRate = timingSpecifications.CurrentRecordData.SampleRateMicroseconds / 1000.0;
            var parameters = GetParameterList();
            isReadyToDequeue = true;
            do
            {
                if (CancelPolling)
                {
                    Stop();
                    return;
                }

                var readParametersDictionary = session.GetSystemService<ICommunicationService>().ReadParameters(deviceName, deviceId, deviceReferenceId, parameters.AsReadOnly());
                // Checked again after the read, which can take time, so a cancel raised in the
                // meantime skips queueing this pass's values.
                if (CancelPolling)
                {
                    Stop();
                    return;
                }
                bool readOperationSucceededFlag = false;

                foreach (var parameter in readParametersDictionary.Keys)
                {
                    ErrorInfo errorInfo = null;
                    if (readParametersDictionary.ContainsKey(parameter))
                    {
                        readParametersDictionary.TryGetValue(parameter, out errorInfo);
                    }
                    if (string.IsNullOrEmpty(errorInfo.ErrorMessage))
                    {
                        readOperationSucceededFlag = true;
                    }
                    else if (errorInfo.ErrorCode == 18) //communication errors like BootModeError, Timeout etc.
                    {
                        // MessageBox.Show blocks the polling thread until it is dismissed, and one
                        // box appears for each failing entry.
                        MessageBox.Show(session.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureInfo.InvariantCulture,
                        "{0} : {1}{2}", Strings.ConnectionError, Environment.NewLine, errorInfo.ErrorMessage),
                        Strings.ReadError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                if (!readOperationSucceededFlag && readParametersDictionary.Count > 0)
                {
                    Stop();
                    return;
                }
                foreach (var queueValue in queueDictionary)
                {
                    bool timeOut = false;
                    IParameter parameter = queueValue.Value.Parameter;
                    if (queueValue.Value.FirstReadTimeStamp != null)
                    {
                        timeOut = ((parameter.Timestamp.Subtract(queueValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds * 1000) > RecordTimeMicroseconds);
                    }
                    else
                    {
                        queueValue.Value.FirstReadTimeStamp = parameter.Timestamp;
                    }

                    if (timeOut)// Stop polling
                    {
                        CancelPolling = true;
                    }
                    else
                    {
                        lock (queueValue.Value.MainQueueLock)
                        {
                            queueValue.Value.Queue.Enqueue(new QueueValue(parameter.Value, parameter.Timestamp, (long)(parameter.Timestamp.Subtract(queueValue.Value.FirstReadTimeStamp.Value).TotalMilliseconds) * 1000));
                        }
                    }
                }

                if (sampleRate > 20)
                {
                    Thread.Sleep(Convert.ToInt32(sampleRate - 20));
                }
            }
            while (!CancelPolling);
            Stop();
        }

        #endregion

        /// <summary>
        ///   Gets the parameter list.
        /// </summary>
        /// <returns> List of parameters </returns>
        List<IParameter> GetParameterList()
        {
            // Built fresh on each call, one parameter per channel in dictionary enumeration order;
            // the loops take it once at their start and Stop uses it too.
            var parameters = new List<IParameter>();
            foreach (var pollingResource in queueDictionary.Values)
            {
                parameters.Add(pollingResource.Parameter);
            }
            return parameters;
        }

        /// <summary>
        /// Matches by Code and SubCode rather than by reference, so a different object for the same
        /// parameter counts as present.
        /// </summary>
        static bool IsParameterPresent(IParameter parametertoCheck, List<IParameter> parameters)
        {
            foreach (var parameterInList in parameters)
            {
                if (parametertoCheck.Code == parameterInList.Code && parametertoCheck.SubCode == parameterInList.SubCode)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region Public methods

        /// <summary>
        ///   Starts the specified timing specifications.
        /// </summary>
        /// <param name="timingSpecifications">The timing specifications.</param>
        /// <param name="triggerSpecifications">The trigger specifications.</param>
        /// <param name="channels">The channels.</param>
        /// <param name="isScaleTypeTime"> Boolean value specifies presence of time in any channel </param>
        /// <exception cref="DataloggerException">
        /// </exception>
        public void Start(ITimingSpecifications timingSpecifications, ITriggerSpecifications triggerSpecifications, ReadOnlyCollection<IChannel> channels, bool isScaleTypeTime)
        {
            // Validates before touching any state, then resets the trigger state and rebuilds the
            // channel resources. A later Start replaces queueDictionary, so queued values from an
            // earlier run can no longer be reached through this object.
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
            // Cleared here; only UpdateQueues sets it, when a negative-delay trigger fires.
            this.triggerSpecifications.TriggerDelayPoint = 0;
            firstTriggerValueFound = false;
            oldTriggerValue = null;
            queueDictionary = new Dictionary<IChannel, PollingResource>();
            foreach (var channel in channels)
            {
                // Keys are the channel objects themselves, so a repeated channel replaces its
                // earlier resource.
                queueDictionary[channel] = new PollingResource(session.GetSystemService<IDeviceOperations>().GetAssociatedParameter(channel.Variable), new Queue<QueueValue>());
            }
            //check if trigger channel is not null
            var triggerSource = this.triggerSpecifications.GetTriggerSource(1);
            // This check comes after the resources are built, so a throw here leaves the new
            // queueDictionary in place.
            if (triggerSource == null)
            {
                throw new DataloggerException("Invalid trigger specification");
            }

            // Needs both specifications assigned above.
            var triggerDelayms = ActualTriggerDelayms;

            // Within-trigger types choose by the sign of the delay: negative buffers before the
            // trigger, zero or positive waits for it. For example, -500 ms selects
            // ReadNegativeTrigger, and 0 or 500 ms selects ReadPositiveTrigger.
            if (triggerSource.TriggerType == TriggerType.WithinBeforeTrigger || triggerSource.TriggerType == TriggerType.WithinAfterTrigger)
            {
                if (triggerDelayms < 0)
                {
                    pollingThread = new Thread(ReadNegativeTrigger);
                }
                else if (triggerDelayms > 0)
                {
                    pollingThread = new Thread(ReadPositiveTrigger);
                }
                else if (triggerDelayms == 0)
                {
                    pollingThread = new Thread(ReadPositiveTrigger);
                }
            }
            else // [SDLogger - Trigger Always] and [SDLogger - Trigger Condition]
            {
                pollingThread = new Thread(ReadForceTrigger);
            }

            if (pollingThread != null)
            {
                // Cleared before the thread starts so the new thread does not exit at once; a
                // false value never triggers the abort.
                CancelPolling = false;
                pollingThread.Name = "POLLING_THREAD";
                pollingThread.Start();
            }
        }

        /// <summary>
        ///   Stops the Polling.
        /// </summary>
        public void Stop()
        {
            //[TP1993] Not able close the tool during polling in Trigger Always mode
            CancelPolling = true;
            //[TP1886] Momentary editing value shot to be dispayed after record process over
            session.GetSystemService<ICommunicationService>().SetParametersOffline(deviceName, deviceId, deviceReferenceId, GetParameterList().AsReadOnly());
        }
        #region Queue methods

        /// <summary>
        ///   Dequeues the data of the specified channel.
        /// </summary>
        /// <param name="channel"> </param>
        /// <returns> </returns>
        public QueueValue[] DequeueData(IChannel channel)
        {
            // Drains the whole queue under the channel's lock and returns the values oldest first,
            // so each value is handed out once; an unknown channel gives an empty array.
            var retValue = new List<QueueValue>();
            if (queueDictionary.ContainsKey(channel))
            {
                lock (queueDictionary[channel].MainQueueLock)
                {
                    while (queueDictionary[channel].Queue.Count > 0 && Thread.CurrentThread.IsAlive)
                    {
                        retValue.Add(queueDictionary[channel].Queue.Dequeue());
                    }
                }
            }
            return retValue.ToArray();
        }
        #endregion

        /// <summary>
        ///get first time stamp value
        /// </summary>
        /// <returns>DateTime?</returns>
        public DateTime? GetRecordingStartTime(IChannel channel)
        {
            // Null for an unknown channel and before the channel's first sample; in the
            // negative-delay loop it stays null until the trigger fires.
            if (queueDictionary.ContainsKey(channel))
            {
                return queueDictionary[channel].FirstReadTimeStamp;
            }
            return null;
        }

        #endregion
    }
}

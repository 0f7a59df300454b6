/*
 * Drives live data acquisition for the trend display and records which of its settings have
 * changed. StartDatalogger groups the channels by device, creates and starts the poll managers,
 * and starts a UI timer. On each tick, that timer drains the queued samples into each channel's
 * curve points and raises CurvesDataChanged. Change events from timing, trigger, channel and scale
 * settings all go through OnDataSetPropertyChanged. It sets the matching flag in DataSetProperties
 * and then forwards the event to the base class. StopDatalogger or Dispose stops the timer and the
 * polling.
 */
namespace Lanrovel.Datalogger.Core {
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Model.Specification;
    using Lanrovel.Datalogger.Contracts.Services;
    using Lanrovel.Datalogger.Contracts.Session;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Forms;

    using TrendViewer3.Net20;

    /// <summary>
    /// Defines a class of data set to be shown on the curve control in online mode.
    /// </summary>
    public sealed class OnlineDataSet : DataSet
    {
        /// <summary>
        /// Constant for Dataset name.
        /// </summary>
        public const string OnlineDataSetName = "Online";

        /// <summary>
        /// Datalogger session object
        /// </summary>
        private ISession session;

        /// <summary>
        /// Timer for collection as well as refreshing curves
        /// </summary>
        private Timer refreshCurvesTimer;

        /// <summary>
        /// Collection of poll manager objects
        /// </summary>
        private PollManagers pollManagerCollection = new PollManagers();     

        /// <summary>
        /// The curve refresh rate
        /// </summary>
        private int curveRefreshRate = 100;

        /// <summary>
        /// Every reference is stored before RegisterEvents runs, because it subscribes only to the
        /// specifications and channel collection that are non-null at that moment.
        /// </summary>
        public OnlineDataSet(
            ISession session, 
            DataloggerChannels channels, 
            ITimingSpecifications timingSpecifications, 
            ITriggerSpecifications triggerSpecifications,
            TrendViewer trendControl)
        {
            // A null session is rejected here because the class uses the session later to create
            // poll managers and to resolve engineer and device services.
            if(null == session)
                throw new DataloggerException(Strings.SessionInvalid);
            this.IsAutoScalingEnabled = true;
            this.session = session;            
            this.DisplayName = OnlineDataSetName;
            this.TimingSpecifications = timingSpecifications;
            this.TriggerSpecifications = triggerSpecifications;
            this.Channels = channels;
            (this.Channels as DataloggerChannels).DataSet = this;
            this.TrendControl = trendControl;
            // Subscriptions made here are removed again in Dispose; both places must list the same
            // events, or handlers stay attached.
            this.RegisterEvents();
            this.DataSetProperties = new DataSetProperty();
            this.pollManagerCollection = new PollManagers();
        }

        /// <summary>
        /// Event handler for measurement start
        /// </summary>
        public event EventHandler MeasurementStarted;

        /// <summary>
        /// Event handler for measurement stop
        /// </summary>
        public event EventHandler MeasurementFinished;

        /// <summary>
        /// Event handler for any data cahgnes in the curves.
        /// </summary>
        public event EventHandler CurvesDataChanged;

        /// <summary>
        /// Gets the poll manager collection used for polling data.
        /// </summary>
        public PollManagers PollManagerCollection
        {
            get { return this.pollManagerCollection; }
        }

        /// <summary>
        /// Gets or sets the curve refresh rate.
        /// </summary>
        /// <value>The curve refresh rate.</value>
        public int CurveRefreshRate
        {
            get { return this.curveRefreshRate; }
            set { this.curveRefreshRate = value; }
        }

        /// <summary>
        /// Gets or sets X scale position in TrendViewer
        /// </summary>
        public override double XScalePosition
        {
            set
            {
                base.XScalePosition = value;
                // Raising the change here sets PositionXScaleChanged in OnDataSetPropertyChanged
                // and passes the change on to the base class.
                this.OnDataSetPropertyChanged(this, new PropertyChangedEventArgs(Property.XScalePosition, value));//fix 389, if moving x scale, the log can't be saved.
            }
            get
            {
                return base.XScalePosition;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is measuring.
        /// </summary>
        public bool IsMeasuring
        {
            get
            {
                // StopDatalogger sets the timer to null, so after a stop, or before any start,
                // this returns false.
                if (null == this.refreshCurvesTimer)
                    return false;
                return this.refreshCurvesTimer.Enabled;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether datalogger has been paused.
        /// </summary>
        /// <value>
        /// <c>true</c> if [in paused mode]; otherwise, <c>false</c>.
        /// </value>
        public bool InPausedMode { get; set; }

        /// <summary>
        /// Starts the datalogger. 
        /// </summary>
        public void StartDatalogger()
        {
            // Poll managers from an earlier run are discarded, so each start rebuilds them from
            // the current channel list.
            this.pollManagerCollection.Clear();
            // Every channel is added to its device's list, including channels marked Unavailable,
            // so each poll manager is started with its device's full channel list.
            Dictionary<object, List<IChannel>> deviceChannelMap = new Dictionary<object,List<IChannel>>();//key is the reference id of device.
            foreach (IChannel channel in this.Channels.ToList())
            {
                if(!deviceChannelMap.ContainsKey(channel.Variable.DeviceReferenceId))
                {
                    deviceChannelMap[channel.Variable.DeviceReferenceId] = new List<IChannel>();
                }
                deviceChannelMap[channel.Variable.DeviceReferenceId].Add(channel);
                // Only channels that are not Unavailable cause Create to be called with their
                // device's name, system name and reference id.
                if (channel.Error != DeviceStatus.Unavailable)
                {
                    PollManager pollManager = this.pollManagerCollection.Create(channel.Variable.DeviceName, 
                                                                                channel.Variable.DeviceSystemName, 
                                                                                channel.Variable.DeviceReferenceId, 
                                                                                this.session);
                    pollManager.ChannelErrorStatusChanged += new EventHandler<ChannelStatusEventArgs>(OnPollManagerChannelErrorStatusChanged);                 
                }
            }            

            if (this.pollManagerCollection.Count > 0)
            {
                //start one polling in one device
                foreach(PollManager pollManager in this.pollManagerCollection.ToList())
                {
                    // The lookup relies on each poll manager's DeviceReferenceId matching the key
                    // it was created with in the loop above.
                    pollManager.Start(this.TimingSpecifications, this.TriggerSpecifications, deviceChannelMap[pollManager.DeviceReferenceId].AsReadOnly(), this.IsScaleTypeTime);
                }
            }
            // The timer is created and started even when no poll manager exists; each tick then
            // returns early because the collection is empty. As a Windows Forms timer, it raises
            // Tick on the UI thread, and its Interval is in milliseconds, so the default rate of
            // 100 gives ten refreshes per second.
            this.refreshCurvesTimer = new Timer();
            // The rate is read only here, so a change to CurveRefreshRate during a measurement
            // takes effect at the next start.
            this.refreshCurvesTimer.Interval = this.curveRefreshRate;
            this.refreshCurvesTimer.Tick += new EventHandler(this.OnRefreshCurvesTimer);
            this.refreshCurvesTimer.Start();

            if (this.MeasurementStarted != null)
                this.MeasurementStarted(this, new EventArgs());
        }

        /// <summary>
        /// Maps per-channel error flags reported by a poll manager onto each channel's Error
        /// status.
        /// </summary>
        private void OnPollManagerChannelErrorStatusChanged(object sender, ChannelStatusEventArgs e)
        {
            foreach (var channel in e.Channels)
            {
                // A channel missing from the status map keeps its current Error value; true sets
                // ChannelError and false sets OK.
                if (e.ErrorStatusCollection.ContainsKey(channel.ChannelNumber))
                {
                    if (e.ErrorStatusCollection[channel.ChannelNumber])
                        channel.Error = DeviceStatus.ChannelError;
                    else
                        channel.Error = DeviceStatus.OK;
                }
            }

            // raise event to notify channels control
            this.OnDataSetPropertyChanged(this,
                new PropertyChangedEventArgs(Property.ChannelErrorStatus, e));
        }

        /// <summary>
        /// Resumes the curve refresh.
        /// </summary>
        public void ResumeCurveRefresh()
        {
            // The timer restarts only when at least one poll manager is still polling and the
            // timer still exists. After StopDatalogger the timer is null, so this does nothing.
            if ((null != this.pollManagerCollection) && (this.pollManagerCollection.Count > 0))
            {
                foreach (PollManager pollManager in this.pollManagerCollection.ToList())
                {
                    if (pollManager.IsPollingActive && (this.refreshCurvesTimer != null))
                    {
                        this.refreshCurvesTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Stop datalogger.
        /// </summary>
        public void StopDatalogger()
        {
            if (null != this.refreshCurvesTimer)
            {
                // Stopping the timer before the poll managers prevents any further tick from
                // reading their queues while they shut down.
                this.refreshCurvesTimer.Stop();
                this.refreshCurvesTimer = null;
            }

            if (null != this.pollManagerCollection && null != this.pollManagerCollection.ToList())
            {
                foreach (PollManager pollManager in this.pollManagerCollection.ToList())
                {
                    // Only poll managers that are still polling are told to stop.
                    if (pollManager.IsPollingActive)
                    {
                        pollManager.Stop();
                    }
                }
            }

            // MeasurementFinished is raised on every call, including when no measurement was
            // running.
            if (this.MeasurementFinished != null)
                this.MeasurementFinished(this, new EventArgs());
        }

        /// <summary>
        /// Determines whether curve is visible.
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns>
        ///   <c>true</c> true if the Curve is visible; <c>false</c> otherwise.
        /// </returns>
        public override bool IsCurveVisible(int channelNumber)
        {
            // A curve counts as visible only when its channel exists, is marked visible, and the
            // engineer service's ShowInvisibleParameter also returns true for it.
            IChannel channel = this.Channels.GetChannel(channelNumber);

            return (channel != null) && channel.Visible && 
                this.session.GetSystemService<IEngineerService>().ShowInvisibleParameter(channel);
        }

        /// <summary>
        /// Registers the events.
        /// </summary>
        protected override void RegisterEvents()
        {
            if (this.TimingSpecifications != null)
            {
                this.TimingSpecifications.TimeBaseChanged +=
                    (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                this.TimingSpecifications.SampleRateChanged +=
                       (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
            }

            if (this.TriggerSpecifications != null)
            {
                this.TriggerSpecifications.TriggerSourceChanged +=
                    (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                this.TriggerSpecifications.TriggerPropertiesChanged +=
                    (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                this.TriggerSpecifications.TriggerDelayChanged +=
                    (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
            }

            if (this.Channels != null)
            {
                // ChannelsUpdated events carry Property.ChannelCollection, which the switch below
                // handles by Add, Move, Remove or RemoveAll.
                this.Channels.ChannelsUpdated += (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
            }
        }

        /// <summary>
        /// Raises the property changed event on data set property changed.
        /// </summary>
        /// <param name="sender">The evenet sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        protected override void OnDataSetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Most cases only raise a flag in DataSetProperties; every event, including
            // ChannelErrorStatus, which has no case, is still forwarded to the base class at the
            // end.
            switch (e.Property)
            {
                case Property.TimeBase:
                    this.DataSetProperties.TimeBaseChanged = true;
                    break;
                case Property.SampleRate:
                    this.DataSetProperties.SampleRateChanged = true;
                    break;
                case Property.TriggerDelay:
                    this.DataSetProperties.TriggerDelayChanged = true;
                    break;
                case Property.TriggerSource:
                    this.DataSetProperties.TriggerSourceChanged = true;
                    break;
                case Property.TriggerProperties:
                    this.DataSetProperties.TriggerPropertiesChanged = true;
                    break;
                case Property.ChannelCollection:
                    // For ChannelCollection, the event value is the ChannelsUpdatedEventArgs that
                    // describes which channels changed and how.
                    var handle = (ChannelsUpdatedEventArgs)e.Value;
                    if (handle != null)
                    {
                        // Any channel collection change, including Move, marks the channel
                        // configuration as changed.
                        this.DataSetProperties.ChannelConfigurationChanged = true;
                        switch (handle.Action)
                        {
                            case ChannelOperation.Add:
                                foreach (IChannel channel in handle.ChannelsUpdated)
                                {
                                    // if the new channel is the variable trigger source,
                                    // take the trigger settings over into the device trigger
                                    ITriggerSource newTriggerSource = TriggerSpecifications.TriggerSources[1];
                                    // The trigger source stored at index 1 carries over to the
                                    // device only when it is a variable trigger whose channel
                                    // number matches the channel being added.
                                    if(newTriggerSource.TriggerType == TriggerType.Variable 
                                        && channel.ChannelNumber == newTriggerSource.ChannelNumber)
                                    {
                                        ITriggerSource triggerSource =  session.GetSystemService<IDeviceOperations>().
                                                GetTriggerSource(TriggerType.Variable, channel);
                                        double userValue = newTriggerSource.TriggerValueUser;
                                        // The stored user value is clamped to the new variable's
                                        // user range. For example, with a range of 0 to 100, the
                                        // value 150 becomes 100 and -5 becomes 0, while 40 is in
                                        // range and carries over the stored internal value
                                        // instead.
                                        if (userValue <= triggerSource.Variable.UserMaxValue && userValue >= triggerSource.Variable.UserMinValue)
                                        {
                                            triggerSource.TriggerValueIntern = newTriggerSource.TriggerValueIntern;                                           
                                        }
                                        else if (userValue > triggerSource.Variable.UserMaxValue)
                                        {
                                            triggerSource.TriggerValueUser = triggerSource.Variable.UserMaxValue;                                           
                                        }
                                        else if (userValue < triggerSource.Variable.UserMinValue)
                                        {
                                            triggerSource.TriggerValueUser = triggerSource.Variable.UserMinValue;                                           
                                        }
                                        // The edge is copied in every case, and the adjusted
                                        // source then replaces index 1 of the trigger
                                        // specifications.
                                        triggerSource.TriggerEdge = newTriggerSource.TriggerEdge;
                                        TriggerSpecifications.UpdateTriggerSource(1, triggerSource);
                                    }
                                    // Each added channel's user-limit changes are routed here, so
                                    // they set UserLimitsChanged.
                                    channel.UserLimitsChanged
                                        += (new EventHandler<PropertyChangedEventArgs>(
                                            this.OnDataSetPropertyChanged));
                                }
                                break;
                            case ChannelOperation.Move: // no need to do anything
                                break;
                            case ChannelOperation.Remove:
                                // Remove handles only the first channel in the update: it clears
                                // that curve's data in the trend control and detaches the
                                // user-limit handler.
                                IChannel removedChannel = handle.ChannelsUpdated[0];                                
                                this.TrendControl.GetCurve(removedChannel.ChannelNumber).Data.DeleteData();
                                // Unsubscribing with a new delegate works because delegates
                                // compare equal by target and method.
                                removedChannel.UserLimitsChanged -=
                                    (new EventHandler<PropertyChangedEventArgs>(
                                        this.OnDataSetPropertyChanged));
                                break;
                            case ChannelOperation.RemoveAll: // clear all the channle points.
                                // RemoveAll clears each listed channel's curve data and detaches
                                // its user-limit handler.
                                foreach (IChannel channel in handle.ChannelsUpdated)
                                {
                                    this.TrendControl.GetCurve(channel.ChannelNumber).Data.DeleteData();
                                    channel.UserLimitsChanged -=
                                        (new EventHandler<PropertyChangedEventArgs>(
                                            this.OnDataSetPropertyChanged));
                                }
                                break;
                        }
                    }
                    break;
                case Property.UserLimits:
                    this.DataSetProperties.UserLimitsChanged = true;
                    break;
                case Property.XScalePosition:
                    this.DataSetProperties.PositionXScaleChanged = true;
                    break;
                case Property.CursorValues:
                    this.DataSetProperties.CursorValuesChanged = true;
                    break;
            }
            base.OnDataSetPropertyChanged(sender, e);
        }
       
        protected override void Dispose(bool disposing)
        {
            // The datalogger is stopped whether or not disposing is true, so polling ends and
            // MeasurementFinished is raised before managed cleanup.
            this.StopDatalogger();
            if(disposing)
            {
                if(null != this.refreshCurvesTimer)
                {
                    this.refreshCurvesTimer.Dispose();
                }
                if(null != this.pollManagerCollection)
                {
                    this.pollManagerCollection.Clear();
                    this.pollManagerCollection = null;
                }

                // These removals mirror the subscriptions made in RegisterEvents.
                if (null != this.TimingSpecifications)
                {
                    this.TimingSpecifications.TimeBaseChanged -=
                        (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                    this.TimingSpecifications.SampleRateChanged -=
                           (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                }

                if (null != this.TriggerSpecifications)
                {
                    this.TriggerSpecifications.TriggerSourceChanged -=
                        (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                    this.TriggerSpecifications.TriggerPropertiesChanged -=
                        (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                    this.TriggerSpecifications.TriggerDelayChanged -=
                        (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                }                
                
                this.Channels.ChannelsUpdated -=
                    (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));

                // The user-limit handlers attached in the ChannelCollection Add case are detached
                // from every channel still in the collection.
                foreach (IChannel channel in this.Channels.ToList())
                {                    
                    channel.UserLimitsChanged
                            -= (new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged));
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the default time base and sample rate values.
        /// </summary>
        /// <param name="timeBase">The default discrete values of the timebase.</param>
        /// <param name="sampleRate">The default discrete values of the sample rate.</param>
        public void SetDefaultValueForTimingSpecification(long timeBase, long sampleRate)
        {
            // The values are microseconds and are stored into the specifications first.
            this.TimingSpecifications.TimeBaseMicroseconds = timeBase;
            this.TimingSpecifications.SampleRateMicroseconds = sampleRate;
            // The record data copies the values back from the properties instead of the arguments,
            // so it holds whatever the setters stored.
            this.TimingSpecifications.CurrentRecordData.SampleRateMicroseconds = this.TimingSpecifications.SampleRateMicroseconds;
            this.TimingSpecifications.CurrentRecordData.TimeBaseMicroseconds = this.TimingSpecifications.TimeBaseMicroseconds;
        }

        /// <summary>
        /// Handles the refresh curves timer tick event.
        /// </summary>
        /// <param name="sender">The refresh curves timer.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnRefreshCurvesTimer(object sender, EventArgs e)
        {
            //if the datalogger have been paused then return from here
            if (!this.InPausedMode)
            {
                //if pollmanager is not created simply return
                if (this.pollManagerCollection.Count == 0)
                    return;
                //check for poll manager measurement status and stop datalogger if fnished
                foreach (PollManager pollManager in this.pollManagerCollection.ToList())
                {
                    // A finished measurement stops the timer and the polling. The rest of this
                    // tick still runs, so samples that are already queued reach the curves once
                    // more.
                    if (pollManager.IsMeasurementFinished)
                    {
                        StopDatalogger();
                        break;
                    }
                }

                //process the available channle values and add it to curve points
                foreach (IChannel channel in this.Channels.ToList())
                {
                    double val = 0;//if time has been selected as the source, load the time as series in x axis
                    QueueValue[] values = null;

                    // A channel whose device has no poll manager, for example because it was
                    // Unavailable at start, gets no new points.
                    PollManager pollManager = this.pollManagerCollection.GetPollManager(channel.Variable.DeviceReferenceId);
                    if (pollManager != null)
                    {
                        // Data is taken only when the poll manager reports it is ready; otherwise
                        // values stays null and the channel is skipped this tick.
                        if (pollManager.IsReadyToDequeue)
                        {
                            values = pollManager.DequeueData(channel);
                        }

                        if (values != null && values.Length > 0)
                        {
                            foreach (var value in values)
                            {
                                if (value != null)
                                {
                                    // The raw value is converted with the invariant culture, so
                                    // textual values are parsed independently of the user's
                                    // regional settings.
                                    val = Convert.ToDouble(value.Value, CultureInfo.InvariantCulture);
                                    // For bit-meaning variables, the value is masked with 2 to the
                                    // power BitNumber and reduced to 0 or 1. For example, with
                                    // BitNumber 3 the mask is 8, so 13 gives 1 and 5 gives 0.
                                    if (channel.Variable.IsBitMeaning && (channel.Variable.BitNumber >= 0))
                                    {
                                        long v = -1;
                                        try
                                        {
                                            v = Convert.ToInt64(val);
                                        }
                                        catch
                                        {
                                            val = -1;
                                        }
                                        val = Convert.ToDouble(v & Convert.ToInt64(Math.Pow(2, channel.Variable.BitNumber)));
                                        if (val > 0) val = 1;
                                    }

                                    // In time mode, X is an OLE Automation date built from the
                                    // sample's month through millisecond with the current year,
                                    // and the sample's own validity flag is kept.
                                    if (this.IsScaleTypeTime)
                                    {
                                        // Timestamps in the future were wrongly shown as past, removed year extression, added new DateTime variable with year //
                                        System.DateTime sam = new DateTime(Convert.ToInt16(System.DateTime.Now.Year), Convert.ToInt16(value.Timestamp.Month),
                                                        Convert.ToInt16(value.Timestamp.Day), Convert.ToInt16(value.Timestamp.Hour),
                                                        Convert.ToInt16(value.Timestamp.Minute), Convert.ToInt16(value.Timestamp.Second), Convert.ToInt16(value.Timestamp.Millisecond));
                                        double timestamp = sam.ToOADate();

                                        channel.CurvePointCollection.AddCurvePoint(new CurvePoint(timestamp, val, value.IsValid));
                                    }
                                    else
                                    {
                                        // In non-time mode, X is the offset from the measurement
                                        // start in microseconds, and the point is always marked
                                        // valid.
                                        channel.CurvePointCollection.AddCurvePoint(new CurvePoint(value.SpanFromStartTimeMicroseconds, val, true));
                                    }
                                }
                            }
                        }
                    }
                }

                // CurvesDataChanged is raised once per unpaused tick with at least one poll
                // manager, even if no new points were added.
                if (this.CurvesDataChanged != null)
                    this.CurvesDataChanged(sender, e); // raise event on CurvesDataChanged
            }
        }

        /// <summary>
        /// Loads the data set's channels through the engineer service, and falls back to the
        /// default variables, capped at the device's maximum channel count, when
        /// GetDataloggerChannels returns false.
        /// </summary>
        internal void InitializeDefaultChannels()
        {
            // Load default variables and assign them to 
            // Timing and Trigger channdels by default If they are not saved in the datalogger_data file 
            if (session.GetSystemService<IEngineerService>().IsDefaultVariablesExist)
            {
                if (!session.GetSystemService<IEngineerService>().GetDataloggerChannels(this))
                {
                    session.GetSystemService<IEngineerService>().LoadDefaultVariables(this,
                    session.GetSystemService<Contracts.Services.IDeviceOperations>().MaximumChannels);
                }
            }
            // A Move notification marks the channel configuration as changed without deleting
            // curve data or attaching handlers.
            OnDataSetPropertyChanged(this,
                new PropertyChangedEventArgs(Property.ChannelCollection,
                new ChannelsUpdatedEventArgs(Channels.ToList(), ChannelOperation.Move)));
        }
    }
}

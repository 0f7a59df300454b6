/*
 * Keeps a live measurement data set that connects the session's devices, the timing and trigger
 * specifications and the channel list to a trend control, and turns polled samples into curve
 * points. StartDatalogger clears old curve data, groups channels by device, starts the poll
 * managers and starts a UI timer. On each tick, OnRefreshCurvesTimer drains each channel's queue,
 * scales the values and appends them to the trend control. RegisterEvents routes specification and
 * channel-list events, like the XScalePosition setter, into OnDataSetPropertyChanged, which sets
 * change flags in DataSetProperties and keeps the primary trigger source in step with an added
 * channel. StopDatalogger halts the timer and polling, and Dispose stops the measurement and then
 * unsubscribes.
 */
namespace Lanrovel.Datalogger.Core
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using AxTrView20Lib;
    using Lanrovel.Datalogger.Contracts.Model;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Model.Specification;
    using Lanrovel.Datalogger.Contracts.Services;
    using Lanrovel.Datalogger.Contracts.Session;
    using TrView20Lib;

    /// <summary>
    ///    Stores all the measurement configuration specifications.
    /// </summary>
    public sealed class OnlineDataSet : DataSet
    {
        /// <summary>
        /// Name of the data set
        /// </summary>
        public const string OnlineDataSetName = "Online";

        /// <summary>
        /// Current datalogger session
        /// </summary>
        private ISession session;

        /// <summary>
        /// Collection of polling managers
        /// </summary>
        private PollManagers pollManagerCollection = new PollManagers();

        /// <summary>
        /// Timer to draw the curves on the trend control
        /// </summary>
        private Timer refreshCurvesTimer;

        /// <summary>
        /// Curve Refresh Rate for Demo Mode measurement
        /// </summary>
        private int curveRefreshRate = 100;

        /// <summary>
        /// Initializes a new instance of the OnlineDataSet class.
        /// </summary>
        /// <param name="session">A current session</param>
        /// <param name="channels">Collection of channels in data set</param>
        /// <param name="timingSpecifications">Timing specifications</param>
        /// <param name="triggerSpecifications">Trigger specifications</param>
        /// <param name="trendControl">The trend view control</param>
        public OnlineDataSet(
            ISession session,
            DataloggerChannels channels,
            ITimingSpecifications timingSpecifications,
            ITriggerSpecifications triggerSpecifications,
            AxTrend trendControl)
        {
            // A null session fails at once with DataloggerException, because every service lookup
            // here and in later calls goes through it.
            if (session == null)
            {
                throw new DataloggerException(Strings.SessionInvalid);
            }

            this.session = session;
            this.DisplayName = OnlineDataSetName;
            this.TimingSpecifications = timingSpecifications;
            this.TriggerSpecifications = triggerSpecifications;
            // The next line casts Channels to DataloggerChannels and sets its DataSet
            // back-reference to this instance, so channels must not be null.
            this.Channels = channels;
            (this.Channels as DataloggerChannels).DataSet = this;
            this.AXTrendControl = trendControl;

            // RegisterEvents must run after the specifications and channels are assigned, because
            // it subscribes only to those that are non-null when it runs.
            this.RegisterEvents();

            // When default variables exist, the stored channel configuration is tried first. Only
            // if GetDataloggerChannels returns false are the defaults loaded, limited to the
            // device's MaximumChannels. When no defaults exist, neither call is made.
            if (session.GetSystemService<IEngineerService>().IsDefaultVariablesExist)
            {
                if (!session.GetSystemService<IEngineerService>().GetDataloggerChannels(this))
                {
                    session.GetSystemService<IEngineerService>().LoadDefaultVariables(this, this.session.GetSystemService<IDeviceOperations>().MaximumChannels);
                }
            }

            // This instance holds the change flags that OnDataSetPropertyChanged sets for timing,
            // trigger, channel, user-limit and X-position changes.
            this.DataSetProperties = new DataSetProperty();
            this.pollManagerCollection = new PollManagers();
        }

        /// <summary>
        /// Event fires when the measure is started
        /// </summary>
        public event EventHandler MeasurementStarted;

        /// <summary>
        /// Event fires when the measure has finished
        /// </summary>
        public event EventHandler MeasurementFinished;

        /// <summary>
        /// Raised at the end of every refresh tick with the timer's sender and arguments, whether
        /// or not any new points were added.
        /// </summary>
        public event EventHandler CurvesDataChanged;

        /// <summary>
        /// Gets instance of polling manager collection
        /// </summary>
        public PollManagers PollManagerCollection
        {
            get
            {
                return this.pollManagerCollection;
            }
        }

        /// <summary>
        /// Gets or sets curve refresh rate in demo mode
        /// </summary>
        public int CurveRefreshRate
        {
            get
            {
                return this.curveRefreshRate;
            }

            set
            {
                // Only StartDatalogger reads this value, to set the timer interval in
                // milliseconds. A change made during a measurement takes effect at the next start.
                this.curveRefreshRate = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the Mean for transient changes of all loaded recordings. Range -1.0 .. 1.0. Value read from file.
        /// </summary>
        public override double XScalePosition
        {
            get
            {
                return base.XScalePosition;
            }

            set
            {
                // The base value is stored first, and the change then goes through
                // OnDataSetPropertyChanged so the XSCALEPOSITION flag is set and the base class is
                // notified with the new value.
                base.XScalePosition = value;
                this.OnDataSetPropertyChanged(this, new PropertyChangedEventArgs(Property.XSCALEPOSITION, value));
            }
        }

        /// <summary>
        /// Gets a value indicating whether measurement is in progress
        /// </summary>
        public bool IsMeasuring
        {
            get
            {
                // The timer is null before the first start and after every stop, so no measurement
                // is reported then. Otherwise the answer is whether the existing timer is enabled.
                if (this.refreshCurvesTimer == null)
                {
                    return false;
                }

                return this.refreshCurvesTimer.Enabled;
            }
        }

        /// <summary>
        /// Start collecting the values to draw the curves.
        /// </summary>
        public void StartDatalogger()
        {
            // Curve numbers 1 through MaximumChannels are cleared on the trend control whatever
            // channels are configured, so no curve from a previous run remains.
            int maximumChannels = this.session.GetSystemService<IDeviceOperations>().MaximumChannels;
            for (int channelIndex = 1; channelIndex <= maximumChannels; channelIndex++)
            {
                this.AXTrendControl.DeleteData((enumCurveNumber)channelIndex);
            }

            // Each channel's stored points are also cleared, so the collection holds only this
            // run's samples.
            foreach (IChannel channel in this.Channels.ToList())
            {
                channel.CurvePointCollection.Clear();
            }

            // Copies the current sample rate and time base into the record data, so the run is
            // recorded with the timing in force at its start.
            this.TimingSpecifications.CurrentRecordData.SampleRateMicroseconds = this.TimingSpecifications.SampleRateMicroseconds;
            this.TimingSpecifications.CurrentRecordData.TimeBaseMicroseconds = this.TimingSpecifications.TimeBaseMicroseconds;

            // Poll managers are rebuilt on every start. Channels are grouped by DeviceSystemName
            // so each manager receives only its own device's channels.
            this.pollManagerCollection.Clear();
            Dictionary<string, List<IChannel>> devices = new Dictionary<string, List<IChannel>>();
            foreach (IChannel channel in this.Channels.ToList())
            {
                if (!devices.ContainsKey(channel.Variable.DeviceSystemName))
                {
                    devices[channel.Variable.DeviceSystemName] = new List<IChannel>();
                }

                devices[channel.Variable.DeviceSystemName].Add(channel);

                // Create is called for every channel, so a device with several channels reaches it
                // several times with the same arguments.
                this.pollManagerCollection.Create(channel.Variable.DeviceName, channel.Variable.DeviceSystemName, channel.Variable.DeviceReferenceId, this.session);
            }

            foreach (PollManager pollManager in this.pollManagerCollection.ToList())
            {
                   // The lookup expects each manager's DeviceId to equal a DeviceSystemName key
                   // built above. A manager with no matching key throws KeyNotFoundException.
                   pollManager.Start(this.TimingSpecifications, this.TriggerSpecifications, devices[pollManager.DeviceId].AsReadOnly(), this.IsScaleTypeTime);
            }

            this.TimingSpecifications.CurrentRecordData.SampleRateMicroseconds = this.TimingSpecifications.SampleRateMicroseconds;
            this.TimingSpecifications.CurrentRecordData.TimeBaseMicroseconds = this.TimingSpecifications.TimeBaseMicroseconds;

            // A Windows Forms timer raises Tick on the UI thread, so OnRefreshCurvesTimer can
            // update the ActiveX trend control directly.
            this.refreshCurvesTimer = new Timer();
            this.refreshCurvesTimer.Interval = this.curveRefreshRate;
            this.refreshCurvesTimer.Tick += new EventHandler(this.OnRefreshCurvesTimer);
            this.refreshCurvesTimer.Start();

            // Raised only after polling and the refresh timer are both running.
            if (this.MeasurementStarted != null)
            {
                this.MeasurementStarted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Resumes timer after the user operates inside the trend control.
        /// </summary>
        public void ResumeCurveRefresh()
        {
            // Each active poll manager restarts the existing timer, and each inactive one ends the
            // measurement. With no poll managers, nothing happens.
            if (this.pollManagerCollection != null
                && this.pollManagerCollection.Count > 0)
            {
                foreach (PollManager pollManager in this.pollManagerCollection.ToList())
                {
                    if (pollManager.IsPollingActive)
                    {
                        if (this.refreshCurvesTimer != null)
                        {
                            this.refreshCurvesTimer.Start();
                        }
                    }
                    else
                    {
                        // StopDatalogger sets the timer to null, so any later active manager in
                        // this loop leaves refresh stopped. Each further inactive manager calls
                        // StopDatalogger again and raises MeasurementFinished again.
                        this.StopDatalogger();
                    }
                }
            }
        }

        /// <summary>
        /// Stop collecting the values to draw the curves.
        /// </summary>
        public void StopDatalogger()
        {
            // Setting the field to null makes IsMeasuring return false and lets the next
            // StartDatalogger build a new timer.
            if (this.refreshCurvesTimer != null)
            {
                this.refreshCurvesTimer.Stop();
                this.refreshCurvesTimer = null;
            }

            if (this.pollManagerCollection != null
                && this.pollManagerCollection.ToList() != null)
            {
                foreach (PollManager pollManager in this.pollManagerCollection.ToList())
                {
                    // Only managers that are still polling are stopped.
                    if (pollManager.IsPollingActive)
                    {
                        pollManager.Stop();
                    }
                }
            }

            // Raised on every call, even when no measurement was running.
            if (this.MeasurementFinished != null)
            {
                this.MeasurementFinished(this, new EventArgs());
            }
        }

        /// <summary>
        ///    Checks whether channel curve is to be displayed.
        /// </summary>
        /// <param name="channelNumber">Trend curve number</param>
        /// <returns>True if curve is visible, else false</returns>
        public override bool IsCurveVisible(int channelNumber)
        {
            var channel = this.Channels.GetChannel(channelNumber);

            // A curve is shown only when its channel exists, is marked Visible, and the engineer
            // service's ShowInvisibleParameter also accepts it.
            return channel != null && channel.Visible && this.session.GetSystemService<IEngineerService>().ShowInvisibleParameter(channel);
        }

        /// <summary>
        ///    Registers Data Set events.
        /// </summary>
        protected override void RegisterEvents()
        {
            // Every subscription goes to the same handler, which tells the changes apart by
            // e.Property.
            if (TimingSpecifications != null)
            {
                this.TimingSpecifications.TimeBaseChanged += new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                this.TimingSpecifications.SampleRateChanged += new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
            }

            if (TriggerSpecifications != null)
            {
                this.TriggerSpecifications.TriggerSourceChanged += new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                this.TriggerSpecifications.TriggerPropertiesChanged += new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                this.TriggerSpecifications.TriggerDelayChanged += new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
            }

            if (this.Channels != null)
            {
                this.Channels.ChannelsUpdated += new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
            }
        }

        /// <summary>
        ///    Performs dataset property changed event.
        /// </summary>
        /// <param name="sender">Sender of event</param>
        /// <param name="e">Property changed event arguments</param>
        protected override void OnDataSetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each known property sets one flag. A property not listed here sets no flag but still
            // reaches the base handler.
            switch (e.Property)
            {
                case Property.TIMEBASE:
                    this.DataSetProperties.TimeBaseChanged = true;
                    break;
                case Property.SAMPLERATE:
                    this.DataSetProperties.SampleRateChanged = true;
                    break;
                case Property.TRIGGERDELAY:
                    this.DataSetProperties.TriggerDelayChanged = true;
                    break;
                case Property.TRIGGERSOURCE:
                    this.DataSetProperties.TriggerSourceChanged = true;
                    break;
                case Property.TRIGGERPROPERTIES:
                    this.DataSetProperties.TriggerPropertiesChanged = true;
                    break;
                case Property.CHANNEL:
                    // A CHANNEL event whose value is not ChannelsUpdatedEventArgs sets no flag and
                    // changes no curve.
                    ChannelsUpdatedEventArgs channelsUpdatedEventArgs = e.Value as ChannelsUpdatedEventArgs;
                    if (channelsUpdatedEventArgs != null)
                    {
                        this.DataSetProperties.ChannelConfigurationChanged = true;

                        switch (channelsUpdatedEventArgs.Action)
                        {
                            case ChannelOperation.AddChannel:
                                foreach (var channel in channelsUpdatedEventArgs.ChannelsUpdated)
                                {
                                    // For synchronizing the user limits between trigger source and curve.
                                    ITriggerSource triggerSource = this.TriggerSpecifications.TriggerSources[(byte)TriggerSourceType.PrimaryTriggerSource];
                                    // The sync happens only when the primary trigger is a channel
                                    // comparator on the added channel's number. A fresh trigger
                                    // source is then built for the new channel.
                                    if (triggerSource.TriggerType == TriggerType.ChannelComparators && channel.ChannelNumber == triggerSource.ChannelNumber)
                                    {
                                        ITriggerSource newTriggerSource = this.session.GetSystemService<IDeviceOperations>().GetTriggerSource(TriggerType.ChannelComparators, channel);

                                        // The old user trigger value is clamped to the new
                                        // variable's user range. For example, with min 0 and max
                                        // 100, an old value of 150 becomes 100, and an old value
                                        // of -5 becomes 0.
                                        double userValue = triggerSource.TriggerValueUser;
                                        if (userValue <= newTriggerSource.Variable.UserMaxValue && userValue >= newTriggerSource.Variable.UserMinValue)
                                        {
                                            // When the value is in range, the internal value is
                                            // copied rather than the user value.
                                            newTriggerSource.TriggerValueIntern = triggerSource.TriggerValueIntern;
                                        }
                                        else if (userValue > newTriggerSource.Variable.UserMaxValue)
                                        {
                                            newTriggerSource.TriggerValueUser = newTriggerSource.Variable.UserMaxValue;
                                        }
                                        else if (userValue < newTriggerSource.Variable.UserMinValue)
                                        {
                                            newTriggerSource.TriggerValueUser = newTriggerSource.Variable.UserMinValue;
                                        }

                                        // The edge is kept in every case, and the new source
                                        // replaces the primary slot.
                                        newTriggerSource.TriggerEdge = triggerSource.TriggerEdge;

                                        this.TriggerSpecifications.UpdateTriggerSource((byte)TriggerSourceType.PrimaryTriggerSource, newTriggerSource);
                                    }

                                    // Subscribing routes later limit changes on this channel back
                                    // into this handler.
                                    channel.UserLimitsChanged += new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                                }

                                break;
                            case ChannelOperation.DeleteChannel:
                                // Only the first channel in the list is removed from the trend
                                // control and unsubscribed.
                                IChannel deletedChannel = channelsUpdatedEventArgs.ChannelsUpdated[0];
                                this.AXTrendControl.DeleteData((enumCurveNumber)deletedChannel.ChannelNumber);
                                deletedChannel.UserLimitsChanged -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);

                                break;
                            case ChannelOperation.ClearChannel:
                                // Unlike the delete case, every listed channel has its curve data
                                // removed and is unsubscribed.
                                foreach (var clearedChannel in channelsUpdatedEventArgs.ChannelsUpdated)
                                {
                                    this.AXTrendControl.DeleteData((enumCurveNumber)clearedChannel.ChannelNumber);
                                    clearedChannel.UserLimitsChanged -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                                }

                                break;
                        }
                    }
                    break;
                case Property.USERLIMITS:
                    this.DataSetProperties.UserLimitsChanged = true;
                    break;

                case Property.XSCALEPOSITION:
                    this.DataSetProperties.PositionXScaleChanged = true;
                    break;
            }

            // The base handler runs after the flag is set, for every property, including unmatched
            // ones.
            base.OnDataSetPropertyChanged(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            // The measurement is stopped whatever the value of disposing, so MeasurementFinished
            // is raised during disposal.
            this.StopDatalogger();
            if (disposing)
            {
                if (this.refreshCurvesTimer != null)
                {
                    this.refreshCurvesTimer.Dispose();
                }

                if (this.pollManagerCollection != null)
                {
                    // After disposal the poll manager collection is null.
                    this.pollManagerCollection.Clear();
                    this.pollManagerCollection = null;
                }

                if (TimingSpecifications != null)
                {
                    // A new delegate instance unsubscribes correctly, because delegate equality
                    // compares the target and the method.
                    this.TimingSpecifications.TimeBaseChanged -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                    this.TimingSpecifications.SampleRateChanged -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                }

                if (TriggerSpecifications != null)
                {
                    this.TriggerSpecifications.TriggerSourceChanged -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                    this.TriggerSpecifications.TriggerPropertiesChanged -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                    this.TriggerSpecifications.TriggerDelayChanged -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                }

                if (this.Channels != null)
                {
                    this.Channels.ChannelsUpdated -= new EventHandler<PropertyChangedEventArgs>(this.OnDataSetPropertyChanged);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets default value for timing configuration while online mesurement.
        /// </summary>
        /// <param name="timeBase">Time base in microseconds</param>
        /// <param name="sampleRate">Sample rate in microseconds</param>
        public void SetDefaultValueForTimingSpecification(long timeBase, long sampleRate)
        {
            // Both values are in microseconds. The time base is set before the sample rate.
            this.TimingSpecifications.TimeBaseMicroseconds = timeBase;
            this.TimingSpecifications.SampleRateMicroseconds = sampleRate;
        }

        /// <summary>
        /// Event fires when the curve refresh timer is elapsed.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        private void OnRefreshCurvesTimer(object sender, EventArgs e)
        {
            double timeXAxis = 0;

            // If any manager has stopped polling, the whole measurement is stopped. Queued data is
            // still drained and drawn in the rest of this tick.
            foreach (PollManager pollManager in this.pollManagerCollection.ToList())
            {
                if (!pollManager.IsPollingActive)
                {
                    this.StopDatalogger();
                    break;
                }
            }

            foreach (IChannel channel in this.Channels.ToList())
            {
                // The multiplier is -1 for inverted curves and 1 otherwise, and it flips the
                // scaled value before the Y position is added.
                int inverse = 0;
                double internValue = 0;
                QueueValue[] queueValues = null;

                if (channel.CurveInverse)
                {
                    inverse = -1;
                }
                else
                {
                    inverse = 1;
                }

                // The manager is looked up by DeviceReferenceId, while StartDatalogger grouped
                // channels by DeviceSystemName.
                PollManager pollManager = this.pollManagerCollection[channel.Variable.DeviceReferenceId];

                // When the manager is not ready, the channel adds no points this tick.
                if (pollManager.IsReadyToDequeue)
                {
                    queueValues = pollManager.DequeueData(channel);
                }

                if (queueValues != null && queueValues.Length > 0)
                {
                    foreach (var value in queueValues)
                    {
                        // Null queue entries are skipped without drawing.
                        if (value != null)
                        {
                            internValue = Convert.ToDouble(value.Value, CultureInfo.InvariantCulture);
                            // For a bit-meaning variable, the sample is reduced to 0 or 1. For
                            // example, with a value of 5 and BitNumber 2, 5 & 4 gives 4, which
                            // becomes 1. With BitNumber 1, 5 & 2 gives 0.
                            if (channel.Variable.IsBitMeaning && channel.Variable.BitNumber >= 0)
                            {
                                long longValue = -1;
                                try
                                {
                                    longValue = Convert.ToInt64(internValue);
                                }
                                catch
                                {
                                    // If the conversion throws, longValue stays -1 with all bits
                                    // set, so the mask below yields 1 for the tested bit.
                                    internValue = -1;
                                }

                                internValue = Convert.ToDouble((longValue & Convert.ToInt64(Math.Pow(2, channel.Variable.BitNumber))));

                                if (internValue > 0)
                                {
                                    internValue = 1;
                                }
                            }
                            
                            // The user value is ((user + offset) * inverse / div) +
                            // YScalePosition. For example, user 10, offset 2, div 4, inverse -1
                            // and position 0.5 give -3 + 0.5 = -2.5.
                            var userValue = channel.Variable.TransformInternInUser(internValue);
                            userValue = (inverse * (userValue + channel.OffsetYUserValue) / channel.DivYUserValue) + channel.YScalePosition;

                            if (this.IsScaleTypeTime)
                            {
                                // The year comes from the current clock, and the other fields come
                                // from the sample's timestamp.
                                var currentDate = AXTrendControl.MakeTimeValue(Convert.ToInt16(DateTime.Now.Year), Convert.ToInt16(value.Timestamp.Month), Convert.ToInt16(value.Timestamp.Day), Convert.ToInt16(value.Timestamp.Hour), Convert.ToInt16(value.Timestamp.Minute), Convert.ToInt16(value.Timestamp.Second), Convert.ToInt16(value.Timestamp.Millisecond));

                                timeXAxis = currentDate;

                                // The stored curve point keeps the internal or bit value, not the
                                // scaled user value sent to the trend control.
                                channel.CurvePointCollection.AddCurvePoint(new CurvePoint(currentDate, internValue));
                            }
                            else
                            {
                                // On a non-time scale, X is the elapsed microseconds expressed in
                                // time-base units, while the stored point keeps the raw
                                // microseconds.
                                timeXAxis = value.SpanFromStartTimeMicroseconds / TimingSpecifications.TimeBaseMicroseconds;
                                channel.CurvePointCollection.AddCurvePoint(new CurvePoint(value.SpanFromStartTimeMicroseconds, internValue));
                            }

                            // Each sample is pushed as a single X/Y pair, shifted horizontally by
                            // XScalePosition.
                            this.AXTrendControl.AddXDataSA((enumCurveNumber)channel.ChannelNumber, new double[] { timeXAxis + this.XScalePosition }, 1);
                            this.AXTrendControl.AddYDataSA((enumCurveNumber)channel.ChannelNumber, new double[] { userValue }, null, false, 1);
                        }
                    }
                }
            }

            // Notifies listeners once per tick, after all channels have been processed.
            if (this.CurvesDataChanged != null)
            {
                this.CurvesDataChanged(sender, e);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AxTrView20Lib;
using ICSLibrariesTrendLib;
using Lanrovel.Datalogger.Common.Resources;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.EventArguments;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Core.HelperClasses;
using TrendViewer3.Net20;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// Represents the Control exception thrown
    /// </summary>
    [Serializable]
    public class DataloggerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataloggerException"/> class.
        /// </summary>
        public DataloggerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataloggerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The inner exception.</param>
        public DataloggerException(string message, Exception ex) : base(message, ex)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataloggerException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public DataloggerException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataloggerException"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="context">The streaming context.</param>
        protected DataloggerException(
          SerializationInfo serializationInfo,
          StreamingContext context)
          : base(serializationInfo, context)
        {
        }
    }

    /// <summary>
    /// DataSet class
    /// </summary>
    public abstract class DataSet : IDisposable, IDataSet
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataSet"/> class.
        /// </summary>
        protected DataSet()
        {
            this.dataSetProperty = new DataSetProperty();
            this.allCursorFrames = new List<CursorFrameDetails>();
            this.dManipulatedXValue = new double[0];
            this.dManipulatedYValue = new double[0];
            this.errors = new int[0];
        }

        #endregion

        #region Events
        /// <summary>
        /// Occurs when [data set property changed].
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> DataSetPropertyChanged;

        #endregion

        #region Private variables
        /// <summary>
        /// The _channels
        /// </summary>
        private IChannels channels;

        /// <summary>
        /// The curve clicked
        /// </summary>
        private int curveClicked;

        /// <summary>
        /// Flag indicating zooming of curve is active / inactive
        /// </summary>
        private bool isZoomActive;

        /// <summary>
        /// The timing specification
        /// </summary>
        private ITimingSpecifications timingSpecifications;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets a property indicating whether to auto scaling was enabled
        /// </summary>
        public bool IsAutoScalingEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataSet"/> is curves x scale in time format.
        /// </summary>
        private bool isScaleTypeTime = true;

        /// <summary>
        /// gets or sets the comment to be shown in the Curve panel tool tip of Datalogger
        /// </summary>
        private string comment = string.Empty;

        /// <summary>
        /// The property to pass to the Presenter
        /// </summary>
        private DataSetProperty dataSetProperty;

        /// <summary>
        /// The trigger channel
        /// </summary>
        private ITriggerSpecifications triggerSpecifications;

        /// <summary>
        /// Gets or sets x scale position
        /// </summary>
        private double xScalePosition;

        /// <summary>
        /// The is trigger tab visible
        /// </summary>
        private bool isCursorTabVisible;

        /// <summary>
        /// Gets the scaled x position of the line cursor.
        /// </summary>
        /// <value>The line scale position.</value>
        private double LineScalePosition
        {
            get
            {
                if (this.CursorChannel == null)
                {
                    throw new DataloggerException("Cursor channel is null");
                }

                // Converts the line cursor's sample index to a time already shifted by the x scale
                // position, so it can be compared with other scaled x values.
                return this.GetScaledCurveXValue(this.CursorChannel, this.dataSetProperty.LineDataPoint);
            }
        }

        /// <summary>
        /// Gets or sets the name of the data set.
        /// </summary>
        /// <value>The name of the data set.</value>
        private string displayName = string.Empty;

        /// <summary>
        /// The trend control
        /// </summary>
        private TrendViewer trendControl;

        /// <summary>
        /// The d manipulated x value
        /// </summary>
        private double[] dManipulatedXValue;

        /// <summary>
        /// The d manipulated y value
        /// </summary>
        private double[] dManipulatedYValue;

        /// <summary>
        /// The p errors
        /// </summary>
        private int[] errors;

        /// <summary>
        /// The cursor frames of all channels.
        /// </summary>
        private List<CursorFrameDetails> allCursorFrames;

        /// <summary>
        /// Register events method needs to be implemented by the subclass
        /// </summary>
        protected abstract void RegisterEvents();
        #endregion

        public bool IsZoomingActive
        {
            get
            {
                return this.isZoomActive;
            }

            set
            {
                this.isZoomActive = value;
            }
        }

        public int CurveClicked
        {
            get
            {
                return this.curveClicked;
            }

            set
            {
                this.curveClicked = value;
            }
        }

        /// <summary>
        /// Gets or sets TriggerChannel
        /// </summary>
        /// <value>The trigger channel.</value>
        public ITriggerSpecifications TriggerSpecifications
        {
            get
            {
                return this.triggerSpecifications;
            }

            set
            {
                this.triggerSpecifications = value;
            }
        }

        /// <summary>
        /// Gets or sets the timing specifications
        /// </summary>
        /// <value>The timing specifications.</value>
        public ITimingSpecifications TimingSpecifications
        {
            get
            {
                return this.timingSpecifications;
            }

            set
            {
                this.timingSpecifications = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is curves x scale in time.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is curves x scale in time; otherwise, <c>false</c>.
        /// </value>
        public bool IsScaleTypeTime
        {
            get
            {
                return this.isScaleTypeTime;
            }

            set
            {
                this.isScaleTypeTime = value;
            }
        }

        /// <summary>
        /// Gets or sets XScalePosition
        /// </summary>
        public virtual double XScalePosition
        {
            set
            {
                this.xScalePosition = value;
                // The flag is set before the event so handlers already see the x scale as changed.
                this.dataSetProperty.PositionXScaleChanged = true;

                if (this.DataSetPropertyChanged != null)
                {
                    this.DataSetPropertyChanged(this, new PropertyChangedEventArgs(Property.XScale, value));
                }
            }

            get
            {
                return this.xScalePosition;
            }
        }

        /// <summary>
        /// Gets or sets the comment to be shown in the Curve panel tool tip of Datalogger
        /// </summary>
        public string Comment
        {
            get
            {
                return this.comment;
            }

            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// The ruler latch channel enumerable
        /// </summary>
        public IEnumerable<int> RulerLatchChannelEnumerable { get; set; }

        /// <summary>
        /// The ruler line latch channel enumerable
        /// </summary>
        public IEnumerable<int> RulerLineLatchChannelEnumerable { get; set; }

        /// <summary>
        /// Gets the property to pass to the Presenter
        /// </summary>
        public DataSetProperty DataSetProperties
        {
            get
            {
                return this.dataSetProperty;
            }

            set
            {
                this.dataSetProperty = value;
            }
        }

        /// <summary>
        /// Gets or sets Channels
        /// </summary>
        public IChannels Channels
        {
            get
            {
                return this.channels;
            }

            protected set
            {
                this.channels = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this is trigger tab visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is trigger tab visible; otherwise, <c>false</c>.
        /// </value>
        public bool CursorTabVisible
        {
            get
            {
                return this.isCursorTabVisible;
            }

            set
            {
                this.isCursorTabVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets Cursor channel
        /// </summary>
        public IChannel CursorChannel
        {
            get
            {
                return this.dataSetProperty.CursorChannel;
            }

            set
            {
                // Only a real change sets the flag and raises the event, so assigning the same
                // channel again raises nothing.
                if (this.dataSetProperty.CursorChannel != value)
                {
                    this.dataSetProperty.CursorChannel = value;
                    this.dataSetProperty.CursorChannelChanged = true;

                    if (this.DataSetPropertyChanged != null)
                    {
                        this.DataSetPropertyChanged(this, new PropertyChangedEventArgs(Property.CursorChannel, value));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the ruler grid scale X position.
        /// </summary>
        /// <param name="channels">The channels.</param>
        /// <param name="horizontalRulerGridScalePosition">The horizontal ruler grid scale position.</param>
        /// <param name="maxChannels">The max channels.</param>
        public void SetRulerGridScaleXPosition(IChannels channels, double horizontalRulerGridScalePosition, int maxChannels)
        {
            if (channels == null)
            {
                return;
            }

            int index = 0;
            double nearestTimeValue = 0;
            // Cleared first so an early return leaves no stale latch list from a previous
            // position.
            this.RulerLatchChannelEnumerable = null;
            List<Tuple<int, double, double>> nearestValues = new List<Tuple<int, double, double>>();
            IChannel channelToCompare = null;

            for (int channelnr = 1; channelnr <= maxChannels; channelnr++)
            {
                channelToCompare = this.Channels.GetChannel(channelnr);
                if (channelToCompare != null && channelToCompare.Visible)
                {
                    index = this.GetNearestDataPointFromXPosition(channelToCompare, horizontalRulerGridScalePosition);
                    nearestTimeValue = this.GetScaledCurveXValue(channelToCompare, index);
                    // Drops -1 results, and also points at time 0 or below, so a channel whose
                    // nearest sample is at or left of zero cannot latch the ruler.
                    if (nearestTimeValue > 0)
                    {
                        // Tuple holds channel number, snapped time, and distance from the
                        // requested position.
                        nearestValues.Add(new Tuple<int, double, double>((int)channelToCompare.ChannelNumber, nearestTimeValue, Math.Abs(horizontalRulerGridScalePosition - nearestTimeValue)));
                    }
                }
            }

            if (nearestValues.Count == 0)
            {
                return;
            }

            // get nearest value to horizontalRulerGridScalePosition
            nearestTimeValue = nearestValues.OrderBy(item => item.Item3).First().Item2;
            // Every channel sharing that exact snapped time latches together; matching uses exact
            // double equality, so channels differing in the last bit do not group.
            List<int> rulerChannelList = nearestValues.Where(nearestVal => nearestVal.Item2.Equals(nearestTimeValue)).Select(nearestVal => nearestVal.Item1).ToList();
            this.RulerLatchChannelEnumerable = rulerChannelList;

            // Cannot be empty here, since the winning entry always matches its own time.
            if (!this.RulerLatchChannelEnumerable.Any())
            {
                return;
            }

            IChannel rulerChannel = this.Channels.GetChannel(this.RulerLatchChannelEnumerable.First());
            if (rulerChannel == null)
            {
                return;
            }

            // The index is looked up again on the first latched channel, so RulerDataPoint refers
            // to that channel's samples only.
            index = this.GetNearestDataPointFromXPosition(rulerChannel, nearestTimeValue);
            this.dataSetProperty.RulerTimeValue = nearestTimeValue;
            this.dataSetProperty.RulerDataPoint = index;

            // call this part because sometimes ruler not move to correct place
            this.SetRulerLineGridScaleXPosition(this.dataSetProperty.LineTimeValue, maxChannels);
        }

        /// <summary>
        /// Sets the ruler line grid scale X position.
        /// </summary>
        /// <param name="horizontalLineGridScalePosition">The horizontal line grid scale position.</param>
        /// <param name="maxChannels">The max channels.</param>
        private void SetRulerLineGridScaleXPosition(double horizontalLineGridScalePosition, int maxChannels)
        {
            // Cleared first so an early return leaves no stale line latch list.
            this.RulerLineLatchChannelEnumerable = null;

            int index = 0;
            double nearestTimeValue = 0;
            List<Tuple<int, double, double>> nearestValues = new List<Tuple<int, double, double>>();
            IChannel channelToCompare = null;

            for (int channelnr = 1; channelnr <= maxChannels; channelnr++)
            {
                channelToCompare = this.Channels.GetChannel(channelnr);
                if (channelToCompare != null && channelToCompare.Visible)
                {
                    index = this.GetNearestDataPointFromXPosition(channelToCompare, horizontalLineGridScalePosition);
                    nearestTimeValue = this.GetScaledCurveXValue(channelToCompare, index);
                    if (nearestTimeValue > 0)
                    {
                        nearestValues.Add(new Tuple<int, double, double>((int)channelToCompare.ChannelNumber, nearestTimeValue, Math.Abs(horizontalLineGridScalePosition - nearestTimeValue)));
                    }
                }
            }

            if (nearestValues.Count == 0)
            {
                return;
            }

            // Same nearest-time selection as the ruler, but the result lands in LineTimeValue and
            // LineDataPoint.
            nearestTimeValue = nearestValues.OrderBy(item => item.Item3).First().Item2;
            List<int> allLatchChannels = nearestValues.Where(nearestVal => nearestVal.Item2.Equals(nearestTimeValue)).Select(nearestVal => nearestVal.Item1).ToList();
            this.RulerLineLatchChannelEnumerable = allLatchChannels;

            if (!this.RulerLineLatchChannelEnumerable.Any())
            {
                return;
            }

            IChannel rulerChannel = this.Channels.GetChannel(this.RulerLineLatchChannelEnumerable.First());
            if (rulerChannel == null)
            {
                return;
            }

            index = this.GetNearestDataPointFromXPosition(rulerChannel, nearestTimeValue);
            this.dataSetProperty.LineTimeValue = nearestTimeValue;
            this.dataSetProperty.LineDataPoint = index;
        }

        public double PoxXUserMicroseconds
        {
            get
            {
                // Converts the x scale position in divisions to microseconds; with position 2.5
                // and a time base of 100 µs this gives 250 µs.
                return this.XScalePosition * this.TimingSpecifications.TimeBaseMicroseconds;
            }
        }

        /// <summary>
        /// The OnDataSetPropertyChanged - Triggered when channel is added / removed / Size change observed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnDataSetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e != null)
            {
                switch (e.Property)
                {
                    case Property.CurveThickness:
                        this.DrawCurves(CurveDraw.ThickNess, true);
                        break;
                    case Property.CurveColor:
                        // For a color change the event value must be ChannelsUpdatedEventArgs; any
                        // other type throws on this cast.
                        ChannelsUpdatedEventArgs channelsEventArgs = (ChannelsUpdatedEventArgs)e.Value;
                        if (channelsEventArgs != null && channelsEventArgs.Action == ChannelOperation.Adding)
                        {
                            CTVCurve curve = null;
                            foreach (IChannel channel in channelsEventArgs.ChannelsUpdated)
                            {
                                curve = this.trendControl.GetCurve(channel.ChannelNumber);
                                // Each added curve gets the symbol whose value equals its curve
                                // index, so curves keep distinct markers.
                                curve.Symbol.Value = (enumCurveSymbols)(int)curve.Index;
                                curve.SymbolStep = 0;
                                curve.Symbol.Factor = 1;
                                curve.Enabled = true;
                            }
                        }

                        break;
                }
            }

            // propagate the event to subscribers as well.
            if (this.DataSetPropertyChanged != null)
            {
                // Forwards every event, handled or not, to this object's own subscribers, with
                // this data set as sender.
                this.DataSetPropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Gets or sets the name of the data set.
        /// </summary>
        /// <value>The name of the data set.</value>
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            protected set
            {
                this.displayName = value;
            }
        }

        /// <summary>
        /// Gets the x value of the curve point at the given index, shifted by the x scale position.
        /// </summary>
        /// <param name="channel">The channel</param>
        /// <param name="rulerPoint">The point where the ruler is at the moment</param>
        /// <returns>The scaled x value, or -1 on error</returns>
        public double GetScaledCurveXValue(IChannel channel, int rulerPoint)
        {
            try
            {
                // Any failure, such as an index out of range, becomes -1; callers treat values of
                // 0 or below as no usable point.
                return channel.GetCurveXValueByIndex(rulerPoint) + this.GetXScalePositionUsingChannel(channel);
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Gets the X scale position using channel.
        /// </summary>
        /// <param name="channel">Channel</param>
        /// <returns>Returns the X Scale position with channel information</returns>
        protected virtual double GetXScalePositionUsingChannel(IChannel channel)
        {
            return this.xScalePosition;
        }

        /// <summary>
        /// gets the cursor date time
        /// </summary>
        /// <param name="activeChannel">The active channel</param>
        /// <param name="isAutoScale">The flag to indicate auto scaling</param>
        /// <returns>The cursor frame details</returns>
        public CursorFrameDetails GetCursorDateTime(IChannel activeChannel, bool isAutoScale = true)
        {
            CursorFrameDetails cursorFrameDetails = null;

            try
            {
                cursorFrameDetails = new CursorFrameDetails();
                // Starts as failed so any exception below still returns details marked as an
                // error.
                cursorFrameDetails.HasError = true;
                cursorFrameDetails.ChannelNumber = activeChannel.ChannelNumber;
                int dataPoint = 0;
                int dataPointLine = 0;

                double vertValueUserUnits = 0;
                double vertLineValueUserUnits = 0;

                // Model.DataSetProperties.RulerTimeValue Could be any value 
                dataPoint = this.GetNearestDataPointFromXPosition(activeChannel, this.dataSetProperty.RulerTimeValue);
                // A snapped index is used only if it lies inside the sample collection; otherwise
                // the cursor value stays null.
                if (dataPoint < 0 || activeChannel.CurvePointCollection.Count <= dataPoint)
                {
                    cursorFrameDetails.VerticalValue = null;
                }
                else
                {
                    vertValueUserUnits = activeChannel.GetUserCurveYValueByIndex(dataPoint);
                    cursorFrameDetails.VerticalValue = Utility.GetRoundedValue(vertValueUserUnits, activeChannel.UserDecimalPosition);
                }

                dataPointLine = this.GetNearestDataPointFromXPosition(activeChannel, this.dataSetProperty.LineTimeValue);
                if (dataPointLine < 0 || activeChannel.CurvePointCollection.Count <= dataPointLine)
                {
                    cursorFrameDetails.VerticalLineValue = null;
                }
                else
                {
                    vertLineValueUserUnits = activeChannel.GetUserCurveYValueByIndex(dataPointLine);
                    cursorFrameDetails.VerticalLineValue = Utility.GetRoundedValue(vertLineValueUserUnits, activeChannel.UserDecimalPosition);
                }

                // The delta uses 0 for a cursor whose value is null, so one missing side yields
                // the other side's absolute value.
                cursorFrameDetails.VerticalDelta = Utility.GetRoundedValue(Math.Abs(vertValueUserUnits - vertLineValueUserUnits), activeChannel.UserDecimalPosition);
                cursorFrameDetails.HasError = false;

                return cursorFrameDetails;
            }
            catch
            {
                cursorFrameDetails.HasError = true;
                return cursorFrameDetails;
            }
        }

        /// <summary>
        /// Moves the Position to Left, Right
        /// </summary>
        /// <param name="setPosition">Left Right</param>
        /// <param name="fast">bool</param>
        public virtual void MovePositionX(LeftRight setPosition, bool fast)
        {
            double positionValue = 0.1;
            switch (setPosition)
            {
                case LeftRight.Left:
                    // Each step moves 0.1 divisions and rounds to two decimals so repeated steps
                    // do not build up float drift; the fast flag does not change the step.
                    this.XScalePosition = Math.Round(this.XScalePosition - positionValue, 2);
                    break;

                case LeftRight.Right:
                    this.XScalePosition = Math.Round(this.XScalePosition + positionValue, 2);
                    break;
            }
        }

        /// <summary>
        /// Gets NearestDataPointFromXPosition
        /// </summary>
        /// <param name="channel">Channel</param>
        /// <param name="positionScaleToSearch">Position Scale To Search</param>
        /// <returns>int</returns>
        protected int GetNearestDataPointFromXPosition(IChannel channel, double positionScaleToSearch)
        {
            int index = 0;
            int indexNearestBefore = 0;      // saves before the position
            double actualPosition = 0;
            double nearestDelta = 0;

            // An empty channel yields 0, which callers must still check against the count before
            // indexing.
            if (channel.CurvePointCollection.Count <= 0)
            {
                return index;
            }

            // Past the last sample's scaled x, snap to the last index; with 10 points and x scale
            // 0, a search at 12.0 when point 9 sits at 9.0 returns 9.
            if (positionScaleToSearch > this.GetScaledCurveXValue(channel, channel.CurvePointCollection.Count - 1))
            {
                // search position is outside time base of trace channel -> no latching
                index = channel.CurvePointCollection.Count - 1;
                return index;
            }

            // Before the first sample's scaled x, snap to index 0; both edge checks use all
            // points, including ones flagged not OK.
            if (positionScaleToSearch < this.GetScaledCurveXValue(channel, 0))
            {
                // search position is outside time base of trace channel -> no latching
                index = 0;
                return index;
            }

            // only valid values are considered
            for (int cnt = 0; cnt < channel.CurvePointCollection.Count; cnt++)
            {
                // get the first point before and the first point equal or after postion to search
                if (channel.GetCurveValueOkByIndex(cnt) == true)
                {
                    // update for break conditions
                    actualPosition = this.GetScaledCurveXValue(channel, cnt);

                    // An exact float match returns at once; otherwise the first OK point at or
                    // past the target is compared with the last OK point before it.
                    if (actualPosition == positionScaleToSearch)
                    {
                        index = cnt;
                        return index;
                    }
                    else if (actualPosition >= positionScaleToSearch)
                    {
                        // get the nearest data point
                        double deltaBefore = Math.Abs(this.GetScaledCurveXValue(channel, indexNearestBefore) - positionScaleToSearch);
                        nearestDelta = Math.Abs(this.GetScaledCurveXValue(channel, cnt) - positionScaleToSearch);
                        // On a tie the later point wins, because only a strictly smaller distance
                        // picks the earlier one; with points at 1.0 and 2.0, a search at 1.5
                        // returns the index of 2.0.
                        if (deltaBefore < nearestDelta)
                        {
                            // If no OK point came before, this is still 0, so index 0 is measured
                            // even when its value is not OK.
                            index = indexNearestBefore;
                            return index;
                        }
                        else
                        {
                            index = cnt;
                            return index;
                        }
                    }
                    else
                    {
                        // save the value for next loop
                        indexNearestBefore = cnt;
                    }
                }
            }

            // Reached when no OK point lies at or past the target, so the result stays 0.
            return index;
        }

        /// <summary>
        /// Gets the added channels.
        /// </summary>
        /// <param name="curveUnloaded">if set to <c>true</c> [curve unloaded].</param>
        /// <param name="curveLoaded">if set to <c>true</c> [curve loaded].</param>
        /// <returns>list of added channel</returns>
        public virtual ReadOnlyCollection<int> GetAddedChannels(bool curveUnloaded, bool curveLoaded)
        {
            List<int> list = new List<int>();

            // Only channels that hold curve points are listed, by channel number, in ascending
            // order.
            foreach (var chan in this.channels.ToList())
            {
                if (chan.HasCurvePoints)
                {
                    list.Add((int)chan.ChannelNumber);
                }
            }

            // Avoid unneccesary sort
            if (channels.Count > 0)
            {
                list.Sort();
            }

            return list.AsReadOnly();
        }

        /// <summary>
        /// Determines whether [is curve visible] [the specified channel number].
        /// </summary>
        /// <param name="channelNumber">The channel number.</param>
        /// <returns>true if [is curve visible] [the specified channel number]; otherwise, false.</returns>
        public virtual bool IsCurveVisible(int channelNumber)
        {
            IChannel curveVisible = this.channels.GetChannel(channelNumber);
            return curveVisible != null && curveVisible.Visible;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> [disposing].</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // References are only dropped; the trend control itself is not disposed here.
                this.trendControl = null;
                this.triggerSpecifications = null;
                this.timingSpecifications = null;
                this.channels = null;
            }
        }

        #region Abstract Methods

        /// <summary>
        /// Gets or sets the trend control.
        /// </summary>
        /// <value>The trend control.</value>
        public TrendViewer TrendControl
        {
            get
            {
                return this.trendControl;
            }
            set
            {
                this.trendControl = value;
            }
        }

        /// <summary>
        /// Gets or sets the trend control.
        /// </summary>
        /// <value>The trend control.</value>
        [Obsolete("Not used in EasyStarter", true)]
        public AxTrend AXTrendControl
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the cursor details of all channels.
        /// </summary>
        public ReadOnlyCollection<CursorFrameDetails> AllCursors
        {
            get
            {
                // The same list is reused and refilled on every read, so an earlier returned view
                // shows the latest contents.
                this.allCursorFrames.Clear();
                foreach (var chan in this.Channels.ToList())
                {
                    // Uses the default auto scale argument, and one entry is produced per channel
                    // even when that entry carries an error.
                    allCursorFrames.Add(this.GetCursorDateTime(chan));
                }

                return allCursorFrames.AsReadOnly();
            }
        }

        /// <summary>
        /// Refreshes the Datalogger View.
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// gets the cursor details along with channel nr
        /// </summary>
        /// <param name="activeChannel">The active channel</param>
        /// <returns>The cursor frame details</returns>
        public CursorFrameDetails GetCursorValues(IChannel activeChannel)
        {
            return new CursorFrameDetails();
        }

        /// <summary>
        /// Draws the curve.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="curveDirection">The curve direction.</param>
        /// <param name="isAutoScale">if set to <c>true</c> [is auto scale].</param>
        public void DrawCurve(
            IChannel channel,
            CurveDraw curveDirection,
            bool isAutoScale)
        {
            double tempYvalue;
            Collection<CurvePoint> modifiedCurvePointCollection = new Collection<CurvePoint>();

            if (channel.CurvePointCollection != null)
            {
                int divMeasurePoints = channel.CurvePointCollection.Count;
                int inverseValue = channel.CurveInverse ? -1 : 1;
                var curve = this.trendControl.GetCurve(channel.ChannelNumber);

                // An empty channel returns before the old data is cleared, so the curve keeps
                // whatever it showed before.
                if (divMeasurePoints == 0)
                {
                    return;
                }

                // The shared buffers are resized to this channel's point count, so each draw
                // reuses them across channels of different length.
                if (this.dManipulatedYValue.Length != divMeasurePoints)
                {
                    Array.Resize(ref this.dManipulatedYValue, divMeasurePoints);
                }

                if (this.dManipulatedXValue.Length != divMeasurePoints)
                {
                    Array.Resize(ref this.dManipulatedXValue, divMeasurePoints);
                }

                if (this.errors.Length != divMeasurePoints)
                {
                    Array.Resize(ref this.errors, divMeasurePoints);
                }

                double divYValue = channel.DivYUserValue;
                double yScalePosition = channel.YScalePosition;
                double offsetYValue = channel.OffsetYUserValue;

                // Bit channels draw as a staircase so a level holds until the next sample.
                curve.TypeTrendCurve = channel.Variable.IsBitMeaning ? enumCurveTypes.Staircase : enumCurveTypes.Normal;

                // Clear the collection previous data
                modifiedCurvePointCollection.Clear();

                for (int cnt = 0; cnt < divMeasurePoints; cnt++)
                {
                    // Raw values are parsed with the invariant culture so a decimal separator does
                    // not depend on the machine locale.
                    tempYvalue = channel.Variable.TransformInternInUser(Convert.ToDouble(channel.CurvePointCollection[cnt].ValueY, System.Globalization.CultureInfo.InvariantCulture));

                    // Calculate the curve profile with scaled time
                    dManipulatedXValue[cnt] = GetScaledCurveXValue(channel, cnt);

                    if (isAutoScale == true)
                    {
                        // need not scale the auto scale since TV has init values for correct vertical scale
                        dManipulatedYValue[cnt] = tempYvalue;
                    }
                    else if (isAutoScale == false)
                    {
                        // Manual scaling: with value 5, offset 1, 2 per division, and y position
                        // 3, the result is (5+1)/2+3 = 6; an inverted curve flips the sign before
                        // the y position is added, and a div of 0 gives infinity.
                        dManipulatedYValue[cnt] = inverseValue * (tempYvalue + offsetYValue) / divYValue + yScalePosition;
                    }

                    if (isAutoScale == false)
                    {
                        // add curve point to collection which is used for xml serialization
                        CurvePoint modifiedCurvePoint = new CurvePoint(dManipulatedXValue[cnt], dManipulatedYValue[cnt], true);
                        modifiedCurvePointCollection.Add(modifiedCurvePoint);
                    }

                    // Points not OK are flagged 1 so the trend viewer treats them as errors.
                    errors[cnt] = channel.GetCurveValueOkByIndex(cnt) ? 0 : 1;
                }

                // Set modified curve point to Channel Here 
                if (isAutoScale == false)
                {
                    // Only manual scaling replaces the channel's modified points; auto scale keeps
                    // the earlier set.
                    channel.ModifiedCurvePointCollection.CurvePoint = modifiedCurvePointCollection;
                }

                // Old data is cleared before the new arrays are added, and visibility is set from
                // the channel.
                curve.Data.DeleteData();
                curve.Enabled = this.IsCurveVisible(channel.ChannelNumber);
                // Y data is added before X data, both with this channel's point count, since the
                // buffers may be longer from an earlier channel.
                curve.Data.AddYData(dManipulatedYValue, errors, true, divMeasurePoints);
                curve.Data.AddXData(dManipulatedXValue, divMeasurePoints);
            }
        }

        /// <summary>
        /// Draws the curves.
        /// </summary>
        /// <param name="curveDraw">The curve draw direction.</param>
        /// <param name="isAutoScale">if set to <c>true</c> [is auto scale].</param>
        public void DrawCurves(CurveDraw curveDraw, bool isAutoScale)
        {
            // Iterates a copy, so changes to the channel set made while drawing do not break the
            // loop.
            foreach (var chan in this.channels.ToList())
            {
                this.DrawCurve(chan, curveDraw, isAutoScale);
            }
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Model;
using AxTrView20Lib;
using System.Collections.ObjectModel;
using Lanrovel.Datalogger.Core.HelperClasses;

namespace Lanrovel.Datalogger.Core
{
    /// <summary>
    /// This class contain methods for plot graph
    /// </summary>
    public abstract class DataSet : IDataSet, IDisposable
    {
        #region Private Members 
        /// <summary>
        /// Created up front so cursor and ruler state can be read before any caller assigns
        /// DataSetProperties.
        /// </summary>
        private DataSetProperty dataSetProperty = new DataSetProperty();
        private bool isScaleTypeTime;
        private IChannels channels;
        private int curveClicked;
        private bool isZoomActive;
        private ITimingSpecifications timingSpecifications;
        private ITriggerSpecifications triggerSpecifications;
        private double xScalePosition;
        private string comment = string.Empty;
        private bool isCursorTabVisible;
        private string displayName = string.Empty;
        private AxTrView20Lib.AxTrend trendControl;
        #endregion

        #region Public GET-SET Members

        /// <summary>
        /// Method to get or set property 
        /// </summary>
        public bool IsAutoScalingEnabled { get; set; }
        #endregion

        #region Delegate

        ///<summary>
        /// This event is used when there is property change in data set
        /// </summary>
        public event EventHandler<Lanrovel.Datalogger.Contracts.Model.PropertyChangedEventArgs> DataSetPropertyChanged;
        #endregion

        #region Private Members

        /// <summary>
        /// This method contains events to be registered
        /// </summary>
        protected abstract void RegisterEvents();

        /// <summary>
        /// Gets the cursor line channel scale x position.
        /// </summary>
        private double LineScalePosition
        {
            get
            {
                // Fails loudly here instead of returning a value, because callers such as the
                // CursorChannel setter and RulerMouseMove have no sensible fallback position for
                // the line ruler.
                if (CursorChannel == null)
                    throw new DataloggerException("Cursor channel is null");
                return GetScaledCurveXValue(CursorChannel, dataSetProperty.LineDataPoint);
            }
        }
        #endregion

        #region Public GET-SET Members

        /// <summary>
        /// Method to get or set property IsZoomActive
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public bool IsZoomingActive
        {
            get
            {
                return isZoomActive;
            }

            set
            {
                isZoomActive = value;
            }
        }

        /// <summary>
        /// Method to get or set property CurveClicked
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public int CurveClicked
        {
            get
            {
                return curveClicked;
            }

            set
            {
                curveClicked = value;
            }
        }

        /// <summary>
        /// Method to  show rulers on screen
        /// Created : 29/10/2019
        /// Revised :  06/11/2019
        /// </summary>
        public void ShowRulers()
        {
            // Rulers are shown only when the cursor channel actually has points; otherwise every
            // symbol is hidden so no channel looks selected.
            if (Channels.Count > 0 && dataSetProperty.CursorChannel != null && dataSetProperty.CursorChannel.HasCurvePoints)
            {
                trendControl.Ruler = true;
                // Symbols go on before the rulers are placed, so the cursor channel's markers are
                // visible when SetRulersPosition refreshes the control.
                SetCurveSymbolVisible(CursorChannel);
                // Put Ruler and Line rulers to center of the screen.
                SetRulersPosition(trendControl.Width / 2, trendControl.Width / 2);
            }
            else
            {
                trendControl.Ruler = false;
                SetCurveSymbolsInvisible();
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Method to  dont display curve symbols on screen curves
        /// Created : 29/10/2019
        /// Revised :  06/11/2019
        /// </summary>
        public void SetCurveSymbolsInvisible()
        {
            // ToList takes a snapshot so a change to Channels during the loop cannot break the
            // enumeration. A symbol step of 0 hides the markers.
            foreach (var eachChannel in Channels.ToList())
            {
                this.trendControl.set_CurveSymbolStep
                    ((TrView20Lib.enumCurveNumber)(int)eachChannel.ChannelNumber, 0);
            }
        }

        /// <summary>
        /// Method to  Gets or sets the trigger setting for this DataSet instance
        /// Created : 10/03/2020
        /// Revised :  10/03/2020
        /// </summary>
        /// <returns></returns>
        public ITriggerSpecifications TriggerSpecifications
        {
            get
            {
                return triggerSpecifications;
            }
            set
            {
                triggerSpecifications = value;
            }
        }

        /// <summary>
        /// Method to  Gets or sets the timing setting for this DataSet instance
        /// Created : 13/03/2020
        /// Revised :  13/03/2020
        /// </summary>
        public ITimingSpecifications TimingSpecifications
        {
            get
            {
                return timingSpecifications;
            }
            set
            {
                timingSpecifications = value;
            }
        }

        /// <summary>
        /// Method to  Gets or sets whether the x scale is a time scale
        /// Created : 13/03/2020
        /// Revised :  13/03/2020
        /// </summary>
        public bool IsScaleTypeTime
        {
            get
            {
                return isScaleTypeTime;
            }
            set
            {
                isScaleTypeTime = value;
            }
        }

        /// <summary>
        /// Method to  Gets or sets the x scale position
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public virtual double XScalePosition
        {
            get
            {
                return xScalePosition;
            }

            set
            {
                xScalePosition = value;
                // The flag stays set until someone else clears it; it is raised on every
                // assignment, even when the value does not change.
                this.dataSetProperty.PositionXScaleChanged = true;
                if (DataSetPropertyChanged != null)
                {
                    DataSetPropertyChanged(this, new PropertyChangedEventArgs(Lanrovel.Datalogger.Contracts.Model.Property.PosXScale, value));
                }

            }
        }

        /// <summary>
        /// Method to get or set Property comment
        /// Created on: 10/03/2020
        /// </summary>
        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// Method to  Gets or sets the rulerLatchChannelEnumerable
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public IEnumerable<int> RulerLatchChannelEnumerable { get; set; }

        /// <summary>
        /// Method to  Gets or sets the rulerLineLatchChannelEnumerable
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public IEnumerable<int> RulerLineLatchChannelEnumerable { get; set; }

        /// <summary>
        /// Method to  Gets or sets the DataSetProjerties
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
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
        /// Method to Gets or sets the channels associated with this DataSet instance.
        /// Created : 10/03/2020
        /// Revised : 10/03/2020
        /// </summary>
        public IChannels Channels
        {
            get
            {
                return channels;
            }

            protected set
            {
                channels = value;
            }
        }

        /// <summary>
        /// Determines wether curve tab is visible or not. If not visible, one cannot view perticular cursor channel data values.
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public bool CursorTabVisible { get => isCursorTabVisible; set => isCursorTabVisible = value; }

        /// <summary>
        /// Method to Gets or sets the  CursorChannel
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public IChannel CursorChannel
        {
            get
            {
                return this.dataSetProperty.CursorChannel;
            }

            set
            {
                // Reference equality; assigning the same channel again skips both the ruler
                // remapping and the change notification.
                if (dataSetProperty.CursorChannel == value)
                {
                    return;
                }
                int tempSampleNumber;

                // Only when switching from one channel to another are the ruler indexes moved to
                // the new channel. This keeps the rulers at the same x position even if the sample
                // spacing differs. When either side is null the old indexes stay as they are.
                if (dataSetProperty.CursorChannel != null && value != null)
                {
                    tempSampleNumber = 0;
                    // The old x is read while CursorChannel still holds the previous channel, so
                    // this must run before the assignment below.
                    tempSampleNumber = GetNearestDataPointFromXPosition(value, GetScaledCurveXValue(dataSetProperty.CursorChannel, dataSetProperty.RulerDataPoint));

                    dataSetProperty.RulerDataPoint = tempSampleNumber;

                    tempSampleNumber = 0;
                    // LineScalePosition reads CursorChannel, so this line too must come before the
                    // channel is replaced.
                    tempSampleNumber = GetNearestDataPointFromXPosition(value, LineScalePosition);
                    dataSetProperty.LineDataPoint = tempSampleNumber;
                }

                // The changed flag is set only after the new channel is stored, so listeners never
                // see it while the old channel is still in place.
                this.dataSetProperty.CursorChannel = value;
                this.dataSetProperty.CursorChannelChanged = true;
                if (DataSetPropertyChanged != null)
                {
                    DataSetPropertyChanged(this, new PropertyChangedEventArgs(Contracts.Model.Property.CursorChannel, value));
                }
            }
        }

        /// <summary>
        /// Set the horizontal position of Cursor ruler and Cursor line ruler.
        /// Created : 08-11-2019
        /// </summary>
        /// <return></return>
        public void SetRulerGridScaleXPosition(IChannels channels, double horizontalRulerGridScalePosition, int maxChannels)
        {
            SetRulerGridScaleXPosition(horizontalRulerGridScalePosition);
        }

        /// <summary>
        /// Set the horizontal position of Cursor ruler and Cursor line ruler.
        /// </summary>
        public void SetRulerGridScaleXPosition(double horizontalRulerGridScalePosition)
        {
            // length of each pixel int rulerXPixel
            int rulerXPixel = 0;
            int yVal = 0;   // dummy variable its not used.
            int tempRulerSample = dataSetProperty.RulerDataPoint;  // Init variable to current Ruler sample number
            double rulerTimeValue = 0.0;    // Variable stores ruler time at current position based auto increment or decrement value.
            if (CursorChannel == null)
                return;

            // Zero means "no new position". The ruler is redrawn at its current sample and
            // RulerDataPoint is left as it is.
            if (horizontalRulerGridScalePosition == 0)
            {
                rulerTimeValue = GetScaledCurveXValue(CursorChannel, dataSetProperty.RulerDataPoint);
                // Converts the x scale value into a screen pixel on x scale 0. The y result is not
                // used.
                this.trendControl.XScCalculatePoint(TrView20Lib.enumXScaleNumber.enumXScaleNumber0, this.trendControl.hWnd, rulerTimeValue, ref rulerXPixel, ref yVal);
                this.trendControl.SetRulerPos(TrView20Lib.enumRulerStyle.enumRulerLine, rulerXPixel, rulerXPixel);
                return;
            }
            //Horizontal position scroll page setting
            tempRulerSample = GetNearestDataPointFromXPosition(CursorChannel, horizontalRulerGridScalePosition);

            // The number of pixel which has been allocated for this channel
            rulerTimeValue = GetScaledCurveXValue(CursorChannel, tempRulerSample);
            this.trendControl.XScCalculatePoint(TrView20Lib.enumXScaleNumber.enumXScaleNumber0, this.trendControl.hWnd, rulerTimeValue, ref rulerXPixel, ref yVal);
            this.trendControl.SetRulerPos(TrView20Lib.enumRulerStyle.enumRulerLine, rulerXPixel, rulerXPixel);
            // RulerDataPoint is updated only after the control has accepted the new pixel
            // position.
            this.dataSetProperty.RulerDataPoint = tempRulerSample;
        }

        /// <summary>
        /// Gets the x scale position in user microseconds.
        /// </summary>
        public double PoxXUserMicroseconds
        {
            get
            {
                // Converts a position in time-base units into microseconds. For example, position
                // 2.5 with a time base of 1000 µs gives 2500 µs.
                return XScalePosition * TimingSpecifications.TimeBaseMicroseconds;
            }
        }

        /// <summary>
        /// Method to handle a property change of the data set and forward it to the subscribers.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnDataSetPropertyChanged(object sender, Lanrovel.Datalogger.Contracts.Model.PropertyChangedEventArgs e)
        {
            if (e != null)
            {
                switch (e.Property)
                {
                    case Contracts.Model.Property.CurveData:
                        DrawCurves(CurveDraw.All, true);
                        break;
                    case Contracts.Model.Property.ChannelsUpdated:
                        // Unboxed with a direct cast, so a Value of another type throws
                        // InvalidCastException. A null Value gets past the cast and is caught by
                        // the check below.
                        ChannelsUpdatedEventArgs channelsUpdatedArgs = (ChannelsUpdatedEventArgs)e.Value;
                        if (channelsUpdatedArgs != null && channelsUpdatedArgs.Action == ChannelOperation.Add)
                        {
                            foreach (IChannel eachChannel in channelsUpdatedArgs.ChannelsUpdated)
                            {
                                // Curve numbers are taken straight from ChannelNumber, so each
                                // channel number must be a valid TrView20 curve slot.
                                TrView20Lib.enumCurveNumber curveNumber = (TrView20Lib.enumCurveNumber)eachChannel.ChannelNumber;
                                AXTrendControl.set_CurveSymbol(curveNumber, (TrView20Lib.enumSymbolNumber)(int)eachChannel.ChannelNumber);
                                // New curves start with their symbols hidden (step 0); ShowRulers
                                // or SetCurveSymbolVisible turns them on later.
                                AXTrendControl.set_CurveSymbolStep(curveNumber, 0);
                                AXTrendControl.set_CurveSymbolFactor(curveNumber, 1.0);
                                AXTrendControl.set_CurveRelatedXScale(curveNumber, TrView20Lib.enumXScaleNumber.enumXScaleNumber0);
                                AXTrendControl.set_CurveRelatedYScale(curveNumber, TrView20Lib.enumYScaleNumber.enumYScaleNumber0);
                                AXTrendControl.set_CurveEnabled(curveNumber, true);
                                AXTrendControl.set_CurveColor(curveNumber, System.Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(eachChannel.CurveColor)));
                                // Each channel has its own x data, so the control must not assume
                                // that all curves share one x array.
                                AXTrendControl.IdenticalXData = false;
                            }
                        }
                        break;
                }
            }

            // Subscribers are notified after the curves are redrawn or set up, so they see the
            // updated control.
            if (DataSetPropertyChanged != null)
            {
                DataSetPropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Method to Gets or sets the display name of this DataSet instance.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return displayName;
            }

            protected set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// Method to  Get scaled x value
        /// Created : 29/10/2019
        /// Revised :  06/11/2019
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="rulerPoint"></param>
        /// <returns></returns>
        public double GetScaledCurveXValue(IChannel channel, int rulerPoint)
        {
            try
            {
                // On a time scale the raw x value is already in scale units. Otherwise it is
                // divided by the time base; for example, 5000 µs with a 1000 µs base gives 5. In
                // both cases the scale position is then added.
                if (IsScaleTypeTime)
                {
                    return channel.GetCurveXValueByIndex(rulerPoint) + GetXScalePositionUsingChannel(channel);
                }

                return (channel.GetCurveXValueByIndex(rulerPoint) / TimingSpecifications.TimeBaseMicroseconds) + GetXScalePositionUsingChannel(channel);
            }
            catch
            {
                // -1 marks a failure, such as a bad index or missing timing. SetRulersPosition
                // checks for this value. A real x of -1 cannot be told apart from it.
                return -1;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Method to  Gets x scale position using given channel.
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        protected virtual double GetXScalePositionUsingChannel(IChannel channel)
        {
            return xScalePosition;
        }

        /// <summary>
        /// Method to get cursor date and time
        /// Created : 2019-11-21
        /// </summary>
        /// <return></return>
        public CursorFrameDetails GetCursorDateTime(IChannel activeChannel, bool isAutoScale = true)
        {
            CursorFrameDetails data = new CursorFrameDetails();

            short day = 0, month = 0, year = 0, hours = 0, minutes = 0, seconds = 0, milliseconds = 0;
            data.HasError = true;

            try
            {
                if (CursorChannel == null)
                    return data;

                // The argument is always replaced, so the cursor channel is the only source of the
                // result.
                activeChannel = CursorChannel;

                double xRulerValue = activeChannel.GetCurveXValueByIndex(dataSetProperty.RulerDataPoint);
                double xLineRulerValue = activeChannel.GetCurveXValueByIndex(dataSetProperty.LineDataPoint);

                if (activeChannel.GetCurveValueOkByIndex(dataSetProperty.RulerDataPoint))
                {
                    int tempdecimalPosition = (int)activeChannel.UserDecimalPosition;
                    data.VerticalValue = Utility.GetRoundedValue(activeChannel.GetUserCurveYValueByIndex(dataSetProperty.RulerDataPoint), tempdecimalPosition);
                    // The line-ruler value and the delta are rounded to the channel's decimal
                    // places, like the ruler value.
                    data.VerticalDelta = Utility.GetRoundedValue(Math.Abs(data.VerticalValue.Value - Utility.GetRoundedValue(activeChannel.GetUserCurveYValueByIndex(dataSetProperty.LineDataPoint), tempdecimalPosition)), tempdecimalPosition);
                    data.HasError = false;
                }
                else
                {
                    data.VerticalValue = 0.0;
                    data.VerticalDelta = 0.0;
                }

                // Split time.
                // Convert time in double to time in DateTime and DateSpan.
                this.trendControl.SplitTimeValue(xRulerValue, ref year, ref month, ref day, ref hours, ref minutes, ref seconds, ref milliseconds);
                // HasError reflects only the y value. A valid timestamp can still come with
                // HasError true, while an invalid date part throws and ends up in the catch below.
                data.Timestamp = new DateTime(year, month, day, hours, minutes, seconds, milliseconds);

                this.trendControl.SplitTimeValue(xLineRulerValue, ref year, ref month, ref day, ref hours, ref minutes, ref seconds, ref milliseconds);
                // Positive when the ruler is later than the line ruler. For example, ruler
                // 10:00:05 and line 10:00:02 give +3 s.
                data.DeltaTimeSpan = data.Timestamp.Subtract(new DateTime(year, month, day, hours, minutes, seconds, milliseconds));

                return data;
            }
            catch
            {
                data.HasError = true;
                return data;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Move X scale position to the left or right.
        /// </summary>
        /// <param name="setPosition"></param>
        /// <param name="fast"></param>
        public virtual void MovePositionX(LeftRight setPosition, bool fast)
        {
            // The fast flag has no effect; each step is 0.1 scale units. Rounding to 2 decimals
            // stops float drift from building up, for example 0.30000000000000004 becomes 0.3.
            double vstep = 0.1;

            switch (setPosition)
            {
                case LeftRight.Left:
                    XScalePosition = Math.Round(XScalePosition - vstep, 2);
                    break;
                case LeftRight.Right:
                    XScalePosition = Math.Round(XScalePosition + vstep, 2);
                    break;
            }
        }
        #endregion
        #region Public Members
        #region CURVES

        /// <summary>
        /// Method finds nearest data point from given x value
        /// Created : 29/10/2019
        /// Revised :  06/11/2019
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="positionScaleToSearch"></param>
        /// <returns></returns>
        protected int GetNearestDataPointFromXPosition(IChannel channel, double positionScaleToSearch)
        {
            int searchedDataPoint = 0;
            int scannedIndex = 0;
            double xScaleValue = 0;
            double currentDistance = 0;
            int pointCount = channel.CurvePointCollection.Count;

            // An empty channel gives index 0, so callers must not index its points without
            // checking first.
            if (pointCount <= 0)
                return searchedDataPoint;

            // Beyond the last point: take the last one.
            if (positionScaleToSearch > GetScaledCurveXValue(channel, pointCount - 1))
                return pointCount - 1;

            // Before the first point: take the first one.
            if (positionScaleToSearch < GetScaledCurveXValue(channel, 0))
                return 0;

            for (int index = 0; index < pointCount; index++)
            {
                // Points that are not OK are skipped, and scannedIndex keeps the last OK point.
                // This assumes x values rise with the index.
                if (!channel.GetCurveValueOkByIndex(index))
                    continue;

                xScaleValue = GetScaledCurveXValue(channel, index);
                if (xScaleValue == positionScaleToSearch)
                    return index;

                if (xScaleValue >= positionScaleToSearch)
                {
                    double previousDistance = Math.Abs(GetScaledCurveXValue(channel, scannedIndex) - positionScaleToSearch);
                    currentDistance = Math.Abs(GetScaledCurveXValue(channel, index) - positionScaleToSearch);
                    // On a tie the later point wins. If the first OK point is already past the
                    // target, scannedIndex is still 0, which may be a point that is not OK.
                    return previousDistance < currentDistance ? scannedIndex : index;
                }

                scannedIndex = index;
            }

            // Reached only when no OK point is at or beyond the target; in that case index 0 is
            // returned.
            return searchedDataPoint;
        }

        /// <summary>
        /// Method to Return true if visible false otherwise.
        ///  Created : 29/10/2019
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public bool CurvePointsVisible(IChannel channel)
        {
            int CurveSymbol = 0;

            CurveSymbol = trendControl.get_CurveSymbolStep((TrView20Lib.enumCurveNumber)(int)channel.ChannelNumber);
            // Step 1 is used for the cursor channel and -1 for "show all points", so either value
            // counts as visible.
            if (CurveSymbol == 1 || CurveSymbol == -1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Method to  Gets all the channels from the Trend Viewer Control.
        /// Created : 29/10/2019
        /// </summary>
        /// <param name="curveUnloaded"></param>
        /// <param name="curveLoaded"></param>
        /// <returns></returns>
        public virtual ReadOnlyCollection<int> GetAddedChannels(bool curveUnloaded, bool curveLoaded)
        {
            List<int> channelsNumberList = new List<int>();
            foreach (IChannel eachChannel in channels.ToList())
            {
                if (eachChannel.HasCurvePoints)
                    channelsNumberList.Add((int)eachChannel.ChannelNumber);
            }
            // The two bool parameters are not used; the list holds only channels with points, in
            // ascending order.
            if (channels.Count > 0)
            {
                channelsNumberList.Sort();
            }
            return channelsNumberList.AsReadOnly();
        }

        /// <summary>
        /// Method to  Sets current channel symbol only visible on trend viewer curve drawn, not other channels.
        /// Created : 29/10/2019
        /// </summary>
        public void SetCurveSymbolVisible(IChannel currentChannel)
        {
            if (currentChannel == null)
            {
                SetCurveSymbolsInvisible();
                return;
            }
            foreach (IChannel eachChannel in Channels.ToList())
            {
                if (eachChannel.ChannelNumber == currentChannel.ChannelNumber)
                    trendControl.set_CurveSymbolStep((TrView20Lib.enumCurveNumber)(int)eachChannel.ChannelNumber, 1);
                else
                    trendControl.set_CurveSymbolStep((TrView20Lib.enumCurveNumber)(int)eachChannel.ChannelNumber, 0);
            }
            trendControl.Refresh();
        }

        /// <summary>
        /// virtual method
        /// Method to check if curve is visible
        /// Created : 29/10/2019
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <returns></returns>
        public virtual bool IsCurveVisible(int channelNumber)
        {
            var channel = channels.GetChannel(channelNumber);
            return channel != null && channel.Visible;
        }

        /// <summary>
        /// Method to clean-up memory usage.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to clean-up memory usage.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // References are dropped, not disposed; the control belongs to whoever assigned
                // AXTrendControl.
                trendControl = null;
                triggerSpecifications = null;
                timingSpecifications = null;
                channels = null;
            }
        }

        /// <summary>
        /// Method to  Set the position of Ruler and Line Ruler based on these screen x-axis position.
        /// </summary>
        /// <param name="rulerScreenXPos"></param>
        /// <param name="lineScreenXPos"></param>
        protected void SetRulersPosition(int rulerScreenXPos, int lineScreenXPos)
        {
            int xValue = 0, yValue = 0;
            int tempSampleNumber = 0;
            double scaleValue = 0;
            double xScaleValue = 0;

            if (CursorChannel == null)
                return;

            // Pixel to scale value, then snapped to the nearest real sample, so the ruler always
            // sits on a data point.
            this.trendControl.XScCalculateValue(TrView20Lib.enumXScaleNumber.enumXScaleNumber0, this.trendControl.hWnd, rulerScreenXPos, 0, ref scaleValue);
            tempSampleNumber = GetNearestDataPointFromXPosition(CursorChannel, scaleValue);
            dataSetProperty.RulerDataPoint = tempSampleNumber;
            xScaleValue = GetScaledCurveXValue(CursorChannel, tempSampleNumber);

            // Ruler
            if (xScaleValue != -1)
            {
                this.trendControl.XScCalculatePoint(TrView20Lib.enumXScaleNumber.enumXScaleNumber0, this.trendControl.hWnd, xScaleValue, ref xValue, ref yValue);
                // The y value passed here comes from XScCalculatePoint, while
                // SetRulerGridScaleXPosition passes the x pixel twice.
                this.trendControl.SetRulerPos(TrView20Lib.enumRulerStyle.enumRulerLine, xValue, yValue);

                // Line ruler
                this.trendControl.XScCalculateValue(TrView20Lib.enumXScaleNumber.enumXScaleNumber0, this.trendControl.hWnd, lineScreenXPos, yValue, ref scaleValue);
                tempSampleNumber = GetNearestDataPointFromXPosition(CursorChannel, scaleValue);
                dataSetProperty.LineDataPoint = tempSampleNumber;
                trendControl.Refresh();
            }
        }

        /// <summary>
        /// Method to  Gets the trend viewer control.
        /// </summary>
        public TrendViewer3.Net20.TrendViewer TrendControl { get { return null; } }

        /// <summary>
        /// Method to  Gets or sets the Trend viewer control
        /// </summary>
        public AxTrView20Lib.AxTrend AXTrendControl { get { return trendControl; } set { trendControl = value; } }

        /// <summary>
        /// Method to  Gets all cursors.
        /// </summary>
        public ReadOnlyCollection<CursorFrameDetails> AllCursors { get { return null; } }

        /// <summary>
        /// Method to Sets all the Curve point visibility based on curvePointsVisibility flag
        /// </summary>
        /// <param name="curvePointsVisibility"></param>
        public void SetCurvePointsVisible(bool curvePointsVisibility)
        {
            int curveSymbol = 0;

            if (curvePointsVisibility == true)
                curveSymbol = -1;
            else
                curveSymbol = 0;

            foreach (IChannel eachChannel in Channels.ToList())
            {
                this.trendControl.set_CurveSymbolStep((TrView20Lib.enumCurveNumber)(int)eachChannel.ChannelNumber, curveSymbol);
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Method to  Redraw trend viewer.
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Method to get current cursor values
        /// </summary>
        /// <param name="activeChannel"></param>
        /// <returns></returns>
        public CursorFrameDetails GetCursorValues(IChannel activeChannel)
        {
            CursorFrameDetails cursorDetails = new CursorFrameDetails();
            cursorDetails.HasError = true;

            if (CursorChannel == null)
                return cursorDetails;

            activeChannel = CursorChannel;

            //read from property of dataset changed for mode combobox will trigger redraw and call property change
            cursorDetails.HorizontalValue = (activeChannel.GetCurveXValueByIndex(dataSetProperty.RulerDataPoint) / 1000000);
            cursorDetails.HorizontalDelta = Math.Abs((activeChannel.GetCurveXValueByIndex(dataSetProperty.RulerDataPoint) / 1000000) - (activeChannel.GetCurveXValueByIndex(dataSetProperty.LineDataPoint) / 1000000));

            if (activeChannel.GetCurveValueOkByIndex(dataSetProperty.RulerDataPoint))
            {
                int tempdecimalPosition = (int)activeChannel.UserDecimalPosition;
                cursorDetails.VerticalValue = Utility.GetRoundedValue(activeChannel.GetUserCurveYValueByIndex(dataSetProperty.RulerDataPoint), tempdecimalPosition);
                cursorDetails.VerticalDelta = Utility.GetRoundedValue(Math.Abs(activeChannel.GetUserCurveYValueByIndex(dataSetProperty.RulerDataPoint) - activeChannel.GetUserCurveYValueByIndex(dataSetProperty.LineDataPoint)), tempdecimalPosition);
                cursorDetails.HasError = false;
            }
            else
            {
                cursorDetails.VerticalValue = 0.0;
                cursorDetails.VerticalDelta = 0.0;
            }

            return cursorDetails;
        }

        /// <summary>
        /// Method to handle mouse.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="mousePosX"></param>
        /// <returns></returns>
        public bool RulerMouseMove(short button, float mousePosX)
        {
            int ruler = 0, value = 0;

            // Handled only when no mouse button is pressed.
            if (button == 0)
            {
                // Get line ruler x position and y position
                this.trendControl.XScCalculatePoint(TrView20Lib.enumXScaleNumber.enumXScaleNumber0, this.trendControl.hWnd, LineScalePosition, ref value, ref ruler);

                // If position difference is greater than 1 pixel then dont do any thing.
                if (Math.Abs(mousePosX - value) > 1.02)
                {
                    return false;
                }
                else
                {
                    ruler = dataSetProperty.RulerDataPoint;
                    dataSetProperty.RulerDataPoint = dataSetProperty.LineDataPoint;
                    dataSetProperty.LineDataPoint = ruler;
                    trendControl.Refresh();
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Method to draw curve
        /// Created : 29/10/2019
        /// Revised :  06/11/2019
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="curveDirection"></param>
        /// <param name="isAutoScale"></param>
        public void DrawCurve(IChannel channel, Lanrovel.Datalogger.Contracts.Model.CurveDraw curveDirection, bool isAutoScale = true)
        {
            int curveLength, i, inverse;
            int[] notOk;
            double tempCurveXValue;
            double[] xPoints, yPoints;

            try
            {
                if (channel.CurvePointCollection != null)
                {
                    curveLength = channel.CurvePointCollection.Count;
                    xPoints = new double[curveLength];
                    yPoints = new double[curveLength];
                    notOk = new int[curveLength];

                    TrView20Lib.enumCurveNumber CurveNumber = (TrView20Lib.enumCurveNumber)channel.ChannelNumber;
                    // An empty curve returns before DeleteData, so the old data for that curve
                    // stays on screen.
                    if (curveLength == 0)
                    {
                        return;
                    }
                    inverse = channel.CurveInverse ? -1 : 1;
                    double DivYUserValue = channel.DivYUserValue;
                    double YScalePosition = channel.YScalePosition;
                    double OffsetYUserValue = channel.OffsetYUserValue;

                    // Boolean channels are drawn as steps so that changes do not show as slopes
                    // between 0 and 1.
                    if (channel.Variable.SystemMappedDataType == typeof(bool))
                    {
                        trendControl.set_CurveInterpolStyle(CurveNumber, TrView20Lib.enumCurveInterpolStyle.enumCurveInterpolStyleStep);
                    }
                    else
                    {
                        trendControl.set_CurveInterpolStyle(CurveNumber, TrView20Lib.enumCurveInterpolStyle.enumCurveInterpolStyleLinear);
                    }
                    for (i = 0; i < curveLength; i++)
                    {
                        // The variable's name suggests x, but this is the y value converted to
                        // user units. The value is parsed with the invariant culture so the
                        // decimal separator does not depend on the machine's locale.
                        tempCurveXValue = channel.Variable.TransformInternInUser(System.Convert.ToDouble(channel.CurvePointCollection[i].ValueY, System.Globalization.CultureInfo.InvariantCulture));
                        // Offset is added before the division, then the result is flipped if
                        // inverse and shifted. For example, value 5, offset 1, div 2, position 3
                        // gives 6.
                        yPoints[i] = (inverse * (tempCurveXValue + OffsetYUserValue) / DivYUserValue) + YScalePosition;

                        if (!channel.GetCurveValueOkByIndex(i))
                        {
                            notOk[i] = 1;
                        }
                        xPoints[i] = GetScaledCurveXValue(channel, i);
                    }

                    // Old data is cleared first so the new arrays replace the curve instead of
                    // adding to it.
                    this.trendControl.DeleteData(CurveNumber);
                    this.trendControl.set_CurveVisible(CurveNumber, IsCurveVisible(channel.ChannelNumber) ? true : false);
                    this.trendControl.set_CurveColor(CurveNumber, System.Convert.ToUInt32(System.Drawing.ColorTranslator.ToWin32(channel.CurveColor)));
                    // Y data must be added before X data, since notOk marks the gaps that the
                    // control will not draw.
                    this.trendControl.AddYDataSA(CurveNumber, yPoints, notOk, true, curveLength);
                    this.trendControl.AddXDataSA(CurveNumber, xPoints, curveLength);
                }
            }
            finally
            {
                notOk = null;
                xPoints = null;
                yPoints = null;
            }
        }

        /// <summary>
        /// method to draw pixels
        /// Created : 29/10/2019
        /// Revised :  06/11/2019
        /// </summary>
        /// <param name="curveDraw"></param>
        /// <param name="isAutoScale"></param>
        public void DrawCurves(Lanrovel.Datalogger.Contracts.Model.CurveDraw curveDraw, bool isAutoScale = true)
        {
            foreach (IChannel eachChannel in channels.ToList())
            {
                // The isAutoScale argument is ignored and true is always passed.
                DrawCurve(eachChannel, curveDraw, true);
            }
        }
        #endregion
        #endregion
    }
}

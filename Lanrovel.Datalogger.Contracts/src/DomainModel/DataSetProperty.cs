/*
 * Holds the view state of one data set: ruler and line cursor positions as data-point indexes and
 * as time values, the cursor channel, a zoom window, the x scale's actual range and a slot key,
 * together with fourteen change flags. The flags are plain get/set storage, and the constructor
 * sets every one of them to true, so a new instance reports each aspect as changed until a caller
 * clears that flag. Most flags share a name with a member of the Property enum. No setter here
 * checks ranges or keeps related values consistent, so callers must do that themselves.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public class DataSetProperty
    {
        /// <summary>
        /// Unlike the rest of the view state, the two slider indexes are exposed through
        /// getter-only properties.
        /// </summary>
        private int timeBaseSliderMaxIndex;
        private int timeBaseSliderActIndex;
        /// <summary>
        /// The ruler and line positions are each held twice: as a data-point index here and as a
        /// time value below. The two forms are stored independently, and nothing ties an index to
        /// its time value.
        /// </summary>
        private int rulerDataPoint;
        private int lineDataPoint;
        private double rulerTimeValue;
        private double lineTimeValue;
        /// <summary>
        /// Holds a reference to a channel kept elsewhere. Setting it does not raise
        /// CursorChannelChanged, so callers must set that flag themselves.
        /// </summary>
        private IChannel cursorChannel;
        /// <summary>
        /// Stored as given; null and empty keys are both accepted.
        /// </summary>
        private string slotKey;
        /// <summary>
        /// The four zoom bounds start at 0 and have no ordering check, so a minimum above its
        /// maximum is stored as it is.
        /// </summary>
        private double zoomXMax;
        private double zoomXMin;
        private double zoomYMin;
        private double zoomYMax;
        // read from X-Scale
        private double xScaleActualRangeMin;
        private double xScaleActualRangeMax;

        /// <summary>
        /// Change flags. Each one is independent of the others, and setting a value property never
        /// touches any of them.
        /// </summary>
        private bool timeBaseChanged;
        private bool sampleRateChanged;
        private bool cursorChannelChanged;
        private bool triggerSourceChanged;
        private bool triggerDelayChanged;
        private bool triggerConditionChanged;
        private bool triggerPropertiesChanged;
        private bool channelConfigurationChanged;
        private bool cursorPositionChanged;
        private bool userLimitsChanged;
        private bool positionXScaleChanged;
        private bool deviceStatusChanged;
        private bool curveDataLoaded;
        private bool cursorValuesChanged;

        #region Properties

        public int TimeBaseSliderMaxIndex
        {
            get
            {
                return this.timeBaseSliderMaxIndex;
            }
        }

        public int TimeBaseSliderActIndex
        {
            get
            {
                return this.timeBaseSliderActIndex;
            }
        }

        /// <summary>
        /// Any int is accepted, negative ones included; the index is not checked against a curve's
        /// point count.
        /// </summary>
        public int RulerDataPoint
        {
            get
            {
                return this.rulerDataPoint;
            }

            set
            {
                this.rulerDataPoint = value;
            }
        }

        public int LineDataPoint
        {
            get
            {
                return this.lineDataPoint;
            }

            set
            {
                this.lineDataPoint = value;
            }
        }

        /// <summary>
        /// Set separately from RulerDataPoint, so a caller that moves the ruler needs to update
        /// both.
        /// </summary>
        public double RulerTimeValue
        {
            get
            {
                return this.rulerTimeValue;
            }

            set
            {
                this.rulerTimeValue = value;
            }
        }

        public double LineTimeValue
        {
            get
            {
                return this.lineTimeValue;
            }

            set
            {
                this.lineTimeValue = value;
            }
        }

        public IChannel CursorChannel
        {
            get
            {
                return this.cursorChannel;
            }

            set
            {
                this.cursorChannel = value;
            }
        }

        public string SlotKey
        {
            get
            {
                return this.slotKey;
            }

            set
            {
                this.slotKey = value;
            }
        }

        /// <summary>
        /// Upper X bound of the zoom window; nothing compares it with ZoomXMin.
        /// </summary>
        public double ZoomXMax
        {
            get
            {
                return this.zoomXMax;
            }

            set
            {
                this.zoomXMax = value;
            }
        }

        public double ZoomXMin
        {
            get
            {
                return this.zoomXMin;
            }

            set
            {
                this.zoomXMin = value;
            }
        }

        public double ZoomYMin
        {
            get
            {
                return this.zoomYMin;
            }

            set
            {
                this.zoomYMin = value;
            }
        }

        public double ZoomYMax
        {
            get
            {
                return this.zoomYMax;
            }

            set
            {
                this.zoomYMax = value;
            }
        }

        /// <summary>
        /// Together with XScaleActualRangeMax this holds the x scale's range; both are 0 until set
        /// and have no ordering check between them.
        /// </summary>
        public double XScaleActualRangeMin
        {
            get
            {
                return this.xScaleActualRangeMin;
            }

            set
            {
                this.xScaleActualRangeMin = value;
            }
        }

        public double XScaleActualRangeMax
        {
            get
            {
                return this.xScaleActualRangeMax;
            }

            set
            {
                this.xScaleActualRangeMax = value;
            }
        }

        #endregion

        #region Set properties for change of data

        /// <summary>
        /// True from construction until a caller sets it false; it has no link to any time base
        /// value held elsewhere.
        /// </summary>
        public bool TimeBaseChanged
        {
            get
            {
                return this.timeBaseChanged;
            }
            set
            {
                this.timeBaseChanged = value;
            }
        }

        /// <summary>
        /// Storage only: nothing in this class compares an old sample rate with a new one.
        /// </summary>
        public bool SampleRateChanged
        {
            get
            {
                return this.sampleRateChanged;
            }
            set
            {
                this.sampleRateChanged = value;
            }
        }

        public bool CursorChannelChanged
        {
            get
            {
                return this.cursorChannelChanged;
            }
            set
            {
                this.cursorChannelChanged = value;
            }
        }

        /// <summary>
        /// The four trigger flags (source, delay, condition, properties) are separate, so clearing
        /// one leaves the other three as they were.
        /// </summary>
        public bool TriggerSourceChanged
        {
            get
            {
                return this.triggerSourceChanged;
            }
            set
            {
                this.triggerSourceChanged = value;
            }
        }

        public bool TriggerDelayChanged
        {
            get
            {
                return this.triggerDelayChanged;
            }
            set
            {
                this.triggerDelayChanged = value;
            }
        }

        public bool TriggerConditionChanged
        {
            get
            {
                return this.triggerConditionChanged;
            }
            set
            {
                this.triggerConditionChanged = value;
            }
        }

        public bool TriggerPropertiesChanged
        {
            get
            {
                return this.triggerPropertiesChanged;
            }
            set
            {
                this.triggerPropertiesChanged = value;
            }
        }

        public bool ChannelConfigurationChanged
        {
            get
            {
                return this.channelConfigurationChanged;
            }
            set
            {
                this.channelConfigurationChanged = value;
            }
        }

        /// <summary>
        /// Unlike most of the other flags, this one has no member of the same name in Property.
        /// </summary>
        public bool CursorPositionChanged
        {
            get
            {
                return this.cursorPositionChanged;
            }
            set
            {
                this.cursorPositionChanged = value;
            }
        }

        /// <summary>
        /// Matches Property.ChannelUserLimit, or its alias USERLIMITS, rather than a member of the
        /// exact same name.
        /// </summary>
        public bool UserLimitsChanged
        {
            get
            {
                return this.userLimitsChanged;
            }
            set
            {
                this.userLimitsChanged = value;
            }
        }

        /// <summary>
        /// Property.PositionXScale, an alias of XScalePosition, matches this flag by name.
        /// </summary>
        public bool PositionXScaleChanged
        {
            get
            {
                return this.positionXScaleChanged;
            }
            set
            {
                this.positionXScaleChanged = value;
            }
        }

        public bool DeviceStatusChanged
        {
            get
            {
                return this.deviceStatusChanged;
            }
            set
            {
                this.deviceStatusChanged = value;
            }
        }

        /// <summary>
        /// Named as a state rather than a change, but it works the same way as the other flags and
        /// is true from construction.
        /// </summary>
        public bool CurveDataLoaded
        {
            get
            {
                return this.curveDataLoaded;
            }
            set
            {
                this.curveDataLoaded = value;
            }
        }

        /// <summary>
        /// Shares its name with Property.CursorValues and with the CursorValuesChanged event of
        /// IChannel.
        /// </summary>
        public bool CursorValuesChanged
        {
            get
            {
                return this.cursorValuesChanged;
            }
            set
            {
                this.cursorValuesChanged = value;
            }
        }

        #endregion Set properties for change of data

        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        public DataSetProperty()
        {
            // All fourteen flags start true, so anything reading them sees every aspect as changed
            // before any flag has been cleared. A flag added later needs its own line here to
            // share that starting state.
            this.cursorChannelChanged = true;
            this.cursorPositionChanged = true;
            this.userLimitsChanged = true;
            this.channelConfigurationChanged = true;
            this.triggerConditionChanged = true;
            this.triggerDelayChanged = true;
            this.triggerPropertiesChanged = true;
            this.triggerSourceChanged = true;
            this.timeBaseChanged = true;
            this.sampleRateChanged = true;
            this.positionXScaleChanged = true;
            this.deviceStatusChanged = true;
            this.curveDataLoaded = true;
            this.cursorValuesChanged = true;
        }

        #endregion
    }
}

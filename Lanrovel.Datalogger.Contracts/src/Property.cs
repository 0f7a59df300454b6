namespace Lanrovel.Datalogger.Contracts.Model
{
    #region Property Enum

    /// <summary>
    /// Properties whose change is notified
    /// </summary>
    public enum Property
    {
        /// <summary>
        /// SampleRate
        /// </summary>
        SampleRate,

        /// <summary>
        /// Timebase
        /// </summary>
        TimeBase,

        /// <summary>
        /// Cursor Channel
        /// </summary>
        CursorChannel,

        /// <summary>
        /// trigger Source
        /// </summary>
        TriggerSource,

        /// <summary>
        /// Trigger Delay
        /// </summary>
        TriggerDelay,

        /// <summary>
        /// Trigger Condition
        /// </summary>
        TriggerCondition,

        /// <summary>
        /// Trigger Properties
        /// </summary>
        TriggerProperties,

        /// <summary>
        /// Channel Configuration
        /// </summary>
        ChannelConfiguration,

        /// <summary>
        /// Device Status
        /// </summary>
        DeviceStatus,

        /// <summary>
        /// Channel User Limit
        /// </summary>
        ChannelUserLimit,

        /// <summary>
        /// X-Scale Position
        /// </summary>
        XScalePosition,

        /// <summary>
        /// Curve data loaded
        /// </summary>
        CurveDataLoaded,

        /// <summary>
        /// Cursor Values
        /// </summary>
        CursorValues,

        /// <summary>
        /// Channel Status
        /// </summary>
        ChannelStatus,
        SAMPLERATE = SampleRate, SampleRateMicroseconds = SampleRate, TIMEBASE = TimeBase, TimeBaseMicroseconds = TimeBase, TRIGGERSOURCE = TriggerSource, TRIGGERDELAY = TriggerDelay, TRIGGERPROPERTIES = TriggerProperties, CHANNEL = ChannelConfiguration, ChannelsUpdated = ChannelConfiguration, CurChannelUpdated = ChannelConfiguration, USERLIMITS = ChannelUserLimit, CurClickedUserLimits = ChannelUserLimit, XSCALEPOSITION = XScalePosition, PosXScale = XScalePosition, PositionXScale = XScalePosition, CurveData = CurveDataLoaded, CurCursorValues = CursorValues
    }

    #endregion
}

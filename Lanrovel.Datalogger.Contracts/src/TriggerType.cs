namespace Lanrovel.Datalogger.Contracts.Model
{
    #region TriggerType

    /// <summary>
    /// Represents the type of a trigger.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// ForcedTrigger
        /// </summary>
        ForcedTrigger = 0,

        /// <summary>
        /// VariableTrigger
        /// </summary>
        VariableTrigger = 1,

        /// <summary>
        /// ChannelTrigger
        /// </summary>
        ChannelTrigger = 2,
        Force = ForcedTrigger, ForceTrigger = ForcedTrigger, Manual = ForcedTrigger, TriggerAlways = ForcedTrigger, Variable = VariableTrigger, WithinBeforeTrigger = VariableTrigger, Channel = ChannelTrigger, ChannelComparators = ChannelTrigger, WithinAfterTrigger = ChannelTrigger
    }

    #endregion
}

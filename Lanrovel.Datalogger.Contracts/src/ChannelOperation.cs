namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;

    #region Channel Enum

    /// <summary>
    /// Operation performed on channels.
    /// </summary>
    public enum ChannelOperation
    {
        /// <summary>
        /// Channel Added
        /// </summary>
        Added,
        /// <summary>
        /// Channel Removed
        /// </summary>
        Removed,
        /// <summary>
        /// Channel Updated
        /// </summary>
        Updated,
        /// <summary>
        /// Channel Cleared
        /// </summary>
        RemovedAll,
        Add = Added, AddChannel = Added, Remove = Removed, DeleteChannel = Removed, Deleted = Removed, Reset = RemovedAll, ClearChannel = RemovedAll

    }

    #endregion
}

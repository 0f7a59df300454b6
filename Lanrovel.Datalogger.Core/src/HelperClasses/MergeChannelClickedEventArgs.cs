namespace Lanrovel.Datalogger.Core.HelperClasses
{
    using System;

    /// <summary>
    /// Tells that a merge channel is to be inserted at a channel number.
    /// </summary>
    public class MergeChannelClickedEventArgs : EventArgs
    {
        public int ChannelNumber { get; set; }
    }
}

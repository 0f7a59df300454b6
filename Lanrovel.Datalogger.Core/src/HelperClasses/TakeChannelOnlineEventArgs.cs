namespace Lanrovel.Datalogger.Core.HelperClasses
{
    using System;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// Hands on a channel of an offline data set that is to be recorded online.
    /// </summary>
    public class TakeChannelOnlineEventArgs : EventArgs
    {
        public IChannel ChannelObject { get; set; }
    }
}

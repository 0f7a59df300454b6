using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A value trigger on one of the oscillogram's channels.
    /// </summary>
    internal class ChannelTrigger : ValueTrigger, IChannelTrigger
    {
        public IChannel TriggerChannel { get; set; }
    }
}

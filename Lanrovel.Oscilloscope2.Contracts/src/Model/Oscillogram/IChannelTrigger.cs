/*
 * Trigger that also has a value and a settable trigger channel.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    public interface IChannelTrigger : ITriggerWithValue, ITrigger
    {
        IChannel TriggerChannel { get; set; }
    }
}

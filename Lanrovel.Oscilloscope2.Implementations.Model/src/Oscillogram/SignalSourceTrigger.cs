using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A value trigger on a signal source that is not recorded.
    /// </summary>
    internal class SignalSourceTrigger : ValueTrigger, ISignalSourceTrigger
    {
        public ISignalSource SignalSource { get; set; }
    }
}

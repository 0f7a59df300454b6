using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// Base of the triggers: the delay (in percent of the recording) and the index of the
    /// trigger point in the recorded values.
    /// </summary>
    internal abstract class Trigger : ITrigger
    {
        public abstract string DisplayText { get; }

        public int Delay { get; set; }

        public int TriggerIndex { get; set; }

        public ITrigger Clone()
        {
            return (ITrigger)MemberwiseClone();
        }
    }
}

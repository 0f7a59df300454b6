using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A trigger that fires as soon as the recording starts.
    /// </summary>
    internal class ForcedTrigger : IForcedTrigger
    {
        public virtual string DisplayText
        {
            get { return "Forced"; }
        }

        public int Delay { get; set; }

        public int TriggerIndex { get; set; }

        public virtual ITrigger Clone()
        {
            return (ITrigger)MemberwiseClone();
        }
    }
}

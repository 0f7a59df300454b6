using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A trigger that fires as soon as the recording starts.
    /// </summary>
    internal class ForcedTrigger : Trigger, IForcedTrigger
    {
        public override string DisplayText
        {
            get { return "Forced"; }
        }
    }
}

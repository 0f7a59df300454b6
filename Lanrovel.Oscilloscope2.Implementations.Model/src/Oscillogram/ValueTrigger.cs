using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A trigger that compares a signal with a value: the raw value the device compares and the
    /// set point the user sees, and the edge or comparison.
    /// </summary>
    internal abstract class ValueTrigger : Trigger, ITriggerWithValue
    {
        public override string DisplayText
        {
            get { return Converter.ToString(TriggerEdge) + (TriggerSetPointValue == null ? string.Empty : Converter.ToString(TriggerSetPointValue)); }
        }

        public INumber TriggerValue { get; set; }

        public INumber TriggerSetPointValue { get; set; }

        public TriggerEdge TriggerEdge { get; set; }
    }
}

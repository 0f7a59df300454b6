/*
 * Pairs a number with an integer quality as an IRecordedValue; the constructor sets both, and
 * either can be reassigned afterwards through its public setter.
 */
namespace Lanrovel.Oscilloscope2.Tool.i500.Device
{
    using Contracts.Model.Data;
    using Contracts.Model.Oscillogram;

    internal class RecordedValue : IRecordedValue
    {
        public RecordedValue(INumber value, int quality)
        {
            Value = value;
            Quality = quality;
        }

        public INumber Value { get; set; }
        public int Quality { get; set; }
    }
}

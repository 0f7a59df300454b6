using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// One recorded sample of a channel and its quality (0: invalid).
    /// </summary>
    internal class RecordedValue : IRecordedValue
    {
        public INumber Value { get; set; }

        public int Quality { get; set; }
    }
}

/*
 * Holds one sample read from an oscillogram channel: its converted number and a quality value.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Tool.D8400.Device
{
   internal class RecordedValue : IRecordedValue
   {
      /// <summary>
      /// Null when the channel's sample size is not 1, 2, 4 or 8 bytes.
      /// </summary>
      public INumber Value { get; set; }

      /// <summary>
      /// OscillogramDocument sets this to 1 for every sample it reads.
      /// </summary>
      public int Quality { get; set; }
   }
}

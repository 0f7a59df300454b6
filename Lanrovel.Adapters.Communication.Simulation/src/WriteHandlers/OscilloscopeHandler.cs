namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using System.Collections.Generic;
  using Model.Parameter;

  /// <summary>
  /// The oscilloscope of a simulated i500 (object 9752 = 0x2618, its buffer in 9753 = 0x2619), as the i500 oscilloscope
  /// tool sets it and reads it back: writing a value other than 0 to 9752:1 records at once as many samples as the
  /// settings give (subindex 5 plus 6 less 7) of the parameters in the channel slots (subindexes 11, 13, ... 25: index,
  /// subindex and bit width), each sample the slots' current values one after another (little endian). The buffer is
  /// then in the 128-byte chunks of 9753 (from subindex 1), its size in 9752:28, the size of the chunks in 29, the
  /// trigger at its start (27); the recording is done, 9752:1 reads 0.
  /// </summary>
  public class OscilloscopeHandler : WriteHandler
  {
    private const int Oscilloscope = 9752;

    private const int Buffer = 9753;

    private const int ChunkSize = 128;

    /// <summary>
    /// Records when the recording is started.
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>0 in the written type once recorded, else null: the written value is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      IndexId indexId = parameterId as IndexId;
      if (indexId == null || indexId.Index != Oscilloscope || indexId.SubIndex != 1 || Convert.ToInt32(newValue) == 0)
      {
        return null;
      }

      Func<int, long> setting = subIndex => Convert.ToInt64(device.GetParameterValue(new IndexId(Oscilloscope, subIndex)));
      long count = setting(5) + setting(6) - setting(7);
      var data = new List<byte>();
      for (long sample = 0; sample < count; sample++)
      {
        for (int slotIndex = 11; slotIndex <= 25; slotIndex += 2)
        {
          uint slot = (uint)setting(slotIndex);
          if (slot != 0)
          {
            var value = BitConverter.GetBytes(Convert.ToInt64(device.GetParameterValue(new IndexId((int)(slot >> 16), (int)((slot >> 8) & 0xFF)))));
            for (int i = 0; i < (slot & 0xFF) / 8; i++)
            {
              data.Add(value[i]);
            }
          }
        }
      }

      int size = data.Count;
      int chunks = (size + ChunkSize - 1) / ChunkSize;
      data.AddRange(new byte[(chunks * ChunkSize) - size]);
      for (int chunk = 0; chunk < chunks; chunk++)
      {
        device.SetParameterValue(new IndexId(Buffer, chunk + 1), data.GetRange(chunk * ChunkSize, ChunkSize).ToArray());
      }

      device.SetParameterValue(new IndexId(Oscilloscope, 27), 0u);
      device.SetParameterValue(new IndexId(Oscilloscope, 28), (uint)size);
      device.SetParameterValue(new IndexId(Oscilloscope, 29), (uint)data.Count);
      return Convert.ChangeType(0, newValue.GetType());
    }
  }
}

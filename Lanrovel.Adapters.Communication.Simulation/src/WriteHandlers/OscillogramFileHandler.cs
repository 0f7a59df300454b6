namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Threading;
  using System.Xml;
  using DorsaVo;
  using Model.Parameter;

  /// <summary>
  /// The oscilloscope of a simulated i900 or i700 (objects 9732-9751 = 0x2604-0x2617), as their oscilloscope tools set it
  /// and read it back. A start (2) written to 9732 records, in a thread of its own at the sample period of 9733 (in ns),
  /// the values of the parameters of the channels 1 to 8 (each at the subindex after its number: 9747 type 3, 9737 the
  /// address, index in the high, subindex in the low 16 bits, or type 1, 9737 the offset of an internal variable, the
  /// parameter the configuration names for it; where 9748's second entry of the channel, at twice that
  /// subindex, is not -1 (0xFFFFFFFF), the bit 9749 of it; address 0: no channel) into a ring buffer of the count 9734. The trigger 9744: 1, 2, 3 the falling, rising or either edge (the i700's: 2, 1) of channel 9735's value
  /// across the set point 9746 (low and high word), any other at once; the delay 9745 in percent of the count: negative
  /// the share recorded before the trigger, positive the values skipped after it. The state 9750: bit 1 armed, 2
  /// triggered, then bits 0 (ready) and 3 (recorded) once the recording is in the file OszData.bin of the device's
  /// current folder (its GciWriteHandler's), which the tool uploads; a stop (3) ends the recording: ready, no file.
  /// The file is the ring buffer as OscillogramFile writes it (the oldest at the start index), its CRC-32 also in 9751:1.
  /// </summary>
  public class OscillogramFileHandler : WriteHandler
  {
    private const int Command = 9732;

    private const int State = 9750;

    private const string FileName = "OszData.bin";

    private const int HeaderSize = 50;

    /// <summary>
    /// The number of the current recording; a start or stop ends the one before.
    /// </summary>
    private int recording;

    /// <summary>
    /// The trigger types of the falling and rising edge (the i900's 1 and 2; the i700 tool writes 2 and 1).
    /// </summary>
    private int fallingEdge = 1, risingEdge = 2;

    /// <summary>
    /// The parameters (index in the high, subindex in the low 16 bits) of the internal variables by their offsets.
    /// </summary>
    private readonly Dictionary<uint, uint> variables = new Dictionary<uint, uint>();

    /// <summary>
    /// Takes the edges' trigger types where the configuration gives them (FallingEdge, RisingEdge), and its internal
    /// variables (Variable elements: Offset, Index, SubIndex: the parameter recorded for it).
    /// </summary>
    public override void Initialize(XmlElement xmlElement)
    {
      fallingEdge = xmlElement.HasAttribute("FallingEdge") ? int.Parse(xmlElement.GetAttribute("FallingEdge"), CultureInfo.InvariantCulture) : fallingEdge;
      risingEdge = xmlElement.HasAttribute("RisingEdge") ? int.Parse(xmlElement.GetAttribute("RisingEdge"), CultureInfo.InvariantCulture) : risingEdge;
      foreach (XmlElement variable in xmlElement.GetElementsByTagName("Variable"))
      {
        Func<string, uint> number = name => uint.Parse(variable.GetAttribute(name), CultureInfo.InvariantCulture);
        variables[number("Offset")] = (number("Index") << 16) | number("SubIndex");
      }
    }

    /// <summary>
    /// Starts or stops a recording.
    /// </summary>
    /// <returns>Null: the written command is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      IndexId indexId = parameterId as IndexId;
      if (indexId == null || indexId.Index != Command || indexId.SubIndex != 0)
      {
        return null;
      }

      int command = Convert.ToInt32(newValue);
      if (command == 2)
      {
        string file = device.WriteHandlers.OfType<GciWriteHandler>().Single().GetFilename(FileName);
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
        File.Delete(file);
        int number = Interlocked.Increment(ref recording);
        device.SetParameterValue(new IndexId(State, 0), (ushort)2);
        new Thread(() => Record(device, file, number)) { IsBackground = true, Name = GetType().Name }.Start();
      }
      else if (command == 3)
      {
        Interlocked.Increment(ref recording);
        device.SetParameterValue(new IndexId(State, 0), (ushort)1);
      }

      return null;
    }

    private void Record(SimulatedDevice device, string file, int number)
    {
      Func<int, int, long> setting = (index, subIndex) => Convert.ToInt64(device.GetParameterValue(new IndexId(index, subIndex)));
      long period = Math.Max(setting(9733, 0), 1);
      int count = (int)Math.Max(setting(9734, 0), 1);
      int delay = (int)setting(9745, 0);
      long triggerType = setting(9744, 0);
      int triggerChannel = (int)setting(9735, 0);
      long setPoint = (setting(9746, 2) << 32) | (uint)setting(9746, 1);
      int before = delay < 0 ? Math.Min(-delay * count / 100, count - 1) : 0;
      int after = delay > 0 ? delay * count / 100 : 0;

      // The recorded channels: parameter, subindex, bit (-1: the whole value).
      var channels = new List<Tuple<int, IndexId, int>>();
      for (int channel = 1; channel <= 8; channel++)
      {
        uint address = (uint)setting(9737, channel + 1);
        long type = setting(9747, channel + 1);
        if (type == 1)
        {
          // An internal variable, at its offset: the parameter the configuration names for it (none: no channel).
          variables.TryGetValue(address, out address);
        }

        if ((type == 1 || type == 3) && address != 0)
        {
          int bit = (int)setting(9748, (channel + 1) * 2) != -1 ? (int)setting(9749, channel + 1) : -1;
          channels.Add(Tuple.Create(channel, new IndexId((int)(address >> 16), (int)(address & 0xFFFF)), bit));
        }
      }

      Func<Tuple<int, IndexId, int>, object> value = channel => device.GetParameterValue(channel.Item2);
      ushort[] types = channels.Select(channel => channel.Item3 >= 0 ? (ushort)1 : DataType(value(channel))).ToArray();
      long[][] buffer = Enumerable.Range(0, count).Select(sample => new long[channels.Count]).ToArray();
      int trigger = channels.FindIndex(channel => channel.Item1 == triggerChannel);
      long previous = 0;
      long triggeredAt = -1;
      long sample = 0;
      var clock = Stopwatch.StartNew();
      while (Volatile.Read(ref recording) == number)
      {
        // The samples due by now, each of the values the parameters hold when it is taken.
        long due = (long)(clock.Elapsed.TotalMilliseconds * 1000000 / period) + 1;
        for (; sample < due && Volatile.Read(ref recording) == number; sample++)
        {
          for (int channel = 0; channel < channels.Count; channel++)
          {
            long read = Convert.ToInt64(value(channels[channel]));
            int bit = channels[channel].Item3;
            buffer[sample % count][channel] = bit >= 0 ? (read >> bit) & 1 : read;
          }

          // An edge of the trigger channel's value across the set point since the sample before, once the values
          // before the trigger are recorded; another trigger type at once.
          long current = trigger >= 0 ? buffer[sample % count][trigger] : 0;
          bool rising = sample > 0 && previous < setPoint && current >= setPoint;
          bool falling = sample > 0 && previous > setPoint && current <= setPoint;
          bool triggered = triggerType == fallingEdge ? falling : triggerType == risingEdge ? rising : triggerType == 3 ? rising || falling : true;
          if (triggeredAt < 0 && sample >= before && triggered)
          {
            triggeredAt = sample;
            device.SetParameterValue(new IndexId(State, 0), (ushort)6);
          }

          previous = current;
          if (triggeredAt >= 0 && sample + 1 == triggeredAt + after + count - before)
          {
            int start = (int)((sample + 1) % count);
            int triggerIndex = after > 0 ? start : (int)(triggeredAt % count);
            byte[] data = OscillogramFile(buffer, types, start, triggerIndex, 0, (uint)(after * period / 1000));
            File.WriteAllBytes(file, data);
            device.SetParameterValue(new IndexId(9751, 1), BitConverter.ToUInt32(data, data.Length - 4));
            device.SetParameterValue(new IndexId(State, 0), (ushort)9);
            return;
          }
        }

        Thread.Sleep(1);
      }
    }

    /// <summary>
    /// The data type of a value as the file gives it: its size in bytes, 0x100 for a signed one.
    /// </summary>
    private static ushort DataType(object value)
    {
      switch (Type.GetTypeCode(value.GetType()))
      {
        case TypeCode.Boolean:
        case TypeCode.Byte:
          return 1;
        case TypeCode.SByte:
          return 0x101;
        case TypeCode.UInt16:
          return 2;
        case TypeCode.Int16:
          return 0x102;
        case TypeCode.UInt32:
          return 4;
        case TypeCode.Int32:
          return 0x104;
        case TypeCode.UInt64:
          return 8;
        default:
          return 0x108;
      }
    }

    /// <summary>
    /// A recording as the oscillogram file holds it (version 3, as 212's OscillogramDocument reads it; the simulated
    /// i900's and 8400's): "LOSC", the header, a scale factor (1) and data type (size in bytes, 0x100 signed) per
    /// channel, each channel's values in the buffer's order, padded to 4 bytes, then the CRC-32 of all before it.
    /// </summary>
    /// <param name="samples">The buffer: a row of the channels' values per sample</param>
    /// <param name="types">The channels' data types</param>
    /// <param name="start">The index of the oldest sample (0 where the buffer starts with it)</param>
    /// <param name="triggerIndex">The index of the trigger's sample</param>
    /// <param name="triggerTime">The time stamp of the trigger in µs</param>
    /// <param name="postTrigger">The header's time after the trigger in µs</param>
    public static byte[] OscillogramFile(IList<long[]> samples, ushort[] types, int start, int triggerIndex, ulong triggerTime, uint postTrigger)
    {
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      writer.Write(Encoding.ASCII.GetBytes("LOSC"));
      writer.Write(3u);
      writer.Write(0u);
      writer.Write((uint)triggerIndex);
      writer.Write(triggerTime);
      writer.Write(postTrigger);
      writer.Write((uint)samples.Count);
      writer.Write((uint)types.Length);
      writer.Write((uint)start);
      writer.Write((uint)HeaderSize);
      writer.Write((uint)(HeaderSize + (types.Length * 6)));
      writer.Write((ushort)0);
      Array.ForEach(types, type => writer.Write(1f));
      Array.ForEach(types, writer.Write);
      for (int channel = 0; channel < types.Length; channel++)
      {
        int size = types[channel] & 0xF;
        foreach (long[] sample in samples)
        {
          writer.Write(BitConverter.GetBytes(sample[channel]), 0, size);
        }

        if (channel < types.Length - 1)
        {
          writer.Write(new byte[(4 - (samples.Count * size % 4)) % 4]);
        }
      }

      byte[] data = stream.ToArray();
      BitConverter.GetBytes((uint)data.Length).CopyTo(data, 8);
      return data.Concat(BitConverter.GetBytes(~Checksum.GetCRCChecksum(data))).ToArray();
    }
  }
}

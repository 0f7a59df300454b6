namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Threading;
  using System.Xml;
  using Model.Parameter;

  /// <summary>
  /// The oscilloscope of a simulated 8400, as the 8400 oscilloscope tool sets it (codes 730-746) and reads it back:
  /// writing 2 to the command C732/1 starts a recording, 3 stops it. Once started, the device samples every sample time
  /// (C730/1, in µs) the variables of the channels (sub-codes 2-9 of C736 data type and C740 offset; a data type 0
  /// leaves the channel out), each variable the value of the code its configuration names at its offset (Variable
  /// elements: Offset, Code, SubCode; the offsets of the tool's lists are distinct, and the tool names the trigger's
  /// variable under source 3 whichever list it is in, so the source C735 is not told apart). The trigger (C741/1: 0
  /// forced, 1 edge off, 2 falling, 3 rising edge of the variable of sub-code 1 through the value C743/1; a system
  /// event, 4-8, does not occur in the simulation) fires once the samples before it are recorded: a negative delay
  /// C742/1 is that part of the value count C731/1 in percent, a positive one the part skipped after the trigger. Its
  /// state C747/1 reads bits 1 and 3 (prepared, awaiting the trigger), then 1 and 2 (triggered), then 2 and 5 (done,
  /// new data) until the recording is opened to be read, 0 then and once stopped. Done, the recording is the file its GCI file services serve (\DEV0\OszData.bin, or the
  /// configuration's File), as OscillogramFileHandler.OscillogramFile writes it: its values in the order sampled (start
  /// index 0), the trigger's time stamp and the time recorded after it in µs.
  /// </summary>
  public class Oscilloscope8400Handler : WriteHandler
  {
    private const int Command = 732;

    private const int State = 747;

    private readonly Dictionary<long, CodeId> variables = new Dictionary<long, CodeId>();

    private string file = @"\DEV0\OszData.bin";

    /// <summary>
    /// The number of the running recording; a start or a stop ends the one before.
    /// </summary>
    private int recording;

    /// <summary>
    /// Reads the variables and the file's name (File) where the configuration gives one.
    /// </summary>
    public override void Initialize(XmlElement xmlElement)
    {
      if (xmlElement.HasAttribute("File"))
      {
        file = xmlElement.GetAttribute("File");
      }

      foreach (XmlElement variable in xmlElement.GetElementsByTagName("Variable"))
      {
        variables[long.Parse(variable.GetAttribute("Offset"), CultureInfo.InvariantCulture)] = new CodeId(
          int.Parse(variable.GetAttribute("Code"), CultureInfo.InvariantCulture),
          variable.HasAttribute("SubCode") ? int.Parse(variable.GetAttribute("SubCode"), CultureInfo.InvariantCulture) : 0);
      }
    }

    /// <summary>
    /// Starts or stops a recording on the command.
    /// </summary>
    /// <returns>Null: the written command is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      if (parameterId == SimulatedDevice.GciItemId)
      {
        // Its recording opened to be read (GCI file open): the data is no longer new.
        var request = new GciService((byte[])newValue);
        if (request.Gsv == GciService.GSV_FileOpen && request.GetStringFromData() == file && Convert.ToInt32(device.GetParameterValue(new CodeId(State, 1))) == ((1 << 2) | (1 << 5)))
        {
          SetState(device, 0);
        }

        return null;
      }

      CodeId codeId = parameterId as CodeId;
      if (codeId == null || codeId.Code != Command || codeId.SubCode != 1)
      {
        return null;
      }

      int run = Interlocked.Increment(ref recording);
      SetState(device, 0);
      if (Convert.ToInt32(newValue) == 2)
      {
        string path = device.WriteHandlers.OfType<GciWriteHandler>().Single().GetFilename(file);
        if (File.Exists(path))
        {
          File.Delete(path);
        }

        Func<int, int, long> setting = (code, subCode) => Convert.ToInt64(device.GetParameterValue(new CodeId(code, subCode)), CultureInfo.InvariantCulture);
        var channels = Enumerable.Range(2, 8).Where(subCode => setting(736, subCode) != 0).Select(subCode => Channel(setting, subCode)).ToList();
        SetState(device, (1 << 1) | (1 << 3));
        new Thread(() => Record(device, run, path, setting, channels, Channel(setting, 1))) { IsBackground = true, Name = GetType().Name }.Start();
      }

      return null;
    }

    private static void SetState(SimulatedDevice device, int state)
    {
      device.SetParameterValue(new CodeId(State, 1), (ushort)state);
    }

    /// <summary>
    /// The variable (its offset) and data type of a channel's sub-code.
    /// </summary>
    private static Tuple<long, ushort> Channel(Func<int, int, long> setting, int subCode)
    {
      return Tuple.Create(setting(740, subCode), (ushort)setting(736, subCode));
    }

    /// <summary>
    /// The current value of a variable (0 where the device holds none at its offset).
    /// </summary>
    private long Value(SimulatedDevice device, Tuple<long, ushort> channel)
    {
      CodeId code;
      return variables.TryGetValue(channel.Item1, out code) ? Convert.ToInt64(device.GetParameterValue(code), CultureInfo.InvariantCulture) : 0;
    }

    private void Record(SimulatedDevice device, int run, string path, Func<int, int, long> setting, List<Tuple<long, ushort>> channels, Tuple<long, ushort> triggerVariable)
    {
      long sampleTime = Math.Max(setting(730, 1), 1);
      int count = (int)setting(731, 1);
      long behaviour = setting(741, 1);
      long level = (triggerVariable.Item2 & 0x100) != 0 ? (int)(uint)setting(743, 1) : (uint)setting(743, 1);
      long delay = setting(742, 1);
      long before = Math.Min(count, Math.Max(-delay, 0) * count / 100);
      long skip = Math.Max(delay, 0) * count / 100;
      var samples = new List<long[]>();
      int triggerIndex = -1;
      long triggerTime = 0;
      long previous = Value(device, triggerVariable);
      var clock = Stopwatch.StartNew();
      for (long sample = 0; ; sample++)
      {
        Thread.Sleep((int)Math.Max(0, (sample * sampleTime / 1000) - clock.ElapsedMilliseconds));
        if (run != recording)
        {
          return;
        }

        long current = Value(device, triggerVariable);
        if (triggerIndex < 0 && samples.Count >= before
            && (behaviour <= 1 || (behaviour == 2 && previous > level && current <= level) || (behaviour == 3 && previous < level && current >= level)))
        {
          triggerIndex = samples.Count;
          triggerTime = sample * sampleTime;
          SetState(device, (1 << 1) | (1 << 2));
        }

        previous = current;
        if (triggerIndex >= 0 && skip-- > 0)
        {
          continue;
        }

        if (triggerIndex >= 0 && samples.Count == count)
        {
          break;
        }

        samples.Add(channels.Select(channel => Value(device, channel)).ToArray());
        if (triggerIndex < 0 && samples.Count > before)
        {
          samples.RemoveAt(0);
        }
      }

      Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
      File.WriteAllBytes(path, OscillogramFileHandler.OscillogramFile(samples, channels.Select(channel => channel.Item2).ToArray(), 0, triggerIndex, (ulong)triggerTime, (uint)((count - triggerIndex) * sampleTime)));
      if (run == recording)
      {
        SetState(device, (1 << 2) | (1 << 5));
      }
    }
  }
}

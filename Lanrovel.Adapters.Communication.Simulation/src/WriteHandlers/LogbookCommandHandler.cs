namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Xml;
  using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
  using Model.Parameter;

  /// <summary>
  /// The logbook commands of a simulated controller's object 0x2022: writing a value other than 0 to subindex 36
  /// exports the logbook (the entries its configuration lists) into the file /tmp/LogBook/Export/LogDataExport.bin,
  /// where the device's GCI handler serves it; subindex 37 deletes that file, subindex 15 clears the entries. The
  /// command object then holds its status 0, done, as the byte the program reads.
  /// The file is laid out as the logbook reader reads it: a header of 40 bytes (file version 0x1001, the file's
  /// checksum over the file with these four bytes zeroed, padding, the file's size, two reserved 64-bit fields, the
  /// number of entries, a reserved field), then the entries (version 1), each followed by the checksum of its bytes.
  /// </summary>
  public class LogbookCommandHandler : WriteHandler
  {
    private const int Command = 0x2022;

    private const string ExportFile = "/tmp/LogBook/Export/LogDataExport.bin";

    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private readonly List<byte[]> entries = new List<byte[]>();

    /// <summary>
    /// Reads the entries: each an Entry element with its Number, TextList, Event, Severity, Layer, Time (UTC) and
    /// optionally Counter, and Parameter elements (a Type of the reader's parameter data types and a Value).
    /// </summary>
    /// <param name="xmlElement">The XML element</param>
    public override void Initialize(XmlElement xmlElement)
    {
      foreach (XmlElement entry in xmlElement.GetElementsByTagName("Entry"))
      {
        entries.Add(CreateEntry(entry));
      }
    }

    /// <summary>
    /// Runs a logbook command.
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>The status 0 once a command is done, else null: the written value is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      IndexId indexId = parameterId as IndexId;
      if (indexId == null || indexId.Index != Command || Convert.ToInt32(newValue) == 0)
      {
        return null;
      }

      string file = device.WriteHandlers.OfType<GciWriteHandler>().Single().GetFilename(ExportFile);
      switch (indexId.SubIndex)
      {
        case 36:
          Directory.CreateDirectory(Path.GetDirectoryName(file));
          File.WriteAllBytes(file, CreateLogbook());
          break;
        case 37:
          File.Delete(file);
          break;
        case 15:
          entries.Clear();
          break;
        default:
          return null;
      }

      return (byte)0;
    }

    private byte[] CreateLogbook()
    {
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      writer.Write(0x00001001u);
      writer.Write(0u);
      writer.Write(0u);
      writer.Write((uint)(40 + entries.Sum(entry => entry.Length)));
      writer.Write(0ul);
      writer.Write(0ul);
      writer.Write((uint)entries.Count);
      writer.Write(0u);
      foreach (byte[] entry in entries)
      {
        writer.Write(entry);
      }

      byte[] file = stream.ToArray();
      BitConverter.GetBytes(LogbookChecksum.CalculateChecksum(file)).CopyTo(file, 4);
      return file;
    }

    private static byte[] CreateEntry(XmlElement entry)
    {
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      // The length (the entry's bytes before its checksum) is filled in below.
      writer.Write((ushort)0);
      writer.Write(uint.Parse(entry.GetAttribute("Number"), CultureInfo.InvariantCulture));
      writer.Write((byte)1);
      writer.Write((byte)0);
      writer.Write(byte.Parse(entry.GetAttribute("Layer"), CultureInfo.InvariantCulture));
      writer.Write(ushort.Parse(entry.GetAttribute("TextList"), CultureInfo.InvariantCulture));
      writer.Write(0u);
      writer.Write((ushort)0);
      writer.Write(ushort.Parse(entry.GetAttribute("Event"), CultureInfo.InvariantCulture));
      writer.Write(entry.HasAttribute("Counter") ? ushort.Parse(entry.GetAttribute("Counter"), CultureInfo.InvariantCulture) : (ushort)0);
      writer.Write(byte.Parse(entry.GetAttribute("Severity"), CultureInfo.InvariantCulture));
      writer.Write((ushort)0);
      TimeSpan time = DateTime.Parse(entry.GetAttribute("Time"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal) - Epoch;
      writer.Write((uint)(time.Ticks % TimeSpan.TicksPerSecond * 100));
      writer.Write((uint)(time.Ticks / TimeSpan.TicksPerSecond));
      XmlNodeList parameters = entry.GetElementsByTagName("Parameter");
      writer.Write((byte)parameters.Count);
      foreach (XmlElement parameter in parameters)
      {
        var type = (ParameterDataType)Enum.Parse(typeof(ParameterDataType), parameter.GetAttribute("Type"));
        byte[] value = GetValue(type, parameter.GetAttribute("Value"));
        writer.Write((ushort)type);
        writer.Write((byte)value.Length);
        writer.Write(value);
      }

      byte[] bytes = stream.ToArray();
      BitConverter.GetBytes((ushort)bytes.Length).CopyTo(bytes, 0);
      return bytes.Concat(BitConverter.GetBytes(LogbookChecksum.CalculateChecksum(bytes))).ToArray();
    }

    /// <summary>
    /// A parameter's value: a string's characters, or a number's bytes as many as its type has.
    /// </summary>
    private static byte[] GetValue(ParameterDataType type, string value)
    {
      if (type == ParameterDataType.AsciiString || type == ParameterDataType.UnicodeString)
      {
        return Encoding.UTF8.GetBytes(value);
      }

      int size = type.ToString().EndsWith("64") ? 8 : type.ToString().EndsWith("32") ? 4 : type.ToString().EndsWith("16") ? 2 : 1;
      return BitConverter.GetBytes(long.Parse(value, CultureInfo.InvariantCulture)).Take(size).ToArray();
    }
  }
}

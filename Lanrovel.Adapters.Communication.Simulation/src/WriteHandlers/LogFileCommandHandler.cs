namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Xml;
  using DorsaVo;
  using Model.Parameter;

  /// <summary>
  /// The log file commands of a simulated IPC's code 18, as its logbook reader writes them: 301 writes the log entries
  /// whose numbers lie from the first to the last number its arguments (code 18, subcodes 1 and 2) give into the file
  /// the third names (a device path, mapped to the host by the device's GCI handler, which serves the file); 303
  /// deletes that file. The command status, code 19, then reads 0 (done); listed after the PLC command handler in a
  /// device's XML, it overwrites the error status that handler sets for a command it does not know.
  /// The file is laid out as the reader reads it: a header of 40 bytes (magic word, the checksum over the file with its
  /// first 8 bytes zeroed, firmware and data versions, two times, the number of entries, the header's size; those the
  /// reader passes over are 0), then the entries, each with its size, number, application, process, time (UTC file
  /// time), severity, facility, message and the message's parameters (two width bytes, a size byte and the value).
  /// </summary>
  public class LogFileCommandHandler : WriteHandler
  {
    private static readonly CodeId Command = new CodeId(18, 0);
    private static readonly CodeId CommandStatus = new CodeId(19, 0);

    private readonly List<XmlElement> entries = new List<XmlElement>();

    /// <summary>
    /// Reads the entries: each an Entry element with its Number, Application, Process, Time (UTC), Severity, Facility
    /// and Message, and the message's Parameter elements (the placeholder's Type, as "d", "u", "x" or "s", a width
    /// letter before it, and the Value).
    /// </summary>
    /// <param name="xmlElement">The XML element</param>
    public override void Initialize(XmlElement xmlElement)
    {
      entries.AddRange(xmlElement.GetElementsByTagName("Entry").Cast<XmlElement>());
    }

    /// <summary>
    /// Runs a log file command.
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>Null: the written command is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      if (parameterId != Command)
      {
        return null;
      }

      int command = Convert.ToInt32(newValue);
      if (command == 301)
      {
        File.WriteAllBytes(GetFile(device, 3), CreateLogFile(Argument(device, 1), Argument(device, 2)));
      }
      else if (command == 303)
      {
        File.Delete(GetFile(device, 1));
      }
      else
      {
        return null;
      }

      device.SetParameterValue(CommandStatus, (ushort)0);
      return null;
    }

    private static string GetFile(SimulatedDevice device, int argument)
    {
      return device.WriteHandlers.OfType<GciWriteHandler>().Single().GetFilename((string)device.GetParameterValue(new CodeId(18, argument)));
    }

    private static uint Argument(SimulatedDevice device, int argument)
    {
      return uint.Parse((string)device.GetParameterValue(new CodeId(18, argument)), CultureInfo.InvariantCulture);
    }

    private byte[] CreateLogFile(uint first, uint last)
    {
      List<byte[]> exported = entries.Where(entry => Number(entry, "Number") >= first && Number(entry, "Number") <= last).Select(CreateEntry).ToList();
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      writer.Write(new byte[32]);
      writer.Write((uint)exported.Count);
      writer.Write(40u);
      exported.ForEach(writer.Write);

      byte[] file = stream.ToArray();
      BitConverter.GetBytes(Checksum.GetCRCChecksum(file)).CopyTo(file, 4);
      return file;
    }

    private static byte[] CreateEntry(XmlElement entry)
    {
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      // The size (the entry's bytes) is filled in below.
      writer.Write((ushort)0);
      writer.Write(Number(entry, "Number"));
      writer.Write((ushort)Number(entry, "Application"));
      writer.Write(Number(entry, "Process"));
      writer.Write(DateTime.Parse(entry.GetAttribute("Time"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal).ToFileTimeUtc());
      writer.Write((byte)Number(entry, "Severity"));
      writer.Write((ushort)Number(entry, "Facility"));
      writer.Write((ushort)Number(entry, "Message"));
      XmlNodeList parameters = entry.GetElementsByTagName("Parameter");
      writer.Write((byte)parameters.Count);
      foreach (XmlElement parameter in parameters)
      {
        string type = parameter.GetAttribute("Type");
        char width = type.Length > 1 ? type[0] : '\0';
        string value = parameter.GetAttribute("Value");
        byte[] bytes = type.EndsWith("s", StringComparison.Ordinal)
          ? (width == 'h' ? Encoding.UTF8 : Encoding.Unicode).GetBytes(value)
          : BitConverter.GetBytes(int.Parse(value, CultureInfo.InvariantCulture));
        writer.Write((byte)width);
        writer.Write((byte)type[type.Length - 1]);
        writer.Write((byte)bytes.Length);
        writer.Write(bytes);
      }

      byte[] result = stream.ToArray();
      BitConverter.GetBytes((ushort)result.Length).CopyTo(result, 0);
      return result;
    }

    private static uint Number(XmlElement element, string attribute)
    {
      return uint.Parse(element.GetAttribute(attribute), CultureInfo.InvariantCulture);
    }
  }
}

namespace Lanrovel.Adapters.Communication.Simulation.ReadHandlers
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Xml;
  using Model.Parameter;

  /// <summary>
  /// The logbook of a simulated drive that gives it line by line through two codes, as the code-based drives do: the
  /// line written to the select code (171, or the configuration's SelectCode) chooses the entry that the entry code
  /// (167, or EntryCode) then reads. An entry is laid out in 32 bytes as these drives give it: four bytes version,
  /// the activity flag, the counter, two reserved bytes, the error number (type in bits 26-29, subject in bits 16-25,
  /// the error's id below), the time in seconds, four bytes tick count and the trace items (none used here). A line
  /// past the entries reads empty (all zero), where the reader stops.
  /// </summary>
  public class LogbookLineHandler : ReadHandler
  {
    private const int EntrySize = 32;

    private readonly List<byte[]> entries = new List<byte[]>();

    private CodeId selectCode = new CodeId(171, 0);

    private CodeId entryCode = new CodeId(167, 0);

    /// <summary>
    /// Reads the codes and the entries: each an Entry element with its Type, Id, optionally Subject, Time (seconds),
    /// Counter and Active ("true" for an error still active), the first line first.
    /// </summary>
    public override void Initialize(XmlElement xmlElement)
    {
      if (xmlElement.HasAttribute("SelectCode"))
      {
        selectCode = new CodeId(Number(xmlElement, "SelectCode"), 0);
      }

      if (xmlElement.HasAttribute("EntryCode"))
      {
        entryCode = new CodeId(Number(xmlElement, "EntryCode"), 0);
      }

      foreach (XmlElement entry in xmlElement.GetElementsByTagName("Entry"))
      {
        var bytes = new byte[EntrySize];
        bytes[4] = entry.GetAttribute("Active") == "true" ? (byte)1 : (byte)0;
        bytes[5] = (byte)Number(entry, "Counter");
        uint errorNumber = ((uint)Number(entry, "Type") << 26) | ((uint)Number(entry, "Subject") << 16) | (uint)Number(entry, "Id");
        BitConverter.GetBytes(errorNumber).CopyTo(bytes, 8);
        BitConverter.GetBytes((uint)Number(entry, "Time")).CopyTo(bytes, 12);
        entries.Add(bytes);
      }
    }

    /// <summary>
    /// Answers a read of the entry code with the entry of the line the select code holds.
    /// </summary>
    public override object HandleRead(SimulatedDevice device, ParameterId parameterId, object storedValue)
    {
      if (parameterId != entryCode)
      {
        return null;
      }

      int line = Convert.ToInt32(device.GetParameterValue(selectCode) ?? 0, CultureInfo.InvariantCulture);
      return line < entries.Count ? entries[line] : new byte[EntrySize];
    }

    /// <summary>A number the element gives (0 where it gives none).</summary>
    private static int Number(XmlElement element, string attribute)
    {
      return element.HasAttribute(attribute) ? int.Parse(element.GetAttribute(attribute), CultureInfo.InvariantCulture) : 0;
    }
  }
}

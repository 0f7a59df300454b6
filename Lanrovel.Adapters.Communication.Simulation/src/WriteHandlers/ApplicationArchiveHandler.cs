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
  using ICSharpCode.SharpZipLib.GZip;
  using ICSharpCode.SharpZipLib.Tar;
  using Model.Parameter;

  /// <summary>
  /// The application archive of a simulated i-series device: writing a value other than 0 to the command object's
  /// subindex 42 (0x2022:42) packs the application the device holds into the archive its file system then serves
  /// (i950_last_saved_application.tar.gz, or the configuration's File, in the device's current folder): a
  /// gzip-compressed tar that holds Load/PLC_0_0.pprm, the parameter set of the values the device holds for its
  /// description's objects. The command object then holds its status 0, done, as the byte the program reads.
  /// The parameter set is laid out as the i-series parameter set files are: file type 2, version 1, the sizes, the
  /// product id and revision of the device's identity, the offset and size of the parameter block, the file's CRC
  /// (computed with the field at 0), then the block's header and its entries (size, index, subindex and the value's
  /// bytes in its described type, little-endian; a text's characters).
  /// </summary>
  public class ApplicationArchiveHandler : WriteHandler
  {
    private const int Command = 0x2022;

    private const int Subindex = 42;

    private const string ParameterSetFile = "Load/PLC_0_0.pprm";

    private string archive = "i950_last_saved_application.tar.gz";

    /// <summary>
    /// Reads the archive's name (File) where the configuration gives one.
    /// </summary>
    public override void Initialize(XmlElement xmlElement)
    {
      if (xmlElement.HasAttribute("File"))
      {
        archive = xmlElement.GetAttribute("File");
      }
    }

    /// <summary>
    /// Packs the archive on the command.
    /// </summary>
    /// <returns>The status 0 once it is packed, else null: the written value is stored as it is</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      IndexId indexId = parameterId as IndexId;
      if (indexId == null || indexId.Index != Command || indexId.SubIndex != Subindex || Convert.ToInt32(newValue) == 0)
      {
        return null;
      }

      string file = device.WriteHandlers.OfType<GciWriteHandler>().Single().GetFilename(archive);
      Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
      byte[] parameterSet = CreateParameterSet(device);
      using (var gzip = new GZipOutputStream(File.Create(file)))
      using (var tar = new TarOutputStream(gzip, Encoding.UTF8))
      {
        var entry = TarEntry.CreateTarEntry(ParameterSetFile);
        entry.Size = parameterSet.Length;
        tar.PutNextEntry(entry);
        tar.Write(parameterSet, 0, parameterSet.Length);
        tar.CloseEntry();
      }

      return (byte)0;
    }

    private static byte[] CreateParameterSet(SimulatedDevice device)
    {
      var entries = new MemoryStream();
      var entryWriter = new BinaryWriter(entries);
      foreach (IndexId id in ObjectIds(device.LxdDevice))
      {
        // A value in the size of its described type: a handler may hold another (a command's status as a byte).
        object deviceValue = device.GetParameterValue(id);
        Type type = device.GetDeviceDataType(device.GetLxdObject(id), id.SubIndex);
        if (deviceValue is IConvertible && type != null && typeof(IConvertible).IsAssignableFrom(type))
        {
          deviceValue = Convert.ChangeType(deviceValue, type, CultureInfo.InvariantCulture);
        }

        byte[] value = GetBytes(deviceValue);
        if (value != null)
        {
          // An empty value is one zero byte of size 1.
          value = value.Length == 0 ? new byte[1] : value;
          entryWriter.Write((ushort)value.Length);
          entryWriter.Write((ushort)id.Index);
          entryWriter.Write((ushort)id.SubIndex);
          entryWriter.Write(value);
        }
      }

      var identification = device.LxdDevice.Identity.LanrovelSoftwareIdentification;
      var stream = new MemoryStream();
      var writer = new BinaryWriter(stream);
      const uint BlockOffset = 36;
      const uint BlockHeaderSize = 12;
      writer.Write(2u);
      writer.Write(1u);
      writer.Write((uint)(BlockOffset + BlockHeaderSize + entries.Length));
      writer.Write(59u);
      writer.Write(ProductId(identification.EncodedType));
      writer.Write(((uint)identification.TypedVersion.Major << 16) + (uint)identification.TypedVersion.Minor);
      writer.Write(BlockOffset);
      writer.Write(BlockHeaderSize);
      writer.Write(0u);
      writer.Write(1u);
      writer.Write(BlockOffset + BlockHeaderSize);
      writer.Write((uint)entries.Length);
      writer.Write(entries.ToArray());

      byte[] file = stream.ToArray();
      BitConverter.GetBytes(Checksum.GetCRCChecksum(file)).CopyTo(file, 32);
      return file;
    }

    /// <summary>
    /// The parameters of the description's objects: subindex 0 of a simple object, each listed subindex of a record,
    /// 1 to the count (and each listed one) of an array.
    /// </summary>
    private static IEnumerable<IndexId> ObjectIds(LXDDevice lxdDevice)
    {
      foreach (LXDObject lxdObject in lxdDevice.ObjectList?.Objects ?? new List<LXDObject>())
      {
        if (lxdObject.IsSimpleObject)
        {
          yield return new IndexId(lxdObject.Index, 0);
        }
        else if (lxdObject.IsRecordObject)
        {
          foreach (var subObject in lxdObject.SubObjectRecord.SubObjects.Where(sub => sub.SubIndex != 0))
          {
            yield return new IndexId(lxdObject.Index, subObject.SubIndex);
          }
        }
        else
        {
          var subIndexes = Enumerable.Range(1, lxdObject.SubObjectArray.Count).Union(lxdObject.SubObjectArray.SubObjects.Select(sub => sub.SubIndex));
          foreach (int subIndex in subIndexes.Where(sub => sub != 0).OrderBy(sub => sub))
          {
            yield return new IndexId(lxdObject.Index, subIndex);
          }
        }
      }
    }

    /// <summary>
    /// A value's bytes as a parameter set holds them; null for one it cannot hold.
    /// </summary>
    private static byte[] GetBytes(object value)
    {
      switch (value)
      {
        case bool flag:
          return new[] { flag ? (byte)1 : (byte)0 };
        case byte number:
          return new[] { number };
        case sbyte number:
          return new[] { (byte)number };
        case string text:
          return Encoding.ASCII.GetBytes(text);
        case byte[] bytes:
          return bytes;
        case IConvertible number when !(value is DateTime):
          // The other numbers: as many bytes as their type has.
          var method = typeof(BitConverter).GetMethod("GetBytes", new[] { value.GetType() });
          return method == null ? null : (byte[])method.Invoke(null, new[] { value });
        default:
          return null;
      }
    }

    /// <summary>
    /// The product id of an encoded type of the form TTTT#IIIIII#RR: the hexadecimal type in the high 16 bits, the
    /// index bits from bit 10, the technology application number below; 0 for another form.
    /// </summary>
    private static uint ProductId(string encodedType)
    {
      var parts = encodedType.Split('#');
      if (parts.Length != 3 || !uint.TryParse(parts[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var type))
      {
        return 0;
      }

      uint.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out var application);
      return (type << 16) + (Convert.ToUInt32(parts[1], 2) << 10) + application;
    }
  }
}

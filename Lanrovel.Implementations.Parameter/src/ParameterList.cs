namespace Lanrovel.Implementations.Parameter
{
  using System;
  using System.Collections.Generic;
  using System.IO;

  using Lanrovel.Engineering;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Model.ProjectManager;
  using Lanrovel.Services.ProjectManager;
  using Lanrovel.Services.ProjectManager.DataElements;
  using Lanrovel.Services.ConnectionManager;

  /// <summary>
  /// Keeps a device's parameters by id and, separately, the offline values loaded from the binary
  /// format, which stay in their own dictionary until asked for through GetValue.
  /// </summary>
  internal class ParameterList : PersistableDataElement
  {
    #region Constants and Fields

    private readonly ITracing tracing;

    private readonly Dictionary<ParameterId, object> values = new Dictionary<ParameterId, object>();
    /// <summary>
    /// These type tags are written to the stream after each parameter id, so their numbers must not
    /// change or stored data will be read as the wrong type.
    /// </summary>
    private const byte T_EMPTY = 0;
    private const byte T_DOUBLE = 1;
    private const byte T_STRING = 2;
    private const byte T_SBYTE = 3;
    private const byte T_INT16 = 4;
    private const byte T_INT32 = 5;
    private const byte T_INT64 = 6;
    private const byte T_BYTE = 7;
    private const byte T_UINT16 = 8;
    private const byte T_UINT32 = 9;
    private const byte T_UINT64 = 10;
    private const byte T_BYTE_ARR = 11;
    private const byte T_FLOAT = 12;
    private const byte T_DATE_UTC = 13;
    private const byte T_BOOL = 14;
    private const byte T_BYTE_ARR_LONG = 15;
    private List<int> redefinedCodes;
    private readonly Dictionary<ParameterId, IParameter> parameters = new Dictionary<ParameterId, IParameter>();

    #endregion

    #region Constructors and Destructors

    public ParameterList()
    {
      this.tracing = SystemManager.GetTracing(this);
    }

    #endregion

    #region Public Properties
    public bool IsInitialized { get; set; }
    internal bool CommunicationParametersAreSpecified { get; set; }
    internal bool MotorParametersAreSpecified { get; set; }

    /// <summary>
    /// Returns the Device to which the ParameterList belongs or null.
    /// </summary>
    public IDevice Device { get; private set; }

    /// <summary>
    /// Collections of IParameters.
    /// </summary>
    public ReadOnlyCollection<IParameter> Parameters
    {
      get
      {
        return new ReadOnlyCollection<IParameter>(this.parameters.Values);
      }
    }

    #endregion

    #region Public Methods and Operators

    public override void Initialize(IProjectElement projectElement)
    {
      base.Initialize(projectElement);
      // The element can be the device itself; otherwise the device is taken from the project
      // parent, and Device stays null if that parent is not a device either.
      this.Device = projectElement as IDevice;
      if (this.Device == null)
      {
        IProjectManager projectManager = SystemManager.GetService<IProjectManager>();
        this.Device = projectManager.GetParent(projectElement) as IDevice;
      }
    }

    public Version WriteData(BinaryWriter writer)
    {
      // The count comes first because ReadParametersV1 reads exactly this many entries and keeps
      // no other end marker.
      writer.Write(this.parameters.Count);
      foreach (IParameter parameter in this.parameters.Values)
      {
        this.WriteParameter(writer, (ParameterBase)parameter);
      }

      // The returned version is handed back to ReadData, which only accepts major version 1.
      return new Version(1, 0);
    }

    /// <summary>
    /// Reads the parameter list data, given by the reader.
    /// </summary>
    /// <param name="version">
    /// Version number of the Parameterlist
    /// </param>
    /// <param name="reader">
    /// The reader.
    /// </param>
    public void ReadData(Version version, BinaryReader reader)
    {
      // Values from an earlier load are dropped, so after a read only the entries from this stream
      // are present.
      this.values.Clear();
      if (version.Major == 1)
      {
        this.ReadParametersV1(reader);
        return;
      }

      // Any major version other than 1 is rejected before a single byte is read.
      throw new InvalidDataException();
    }

    /// <summary>
    /// Get the value of given IParameter.
    /// </summary>
    /// <param name="id">
    /// The parameter id.
    /// </param>
    /// <returns>
    /// The loaded value.
    /// </returns>
    public object GetValue(ParameterId id)
    {
      object value;
      if (this.values.TryGetValue(id, out value))
      {
        return value;
      }

      return null;
    }

    /// <summary>
    /// Sets the value of given IParameter.
    /// </summary>
    /// <param name="id">
    /// The parameter id.
    /// </param>
    /// <param name="value">
    /// The value to store.
    /// </param>
    public void StoreValue(ParameterId id, object value)
    {
      this.values[id] = value;
      // Every store marks the element as modified, even when the same value is stored again.
      this.SetIsModified();
    }

    /// <summary>
    /// Collects the information to store of the given parameter.
    /// </summary>
    /// <param name="writer">
    /// The writer
    /// </param>
    /// <param name="parameter">
    /// The parameter to write
    /// </param>
    private void WriteParameter(BinaryWriter writer, ParameterBase parameter)
    {
      // Each entry is the id string, one type tag byte and then the value written in that type's
      // own encoding.
      writer.Write(parameter.Id.IdString);
      object obj = parameter.OfflineValue.Value;
      if (obj is double)
      {
        writer.Write(T_DOUBLE);
        writer.Write((double)obj);
        return;
      }

      if (obj is string)
      {
        writer.Write(T_STRING);
        writer.Write((string)obj);
        return;
      }

      if (obj is sbyte)
      {
        writer.Write(T_SBYTE);
        writer.Write((sbyte)obj);
        return;
      }

      if (obj is short)
      {
        writer.Write(T_INT16);
        writer.Write((short)obj);
        return;
      }

      if (obj is int)
      {
        writer.Write(T_INT32);
        writer.Write((int)obj);
        return;
      }

      if (obj is long)
      {
        writer.Write(T_INT64);
        writer.Write((long)obj);
        return;
      }

      if (obj is byte)
      {
        writer.Write(T_BYTE);
        writer.Write((byte)obj);
        return;
      }

      if (obj is ushort)
      {
        writer.Write(T_UINT16);
        writer.Write((ushort)obj);
        return;
      }

      if (obj is uint)
      {
        writer.Write(T_UINT32);
        writer.Write((uint)obj);
        return;
      }

      if (obj is ulong)
      {
        writer.Write(T_UINT64);
        writer.Write((ulong)obj);
        return;
      }

      if (obj is byte[])
      {
        var data = obj as byte[];
        // An array of up to 255 bytes keeps its one-byte length, as earlier files have it; a longer
        // one gets its own tag and a 32-bit length.
        if (data.Length > byte.MaxValue)
        {
          writer.Write(T_BYTE_ARR_LONG);
          writer.Write(data.Length);
        }
        else
        {
          writer.Write(T_BYTE_ARR);
          writer.Write((byte)data.Length);
        }

        writer.Write(data);
        return;
      }

      if (obj is float)
      {
        writer.Write(T_FLOAT);
        writer.Write((float)obj);
        return;
      }

      if (obj is DateTime)
      {
        writer.Write(T_DATE_UTC);
        // The date is stored as a UTC file time, so the reader always gets a UTC DateTime back,
        // whatever Kind it had before.
        writer.Write(((DateTime)obj).ToFileTimeUtc());
        return;
      }

      if (obj is bool)
      {
        writer.Write(T_BOOL);
        writer.Write((bool)obj);
        return;
      }

      // A null value or a type with no tag is written as the tag alone, with no value bytes, and
      // is read back as null.
      writer.Write(T_EMPTY);
    }

    /// <summary>
    /// Reads the information of all stored parameters. (Version = 1)
    /// </summary>
    /// <param name="reader">
    /// The Reader
    /// </param>
    private void ReadParametersV1(BinaryReader reader)
    {
      int count = reader.ReadInt32();
      for (int i = 0; i < count; i++)
      {
        this.ReadParameterV1(reader);
      }
    }

    /// <summary>
    /// Loads the Value of a given parameter (Version = 1)
    /// </summary>
    /// <param name="reader"></param>
    private void ReadParameterV1(BinaryReader reader)
    {
      ParameterId id = ParameterId.FromIdString(reader.ReadString());
      object value = null;
      // The tag selects how many bytes follow; an unknown tag reads no value bytes at all, so the
      // next entry starts directly after the tag.
      var type = reader.ReadByte();
      switch (type)
      {
        case T_DOUBLE:
          value = reader.ReadDouble();
          break;

        case T_STRING:
          value = reader.ReadString();
          break;

        case T_SBYTE:
          value = reader.ReadSByte();
          break;

        case T_INT16:
          value = reader.ReadInt16();
          break;

        case T_INT32:
          value = reader.ReadInt32();
          break;

        case T_INT64:
          value = reader.ReadInt64();
          break;

        case T_BYTE:
          value = reader.ReadByte();
          break;

        case T_UINT16:
          value = reader.ReadUInt16();
          break;

        case T_UINT32:
          value = reader.ReadUInt32();
          break;

        case T_UINT64:
          value = reader.ReadUInt64();
          break;

        case T_BYTE_ARR:
          byte length = reader.ReadByte();
          value = reader.ReadBytes(length);
          break;

        case T_BYTE_ARR_LONG:
          value = reader.ReadBytes(reader.ReadInt32());
          break;

        case T_FLOAT:
          value = reader.ReadSingle();
          break;

        case T_DATE_UTC:
          value = DateTime.FromFileTimeUtc(reader.ReadInt64());
          break;

        case T_BOOL:
          value = reader.ReadBoolean();
          break;

        default:
          break;
      }

      // The indexer is used, so if an id appears twice in the stream the later value wins.
      this.values[id] = value;
    }
    #endregion

    #region methods

    /// <summary>
    /// Gets the parameter with the given IParameterId.
    /// </summary>
    /// <param name="id"> The Id of the IParameter, needs to be non-null. </param>
    /// <returns> IParameter of given id OR null. </returns>
    public IParameter GetParameter(ParameterId id)
    {
      this.tracing.EnterMethod(id);
      if (id == null)
      {
        throw new ArgumentNullException("id");
      }

      IParameter parameter;
      if (!this.parameters.TryGetValue(id, out parameter))
      {
        this.tracing.Warn("Parameter id not found: {0}", id);
        parameter = null;
      }

      this.tracing.LeaveMethod(parameter);
      return parameter;
    }

    /// <summary>
    /// Adds the specified parameter to the internally managed parameters.
    /// </summary>
    /// <param name="parameter">
    /// The parameter.
    /// </param>
    public void Add(IParameter parameter)
    {
      ((ParameterBase)parameter).ParameterList = this;
      // Dictionary.Add throws when the id is already present, and by then the parameter has
      // already been pointed at this list.
      this.parameters.Add(parameter.Id, parameter);
    }

    /// <summary>
    /// Merges all parameters of this list into the given dictionary.
    /// </summary>
    /// <param name="parameterDictionary"> The parameter dictionary.</param>
    /// <param name="replace"> Specifies if existing entries shall be replaced. </param>
    public void MergeTo(IDictionary<ParameterId, IParameter> parameterDictionary, bool replace)
    {
      this.MergeTo(parameterDictionary, replace, null);
    }

    /// <summary>
    /// Parameters whose id is a CodeId listed in ignoredCodes are skipped; ids of any other type
    /// are always merged.
    /// </summary>
    public void MergeTo(IDictionary<ParameterId, IParameter> parameterDictionary, bool replace, List<int> ignoredCodes)
    {
      foreach (KeyValuePair<ParameterId, IParameter> parameterEntry in this.parameters)
      {
        if (ignoredCodes != null)
        {
          CodeId codeId = parameterEntry.Key as CodeId;
          if (codeId != null && ignoredCodes.Contains(codeId.Code))
          {
            continue;
          }
        }

        // Without replace, entries already in the target dictionary keep their value, so the first
        // list merged wins.
        if (replace == true || parameterDictionary.ContainsKey(parameterEntry.Key) == false)
        {
          parameterDictionary[parameterEntry.Key] = parameterEntry.Value;
        }
      }
    }

    /// <summary>
    /// Gets the redefined codes.
    /// </summary>
    public List<int> RedefinedCodes
    {
      get
      {
        // This stays null until the first AddRedefinedCode call, so callers must expect null.
        return this.redefinedCodes;
      }
    }

    /// <summary>
    /// Code Hinzufuegen
    /// </summary>
    /// <param name="code"></param>
    public void AddRedefinedCode(int code)
    {
      if (this.redefinedCodes == null)
      {
        this.redefinedCodes = new List<int>();
      }

      // Duplicate codes are ignored, so each code appears once in insertion order.
      if (!this.redefinedCodes.Contains(code))
      {
        this.redefinedCodes.Add(code);
      }
    }
    #endregion
  }
}

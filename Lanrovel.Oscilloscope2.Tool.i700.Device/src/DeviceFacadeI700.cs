/*
 * Exposes an eight-channel recorder to the oscilloscope tool: it reports fixed sample-rate and
 * trigger limits, builds signal source collections, writes a recording setup to the device, starts
 * and stops recording, decodes the status word and uploads a finished recording into an
 * oscillogram. All device traffic goes through the adapter created in the constructor, mostly as
 * reads and writes of indexed parameters. The upload reads back the same indices that
 * WriteOscillogramSettings writes, so the two must stay in step. The internal-variables collection
 * is parsed from a symbol file on the device and cached by collection name. The tool base's
 * manufacturer-view flag decides whether that collection is offered.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Tool.i700.Device
{
  /// <summary>
  /// Device facade for one connected device; the weakly held context object, the device adapter and
  /// the signal source cache all live as long as this instance.
  /// </summary>
  internal class DeviceFacadeI700 : IDeviceFacade
  {
    #region Constants

    /// <summary>
    /// Offered only while the manufacturer view is active; its content comes from the device's
    /// symbol file rather than from the adapter.
    /// </summary>
    private const string InternalVariablesCollectionName = @"InternalVariables";
    private const string ParametersCollectionName = @"DeviceParameters";
    private const string MathFormulasCollectionName = @"Formulae";
    /// <summary>
    /// Recorded data file on the device, read by the upload and probed by
    /// CheckIfOscillogramIsAvailable.
    /// </summary>
    private const string OscillogramDeviceFilename = @"OszData.bin";

    #endregion

    #region Fields

    private readonly IToolBase _toolBase;
    /// <summary>
    /// Number sets are looked up once by type name and then pick the width of each parameter write:
    /// UINT16 for commands and trigger channel, BYTE for trigger mode, INT for delay, UINT32 for
    /// the rest.
    /// </summary>
    private readonly INumberSet _uint16NumberSet;
    private readonly INumberSet _int16NumberSet;
    private readonly INumberSet _uint32NumberSet;
    private readonly INumberSet _byteNumberSet;
    private readonly INumberSet _sbyteNumberSet;
    /// <summary>
    /// A weak reference, so the facade does not keep the device object alive; ContextObject reads
    /// null once it has been collected.
    /// </summary>
    private WeakReference _contextObject = new WeakReference(null);
    /// <summary>
    /// Only the internal-variables collection is ever added here; an entry stays until
    /// RemoveSignalSourceFromCache drops it.
    /// </summary>
    private readonly Dictionary<string, ISignalSourceCollection> _signalSourceCache = new Dictionary<string, ISignalSourceCollection>();

    /// <summary>
    /// Collection names in normal view; GetAllSignalSourceCollections walks them in this order.
    /// </summary>
    private readonly string[] _signalSourceCollectionNames1 = new[]
    {
        ParametersCollectionName,
        MathFormulasCollectionName,
    };

    /// <summary>
    /// Collection names in manufacturer view, which adds the internal variables between parameters
    /// and formulas.
    /// </summary>
    private readonly string[] _signalSourceCollectionNames2 = new[]
    {
        ParametersCollectionName,
        InternalVariablesCollectionName,
        MathFormulasCollectionName,
    };

    /// <summary>
    /// Candidate time bases in ascending order; CalculateAllowedTimeBaseValues rounds each down to
    /// a multiple of the sample rate divided by ten and filters them.
    /// </summary>
    private readonly ulong[] _presetValues =
    {
        62500UL,
        100000UL,
        500000UL,
        1000000UL,
        2000000UL,
        5000000UL,
        10000000UL,
        20000000UL,
        50000000UL,
        100000000UL,
        200000000UL,
        500000000UL,
        1000000000UL,
        2000000000UL,
        5000000000UL,
        10000000000UL,
        20000000000UL,
        50000000000UL,
      };

    #endregion

    #region Constructor

    /// <summary>
    /// _toolBase is assigned first because every later line goes through it; the adapter receives
    /// the same device object that is stored weakly.
    /// </summary>
    public DeviceFacadeI700(IToolBase toolBase, object deviceObject)
    {
      _toolBase = toolBase;
      _uint16NumberSet = _toolBase.GetNumberSet(@"UINT16");
      _int16NumberSet = _toolBase.GetNumberSet(@"INT");
      _uint32NumberSet = _toolBase.GetNumberSet(@"UINT32");
      _byteNumberSet = _toolBase.GetNumberSet(@"BYTE");
      _sbyteNumberSet = _toolBase.GetNumberSet(@"SBYTE");
      ContextObject = deviceObject;
      DeviceAdapter = toolBase.FrameAdapterFactory.CreateDeviceAdapter(_toolBase, deviceObject);
    }

    #endregion

    #region IDeviceFacade Members

    #region Generic properties

    public object ContextObject
    {
      // IsAlive is checked first so a collected target yields null.
      get { return _contextObject.IsAlive ? _contextObject.Target : null; }
      private set { _contextObject = new WeakReference(value); }
    }

    public IDeviceAdapter DeviceAdapter { get; }

    /// <summary>
    /// Delegates to the adapter; the signal source cache is left as it is.
    /// </summary>
    public void Cleanup()
    {
      DeviceAdapter.Cleanup();
    }

    #endregion

    #region Recording settings

    public int ChannelCount
    {
      // Fixed channel count, independent of the device object.
      get { return 8; }
    }

    public ulong MaximumSampleRate
    {
      // Upper bound used by ValidateSampleRate.
      get { return 100000000; }
    }

    public ulong MinimumSampleRate
    {
      // Lower bound and also the step of ValidateSampleRate: every valid rate is a multiple of
      // this value.
      get { return 62500; }
    }

    public ReadOnlyCollection<ulong> DefaultSampleRates
    {
      // Each call builds a new list: the multiples of 62500 from 1 to 15 times, up to 937500, all
      // of which pass ValidateSampleRate.
      get
      {
        return new[] { 62500UL,
                       125000UL,
                       187500UL,
                       250000UL,
                       312500UL,
                       375000UL,
                       437500UL,
                       500000UL,
                       562500UL,
                       625000UL,
                       687500UL,
                       750000UL,
                       812500UL,
                       875000UL,
                       937500UL }.ToList().AsReadOnly();
      }
    }


    public string SampleRateHintText
    {
      get { return Resources.SampleRateHintText; }
    }


    #endregion

    #region Signal sources

    public IEnumerable<string> SignalSourceCollectionNames
    {
      get
      {
        // Read on every call, so the result follows the flag at the moment of the call, which
        // UploadOscillogramData briefly switches.
        return _toolBase.IsManufacturerViewModeActive
                 ? _signalSourceCollectionNames2
                 : _signalSourceCollectionNames1;
      }
    }

    /// <summary>
    /// Three paths: formulas are built fresh on each call, internal variables come from the cache
    /// or the symbol file, and any other name, including internal variables outside manufacturer
    /// view, goes to the adapter.
    /// </summary>
    public ISignalSourceCollection GetSignalSourceCollection(string name, bool popUpAllowed)
    {
      if (name == MathFormulasCollectionName)
      {
        // Four math sources: the first keeps its default operator, the rest are set to add,
        // subtract and absolute; a new collection is returned each time, so nothing here is
        // cached.
        var list = new List<ISignalSource>();

        IMathSignalSource mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
        list.Add(mathSignalSource);
        mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
        mathSignalSource.Operator = MathOperator.Add;
        list.Add(mathSignalSource);
        mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
        mathSignalSource.Operator = MathOperator.Subtract;
        list.Add(mathSignalSource);
        mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
        mathSignalSource.Operator = MathOperator.Absolute;
        list.Add(mathSignalSource);
        return _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(name, list);
      }

      if (name == InternalVariablesCollectionName && _toolBase.IsManufacturerViewModeActive)
      {
        // The cache is checked before the connection state, so a collection loaded earlier is
        // still returned while disconnected.
        if (_signalSourceCache.Keys.Contains(name))
        {
          return _signalSourceCache[name];
        }
        // Returns null without caching, so the next call after connecting tries the upload again.
        if (DeviceAdapter.ConnectionState != ConnectionState.Connected)
        {
          return null;
        }
        try
        {
          // The symbol file is uploaded, decompressed with LzwReader and parsed; it is added to
          // the cache only after LoadVariables succeeds, so a parse error leaves nothing cached
          // and propagates.
          byte[] filecontent = LzwReader.Unzip(DeviceAdapter.UploadFile(@"OszSym.zip"));
          _signalSourceCache.Add(name, LoadVariables(name, filecontent));
          return _signalSourceCache[name];
        }
        catch (CommunicationException)
        {
          // A communication failure yields null and caches nothing.
          return null;
        }
      }

      return DeviceAdapter.GetSignalSourceCollection(name);
    }

    public ISignalSourceCollection GetSignalSourceCollection(string name)
    {
      // Convenience overload that passes true for popUpAllowed.
      return GetSignalSourceCollection(name, true);
    }

    public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections()
    {
      return GetAllSignalSourceCollections(true);
    }

    /// <summary>
    /// Goes through the tool base's current facade for names and collections; collections with no
    /// entries are left out, and an exception for one name is reported quietly without stopping the
    /// loop.
    /// </summary>
    public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections(bool includeVirtualSignalSources)
    {
      var collections = new List<ISignalSourceCollection>();
      foreach (string collectionName in _toolBase.DeviceFacade.SignalSourceCollectionNames)
      {
        try
        {
          ISignalSourceCollection collection = _toolBase.DeviceFacade.GetSignalSourceCollection(collectionName);
          // Skips the formula collection only when virtual sources are excluded.
          if (!includeVirtualSignalSources && collection.Name == MathFormulasCollectionName)
          {
            continue;
          }
          // A null collection, as returned offline for internal variables, makes this call throw;
          // the catch below reports it and the name is skipped.
          if (collection.Any())
          {
            collections.Add(collection);
          }
        }
        catch (Exception ex)
        {
          _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorWhileLoadingSignalSourceDefinitions, ex);
        }
      }
      return collections.AsReadOnly();
    }

    public void RemoveSignalSourceFromCache(string name)
    {
      // A no-op when the name is absent; after removal the next lookup uploads and parses the
      // symbol file again.
      if (_signalSourceCache.Keys.Contains(name))
      {
        _signalSourceCache.Remove(name);
      }
    }

    public bool IsExternalSignalSourceFileLoadSupported
    {
      get { return false; }
    }

    /// <summary>
    /// Parses the symbol XML and turns each //SymbolVarList/Var element into a scalable variable
    /// source at its Offset, typed by its Type attribute; a bad element is reported quietly and
    /// skipped, so the rest still load, while an XML parse error propagates.
    /// </summary>
    private ISignalSourceCollection LoadVariables(string listName, byte[] symbolFileContent)
    {
      var list = new List<ISignalSource>();
      var symbolvars = new XmlDocument();

      using (var stream = new MemoryStream(symbolFileContent))
      {
        symbolvars.Load(stream);
      }

      if (symbolvars == null)
      {
        throw new FileNotFoundException(@"Variables description content not found.");
      }

      XmlNodeList varNodes = symbolvars.SelectNodes(@"//SymbolVarList/Var");
      if (varNodes == null)
      {
        return _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(listName, list);
      }
      foreach (XmlElement varNode in varNodes)
      {
        try
        {
          // Elements without a Text child are skipped without any message.
          if (varNode?[@"Text"] == null)
          {
            continue;
          }
          string text = varNode[@"Text"].InnerText;
          uint offsetUint;
          // A missing Offset attribute reads as an empty string and fails here like a non-numeric
          // one; the thrown exception is caught below and reported quietly.
          if (!uint.TryParse(varNode.GetAttribute(@"Offset"),
                             NumberStyles.Integer,
                             CultureInfo.InvariantCulture,
                             out offsetUint))
          {
            throw new InvalidDataException(@"Offset not defined.");
          }
          var offset = (int)offsetUint;
          // Upper-cased so the number set lookup uses names like those in the constructor, such as
          // UINT16, whatever case the file uses.
          string datatype = varNode.GetAttribute(@"Type").ToUpperInvariant();
          IVariableAddress address = _toolBase.ModelFactory.CreateAddress<IVariableAddress>(offset);

          INumberSet numberSet = _toolBase.GetNumberSet(datatype);
          // An unknown type gets no source; only a quiet error naming the type is shown.
          if (numberSet != null)
          {
            var svsrc = _toolBase.ModelFactory.CreateSignalSource<IScalableVariableSignalSource>(text, numberSet, address);
            list.Add(svsrc);
          }
          else
          {
            // The message is formatted with the frame environment's regional culture.
            _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(string.Format(_toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                                                                                                        Resources.ErrorUnknownVariableNumberType,
                                                                                                        datatype));
          }
        }
        catch (Exception ex)
        {
          _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ex.Message, ex);
        }
      }
      ISignalSourceCollection sourceCollection = _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(listName, list);
      // Set on the finished collection before it is returned and cached.
      sourceCollection.IsSymbolicResolvingPreferred = true;
      return sourceCollection;
    }


    #endregion

    #region Device simulation

    /// <summary>
    /// A null oscillogram is ignored. All writes run in parameter block mode and end with
    /// CommitWritingParameterValues; if any write throws, the commit is skipped and the finally
    /// still switches block mode off.
    /// </summary>
    public void WriteOscillogramSettings(IOnlineOscillogram oscillogram)
    {
      if (oscillogram == null)
      {
        return;
      }

      try
      {
        DeviceAdapter.IsParameterBlockWritingActive = true;

        // Sample rate at 9733 and value count at 9734; UploadOscillogramData reads both back from
        // the same indices.
        DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9733, 0),
                                        _uint32NumberSet.CreateNumber(oscillogram.SampleRate));

        DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9734, 0),
                                        _uint32NumberSet.CreateNumber(oscillogram.ValueCount));

        // Only a channel trigger writes channel, edge and value; any other trigger writes mode 0
        // at 9744.
        var trigger = oscillogram.Trigger as IChannelTrigger;
        if (trigger != null)
        {
          // Rising edge writes 1 and falling edge writes 2; any other edge keeps 0xff. On upload
          // only modes 1 and 2 come back as a channel trigger, so 0 and 0xff both return as a
          // forced trigger.
          byte triggerEdgeValue = 0xff;
          switch (trigger.TriggerEdge)
          {
            case TriggerEdge.ChangeFromBelowValueToAboveValue:
              triggerEdgeValue = 0x01;
              break;

            case TriggerEdge.ChangeFromAboveValueToBelowValue:
              triggerEdgeValue = 0x02;
              break;
          }
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(/* TRIGGER_CHANNEL */ 9735, 0),
                              _uint16NumberSet.CreateNumber(trigger.TriggerChannel.Number));
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9744, 0),
                                          _byteNumberSet.CreateNumber(triggerEdgeValue));

          // Convert.ToInt64 rounds the double to the nearest integer and throws if it is out of
          // the long range. The value is split into low and high 32 bits, low to subindex 1 and
          // high to subindex 2; 5,000,000,000 becomes low 705,032,704 and high 1, and -1 becomes
          // 0xFFFFFFFF twice.
          var value = Convert.ToInt64(trigger.TriggerValue.ToDouble());
          var dword1 = (uint)(value >> 32);
          var dword2 = (uint)(value & 0xffffffff);
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9746, 1),
                                          _uint32NumberSet.CreateNumber(dword2));
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9746, 2),
                                          _uint32NumberSet.CreateNumber(dword1));
        }
        else
        {
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9744, 0),
                                          _byteNumberSet.CreateNumber(0)); // NO_TRIGGER
        }

        // Written for every trigger type, so oscillogram.Trigger must not be null here.
        DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9745, 0),
                                        _int16NumberSet.CreateNumber(oscillogram.Trigger.Delay));

        // Per channel, subindices are offset by the channel number: channel 0 uses subindex 1 at
        // 9737, 9747 and 9749 and subindices 2 and 10 at 9748; channel 7 uses 8, and 9 and 17.
        foreach (IChannel channel in oscillogram.Channels)
        {
          if (channel.SignalSource != null && !(channel.SignalSource is IVirtualSignalSource))
          {
            // Mode 1 for a variable address and mode 3 otherwise; the upload uses the same codes
            // to choose which collection to resolve the address in.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9747, (int)(channel.Number + 1)),
                                            _uint32NumberSet.CreateNumber(channel.SignalSource.Address is IVariableAddress ? 1 : 3));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9737, (int)(channel.Number + 1)),
                                            _uint32NumberSet.CreateNumber(channel.SignalSource.Address.Value));
          }
          else // Channel is not configured or virtual
          {
            // An empty or virtual channel is written as mode 3 with address 0, which the upload
            // keeps as it is when the channel still holds a virtual source.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9747, (int)(channel.Number + 1)),
                                            _uint32NumberSet.CreateNumber(3));
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9737, (int)(channel.Number + 1)),
                                            _uint32NumberSet.CreateNumber(0));
          }
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9748, (int)(channel.Number + 2)),
                                          _uint32NumberSet.CreateNumber(uint.MaxValue));
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9748, (int)(channel.Number + 10)),
                                          _uint32NumberSet.CreateNumber(uint.MaxValue));
          DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9749, (int)(channel.Number + 1)),
                                          _uint32NumberSet.CreateNumber(0));
        }

        DeviceAdapter.CommitWritingParameterValues();
      }
      finally
      {
        DeviceAdapter.IsParameterBlockWritingActive = false;
      }
    }

    public void StartRecording()
    {
      // Written directly, outside block mode; WriteOscillogramSettings is expected to have run
      // first.
      DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9732, 0),
                                      _uint16NumberSet.CreateNumber(2)); // OSZ_START
    }

    public void StopRecording()
    {
      // Same command parameter as StartRecording with code 3.
      DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9732, 0),
                                      _uint16NumberSet.CreateNumber(3)); // OSZ_STOP
    }

    public OscilloscopeStates ReadOscilloscopeStatus()
    {
      try
      {
        // Status word at 9750; only a CommunicationException is turned into CommunicationError,
        // and other exceptions reach the caller.
        IConfiguredNumber statusNumber = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9750, 0));

        return TranslateDeviceValue(statusNumber);
      }
      catch (CommunicationException ex)
      {
        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorReadingOscilloscopeState, ex);
        return OscilloscopeStates.CommunicationError;
      }
    }

    public OscilloscopeStates TranslateDeviceValue(INumber number)
    {
      if (number == null)
      {
        throw new ArgumentNullException(@"number");
      }

      // Convert.ToUInt32 throws for a negative value or one above the uint range. Bits 0 to 4 and
      // 6 are mapped; bit 5 and bits from 7 upwards are ignored. Example: 0x06 gives Configured
      // and Recording, 0x41 gives Idle and Failure, 0x18 gives only DataReady.
      uint statusValue = Convert.ToUInt32(number.Value, CultureInfo.InvariantCulture);
      var states = OscilloscopeStates.None;
      if (IsBitSet(statusValue, 0) /*CFG_REQ_BIT*/)
      {
        states |= OscilloscopeStates.Idle;
      }
      if (IsBitSet(statusValue, 1) /*CFG_SET_BIT*/)
      {
        states |= OscilloscopeStates.Configured;
      }
      if (IsBitSet(statusValue, 2) /*NO_TRIGGER_BIT*/)
      {
        states |= OscilloscopeStates.Recording;
      }
      if (IsBitSet(statusValue, 3) /*RUN_WAIT_STATE_BIT*/ || IsBitSet(statusValue, 4) /*IN_ATT_STATE_BIT*/)
      {
        states |= OscilloscopeStates.DataReady;
      }
      if (IsBitSet(statusValue, 6) /*ERROR_BIT*/)
      {
        states |= OscilloscopeStates.Failure;
      }
      return states;
    }

    public bool CheckIfDeviceIsRecording()
    {
      return CheckIfDeviceIsRecording(ReadOscilloscopeStatus());
    }

    /// <summary>
    /// True when any flag is set and none of Failure, DataReady or Idle is; 0x06 (Configured,
    /// Recording) and 0x02 alone give true, 0x0A (Configured, DataReady) gives false.
    /// </summary>
    public bool CheckIfDeviceIsRecording(OscilloscopeStates state)
    {
      if (state == OscilloscopeStates.None)
      {
        return false;
      }
      return !state.HasFlag(OscilloscopeStates.Failure) &&
             !state.HasFlag(OscilloscopeStates.DataReady) &&
             !state.HasFlag(OscilloscopeStates.Idle);
    }

    public bool CheckIfRecordingConfigurationIsAllowed()
    {
      return true;
    }

    private static bool IsBitSet(uint statusValue, short bitNumber)
    {
      // Shifts an int 1, which covers the bit numbers 0 to 6 used above.
      return ((statusValue & (1 << bitNumber)) != 0);
    }

    #endregion

    #region Oscillogram transfer

    public void UploadOscillogramSettings(IOnlineOscillogram oscillogram)
    {
      // Delegates to the full data upload, so settings cannot be read without transferring the
      // recorded file.
      UploadOscillogramData(oscillogram);
    }

    /// <summary>
    /// Argument checks throw before the try; every later failure is shown as an upload error and
    /// the cursor is reset in finally. Steps in order: load and check the file, read rate and
    /// count, resolve channel sources, rebuild the trigger, then attach recorded values.
    /// </summary>
    public void UploadOscillogramData(IOnlineOscillogram oscillogram)
    {
      if (oscillogram == null)
      {
        throw new ArgumentNullException(@"oscillogram");
      }
      if (oscillogram.ValueCount == 0)
      {
        throw new ArgumentException(@"Sample value count is configured as 0.", @"oscillogram");
      }

      try
      {
        _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

        // Loading oscillogram data file from device
        OscillogramDocument document = GetOscillogramFromDevice();

        _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

        // GetOscillogramFromDevice returns null for an empty file or failed transfer;
        // dereferencing it here throws, and the outer catch reports the upload error.
        if (document.HasError || !document.IsOscillogramValid)
        {
          throw new FileLoadException(@"Invalid oscillogram loaded from device.");
        }
        if (document.NumberOfMeasuredValues == 0)
        {
          throw new FileLoadException(@"No values found in the oscillogram data file.");
        }

        oscillogram.UploadTime = DateTime.Now;
        oscillogram.CheckSum = document.CheckSum;

        // Read setting values from device
        oscillogram.SampleRate = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9733, 0)).Value;
        // Time base is (count - 1) times the sample rate divided by ten; count 2048 at 62500 gives
        // 12,793,750.
        var numberOfMeasuredValues = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9734, 0)).Value;
        oscillogram.TimeBase = Convert.ToUInt64(Convert.ToDouble(numberOfMeasuredValues - 1) * oscillogram.SampleRate / 10.0);
        oscillogram.ViewTimeBase = oscillogram.TimeBase;

        // Initialize channels
        ISignalSourceCollection deviceVariableList = GetSignalSourceCollection(ParametersCollectionName);
        ISignalSourceCollection internalVariables = null;

        foreach (IChannel channel in oscillogram.Channels)
        {
          // Address and addressing mode are read at channel number plus one, the subindices
          // WriteOscillogramSettings used.
          var variableAddress = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9737, (int)(channel.Number + 1))).ToInt32();
          var addressingModeCode = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9747, (int)(channel.Number + 1))).ToInt32();

          // Mode 1 resolves in the internal variables and mode 3 in the device parameters; any
          // other mode leaves the channel untouched. The current source is kept when its address
          // already matches, or when it is virtual and the address is 0.
          if (addressingModeCode == 1) // ADDRESSING_ANB
          {
            if (channel.SignalSource == null ||
                ((channel.SignalSource is IVirtualSignalSource) && variableAddress != 0) ||
                channel.SignalSource.Address.Value != variableAddress)
            {
              if (internalVariables == null)
              {
                // Internal variables are only served while the manufacturer view is active, so the
                // mode is switched on just for this lookup, and put back also when it throws. It is
                // loaded at most once per upload.
                bool manufacturerViewModeBackup = _toolBase.IsManufacturerViewModeActive;
                _toolBase.IsManufacturerViewModeActive = true;
                try
                {
                  internalVariables = GetSignalSourceCollection(InternalVariablesCollectionName);
                }
                finally
                {
                  _toolBase.IsManufacturerViewModeActive = manufacturerViewModeBackup;
                }
              }
              // If the internal variables came back null, this indexer access throws and the whole
              // upload is reported as failed; a missing address yields null, and the channel is
              // left without a source.
              ISignalSource signalSource = internalVariables[_toolBase.ModelFactory.CreateAddress<IVariableAddress>((int)variableAddress)];
              // The channel receives the result of Clone, not the instance held by the collection.
              signalSource = signalSource?.Clone();

              channel.SignalSource = signalSource;
            }
          }
          else if (addressingModeCode == 3) // ADDRESSING_DIRECT
          {
            if (channel.SignalSource == null ||
                ((channel.SignalSource is IVirtualSignalSource) && variableAddress != 0) ||
                channel.SignalSource.Address.Value != variableAddress)
            {
              // Looked up by index address in the parameter collection fetched once before the
              // loop.
              ISignalSource signalSource = deviceVariableList[_toolBase.ModelFactory.CreateAddress<IIndexAddress>((int)variableAddress)];
              signalSource = signalSource?.Clone();

              channel.SignalSource = signalSource;
            }
          }
        }

        // Initialize trigger
        var triggerMode = (byte)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9744, 0)).ToInt32();
        ITrigger trigger;
        // Modes 1 and 2 are the edge codes WriteOscillogramSettings writes; 1 maps back to rising
        // and 2 to falling.
        if (triggerMode >= 1 && triggerMode <= 2) // TRIGGER_CHANNEL_EDGE || TRIGGER_CHANNEL_VALUE
        {
          IChannelTrigger triggerImpl = _toolBase.ModelFactory.CreateTrigger<IChannelTrigger>();

          var triggerChannel = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9735, 0)).ToInt32();
          // The number read from 9735 indexes Channels directly; an out-of-range value throws and
          // aborts the upload.
          triggerImpl.TriggerChannel = oscillogram.Channels[triggerChannel];

          triggerImpl.TriggerEdge = (triggerMode == 1)
                                      ? TriggerEdge.ChangeFromBelowValueToAboveValue
                                      : TriggerEdge.ChangeFromAboveValueToBelowValue;

          // Subindex 1 carries the low half and subindex 2 the high half, mirroring the write. Low
          // 705,032,704 with high 1 gives 5,000,000,000; the cast to long turns 0xFFFFFFFF twice
          // back into -1.
          var dword1 = Convert.ToUInt32(DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9746, 1)).Value, CultureInfo.InvariantCulture);
          var dword2 = Convert.ToUInt32(DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9746, 2)).Value, CultureInfo.InvariantCulture);
          ulong triggerValue = dword2;
          triggerValue <<= 32;
          triggerValue |= dword1;
          triggerImpl.TriggerValue = _toolBase.CreateNumber((long)triggerValue);
          // The set point is scaled only when the trigger channel's source is scalable; otherwise,
          // including with no source, the raw value is used.
          triggerImpl.TriggerSetPointValue = triggerImpl.TriggerChannel.SignalSource is IScalableSignalSource signalSource
                                               ? signalSource.Scale(triggerImpl.TriggerValue)
                                               : triggerImpl.TriggerValue;

          triggerImpl.Delay = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9745, 0)).ToInt32();
          trigger = triggerImpl;
        }
        else
        {
          // A forced trigger only gets the delay from 9745.
          trigger = _toolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
          trigger.Delay = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9745, 0)).ToInt32();
        }

        // Read trigger index
        uint triggerIndex = document.TriggerIndex + ((document.StartIndex > document.TriggerIndex) ? document.NumberOfMeasuredValues : 0);
        // Unwraps a circular buffer: with 2048 values, start 1500 and trigger 200, the index is
        // 200 + 2048 - 1500 = 748; with start 100 and trigger 600 it is 500.
        triggerIndex -= document.StartIndex;
        trigger.TriggerIndex = (int)triggerIndex;

        Tools.InitializeTriggerSetPointValue(_toolBase, trigger as ITriggerWithValue, 3);

        oscillogram.Trigger = trigger;
        oscillogram.IsUploaded = true;
        // Runs after channels and trigger are set and before recorded values are attached.
        oscillogram.BackupSetup();

        // Initialize recorded values
        using (IEnumerator<IChannel> enumerator = oscillogram.Channels?.GetEnumerator())
        {
          // With no channel collection, recorded values are not attached and the upload still
          // completes.
          if (enumerator != null)
          {
            enumerator.MoveNext();
            // File blocks are matched in order to channels with a real, non-virtual source, so
            // they must come in channel order.
            foreach (ReadOnlyCollection<IRecordedValue> recordedValues in document.RecordedValues)
            {
              try
              {
                while (enumerator.Current != null && (enumerator.Current.SignalSource == null ||
                                                      enumerator.Current.SignalSource is IVirtualSignalSource))
                {
                  enumerator.MoveNext();
                }
                if (enumerator.Current == null)
                {
                  throw new InvalidDataException(@"Configured channels do not match the channels in oscillogram data file.");
                }
                // Number sets are compared by their string form using the first value only; on a
                // mismatch every value is converted to the channel's set. An empty block throws
                // here and is reported quietly.
                if (enumerator.Current.SignalSource.NumberSet.ToString() != recordedValues[0].Value.NumberSet.ToString())
                {
                  foreach (IRecordedValue recordedValue in recordedValues)
                  {
                    recordedValue.Value = enumerator.Current.SignalSource.NumberSet.CreateNumber(recordedValue.Value);
                  }
                }
                enumerator.Current.RecordedValues = recordedValues;
              }
              catch (Exception ex)
              {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ex.Message, ex);
              }
              // Advances after each block, even after an error, so a failed block still consumes a
              // channel.
              enumerator.MoveNext();
            }
          }
        }

        oscillogram.DeviceIdentificationData = _toolBase.DeviceFacade.DeviceAdapter.DeviceIdentificationData;

        // Cleared last so the changes made by the upload itself do not count as user edits.
        oscillogram.IsChangedByUser = false;
        oscillogram.InitializeCursorPositions();
      }
      catch (Exception ex)
      {
        // Reported with ShowError rather than quietly, and not rethrown.
        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram, ex);
      }
      finally
      {
        _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Default;
      }
    }

    /// <summary>
    /// Returns null for an empty file or a FileTransferException, which is reported quietly; other
    /// exceptions propagate.
    /// </summary>
    private OscillogramDocument GetOscillogramFromDevice()
    {
      try
      {
        byte[] document = DeviceAdapter.UploadFile(OscillogramDeviceFilename);
        return document.Length > 0
                 ? new OscillogramDocument(_toolBase, document)
                 : null;
      }
      catch (FileTransferException ex)
      {
        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorUploadingOscillogram, ex);
        return null;
      }
    }

    public bool CheckIfOscillogramIsAvailable()
    {
      // Only checks that the file exists, not that it holds a valid recording.
      return DeviceAdapter.FileExists(OscillogramDeviceFilename);
    }

    #endregion

    #region Device specific values

    public bool ValidateSampleRate(ulong sampleRate)
    {
      // Zero passes the step test but fails the range test; 125,000 is valid, 100,000 is not a
      // multiple of 62500, and 100,000,000 is exactly 1600 steps.
      if (sampleRate % MinimumSampleRate != 0)
      {
        return false;
      }
      if (sampleRate >= MinimumSampleRate && sampleRate <= MaximumSampleRate)
      {
        return true;
      }
      return false;
    }

    public ReadOnlyCollection<ITrigger> CreateTriggerSet(ITrigger activeTrigger)
    {
      // Always two entries, forced then channel; the active trigger fills its own slot and the
      // other slot gets a new instance, and a null active trigger gives two new ones.
      var result = new List<ITrigger>();
      if (activeTrigger is IForcedTrigger)
      {
        result.Add(activeTrigger);
      }
      else
      {
        result.Add(_toolBase.ModelFactory.CreateTrigger<IForcedTrigger>());
      }

      if (activeTrigger is IChannelTrigger)
      {
        result.Add(activeTrigger);
      }
      else
      {
        result.Add(_toolBase.ModelFactory.CreateTrigger<IChannelTrigger>());
      }
      return result.AsReadOnly();
    }

    public IEnumerable<TriggerEdge> AllowedTriggerEdges
    {
      // Only the two edges that WriteOscillogramSettings encodes as 1 and 2.
      get { return new List<TriggerEdge> { TriggerEdge.ChangeFromBelowValueToAboveValue, TriggerEdge.ChangeFromAboveValueToBelowValue }.AsReadOnly(); }
    }

    public string TriggerConditionLabel
    {
      get { return string.Empty; }
    }

    public ReadOnlyCollection<string> SystemEventNames
    {
      // A new empty list on each call.
      get { return new string[0].ToList().AsReadOnly(); }
    }

    public string OscilloscopeLastSettingsFileName
    {
      get { return @"LastConfiguration"; }
    }

    public string OscillogramGroupName
    {
      get { return @"GDO_Files"; }
    }


    /// <summary>
    /// A merged oscillogram gets the distinct, sorted time bases of its sourced channels, taking an
    /// online parent's recording setup over its current time base; any other gets the filtered
    /// presets plus the full time base.
    /// </summary>
    public IEnumerable<ulong> CalculateAllowedTimeBaseValues(IOscillogram oscillogram)
    {
      var result = new List<ulong>();
      if (oscillogram == null)
      {
        return result;
      }

      var mergedOscillogram = oscillogram as IMergedOscillogram;
      if (mergedOscillogram != null)
      {
        foreach (IChannel channel in mergedOscillogram.Channels)
        {
          if (channel.SignalSource != null)
          {
            ulong timebase = channel.ParentOscillogram.TimeBase;
            var onlineOscillogram = channel.ParentOscillogram as IOnlineOscillogram;
            if (onlineOscillogram != null)
            {
              timebase = onlineOscillogram.RecordSetup.TimeBase;
            }
            if (!result.Contains(timebase))
            {
              result.Add(timebase);
            }
          }
        }
        return result.OrderBy(x => x).ToArray();
      }

      const ulong fixedTimebaseFactor = 2047;
      // Gives the same value UploadOscillogramData computes when 2048 values are reported; with a
      // sample rate of 0 it is 0 and the result is just that value.
      ulong fullTimebase = fixedTimebaseFactor * oscillogram.SampleRate / 10;
      foreach (ulong presetValue in _presetValues)
      {
        // A new oscillogram has no sample rate yet: it is offered no preset.
        if (oscillogram.SampleRate == 0)
        {
          continue;
        }
        // Rounds the preset down to a multiple of rate/10. At 62500, presets 2,000,000, 5,000,000
        // and 10,000,000 stay unchanged, and 20,000,000 exceeds the full 12,793,750, so the result
        // is those three plus 12,793,750.
        ulong timebaseX10 = presetValue * 10;
        ulong timebase = timebaseX10 % oscillogram.SampleRate;
        timebaseX10 -= timebase;
        timebase = timebaseX10 / 10;
        // At 937,500, preset 2,000,000 rounds to 1,968,750 and is dropped, while 5,000,000 rounds
        // to 4,968,750 and is kept.
        if (timebase >= 2 * 1000 * 1000 && timebase < fullTimebase)
        {
          result.Add(timebase);
        }
      }
      // Added last and unfiltered, so a non-merged oscillogram always gets at least one value.
      result.Add(fullTimebase);
      return result.ToArray();
    }

    #endregion
    #endregion
  }
}

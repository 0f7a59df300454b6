namespace Lanrovel.Oscilloscope2.Tool.D8400.Device
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.ExceptionServices;
    using System.Xml;

    using Contracts;
    using Contracts.Adapter;
    using Contracts.Exceptions;
    using Contracts.Model.Data;
    using Contracts.Model.Device;
    using Contracts.Model.Oscillogram;
    using Contracts.PersistenceService;
    using Contracts.View;

    using Common;
    using D8400.View;
    

    /// <summary>
    /// Implements the device facade for the 8400 TopLine controller period.
    /// </summary>
    internal class DeviceFacade8400 : IDeviceFacade, IFunctionBlockAccess, IDefaultSettingsAccess
    {
        /// <summary>
        /// Name of the global 8400 facade parameter MotorControlVariables.
        /// </summary>
        private const string MotorControlVariablesCollectionName = "MotorControlVariables";

        /// <summary>
        /// Name of the global 8400 facade parameter ApplicationVariables.
        /// </summary>
        private const string ApplicationVariablesCollectionName = "ApplicationVariables";

        /// <summary>
        /// Name of the global 8400 facade parameter MathFormula.
        /// </summary>
        private const string MathFormulasCollectionName = "Formulae";

        /// <summary>
        /// Cache object for the tools base services.
        /// </summary>
        private readonly IToolBase _toolBase;

        /// <summary>
        /// Cached uint16 number set.
        /// </summary>
        private readonly INumberSet _uint16NumberSet;

        /// <summary>
        /// Cached int16 number set.
        /// </summary>
        private readonly INumberSet _int16NumberSet;

        /// <summary>
        /// Cached int32 number set.
        /// </summary>
        private readonly INumberSet _int32NumberSet;

        /// <summary>
        /// Cached uint32 number set.
        /// </summary>
        private readonly INumberSet _uint32NumberSet;

        /// <summary>
        /// Cached byte number set.
        /// </summary>
        private readonly INumberSet _byteNumberSet;

        /// <summary>
        /// All signal source collection names in the same order as they should be provided
        /// in the device adapter signal sources reader.
        /// </summary>
        private readonly string[] _signalSourceCollectionNames;

        /// <summary>
        /// Checksum of the function block configuration last read from the device.
        /// </summary>
        private INumber _functionBlocksChecksum;

        /// <summary>
        /// IDs of function blocks that are used in the device's firmware.
        /// </summary>
        private List<int> _usedFunctionBlockIds = new List<int>();

        /// <summary>
        /// File name that is stored on the device where the controller stores
        /// the recorded oscillogram data.
        /// </summary>
        private string _oscillogramDeviceFilename = @"\DEV0\OszData.bin";

        /// <summary>
        /// Max sample value count available on the device.
        /// </summary>
        private int _maximumSampleCount = 8192;

        /// <summary>
        /// Number of available channels.
        /// </summary>
        private int _channelCount = 8;

        /// <summary>
        /// Device context object.
        /// </summary>
        private WeakReference _contextObject = new WeakReference(null);

        /// <summary>
        /// Caches signal sources. Disposed when the connection state changes.
        /// </summary>
        private readonly Dictionary<string, ISignalSourceCollection> _signalSourceCache = new Dictionary<string, ISignalSourceCollection>();

        /// <summary>
        /// Initializes a new instance of 
        /// <see cref="T:Lanrovel.Oscilloscope2.Tool.D8400.Device.DeviceFacade8400" /> class.
        /// </summary>
        /// <param name="toolBase">The tools base services.</param>
        /// <param name="deviceObject">Instance of the device object.</param>
        public DeviceFacade8400(IToolBase toolBase, object deviceObject)
        {
            this._toolBase = toolBase;
            this._uint16NumberSet = this._toolBase.GetNumberSet("UINT16");
            this._int16NumberSet = this._toolBase.GetNumberSet("INT16");
            this._uint32NumberSet = this._toolBase.GetNumberSet("UINT32");
            this._int32NumberSet = this._toolBase.GetNumberSet("INT32");
            this._byteNumberSet = this._toolBase.GetNumberSet("BYTE");
            this.ContextObject = deviceObject;
            this.DeviceAdapter = toolBase.FrameAdapterFactory.CreateDeviceAdapter(this._toolBase, deviceObject);
            this.DeviceAdapter.ConnectionStateChanged += this.DeviceAdapter_ConnectionStateChanged;

            this._signalSourceCollectionNames = new[] { ApplicationVariablesCollectionName, MotorControlVariablesCollectionName, MathFormulasCollectionName };
        }

        #region IDeviceFacade Members

        /// <summary>
        /// Gets the context object that is curently supported by the facade.
        /// </summary>
        /// <value>The context object.</value>
        public object ContextObject
        {
            get
            {
                // The context object is held weakly, so it reads as null once it has been
                // collected.
                return this._contextObject.IsAlive ? this._contextObject.Target : null;
            }

            private set
            {
                this._contextObject = new WeakReference(value);
            }
        }

        /// <summary>
        /// Gets the device adapter that is curently supported by the facade.
        /// </summary>
        /// <value>The device adapter.</value>
        public IDeviceAdapter DeviceAdapter { get; }

        /// <summary>
        /// Cleans up all resources hold by the facade.
        /// </summary>
        public void Cleanup()
        {
            // The handler is detached before the adapter is cleaned up so no connection event
            // reaches the facade during cleanup.
            this.DeviceAdapter.ConnectionStateChanged -= this.DeviceAdapter_ConnectionStateChanged;
            
            this.DeviceAdapter.Cleanup();
        }

        #region Device specific recording method

        /// <summary>
        /// Gets the number of channels that is available by the device.
        /// </summary>
        /// <value>The channel count.</value>
        public int ChannelCount
        {
            get
            {
                return this._channelCount;
            }
        }

        /// <summary>
        /// Gets the maximum sample rate that can be used by the device (in nano-seconds).
        /// </summary>
        /// <value>The maximum sample rate.</value>
        public ulong MaximumSampleRate
        {
            get
            {
                return 100000000; // 100ms
            }
        }

        /// <summary>
        /// Gets the minimum sample rate that can be used by the device (in nano-seconds).
        /// </summary>
        /// <value>The minimum sample rate.</value>
        public ulong MinimumSampleRate
        {
            get
            {
                return 1000000; // 1ms
            }
        }

        /// <summary>
        /// Gets a list of possible sample rates (in milli-seconds).
        /// </summary>
        /// <value>The default sample rates.</value>
        public ReadOnlyCollection<ulong> DefaultSampleRates
        {
            get
            {
                // An empty list makes callers rely on the hint text and ValidateSampleRate instead
                // of fixed choices.
                var readOnlyCollection = Enumerable.Empty<ulong>().ToList().AsReadOnly();

                return readOnlyCollection;
            }
        }

        /// <summary>
        /// Gets the sample rate hint text.
        /// </summary>
        /// <value>The sample rate hint text.</value>
        /// <example>For 8400 deviceF, this can be "Sample rate must be a multiple of 1ms (from 1ms to 100ms)".</example>
        public string SampleRateHintText
        {
            get
            {
                return Resources.SampleRateHintText;
            }
        }

        /// <summary>
        /// Gets the names of the available signal source collections.
        /// </summary>
        /// <value>The names of the available signal source collections.</value>
        /// <example>
        /// For the 8400, the signal source collection names are "ApplicationVariables", "MotorControlVariables" and "Formulae".
        /// </example>
        public IEnumerable<string> SignalSourceCollectionNames
        {
            get
            {
                return this._signalSourceCollectionNames;
            }
        }

        /// <summary>
        /// Gets a signal source collection defined by its name.
        /// </summary>
        /// <param name="name">The name of the signal source collection.</param>
        /// <param name="popUpAllowed">You can prevent external signal source providers from showing pop ups by setting this parameter to false.
        /// This is especially interesting when calling this method when opening a project file that has signal sources with unconfiguered
        /// scaling information.</param>
        /// <returns>The collection of signal sources or null when not found.</returns>
        public ISignalSourceCollection GetSignalSourceCollection(string name, bool popUpAllowed)
        {
            // Math formula sources are created new on every call and never cached, so each caller
            // gets its own instances.
            if (name == MathFormulasCollectionName)
            {
                var signalSources = new List<ISignalSource>();

                var signalSource = this._toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                signalSources.Add(signalSource);

                signalSource = this._toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                signalSource.Operator = MathOperator.Subtraction;
                signalSources.Add(signalSource);

                signalSource = this._toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                signalSource.Operator = MathOperator.Multiplication;
                signalSources.Add(signalSource);
                
                signalSource = this._toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                signalSource.Operator = MathOperator.Absolute;
                signalSources.Add(signalSource);

                return this.
                    _toolBase.ModelFactory.
                    CreateSignalSourceCollection<ISignalSourceCollection>(name, signalSources);
            }

            // Cached collections are reused until a connection change or
            // RemoveSignalSourceFromCache empties the cache.
            if (this._signalSourceCache.Keys.Contains(name))
            {
                return this._signalSourceCache[name];
            }

            if (name == ApplicationVariablesCollectionName)
            {
                var collection = this._toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(
                    name,
                    this.LoadVariables("Application"));

                this._signalSourceCache.Add(name, collection);
            }
            else if (name == MotorControlVariablesCollectionName)
            {
                var collection = this._toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(
                    name,
                    this.LoadVariables("MotorControl"));

                this._signalSourceCache.Add(name, collection);
            }
            else
            {
                // Check if collection is managed by the DeviceAdapter:
                var adapterCollection = this.DeviceAdapter.GetSignalSourceCollection(name);
                // Unknown names not found in the adapter are not cached, so each lookup asks the
                // adapter again.
                if (adapterCollection == null)
                {
                    return null;
                }

                this._signalSourceCache.Add(name, adapterCollection);
            }

            return this._signalSourceCache[name];
        }

        /// <summary>
        /// Gets a signal source collection defined by its name.
        /// </summary>
        /// <param name="name">The name of the signal source collection.</param>
        /// <returns>
        /// The collection of signal sources or null when not found.
        /// </returns>
        public ISignalSourceCollection GetSignalSourceCollection(string name)
        {
            return this.GetSignalSourceCollection(name, true);
        }

        /// <summary>
        /// Gets all supported signal source collection used by this device.
        /// </summary>
        /// <returns>All supported signal source collection used by this device.</returns>
        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections()
        {
            return this.GetAllSignalSourceCollections(true);
        }

        /// <summary>
        /// Gets all supported signal source collection used by this device.
        /// </summary>
        /// <param name="includeVirtualSignalSources">If set to <c>true</c> virtual signal sources are included.</param>
        /// <returns>All supported signal source collection used by this device.</returns>
        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections(bool includeVirtualSignalSources)
        {
            var result = new List<ISignalSourceCollection>();
            // This goes through the tool's current facade, not this instance, so the names and
            // collections come from whichever facade the tool holds.
            foreach (var name in this._toolBase.DeviceFacade.SignalSourceCollectionNames)
            {
                var signalSourceCollection = this._toolBase.DeviceFacade.GetSignalSourceCollection(name);

                // Without virtual sources the formulas collection is skipped; empty collections
                // are always left out.
                if (includeVirtualSignalSources || signalSourceCollection.Name != MathFormulasCollectionName)
                {
                    // Add collections that contain at least one entry:
                    if (signalSourceCollection.Any())
                    {
                        result.Add(signalSourceCollection);
                    }
                }
            }

            return result.AsReadOnly();
        }

        /// <summary>
        /// Removes all signal source collections defined by its name from
        /// the signal source cache.
        /// </summary>
        /// <param name="name">The name of the signal source collection.</param>
        public void RemoveSignalSourceFromCache(string name)
        {
            if (this._signalSourceCache.Keys.Contains(name))
            {
                this._signalSourceCache.Remove(name);
            }
        }

        /// <summary>
        /// Gets a value indicating whether loading of external signal source files is supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if external signal sources are supported; otherwise, <c>false</c>.
        /// </value>
        public bool IsExternalSignalSourceFileLoadSupported
        {
            get
            {
                return false;
            }
        }

        #endregion

        #endregion

        #region IDefaultSettingsAccess Members

        /// <summary>
        /// Writes the default device specific settings to the controller.
        /// </summary>
        public void LoadDefaultSettings()
        {
            var deviceDescription = this.DeviceAdapter.LoadDescriptionFile("*.Oscilloscope.XML");
            if (deviceDescription == null)
            {
                return;
            }

            XmlNode deviceDescriptionNode;
            string filename;

            deviceDescriptionNode = deviceDescription.SelectSingleNode("//OscilloscopeConfiguration/ChannelNumber");
            int channelCount;
            // A missing or non-numeric channel count keeps the current value of 8.
            if (deviceDescriptionNode != null && int.TryParse(deviceDescriptionNode.InnerText, out channelCount))
            {
                this._channelCount = channelCount;
            }

            // If not provided in the device description file, keep the default value:
            deviceDescriptionNode = deviceDescription.SelectSingleNode("//OscilloscopeConfiguration/FileName");
            filename = deviceDescriptionNode != null ? deviceDescriptionNode.InnerText : null;
            if (!string.IsNullOrWhiteSpace(filename))
            {
                this._oscillogramDeviceFilename = filename;
            }

            // If not provided in the device description file, keep the default value:
            deviceDescriptionNode = deviceDescription.SelectSingleNode("//OscilloscopeConfiguration/MaxSampleAllChannel");
            int sampleCount;
            // A missing or non-numeric sample count keeps the current value of 8192.
            if (deviceDescriptionNode != null && int.TryParse(deviceDescriptionNode.InnerText, out sampleCount))
            {
                this._maximumSampleCount = sampleCount;
            }
        }

        #endregion

        /// <summary>
        /// Writes the recommended channel settings to the configuration.
        /// </summary>
        public void LoadDefaultChannelSettings()
        {
            var deviceDescription = this.DeviceAdapter.LoadDescriptionFile("*.Oscilloscope.XML");
            if (deviceDescription == null)
            {
                return;
            }
            
            var channelNodes = deviceDescription.SelectNodes("//DefaultChannels/Channel");

            if (channelNodes == null)
            {
                return;
            }

            // Each default channel is handled on its own, so a bad entry is reported quietly and
            // the rest still load.
            foreach (XmlElement node in channelNodes)
            {
                try
                {
                    var name = node.GetAttribute("VariableName");
                    var color = int.Parse(node.GetAttribute("Color"), CultureInfo.InvariantCulture);
                    var channel = uint.Parse(node.InnerText, CultureInfo.InvariantCulture);
                    ISignalSource signalSource = null;
                    // The first collection that holds the name wins; virtual formulas are excluded
                    // from the search.
                    foreach (var collection in this.GetAllSignalSourceCollections(false))
                    {
                        signalSource = collection[name];
                        if (signalSource != null)
                        {
                            signalSource = signalSource.Clone();
                            break;
                        }
                    }

                    var oscillo = this._toolBase.Oscillograms.Find<IOnlineOscillogram>();
                    // Without an online oscillogram there is nothing to configure, so the
                    // remaining entries are skipped too.
                    if (oscillo == null)
                    {
                        return;
                    }

                    var ch = oscillo.Channels[channel];
                    ch.Color = color;
                    var scaled = signalSource as IScaled;
                    if (scaled != null)
                    {
                        ch.Unit = scaled.Unit;
                    }

                    // A name not found in any collection leaves the channel with a null signal
                    // source.
                    ch.SignalSource = signalSource;
                }
                catch (Exception e)
                {
                    this._toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().
                        ShowQuietError(Resources.ErrorLoadDefaultSignalSources, e);
                }
            }
        }

        /// <summary>
        /// Provides access to monitor data.
        /// </summary>
        /// <param name="category">The category, could be Application or MotorControl.</param>
        /// <returns>Monitor data.</returns>
        [HandleProcessCorruptedStateExceptions]
        private List<ISignalSource> LoadVariables(string category)
        {
            var result = new List<ISignalSource>();
            var scalings = new Dictionary<string, Scaling>();

            // Read Description File and pull Values:
            var deviceDescription = this.DeviceAdapter.LoadDescriptionFile("*.Oscilloscope.XML");
            if (deviceDescription == null)
            {
                return result;
            }

            var scalingNodes = deviceDescription.SelectNodes("//ScalingList/Scaling");
            if (scalingNodes == null)
            {
                return result;
            }

            // Scalings are read first because each variable below refers to one by its Id; a later
            // duplicate Id replaces the earlier one.
            foreach (XmlElement node in scalingNodes)
            {
                try
                {
                    var scaling = new Scaling
                                      {
                                          Id = node.GetAttribute("Id"),
                                          Numerator = int.Parse(node.GetAttribute("Numerator"), CultureInfo.InvariantCulture),
                                          Denominator = int.Parse(node.GetAttribute("Denominator"), CultureInfo.InvariantCulture),
                                          Offset = this._toolBase.CreateNumber("DOUBLE", node.GetAttribute("Offset"), CultureInfo.InvariantCulture),
                                          AfterComma = int.Parse(node.GetAttribute("DecimalPlaces"), CultureInfo.InvariantCulture),
                                          Info = node.GetAttribute("ScalingInfo").ToUpperInvariant(),
                                          Unit = node.GetAttribute("Unit")
                                      };

                    // Only FIX and CODE are handled; other kinds keep no factor and no parameter
                    // address.
                    if (scaling.Info == "FIX")
                    {
                        scaling.Factor = this._toolBase.CreateNumber("DOUBLE", node.GetAttribute("ScalingValue"), CultureInfo.InvariantCulture);
                        scaling.ScalingParameterAddress = null;
                    }
                    else if (scaling.Info == "CODE")
                    {
                        var index = int.Parse(node.GetAttribute("ScalingIndex"), CultureInfo.InvariantCulture);
                        var sub = int.Parse(node.GetAttribute("ScalingSub"), CultureInfo.InvariantCulture);

                        scaling.ScalingIndex = index;
                        scaling.ScalingSub = sub;
                        scaling.ScalingParameterAddress = this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(index, sub);
                    }

                    scalings[scaling.Id] = scaling;
                }
                catch (Exception e)
                {
                    this._toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().
                        ShowQuietError(Resources.ErrorWhileLoadingSignalSourceDefinitions, e);
                }
            }

            scalingNodes = deviceDescription.SelectNodes("//SymbolVarList/Var");
            if (scalingNodes == null)
            {
                return result;
            }

            foreach (XmlElement node in scalingNodes)
            {
                try
                {
                    // Only variables whose List attribute equals the category exactly are loaded.
                    if (node.GetAttribute("List") != category)
                    {
                        // Skip this variable as it is not in the category that is loaded now.
                        continue;
                    }

                    var variableName = node["Name"].InnerText;
                    var fullRowName = variableName;
                    var functionName = node["Function"].InnerText;
                    if (!string.IsNullOrEmpty(functionName))
                    {
                        fullRowName = functionName + @"." + fullRowName;
                    }

                    var instanceNumber = 0;
                    if (!string.IsNullOrEmpty(node["Function"].GetAttribute("ID")))
                    {
                        instanceNumber = int.Parse(node["Function"].GetAttribute("ID"), CultureInfo.InvariantCulture);
                    }

                    var offset = int.Parse(node.GetAttribute("Offset"), CultureInfo.InvariantCulture);
                    var datatype = node.GetAttribute("Type").ToUpperInvariant();
                    var scalingName = node.GetAttribute("Scaling");
                    var ctype = byte.Parse(node.GetAttribute("ChannelType"), CultureInfo.InvariantCulture);
                    // A variable naming an unknown scaling throws here and is skipped with a quiet
                    // error.
                    var scaling = scalings[scalingName];
                    var numberSet = this._toolBase.GetNumberSet(datatype);
                    // Variables with a type the tool has no number set for are left out without an
                    // error.
                    if (numberSet == null)
                    {
                        // Take the object into account only when a supported dat type is present.
                        continue;
                    }

                    var variableAddress = this._toolBase.ModelFactory.CreateAddress<ITypedVariableAddress>(offset, numberSet.ToString());

                    var signal = this._toolBase.
                        ModelFactory.
                        CreateSignalSource<IScaledFunctionBlockVariableSignalSource>(fullRowName, numberSet, variableAddress);

                    signal.DefaultUnit = scaling.Unit;
                    signal.Unit = scaling.Unit;
                    signal.AfterComma = scaling.AfterComma;
                    signal.Numerator = scaling.Numerator;
                    signal.Denominator = scaling.Denominator;
                    signal.Factor = scaling.Factor;
                    signal.Offset = scaling.Offset;
                    signal.ChannelType = ctype;
                    signal.ScalingParameterAddress = scaling.ScalingParameterAddress;
                    // The callback reads the scaling factor from the device for CODE scalings; FIX
                    // scalings return false since their factor is fixed.
                    signal.ConfigureScaling = sigSource =>
                                                  {
                                                      var source = sigSource as IScaledFunctionBlockVariableSignalSource;
                                                      if (source != null)
                                                      {
                                                          if (source.ScalingParameterAddress == null)
                                                          {
                                                              return false;
                                                          }

                                                          try
                                                          {
                                                              // This reads the address captured from the scaling
                                                              // entry, not the address on the source passed in.
                                                              source.Factor = this.DeviceAdapter.ReadParameterValue(scaling.ScalingParameterAddress);
                                                              source.ResetScaling();
                                                          }
                                                          catch (CommunicationException ce)
                                                          {
                                                              this._toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().
                                                                  ShowError(Resources.ErrorWhileLoadingSignalSourceDefinitions, ce);
                                                          }

                                                          // True is returned even when the read fails, after
                                                          // the error is shown.
                                                          return true;
                                                      }

                                                      return false;
                                                  };

                    // The return value of the first scaling update decides whether scaling can be
                    // configured later.
                    signal.IsConfigurationEnabled = signal.UpdateScalingValues();

                    signal.FunctionBlockInstanceName = functionName;
                    signal.FunctionBlockVariableName = variableName;
                    signal.FunctionBlockInstanceNumber = instanceNumber;

                    signal.ResetScaling();

                    result.Add(signal);
                }
                catch (Exception e)
                {
                    this._toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().
                        ShowQuietError(Resources.ErrorWhileLoadingSignalSourceDefinitions, e);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the configured recording setups to the controller.
        /// </summary>
        /// <param name="oscillogram">The configured oscillogram.</param>
        /// <exception cref="InvalidDataException">Undefined signal source detected or internal error: oscilloscope type is not supported.</exception>
        public void WriteOscillogramSettings(IOnlineOscillogram oscillogram)
        {
            if (oscillogram == null)
            {
                return;
            }

            try
            {
                // Block writing is switched on so the writes below are sent together by the
                // commit; the finally block turns it off even when a write or the missing-source
                // check throws.
                this.DeviceAdapter.IsParameterBlockWritingActive = true;
                this.DeviceAdapter.WriteParameterValue(
                    this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 1),
                    this._uint32NumberSet.CreateNumber((float)(oscillogram.SampleRate / 1000))); // Oscilloscope.MS
                this.DeviceAdapter.WriteParameterValue(
                    this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(742, 1),
                    this._int16NumberSet.CreateNumber(oscillogram.Trigger.Delay)); // Oscilloscope.DeviceContact
                var channelTrigger = oscillogram.Trigger as IChannelTrigger;
                var signalSourceTrigger = oscillogram.Trigger as ISignalSourceTrigger;
                var systemEventTrigger = oscillogram.Trigger as ISystemEventTrigger;
                // 0xFF stays in place only if the edge matches none of the cases below.
                byte behaviour = 0xFF;
                if (channelTrigger != null || signalSourceTrigger != null)
                {
                    // Signal level triggers:
                    var value = oscillogram.Trigger as ITriggerWithValue;

                    switch (value.TriggerEdge)
                    {
                        case TriggerEdge.Off:
                            behaviour = 1;
                            break;
                        case TriggerEdge.Falling:
                            behaviour = 2;
                            break;
                        case TriggerEdge.Rising:
                            behaviour = 3;
                            break;
                    }

                    IScaledVariableSignalSource source = null;
                    if (signalSourceTrigger != null)
                    {
                        source = signalSourceTrigger.SignalSource as IScaledVariableSignalSource;
                    }
                    else if (channelTrigger != null)
                    {
                        source = channelTrigger.TriggerChannel.SignalSource as IScaledVariableSignalSource;
                    }

                    if (source == null)
                    {
                        // A level trigger needs a variable source because its type and address are
                        // written to the device.
                        throw new InvalidDataException("Undefined signal source detected.");
                    }

                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(735, 1),
                        this._byteNumberSet.CreateNumber(3)); // Oscilloscope.Quellenauswahl (3 = motor control)
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(736, 1),
                        this._uint16NumberSet.CreateNumber(GetDataTypeValue(source.NumberSet.ToString()))); // Oscilloscope.DataType
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(740, 1),
                        this._uint32NumberSet.CreateNumber(source.Address.Value)); // Oscilloscope.Index
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(741, 1),
                        this._byteNumberSet.CreateNumber(behaviour)); // Oscilloscope.Behaviour
                    // The trigger value is built as a signed 32-bit number and then reinterpreted
                    // bit for bit as unsigned, so negative thresholds keep their bit pattern when
                    // written.
                    var pValue = this._int32NumberSet.CreateNumber(value.TriggerValue);
                    var pValueU32 = this._uint32NumberSet.ConvertBinary(pValue);
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(743, 1),
                        pValueU32); // Oscilloscope.Value
                }
                else if (systemEventTrigger != null)
                {
                    // System event triggers:
                    switch (systemEventTrigger.SystemEvent)
                    {
                        case "Message":
                            behaviour = 4;
                            break;
                        case "Warning":
                            behaviour = 5;
                            break;
                        case "TRIP":
                            behaviour = 6;
                            break;
                        case "FQSP":
                            behaviour = 7;
                            break;
                        case "FAIL":
                            behaviour = 8;
                            break;
                    }

                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(736, 1),
                        this._uint16NumberSet.CreateNumber(0)); // Oscilloscope.DataType
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(741, 1),
                        this._byteNumberSet.CreateNumber(behaviour)); // Oscilloscope.Behaviour
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(743, 1),
                        this._int32NumberSet.CreateNumber(0)); // Oscilloscope.Value
                }
                else
                {
                    // IForcedTrigger:
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(736, 1),
                        this._uint16NumberSet.CreateNumber(0)); // Oscilloscope.DataType
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(735, 1),
                        this._byteNumberSet.CreateNumber(0)); // Oscilloscope.Quellenauswahl
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(741, 1),
                        this._byteNumberSet.CreateNumber(0)); // Oscilloscope.Behaviour
                    this.DeviceAdapter.WriteParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(743, 1),
                        this._int32NumberSet.CreateNumber(0)); // Oscilloscope.Value
                }

                this.DeviceAdapter.WriteParameterValue(
                    this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(746, 1),
                    this._uint16NumberSet.CreateNumber(1)); // Oscilloscope.Auto

                foreach (var channel in oscillogram.Channels)
                {
                    var source = channel.SignalSource as IScaledVariableSignalSource;

                    // Virtual signal sources are computed on the host, so their channel is
                    // switched off on the device with data type 0.
                    if (source != null && !(channel.SignalSource is IVirtualSignalSource))
                    {
                        this.DeviceAdapter.WriteParameterValue(
                            this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(736, channel.Number + 1),
                            this._uint16NumberSet.CreateNumber(
                                GetDataTypeValue(channel.SignalSource.NumberSet.ToString()))); // Oscilloscope.DataType
                        this.DeviceAdapter.WriteParameterValue(
                            this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(740, channel.Number + 1),
                            this._uint32NumberSet.CreateNumber(source.Address.Value)); // Oscilloscope.Index
                        this.DeviceAdapter.WriteParameterValue(
                            this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(735, channel.Number + 1),
                            this._byteNumberSet.CreateNumber(source.ChannelType)); // Oscilloscope.Quellenauswahl
                    }
                    else
                    {
                        this.DeviceAdapter.WriteParameterValue(
                            this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(736, channel.Number + 1),
                            this._uint16NumberSet.CreateNumber(0)); // Oscilloscope.DataType
                    }
                }

                this.DeviceAdapter.WriteParameterValue(
                    this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(731, 1),
                    this._uint32NumberSet.CreateNumber(oscillogram.ValueCount)); // Oscilloscope.AwValAll

                // Nothing written above is applied until this commit; an exception before it
                // leaves the block uncommitted.
                this.DeviceAdapter.CommitWritingParameterValues();
            }
            finally
            {
                this.DeviceAdapter.IsParameterBlockWritingActive = false;
            }
        }

        /// <summary>
        /// Gets the device data type value.
        /// </summary>
        /// <param name="dataTypeName">The name of the data type.</param>
        /// <returns>The device value for the given data type.</returns>
        private static ushort GetDataTypeValue(string dataTypeName)
        {
            // Names not listed map to 0, which the device treats as an unused channel.
            switch (dataTypeName)
            {
            case "BOOL":
            case "BYTE":
            case "USINT":
                return 1;
            case "UINT":
                return 2;
            case "UDINT":
            case "DWORD":
                return 4;
            case "SINT":
                // SINT is stored internally as 1 but in the Oszilloscope entities 257.
                return 257;
            case "INT":
                return 258;
            case "DINT":
                return 260;
            default:
                return 0;
            }
        }
            
        /// <summary>
        /// Gets the device data type name.
        /// </summary>
        /// <param name="dataTypeValue">Value of the data type.</param>
        /// <returns>The device name for the given data type.</returns>
        private static string GetDataTypeName(ushort dataTypeValue)
        {
            // This is the reverse of GetDataTypeValue, but BYTE, USINT, DWORD and BOOL share
            // codes, so only one name per code comes back; unknown codes give an empty name.
            switch (dataTypeValue)
            {
            case 1:
                return "BOOL";
            case 2:
                return "UINT";
            case 4:
                return "UDINT";
            case 257:
                return "SINT";
            case 258:
                return "INT";
            case 260:
                return "DINT";
            default:
                return string.Empty;
            }
        }

        /// <summary>
        /// Commands the target device to start a recording.
        /// </summary>
        public void StartRecording()
        {
            // Value 2 on this parameter starts a recording and value 3 stops it.
            this.DeviceAdapter.WriteParameterValue(
                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(732, 1),
                this._uint16NumberSet.CreateNumber(2)); // Oscilloscope.Actually
        }

        /// <summary>
        /// Commands the target device to cancel the current recording.
        /// </summary>
        public void StopRecording()
        {
            this.DeviceAdapter.WriteParameterValue(
                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(732, 1),
                this._uint16NumberSet.CreateNumber(3)); // Oscilloscope.Actually
        }

        #region Device Status Handling

        /// <summary>
        /// Reads the state of the oscilloscope from the controller.
        /// </summary>
        /// <returns>The state of the oscilloscope represented by an
        /// <see cref="OscilloscopeStates"/> enumeration value.</returns>
        public OscilloscopeStates ReadOscilloscopeStatus()
        {
            try
            {
                return this.TranslateDeviceValue(
                    this.DeviceAdapter.ReadParameterValue(this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(747, 1)));
            }
            catch (CommunicationException e)
            {
                this._toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().
                    ShowQuietError(Resources.ErrorReadingOscilloscopeState, e);

                return OscilloscopeStates.UnknownState;
            }
        }

        /// <summary>
        /// Converts a given device value to an OscilloscopeStates value.
        /// </summary>
        /// <param name="number">state value read by reading the device's Status parameter.</param>
        /// <returns>
        /// The state of the oscilloscope represented by an
        /// <see cref="OscilloscopeStates"/> enumeration value.
        /// </returns>
        public OscilloscopeStates TranslateDeviceValue(INumber number)
        {
            if (number == null)
            {
                throw new ArgumentNullException("number");
            }

            // Bits 1 to 6 of the status word are mapped below; bit 0 and bits above 6 are ignored.
            // Bits 3 and 4 both map to Recording.
            var status = Convert.ToUInt32(number.Value, CultureInfo.InvariantCulture);
            var oscilloscopeStatus = OscilloscopeStates.None;

            if (IsBitSet(status, 1))
            {
                oscilloscopeStatus |= OscilloscopeStates.Prepared;
            }

            if (IsBitSet(status, 2))
            {
                oscilloscopeStatus |= OscilloscopeStates.Triggered;
            }

            if (IsBitSet(status, 3))
            {
                oscilloscopeStatus |= OscilloscopeStates.Recording;
            }

            if (IsBitSet(status, 4))
            {
                oscilloscopeStatus |= OscilloscopeStates.Recording;
            }

            if (IsBitSet(status, 5))
            {
                oscilloscopeStatus |= OscilloscopeStates.Done;
            }

            if (IsBitSet(status, 6))
            {
                oscilloscopeStatus |= OscilloscopeStates.Overflow;
            }

            return oscilloscopeStatus;
        }

        /// <summary>
        /// Checks if the device is recording by querying the device using the function provided
        /// by the device facade. This is required on device-specific logic and is provided 
        /// by the device facade.
        /// 
        /// This function may either call ReadOscilloscopeStatus() and then CheckIfDeviceIsRecording(OscilloscopeStates state)
        /// or access the device directly in case only part of the device parameters need to be read to determine the state.
        /// </summary>
        /// <returns>True when the device is recording, false otherwise.</returns>
        public bool CheckIfDeviceIsRecording()
        {
            return this.CheckIfDeviceIsRecording(this.ReadOscilloscopeStatus());
        }

        /// <summary>
        /// Checks if the given value indicates that the device is recording.
        /// The difference to CheckIfDeviceIsRecording() above is that this function needs to be passed
        /// the current device state. This function is required for the Device Control view.
        /// </summary>
        /// <param name="state">The state to check.</param>
        /// <returns>True when the state indicates a recording device; false otherwise.</returns>
        public bool CheckIfDeviceIsRecording(OscilloscopeStates state)
        {
            // Every listed flag excludes the state, so a state holding Done, Overflow or
            // Idle, or None, yields false; Prepared, Triggered or Recording alone yield true.
            return state != OscilloscopeStates.None
                   && !state.HasFlag(OscilloscopeStates.Overflow)
                   && !state.HasFlag(OscilloscopeStates.Done)
                   && !state.HasFlag(OscilloscopeStates.Idle);
        }

        /// <summary>
        /// Checks if the the recording configuration parameters are allowed to be changed,
        /// when there is no recording active.
        /// On 8400 TopLine this is always true, since the recording configuration is fully contained in a local editor 
        /// that is not transfered to the device until the user selects start recording. This way there is no
        /// need to check the device status before transfering the recording configuration to the device.
        /// Other devices, like Inverter 500, need to make sure the device is not recording.
        /// </summary>
        /// <returns>True when recording configuration changes are allowed; false otherwise.</returns>
        public bool CheckIfRecordingConfigurationIsAllowed()
        {
            // Recording configuration is handled within an internal editor on the 8400 TopLine 
            // and is loaded only after recording has finished.
            return true;
        }

        /// <summary>
        /// Checks if the value at the given bit number is set.
        /// </summary>
        /// <param name="statusValue">The value to check.</param>
        /// <param name="bitNumber">The zero based bit number.</param>
        /// <returns>True when the bit is set; false otherwise.</returns>
        private static bool IsBitSet(uint statusValue, short bitNumber)
        {
            // The status is widened to long before masking; bit numbers follow the zero-based rule
            // of the parameter description.
            return ((long)statusValue & (1 << bitNumber)) != 0;
        }

        #endregion

        #region Upload Data Handling

        /// <summary>
        /// Uploads the oscillogram data (recorded trigger values) from the device,
        /// but not more than will be displayed in the oscillogram panels.
        /// Used when loading an oscillogram generated by capturing the device-specific file or by retrieving all recording settings from the device.
        /// </summary>
        /// <param name="oscillogram">The downloaded oscillogram.</param>
        [HandleProcessCorruptedStateExceptions]
        public void UploadOscillogramData(IOnlineOscillogram oscillogram)
        {
            if (oscillogram == null)
            {
                throw new ArgumentNullException("oscillogram");
            }

            if (oscillogram.ValueCount == 0)
            {
                throw new ArgumentException("Sample value count is configured as 0.");
            }

            try
            {
                this._toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

                var document = this.GetOscillogramFromDevice();

                this._toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

                // A null document from GetOscillogramFromDevice reaches this access and throws,
                // which is caught below and shown as an upload error.
                if (document.HasError || !document.IsOscillogramValid)
                {
                    throw new CommunicationException("Invalid oscillogram loaded from device.");
                }

                if (document.NumberOfMeasuredValues == 0)
                {
                    throw new CommunicationException("No values found in the oscillogram data file.");
                }

                oscillogram.UploadTime = DateTime.Now;
                oscillogram.SampleRate =
                    (uint)this.DeviceAdapter.ReadParameterValue(this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(730, 1)).Value * 1000;

                var noOfRecValues =
                    (uint)this.DeviceAdapter.ReadParameterValue(this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(731, 1)).Value;
                // Time base uses one tenth of the recorded count less one, times the sample rate;
                // e.g. 1001 values at 1000000 ns give 100 * 1000000 = 100000000 ns. The truncation
                // to whole tenths happens before the multiplication.
                oscillogram.TimeBase = Convert.ToUInt64((noOfRecValues - 1) / 10.0) * oscillogram.SampleRate;
                oscillogram.ViewTimeBase = oscillogram.TimeBase;

                var applicationVariablesCollection = this.GetSignalSourceCollection(ApplicationVariablesCollectionName);
                var motorControlVariablesCollection = this.GetSignalSourceCollection(MotorControlVariablesCollectionName);

                foreach (var channel in oscillogram.Channels)
                {
                    var dataType = (ushort)this.DeviceAdapter.ReadParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(736, channel.Number + 1)).ToInt32();
                    var index = (uint)this.DeviceAdapter.ReadParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(740, channel.Number + 1)).ToInt32();

                    var variableAddress = this._toolBase.ModelFactory.CreateAddress<ITypedVariableAddress>((int)index, GetDataTypeName(dataType));
                    // Update the signal source of the configured channel if a configured signal source differs from those used
                    // by the device.
                    if (channel.SignalSource == null
                        || (channel.SignalSource is IVirtualSignalSource && dataType != 0)
                        || !variableAddress.IsEqual(channel.SignalSource.Address)
                        || GetDataTypeValue(channel.SignalSource.NumberSet.ToString()) != dataType)
                    {
                        // Application variables are searched first; a source found in both
                        // collections is taken from the application list.
                        var signalSource = applicationVariablesCollection[variableAddress]
                                           ?? motorControlVariablesCollection[variableAddress];
                        // A clone is kept so that later changes to the channel do not alter the
                        // cached collection entry.
                        signalSource = signalSource != null ? signalSource.Clone() : null;
                        channel.SignalSource = signalSource;
                    }

                    var configurableScaling = channel.SignalSource as IConfigurableScaling;
                    
                    if (configurableScaling != null && configurableScaling.IsConfigurationEnabled
                        && configurableScaling.ConfigureScalingAfterUpload)
                    {
                        configurableScaling.UpdateScalingValues();
                    }
                }

                // Determine trigger settings:
                var triggerType = (byte)this.DeviceAdapter.ReadParameterValue(
                    this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(741, 1)).ToInt32(); // Oscilloscope.Behaviour
                ITrigger trigger;
                switch (triggerType)
                {
                    case 1:
                    case 2:
                    case 3:
                        {
                            var index = Convert.ToUInt32(
                                this.DeviceAdapter.ReadParameterValue(
                                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(740, 1)).ToInt32()); // Oscilloscope.Index

                            var dataType = (ushort)this.DeviceAdapter.ReadParameterValue(
                                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(736, 1)).ToInt32(); // Oscilloscope.DataType
                            var variableAddress = this._toolBase.ModelFactory.CreateAddress<ITypedVariableAddress>((int)index, GetDataTypeName(dataType));

                            var signalSource = applicationVariablesCollection[variableAddress]
                                               ?? motorControlVariablesCollection[variableAddress];
                            signalSource = signalSource != null ? signalSource.Clone() : null;

                            IChannel ch = null;
                            if (signalSource != null)
                            {
                                // The trigger becomes a channel trigger only when a recorded
                                // channel already shows the same variable; otherwise it stays a
                                // signal-source trigger.
                                foreach (var iChannel in oscillogram.Channels)
                                {
                                    if (iChannel.SignalSource != null && iChannel.SignalSource.Address.IsEqual(signalSource.Address))
                                    {
                                        ch = iChannel;
                                        break;
                                    }
                                }
                            }

                            INumberSet numberSet = null;
                            if (ch != null)
                            {
                                trigger = this._toolBase.ModelFactory.CreateTrigger<IChannelTrigger>();
                                ((IChannelTrigger)trigger).TriggerChannel = ch;
                                numberSet = ch.SignalSource.NumberSet;
                            }
                            else
                            {
                                trigger = this._toolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>();
                                ((ISignalSourceTrigger)trigger).SignalSource = signalSource;
                                if (signalSource != null)
                                {
                                    numberSet = signalSource.NumberSet;
                                }
                            }

                            var valueTrigger = trigger as ITriggerWithValue;
                            switch (triggerType)
                            {
                                case 2:
                                    valueTrigger.TriggerEdge = TriggerEdge.Falling;
                                    break;
                                case 3:
                                    valueTrigger.TriggerEdge = TriggerEdge.Rising;
                                    break;
                                // Behaviour 1 and any other value in this group are read as edge
                                // Off.
                                default:
                                    valueTrigger.TriggerEdge = TriggerEdge.Off;
                                    break;
                            }

                            var pValue = this.DeviceAdapter.ReadParameterValue(
                                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(743, 1)); // Oscilloscope.Value
                            if (numberSet != null)
                            {
                                // Reinterprets the raw parameter bits in the trigger signal's own
                                // number set, undoing the signed-to-unsigned write; without a
                                // known signal source the raw value is kept.
                                pValue = numberSet.ConvertBinary(pValue);
                            }

                            valueTrigger.TriggerValue = pValue;
                            trigger.Delay = this.DeviceAdapter.ReadParameterValue(
                                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(742, 1)).ToInt32();
                            break;
                        }

                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        var systemEventTrigger = this._toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
                        switch (triggerType)
                        {
                            case 4:
                                systemEventTrigger.SystemEvent = "Message";
                                break;
                            case 5:
                                systemEventTrigger.SystemEvent = "Warning";
                                break;
                            case 6:
                                systemEventTrigger.SystemEvent = "TRIP";
                                break;
                            case 7:
                                systemEventTrigger.SystemEvent = "FQSP";
                                break;
                            case 8:
                                systemEventTrigger.SystemEvent = "FAIL";
                                break;
                        }

                        systemEventTrigger.Delay = this.DeviceAdapter.ReadParameterValue(
                            this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(742, 1)).ToInt32(); // Oscilloscope.DeviceContact

                        trigger = systemEventTrigger;

                        break;
                    // Any unknown behaviour value, including 0, is read back as a forced trigger.
                    default:
                        trigger = this._toolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                        trigger.Delay = this.DeviceAdapter.ReadParameterValue(
                                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(742, 1)).ToInt32(); // Oscilloscope.DeviceContact
                        break;
                }

                // Adjust trigger index, as data will be trimmed to what is displayed in the
                // oscillogram view component.
                var triggerIndex = document.TriggerIndex + (document.StartIndex > document.TriggerIndex ? document.NumberOfMeasuredValues : 0);
                // Makes the trigger index relative to the first value kept from the device data.
                triggerIndex = triggerIndex - document.StartIndex;

                trigger.TriggerIndex = (int)triggerIndex;
                Tools.InitializeTriggerSetPointValue(this._toolBase, trigger as ITriggerWithValue, 3);
                oscillogram.Trigger = trigger;

                oscillogram.IsUploaded = true;

                oscillogram.BackupSetup();

                // Device data holds only real channels in order, so virtual and empty channels are
                // skipped to keep the two sequences aligned.
                var channelEnumerator = oscillogram.Channels.GetEnumerator();
                channelEnumerator.MoveNext();

                // Copy values to the channels
                foreach (var devicerecordedchannel in document.RecordedValues)
                {
                    // The enumerator's Current is null past the end because channels are reference
                    // types, which stops the copy.
                    while (channelEnumerator.Current != null
                           && (channelEnumerator.Current.SignalSource == null || channelEnumerator.Current.SignalSource is IVirtualSignalSource))
                    {
                        channelEnumerator.MoveNext();
                    }

                    if (channelEnumerator.Current == null)
                    {
                        break;
                    }

                    // Boolean channels arrive as one byte each, so any nonzero byte is stored as
                    // true.
                    if (channelEnumerator.Current.SignalSource.NumberSet.ToString() == "BOOL"
                        && devicerecordedchannel[0].Value.NumberSet.ToString() == "USINT")
                    {
                        // Boolean values will be reported as byte from the device's oscillogram file:
                        foreach (var rv in devicerecordedchannel)
                        {
                            rv.Value = this._toolBase.CreateNumber(!rv.Value.IsEqualTo(0));
                        }
                    }
                    else if (channelEnumerator.Current.SignalSource.NumberSet.ToString() != devicerecordedchannel[0].Value.NumberSet.ToString())
                    {
                        // Any other type mismatch stops the upload, which leaves channels already
                        // filled with their new values.
                        throw new InvalidDataException("Data type of recorded values does not match configured channel's data type.");
                    }

                    channelEnumerator.Current.RecordedValues = devicerecordedchannel;
                    channelEnumerator.MoveNext();
                }

                channelEnumerator.Dispose();

                // Set device identification data on recorded oscillogram, that was read during controller setup
                oscillogram.DeviceIdentificationData = 
                    this._toolBase.DeviceFacade.DeviceAdapter.DeviceIdentificationData;

                oscillogram.IsChangedByUser = false;
                oscillogram.InitializeCursorPositions();
            }
            catch (Exception e)
            {
                this._toolBase.
                    FrameAdapterFactory.
                    CreateFrameEnvironmentAdapter().
                    ShowError(Resources.ErrorUploadingOscillogram, e);
            }
            finally
            {
                this._toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Default;
            }
        }

        /// <summary>
        /// Uploads the settings of the recorded oscillogram from the device,
        /// but not the oscillogram data. Used when capturing the oscillogram data file.
        /// </summary>
        /// <param name="oscillogram">The downloaded oscillogram.</param>
        public void UploadOscillogramSettings(IOnlineOscillogram oscillogram)
        {
            // This parameter set is saved to the device specific file and all required information is recorded there, so this does not have to be downloaded extra.
            this.UploadOscillogramData(oscillogram);
        }

        /// <summary>
        /// Retrieves the recorded oscillogram from the device.
        /// </summary>
        /// <returns>The downloaded oscillogram.</returns>
        private OscillogramDocument GetOscillogramFromDevice()
        {
            try
            {
                var oscillogramData = this.DeviceAdapter.UploadFile(this._oscillogramDeviceFilename);

                // An empty file gives null instead of a document.
                return oscillogramData.Length != 0 ? new OscillogramDocument(this._toolBase, oscillogramData) : null;
            }
            catch (FileTransferException ex)
            {
                this._toolBase.
                    FrameAdapterFactory.
                    CreateFrameEnvironmentAdapter().
                    ShowQuietError(Resources.ErrorUploadingOscillogram, ex);
                // A transfer failure is reported quietly and null is returned, so callers must
                // handle null.
                return null;
            }
        }
        #endregion

        
        /// <summary>
        /// Gets a value indicating whether an oscillogram is available on the controller.
        /// </summary>
        /// <value>
        ///   <c>true</c> if an oscillogram is available on the controller; otherwise, <c>false</c>.
        /// </value>
        public bool CheckIfOscillogramIsAvailable()
        {
            return this.DeviceAdapter.FileExists(this._oscillogramDeviceFilename);
        }

        /// <summary>
        /// Validates the specified sample rate.
        /// </summary>
        /// <param name="sampleRate">The sample rate to check.</param>
        /// <returns><c>True</c> if sample rate is valid, else <c>false</c>. </returns>
        public bool ValidateSampleRate(ulong sampleRate)
        {
            // Only whole milliseconds are accepted, from 1 ms to 100 ms; e.g. 2500000 ns fails the
            // modulus test.
            if (sampleRate % this.MinimumSampleRate != 0)
            {
                return false;
            }

            return sampleRate >= this.MinimumSampleRate && sampleRate <= this.MaximumSampleRate;
        }

        /// <summary>
        /// Creates the list of allowed trigger types.
        /// </summary>
        /// <param name="activeTrigger">The active trigger, so that the device-specific view can be initialized with the currently selected trigger.</param>
        /// <returns>
        /// The allowed trigger types, as part of the <see cref="Contracts.Model.Oscillogram.ITrigger"/> interface.
        /// </returns>
        public ReadOnlyCollection<ITrigger> CreateTriggerSet(ITrigger activeTrigger)
        {
            var allowedTriggerTypes = new List<ITrigger>
                             {
                                 activeTrigger as IForcedTrigger
                                 ?? this._toolBase.ModelFactory.CreateTrigger<IForcedTrigger>(),
                                 activeTrigger as IChannelTrigger
                                 ?? this._toolBase.ModelFactory.CreateTrigger<IChannelTrigger>(),
                                 activeTrigger as ISignalSourceTrigger
                                 ?? this._toolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>()
                             };

            // An active system event trigger is kept as is; otherwise a new one with the Message
            // event is offered.
            if (activeTrigger is ISystemEventTrigger)
            {
                allowedTriggerTypes.Add(activeTrigger);
            }
            else
            {
                var systemEventTrigger = this._toolBase.ModelFactory.CreateTrigger<ISystemEventTrigger>();
                systemEventTrigger.SystemEvent = "Message";
                allowedTriggerTypes.Add(systemEventTrigger);
            }

            return allowedTriggerTypes.AsReadOnly();
        }

        /// <summary>
        /// Gets a list of allowed trigger edges.
        /// </summary>
        /// <value>The allowed trigger edges (off, falling and rising for the 8400 device).</value>
        public IEnumerable<TriggerEdge> AllowedTriggerEdges
        {
            get
            {
                return new List<TriggerEdge> { TriggerEdge.Off, TriggerEdge.Falling, TriggerEdge.Rising }.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the trigger condition label text.
        /// </summary>
        /// <value>The trigger condition label text (empty for the 8400 device).</value>
        public string TriggerConditionLabel
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the list of the names of the supported system events.
        /// </summary>
        /// <value>The system event names.</value>
        public ReadOnlyCollection<string> SystemEventNames
        {
            get
            {
                return new List<string> { "Message", "Warning", "TRIP", "FQSP", "FAIL" }.AsReadOnly();
            }
        }

        #region IFunctionBlockAccess Members

        /// <summary>
        /// Gets a list of function block instance IDs currently used on the device. The order of the entries is irrelevant.
        /// When used, monitors are filtered.
        /// </summary>
        /// <value>The used function block IDs.</value>
        public ReadOnlyCollection<int> UsedFunctionBlockIds
        {
            get
            {
                try
                {
                    var result = this.DeviceAdapter.ReadParameterValue(
                        this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(516, 1)); // FBUserInstances.vi16CliDefinition

                    // The block lists are read again only when the checksum changes, so a cached
                    // list is returned while the configuration stays the same.
                    if (this._functionBlocksChecksum == null || !result.IsEqualTo(this._functionBlocksChecksum))
                    {
                        this._functionBlocksChecksum = result;
                        this._usedFunctionBlockIds = new List<int>();

                        // FBUserInstances only allow FuntionBlocks 'User1' to 'User50'.
                        // Identify and store usage of all standard FB's
                        for (var i = 1; i <= 50; ++i)
                        {
                            var funcId = this.DeviceAdapter.ReadParameterValue(
                                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(455, i)); // FBUserInstances.vi16FBld[]
                            if (!funcId.IsEqualTo(0))
                            {
                                this._usedFunctionBlockIds.Add(funcId.ToInt32());
                            }
                        }

                        // FBSysInstances only allow FuntionBlocks 'System1' to 'SysAccess7' 
                        // and one instance of 'TouchProbeX1'.
                        for (var i = 1; i <= 60; ++i)
                        {
                            var funcId = this.DeviceAdapter.ReadParameterValue(
                                this._toolBase.ModelFactory.CreateAddress<ICodeAddress>(458, i)); // FBSysInstances.vi16FBld[]
                            if (!funcId.IsEqualTo(0))
                            {
                                this._usedFunctionBlockIds.Add(funcId.ToInt32());
                            }
                        }
                    }
                }
                catch (CommunicationException e)
                {
                    // A failed read clears the list but keeps the old checksum, so the next call
                    // with the same checksum returns the empty list.
                    if (this._usedFunctionBlockIds != null)
                    {
                        this._usedFunctionBlockIds.Clear();
                    }

                    this._toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().
                        ShowQuietError("Searching used function blocks failed.", e);
                }

                return this._usedFunctionBlockIds != null ? this._usedFunctionBlockIds.AsReadOnly() : null;
            }
        }

        #endregion

        /// <summary>
        /// Gets the name of the file where the last configuration is written to.
        /// </summary>
        /// <value>The name of the last configuration file.</value>
        public string OscilloscopeLastSettingsFileName
        {
            get
            {
                return "LastConfiguration";
            }
        }

        /// <summary>
        /// Gets the device name under which the GDO Files are stored in the .lmx archive in the Virtual File System.
        /// </summary>
        /// <value>The name of the oscillogram group under which the data is stored in the archive.</value>
        public string OscillogramGroupName
        {
            get
            {
                return "GDO_Files";
            }
        }

        #region Time base related methods and properties

        /// <summary>
        /// Calculates all allowed time base values.
        /// </summary>
        /// <returns>A collection of allowed time bases.</returns>
        public IEnumerable<ulong> CalculateAllowedTimeBaseValues(IOscillogram oscillogram)
        {
            var items = new List<ulong>();

            if (oscillogram == null)
            {
                return items;
            }

            var mergedOscillogram = oscillogram as IMergedOscillogram;
            if (mergedOscillogram != null)
            {
                foreach (var channel in mergedOscillogram.Channels)
                {
                    if (channel.SignalSource != null)
                    {
                        // Merged oscillograms offer only the record time bases of their source
                        // oscillograms, without duplicates and sorted ascending.
                        var device = channel.ParentOscillogram.TimeBase;
                        var deviceOscillogram = channel.ParentOscillogram as IOnlineOscillogram;
                        if (deviceOscillogram != null)
                        {
                            device = deviceOscillogram.RecordSetup.TimeBase;
                        }

                        if (!items.Contains(device))
                        {
                            items.Add(device);
                        }
                    }
                }

                return items.OrderBy(x => x).ToArray();
            }

            // Same tenth-of-samples rule as the upload time base: a usable sample count of 1025 at
            // 1000000 ns gives (1025 - 1) * 100000 = 102400000 ns.
            var maxTime = (this.CalcMemUsage(oscillogram) - 1) * (oscillogram.SampleRate / 10);

            var possibleTimeValues = new[]
                                     {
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
                                         50000000000UL
                                     };

            var maxValue = maxTime;
            foreach (var value in possibleTimeValues)
            {
                // Steps above the longest recordable time are skipped.
                if (value < 20000000 || value > maxTime)
                {
                    continue;
                }

                items.Add(value);
                maxValue = value;
            }

            // Assure that the last item from the possible values does not assign memories used in
            // the device. This is assured by checking the last upper row item. When this item is not
            // equal to the maximum time of the available time slots, this value is added to the available
            // time bases.
            if (!maxTime.Equals(maxValue))
            {
                // The longest recordable time is offered as the last step when it is not itself
                // one of the fixed values.
                items.Add(maxTime);
            }

            return items.ToArray();
        }

        /// <summary>
        /// Calculates the memory usage.
        /// </summary>
        /// <param name="oscillogram">The oscillogram.</param>
        /// <returns>The memory usage.</returns>
        private uint CalcMemUsage(IOscillogram oscillogram)
        {
            // Calculate memory
            ushort byteCount = 0; // byte count of all channels
            ushort bitCount = 0;
            foreach (var channel in oscillogram.Channels)
            {
                if (channel.SignalSource == null)
                {
                    continue;
                }

                switch (channel.SignalSource.NumberSet.ByteLength)
                {
                    case 1:
                        bitCount ++;
                        byteCount ++;
                        break;
                    case 2:
                        byteCount += 2;
                        break;
                    case 4:
                        byteCount += 4;
                        break;
                }
            }

            if (byteCount > 0)
            {
                // Each one-byte channel costs one extra sample slot besides its byte; e.g. 8192
                // slots with one byte channel and one four-byte channel give (8192 - 1) / 5 = 1638
                // samples.
                return (uint)(this._maximumSampleCount - bitCount) / byteCount;
            }

            // no channels selected.
            return (uint)this._maximumSampleCount;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the connection state change event from the device adapter.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="Contracts.Adapter.ConnectionStateEventArgs"/> instance containing the event data.</param>
        private void DeviceAdapter_ConnectionStateChanged(object sender, ConnectionStateEventArgs args)
        {
            // Both closing and new connections empty the cache because the device description and
            // adapter collections may differ afterwards.
            if (args.ConnectionState == ConnectionState.Closed)
            {
                this._signalSourceCache.Clear();
            }

            if (args.ConnectionState == ConnectionState.Connected)
            {
                this._signalSourceCache.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Implements the scaling for the signal sources provided by the 8400 device facade.
        /// </summary>
        private struct Scaling
        {
            /// <summary>
            /// Gets or sets the identifier.
            /// </summary>
            /// <value>
            /// The identifier.
            /// </value>
            public string Id { get; set; }

            /// <summary>
            /// Gets or sets the numerator.
            /// </summary>
            /// <value>
            /// The numerator.
            /// </value>
            public int Numerator { get; set; }

            /// <summary>
            /// Gets or sets the denominator.
            /// </summary>
            /// <value>
            /// The denominator.
            /// </value>
            public int Denominator { get; set; }

            /// <summary>
            /// Gets or sets the offset.
            /// </summary>
            /// <value>
            /// The offset.
            /// </value>
            public INumber Offset { get; set; }

            /// <summary>
            /// Gets or sets the after comma.
            /// </summary>
            /// <value>
            /// The after comma.
            /// </value>
            public int AfterComma { get; set; }

            /// <summary>
            /// Gets or sets the info.
            /// </summary>
            /// <value>
            /// The info.
            /// </value>
            public string Info { get; set; } // Currently only with value FIX and CODE.

            /// <summary>
            /// Gets or sets the factor.
            /// </summary>
            /// <value>
            /// The factor.
            /// </value>
            public INumber Factor { get; set; }

            /// <summary>
            /// Gets or sets the name of the unit.
            /// </summary>
            /// <value>
            /// The name of the unit.
            /// </value>
            public string Unit { get; set; }

            /// <summary>
            /// Gets or sets the index of the scaling.
            /// </summary>
            /// <value>
            /// The index of the scaling.
            /// </value>
            public int ScalingIndex { get; set; } // Only for case of CODE.

            /// <summary>
            /// Gets or sets the sub index of the scaling.
            /// </summary>
            /// <value>
            /// The sub index of the scaling.
            /// </value>
            public int ScalingSub { get; set; } // Only for case of CODE.

            /// <summary>
            /// Gets or sets the address of the scaling parameter.
            /// </summary>
            /// <value>
            /// The address of the scaling parameter.
            /// </value>
            public IAddress ScalingParameterAddress { get; set; } // Code-address for CODE, <null> for FIX.
        }

    }

}

/*
 * Adapts the oscilloscope tool to one device model. It reports fixed limits (8 channels, sample
 * rates in steps of 62500 up to 100000000) and supplies signal source collections. It moves
 * recording settings and recorded data between an oscillogram and the device through
 * DeviceAdapter. WriteOscillogramSettings writes the settings as one parameter block, and
 * UploadOscillogramData reads them back from the same indexes, downloads the recorded data file
 * and hands each value series to a channel. Signal source collections other than the math formulas
 * are cached per name until RemoveSignalSourceFromCache drops them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Oscilloscope2.Tool.i900;

namespace Lanrovel.Oscilloscope2.Tool.i900.Device {
    /// <summary>
    /// Besides the adapter, the only state kept between calls is the signal source cache;
    /// everything else is read from or written to the device on each call.
    /// </summary>
    internal class DeviceFacadeI900 : IDeviceFacade {
        private readonly IToolBase _toolBase;
        private readonly INumberSet _uint16NumberSet;
        private readonly INumberSet _uint32NumberSet;
        private readonly INumberSet _byteNumberSet;
        private readonly INumberSet _sbyteNumberSet;
        private readonly INumberSet _int16NumberSet;

        private const string InternalVariablesCollectionName = "InternalVariables";
        private const string ParametersCollectionName = "DeviceParameters";
        private const string MathFormulasCollectionName = "Formulae";
        private const string OscillogramDeviceFilename = "OszData.bin";

        public DeviceFacadeI900(IToolBase toolBase, object deviceObject) {
            _toolBase = toolBase;

            // Each number set is looked up once by name; the one fetched under "INT" is the one
            // used for the trigger delay in WriteOscillogramSettings.
            _uint16NumberSet = _toolBase.GetNumberSet("UINT16");
            _uint32NumberSet = _toolBase.GetNumberSet("UINT32");
            _byteNumberSet = _toolBase.GetNumberSet("BYTE");
            _sbyteNumberSet = _toolBase.GetNumberSet("SBYTE");
            _int16NumberSet = _toolBase.GetNumberSet("INT");

            ContextObject = deviceObject;
            // The adapter is built for the same device object and does all reading, writing and
            // file transfer; Cleanup only forwards to it.
            DeviceAdapter = toolBase.FrameAdapterFactory.CreateDeviceAdapter(_toolBase, deviceObject);
        }

        /// <summary>
        /// Held weakly, so the facade does not keep the device object alive; once it is collected,
        /// ContextObject returns null.
        /// </summary>
        private WeakReference _contextObject = new WeakReference(null);

        public object ContextObject {
            get { return _contextObject.IsAlive ? _contextObject.Target : null; }
            private set { _contextObject = new WeakReference(value); }
        }

        public IDeviceAdapter DeviceAdapter { get; private set; }

        public void Cleanup() {
            DeviceAdapter.Cleanup();
        }

        public int ChannelCount {
            get { return 8; }
        }

        public ulong MaximumSampleRate {
            get { return 100000000; }
        }

        public ulong MinimumSampleRate {
            get { return 62500; }
        }

        public ReadOnlyCollection<ulong> DefaultSampleRates {
            get {
                // Fifteen rates, the multiples 1 to 15 of MinimumSampleRate, so every entry passes
                // ValidateSampleRate.
                return new ReadOnlyCollection<ulong>(new ulong[] { 62500, 125000, 187500, 250000, 312500, 375000, 437500, 500000, 562500, 625000, 687500, 750000, 812500, 875000, 937500 });
            }
        }

        public string SampleRateHintText {
            get {
                return Resources.SampleRateHintText;
            }
        }

        private readonly string[] _signalSourceCollectionNames1 = {
            ParametersCollectionName,
            MathFormulasCollectionName
        };

        private readonly string[] _signalSourceCollectionNames2 = {
            ParametersCollectionName,
            InternalVariablesCollectionName,
            MathFormulasCollectionName
        };

        /// <summary>
        /// Internal variables are offered only in manufacturer view mode, placed between the
        /// parameters and the math formulas.
        /// </summary>
        public IEnumerable<string> SignalSourceCollectionNames {
            get {
                return !_toolBase.IsManufacturerViewModeActive ? _signalSourceCollectionNames1 : _signalSourceCollectionNames2;
            }
        }

        /// <summary>
        /// Keyed by collection name; filled on the first successful load and emptied per name only
        /// by RemoveSignalSourceFromCache.
        /// </summary>
        private readonly Dictionary<string, ISignalSourceCollection> _signalSourceCache = new Dictionary<string, ISignalSourceCollection>();

        public ISignalSourceCollection GetSignalSourceCollection(string name, bool popUpAllowed) {
            // The math formulas collection is built fresh on every call and never cached: four
            // math sources, the first with its default operator, then multiplication, division and
            // root.
            if (name == MathFormulasCollectionName) {
                var signalSources = new List<ISignalSource>();
                var mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                signalSources.Add(mathSignalSource);
                mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                mathSignalSource.Operator = MathOperator.Multiplication;
                signalSources.Add(mathSignalSource);
                mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                mathSignalSource.Operator = MathOperator.Division;
                signalSources.Add(mathSignalSource);
                mathSignalSource = _toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                mathSignalSource.Operator = MathOperator.Root;
                signalSources.Add(mathSignalSource);
                return _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(name, signalSources);
            }

            // A cached collection is returned whatever the current view mode, so one cached under
            // the internal variables name while the mode was off stays in use until it is removed
            // from the cache.
            if (_signalSourceCache.Keys.Contains(name)) {
                return _signalSourceCache[name];
            }

            // Every name except internal variables in manufacturer mode is asked from the adapter
            // and its result cached as is.
            if (name != InternalVariablesCollectionName || !_toolBase.IsManufacturerViewModeActive) {
                var list = DeviceAdapter.GetSignalSourceCollection(name);
                _signalSourceCache.Add(name, list);
                return list;
            } else {
                // When the device is offline, null is returned and nothing is cached, so a later
                // call tries the download again.
                if (DeviceAdapter.ConnectionState != ConnectionState.Online) {
                    return null;
                }

                try {
                    // The symbol file is downloaded compressed, unpacked with LzwReader and parsed
                    // as XML by LoadVariables before it is cached.
                    var compresseddata = DeviceAdapter.UploadFile("OszSym.zip");
                    byte[] buffer = LzwReader.Unzip(compresseddata);
                    _signalSourceCache.Add(name, LoadVariables(name, buffer));
                    return _signalSourceCache[name];
                } catch (CommunicationException) {
                    return null;
                }
            }
        }

        public ISignalSourceCollection GetSignalSourceCollection(string name) {
            return GetSignalSourceCollection(name, true);
        }

        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections() {
            return GetAllSignalSourceCollections(true);
        }

        /// <summary>
        /// Names come from the tool base's facade, so the manufacturer mode decides which
        /// collections are included; with includeVirtualSignalSources false the math formulas are
        /// left out.
        /// </summary>
        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections(bool includeVirtualSignalSources) {
            var collections = new List<ISignalSourceCollection>();

            foreach (var name in _toolBase.DeviceFacade.SignalSourceCollectionNames) {
                try {
                    var collection = _toolBase.DeviceFacade.GetSignalSourceCollection(name);

                    if (!includeVirtualSignalSources && collection.Name == MathFormulasCollectionName) {
                        continue;
                    }

                    // Collections without any entries are omitted from the result.
                    if (collection.Any()) {
                        collections.Add(collection);
                    }
                } catch (Exception e) {
                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorWhileLoadingSignalSourceDefinitions, e);
                }
            }

            return collections.AsReadOnly();
        }

        /// <summary>
        /// Dropping the entry makes the next GetSignalSourceCollection call load that collection
        /// again.
        /// </summary>
        public void RemoveSignalSourceFromCache(string name) {
            if (_signalSourceCache.Keys.Contains(name)) {
                _signalSourceCache.Remove(name);
            }
        }

        public bool IsExternalSignalSourceFileLoadSupported {
            get {
                return false;
            }
        }

        /// <summary>
        /// Builds a collection of variable signal sources from the symbol XML; a bad entry is
        /// reported and skipped, while the remaining entries still load.
        /// </summary>
        ISignalSourceCollection LoadVariables(string listName, byte[] symbolFileContent) {
            var variableSignalSources = new List<ISignalSource>();
            var description = new XmlDocument();
            // With no resolver, external resources referenced by the document are not fetched
            // while loading.
            description.XmlResolver = null;

            using (var stream = new MemoryStream(symbolFileContent)) {
                description.Load(stream);
            }

            if (description == null) {
                throw new FileNotFoundException("Variables description content not found.");
            }

            // Only Var elements directly under a SymbolVarList element anywhere in the document
            // are read.
            var vars = description.SelectNodes("//SymbolVarList/Var");

            if (vars == null) {
                return _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(listName, variableSignalSources);
            }

            foreach (XmlElement v in vars) {
                try {
                    // A Var without a Text child is skipped silently; its Text is the signal name.
                    if (v?["Text"] == null) {
                        continue;
                    }

                    var name = v["Text"].InnerText;

                    // Offset must be a plain unsigned integer in invariant culture; otherwise the
                    // thrown exception is caught below, reported, and that entry is skipped.
                    if (!uint.TryParse(v.GetAttribute("Offset"), NumberStyles.Integer, CultureInfo.InvariantCulture, out var offset)) {
                        throw new InvalidDataException("Offset not defined.");
                    }

                    var address = (int)offset;
                    var type = v.GetAttribute("Type").ToUpperInvariant();
                    var varAddress = _toolBase.ModelFactory.CreateAddress<IVariableAddress>(address);
                    // The Type attribute is upper-cased before lookup, so number set names match
                    // regardless of case in the file.
                    var varNs = _toolBase.GetNumberSet(type);

                    if (varNs != null) {
                        var varAs = _toolBase.ModelFactory.CreateSignalSource<IScalableVariableSignalSource>(name, varNs, varAddress);
                        variableSignalSources.Add(varAs);
                    } else {
                        // An unknown type is reported with the type name and the entry is left
                        // out, while the loop continues.
                        _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(string.Format(_toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture, Resources.ErrorUnknownVariableNumberType, type));
                    }
                } catch (Exception e) {
                    // Any per-entry failure, such as a missing offset, is shown quietly with its
                    // message and does not stop the remaining entries.
                    _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(e.Message, e);
                }
            }


            var collection = _toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(listName, variableSignalSources);
            // Marks the collection so its sources are preferably resolved by symbol.
            collection.IsSymbolicResolvingPreferred = true;
            return collection;
        }

        public void StartRecording() {
            // Start and stop write the values 2 and 3 to the same UINT16 parameter.
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9732, 0), _uint16NumberSet.CreateNumber(2));
        }

        public void StopRecording() {
            DeviceAdapter.WriteParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9732, 0), _uint16NumberSet.CreateNumber(3));
        }

        /// <summary>
        /// Writes the recording settings as one parameter block, in the codes UploadOscillogramData
        /// reads them back from: sample rate, value count, trigger (type 1/2/3 for the edges Down,
        /// Up and Both on a channel, with its set point split in two words; 0 forced) and delay,
        /// and per channel its source type (1 internal variable, 3 parameter), address and bit.
        /// </summary>
        public void WriteOscillogramSettings(IOnlineOscillogram oscillogram) {
            if (oscillogram == null) {
                return;
            }

            // Local helper that builds an index address from an index and a subindex for the
            // writes below.
            IIndexAddress Code(int index, int subIndex) => _toolBase.ModelFactory.CreateAddress<IIndexAddress>(index, subIndex);
            var int32NumberSet = _toolBase.GetNumberSet("INT32");

            try {
                // Block mode is switched on before the first write, so the writes are sent
                // together by CommitWritingParameterValues.
                DeviceAdapter.IsParameterBlockWritingActive = true;
                DeviceAdapter.WriteParameterValue(Code(9733, 0), _uint32NumberSet.CreateNumber(oscillogram.SampleRate));
                DeviceAdapter.WriteParameterValue(Code(9734, 0), _uint32NumberSet.CreateNumber(oscillogram.ValueCount));

                if (oscillogram.Trigger is IChannelTrigger trigger && trigger.TriggerChannel?.SignalSource != null) {
                    // Down maps to 1 and Up to 2, and every other edge, Both included, maps to 3;
                    // UploadOscillogramData maps the codes back the same way.
                    var type = trigger.TriggerEdge == TriggerEdge.Down ? 1 : trigger.TriggerEdge == TriggerEdge.Up ? 2 : 3;
                    var numberSet = trigger.TriggerChannel.SignalSource.NumberSet;
                    var value = trigger.TriggerValue.ToDouble();
                    // Integer sources send the rounded value as a 64-bit pattern, 8-byte floats
                    // their double bits, and other floats their single bits in the low word.
                    // Example: integer -5 gives 0xFFFFFFFFFFFFFFFB.
                    ulong setPoint = !numberSet.IsFloat ? (ulong)Convert.ToInt64(value)
                        : numberSet.ByteLength == 8 ? (ulong)BitConverter.DoubleToInt64Bits(value)
                        : BitConverter.ToUInt32(BitConverter.GetBytes((float)value), 0);
                    DeviceAdapter.WriteParameterValue(Code(9735, 0), _uint16NumberSet.CreateNumber(trigger.TriggerChannel.Number));
                    DeviceAdapter.WriteParameterValue(Code(9744, 0), _byteNumberSet.CreateNumber(type));
                    // The low 32 bits go to subindex 1 and the high 32 bits to subindex 2; -5
                    // becomes 0xFFFFFFFB and 0xFFFFFFFF, and the upload joins them back to -5.
                    DeviceAdapter.WriteParameterValue(Code(9746, 1), _uint32NumberSet.CreateNumber((uint)(setPoint & 0xffffffff)));
                    DeviceAdapter.WriteParameterValue(Code(9746, 2), _uint32NumberSet.CreateNumber((uint)(setPoint >> 32)));
                } else {
                    // Trigger type 0 is written when there is no channel trigger with a signal
                    // source; the upload turns any type other than 1 to 3 into a forced trigger.
                    DeviceAdapter.WriteParameterValue(Code(9744, 0), _byteNumberSet.CreateNumber(0));
                }

                DeviceAdapter.WriteParameterValue(Code(9745, 0), _int16NumberSet.CreateNumber(oscillogram.Trigger.Delay));

                foreach (var channel in oscillogram.Channels) {
                    // Subindexes start at 1, so channel 0 uses subindex 1.
                    var subIndex = (int)channel.Number + 1;
                    // Empty and virtual channels are written as parameter channels at address 0.
                    var address = channel.SignalSource is IVirtualSignalSource ? null : channel.SignalSource?.Address;
                    var bitAddress = address as IIndexBitAddress;
                    // Source type 1 marks a variable address; every other case, null included, is
                    // written as 3.
                    DeviceAdapter.WriteParameterValue(Code(9747, subIndex), _uint32NumberSet.CreateNumber(address is IVariableAddress ? 1 : 3));
                    DeviceAdapter.WriteParameterValue(Code(9737, subIndex), _uint32NumberSet.CreateNumber(address?.Value ?? 0));
                    // Each channel owns two subindexes of this index, 2n+1 and 2n+2 (channel 0: 1
                    // and 2, channel 1: 3 and 4). The first is always -1, and the second is 0 only
                    // for a bit address. The upload treats either value other than -1 as a bit
                    // address.
                    DeviceAdapter.WriteParameterValue(Code(9748, ((int)channel.Number * 2) + 1), int32NumberSet.CreateNumber(-1));
                    DeviceAdapter.WriteParameterValue(Code(9748, ((int)channel.Number + 1) * 2), int32NumberSet.CreateNumber(bitAddress != null ? 0 : -1));
                    DeviceAdapter.WriteParameterValue(Code(9749, subIndex), _uint32NumberSet.CreateNumber(bitAddress?.BitIndex ?? 0));
                }

                // Reached only when every write succeeded; if a write throws, nothing is
                // committed.
                DeviceAdapter.CommitWritingParameterValues();
            } finally {
                // Block mode is reset even on failure, so later single writes are not held back.
                DeviceAdapter.IsParameterBlockWritingActive = false;
            }
        }

        public OscilloscopeStates ReadOscilloscopeStatus() {
            try {
                // A communication failure is reported quietly and becomes the Error state instead
                // of an exception.
                return TranslateDeviceValue(DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9750, 0)));
            } catch (CommunicationException e) {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorReadingOscilloscopeState, e);
                return OscilloscopeStates.Error;
            }
        }

        public OscilloscopeStates TranslateDeviceValue(INumber number) {
            if (number == null) {
                throw new ArgumentNullException(nameof(number));
            }

            // Each set status bit adds a flag. Example: 0x0B (bits 0, 1, 3) gives Ready, Armed and
            // Recording; a value with only bit 5 set stays Undefined.
            var statusValue = Convert.ToUInt32(number.Value, CultureInfo.InvariantCulture);
            var state = OscilloscopeStates.Undefined;

            if (IsBitSet(statusValue, 0)) {
                state |= OscilloscopeStates.Ready;
            }

            if (IsBitSet(statusValue, 1)) {
                state |= OscilloscopeStates.Armed;
            }

            if (IsBitSet(statusValue, 2)) {
                state |= OscilloscopeStates.Triggered;
            }

            if (IsBitSet(statusValue, 3)) {
                state |= OscilloscopeStates.Recording;
            }

            // Bit 4 sets the same Recording flag as bit 3, so either one reports recording; bit 5
            // and bits above 6 are ignored.
            if (IsBitSet(statusValue, 4)) {
                state |= OscilloscopeStates.Recording;
            }

            if (IsBitSet(statusValue, 6)) {
                state |= OscilloscopeStates.DataLoss;
            }

            return state;
        }

        public bool CheckIfDeviceIsRecording() {
            return CheckIfDeviceIsRecording(ReadOscilloscopeStatus());
        }

        public bool CheckIfDeviceIsRecording(OscilloscopeStates state) {
            if (state == OscilloscopeStates.Undefined) {
                return false;
            }

            return !(state.HasFlag(OscilloscopeStates.DataLoss) || state.HasFlag(OscilloscopeStates.Recording) || state.HasFlag(OscilloscopeStates.Ready));
        }

        public bool CheckIfRecordingConfigurationIsAllowed() {
            return true;
        }

        /// <summary>
        /// Tests one bit with an int shift, which is valid for bit numbers 0 to 30.
        /// </summary>
        private static bool IsBitSet(uint statusValue, short bitNumber) {
            return (statusValue & (1 << bitNumber)) != 0;
        }

        /// <summary>
        /// The settings are only available together with the data, so this runs the full data
        /// upload.
        /// </summary>
        public void UploadOscillogramSettings(IOnlineOscillogram oscillogram) {
            UploadOscillogramData(oscillogram);
        }

        public void UploadOscillogramData(IOnlineOscillogram oscillogram) {
            // These two checks throw to the caller; failures inside the try are shown to the user
            // instead of thrown.
            if (oscillogram == null) {
                throw new ArgumentNullException(nameof(oscillogram));
            }

            if (oscillogram.ValueCount == 0u) {
                throw new ArgumentException("Sample value count is configured as 0.", nameof(oscillogram));
            }

            try {
                // The wait cursor is set before the download and restored in finally on every
                // path.
                _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

                var oscillogramDocument = GetOscillogramFromDevice();

                _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Wait;

                if (oscillogramDocument.HasError || !oscillogramDocument.IsOscillogramValid) {
                    throw new FileLoadException(Resources.ErrorInvalidData);
                }

                if (oscillogramDocument.NumberOfMeasuredValues == 0u) {
                    throw new FileLoadException(Resources.ErrorNoValues);
                }

                oscillogram.UploadTime = DateTime.Now;
                oscillogram.CheckSum = oscillogramDocument.CheckSum;

                // Sample rate and value count are read back from the device, not taken from the
                // oscillogram, so the result reflects what was actually recorded.
                oscillogram.SampleRate = (ulong)(uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9733, 0)).Value;
                var timeBase = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9734, 0)).Value;
                // Time base is (value count - 1) * sample rate / 10. Example: 2048 values at 62500
                // give 2047 * 62500 / 10 = 12793750.
                oscillogram.TimeBase = Convert.ToUInt64(Convert.ToDouble(timeBase - 1u) * oscillogram.SampleRate / 10.0);
                oscillogram.ViewTimeBase = oscillogram.TimeBase;

                // Parameters are fetched once for all channels; internal variables are fetched
                // lazily, only when a channel needs one.
                var parameters = GetSignalSourceCollection(ParametersCollectionName);
                ISignalSourceCollection variables = null;

                foreach (var channel in oscillogram.Channels) {
                    var address = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9737, (int)channel.Number + 1)).ToInt32();
                    var channelType = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9747, (int)channel.Number + 1)).ToInt32();
                    var invUsed = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9748, ((int)channel.Number * 2) + 1));
                    // A channel counts as bit-addressed when either of its two subindex values at
                    // 9748 is not -1, matching what WriteOscillogramSettings writes.
                    var usesByteIndex = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9748, ((int)(channel.Number + 1) * 2))).ToInt32() != -1 || invUsed.ToInt32() != -1;
                    var bitIndex = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9749, (int)channel.Number + 1));

                    if (channelType == 1) {
                        // The source is replaced when the channel has none, holds a virtual source
                        // while the device reports a nonzero address, or holds a different
                        // address; otherwise the current source and its settings are kept.
                        if (channel.SignalSource == null || ((channel.SignalSource is IVirtualSignalSource) && address != 0) || channel.SignalSource.Address.Value != address) {
                            if (variables == null) {
                                // Internal variables load only in manufacturer view mode, so the
                                // mode is switched on for the lookup and put back, also when
                                // the lookup throws.
                                var internalFlag = _toolBase.IsManufacturerViewModeActive;
                                _toolBase.IsManufacturerViewModeActive = true;
                                try {
                                    variables = GetSignalSourceCollection(InternalVariablesCollectionName);
                                } finally {
                                    _toolBase.IsManufacturerViewModeActive = internalFlag;
                                }
                            }

                            // Lookup by variable address; the clone gives the channel its own
                            // instance, and an unknown address leaves the channel with no source.
                            var signalSource = variables[_toolBase.ModelFactory.CreateAddress<IVariableAddress>((int)address)];
                            signalSource = signalSource?.Clone();
                            channel.SignalSource = signalSource;
                        }
                    } else if (channelType == 3) {
                        if (channel.SignalSource == null || ((channel.SignalSource is IVirtualSignalSource) && address != 0) || channel.SignalSource.Address.Value != address) {
                            IIndexAddress signalAddress;

                            // Parameter sources are looked up by a plain index address, or by
                            // index and bit when the channel is bit-addressed. Channel types other
                            // than 1 and 3 leave the channel unchanged.
                            if (!usesByteIndex) {
                                signalAddress = _toolBase.ModelFactory.CreateAddress<IIndexAddress>((int)address);
                            } else {
                                signalAddress = _toolBase.ModelFactory.CreateAddress<IIndexBitAddress>((int)address, bitIndex.ToInt32());
                            }

                            var signalSource = parameters[signalAddress];
                            signalSource = signalSource?.Clone();
                            channel.SignalSource = signalSource;
                        }
                    }
                }

                var triggerType = (byte)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9744, 0)).ToInt32();
                ITrigger trigger;

                // Codes 1 to 3 rebuild a channel trigger with the edge mapping used when writing;
                // any other code gives a forced trigger.
                if (triggerType == 1 || triggerType == 2 || triggerType == 3) {
                    var channelTrigger = _toolBase.ModelFactory.CreateTrigger<IChannelTrigger>();
                    // The stored channel number is used directly as the index into the
                    // oscillogram's channels.
                    var triggerChannelIndex = (uint)DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9735, 0)).ToInt32();
                    channelTrigger.TriggerChannel = oscillogram.Channels[triggerChannelIndex];
                    channelTrigger.TriggerEdge = (triggerType == 1) ? TriggerEdge.Down : ((triggerType == 2) ? TriggerEdge.Up : TriggerEdge.Both);

                    var sp1 = Convert.ToUInt32(DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9746, 1)).Value, CultureInfo.InvariantCulture);
                    var sp2 = Convert.ToUInt32(DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9746, 2)).Value, CultureInfo.InvariantCulture);
                    // Joins the high word (subindex 2) above the low word (subindex 1) into the
                    // 64-bit set point written by WriteOscillogramSettings.
                    ulong spValue = sp2;
                    spValue <<= 32;
                    spValue |= sp1;

                    if (channelTrigger.TriggerChannel.SignalSource.NumberSet.IsFloat) {
                        if (channelTrigger.TriggerChannel.SignalSource.NumberSet.ByteLength == 8) {
                            var setPointVal = BitConverter.Int64BitsToDouble((long)spValue);
                            channelTrigger.TriggerValue = _toolBase.CreateNumber(setPointVal);
                        } else if (channelTrigger.TriggerChannel.SignalSource.NumberSet.ByteLength == 4) {
                            // A 4-byte float is rebuilt from the low word only, since only the low
                            // word carries the single bits.
                            var setPointVal = BitConverter.ToSingle(BitConverter.GetBytes(sp1), 0);
                            channelTrigger.TriggerValue = _toolBase.CreateNumber(setPointVal);
                        }
                    } else {
                        // Integer set points are read back as a signed value, so a high word of
                        // all ones restores a negative number.
                        channelTrigger.TriggerValue = _toolBase.CreateNumber((long)spValue);
                    }

                    channelTrigger.Delay = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9745, 0)).ToInt32();
                    Tools.InitializeTriggerSetPointValue(_toolBase, channelTrigger, 3);
                    trigger = channelTrigger;
                } else {
                    trigger = _toolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                    trigger.Delay = DeviceAdapter.ReadParameterValue(_toolBase.ModelFactory.CreateAddress<IIndexAddress>(9745, 0)).ToInt32();
                }

                // The trigger index is made relative to the start index; when the start lies after
                // the trigger, the data wrapped, and the value count is added. Example: trigger
                // 100, start 500, 2048 values give 100 + 2048 - 500 = 1648.
                var triggerPoint = oscillogramDocument.TriggerIndex + (oscillogramDocument.StartIndex > oscillogramDocument.TriggerIndex ? oscillogramDocument.NumberOfMeasuredValues : 0);
                triggerPoint -= oscillogramDocument.StartIndex;
                trigger.TriggerIndex = (int)triggerPoint;
                Tools.InitializeTriggerSetPointValue(_toolBase, trigger as ITriggerWithValue, 3);
                oscillogram.Trigger = trigger;

                oscillogram.IsUploaded = true;
                // The setup is backed up after the trigger and channels are set, but before any
                // recorded values are assigned.
                oscillogram.BackupSetup();

                using (var channelsEnumerator = oscillogram.Channels?.GetEnumerator()) {
                    if (channelsEnumerator != null) {
                        // Positions the enumerator on the first channel; each value series then
                        // goes to the next channel that has a non-virtual source.
                        channelsEnumerator.MoveNext();

                        foreach (var values in oscillogramDocument.RecordedValues) {
                            try {
                                // Channels without a source or with a virtual one get no series
                                // and are skipped.
                                while (channelsEnumerator.Current != null && (channelsEnumerator.Current.SignalSource == null || (channelsEnumerator.Current.SignalSource is IVirtualSignalSource))) {
                                    channelsEnumerator.MoveNext();
                                }

                                // More series than usable channels: the error is reported quietly
                                // and the remaining series go nowhere.
                                if (channelsEnumerator.Current == null) {
                                    throw new InvalidDataException("Configured channels do not match the channels in oscillogram data file.");
                                }

                                // When the number set of a series differs by name from the
                                // channel's, each value is converted to the channel's number set.
                                if (channelsEnumerator.Current.SignalSource.NumberSet.ToString() != values[0].Value.NumberSet.ToString()) {
                                    foreach (var value in values) {
                                        value.Value = channelsEnumerator.Current.SignalSource.NumberSet.CreateNumber(value.Value);
                                    }
                                }

                                channelsEnumerator.Current.RecordedValues = values;
                            } catch (Exception e) {
                                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(e.Message, e);
                            }
                            channelsEnumerator.MoveNext();
                        }
                    }
                }

                oscillogram.DeviceIdentificationData = _toolBase.DeviceFacade.DeviceAdapter.DeviceIdentificationData;

                // The upload counts as unchanged, so the user is not asked to keep it as an edit.
                oscillogram.IsChangedByUser = false;
                oscillogram.InitializeCursorPositions();
            } catch (CommunicationException e) {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram + "\n" + e.Message);
            } catch (FileLoadException e) {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram + "\n" + e.Message);
            } catch (Exception e) {
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram, e);
            } finally {
                _toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Default;
            }
        }

        private OscillogramDocument GetOscillogramFromDevice() {
            try {
                var buffer = DeviceAdapter.UploadFile(OscillogramDeviceFilename);
                // An empty download gives null rather than a document.
                return buffer.Length != 0 ? new OscillogramDocument(_toolBase, buffer) : null;
            } catch (FileTransferException e) {
                // A transfer failure is shown quietly and also gives null.
                _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorUploadingOscillogram, e);
                return null;
            }
        }

        public bool CheckIfOscillogramIsAvailable() {
            // Data counts as available only when the device file is larger than 64 bytes.
            return DeviceAdapter.GetFileSize(OscillogramDeviceFilename) > 64u;
        }

        public bool ValidateSampleRate(ulong sampleRate) {
            // A rate must be a multiple of 62500 and within the range. Example: 125000 passes,
            // 100000 fails (remainder 37500), and 0 fails the range check.
            if (sampleRate % MinimumSampleRate != 0) {
                return false;
            }

            if (sampleRate >= MinimumSampleRate && sampleRate <= MaximumSampleRate) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Always returns two triggers, forced first and channel second; the active trigger takes
        /// its own slot, so its settings are kept, and a new trigger fills the other slot.
        /// </summary>
        public ReadOnlyCollection<ITrigger> CreateTriggerSet(ITrigger activeTrigger) {
            var set = new List<ITrigger>();

            if (activeTrigger is IForcedTrigger) {
                set.Add(activeTrigger);
            } else {
                set.Add(_toolBase.ModelFactory.CreateTrigger<IForcedTrigger>());
            }

            if (activeTrigger is IChannelTrigger) {
                set.Add(activeTrigger);
            } else {
                set.Add(_toolBase.ModelFactory.CreateTrigger<IChannelTrigger>());
            }

            return set.AsReadOnly();
        }

        /// <summary>
        /// Builds a new list on every read, offering all three edges.
        /// </summary>
        public IEnumerable<TriggerEdge> AllowedTriggerEdges {
            get {
                return new List<TriggerEdge>{ TriggerEdge.Down, TriggerEdge.Up, TriggerEdge.Both }.AsReadOnly();
            }
        }

        public string TriggerConditionLabel {
            get { return string.Empty; }
        }

        public ReadOnlyCollection<string> SystemEventNames {
            get {
                var list = new string[] { };
                return new ReadOnlyCollection<string>(list);
            }
        }

        public string OscilloscopeLastSettingsFileName {
            get {
                return "LastConfiguration";
            }
        }

        public string OscillogramGroupName {
            get {
                return "GDO_Files";
            }
        }

        /// <summary>
        /// Candidate time bases offered by CalculateAllowedTimeBaseValues; each is rounded down to
        /// suit the sample rate there.
        /// </summary>
        readonly ulong[] _presetValues = {
            62500, 100000, 500000, 1000000, 2000000, 5000000, 10000000, 20000000, 50000000, 100000000, 200000000, 500000000, 1000000000, 2000000000, 5000000000, 10000000000, 20000000000, 50000000000
        };

        /// <summary>
        /// Returns an empty list for null, the distinct channel time bases for a merged
        /// oscillogram, and otherwise presets below the maximum plus the maximum itself.
        /// </summary>
        public IEnumerable<ulong> CalculateAllowedTimeBaseValues(IOscillogram oscillogram) {
            var result = new List<ulong>();

            if (oscillogram == null) {
                return result;
            }

            // Only channels with a source count; a channel from an online oscillogram uses its
            // record setup's time base, and duplicates are dropped before sorting ascending.
            if (oscillogram is IMergedOscillogram mergedOscillogram) {
                foreach (var channel in mergedOscillogram.Channels) {
                    if (channel.SignalSource != null) {
                        var timeBase = channel.ParentOscillogram.TimeBase;

                        if (channel.ParentOscillogram is IOnlineOscillogram chOscilloscope) {
                            timeBase = chOscilloscope.RecordSetup.TimeBase;
                        }

                        if (!result.Contains(timeBase)) {
                            result.Add(timeBase);
                        }
                    }
                }

                return result.OrderBy(x => x).ToArray();
            }

            // Maximum value count from the device description, or 2048 when any part of the chain
            // is missing.
            ulong recMaxLen = (uint)(_toolBase?.DeviceFacade?.DeviceAdapter?.GetDescriptionPropertyValue("i950.MaximumOfRecordingValuesCount")?.Value ?? 2048u);

            // The count is reduced by one to match the (value count - 1) scaling used when
            // uploading; zero stays zero.
            if (recMaxLen > 0) {
                recMaxLen--;
            }

            // Same sample-count scaling as the upload. Example: 2047 at 62500 gives 12793750.
            var maxTimebase = recMaxLen * oscillogram.SampleRate / 10ul;

            foreach (var item in _presetValues) {
                // A new oscillogram has no sample rate yet: it is offered no preset.
                if (oscillogram.SampleRate == 0) {
                    continue;
                }

                // Rounds item * 10 down to a multiple of the sample rate, then divides by 10.
                // Example: item 100000 at 62500 gives 1000000 % 62500 = 0, so 100000.
                var remainder = item * 10ul % oscillogram.SampleRate;
                var nano = (item * 10ul - remainder) / 10ul;

                // Keeps presets from 2000000 up to, but not including, the maximum. Example: with
                // 12793750 at 62500, the presets 2000000, 5000000 and 10000000 remain.
                if (nano >= 200 * 10000 && nano < maxTimebase) {
                    result.Add(nano);
                }
            }

            // The maximum is always appended last, so even a new oscillogram with a zero sample
            // rate gets one entry (0).
            result.Add(maxTimebase);
            return result.ToArray();
        }
    }
}

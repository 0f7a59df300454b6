/*
 * Connects the oscilloscope tool to one target device through the device adapter created in the
 * constructor. It reports fixed capabilities: 8 channels, and sample rates that are multiples of
 * 125000 up to 100000000. It serves signal source collections, building the math collection fresh
 * on each call and caching the device collections by name. Recording settings are written to
 * sub-indices of parameter 9752, and UploadOscillogramData reads the same sub-indices back, so the
 * two methods must keep the same layout. Recording starts and stops by writing 1 or 0 to sub-index
 * 1, and the status read from that sub-index becomes state flags. The upload also reads the sample
 * buffer in 128-byte chunks from parameter 9753, checks it when the device offers a checksum, and
 * splits it into per-channel values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanrovel.Oscilloscope2.Common;

namespace Lanrovel.Oscilloscope2.Tool.i500.Device
{
    using System.Collections.ObjectModel;
    using System.Globalization;

    using Lanrovel.Oscilloscope2.Contracts;
    using Lanrovel.Oscilloscope2.Contracts.Adapter;
    using Lanrovel.Oscilloscope2.Contracts.Exceptions;
    using Lanrovel.Oscilloscope2.Contracts.Model.Data;
    using Lanrovel.Oscilloscope2.Contracts.Model.Device;
    using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
    using Lanrovel.Oscilloscope2.Contracts.View;
    using Lanrovel.Oscilloscope2.Tool.i500.Model;
    using Lanrovel.Oscilloscope2.Tool.i500.Presenter;

    /// <summary>
    /// Provides central access to communication with target device.
    /// </summary>
    internal class DeviceFacadeI500 : IDeviceFacade
    {
        #region Instance capsule

        /// <summary>
        /// The tool base.
        /// </summary>
        private readonly IToolBase toolBase;

        /// <summary>
        /// The uint16NumberSet.
        /// </summary>
        private readonly INumberSet uint16NumberSet;

        /// <summary>
        /// The uint32NumberSet.
        /// </summary>
        private readonly INumberSet uint32NumberSet;

        /// <summary>
        /// The int32NumberSet
        /// </summary>
        private readonly INumberSet int32NumberSet;

        /// <summary>
        /// The name of the device parameters collection.
        /// </summary>
        private const string ParametersCollectionName = "DeviceParameters";

        /// <summary>
        /// The name of the collection with all device parameters.
        /// </summary>
        private const string AllParametersCollectionName = "AllDeviceParameters";

        /// <summary>
        /// The name of the math formulas collection.
        /// </summary>
        private const string MathFormulasCollectionName = "Formulae";
        #endregion

        #region Private fields
        /// <summary>
        /// The contextObject.
        /// </summary>
        private WeakReference contextObject = new WeakReference((object)null);

        /// <summary>
        /// The signal source cache.
        /// </summary>
        private readonly Dictionary<string, ISignalSourceCollection> signalSourceCache = new Dictionary<string, ISignalSourceCollection>();

        /// <summary>
        /// The <see cref="signalSourceCollectionNames1"/>.
        /// </summary>
        private readonly string[] signalSourceCollectionNames1 = new[] { ParametersCollectionName, MathFormulasCollectionName };

        /// <summary>
        /// Used instead of signalSourceCollectionNames1 while the tool base is in manufacturer view
        /// mode, so that mode lists AllDeviceParameters in place of DeviceParameters.
        /// </summary>
        private readonly string[] signalSourceCollectionNames2 = new[] { AllParametersCollectionName, MathFormulasCollectionName };

        /// <summary>
        /// The preset values.
        /// </summary>
        private readonly ulong[] presetValues = { 125000, 200000, 500000, 1000000, 2000000, 5000000, 10000000, 20000000, 50000000, 100000000, 200000000, 500000000, 1000000000, 2000000000, 5000000000, 10000000000, 20000000000, 50000000000 };

        #endregion

        #region Initialization
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceFacadeI500"/> class.
        /// </summary>
        /// <param name="toolBase">
        /// The tool base.
        /// </param>
        /// <param name="deviceObject">
        /// The device object.
        /// </param>
        public DeviceFacadeI500(IToolBase toolBase, object deviceObject)
        {
            this.toolBase = toolBase;
            // The number sets are fetched once by name. UINT16 is used for start and stop, UINT32
            // for counts, the sample rate code and the autoscale mask, and INT32 for trigger
            // fields and channel slots.
            this.uint16NumberSet = this.toolBase.GetNumberSet("UINT16");
            this.uint32NumberSet = this.toolBase.GetNumberSet("UINT32");
            this.int32NumberSet = this.toolBase.GetNumberSet("INT32");

            // The setter wraps the device object in a WeakReference, so the facade does not keep
            // it alive. The adapter on the next line gets the same object directly.
            this.ContextObject = deviceObject;
            this.DeviceAdapter = toolBase.FrameAdapterFactory.CreateDeviceAdapter(this.toolBase, deviceObject);
        }
        #endregion

        #region Interface implementation

        /// <summary>
        /// The context object.
        /// </summary>
        public object ContextObject
        {
            get
            {
                // Once the device object has been collected, the property yields null instead of a
                // dead target.
                if (!contextObject.IsAlive) return null;
                return contextObject.Target;
            }

            // Each assignment replaces the weak reference; only the constructor assigns it.
            private set => contextObject = new WeakReference(value);
        }

        /// <summary>
        /// The device adapter.
        /// </summary>
        public IDeviceAdapter DeviceAdapter { get; }

        /// <summary>
        /// Cleans up the device adapter.
        /// </summary>
        public void Cleanup()
        {
            // Only the adapter is cleaned up; signalSourceCache keeps its entries.
            this.DeviceAdapter.Cleanup();
        }

        /// <summary>
        /// The number of channels.
        /// Always 8.
        /// </summary>
        public int ChannelCount => 8;

        /// <summary>
        /// The maximum sample rate.
        /// Always 100.000.000
        /// </summary>
        public ulong MaximumSampleRate => 100000000;

        /// <summary>
        /// The minimum sample rate.
        /// Always 125.000
        /// </summary>
        public ulong MinimumSampleRate => 125000;

        /// <summary>
        /// Default sample rates target device supports >= MinimumSampleRate.
        /// </summary>
        public ReadOnlyCollection<ulong> DefaultSampleRates => new ReadOnlyCollection<ulong>(new ulong[] { 125000, 250000, 375000, 500000, 625000, 750000, 875000 });

        /// <summary>
        /// The hint text regarding valid sample rates.
        /// </summary>
        public string SampleRateHintText => Resources.SampleRateHintText;

        /// <summary>
        /// The names of SourceCollections.
        /// </summary>
        public IEnumerable<string> SignalSourceCollectionNames => this.toolBase.IsManufacturerViewModeActive ? this.signalSourceCollectionNames2 : this.signalSourceCollectionNames1;

        /// <summary>
        ///     Gets the signal source collection by name.
        /// </summary>
        /// <param name="name">
        ///     The name.
        /// </param>
        /// <param name="popUpAllowed">
        ///     The pop up Allowed.
        /// </param>
        /// <returns>
        ///     Returns a signal source collection.
        /// </returns>
        public ISignalSourceCollection GetSignalSourceCollection(string name, bool popUpAllowed)
        {
            ISignalSourceCollection signalSourceCollection;

            // The math collection is rebuilt on every call and never cached. It holds four math
            // sources: the first with the factory's default operator, then And, Or and Xor.
            if (name == MathFormulasCollectionName)
            {
                var collection = new List<ISignalSource>();

                var sourceAnd = this.toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                collection.Add(sourceAnd);

                sourceAnd = this.toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                sourceAnd.Operator = MathOperator.And;
                collection.Add(sourceAnd);

                sourceAnd = this.toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                sourceAnd.Operator = MathOperator.Or;
                collection.Add(sourceAnd);

                sourceAnd = this.toolBase.ModelFactory.CreateSignalSource<IMathSignalSource>();
                sourceAnd.Operator = MathOperator.Xor;
                collection.Add(sourceAnd);

                return this.toolBase.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>(name, collection);
            }

            // The adapter is asked only on a cache miss, so repeated calls return the same
            // collection object.
            signalSourceCollection = this.signalSourceCache.Keys.Contains(name) ? this.signalSourceCache[name] : this.DeviceAdapter.GetSignalSourceCollection(name);

            // A null result is not cached, so a missing collection is requested from the adapter
            // again on the next call. A non-null collection stays cached until
            // RemoveSignalSourceFromCache drops it.
            if (!this.signalSourceCache.Keys.Contains(name) && signalSourceCollection != null) this.signalSourceCache.Add(name, signalSourceCollection);

            return signalSourceCollection;
        }

        /// <summary>
        /// Gets the signal source collection by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        /// Returns a signal source collection.
        /// </returns>
        public ISignalSourceCollection GetSignalSourceCollection(string name)
        {
            // Same as the two-argument overload with popUpAllowed set to true.
            return this.GetSignalSourceCollection(name, true);
        }

        /// <summary>
        /// Returns the access sources to all names.
        /// </summary>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections()
        {
            return this.GetAllSignalSourceCollections(true);
        }

        /// <summary>
        /// Returns the access sources to all names.
        /// </summary>
        /// <param name="includeVirtualSignalSources">
        /// If value is false, virtual sources will be removed from returned signal source collections list.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/>.
        /// </returns>
        public ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections(bool includeVirtualSignalSources)
        {
            var returnValue = new List<ISignalSourceCollection>();
            // Both the names and the collections come through toolBase.DeviceFacade, and the names
            // depend on the manufacturer view mode at the moment of the call.
            foreach (var collectionName in this.toolBase.DeviceFacade.SignalSourceCollectionNames)
            {
                try
                {
                    // A null collection fails at the Name check below. Like any other exception,
                    // it is reported quietly and that name is skipped, so one failing collection
                    // does not stop the others from loading.
                    var collection = this.toolBase.DeviceFacade.GetSignalSourceCollection(collectionName);
                    if (!includeVirtualSignalSources && collection.Name == MathFormulasCollectionName)
                    {
                        continue;
                    }

                    // Empty collections are left out of the result.
                    if (collection.Any())
                    {
                        returnValue.Add(collection);
                    }
                }
                catch (Exception e)
                {
                    this.toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorWhileLoadingSignalSourceDefinitions, e);
                }
            }
            return returnValue.AsReadOnly();
        }

        /// <summary>
        /// Drops a cached device collection so the next GetSignalSourceCollection call asks the
        /// adapter again. Names that are not cached are ignored.
        /// </summary>
        public void RemoveSignalSourceFromCache(string name)
        {
            if (this.signalSourceCache.Keys.Contains(name))
            {
                this.signalSourceCache.Remove(name);
            }
        }

        /// <summary>
        /// Gets a value indicating if an external signal source file (configuration or validation) can be loaded into this target device.
        /// </summary>
        public bool IsExternalSignalSourceFileLoadSupported => false;

        /// <summary>
        /// Sumup size of all channels.
        /// </summary>
        /// <returns>
        /// Sumup size of all channels.
        /// </returns>
        private uint SumUpChannelsDataSize(IOscillogram oscillogram)
        {
            // Adds up the byte lengths of every channel that takes space in a sample row. Empty
            // and virtual channels add nothing. For example, two UINT16 channels and one UINT32
            // channel give 2 + 2 + 4 = 8.
            var totalWordSize = 0U;
            foreach (var channel in oscillogram.Channels)
            {
                if (channel?.SignalSource != null && !(channel.SignalSource is IVirtualSignalSource))
                {
                    totalWordSize += channel.SignalSource.NumberSet.ByteLength;
                }
            }
            return totalWordSize;
        }

        /// <summary>
        /// Writes the recording settings as one parameter block, in the sub-indices of 9752 that
        /// UploadOscillogramData reads them back from: the sample rate as a zero-based multiple of
        /// MinimumSampleRate (8); the value count split by the delay into the values before and
        /// after the trigger (5, 6, 7); the trigger (2 condition: -1 for a whole parameter, else
        /// the mask of its bit; 3 edge code; 4 value; 9 source as index and sub-index; a forced
        /// trigger as 0, 20, 0); each channel's parameter as index, sub-index and bit width; and
        /// the channels in autoscale mode (32, bit 15 + the channel's number).
        /// </summary>
        public void WriteOscillogramSettings(IOnlineOscillogram oscillogram)
        {
            // A null oscillogram writes nothing and raises no error.
            if (oscillogram == null)
            {
                return;
            }

            // Builds the address of a sub-index of parameter 9752.
            IIndexAddress Code(int subIndex) => this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, subIndex);
            // Puts the index in bits 31 to 16, the sub-index in bits 15 to 8 and the bit count in
            // bits 7 to 0. For example, index 0x2000, sub-index 3 and 16 bits give 0x20000310.
            uint Packed(IIndexAddress address, uint bits) => (uint)((address.Index & 0xFFFF) << 16) | (uint)((address.SubIndex & 0xFF) << 8) | (bits & 0xFF);

            try
            {
                // Block mode is switched on before the first write and switched off in the
                // finally, so it is never left on after a failed write.
                // CommitWritingParameterValues is reached only when every write before it
                // succeeded.
                this.DeviceAdapter.IsParameterBlockWritingActive = true;
                // The sample rate is stored as a zero-based step. For example, 1000000 / 125000 -
                // 1 = 7, and 125000 gives 0. Integer division drops any remainder of a rate that
                // is not a multiple of 125000.
                this.DeviceAdapter.WriteParameterValue(Code(8), this.uint32NumberSet.CreateNumber(oscillogram.SampleRate / this.MinimumSampleRate - 1));

                // Inverse of the upload's count (5 + 6 - 7) and delay (7 before, 6 after the
                // trigger, in percent of the count).
                var count = oscillogram.ValueCount;
                var delay = oscillogram.Trigger.Delay;
                // Example with a count of 1000 and a delay of 25: actualIndex = 25 * 1000 / 100 -
                // 1 = 249 and lastValue = 0, so sub-index 5 gets 1249. With a delay of -10:
                // lastValue = 99 and actualIndex = 0, so sub-index 5 gets 901. A delay of 0 writes
                // the count itself, with 0 in sub-indices 6 and 7.
                var actualIndex = delay > 0 ? (uint)(delay * count / 100) - 1 : 0u;
                var lastValue = delay < 0 ? (uint)(-delay * count / 100) - 1 : 0u;
                this.DeviceAdapter.WriteParameterValue(Code(5), this.uint32NumberSet.CreateNumber(count - lastValue + actualIndex));
                this.DeviceAdapter.WriteParameterValue(Code(6), this.uint32NumberSet.CreateNumber(lastValue));
                this.DeviceAdapter.WriteParameterValue(Code(7), this.uint32NumberSet.CreateNumber(actualIndex));

                // A forced trigger, or a source whose address is not an index address, falls
                // through to the 0, 20, 0 branch.
                var trigger = oscillogram.Trigger as ISignalSourceTrigger;
                var triggerAddress = trigger?.SignalSource?.Address as IIndexAddress;
                if (triggerAddress != null)
                {
                    var bitAddress = triggerAddress as IIndexBitAddress;
                    // Rising is written as 0, Falling as 1, High as 2 and Low as 3;
                    // TranslateTriggerConditionCode maps these four codes back to the same edges.
                    // Any other edge is written as 0.
                    var edge = trigger.TriggerEdge == TriggerEdge.Falling ? 1 : trigger.TriggerEdge == TriggerEdge.High ? 2 : trigger.TriggerEdge == TriggerEdge.Low ? 3 : 0;
                    // BitIndex is 1-based here. BitIndex 3 gives the mask 1 << 2 = 4, and the
                    // upload's BitPos(4) returns 3 again. A plain index address, or BitIndex 0,
                    // gives -1, which the upload reads as a whole parameter.
                    this.DeviceAdapter.WriteParameterValue(Code(2), this.int32NumberSet.CreateNumber(bitAddress != null && bitAddress.BitIndex > 0 ? 1 << (bitAddress.BitIndex - 1) : -1));
                    this.DeviceAdapter.WriteParameterValue(Code(3), this.int32NumberSet.CreateNumber(edge));
                    this.DeviceAdapter.WriteParameterValue(Code(4), this.int32NumberSet.ConvertBinary(trigger.TriggerValue));
                    // Only the index and sub-index matter here; the upload decodes sub-index 9
                    // with the same bit layout and ignores the low byte.
                    this.DeviceAdapter.WriteParameterValue(Code(9), this.int32NumberSet.CreateNumber((int)Packed(triggerAddress, 0)));
                }
                else
                {
                    // The upload recognises exactly this triple as a forced trigger. Sub-index 9
                    // is not written in this branch.
                    this.DeviceAdapter.WriteParameterValue(Code(2), this.int32NumberSet.CreateNumber(0));
                    this.DeviceAdapter.WriteParameterValue(Code(3), this.int32NumberSet.CreateNumber(20));
                    this.DeviceAdapter.WriteParameterValue(Code(4), this.int32NumberSet.CreateNumber(0));
                }

                // Collects one bit per autoscaled channel, and is written to sub-index 32 after
                // the loop.
                var autoScaled = 0u;
                foreach (var channel in oscillogram.Channels)
                {
                    // Empty and virtual channels take no place in the device's buffer.
                    var address = channel.SignalSource is IVirtualSignalSource ? null : channel.SignalSource?.Address as IIndexAddress;
                    // Empty and virtual channels get slot 0. For example, a UINT16 parameter at
                    // index 0x2000, sub-index 1 gives 0x20000110.
                    var slot = address == null ? 0u : Packed(address, (uint)channel.SignalSource.NumberSet.ByteLength * 8);
                    // Channel N uses sub-index 2N + 9, so channel 1 uses 11 and channel 8 uses 25.
                    this.DeviceAdapter.WriteParameterValue(Code(((int)channel.Number * 2) + 9), this.int32NumberSet.CreateNumber((int)slot));
                    // Channel N sets bit N + 15, so channel 1 sets bit 16 and channel 8 sets bit
                    // 23. Channel 0 never sets a bit, and the upload reads the same bits.
                    autoScaled |= channel.IsAutoScaled && channel.Number > 0 ? 1u << ((int)channel.Number + 15) : 0u;
                }

                this.DeviceAdapter.WriteParameterValue(Code(32), this.uint32NumberSet.CreateNumber(autoScaled));

                this.DeviceAdapter.CommitWritingParameterValues();
            }
            finally
            {
                this.DeviceAdapter.IsParameterBlockWritingActive = false;
            }
        }

        /// <summary>
        /// Starts device recording.
        /// </summary>
        public void StartRecording()
        {
            // Writing 1 to sub-index 1 starts recording. This is a single write outside block
            // mode, at the same address that ReadOscilloscopeStatus reads.
            this.DeviceAdapter.WriteParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 1), this.uint16NumberSet.CreateNumber(1));
        }

        public void StopRecording()
        {
            // Writing 0 to the same sub-index stops recording.
            this.DeviceAdapter.WriteParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 1), this.uint16NumberSet.CreateNumber(0));
        }

        /// <summary>
        /// Reads device status
        /// </summary>
        /// <returns>
        /// Oscilloscope status
        /// </returns>
        public OscilloscopeStates ReadOscilloscopeStatus()
        {
            try
            {
                // Only a CommunicationException is caught and reported quietly as Undefined; any
                // other exception reaches the caller.
                return TranslateDeviceValue(this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 1)));
            }
            catch (CommunicationException e)
            {
                this.toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(Resources.ErrorReadingOscilloscopeState, e);
                return OscilloscopeStates.Undefined;
            }
        }

        /// <summary>
        ///     Translates raw device status value into <see cref="OscilloscopeStates" />.
        /// </summary>
        /// <param name="number">Raw device status value</param>
        /// <returns>Translated <see cref="OscilloscopeStates" /> value.</returns>
        public OscilloscopeStates TranslateDeviceValue(INumber number)
        {
            if (number == null)
            {
                throw new ArgumentNullException(nameof(number));
            }

            // Convert.ToUInt32 throws for values that are negative, too large or not convertible.
            uint statusValue = Convert.ToUInt32(number.Value, CultureInfo.InvariantCulture);

            OscilloscopeStates state = OscilloscopeStates.None;

            // Every result carries exactly one of Recording or Waiting, taken from bit 0, and
            // ValidTriggerChannel when bit 2 is set. All other bits are ignored. For example,
            // status 5 (binary 101) gives Recording | ValidTriggerChannel, and 4 gives Waiting |
            // ValidTriggerChannel.
            state |= IsBitSet(statusValue, 0) ? OscilloscopeStates.Recording : OscilloscopeStates.Waiting;

            if (IsBitSet(statusValue, 2))
            {
                state |= OscilloscopeStates.ValidTriggerChannel;
            }

            return state;
        }

        /// <summary>
        /// Checks, if the target is recording.
        /// </summary>
        /// <returns>True, if the target is recording</returns>
        public bool CheckIfDeviceIsRecording()
        {
            return this.CheckIfDeviceIsRecording(this.ReadOscilloscopeStatus());
        }

        /// <summary>
        /// Checks the given state for recording state.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>True, if the target is recording.</returns>
        public bool CheckIfDeviceIsRecording(OscilloscopeStates state)
        {
            return state.HasFlag(OscilloscopeStates.Recording);
        }

        /// <summary>
        /// Configuration is accepted in every device state.
        /// </summary>
        public bool CheckIfRecordingConfigurationIsAllowed()
        {
            return true;
        }

        private static bool IsBitSet(uint statusValue, short bitNumber)
        {
            // The shift binds tighter than the &, so this tests statusValue & (1 << bitNumber).
            return (statusValue & 1 << bitNumber) != 0;
        }

        /// <summary>
        /// Reads oscilloscope values from device.
        /// </summary>
        /// <param name="oscillogram">
        /// The oscillogram.
        /// </param>
        /// <exception cref="DeviceConfigurationException">
        /// </exception>
        public void UploadOscillogramSettings(IOnlineOscillogram oscillogram)
        {
            // Settings are not read on their own here: this runs the full data upload, including
            // the sample buffer.
            this.UploadOscillogramData(oscillogram);
        }

        public void UploadOscillogramData(IOnlineOscillogram oscillogram)
        {
            if (oscillogram == null)
            {
                throw new ArgumentNullException(nameof(oscillogram));
            }

            // Only the oscillogram's own ValueCount is checked here; the count actually used is
            // derived from the device's sub-indices 5, 6 and 7.
            if (oscillogram.ValueCount == 0)
            {
                throw new ArgumentException("Sample value count is configured as 0.", nameof(oscillogram));
            }

            try
            {
                // The wait cursor is restored in the finally, even when the upload fails.
                toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.WaitCursor;
                // UploadTime is set before any read, so it changes even if the upload then fails.
                oscillogram.UploadTime = DateTime.Now;

                uint firsValue = Convert.ToUInt32(this.toolBase.DeviceFacade.DeviceAdapter
                    .ReadParameterRawValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 5))
                    .Value, CultureInfo.InvariantCulture);

                uint lastValue = Convert.ToUInt32(this.toolBase.DeviceFacade.DeviceAdapter
                    .ReadParameterRawValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 6))
                    .Value, CultureInfo.InvariantCulture);

                uint actualIndex = Convert.ToUInt32(this.toolBase.DeviceFacade.DeviceAdapter
                    .ReadParameterRawValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 7))
                    .Value, CultureInfo.InvariantCulture);

                // Count = sub-index 5 + sub-index 6 - sub-index 7. For example, 1249 + 0 - 249 =
                // 1000, which matches what WriteOscillogramSettings wrote for a count of 1000 and
                // a delay of 25.
                var valueCount = firsValue + lastValue - actualIndex;

                // The inverse of the written step: code 7 gives (7 + 1) * 125000 = 1000000.
                oscillogram.SampleRate = (Convert.ToUInt64(
                     this.DeviceAdapter.ReadParameterValue(
                        this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 8)).Value) + 1)
                    * MinimumSampleRate;

                // For example, 1000 values at 1000000 give 999 * 1000000 / 10 = 99900000. A count
                // of 0 or 1 gives 0.
                oscillogram.TimeBase = valueCount > 0
                    ? (ulong)((valueCount - 1) * oscillogram.SampleRate / 10)
                    : 0U;

                oscillogram.ViewTimeBase = oscillogram.TimeBase;

                // With a zero time base, nothing after this point runs: channels, trigger and
                // values stay as they were, and IsUploaded is not set.
                if (oscillogram.SampleRate == 0 || oscillogram.TimeBase == 0)
                {
                    return;
                }

                // Sub-index 2 holds the condition mask, and sub-index 3 (triggerLevelNumber) holds
                // the edge code that TranslateTriggerConditionCode reads. Sub-index 4
                // (triggerMaskValue) holds the trigger value.
                INumber triggerConditionCode = this.DeviceAdapter.ReadParameterValue(
                    this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 2));
                var triggerLevelNumber = this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 3));
                INumber triggerMaskValue = this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 4));

                // Addresses are looked up in DeviceParameters first, then in AllDeviceParameters.
                // Both lookups go through the name cache.
                ISignalSourceCollection paramsCol = this.GetSignalSourceCollection(ParametersCollectionName);
                ISignalSourceCollection allParamsCol = this.GetSignalSourceCollection(AllParametersCollectionName);

                foreach (var channel in oscillogram.Channels)
                {
                    // Reads the packed slot that WriteOscillogramSettings wrote for this channel.
                    var channelAddress = (uint)this.DeviceAdapter
                        .ReadParameterValue(
                            this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, ((int)channel.Number * 2) + 9))
                        .ToInt32();

                    // The channel keeps its current source object when the device slot equals that
                    // source's packed form, or when a virtual source faces an empty slot. Any
                    // other channel is re-resolved from the slot.
                    if (channel.SignalSource?.Address is IIndexAddress address)
                    {
                        uint addrVal = (uint)((address.Index & 0xFFFF) << 16)
                            | (uint)((address.SubIndex & 0xFF) << 8)
                            | (uint)((channel.SignalSource.NumberSet.ByteLength * 8) & 0xFF);

                        if ((channel.SignalSource is IVirtualSignalSource && channelAddress == 0) || addrVal == channelAddress)
                        {
                            continue;
                        }
                    }

                    // The index and sub-index are decoded from the slot, and the bit-count byte is
                    // ignored. If neither collection knows the address, the channel's source
                    // becomes null.
                    var index = (int)((channelAddress & 0xFFFF0000) >> 16);
                    var subIndex = ((int)channelAddress & 0x0000FF00) >> 8;
                    IIndexAddress targetAddress = this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(index, subIndex);
                    ISignalSource channelSource = paramsCol[targetAddress] ?? allParamsCol[targetAddress];
                    // Cloned so the channel does not share the collection's source object.
                    channelSource = channelSource?.Clone();
                    channel.SignalSource = channelSource;
                }

                ITrigger trigger;
                // The same 0, 20, 0 triple that the writer uses for a trigger without a source.
                if (triggerConditionCode.IsEqualTo(0) && triggerLevelNumber.IsEqualTo(20) && triggerMaskValue.IsEqualTo(0))
                {
                    trigger = this.toolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                }
                else
                {
                    // Sub-index 9 uses the same layout as the channel slots: index in bits 31 to
                    // 16, sub-index in bits 15 to 8.
                    var triggerIndexValue = this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 9)).ToInt32();
                    var triggerChannelIndex = (triggerIndexValue >> 16) & 0xFFFF;
                    var triggerChannelSubIndex = (triggerIndexValue >> 8) & 0xFF;

                    // -1 means the trigger watches the whole parameter. Any other value is a bit
                    // mask; for example, 4 gives BitPos 3 and a bit address with bit 3.
                    var triggerChannelBitfield = triggerConditionCode.ToInt32() != -1;
                    var trgBitPos = this.BitPos((uint)triggerConditionCode.ToInt32());

                    IIndexAddress triggerAddress;
                    if (!triggerChannelBitfield)
                    {
                        triggerAddress = this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(triggerChannelIndex, triggerChannelSubIndex);
                    }
                    else
                    {
                        var bitStrId = this.toolBase.ModelFactory.CreateAddress<IIndexBitAddress>(triggerChannelIndex, triggerChannelSubIndex, trgBitPos);
                        triggerAddress = bitStrId;
                    }

                    // The first collection that holds the address wins, and the result is cloned.
                    ISignalSource source = paramsCol[triggerAddress]?.Clone() ?? allParamsCol[triggerAddress]?.Clone();

                    if (source != null)
                    {
                        var sourceTrigger = this.toolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>();
                        sourceTrigger.SignalSource = source;

                        var sourceNumberSet = source.NumberSet;
                        if (sourceNumberSet != null)
                        {
                            // convert decimal to binary
                            triggerMaskValue = sourceNumberSet.ConvertBinary(triggerMaskValue);
                        }

                        sourceTrigger.TriggerValue = triggerMaskValue;
                        sourceTrigger.TriggerEdge = this.TranslateTriggerConditionCode(triggerLevelNumber);

                        trigger = sourceTrigger;
                    }
                    else
                    {
                        // When the trigger source is not found in either collection, the device's
                        // trigger falls back to a forced trigger; the stored delay is still
                        // applied below.
                        trigger = this.toolBase.ModelFactory.CreateTrigger<IForcedTrigger>();
                    }
                }

                // Trigger delay.
                uint realTimeBase = firsValue + lastValue - actualIndex;

                // Negative
                if (actualIndex > 0)
                {
                    // Here realTimeBase equals valueCount, which is at least 2 because the time
                    // base was nonzero, so the division is defined. For example, actualIndex 249
                    // and a count of 1000 give (249 + 1) * 100 / 1000 = 25.
                    trigger.Delay = (int)((actualIndex + 1) * 100 / realTimeBase);
                }

                // Positive
                else if (lastValue > 0)
                {
                    // For example, lastValue 99 and a count of 1000 give -((99 + 1) * 100 / 1000)
                    // = -10. Both results round-trip the delays that WriteOscillogramSettings
                    // wrote.
                    trigger.Delay = (int)(-(((lastValue + 1) * 100) / realTimeBase));
                }
                else
                {
                    trigger.Delay = 0;
                }

                // The trigger index is the device's sub-index 6 value.
                trigger.TriggerIndex = (int)lastValue;
                // The `as` cast gives null for a trigger that does not implement
                // ITriggerWithValue, such as a forced trigger.
                Tools.InitializeTriggerSetPointValue(this.toolBase, trigger as ITriggerWithValue, 3);

                // The trigger, the IsUploaded flag and the setup backup are all set before the
                // sample data is read. A failure later in the upload leaves them updated.
                oscillogram.Trigger = trigger;
                oscillogram.IsUploaded = true;
                oscillogram.BackupSetup();

                // Read channel settings from device.
                int totalSize = this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 29)).ToInt32();

                // A negative size is treated as 0, which gives an empty buffer and no chunks.
                if (totalSize < 0)
                {
                    totalSize = 0;
                }

                // Only whole 128-byte chunks are read. For example, a size of 1000 gives 7 chunks
                // filling 896 bytes, and the last 104 bytes of the buffer stay zero.
                var chunkCount = totalSize / 128;
                byte[] buffer = new byte[totalSize];

                // Size in bytes of the circular oscilloscope buffer.
                int bufferSize = this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 28)).ToInt32();

                // Holds the index where the trigger event occurred.
                int triggerOffset = this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 27)).ToInt32();

                // Chunk k is read from parameter 9753, sub-index k + 1, and its first 128 bytes
                // are copied. A longer fragment is cut, and a shorter one aborts the upload.
                for (var chunk = 0; chunk < chunkCount; chunk++)
                {
                    var fragment =
                        (byte[])this.DeviceAdapter.ReadParameterValue(this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9753, chunk + 1)).Value;

                    if (fragment.Length < 128)
                    {
                        throw new DeviceConfigurationException("Oscilloscope buffer read failed. Unexpected byte array length.");
                    }

                    Buffer.BlockCopy(fragment, 0, buffer, chunk * 128, 128);

                    // The loop stops after the chunk that passes bufferSize. For example, with
                    // bufferSize 300, chunks 0, 1 and 2 are copied (384 > 300) and then the loop
                    // breaks.
                    if ((chunk + 1) * 128 > bufferSize)
                    {
                        break;
                    }
                }

                var checkSumAddress = this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 81);
                // The checksum is checked only when the device exposes sub-index 81; otherwise the
                // data is used unchecked. The hash covers the first bufferSize bytes, and
                // BitConverter reads its 4 bytes in the machine's byte order.
                if (this.DeviceAdapter.HasParameter(checkSumAddress))
                {
                    oscillogram.CheckSum = Convert.ToUInt32(
                        this.DeviceAdapter.ReadParameterValue(checkSumAddress).Value);

                    var fnv1A = new FNV1aHash32Algorithm();
                    uint hash = BitConverter.ToUInt32(fnv1A.ComputeHash(buffer, 0, bufferSize), 0);

                    if (oscillogram.CheckSum != hash)
                    {
                        // The exception is caught below and shown as an upload error, so channel
                        // values keep their previous contents.
                        throw new DeviceConfigurationException(
                            $"Oscilloscope buffer read failed. Checksum error: 0x{hash:X} != 0x{oscillogram.CheckSum:X}");
                    }
                }

                // channelMap keeps the order of oscillogram.Channels and uses the same filter as
                // SumUpChannelsDataSize, so the values are read in the order the device stores
                // them. The values dictionary is keyed by channel number, and Add throws if two
                // channels share a number.
                var channelMap = new List<IChannel>();
                var values = new Dictionary<uint, List<IRecordedValue>>();

                foreach (IChannel channel in oscillogram.Channels)
                {
                    if (channel?.SignalSource == null || channel.SignalSource is IVirtualSignalSource)
                    {
                        continue;
                    }

                    channelMap.Add(channel);
                    values.Add(channel.Number, new List<IRecordedValue>());
                }

                // The samples are interleaved: for each position, one value per mapped channel,
                // each advancing offset by its byte length modulo bufferSize to wrap around the
                // circular buffer. For example, with UINT16 and UINT32 channels, bufferSize 600
                // and triggerOffset 594, the reads start at 594 and 596, and the next one starts
                // at 0. A bufferSize of 0 throws here and is reported as an upload error.
                var offset = triggerOffset % bufferSize;
                for (var pos = 0; pos < valueCount; pos++)
                {
                    foreach (IChannel currentChannel in channelMap)
                    {
                        values[currentChannel.Number].Add(
                            new RecordedValue(currentChannel.SignalSource.NumberSet.CreateNumber(ref buffer, offset), 1));
                        offset = (offset + currentChannel.SignalSource.NumberSet.ByteLength) % bufferSize;
                    }
                }

                // convert channelMaps to plain arrays
                foreach (IChannel channel in channelMap)
                {
                    // Only mapped channels get new values; empty and virtual channels keep
                    // whatever they held.
                    channel.RecordedValues =
                        new ReadOnlyCollection<IRecordedValue>(
                            values[channel.Number]);
                }

                // check what channels are in autoscale mode
                var value = (uint)this.DeviceAdapter
                                .ReadParameterValue(
                                    this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 32)).Value;

                // Reads back the bit N + 15 mask written by WriteOscillogramSettings. Channel 0
                // and empty channels keep their previous autoscale flag.
                foreach (IChannel channel in oscillogram.Channels)
                {
                    if (channel?.SignalSource == null)
                    {
                        continue;
                    }

                    if (channel.Number > 0)
                    {
                        var shortValue = Convert.ToInt16(channel.Number + 15);
                        channel.IsAutoScaled = IsBitSet(value, shortValue);
                    }
                }

                // These steps run only when the whole upload succeeded, so IsChangedByUser is
                // cleared only for a complete upload.
                oscillogram.DeviceIdentificationData = this.toolBase.DeviceFacade.DeviceAdapter.DeviceIdentificationData;
                oscillogram.IsChangedByUser = false;
                oscillogram.InitializeCursorPositions();
            }
            catch (Exception exception)
            {
                // Every exception from the upload is shown with ShowError and not rethrown, so the
                // caller cannot tell success from failure by exceptions, and the oscillogram may
                // be partly updated.
                toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorUploadingOscillogram, exception);
            }
            finally
            {
                // Runs after both a successful and a failed upload.
                toolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.DefaultCursor;
            }
        }

        /// <summary>
        /// Returns the 1-based position of the highest set bit: 1 gives 1, 4 gives 3, 0 gives 0 and
        /// 0xFFFFFFFF gives 32. This is the inverse of the writer's 1 &lt;&lt; (BitIndex - 1) for a
        /// single-bit mask.
        /// </summary>
        private int BitPos(uint a)
        {
            var pos = 0;
            while (a != 0)
            {
                a >>= 1;
                ++pos;
            }

            return pos;
        }

        /// <summary>
        /// Each listed code maps to one edge, and codes outside every list fall back to Rising. The
        /// writer only produces 0 to 3, plus 20 for a forced trigger, which UploadOscillogramData
        /// catches before calling this.
        /// </summary>
        private TriggerEdge TranslateTriggerConditionCode(INumber conditionCode)
        {
            if (conditionCode.IsEqualTo(18)
                || conditionCode.IsEqualTo(16)
                || conditionCode.IsEqualTo(8)
                || conditionCode.IsEqualTo(0)
                || conditionCode.IsEqualTo(10)
                || conditionCode.IsEqualTo(4)
                || conditionCode.IsEqualTo(12))
            {
                return TriggerEdge.Rising;
            }
            else if (conditionCode.IsEqualTo(19)
                     || conditionCode.IsEqualTo(17)
                     || conditionCode.IsEqualTo(9)
                     || conditionCode.IsEqualTo(1)
                     || conditionCode.IsEqualTo(11)
                     || conditionCode.IsEqualTo(5)
                     || conditionCode.IsEqualTo(13))
            {
                return TriggerEdge.Falling;
            }
            else if (conditionCode.IsEqualTo(20)
                     || conditionCode.IsEqualTo(2)
                     || conditionCode.IsEqualTo(6)
                     || conditionCode.IsEqualTo(14))
            {
                return TriggerEdge.High;
            }
            else if (conditionCode.IsEqualTo(21)
                     || conditionCode.IsEqualTo(3)
                     || conditionCode.IsEqualTo(7)
                     || conditionCode.IsEqualTo(15))
            {
                return TriggerEdge.Low;
            }
            else
            {
                return TriggerEdge.Rising;
            }
        }

        /// <summary>
        /// Checks, if an oscillogram could be downloaded from the target.
        /// </summary>
        /// <returns>
        /// True, if a downloadable oscillogram is on target.
        /// </returns>
        public bool CheckIfOscillogramIsAvailable()
        {
            // An oscillogram counts as available whenever the status read lacks the Recording
            // flag.
            var state = this.ReadOscilloscopeStatus();
            return !state.HasFlag(OscilloscopeStates.Recording);
        }

        /// <summary>
        /// The rate must be a multiple of 125000 and lie between 125000 and 100000000. For example,
        /// 250000 passes, 300000 fails the multiple check, and 0 passes the multiple check but
        /// fails the range.
        /// </summary>
        public bool ValidateSampleRate(ulong sampleRate)
        {
            if (sampleRate % this.MinimumSampleRate != 0)
            {
                return false;
            }
            if (sampleRate >= this.MinimumSampleRate && sampleRate <= this.MaximumSampleRate)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates Trigger Set containing a IForcedTrigger and a ISignalSourceTrigger object.
        /// </summary>
        /// <returns>
        /// Trigger list containing two items.
        /// </returns>
        public ReadOnlyCollection<ITrigger> CreateTriggerSet(ITrigger activeTrigger)
        {
            // The set always has two entries, with the forced trigger first. The active trigger
            // fills its own slot, and the other slot gets a new trigger from the factory; an
            // active trigger of neither kind, including null, gives two new ones.
            var triggerSet = new List<ITrigger>
                                 {
                                     activeTrigger is IForcedTrigger ? activeTrigger : this.toolBase.ModelFactory.CreateTrigger<IForcedTrigger>(),
                                     activeTrigger is ISignalSourceTrigger ? activeTrigger : this.toolBase.ModelFactory.CreateTrigger<ISignalSourceTrigger>()
                                 };

            return triggerSet.AsReadOnly();
        }

        /// <summary>
        /// Collection of ITrigger.Edge enum values allowed within this device.
        /// </summary>
        public IEnumerable<TriggerEdge> AllowedTriggerEdges => new List<TriggerEdge>
                                       {
                                           TriggerEdge.Rising,
                                           TriggerEdge.High,
                                           TriggerEdge.Falling,
                                           TriggerEdge.Low
                                       }.AsReadOnly();

        /// <summary>
        /// Gets the label of the trigger condition value.
        /// </summary>
        public string TriggerConditionLabel => Resources.TriggerConditionLabel;

        /// <summary>
        /// The system event names supported by this target device.
        /// </summary>
        public ReadOnlyCollection<string> SystemEventNames => new ReadOnlyCollection<string>(new string[0]);

        #endregion


        public string OscilloscopeLastSettingsFileName => "LastConfiguration";

        public string OscillogramGroupName => "GDO_Files";

        /// <summary>
        /// Calculates the allowed time base values for the provided oscillogram.
        /// </summary>
        /// <param name="oscillogram">
        /// The oscillogram.
        /// </param>
        /// <returns>
        /// All allowed time base values.
        /// </returns>
        public IEnumerable<ulong> CalculateAllowedTimeBaseValues(IOscillogram oscillogram)
        {
            // A null oscillogram gets an empty list.
            var allowedTimeBaseValues = new List<ulong>();

            if (oscillogram == null)
            {
                return allowedTimeBaseValues;
            }

            // For a merged oscillogram, the result is each distinct time base of the channels'
            // parent oscillograms, sorted ascending. Online parents contribute their RecordSetup
            // time base, and channels without a source are skipped.
            var mergedOscillogram = oscillogram as IMergedOscillogram;
            if (mergedOscillogram != null)
            {
                foreach (var channel in mergedOscillogram.Channels)
                {
                    if (channel.SignalSource != null)
                    {
                        var timeBase = channel.ParentOscillogram.TimeBase;
                        var onlineOscillogram = channel.ParentOscillogram as IOnlineOscillogram;
                        if (onlineOscillogram != null)
                        {
                            timeBase = onlineOscillogram.RecordSetup.TimeBase;
                        }

                        if (!allowedTimeBaseValues.Contains(timeBase))
                        {
                            allowedTimeBaseValues.Add(timeBase);
                        }
                    }
                }

                return
                allowedTimeBaseValues.OrderBy(x => x).ToArray();
            }

            // The capacity defaults to the model factory's MaximumValuesCount. When the device is
            // online, a positive sub-index 29 (the byte size the upload reads its buffer by)
            // replaces it.
            uint valueCountMax = ((ModelFactory)this.toolBase.ModelFactory).MaximumValuesCount;

            if (this.toolBase?.DeviceFacade?.DeviceAdapter?.ConnectionState == ConnectionState.Online)
            {
                var valueCount = this.DeviceAdapter.ReadParameterValue(
                            this.toolBase.ModelFactory.CreateAddress<IIndexAddress>(9752, 29)).ToInt32();

                if (valueCount > 0)
                {
                    valueCountMax = (uint)valueCount;
                }
            }

            var channelsSize = this.SumUpChannelsDataSize(oscillogram);
            // The longest time base the buffer can hold. For example, a capacity of 1000000 with 8
            // bytes per row gives 125000 - 1 = 124999 rows, times 1000000 / 10 = 12499900000. With
            // no real channels, max is 0.
            ulong max = (uint)(channelsSize > 0 ? (int)(valueCountMax / channelsSize) - 1 : 0) * oscillogram.SampleRate / 10;

            foreach (ulong presetValue in this.presetValues)
            {
                // With a zero sample rate, every preset is skipped and only max is returned.
                if (oscillogram.SampleRate == 0)
                {
                    continue;
                }

                // Rounds the preset down to a multiple of SampleRate / 10. For example, at rate
                // 3000000, preset 5000000 gives 50000000 % 3000000 = 2000000 and p = 4800000,
                // while preset 2000000 gives p = 1800000, which the next check drops.
                ulong a = ((presetValue * 10) % oscillogram.SampleRate);
                ulong p = ((presetValue * 10) - a) / 10;
                if (p >= 2000000 && p < max)
                {
                    allowedTimeBaseValues.Add(p);
                }
            }

            // Max is always appended last. Kept presets are below max and rise with the presets,
            // so the list ends up in ascending order, though two presets can round to the same
            // value.
            allowedTimeBaseValues.Add(max);
            return allowedTimeBaseValues.ToArray();
        }
    }
}

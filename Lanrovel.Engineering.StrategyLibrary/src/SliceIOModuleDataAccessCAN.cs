/*
 * Reads and writes the configuration of one I/O module on a device as a string-keyed dictionary,
 * turning each entry into a device parameter read or write through the parameter manager. GetData
 * and SetData choose a path from the module's encoded type code, which the Is* checks parse from
 * its description as a decimal number and compare against hex bounds. Each path first works out
 * where the module's data sits in the device's shared parameter tables, by walking the device's
 * module list in order and counting or summing over the modules before it. Those offset walks
 * throw InvalidOperationException when the module is not in the walked list. Byte-wide parameters
 * hold one bit per digital channel and are updated by reading the byte, changing one bit and
 * writing it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.SliceIO;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// The dictionary keys this class produces and consumes are a prefix constant, a dot and
    /// decimal numbers, so a caller must build keys the same way for SetData to write anything.
    /// </summary>
    [StrategyComponent]
    public class SliceIOModuleDataAccessCAN : IModuleDataAccess
    {
        /// <summary>
        /// Backing fields for the lazily resolved services below; each stays null until its
        /// property is first read.
        /// </summary>
        IParameterManager parameterManager;
        IDescriptionManager descriptionManager;
        IDeviceModuleManager deviceModuleManager;

        /// <summary>
        /// Key prefixes for the data dictionary. Channel bit entries are prefix + "." + local
        /// channel number, for example "OutputState.3". Module entries are "ModuleFunction." +
        /// parameter index in decimal. Channel-function entries are "ChannelFunction." + channel +
        /// "." + index.
        /// </summary>
        private const string OutputState = "OutputState";
        private const string ChannelInvertingKey = "ChannelInverting";
        private const string ErrorState = "ErrorState";
        private const string ErrorValue = "ErrorValue";
        private const string ModuleFunction = "ModuleFunction";
        private const string ChannelFunction = "ChannelFunction";

        /// <summary>
        /// Each property asks SystemManager for its service on the first read and then returns the
        /// cached instance; if the lookup returns null the field stays null, so the lookup runs
        /// again on the next read.
        /// </summary>
        public IParameterManager ParameterManager => parameterManager ?? (parameterManager = SystemManager.GetService<IParameterManager>());
        public IDescriptionManager DescriptionManager => descriptionManager ?? (descriptionManager = SystemManager.GetService<IDescriptionManager>());
        public IDeviceModuleManager DeviceModuleManager => deviceModuleManager ?? (deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>());

        /// <summary>
        /// Parameter index tables for the channel-function entries. GetIndexArray picks one table
        /// from the module's kind, and each index in it is paired with consecutive subindices, one
        /// per channel.
        /// </summary>
        private readonly int[] analogInputChannelsIndices = { 0x6401, 0x6421, 0x6424, 0x6425, 0x6426 };
        private readonly int[] analogOutputChannelsIndices = { 0x6411, 0x6443, 0x6444 };
        private readonly int[] counterChannelsIndices = { 0x5400, 0x5401, 0x5402, 0x5403, 0x5600, 0x5601, 0x5602 };
        private readonly int[] rsModuleChannelIndices = { 0x5450, 0x5650 };
        private readonly int[] epmS620ModuleChannelIndices = { 0x5420, 0x5620, 0x5621 };
        /// <summary>
        /// Starts empty and, being a readonly array, stays zero-length;
        /// GetModuleSpecificIndexListOfBaseDevice returns this same instance on every call.
        /// </summary>
        private readonly int[] moduleSpecificIndexInBaseDevice = { };

        #region Create and transfer data dictionary from and to module
        /// <summary>
        /// Builds a fresh dictionary on each call; a null module gives an empty dictionary rather
        /// than null, so callers can always enumerate the result.
        /// </summary>
        public object GetData(IDeviceModule module)
        {
            Dictionary<string, object> moduleData = new Dictionary<string, object>();

            if (module == null)
                return moduleData;

            // A smartRELAY module (code 0x0F41) is not digital, so without this branch it would
            // reach GetModuleData alone and lose its 0x5440 and 0x5640 channel entries.
            if (IsSpecifiedModule(module, SliceIOModuleType.SmartRELAYSliceIOModule))
            {
                GetS310ModuleData(module, moduleData);
            }
            else if (IsDigital(module) && IsInput(module))
            {
                // Digital input means codes 0x0001 to 0x0099, the only band where IsDigital and
                // IsInput overlap; such a module yields only ChannelInverting entries.
                GetDigitalInputModuleData(module, moduleData);
            }
            else if (IsDigital(module) && IsOutput(module))
            {
                // Digital output means codes 0x0101 to 0x0199; each channel can yield up to four
                // bit entries.
                GetDigitalOutputModuleData(module, moduleData);
            }
            else
            {
               // Analog, counter, SSI and the other special modules all land here; what is read
               // beyond the module block depends on GetIndexArray.
               GetModuleData(module, moduleData);
            }

            return moduleData;
        }

        /// <summary>
        /// Does nothing for a null module or when data is not a Dictionary&lt;string, object&gt;,
        /// for example a SortedDictionary; no exception signals the ignored call.
        /// </summary>
        public void SetData(IDeviceModule module, object data)
        {
            if (module == null)
                return;
            if (!(data is Dictionary<string, object> moduleData))
                return;

            // Takes the same branches in the same order as GetData, so a dictionary returned by
            // GetData for a module is routed back to the matching writer. Only the keys that
            // writer looks for are used; other keys are ignored.
            if (IsSpecifiedModule(module, SliceIOModuleType.SmartRELAYSliceIOModule))
            {
                SetS310ModuleData(module, moduleData);
                return;
            }
            if (IsDigital(module) && IsInput(module))
            {
                SetDigitalInputModuleData(module, moduleData);
                return;
            }
            if (IsDigital(module) && IsOutput(module))
            {
                SetDigitalOutputModuleData(module, moduleData);
                return;
            }
            SetModuleData(module, moduleData);
        }

        #endregion

        #region Checking module information functions
        /// <summary>
        /// The encoded type is a decimal string compared against hex bounds: "257" parses to 257,
        /// which is 0x0101, so it counts as digital. A code that does not parse gives false.
        /// Digital covers the input band 0x0001-0x0099 and the output band 0x0101-0x0199.
        /// </summary>
        public bool IsDigital(IDeviceModule module)
        {
            if (module == null)
                return false;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
                return false;

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType >= 0x0001 && encodedType <= 0x0099 || encodedType >= 0x0101 && encodedType <= 0x0199;
        }

        /// <summary>
        /// Analog bands are 0x0401-0x0499 for inputs and 0x0501-0x0599 for outputs, the digital
        /// bands shifted by 0x0400; decimal "1025" is 0x0401 and counts here.
        /// </summary>
        public bool IsAnalog(IDeviceModule module)
        {
            if (module == null)
                return false;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
                return false;

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType >= 0x0401 && encodedType <= 0x0499 || encodedType >= 0x0501 && encodedType <= 0x0599;
        }

        /// <summary>
        /// Counter codes are 0x08C1 to 0x08C4 plus 0x09C1. Because 0x09C1 is also the SSI code,
        /// every SSI module is a counter too, which is why the counter offset walks pair IsCounter
        /// with IsSSI.
        /// </summary>
        public bool IsCounter(IDeviceModule module)
        {
            if (module == null)
                return false;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
                return false;

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType >= 0x08C1 && encodedType <= 0x08C4 || encodedType == 0x09C1;
        }

        /// <summary>
        /// Exact match on one parsed code. GetModuleOffset uses it for 0x0501, which also lies
        /// inside the analog output band.
        /// </summary>
        private bool IsOfType(IDeviceModule module, int typeNumber)
        {
            if (module == null)
                return false;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
                return false;

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType == typeNumber;
        }

        /// <summary>
        /// Maps the requested kind to its single type code and compares it exactly. The parse
        /// happens after the switch, so a code that fails to parse returns false whatever kind was
        /// asked for.
        /// </summary>
        public bool IsSpecifiedModule(IDeviceModule module, SliceIOModuleType sliceIOModuleType)
        {
            int propertyValue = 0;
            if (module == null)
                return false;
            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);
            if (moduleDescription == null)
                return false;

            // Module type
            switch (sliceIOModuleType)
            {
                // SliceIO module (type)
                case SliceIOModuleType.SliceIOModule:
                    propertyValue = 0x0F01;
                    break;

                // Speed monitoring module (smartRELAY)
                case SliceIOModuleType.SmartRELAYSliceIOModule:
                    propertyValue = 0x0F41;
                    break;

                // EPM module S620 (MovisafeEPM)
                case SliceIOModuleType.MovisafeEPMSliceIOModule:
                    propertyValue = 0x0901;
                    break;

                // Safe relay/contactor monitoring module (RS/RSM)
                case SliceIOModuleType.RSSliceIOModule:
                    propertyValue = 0x0E01;
                    break;

                // Safe relay/contactor monitoring module with remote control (RSM/RSM)
                case SliceIOModuleType.RSMSliceIOModule:
                    propertyValue = 0x0E41;
                    break;
            }

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType == propertyValue;
        }

        /// <summary>
        /// 0x9C1 is the same value as 0x09C1, the last code IsCounter accepts.
        /// </summary>
        public bool IsSSI(IDeviceModule module)
        {
            if (module == null)
                return false;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);

            if (moduleDescription == null)
                return false;

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType == 0x9C1;
        }

        /// <summary>
        /// Input means digital input or analog input. Counters and special modules are neither
        /// input nor output, which matters in the offset walks that compare directions.
        /// </summary>
        public bool IsInput(IDeviceModule module)
        {
            if (module == null)
                return false;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);

            if (moduleDescription == null)
                return false;

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType >= 0x0001 && encodedType <= 0x0099 || encodedType >= 0x0401 && encodedType <= 0x0499;
        }

        /// <summary>
        /// A module that is neither input nor output, such as a counter, has IsInput false, so
        /// GetAnalogChannelOffset's direction test groups it with the output modules.
        /// </summary>
        public bool IsOutput(IDeviceModule module)
        {
            if (module == null)
                return false;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);

            if (moduleDescription == null)
                return false;

            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int encodedType))
                return false;

            return encodedType >= 0x0101 && encodedType <= 0x0199 || encodedType >= 0x0501 && encodedType <= 0x0599;
        }

        /// <summary>
        /// Unlike the other checks, this matches the raw code string rather than the parsed number,
        /// so the cases are written in decimal. A code with leading zeros, or any string not
        /// listed, gives 0 channels, and every per-channel loop then runs zero times.
        /// </summary>
        public int GetNumberOfChannels(IDeviceModule module)
        {
            if (module == null)
                return 0;

            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);

            if (moduleDescription == null)
                return 0;

            // Examples of the decimal labels: "2241" is 0x08C1, "2497" is 0x09C1 (SSI), "3841" is
            // 0x0F01, "3905" is 0x0F41 and "2305" is 0x0901.
            switch (moduleDescription.Identity.EncodedType)
            {
                case "2241":
                case "2242":
                case "2497":
                    return 1;
                case "1":
                case "2":
                case "257":
                case "258":
                case "259":
                case "265":
                case "1025":
                case "1026":
                case "1027":
                case "1031":
                case "1035":
                case "1036":
                case "1281":
                case "1282":
                case "3841":
                case "3905":
                case "2305":
                case "2244":
                case "2243":
                    return 2;
                case "3":
                case "4":
                case "8":
                case "260":
                case "261":
                case "264":
                case "266":
                case "1028":
                case "1029":
                case "1030":
                case "1283":
                case "1284":
                    return 4;
                case "5":
                case "7":
                case "262":
                case "263":
                case "3585":
                case "2625":
                    return 8;
                default:
                    return 0;
            }
        }

        #endregion

        #region Calculate offset
        /// <summary>
        /// Gives the position of the module's first channel among modules of its kind. Digital
        /// modules get a bit position that respects byte boundaries; all others get a packed
        /// channel count. Both walks throw when the module is not found among the device's
        /// SliceIO-slot modules.
        /// </summary>
        public int GetChannelOffset(IDeviceModule module)
        {
            if (!IsDigital(module))
            {
                return GetAnalogChannelOffset(module);
            }
            return GetDigitalChannelOffset(module);
        }

        /// <summary>
        /// Derives every selection flag from the module itself, so the module is counted against
        /// earlier modules of its own class and direction.
        /// </summary>
        private int GetModuleOffset(IDeviceModule module)
        {
            return GetModuleOffset(
                module,
                IsDigital(module),
                IsAnalog(module),
                IsInput(module),
                IsOutput(module),
                IsCounter(module));
        }

        /// <summary>
        /// Counts earlier SliceIO-slot modules in the same group as the target; GetModuleData adds
        /// one to the result to get the target's subindex in the 0x3100 block. A module counts when
        /// it matches a requested class (digital or analog) and a requested direction.
        /// </summary>
        public int GetModuleOffset(IDeviceModule module, bool digitalModules, bool analogModules, bool inputModules, bool outputModules, bool counterModules)
        {
            int offset = 0;
            bool moduleFound = false;
            IDevice device = DeviceModuleManager.GetDevice(module);
            // Kinds of the target itself. If any is set, every earlier counter or special module
            // counts, whatever classes were requested.
            bool isSliceIOModule = IsSpecifiedModule(module, SliceIOModuleType.SliceIOModule);
            bool isSmartRelayModule = IsSpecifiedModule(module, SliceIOModuleType.SmartRELAYSliceIOModule);
            bool isMovisafeEpmModule = IsSpecifiedModule(module, SliceIOModuleType.MovisafeEPMSliceIOModule);
            bool isRsModule = IsSpecifiedModule(module, SliceIOModuleType.RSSliceIOModule);
            bool isRsmModule = IsSpecifiedModule(module, SliceIOModuleType.RSMSliceIOModule);
            bool isOfType1281 = IsOfType(module, 0x0501);

            // The walk stops at the target, so only modules before it in the device's order affect
            // the result; modules in other slot types are skipped before the identity check.
            foreach (IDeviceModule currentModule in DeviceModuleManager.GetDeviceModules(device))
            {
                if (DescriptionManager.GetDescription(currentModule).SlotType.Equals("SliceIO", StringComparison.OrdinalIgnoreCase))
                {
                    if (currentModule == module)
                    {
                        moduleFound = true;
                        break;
                    }

                    // Set when the module matches either requested class, analog as well as
                    // digital.
                    bool digitalModuleFits = false;
                    if (digitalModules && IsDigital(currentModule))
                    {
                        digitalModuleFits = true;
                    }
                    else if (analogModules && IsAnalog(currentModule))
                    {
                        digitalModuleFits = true;
                    }
                    else if (counterModules || isSliceIOModule || isSmartRelayModule || isMovisafeEpmModule || isRsModule || isRsmModule || isOfType1281)
                    {
                        // Counted at once, skipping the direction test: counter and special
                        // modules are neither input nor output, so they would otherwise never
                        // match.
                        if (IsCounter(currentModule) || IsSpecifiedModule(currentModule, SliceIOModuleType.SliceIOModule) || IsSpecifiedModule(currentModule, SliceIOModuleType.SmartRELAYSliceIOModule) || IsSpecifiedModule(currentModule, SliceIOModuleType.MovisafeEPMSliceIOModule) || IsSpecifiedModule(currentModule, SliceIOModuleType.RSSliceIOModule) || IsSpecifiedModule(currentModule, SliceIOModuleType.RSMSliceIOModule) || IsOfType(currentModule, 0x0501))
                        {
                            offset++;
                            continue;
                        }
                    }

                    bool inputOutputModuleFits = false;
                    if (inputModules && IsInput(currentModule))
                    {
                        inputOutputModuleFits = true;
                    }
                    else if (outputModules && IsOutput(currentModule))
                    {
                        inputOutputModuleFits = true;
                    }

                    // Example for a digital input target called through the private overload:
                    // earlier modules digital input, digital output and counter give 1. The output
                    // fails the direction test, and the counter matches no branch.
                    if (digitalModuleFits && inputOutputModuleFits)
                    {
                        offset++;
                    }
                }
            }

            // Also reached when the target sits in a non-SliceIO slot, because such modules are
            // skipped before the identity check.
            if (!moduleFound)
            {
                throw new InvalidOperationException("Module not found!");
            }

            return offset;
        }

        /// <summary>
        /// Returns the 1-based start of a counter's channels: 1 plus the channel counts of all
        /// earlier counters that are not SSI, with no slot-type check. Example: earlier counters
        /// 0x08C1 (1 channel) and 0x08C3 (2 channels) give 4. An SSI target is removed by the
        /// filter itself, so asking for one always throws.
        /// </summary>
        public int GetCounterIndex5400Offset(IDeviceModule module)
        {
            int index = 1;
            bool moduleFound = false;
            IDevice device = DeviceModuleManager.GetDevice(module);
            foreach (IDeviceModule currentModule in DeviceModuleManager.GetDeviceModules(device))
            {
                if (IsCounter(currentModule) && !IsSSI(currentModule))
                {
                    int numChannels = GetNumberOfChannels(currentModule);
                    if (currentModule == module)
                    {
                        moduleFound = true;
                        break;
                    }

                    index += numChannels;
                }
            }

            if (!moduleFound)
            {
                throw new InvalidOperationException("Module not found!");
            }

            return index;
        }

        /// <summary>
        /// Gives the 1-based starting subindex of a module's block for the given index. It adds a
        /// stride for each earlier module counted. Each index is matched in its decimal and
        /// its hexadecimal form. An index that matches no case counts every module on the device
        /// with a stride of 1.
        /// </summary>
        public int GetCounterIndexOffset(IDeviceModule module, int index)
        {
            // Example for 0x5640: with two smartRELAY modules before the target, each adds stride
            // 15, so the result is 1 + 15 + 15 = 31.
            int sum = 1;
            int stride = 1;
            bool moduleFound = false;
            IDevice device = DeviceModuleManager.GetDevice(module);
            foreach (IDeviceModule currentModule in DeviceModuleManager.GetDeviceModules(device))
            {
                // In every listed case, a module of the wrong type is skipped with continue before
                // the identity check, so the target must itself be of that type or the method
                // throws.
                switch (index)
                {
                    case 5620:
                    case 0x5420:
                    case 0x5620:
                        if (!IsSpecifiedModule(currentModule, SliceIOModuleType.MovisafeEPMSliceIOModule))
                            continue;
                        stride = 2;
                        break;
                    // No stride is set for 0x5440, so each earlier smartRELAY module adds 1.
                    case 5440:
                    case 0x5440:
                        if (!IsSpecifiedModule(currentModule, SliceIOModuleType.SmartRELAYSliceIOModule))
                            continue;
                        break;
                    case 5640:
                    case 0x5640:
                        if (!IsSpecifiedModule(currentModule, SliceIOModuleType.SmartRELAYSliceIOModule))
                            continue;
                        stride = 15;
                        break;
                    case 5430:
                    case 0x5430:
                        if (!IsSpecifiedModule(currentModule, SliceIOModuleType.SliceIOModule))
                            continue;
                        stride = 15;
                        break;
                    case 5450:
                    case 0x5450:
                        // RS and RSM modules share this block, so both types are counted.
                        if (!IsSpecifiedModule(currentModule, SliceIOModuleType.RSSliceIOModule) && !IsSpecifiedModule(currentModule, SliceIOModuleType.RSMSliceIOModule))
                            continue;
                        stride = 8;
                        break;
                    case 5650:
                    case 0x5650:
                        if (!IsSpecifiedModule(currentModule, SliceIOModuleType.RSSliceIOModule) && !IsSpecifiedModule(currentModule, SliceIOModuleType.RSMSliceIOModule))
                            continue;
                        stride = 8;
                        break;
                }
                if (currentModule == module)
                {
                    moduleFound = true;
                    break;
                }
                sum += stride;
            }

            if (!moduleFound)
            {
                throw new InvalidOperationException("Module not found!");
            }

            return sum;
        }

        /// <summary>
        /// Returns 1 plus the number of SSI modules before the target, regardless of slot type; for
        /// example, one earlier SSI module gives 2. A non-SSI target is never matched and makes the
        /// method throw.
        /// </summary>
        public int GetCounterIndex5410Offset(IDeviceModule module)
        {
            int offset = 1;
            bool moduleFound = false;
            IDevice device = DeviceModuleManager.GetDevice(module);

            foreach (IDeviceModule currentModule in DeviceModuleManager.GetDeviceModules(device))
            {
                if (IsSSI(currentModule))
                {
                    if (currentModule == module)
                    {
                        moduleFound = true;
                        break;
                    }
                    offset++;
                }
            }

            if (!moduleFound)
            {
                throw new InvalidOperationException("Module not found!");
            }

            return offset;
        }

        public int[] GetModuleSpecificIndexListOfBaseDevice()
        {
            return moduleSpecificIndexInBaseDevice;
        }
        #endregion

        #region Access read/write specified data
        /// <summary>
        /// For each channel, the bit position is the module's base offset plus the local channel
        /// number. The byte holding that bit is at subindex position / 8 + 1, and the bit within it
        /// is position % 8. Example: base offset 6 and channel 3 give position 9, subindex 2, bit
        /// 1. A missing parameter or failed read leaves that channel's key out rather than adding a
        /// default.
        /// </summary>
        private void GetDigitalInputModuleData(IDeviceModule module, IDictionary<string, object> values)
        {
            int baseChannel = GetChannelOffset(module);
            // The loop bound calls GetNumberOfChannels on every test, so the description lookup
            // repeats each pass; an unlisted code runs zero iterations.
            for (int channel = 0; channel < GetNumberOfChannels(module); channel++)
            {
                int currentChannel = baseChannel + channel;

                int subIndex = currentChannel / 8 + 1;
                int bitNumber = currentChannel % 8;
                IDevice device = DeviceModuleManager.GetDevice(module);

                IParameter parameter = ParameterManager.GetParameter(device, new IndexId(0x6002, subIndex));
                if (parameter != null)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);
                    if (!readResult.HasError)
                    {
                        // Keys use the module-local channel number, not the device-wide bit
                        // position, so a module yields the same key set wherever it sits.
                        values.Add(ChannelInvertingKey + "." + channel, GetBitInValue((byte)readResult.ParameterValue.Value, bitNumber));
                    }
                }
            }
        }

        /// <summary>
        /// Works read-modify-write per channel: the current byte is read so that its other seven
        /// bits, which may belong to other channels or modules, are written back unchanged. A key
        /// absent from values leaves the bit as read. An entry that is not a boxed bool throws at
        /// the cast: InvalidCastException, or NullReferenceException for null.
        /// </summary>
        private void SetDigitalInputModuleData(IDeviceModule module, IDictionary<string, object> values)
        {
            if (module == null)
                return;

            if (values == null)
                return;

            int baseChannel = GetChannelOffset(module);
            for (int channel = 0; channel < GetNumberOfChannels(module); channel++)
            {
                int currentChannel = baseChannel + channel;

                int subIndex = currentChannel / 8 + 1;
                int bitNumber = currentChannel % 8;
                IDevice device = DeviceModuleManager.GetDevice(module);

                IParameter parameter = ParameterManager.GetParameter(device, new IndexId(0x6002, subIndex));
                if (parameter != null)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);

                    if (!readResult.HasError)
                    {
                        string writeKey = ChannelInvertingKey + "." + channel;
                        if (values.ContainsKey(writeKey))
                        {
                            bool bitValue = (bool)values[writeKey];
                            byte value = SetBitInValue((byte)readResult.ParameterValue.Value, bitNumber, bitValue);

                            // Each channel writes its own byte, so two channels sharing a byte
                            // read and write it in turn.
                            WriteParameterValue(parameter, value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads four bytes per channel in a fixed chain, 0x6202, 0x6200, 0x6206 then 0x6207, all
        /// at the same subindex and bit. A missing parameter or failed read stops the chain for
        /// that channel: later keys are absent while earlier ones stay. The write path then skips
        /// that channel, since it needs all four keys.
        /// </summary>
        private void GetDigitalOutputModuleData(IDeviceModule module, IDictionary<string, object> values)
        {
            int baseChannel = GetChannelOffset(module);
            for (int channel = 0; channel < GetNumberOfChannels(module); channel++)
            {
                int currentChannel = baseChannel + channel;

                int subIndex = currentChannel / 8 + 1;
                int bitNumber = currentChannel % 8;
                IDevice device = DeviceModuleManager.GetDevice(module);

                // Same subindex and bit arithmetic as the input path, but the base offset counts
                // only earlier digital output modules.
                IParameter parameter = ParameterManager.GetParameter(device, new IndexId(0x6202, subIndex));
                if (parameter != null)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);
                    if (!readResult.HasError)
                    {
                        values.Add(ChannelInvertingKey + "." + channel, GetBitInValue((byte)readResult.ParameterValue.Value, bitNumber));
                        parameter = ParameterManager.GetParameter(device, new IndexId(0x6200, subIndex));
                        if (parameter != null)
                        {
                            readResult = ParameterManager.Read(parameter);
                            if (!readResult.HasError)
                            {
                                values.Add(OutputState + "." + channel, GetBitInValue((byte)readResult.ParameterValue.Value, bitNumber));

                                parameter = ParameterManager.GetParameter(device, new IndexId(0x6206, subIndex));
                                if (parameter != null)
                                {
                                    readResult = ParameterManager.Read(parameter);
                                    if (!readResult.HasError)
                                    {
                                        values.Add(ErrorState + "." + channel, GetBitInValue((byte)readResult.ParameterValue.Value, bitNumber));

                                        parameter = ParameterManager.GetParameter(device, new IndexId(0x6207, subIndex));
                                        if (parameter != null)
                                        {
                                            readResult = ParameterManager.Read(parameter);
                                            if (!readResult.HasError)
                                            {
                                                values.Add(ErrorValue + "." + channel, GetBitInValue((byte)readResult.ParameterValue.Value, bitNumber));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a channel only when all four keys are present and all four parameters read
        /// without error; one missing key or failed read leaves all four bytes of that channel
        /// unchanged. Each new byte is the read value with only this channel's bit replaced.
        /// </summary>
        private void SetDigitalOutputModuleData(IDeviceModule module, IDictionary<string, object> values)
        {
            if (module == null)
                return;

            if (values == null)
                return;

            int baseChannel = GetChannelOffset(module);
            for (int channel = 0; channel < GetNumberOfChannels(module); channel++)
            {
                int currentChannel = baseChannel + channel;

                int subIndex = currentChannel / 8 + 1;
                int bitNumber = currentChannel % 8;
                IDevice device = DeviceModuleManager.GetDevice(module);

                IParameter parameter = ParameterManager.GetParameter(device, new IndexId(0x6202, subIndex));
                if (parameter != null)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);
                    if (!readResult.HasError)
                    {
                        string writeKey = ChannelInvertingKey + "." + channel;
                        if (values.ContainsKey(writeKey))
                        {
                            bool bitValue = (bool)values[writeKey];
                            byte timerFunctionValue = SetBitInValue((byte)readResult.ParameterValue.Value, bitNumber, bitValue);

                            IParameter parameter2 = ParameterManager.GetParameter(device, new IndexId(0x6200, subIndex));
                            if (parameter2 != null)
                            {
                                IParameterResult readResult2 = ParameterManager.Read(parameter2);
                                if (!readResult2.HasError)
                                {
                                    writeKey = OutputState + "." + channel;
                                    if (values.ContainsKey(writeKey))
                                    {
                                        bitValue = (bool)values[writeKey];
                                        byte operationModeValue = SetBitInValue((byte)readResult2.ParameterValue.Value, bitNumber, bitValue);

                                        IParameter parameter3 = ParameterManager.GetParameter(device, new IndexId(0x6206, subIndex));
                                        if (parameter3 != null)
                                        {
                                            IParameterResult readResult3 = ParameterManager.Read(parameter3);
                                            if (!readResult3.HasError)
                                            {
                                                writeKey = ErrorState + "." + channel;
                                                if (values.ContainsKey(writeKey))
                                                {
                                                    bitValue = (bool)values[writeKey];
                                                    byte actualValue = SetBitInValue((byte)readResult3.ParameterValue.Value, bitNumber, bitValue);

                                                    IParameter parameter4 = ParameterManager.GetParameter(device, new IndexId(0x6207, subIndex));
                                                    if (parameter4 != null)
                                                    {
                                                        IParameterResult readResult4 = ParameterManager.Read(parameter4);
                                                        if (!readResult4.HasError)
                                                        {
                                                            writeKey = ErrorValue + "." + channel;
                                                            if (values.ContainsKey(writeKey))
                                                            {
                                                                bitValue = (bool)values[writeKey];
                                                                byte actualResult = SetBitInValue((byte)readResult4.ParameterValue.Value, bitNumber, bitValue);

                                                                // The four writes happen together only after every
                                                                // read and key check has passed, in the order
                                                                // 0x6200, 0x6202, 0x6206, 0x6207, which differs from
                                                                // the read order.
                                                                WriteParameterValue(parameter2, operationModeValue);
                                                                WriteParameterValue(parameter, timerFunctionValue);
                                                                WriteParameterValue(parameter3, actualValue);
                                                                WriteParameterValue(parameter4, actualResult);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the module block: 42 indices, 0x3100 to 0x3129, all at one subindex, the module's
        /// group position plus one. Only writable parameters that read without error are added,
        /// keyed by index in decimal, e.g. "ModuleFunction.12544" for 0x3100. Channel-function
        /// entries follow when GetIndexArray returns a table.
        /// </summary>
        private void GetModuleData(IDeviceModule module, Dictionary<string, object> values)
        {
            IDevice device = DeviceModuleManager.GetDevice(module);
            int subIndex = GetModuleOffset(module) + 1;
            for (int index = 0x3100; index < 0x312A; index++)
            {
                IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
                if (parameter != null && (parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);
                    if (!readResult.HasError)
                    {
                        values.Add(ModuleFunction + "." + index, readResult.ParameterValue.Value);
                    }
                }
            }

            // SSI must stop here: GetIndexArray would take its counter branch, and
            // GetCounterIndex5400Offset skips SSI modules and so would throw. GetIndexArray has no
            // branch for the SliceIO and smartRELAY types, so for them this return only skips that
            // lookup.
            if (IsSSI(module) || IsSpecifiedModule(module, SliceIOModuleType.SliceIOModule) || IsSpecifiedModule(module, SliceIOModuleType.SmartRELAYSliceIOModule))
                return;

            IEnumerable<int> indexArray = GetIndexArray(
                module,
                out int numberOfChannels,
                out int subIndexChannelFunction);

            if (indexArray != null)
            {
                foreach (int currentIndex in indexArray)
                {
                    for (int channelIndex = 0; channelIndex < numberOfChannels; channelIndex++)
                    {
                        // Subindices run upward from the module's start, one per channel, and the
                        // same run repeats for every index in the table. Example: an analog input
                        // whose earlier analog inputs had 2 and 4 channels starts at 7, so a
                        // 2-channel module reads subindices 7 and 8 at each of its five indices.
                        IParameter parameter = ParameterManager.GetParameter(device, new IndexId(currentIndex, subIndexChannelFunction + channelIndex));
                        if (parameter != null && (parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable)
                        {
                            IParameterResult readResult = ParameterManager.Read(parameter);
                            if (!readResult.HasError)
                            {
                                // The index goes into the key in decimal, e.g.
                                // "ChannelFunction.0.25601" for channel 0 at 0x6401.
                                values.Add(ChannelFunction + "." + channelIndex + "." + currentIndex, readResult.ParameterValue.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the module block through GetModuleData first, then the smartRELAY-specific channel
        /// parameters. The 0x5440 entry, like every other entry in this class, is taken only when
        /// it is writable.
        /// </summary>
        private void GetS310ModuleData(IDeviceModule module, Dictionary<string, object> values)
        {
            IDevice device = DeviceModuleManager.GetDevice(module);

            GetModuleData(module, values);

            // Example for the first smartRELAY module on the device: GetCounterIndexOffset gives 1
            // for 0x5440, so one entry is read at subindex 2 and stored under channel 1.
            int subIndexChannelFunction = GetCounterIndexOffset(module, 0x5440) + 1;
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(0x5440, subIndexChannelFunction));
            if (parameter != null && ((parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable))
            {
                IParameterResult readResult = ParameterManager.Read(parameter);
                if (!readResult.HasError)
                {
                    values.Add(ChannelFunction + "." + 1 + "." + 0x5440, readResult.ParameterValue.Value);
                }
            }

            // No +1 here, because the loop starts at channel 1. For the first smartRELAY module
            // the offset is 1 and its 15 channels land on subindices 2 to 16, matching the stride
            // of 15 per module.
            subIndexChannelFunction = GetCounterIndexOffset(module, 0x5640);
            for (int channelIndex = 1; channelIndex < 16; channelIndex++)
            {
                parameter = ParameterManager.GetParameter(device, new IndexId(0x5640, subIndexChannelFunction + channelIndex));
                if (parameter != null && (parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);
                    if (!readResult.HasError)
                    {
                        values.Add(ChannelFunction + "." + channelIndex + "." + 0x5640, readResult.ParameterValue.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk and subindex as GetModuleData. A parameter is written only when it exists, is
        /// writable, reads without error, and values holds a non-null entry under its key; the read
        /// value itself is not used.
        /// </summary>
        private void SetModuleData(IDeviceModule module, Dictionary<string, object> values)
        {
            IDevice device = DeviceModuleManager.GetDevice(module);
            int subIndex = GetModuleOffset(module) + 1;
            for (int index = 0x3100; index < 0x312A; index++)
            {
                IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
                if (parameter != null && (parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);
                    if (!readResult.HasError)
                    {
                        string writeKey = ModuleFunction + "." + index;
                        if (values.ContainsKey(writeKey))
                        {
                            object value = values[writeKey];
                            if (value != null)
                            {
                                WriteParameterValue(parameter, value);
                            }
                        }
                    }
                }
            }

            // Returns early for the same types as GetModuleData, so SSI modules never reach the
            // counter offset walk that would throw for them.
            if (IsSSI(module) || IsSpecifiedModule(module, SliceIOModuleType.SliceIOModule) || IsSpecifiedModule(module, SliceIOModuleType.SmartRELAYSliceIOModule))
                return;

            IEnumerable<int> indexArray = GetIndexArray(
                module,
                out int numberOfChannels,
                out int subIndexChannelFunction);

            if (indexArray != null)
            {
                foreach (int currentIndex in indexArray)
                {
                    for (int channelIndex = 0; channelIndex < numberOfChannels; channelIndex++)
                    {
                        // Each value is written as given, without conversion, at the same subindex
                        // GetModuleData read it from.
                        IParameter parameter = ParameterManager.GetParameter(device, new IndexId(currentIndex, subIndexChannelFunction + channelIndex));
                        if (parameter != null && (parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable)
                        {
                            IParameterResult readResult = ParameterManager.Read(parameter);
                            if (!readResult.HasError)
                            {
                                string writeKey = ChannelFunction + "." + channelIndex + "." + currentIndex;
                                if (values.ContainsKey(writeKey))
                                {
                                    object value = values[writeKey];
                                    if (value != null)
                                    {
                                        WriteParameterValue(parameter, value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of GetS310ModuleData, using the same writability filter on 0x5440 and
        /// the same 1..15 range on 0x5640.
        /// </summary>
        private void SetS310ModuleData(IDeviceModule module, Dictionary<string, object> values)
        {
            IDevice device = DeviceModuleManager.GetDevice(module);

            SetModuleData(module, values);

            // Same subindex arithmetic as the reader, so keys produced by GetS310ModuleData map
            // back to the same parameters.
            int subIndexChannelFunction = GetCounterIndexOffset(module, 0x5440) + 1;
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(0x5440, subIndexChannelFunction));
            if (parameter != null && (parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable)
            {
                IParameterResult readResult = ParameterManager.Read(parameter);

                if (!readResult.HasError)
                {
                    string writeKey = ChannelFunction + "." + 1 + "." + 0x5440;
                    if (values.ContainsKey(writeKey) && values[writeKey] != null)
                    {
                        WriteParameterValue(parameter, values[writeKey]);
                    }
                }
            }

            subIndexChannelFunction = GetCounterIndexOffset(module, 0x5640);
            for (int channelIndex = 1; channelIndex < 16; channelIndex++)
            {
                parameter = ParameterManager.GetParameter(device, new IndexId(0x5640, subIndexChannelFunction + channelIndex));
                if (parameter != null && (parameter.Attributes & ParameterAttributes.Writable) == ParameterAttributes.Writable)
                {
                    IParameterResult readResult = ParameterManager.Read(parameter);
                    if (!readResult.HasError)
                    {
                        string writeKey = ChannelFunction + "." + channelIndex + "." + 0x5640;
                        if (values.ContainsKey(writeKey))
                        {
                            object value = values[writeKey];
                            if (value != null)
                            {
                                WriteParameterValue(parameter, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses a channel-index table, a start subindex and a channel count from the module's
        /// kind. The checks run in the order analog input, analog output, counter, EPM, RS/RSM, and
        /// the first match wins. Any other module gets null with both outputs 0, which callers
        /// treat as having no channel entries.
        /// </summary>
        private IEnumerable<int> GetIndexArray(IDeviceModule module, out int numberOfChannels, out int subIndexChannelFunction)
        {
            subIndexChannelFunction = 0;
            numberOfChannels = 0;
            IEnumerable<int> indexArray = null;

            if (IsAnalog(module) && IsInput(module))
            {
                // The packed analog channel offset plus one gives a 1-based subindex.
                subIndexChannelFunction = GetAnalogChannelOffset(module) + 1;
                numberOfChannels = GetNumberOfChannels(module);
                indexArray = analogInputChannelsIndices;
            }
            else if (IsAnalog(module) && IsOutput(module))
            {
                subIndexChannelFunction = GetAnalogChannelOffset(module) + 1;
                numberOfChannels = GetNumberOfChannels(module);
                indexArray = analogOutputChannelsIndices;
            }
            else if (IsCounter(module))
            {
                // Example: the first non-SSI counter gets 1 from the offset walk, so its channels
                // start at subindex 2.
                subIndexChannelFunction = GetCounterIndex5400Offset(module) + 1;
                numberOfChannels = GetNumberOfChannels(module);
                indexArray = counterChannelsIndices;
            }
            else if (IsSpecifiedModule(module, SliceIOModuleType.MovisafeEPMSliceIOModule))
            {
                // 0x5400 + 0x20 is 0x5420, which GetCounterIndexOffset matches as the EPM block
                // with a stride of 2.
                subIndexChannelFunction = GetCounterIndexOffset(module, 0x5400 + 0x20) + 1;
                // Example: with one EPM module before it, GetCounterIndexOffset gives 1 + 2 = 3,
                // so channels start at subindex 4. Code 2305 (0x0901) lists 2 channels, matching
                // the stride.
                numberOfChannels = GetNumberOfChannels(module);
                indexArray = epmS620ModuleChannelIndices;
            }
            else if (IsSpecifiedModule(module, SliceIOModuleType.RSSliceIOModule) || IsSpecifiedModule(module, SliceIOModuleType.RSMSliceIOModule))
            {
                // 0x5450 likewise matches the RS/RSM case label, so the stride is 8 here.
                subIndexChannelFunction = GetCounterIndexOffset(module, 0x5400 + 0x50) + 1;
                // Code 3585, which is 0x0E01, lists 8 channels, equal to the stride, so
                // consecutive RS modules take adjacent, non-overlapping runs.
                numberOfChannels = GetNumberOfChannels(module);
                indexArray = rsModuleChannelIndices;
            }

            return indexArray;
        }

        /// <summary>
        /// Tests one bit with a shifted mask. bitNumber must be 0 to 7, which the callers ensure by
        /// taking a non-negative position % 8. Example: value 5 (binary 101) gives true for bits 0
        /// and 2.
        /// </summary>
        private static bool GetBitInValue(byte value, int bitNumber)
        {
            int mask = 0x1 << bitNumber;
            return ((value & mask) == 0) ? false : true;
        }

        /// <summary>
        /// Returns a new byte with one bit forced on or off and the rest unchanged. Example: value
        /// 5 with bit 1 set gives 7; with bit 0 cleared it gives 4.
        /// </summary>
        private static byte SetBitInValue(byte value, int bitNumber, bool bitValue)
        {
            if (bitValue)
                return (byte)(value | (0x1 << bitNumber));
            return (byte)(value & ~(0x1 << bitNumber));
        }

        /// <summary>
        /// Passes the same object as both value arguments when building the parameter value, then
        /// hands it to Write.
        /// </summary>
        private void WriteParameterValue(IParameter parameter, object value)
        {
            IParameterValue writeValue = ParameterManager.CreateParameterValue(parameter, value, value);
            ParameterManager.Write(writeValue);
        }
        #endregion

        #region Internal calculation functions
        /// <summary>
        /// Counts the channels of every non-digital SliceIO module of the same direction that comes
        /// before this one; for an analog module only analog modules count. Unlike the digital
        /// case there is no byte padding, so channels are packed one after another. Only the
        /// SliceIO slot type is considered.
        /// </summary>
        private int GetAnalogChannelOffset(IDeviceModule module)
        {
            int offset = 0;
            bool moduleFound = false;
            bool isInputModule = IsInput(module);
            IDevice device = DeviceModuleManager.GetDevice(module);
            // Descriptions are fetched once per module while filtering to SliceIO slots. A target
            // outside those slots is never compared, so the method throws for it.
            foreach (IDeviceModule currentModule in DeviceModuleManager.GetDeviceModules(device).Select(deviceModule => new { deviceModule, moduleDescription = DescriptionManager.GetDescription(deviceModule) }).Where(c => c.moduleDescription.SlotType.Equals("SliceIO", StringComparison.OrdinalIgnoreCase)).Select(c => c.deviceModule))
            {
                if (currentModule == module)
                {
                    moduleFound = true;
                    break;
                }

                // For a non-analog target, non-digital includes counter and special modules; those
                // whose type code falls in no channel table add 0 here.
                if (!IsDigital(currentModule) && isInputModule == IsInput(currentModule) && (!IsAnalog(module) || IsAnalog(currentModule)))
                {
                    // Example: an analog input target after an analog input with 2 channels, a
                    // digital input and an analog input with 4 channels gives 6; the digital
                    // module is skipped.
                    offset += GetNumberOfChannels(currentModule);
                }
            }

            if (!moduleFound)
            {
                throw new InvalidOperationException("Module not found!");
            }

            return offset;
        }

        /// <summary>
        /// Assigns bit positions to digital modules of one direction in device order, packing them
        /// without letting any module straddle a byte boundary. If the current byte is partly used
        /// and the module does not fit in what is left, the offset jumps to the next multiple of 8.
        /// Example: input modules with 2, 4 and 4 channels start at 0, 2 and 8, since at offset 6
        /// the third would need bits 6 to 9.
        /// </summary>
        private int GetDigitalChannelOffset(IDeviceModule module)
        {
            int offset = 0;
            bool moduleFound = false;
            bool isInputModule = IsInput(module);
            IDevice device = DeviceModuleManager.GetDevice(module);
            foreach (IDeviceModule currentModule in DeviceModuleManager.GetDeviceModules(device))
            {
                if (DescriptionManager.GetDescription(currentModule).SlotType.Equals("SliceIO", StringComparison.OrdinalIgnoreCase) && IsDigital(currentModule) && isInputModule == IsInput(currentModule))
                {
                    int correction = 0;
                    int numberOfChannels = GetNumberOfChannels(currentModule);
                    int rest = offset % 8;
                    // A module starting on a byte boundary (rest 0) needs no padding. One that
                    // fits in the rest of the byte is packed right after the previous one. No
                    // listed module has more than 8 channels, so after padding one byte always
                    // holds a whole module.
                    if (rest > 0 && rest + numberOfChannels > 8)
                    {
                        correction = (8 - rest);
                    }
                    if (currentModule == module)
                    {
                        // The target's own padding is added before returning, so the result is
                        // where its first channel actually starts.
                        offset += correction;
                        moduleFound = true;
                        break;
                    }

                    offset += correction + numberOfChannels;
                }
            }

            if (!moduleFound)
            {
                throw new InvalidOperationException("Module not found!");
            }

            return offset;
        }
        #endregion
    }
}

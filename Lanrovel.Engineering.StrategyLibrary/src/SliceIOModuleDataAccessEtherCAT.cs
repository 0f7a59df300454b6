/*
 * Reads and writes a slice I/O module's parameters on its EtherCAT device as a flat dictionary
 * keyed "index.subindex". It also classifies modules by matching the encoded type from the
 * module's description against fixed number lists. GetData and SetData take the module's slot
 * offset and parent device from the device module manager. They walk the channel index families
 * 0x3100, 0x6000 and 0x7000 shifted by offset minus one over subindices 1 to 64, leaving out
 * families according to IsDigital, IsInput and IsOutput, and end with index 0xF030 at a subindex
 * equal to the offset. The three services are fetched lazily from SystemManager, and the CAN-style
 * offset queries throw NotSupportedException.
 */
namespace Lanrovel.Engineering.StrategyLibrary
{
    using System.Collections.Generic;
    using System.Globalization;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.SliceIO;

    [StrategyComponent]
    public class SliceIOModuleDataAccessEtherCAT : IModuleDataAccess
    {
        /// <summary>
        /// Subindices 1 through 64 of every shifted channel index are probed, one GetParameter call
        /// each.
        /// </summary>
        private const int maxSubIndexNumber = 64;

        private IParameterManager parameterManager;
        private IDescriptionManager descriptionManager;
        private IDeviceModuleManager deviceModuleManager;

        /// <summary>
        /// Each of the three services is resolved from SystemManager on first access and cached in
        /// its field. A null lookup leaves the field null, so the next access asks again.
        /// </summary>
        public IParameterManager ParameterManager
        {
            get
            {
                return this.parameterManager ?? (this.parameterManager = SystemManager.GetService<IParameterManager>());
            }
        }

        public IDescriptionManager DescriptionManager
        {
            get
            {
                return this.descriptionManager ?? (this.descriptionManager = SystemManager.GetService<IDescriptionManager>());
            }
        }

        public IDeviceModuleManager DeviceModuleManager
        {
            get
            {
                return this.deviceModuleManager ?? (this.deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>());
            }
        }

        /// <summary>
        /// Returns the dictionary typed as object. A null module gives an empty dictionary rather
        /// than null, and parameters that could not be read are simply absent from it.
        /// </summary>
        public object GetData(IDeviceModule module)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            if (module != null)
            {
                this.GetModuleData(module, data);
            }
            return data;
        }

        /// <summary>
        /// Accepts only the Dictionary&lt;string, object&gt; shape that GetData returns, and a null
        /// module or any other data type is ignored without error. Keys that the walk never
        /// produces are never looked at.
        /// </summary>
        public void SetData(IDeviceModule module, object data)
        {
            if (module == null)
            {
                return;
            }

            Dictionary<string, object> values = data as Dictionary<string, object>;
            if (values == null)
            {
                return;
            }

            this.SetModuleData(module, values);
        }

        /// <summary>
        /// True when the parsed encoded type is one of sixteen values. The first seven are exactly
        /// IsInput's digital entries and the last nine are IsOutput's digital entries, so every
        /// digital module is also classed as either input or output.
        /// </summary>
        public virtual bool IsDigital(IDeviceModule module)
        {
            if (module == null)
            {
                return false;
            }

            // to reduce dependencies, we don't reacalculate the encoded type
            // but only compare to the converted values.

            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription == null)
            {
                return false;
            }

            int encodedType;
            // int.TryParse fails on a null, empty or non-numeric encoded type, and the module is
            // then reported as not digital; the same guard recurs in the other int-based
            // classifiers below.
            if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }

            switch (encodedType)
            {
                case 106370:
                case 171906:
                case 237444:
                case 302980:
                case 368577:
                case 499649:
                case 565124:
                case 16887696:
                case 16953232:
                case 17018768:
                case 17084320:
                case 17149856:
                case 17215432:
                case 17280968:
                case 17346464:
                case 17411984:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Twelve values: the first eight also appear in IsInput and the last four in IsOutput, so
        /// analog modules, like digital ones, fall into exactly one direction.
        /// </summary>
        public virtual bool IsAnalog(IDeviceModule module)
        {
            if (module == null)
            {
                return false;
            }

            // to reduce dependencies, we don't reacalculate the encoded type
            // but only compare to the converted values.

            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription == null)
            {
                return false;
            }

            int encodedType;
            if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }

            switch (encodedType)
            {
                case 67179971:
                case 67245507:
                case 67310915:
                case 67376580:
                case 67442116:
                case 67507524:
                case 67835203:
                case 67900739:
                case 83961304:
                case 84026840:
                case 84092384:
                case 84157920:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// None of these four values appears in IsDigital, IsInput or IsOutput, so for a counter
        /// module GetModuleData and SetModuleData skip no family and probe 0x3100, 0x6000 and
        /// 0x7000.
        /// </summary>
        public virtual bool IsCounter(IDeviceModule module)
        {
            if (module == null)
            {
                return false;
            }

            // to reduce dependencies, we don't reacalculate the encoded type
            // but only compare to the converted values.

            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription == null)
            {
                return false;
            }

            int encodedType;
            if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }

            switch (encodedType)
            {
                case 146880512:
                case 146946049:
                case 147011594:
                case 147077259:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// For ECSxXA1, ECSxXP1, ECSEA0 and ECSEP0 the switch only picks one expected value and
        /// falls through to the single comparison at the end. The two ECSEP1 kinds each accept
        /// either of two values and return from inside the switch.
        /// </summary>
        public virtual bool IsSpecifiedModule(IDeviceModule module, SliceIOModuleType sliceIOModuleType)
        {
            // Any enum member not handled by the switch keeps this 0, so the final comparison is
            // true only when the encoded type parses to 0.
            int moduleType = 0;
            if (module == null)
            {
                return false;
            }

            // to reduce dependencies, we don't reacalculate the encoded type
            // but only compare to the converted values.
            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription == null)
            {
                return false;
            }

            switch (sliceIOModuleType)
            {
                case SliceIOModuleType.ECSxXA1:
                    moduleType = 251742145;
                    break;
                case SliceIOModuleType.ECSxXP1:
                    moduleType = 255940577;
                    break;
                case SliceIOModuleType.ECSEA0:
                    moduleType = 163674112;
                    break;
                case SliceIOModuleType.ECSEP0:
                    moduleType = 151079040;
                    break;
                case SliceIOModuleType.ECSEP1xCWxC:
                    int encodedType1;
                    if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out encodedType1))
                    {
                        return false;
                    }

                    // Either value marks an ECSEP1xCWxC module; GetNumberOfChannels counts both as
                    // one channel.
                    return (encodedType1 == 234948352) || (encodedType1 == 167844879);
                    case SliceIOModuleType.ECSEP1xCCxC:
                    int encodedType;
                    if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out encodedType))
                    {
                        return false;
                    }

                    return (encodedType == 239146752) || (encodedType == 172039199);
            }

            // Reached only for the four single-value kinds and for unhandled members. An
            // unparsable encoded type returns false before any comparison.
            int moduleEncodedType;
            if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out moduleEncodedType))
            {
                return false;
            }

            return moduleType == moduleEncodedType;
        }

        /// <summary>
        /// Same test as IsSpecifiedModule with ECSEA0, whose value GetNumberOfChannels counts as
        /// one channel.
        /// </summary>
        public virtual bool IsSSI(IDeviceModule module)
        {
            return this.IsSpecifiedModule(module, SliceIOModuleType.ECSEA0);
        }

        /// <summary>
        /// Union of IsDigital's first seven and IsAnalog's first eight values; these fifteen make
        /// the data walk skip the 0x7000 family.
        /// </summary>
        public virtual bool IsInput(IDeviceModule module)
        {
            if (module == null)
            {
                return false;
            }

            // to reduce dependencies, we don't reacalculate the encoded type
            // but only compare to the converted values.

            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription == null)
            {
                return false;
            }

            int encodedType;
            if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }

            switch (encodedType)
            {
                case 106370:
                case 171906:
                case 237444:
                case 302980:
                case 368577:
                case 499649:
                case 565124:
                case 67179971:
                case 67245507:
                case 67310915:
                case 67376580:
                case 67442116:
                case 67507524:
                case 67835203:
                case 67900739:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Union of IsDigital's last nine and IsAnalog's last four values; these thirteen make the
        /// data walk skip the 0x6000 family. No value is in both IsInput and IsOutput.
        /// </summary>
        public virtual bool IsOutput(IDeviceModule module)
        {
            if (module == null)
            {
                return false;
            }

            // to reduce dependencies, we don't reacalculate the encoded type
            // but only compare to the converted values.

            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription == null)
            {
                return false;
            }

            int encodedType;
            if (!int.TryParse(deviceModuleDescription.Identity.EncodedType, out encodedType))
            {
                return false;
            }

            switch (encodedType)
            {
                case 16887696:
                case 16953232:
                case 17018768:
                case 17084320:
                case 17149856:
                case 17215432:
                case 17280968:
                case 17346464:
                case 17411984:
                case 83961304:
                case 84026840:
                case 84092384:
                case 84157920:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the classifiers, this switches on the raw EncodedType string, so a value such as
        /// " 106370" or "0106370" that int.TryParse accepts for IsDigital is unmatched here and
        /// yields 0. Unknown types, a null module or a missing description also give 0; "237444",
        /// for example, gives 4.
        /// </summary>
        public virtual int GetNumberOfChannels(IDeviceModule module)
        {
            if (module == null)
            {
                return 0;
            }

            // to reduce dependencies, we don't reacalculate the encoded type
            // but only compare to the converted values.
            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription == null)
            {
                return 0;
            }

            // The one-channel group holds two of the IsCounter values plus the values
            // IsSpecifiedModule uses for ECSEA0 and both ECSEP1 kinds. The other two counter
            // values, and those for ECSEP0, ECSxXA1 and ECSxXP1, count two channels.
            switch (deviceModuleDescription.Identity.EncodedType)
            {
                case "106370":
                case "171906":
                case "16887696":
                case "17018768":
                case "16953232":
                case "17411984":
                case "67179971":
                case "67245507":
                case "83961304":
                case "84026840":
                case "147011594":
                case "147077259":
                case "151079040":
                case "67900739":
                case "251742145":
                case "255940577":
                case "67310915":
                case "67835203":
                    return 2;
                case "237444":
                case "565124":
                case "302980":
                case "17084320":
                case "17149856":
                case "17346464":
                case "67376580":
                case "67442116":
                case "84092384":
                case "84157920":
                case "67507524":
                    return 4;
                case "368577":
                case "499649":
                case "17215432":
                case "17280968":
                    return 8;
                case "146880512":
                case "146946049":
                case "163674112":
                case "167844879":
                case "234948352":
                case "172039199":
                case "239146752":
                     return 1;
            }

            return 0;
        }

        /// <summary>
        /// Hands out the field's own array rather than a copy; it holds the base-device indices
        /// that GetModuleData and SetModuleData address.
        /// </summary>
        public int[] GetModuleSpecificIndexListOfBaseDevice()
        {
            return this.moduleSpecificIndexInBaseDevice;
        }

        /// <summary>
        /// Base indices of the channel families. The walk adds offset minus one to each, while the
        /// dictionary keys keep the unshifted base.
        /// </summary>
        private readonly int[] channelsIndices = { 0x3100, 0x6000, 0x7000 };
        /// <summary>
        /// Unlike the channel indices, 0xF030 itself is not shifted; the slot offset selects its
        /// subindex instead.
        /// </summary>
        private readonly int[] moduleSpecificIndexInBaseDevice = { 0xF030 }; // 0xF030:SliceIO module information

        /// <summary>
        /// Fills values in walk order with values.Add, which throws on a repeated key. The
        /// dictionary must therefore not already hold any key this walk produces, and GetData meets
        /// this by passing a new one.
        /// </summary>
        private void GetModuleData(IDeviceModule module, Dictionary<string, object> values)
        {
            if (module == null)
            {
                return;
            }

            // Example: a module whose slot Offset is 3 gives startingIndex 2, so the walk
            // addresses 0x3102, 0x6002 and 0x7002 and reads 0xF030 at subindex 3. Offset 1 leaves
            // the base indices unchanged.
            int startingIndex = this.DeviceModuleManager.GetSlot(module).Offset - 1;
            IDevice device = this.DeviceModuleManager.GetDevice(module);
            foreach (int channelsIndex in this.channelsIndices)
            {
                // The three skips combine by classification: a digital input reads only 0x6000 and
                // a digital output only 0x7000. An analog input reads 0x3100 and 0x6000, and an
                // analog output reads 0x3100 and 0x7000.
                if (this.IsDigital(module) && (channelsIndex == 0x3100))
                {
                    continue;
                }

                if (this.IsInput(module) && (channelsIndex == 0x7000))
                {
                    continue;
                }

                if (this.IsOutput(module) && (channelsIndex == 0x6000))
                {
                    continue;
                }
                
                // i runs from 1 to 64 inclusive, so subindex 0 is never probed.
                for (int i = 1; i < maxSubIndexNumber + 1; i++)
                {
                    IParameter parameter = this.ParameterManager.GetParameter(device, new IndexId(channelsIndex + startingIndex, i));
                    // Subindices the manager has no parameter for, or whose parameter lacks the
                    // Read attribute, are passed over without a read.
                    if ((parameter != null) && ((parameter.Attributes & ParameterAttributes.Read) == ParameterAttributes.Read))
                    {
                        IParameterResult readResult = this.ParameterManager.Read(parameter);

                        // A failed read leaves the key out instead of storing a placeholder, so
                        // SetData will not write that parameter from this dictionary.
                        if (!readResult.HasError)
                        {
                            // The key formats the unshifted base index in decimal, so 0x6000
                            // subindex 3 becomes "24576.3" whatever the slot; the shift exists
                            // only in the address.
                            values.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", channelsIndex, i), readResult.ParameterValue.Value);
                        }
                    }
                }
            }

            // Read module type start from here
            foreach (int channelsIndex in this.moduleSpecificIndexInBaseDevice)
            {
                // The subindex is startingIndex + 1, which is the slot offset itself. The key is
                // always "61488.1" (0xF030 in decimal), regardless of slot.
                IParameter parameter = this.ParameterManager.GetParameter(device, new IndexId(channelsIndex, startingIndex + 1));
                if ((parameter != null) && ((parameter.Attributes & ParameterAttributes.Read) == ParameterAttributes.Read))
                {
                    IParameterResult readResult = this.ParameterManager.Read(parameter);

                    if (!readResult.HasError)
                    {
                        values.Add(string.Format(CultureInfo.InvariantCulture, "{0}.{1}", channelsIndex, 1), readResult.ParameterValue.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Repeats GetModuleData's walk and skips, so only keys that GetData could have produced
        /// are considered. A parameter is written only if it has the Read attribute, reads without
        /// error at that moment, and has a non-null value under its key.
        /// </summary>
        private void SetModuleData(IDeviceModule module, Dictionary<string, object> values)
        {
            if (module == null)
            {
                return;
            }

            int startingIndex = this.DeviceModuleManager.GetSlot(module).Offset - 1;
            IDevice device = this.DeviceModuleManager.GetDevice(module);
            foreach (int channelsIndex in this.channelsIndices)
            {
                if (this.IsDigital(module) && (channelsIndex == 0x3100))
                {
                    continue;
                }

                if (this.IsInput(module) && (channelsIndex == 0x7000))
                {
                    continue;
                }

                if (this.IsOutput(module) && (channelsIndex == 0x6000))
                {
                    continue;
                }

                for (int i = 1; i < maxSubIndexNumber + 1; i++)
                {
                    IParameter parameter = this.ParameterManager.GetParameter(device, new IndexId(channelsIndex + startingIndex, i));
                    if ((parameter != null) && ((parameter.Attributes & ParameterAttributes.Read) == ParameterAttributes.Read))
                    {
                        // The value read here is discarded; only HasError decides whether the
                        // parameter may be written.
                        IParameterResult readParameterResult = this.ParameterManager.Read(parameter);

                        if (!readParameterResult.HasError)
                        {
                            string key = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", channelsIndex, i);

                            if (values.ContainsKey(key))
                            {
                                object value = values[key];

                                if (value != null)
                                {
                                    // A key mapped to null leaves the parameter as it is.
                                    this.WriteParameterValue(parameter, value);
                                }
                            }
                        }
                    }
                }
            }

            // Write module type start from here   
            foreach (int channelsIndex in this.moduleSpecificIndexInBaseDevice)
            {
                // Same gate for the 0xF030 entry, keyed "61488.1" as in GetModuleData.
                IParameter parameter = this.ParameterManager.GetParameter(device, new IndexId(channelsIndex, startingIndex + 1));
                if ((parameter != null) && ((parameter.Attributes & ParameterAttributes.Read) == ParameterAttributes.Read))
                {
                    IParameterResult readParameterResult = this.ParameterManager.Read(parameter);

                    if (!readParameterResult.HasError)
                    {
                        string key = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", channelsIndex, 1);

                        if (values.ContainsKey(key))
                        {
                            object value = values[key];

                            if (value != null)
                            {
                                this.WriteParameterValue(parameter, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the value from the raw object, passing it for both of CreateParameterValue's
        /// value arguments. The outcome of Write is not inspected here.
        /// </summary>
        private void WriteParameterValue(IParameter parameter, object value)
        {
            IParameterValue parameterValue = this.ParameterManager.CreateParameterValue(parameter, value, value);
            this.ParameterManager.Write(parameterValue);
        }

        // The index offsets below are the CAN station's (its module grid reads them); an EtherCAT
        // module is addressed by its slot instead.
        public int GetChannelOffset(IDeviceModule module) => throw new System.NotSupportedException();

        /// <summary>
        /// Like GetChannelOffset, each remaining offset query throws NotSupportedException whatever
        /// its arguments, so IModuleDataAccess callers must not call them on this class.
        /// </summary>
        public int GetModuleOffset(IDeviceModule module, bool digitalModules, bool analogModules, bool inputModules, bool outputModules, bool counterModules) => throw new System.NotSupportedException();

        public int GetCounterIndexOffset(IDeviceModule module, int index) => throw new System.NotSupportedException();

        public int GetCounterIndex5400Offset(IDeviceModule module) => throw new System.NotSupportedException();

        public int GetCounterIndex5410Offset(IDeviceModule module) => throw new System.NotSupportedException();
    }
}

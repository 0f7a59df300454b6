/*
 * Builds the menu entries of a merged device description for slice I/O modules on EtherCAT
 * controller boards, overriding the menu builders inherited from IdExtSliceIO. Each builder walks
 * the module description array in slot order and parses each module's EncodedType as a decimal
 * integer. It classifies that integer with the virtual IsAnalog, IsCounter, IsInput, IsDigital and
 * IsOutput tables or with its own switch. It then probes the description with HasIndexParameter at
 * an index built from the 1-based slot and one of three base constants, and turns each parameter
 * found into one CreateMenuEntry call. Channel, module and entry counters are local to each
 * builder, restart at every call and run across all slots within it.
 */
using System.Collections.Generic;
using System.Globalization;
using Unity;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Slice modules identification with SliceBus for ECAT controller boards
    /// </summary>
    [StrategyComponent]
    public class IdExtSliceIOEtherCAT : IdExtSliceIO
    {
        /// <summary>
        /// Base of the per-slot input index: slot n (1-based) uses InputIndexBase + n - 1, so slot
        /// 1 probes 0x6000 and slot 3 probes 0x6002. The digital input, analog input, counter and
        /// technology menus read it.
        /// </summary>
        private const int InputIndexBase = 0x6000;
        /// <summary>
        /// Base of the per-slot output index, computed like the input one, so slot 3 probes 0x7002.
        /// The digital output, analog output, counter and technology menus read it.
        /// </summary>
        private const int OutputIndexBase = 0x7000;
        /// <summary>
        /// Base of the per-slot module configuration index, so slot 3 probes 0x3102. Only
        /// CreateModuleConfigurationMenu reads it.
        /// </summary>
        private const int ModuleConfigurationIndexBase = 0x3100;

        /// <summary>
        /// Adds one entry per existing sub-index of the input index of each module that is both
        /// digital and input. The channel number counts matching modules, not entries: all
        /// sub-indices of one module share a channel. Example: matching modules at slots 1 and 3,
        /// with 0x6000:1..4 and 0x6002:1..2 present, give four entries on channel 1 and two on
        /// channel 2.
        /// </summary>
        internal override void CreateDigitalInputMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            //Digital input menu
            int channel = 1;
            // The slot counter advances for every entry, including those without an encoded type,
            // so positions in the array map directly to slot numbers.
            int slot = 0;
           
            foreach (var deviceModuleDescription in deviceModuleDescriptions)
            {
                int nbDIC = 1;
                slot++;
                if ((deviceModuleDescription != null) && (deviceModuleDescription.Identity != null) && (deviceModuleDescription.Identity.EncodedType != null))
                {
                    // EncodedType must be a plain decimal integer string. int.Parse throws
                    // FormatException for an empty string, a hex form or other text, and
                    // OverflowException above int.MaxValue, and either one ends the whole menu
                    // build.
                    var typeNb = int.Parse(deviceModuleDescription.Identity.EncodedType, CultureInfo.InvariantCulture);
                    // Sub-indices are probed upward from 1 and the loop stops at the first missing
                    // one, so a gap hides any later sub-indices of that index. The channel
                    // advances after the loop even when no sub-index existed, which leaves a
                    // channel number without entries.
                    if (IsDigital(typeNb)) { if (IsInput(typeNb)) { while (deviceDescription.HasIndexParameter(InputIndexBase + slot - 1, nbDIC)) { deviceDescription.CreateMenuEntry(Resources.DigitalInput, (int)TableMenuEntryGroupEnum.DigitalInput, string.Format(CultureSettings.RegionalSettings, Resources.DigitalInputChannel, channel), channel, InputIndexBase + slot - 1, nbDIC); nbDIC++; } channel++; } }
                }
            }
        }

        /// <summary>
        /// Output counterpart of the digital input menu. It uses OutputIndexBase and IsOutput, and
        /// advances the channel once per matching module.
        /// </summary>
        internal override void CreateDigitalOutputMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            //Digital output menu
            int channel = 1;
            int slot = 0;

            foreach (var deviceModuleDescription in deviceModuleDescriptions)
            {
                int nbDOC = 1;
                slot++;
                if ((deviceModuleDescription != null) && (deviceModuleDescription.Identity != null) && (deviceModuleDescription.Identity.EncodedType != null))
                {
                    var typeNb = int.Parse(deviceModuleDescription.Identity.EncodedType, CultureInfo.InvariantCulture);
                    // As with inputs, probing stops at the first missing sub-index, and every
                    // entry of one module carries the same channel number.
                    if (IsDigital(typeNb)) { if (IsOutput(typeNb)) { while (deviceDescription.HasIndexParameter(OutputIndexBase + slot - 1, nbDOC)) { deviceDescription.CreateMenuEntry(Resources.DigitalOutput, (int)TableMenuEntryGroupEnum.DigitalOutput, string.Format(CultureSettings.RegionalSettings, Resources.DigitalOutputChannel, channel), channel, OutputIndexBase + slot - 1, nbDOC); nbDOC++; } channel++; } }
                }
            }
        }

        /// <summary>
        /// Unlike the digital menus, channelAIC advances with every entry, so each sub-index
        /// becomes its own numbered channel and the numbering continues across modules. Example:
        /// slot 2 with 0x6001:1..2 and slot 4 with 0x6003:1..2 give channels 1, 2, 3 and 4.
        /// </summary>
        internal override void CreateAnalogInputMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            int channelAIC = 1;
            int nbAIC = 1;
            // The slot counter advances for every entry, as in the digital menus.
            int slot = 0;

            foreach (var deviceModuleDescription in deviceModuleDescriptions)
            {
                nbAIC = 1;
                slot++;
                if ((deviceModuleDescription != null) && (deviceModuleDescription.Identity != null) && (deviceModuleDescription.Identity.EncodedType != null))
                {
                    var typeNb = int.Parse(deviceModuleDescription.Identity.EncodedType, CultureInfo.InvariantCulture);
                    // Only types that are both analog and input qualify. A module with no
                    // sub-index 1 adds nothing and consumes no channel number.
                    if (IsAnalog(typeNb) && IsInput(typeNb)) { while (deviceDescription.HasIndexParameter(InputIndexBase + slot - 1, nbAIC)) { deviceDescription.CreateMenuEntry(Resources.AnalogInput, (int)TableMenuEntryGroupEnum.AnalogInput, string.Format(CultureSettings.RegionalSettings, Resources.AnalogInputChannel, channelAIC), channelAIC, InputIndexBase + slot - 1, nbAIC); channelAIC++; nbAIC++; } }
                }
            }
        }

        /// <summary>
        /// Output counterpart of the analog input menu. It probes OutputIndexBase + slot - 1 and
        /// numbers each entry as its own channel across all analog output modules.
        /// </summary>
        internal override void CreateAnalogOutputMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            int channelAOC = 1;
            int nbAOC = 1;
            int slot = 0;

            foreach (var deviceModuleDescription in deviceModuleDescriptions)
            {
                nbAOC = 1;
                slot++;
                if ((deviceModuleDescription != null) && (deviceModuleDescription.Identity != null) && (deviceModuleDescription.Identity.EncodedType != null))
                {
                    var typeNb = int.Parse(deviceModuleDescription.Identity.EncodedType, CultureInfo.InvariantCulture);
                    if (IsAnalog(typeNb) && IsOutput(typeNb)) { while (deviceDescription.HasIndexParameter(OutputIndexBase + slot - 1, nbAOC)) { deviceDescription.CreateMenuEntry(Resources.AnalogOutput, (int)TableMenuEntryGroupEnum.AnalogOutput, string.Format(CultureSettings.RegionalSettings, Resources.AnalogOutputChannel, channelAOC), channelAOC, OutputIndexBase + slot - 1, nbAOC); channelAOC++; nbAOC++; } }
                }
            }
        }

        /// <summary>
        /// For every module whose type matches the switch below, the method gathers for each of its
        /// channels the existing sub-indices of the input index and then of the output index, and
        /// creates them as that channel's entries. nbCounter numbers the channels across all
        /// counter modules in slot order and advances per channel even when no sub-index was found.
        /// </summary>
        internal override void CreateCounterMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            CounterModuleDetail counterModuleDetail = null;
            int indexSI4;
            int indexSI7;
            int subindexSI4, subindexSI7;
            int nbCounter = 1;
            // The list is reused for each channel. It is cleared when a module starts and again
            // after each channel's entries are created, so entries never carry over to the next
            // channel.
            var lstParameterIdToCreate = new List<IndexParameterValue>();
            int slot = 0;

            foreach (var deviceModuleDescription in deviceModuleDescriptions)
            {
                counterModuleDetail = null;
                subindexSI4 = 1;
                lstParameterIdToCreate.Clear();
                slot++;
                if ((deviceModuleDescription != null) && (deviceModuleDescription.Identity != null) && (deviceModuleDescription.Identity.EncodedType != null))
                {
                    var typeNb = int.Parse(deviceModuleDescription.Identity.EncodedType, CultureInfo.InvariantCulture);

                    // Only these five type codes yield a CounterModuleDetail; any other type
                    // leaves it null and the slot is skipped. IsCounter holds its own copy of the
                    // same codes, so adding a type to one list does not add it to the other.
                    switch (typeNb)
                    {
                        case 0x08C13800:
                            counterModuleDetail = new CounterModuleDetail()
                            {
                                NumberOfChannel = 1,
                                NumberofDistinctEntries6000 = 4,
                                NumberofDistinctEntries7000 = 3
                            };
                            break;
                        case 0x08C3380A:
                            counterModuleDetail = new CounterModuleDetail()
                            {
                                NumberOfChannel = 2,
                                NumberofDistinctEntries6000 = 2,
                                NumberofDistinctEntries7000 = 2
                            };
                            break;
                        case 0x08C23801:
                            counterModuleDetail = new CounterModuleDetail()
                            {
                                NumberOfChannel = 1,
                                NumberofDistinctEntries6000 = 3,
                                NumberofDistinctEntries7000 = 3
                            };
                            break;
                        case 0x08C4388B:
                            counterModuleDetail = new CounterModuleDetail()
                            {
                                NumberOfChannel = 2,
                                NumberofDistinctEntries6000 = 2,
                                NumberofDistinctEntries7000 = 1
                            };
                            break;
                        // This type declares no entries under the output index, so its channel
                        // gets entries only from the input index.
                        case 0x09C17800:
                            counterModuleDetail = new CounterModuleDetail()
                            {
                                NumberOfChannel = 1,
                                NumberofDistinctEntries6000 = 2,
                                NumberofDistinctEntries7000 = 0
                            };
                            break;

                    }

                    // The index pair is fixed per slot; only the sub-indices differ between the
                    // channels of one module.
                    if (counterModuleDetail != null)
                    {
                        indexSI4 = InputIndexBase + slot - 1;
                        indexSI7 = OutputIndexBase + slot - 1;

                        //Check whether counter menu-items to be added or not
                        for (int i = 1; i <= counterModuleDetail.NumberOfChannel; i++)
                        {
                            //Check for digital counter 6000 object entries
                            for (int j = 0; j < counterModuleDetail.NumberofDistinctEntries6000; j++)
                            {
                                // A channel's sub-indices are interleaved with those of the other
                                // channels. With two channels and two distinct entries, channel 1
                                // probes 1 and 3 and channel 2 probes 2 and 4; with one channel
                                // and four entries, the sub-indices are 1 to 4 in order.
                                subindexSI4 = j * counterModuleDetail.NumberOfChannel + i;
                                if (deviceDescription.HasIndexParameter(indexSI4, subindexSI4))
                                {
                                    lstParameterIdToCreate.Add(new IndexParameterValue(indexSI4, subindexSI4));
                                }
                            }
                            //Check for digital counter 7000 object entries
                            for (int j = 0; j < counterModuleDetail.NumberofDistinctEntries7000; j++)
                            {
                                // Same interleaving on the output index: for 0x08C4388B, with two
                                // channels and one entry, channel 1 probes sub-index 1 and channel
                                // 2 probes sub-index 2. Missing sub-indices are skipped
                                // individually here, not treated as the end.
                                subindexSI7 = j * counterModuleDetail.NumberOfChannel + i;
                                if (deviceDescription.HasIndexParameter(indexSI7, subindexSI7))
                                {
                                    lstParameterIdToCreate.Add(new IndexParameterValue(indexSI7, subindexSI7));
                                }
                            }

                            //Create counter menus
                            foreach (IndexParameterValue param in lstParameterIdToCreate)
                            {
                                // All entries of one channel share nbCounter as both the label
                                // number and the position argument.
                                deviceDescription.CreateMenuEntry(Resources.FunctionCounter, (int)TableMenuEntryGroupEnum.Counter, //package
                                string.Format(CultureSettings.RegionalSettings, Resources.CounterChannel, nbCounter), nbCounter, param.Index, param.SubIndex);
                            }

                            lstParameterIdToCreate.Clear();
                            nbCounter++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recognised technology modules get a title built from Resources.Module and the module's
        /// resource name, followed by a space and the running module number. Their entries are the
        /// sub-indices of the input index and then of the output index, each probed from 1 to the
        /// first gap.
        /// </summary>
        internal override void CreateTechnologyModulesMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            string titlePackage = Resources.TechnologyModule;
            string titleModule = string.Empty;
            // moduleNumber counts recognised modules of every kind together, so an RS232 module at
            // slot 2 and a PWM module at slot 5 are numbered 1 and 2. It advances even for a
            // module with no parameters.
            int moduleNumber = 0;
            var lstParameterIdToCreate = new List<IndexParameterValue>();
            int subIndex;
            int indexSI4 = 0;
            int indexSI5 = 0;
            // nbModule counts entries, not modules. It starts at 0, advances per created entry
            // across all modules and is passed as the entry position.
            int nbModule = 0;
            int slot = 0;

            foreach (var deviceModuleDescription in deviceModuleDescriptions)
            {
                titleModule = string.Empty;
                subIndex = 1;
                slot++;
                lstParameterIdToCreate.Clear();
                if ((deviceModuleDescription != null) && (deviceModuleDescription.Identity != null) && (deviceModuleDescription.Identity.EncodedType != null))
                {
                    var typeNb = int.Parse(deviceModuleDescription.Identity.EncodedType, CultureInfo.InvariantCulture);
                    switch (typeNb)
                    {
                        case 0x09014880:
                            titleModule = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.DO2PWM);
                            moduleNumber++;
                            titleModule += " " + moduleNumber.ToString(CultureSettings.RegionalSettings);
                            break;
                        // Two type codes share the RS232 title, and two others below share the
                        // RS485 title.
                        case 0x0A011C0F:
                        case 0x0E010700:
                            titleModule = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.RS232);
                            moduleNumber++;
                            titleModule += " " + moduleNumber.ToString(CultureSettings.RegionalSettings);
                            break;
                        case 0x0A411C1F:
                        case 0x0E411700:
                            titleModule = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.RS485);
                            moduleNumber++;
                            titleModule += " " + moduleNumber.ToString(CultureSettings.RegionalSettings);
                            break;
                        case 0x0F0147C1:
                            titleModule = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.ModuleString);
                            moduleNumber++;
                            titleModule += " " + moduleNumber.ToString(CultureSettings.RegionalSettings);
                            break;
                        case 0x0F4157E1:
                            titleModule = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.Timestamp2);
                            moduleNumber++;
                            titleModule += " " + moduleNumber.ToString(CultureSettings.RegionalSettings);
                            break;
                    }

                    // Types outside the switch leave titleModule empty, so the slot is neither
                    // probed nor given entries.
                    if (!string.IsNullOrEmpty(titleModule))
                    {
                        indexSI4 = InputIndexBase + slot - 1;
                        while (deviceDescription.HasIndexParameter(indexSI4, subIndex))
                        {
                            var indexId = new IndexParameterValue(indexSI4, subIndex);
                            lstParameterIdToCreate.Add(indexId);
                            subIndex++;
                        }

                        // Reset so that probing of the output index starts at sub-index 1 again;
                        // the input loop left subIndex one past the last input entry.
                        subIndex = 1;

                        indexSI5 = OutputIndexBase + slot - 1;
                        while (deviceDescription.HasIndexParameter(indexSI5, subIndex))
                        {
                            var indexId = new IndexParameterValue(indexSI5, subIndex);
                            lstParameterIdToCreate.Add(indexId);
                            subIndex++;
                        }

                        //Create technology module menu
                        foreach (IndexParameterValue param in lstParameterIdToCreate)
                        {
                            deviceDescription.CreateMenuEntry(titlePackage, (int)TableMenuEntryGroupEnum.OptionModule, //package
                            titleModule, nbModule, param.Index, param.SubIndex);
                            nbModule++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For every analog, counter or listed technology module, the sub-indices under
        /// ModuleConfigurationIndexBase + slot - 1, probed from 1 to the first gap, go under a
        /// title formatted with the 1-based slot and the module's DisplayName. Digital types match
        /// none of the branches and get no configuration entries.
        /// </summary>
        internal override void CreateModuleConfigurationMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            string titlePackage = Resources.ModuleConfiguration;
            string titleModule = string.Empty;
            string moduleNumber = string.Empty;
            var lstParameterIdToCreate = new List<IndexParameterValue>();
            int moduleIndex;
            int subIndex;
            int slot = 0;
            int entryNumber = 0;

            foreach (var deviceModuleDescription in deviceModuleDescriptions)
            {
                titleModule = string.Empty;
                subIndex = 1;
                slot++;
                lstParameterIdToCreate.Clear();
                if ((deviceModuleDescription != null) && (deviceModuleDescription.Identity != null) && (deviceModuleDescription.Identity.EncodedType != null))
                {
                    var typeNb = int.Parse(deviceModuleDescription.Identity.EncodedType, CultureInfo.InvariantCulture);
                    // The DisplayName text fills the second format argument of each slot title
                    // below.
                    moduleNumber = deviceModuleDescription.DisplayName;

                    // The type sets tested here are disjoint: IsAnalog, IsCounter and the literal
                    // codes share no value, so each type reaches at most one title.
                    if (IsAnalog(typeNb))
                    {
                        titleModule = string.Format(CultureSettings.RegionalSettings, Resources.SlotAnalogModule, slot, moduleNumber);
                    }
                    else if (IsCounter(typeNb))
                    {
                        titleModule = string.Format(CultureSettings.RegionalSettings, Resources.SlotCounterModule, slot, moduleNumber);
                    }
                    else if (typeNb == 0x09014880)
                    {
                        titleModule = string.Format(CultureSettings.RegionalSettings, Resources.SlotDO2PWM, slot, moduleNumber);
                    }
                    else if ((typeNb == 0x0E010700) ||
                        (typeNb == 0x0A011C0F))
                    {
                        titleModule = string.Format(CultureSettings.RegionalSettings, Resources.SlotRS232, slot, moduleNumber);
                    }
                    else if ((typeNb == 0x0A411C1F) || (typeNb == 0x0E411700))
                    {
                        titleModule = string.Format(CultureSettings.RegionalSettings, Resources.SlotRS485, slot, moduleNumber);
                    }
                    else if (typeNb == 0x0F0147C1)
                    {
                        titleModule = string.Format(CultureSettings.RegionalSettings, Resources.SlotDI2TimeStamp, slot, moduleNumber);
                    }
                    else if (typeNb == 0x0F4157E1)
                    {
                        titleModule = string.Format(CultureSettings.RegionalSettings, Resources.SlotDO2TimeStamp, slot, moduleNumber);
                    }

                    if (!string.IsNullOrEmpty(titleModule))
                    {
                        // Example: a module at slot 4 reads its configuration from 0x3103.
                        moduleIndex = ModuleConfigurationIndexBase + slot - 1;
                        while (deviceDescription.HasIndexParameter(moduleIndex, subIndex))
                        {
                            var indexId = new IndexParameterValue(moduleIndex, subIndex);
                            lstParameterIdToCreate.Add(indexId);
                            subIndex++;
                        }

                        //Create module configuration menu
                        foreach (IndexParameterValue param in lstParameterIdToCreate)
                        {
                            // entryNumber starts at 0 and is post-incremented, so positions run 0,
                            // 1, 2 and so on across all modules of this call.
                            deviceDescription.CreateMenuEntry(titlePackage, (int)TableMenuEntryGroupEnum.ModuleConfiguration,
                                titleModule, entryNumber++, param.Index, param.SubIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for the twelve listed codes; eight of them are also in IsInput and
        /// four in IsOutput. Because it is virtual, a subclass can change which modules the analog
        /// and configuration menus treat as analog.
        /// </summary>
        virtual protected bool IsAnalog(int type)
        {
            bool returnValue = false;

            switch(type)
            {
                case 0x040115C3:
                case 0x040215C3:
                case 0x04031543:
                case 0x040415C4:
                case 0x040515C4:
                case 0x04061544:
                case 0x040B1543:
                case 0x040C1543:
                case 0x050125D8:
                case 0x050225D8:
                case 0x050325E0:
                case 0x050425E0:
                    returnValue = true;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true only for the same five codes that CreateCounterMenu's switch handles. It is
        /// used only to choose the configuration title.
        /// </summary>
        virtual protected bool IsCounter(int type)
        {
            bool returnValue = false;

            switch (type)
            {
                case 0x08C13800:
                case 0x08C23801:
                case 0x08C3380A:
                case 0x08C4388B:
                case 0x09C17800:
                    returnValue = true;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true for seven digital codes, which are also in IsDigital, and eight analog
        /// codes, which are also in IsAnalog. Together with those predicates it selects the digital
        /// and analog input menus.
        /// </summary>
        virtual protected bool IsInput(int type)
        {
            bool returnValue = false;

            switch (type)
            {
                case 0x00019F82:
                case 0x00029F82:
                case 0x00039F84:
                case 0x00049F84:
                case 0x00059FC1:
                case 0x00079FC1:
                case 0x00089F84:

                case 0x040115C3:
                case 0x040215C3:
                case 0x04031543:
                case 0x040415C4:
                case 0x040515C4:
                case 0x04061544:
                case 0x040B1543:
                case 0x040C1543:
                    returnValue = true;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true for sixteen codes: the seven digital input codes and the nine digital
        /// output codes. As listed, no code counted here is also analog.
        /// </summary>
        virtual protected bool IsDigital(int type)
        {
            bool returnValue = false;

            switch (type)
            {
                case 0x00019F82:
                case 0x00029F82:
                case 0x00039F84:
                case 0x00049F84:
                case 0x00059FC1:
                case 0x00079FC1:
                case 0x00089F84:

                case 0x0101AF90:
                case 0x0102AF90:
                case 0x0103AF90:
                case 0x0104AFA0:
                case 0x0105AFA0:
                case 0x0106AFC8:
                case 0x0107AFC8:
                case 0x0108AFA0:
                case 0x0109AF90:
                    returnValue = true;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true for nine digital codes and four analog codes. No listed code is both input
        /// and output, so each analog or digital type lands in exactly one of the four channel
        /// menus.
        /// </summary>
        virtual protected bool IsOutput(int type)
        {
            bool returnValue = false;

            switch (type)
            {
                case 0x0101AF90:
                case 0x0102AF90:
                case 0x0103AF90:
                case 0x0104AFA0:
                case 0x0105AFA0:
                case 0x0106AFC8:
                case 0x0107AFC8:
                case 0x0108AFA0:
                case 0x0109AF90:

                case 0x050125D8:
                case 0x050225D8:
                case 0x050325E0:
                case 0x050425E0:
                    returnValue = true;
                    break;
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Counter layout per module type, filled only in CreateCounterMenu. Each of NumberOfChannel
    /// channels probes NumberofDistinctEntries6000 sub-indices on the input index and
    /// NumberofDistinctEntries7000 sub-indices on the output index; a count of zero skips that
    /// index.
    /// </summary>
    internal class CounterModuleDetail
    {
        public int NumberOfChannel { get; set; }
        public int NumberofDistinctEntries6000 { get; set; }
        public int NumberofDistinctEntries7000 { get; set; }
    }
}

/*
 * Builds parameter menus for the slice I/O modules of one device, working from the numeric type
 * code in each module's identity. The four Is* predicates sort type codes into analog, counter,
 * input and output groups. CreateCounterMenu and CreateModuleConfigurationMenu each walk the
 * module array in slot order and ask the device description which index/subindex pairs exist. They
 * then add one menu entry per pair found. The two GetFirst/GetLast helpers set the subindex range
 * that the configuration menu scans for each type.
 */
using System;
using System.Collections.Generic;
using Lanrovel.Engineering.Device;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// Strategy ID Extension Slice IO Module (C500 specific).
    /// </summary>
    [StrategyComponentAttribute]
    public class IdExtSliceIOC5xx : IdExtSliceIOEtherCAT
    {
        #region MenuCreator

        /// <summary>
        /// Checks if type is an analog slice module.
        /// </summary>
        /// <param name="type">module type code.</param>
        /// <returns>returns true if type is an analog type.</returns>
        protected override bool IsAnalog(int type)
        {
            // Every analog code here also appears in IsInput or IsOutput, so an analog module is
            // always classified as an input or an output as well.
            switch (type)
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
                case 335746371:
                case 335942980:
                case 336270659:
                case 336336195:
                case 352396760:
                case 352462296:
                case 352527840:
                case 352593376:
                    return true;

                // Codes not listed, including other module types and unknown codes, are treated as
                // non-analog.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks if type is an counter slice module.
        /// </summary>
        /// <param name="type">module type code.</param>
        /// <returns>returns true if type is an counter type.</returns>
        protected override bool IsCounter(int type)
        {
            // These are the same ten codes that CreateCounterMenu maps to a channel layout. A code
            // added here without a case there gets no counter menu.
            switch (type)
            {
                case 146880512:
                case 146946049:
                case 147011594:
                case 147077259:
                case 163674112:
                case 415315968:
                case 415381505:
                case 415447050:
                case 415512715:
                case 432109568:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks if type is an Input slice module.
        /// </summary>
        /// <param name="type">module type code.</param>
        /// <returns>returns true if type is an input type.</returns>
        protected override bool IsInput(int type)
        {
            // Covers plain input codes plus the analog input codes that IsAnalog also accepts.
            switch (type)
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
                case 335746371:
                case 335942980:
                case 336270659:
                case 336336195:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks if type is an Output slice module.
        /// </summary>
        /// <param name="type">module type code.</param>
        /// <returns>returns true if type is an Output type.</returns>
        protected override bool IsOutput(int type)
        {
            // Covers plain output codes plus the analog output codes that IsAnalog also accepts.
            switch (type)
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
                case 352396760:
                case 352462296:
                case 352527840:
                case 352593376:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Creates the counter parameter menu.
        /// </summary>
        /// <param name="deviceDescription">The device description from DDD file.</param>
        /// <param name="deviceModuleDescriptions">The Module descriptions from DDD file.</param>
        internal override void CreateCounterMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            // Holds the channel layout for the current module. It is reset each pass so a skipped
            // module cannot reuse the previous module's layout.
            CounterModuleDetail counterModuleDetail = null;
            int count;
            // Not reset per module, so channel labels keep counting across modules. With two
            // single-channel counter modules, the second one's channel is labelled 2.
            int channelCount = 1;
            List<IdExtSliceIO.IndexParameterValue> indexParameterValues = new List<IdExtSliceIO.IndexParameterValue>();
            // One-based slot position. It is incremented before the null checks, so null or
            // skipped modules still take up a slot number and later slots keep their array
            // position.
            int slotNo = 0;

            foreach (IDeviceModuleDescription deviceModuleDescription in deviceModuleDescriptions)
            {
                counterModuleDetail = null;
                count = 1;
                indexParameterValues.Clear();
                slotNo++;

                // A module with no identity or no type code is skipped silently. A type code that
                // is not numeric makes int.Parse throw a FormatException and ends the whole
                // method.
                if ((deviceModuleDescription == null) || (deviceModuleDescription.Identity == null) || (deviceModuleDescription.Identity.EncodedType == null))
                {
                    continue;
                }

                // Each known counter code picks a channel count plus how many entries to probe in
                // each of the two parameter index ranges per channel.
                switch (int.Parse(deviceModuleDescription.Identity.EncodedType, System.Globalization.CultureInfo.InvariantCulture))
                {
                    case 146880512:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 1, NumberofDistinctEntries6000 = 4, NumberofDistinctEntries7000 = 3 };
                        break;
                    case 147011594:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 2, NumberofDistinctEntries6000 = 2, NumberofDistinctEntries7000 = 2 };
                        break;
                    case 146946049:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 1, NumberofDistinctEntries6000 = 3, NumberofDistinctEntries7000 = 3 };
                        break;
                    case 147077259:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 2, NumberofDistinctEntries6000 = 2, NumberofDistinctEntries7000 = 1 };
                        break;
                    case 163674112:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 1, NumberofDistinctEntries6000 = 2, NumberofDistinctEntries7000 = 0 };
                        break;
                    case 415315968:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 1, NumberofDistinctEntries6000 = 1, NumberofDistinctEntries7000 = 0 };
                        break;
                    case 415447050:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 2, NumberofDistinctEntries6000 = 2, NumberofDistinctEntries7000 = 0 };
                        break;
                    case 415381505:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 1, NumberofDistinctEntries6000 = 1, NumberofDistinctEntries7000 = 0 };
                        break;
                    case 415512715:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 2, NumberofDistinctEntries6000 = 2, NumberofDistinctEntries7000 = 0 };
                        break;
                    case 432109568:
                        counterModuleDetail = new CounterModuleDetail { NumberOfChannel = 1, NumberofDistinctEntries6000 = 1, NumberofDistinctEntries7000 = 0 };
                        break;
                    default:
                        // In a switch inside a foreach, continue moves on to the next module, so
                        // non-counter modules produce no entries.
                        continue;
                }

                // Indexes for counter menu creating                
                int indexForParameterObjects = 24576 + slotNo - 1;
                // Both parameter indexes shift by one per slot: slot 1 uses 24576 and 28672, and
                // slot 3 uses 24578 and 28674.
                int subIndexForParameterObjects = 28672 + slotNo - 1;

                // Example: type 147011594 has 2 channels with 2 and 2 entries. Channel 1 probes
                // subindexes 1 and 3, and channel 2 probes 2 and 4, because the entries of the
                // channels are interleaved.
                for (int currentChannel = 1; currentChannel <= counterModuleDetail.NumberOfChannel; currentChannel++)
                {
                    for (int index = 0; index < counterModuleDetail.NumberofDistinctEntries6000; index++)
                    {
                        // The subindex is the entry number times the channel count, plus the
                        // channel number. A single-channel module therefore just probes subindexes
                        // 1, 2, 3 and so on.
                        count = (index * counterModuleDetail.NumberOfChannel) + currentChannel;

                        // Subindexes the device description does not define are skipped, so a
                        // channel can end up with fewer menu entries than the layout allows.
                        if (!deviceDescription.HasIndexParameter(indexForParameterObjects, count))
                        {
                            continue;
                        }

                        indexParameterValues.Add(new IdExtSliceIO.IndexParameterValue(indexForParameterObjects, count));
                    }

                    for (int index = 0; index < counterModuleDetail.NumberofDistinctEntries7000; index++)
                    {
                        count = (index * counterModuleDetail.NumberOfChannel) + currentChannel;
                        if (!deviceDescription.HasIndexParameter(subIndexForParameterObjects, count))
                        {
                            continue;
                        }

                        indexParameterValues.Add(new IdExtSliceIO.IndexParameterValue(subIndexForParameterObjects, count));
                    }

                    // Create menu entires(as 'Counter' for example) depends on indexParameterValues list which are added above
                    foreach (IdExtSliceIO.IndexParameterValue indexParameterValue in indexParameterValues)
                    {
                        // All entries of one channel share the label and position taken from
                        // channelCount. The index and subindex come from the list collected for
                        // this channel.
                        deviceDescription.CreateMenuEntry(Resources.FunctionCounter, 5, string.Format(CultureSettings.RegionalSettings, Resources.CounterChannel, channelCount), channelCount, indexParameterValue.Index, indexParameterValue.SubIndex);
                    }

                    // Clearing here keeps the next channel's entries separate from this channel's.
                    indexParameterValues.Clear();
                    channelCount++;
                }
            }
        }

        /// <summary>
        /// Identifies first subindex of Parameter index 3100 for C550 specific.
        /// </summary>
        /// <param name="type">Id Ext Slice Module type</param>
        /// <returns> returns the first subindex.</returns>
        private int GetFirstSubIndexFor0x3100(int type)
        {
            // Returns the subindex where the configuration scan starts. Types not listed start at
            // 1.
            switch (type)
            {
                case 520177601:
                    return 3;
                case 335942980:
                    return 2;
                case 335746371:
                    return 2;
                case 336270659:
                case 336336195:
                    return 5;
                case 352396760:
                case 352462296:
                case 352527840:
                case 352593376:
                    return 2;
                case 415315968:
                case 415381505:
                case 415447050:
                case 415512715:
                case 432109568:
                    return 2;
                case 503383808:
                case 507582208:
                    return 4;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Identifies maximum subindex of Parameter index 3100 for C500 specific.
        /// </summary>
        /// <param name="type">Id Ext Slice Module type</param>
        /// <returns> returns the maximum subindex or -1.</returns>
        private int GetLastSubIndexFor0x3100(int type)
        {
            // Returns the last subindex the configuration scan has to reach even when there are
            // gaps. With -1, the scan instead stops at the first subindex that is missing.
            switch (type)
            {
                case 520177601:
                    return 6;
                case 335942980:
                    return 20;
                case 335746371:
                    return 12;
                case 336336195:
                    return 9;
                case 336270659:
                    return 9;
                case 415315968:
                    return 15;
                case 415447050:
                    return 22;
                case 415381505:
                    return 12;
                case 432109568:
                    return 11;
                default:
                    // Types such as 352396760 or 503383808 have a start subindex above but no end
                    // here, so their scan ends at the first gap after the start.
                    return -1;
            }
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Creates the special parameter menu.
        /// </summary>
        /// <param name="deviceDescription">The device description from DDD file.</param>
        /// <param name="deviceModuleDescriptions">The Module descriptions from DDD file.</param>
        internal override void CreateModuleConfigurationMenu(IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
        {
            string deviceFunctionGroup = Resources.ModuleConfiguration;
            string displayName = string.Empty;
            string tempDisplayName = string.Empty;
            List<IdExtSliceIO.IndexParameterValue> indexParameterValues = new List<IdExtSliceIO.IndexParameterValue>();
            int subIndex;
            // Same one-based slot numbering as the counter menu. It counts every array element,
            // including null ones.
            int slotnumber = 0;
            // Shared by all modules, so menu positions keep increasing across slots instead of
            // starting over for each module.
            int displaypos = 0;
            int toSubindex;

            foreach (IDeviceModuleDescription deviceModuleDescription in deviceModuleDescriptions)
            {
                displayName = string.Empty;
                subIndex = 1;
                slotnumber++;
                indexParameterValues.Clear();

                if ((deviceModuleDescription == null) || (deviceModuleDescription.Identity == null) || (deviceModuleDescription.Identity.EncodedType == null))
                {
                    continue;
                }

                // Parsed with the invariant culture. A non-numeric code throws here rather than
                // skipping the module.
                int encodedTypeVal = int.Parse(deviceModuleDescription.Identity.EncodedType, System.Globalization.CultureInfo.InvariantCulture);
                tempDisplayName = deviceModuleDescription.DisplayName;

                // Example: type 335942980 starts at 2 and ends at 20. Subindexes 2 to 20 are
                // probed, missing ones are passed over, and the scan continues past 20 until it
                // reaches the first missing subindex.
                subIndex = this.GetFirstSubIndexFor0x3100(encodedTypeVal);
                toSubindex = this.GetLastSubIndexFor0x3100(encodedTypeVal);

                // The order of checks decides the label. Analog is tested first, then counter,
                // then the listed special codes. A code that matches none of them leaves
                // displayName empty.
                if (this.IsAnalog(encodedTypeVal))
                {
                    displayName = string.Format(CultureSettings.RegionalSettings, Resources.SlotAnalogModule, slotnumber, tempDisplayName);
                }
                else if (this.IsCounter(encodedTypeVal))
                {
                    displayName = string.Format(CultureSettings.RegionalSettings, Resources.SlotCounterModule, slotnumber, tempDisplayName);
                }
                else if ((encodedTypeVal == 151079040) || (encodedTypeVal == 419514496))
                {
                    displayName = string.Format(CultureSettings.RegionalSettings, Resources.SlotDO2PWM, slotnumber, tempDisplayName);
                }
                else if ((encodedTypeVal == 234948352) || (encodedTypeVal == 167844879) || (encodedTypeVal == 503383808))
                {
                    displayName = string.Format(CultureSettings.RegionalSettings, Resources.SlotRS232, slotnumber, tempDisplayName);
                }
                else if ((encodedTypeVal == 172039199) || (encodedTypeVal == 239146752) || (encodedTypeVal == 507582208))
                { 
                    displayName = string.Format(CultureSettings.RegionalSettings, Resources.SlotRS485, slotnumber, tempDisplayName);
                }
                else if ((encodedTypeVal == 251742145) || (encodedTypeVal == 520177601))
                { 
                    displayName = string.Format(CultureSettings.RegionalSettings, Resources.SlotDI2TimeStamp, slotnumber, tempDisplayName);
                }
                else if ((encodedTypeVal == 255940577) || (encodedTypeVal == 524376033))
                {
                    displayName = string.Format(CultureSettings.RegionalSettings, Resources.SlotDO2TimeStamp, slotnumber, tempDisplayName);
                }

                // Modules without a label get no configuration entries, even if their parameters
                // exist in the device description.
                if (!string.IsNullOrEmpty(displayName))
                {
                    // When a subindex exists, it is recorded and the scan moves on. When it is
                    // missing, the scan ends if there is no end value (-1) or the end has been
                    // passed. Otherwise the gap is skipped.
                    while (true)
                    {
                        // The configuration parameter index is 0x3100 plus the slot offset, so
                        // slot 1 uses 0x3100 and slot 4 uses 0x3103.
                        if (deviceDescription.HasIndexParameter(0x3100 + slotnumber - 1, subIndex))
                        {
                            IdExtSliceIO.IndexParameterValue indexParameterValue = new IdExtSliceIO.IndexParameterValue(0x3100 + slotnumber - 1, subIndex);
                            indexParameterValues.Add(indexParameterValue);
                        }
                        else if (toSubindex == -1 || subIndex > toSubindex)
                        {
                            // This is the only way out of the loop, so the scan ends only at a
                            // missing subindex.
                            break;
                        }

                        // Gaps are stepped over only while subIndex is at or below toSubindex.
                        subIndex++;
                    }

                    foreach (IdExtSliceIO.IndexParameterValue indexParameterValue in indexParameterValues)
                    {
                        // Every parameter found becomes an entry under the module configuration
                        // group with the slot label. Each entry takes the next value of
                        // displaypos.
                        deviceDescription.CreateMenuEntry(deviceFunctionGroup, 7, displayName, displaypos++, indexParameterValue.Index, indexParameterValue.SubIndex);
                    }
                }
            }
        }

        #endregion
    }
}

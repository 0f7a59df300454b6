/*
 * Builds an extended device description for a controller with attached I/O modules. The selected
 * controller description is copied, and each identified module's matching descriptions are merged
 * into the copy by slot. User menus are then generated for digital and analog inputs and outputs,
 * counters, technology modules and module configuration. Each menu builder either probes the
 * merged description for index parameters channel by channel, or walks a module description array
 * and maps module type codes to fixed code tables. GetDeviceDescription runs the whole sequence
 * and ends with MergeFinished, while CreateDescriptionExtensions only adds the menus to a
 * description it is given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.Device;

namespace Lanrovel.Engineering.StrategyLibrary
{
  /// <summary>
  ///   Strategy component
  /// </summary>
  [StrategyComponent]
  public class IdExtSliceIO : IIdentificationExtension
  {
    #region Menu

    /// <summary>
    ///   Index of main menu entry Digital I/O
    /// </summary>
    protected const int DigitalInputMenuIndex = 1;

    /// <summary>
    ///   Index of main menu entry Digital I/O
    /// </summary>
    protected const int DigitalOutputMenuIndex = 2;

    /// <summary>
    ///   Index of main menu entry Analog I/O
    /// </summary>
    protected const int AnalogInputMenuIndex = 3;

    /// <summary>
    ///   Index of main menu entry Analog I/O
    /// </summary>
    protected const int AnalogOutputMenuIndex = 4;

    /// <summary>
    ///   Index of main menu entry Counter
    /// </summary>
    protected const int CounterMenuIndex = 5;

    /// <summary>
    ///   Index of main menu entry Technology Modules
    /// </summary>
    protected const int TechnologyModulesMenuIndex = 6;

    /// <summary>
    ///   Index of main menu entry Module Configuration
    /// </summary>
    protected const int ModuleConfigurationMenuIndex = 7;

    #endregion

    #region properties

    /// <summary>
    ///   Gets the identification result.
    /// </summary>
    /// <value>The identification result.</value>
    protected IIdentificationResult IdentificationResult { get; set; }

    #endregion

    /// <summary>
    ///   Gets the device description.
    ///   This description contains adjusted user menu, parameter list and also new parameters for module codes
    /// </summary>
    /// <param name="identificationResult">The identification result.</param>
    /// <returns>Device description</returns>
    public IDeviceDescription GetDeviceDescription(IIdentificationResult identificationResult)
    {
      // Store in Property
      if (identificationResult == null)
      {
        // A null result yields null before anything is stored, so IdentificationResult keeps
        // whatever value an earlier call left in it.
        return null;
      }

      // Stored before the remaining checks, so the property holds this result even when one of the
      // following checks returns null.
      this.IdentificationResult = identificationResult;

      // Fill Description with all Info  
      if (identificationResult.SelectedDescription == null)
      {
        return null;
      }

      // Merging and menu creation need the mergeable interface; a selected description that does
      // not implement it ends the call with null.
      IMergeableDeviceDescription device = identificationResult.SelectedDescription as IMergeableDeviceDescription;

      if (device == null)
      {
        return null;
      }

      // Work is done on a new instance from LoadNewInstance rather than on the selected
      // description itself; a new instance that is not mergeable also gives null.
      IMergeableDeviceDescription mergedDevice = device.LoadNewInstance() as IMergeableDeviceDescription;

      if (mergedDevice == null)
      {
        return null;
      }

      // Slot index passed to Merge; it counts only modules that pass the check below, so a skipped
      // module uses up no index (modules A, skipped B, C merge at slots 0 and 1).
      int slotIndex = 0;
      foreach (IDeviceModuleIdentificationResult item in identificationResult.IdentifiedDeviceModules)
      {
        // Modules without a selected description, identity or version cannot be matched by type
        // and version, so they are left out of the merged description and do not advance the slot
        // index.
        if (item.SelectedDescription == null ||
            item.SelectedDescription.Identity == null ||
            item.SelectedDescription.Identity.Version == null)
        {
          continue;
        }

        string typeString = item.SelectedDescription.Identity.EncodedType;
        Version version = item.SelectedDescription.Identity.Version;

        // Every matching description with the same encoded type and an equal version is merged at
        // the same slot index; if several match, Merge is called once for each of them.
        foreach (IDeviceModuleDescription desc in item.MatchingDescriptions)
        {
          if (desc.Identity.EncodedType != typeString || !desc.Identity.Version.Equals(version))
          {
            continue;
          }

          mergedDevice.Merge(desc, slotIndex);
        }

        slotIndex++;
      }

      // Each call to GetIdentifiedDeviceModuleDescriptions builds a new slot-ordered array from
      // the same identification result; the builders run in menu index order, from digital input
      // to module configuration.
      this.CreateDigitalInputMenu(mergedDevice, GetIdentifiedDeviceModuleDescriptions(identificationResult));
      this.CreateDigitalOutputMenu(mergedDevice, GetIdentifiedDeviceModuleDescriptions(identificationResult));
      this.CreateAnalogInputMenu(mergedDevice, GetIdentifiedDeviceModuleDescriptions(identificationResult));
      this.CreateAnalogOutputMenu(mergedDevice, GetIdentifiedDeviceModuleDescriptions(identificationResult));
      this.CreateCounterMenu(mergedDevice, GetIdentifiedDeviceModuleDescriptions(identificationResult));
      this.CreateTechnologyModulesMenu(mergedDevice, GetIdentifiedDeviceModuleDescriptions(identificationResult));
      this.CreateModuleConfigurationMenu(mergedDevice, GetIdentifiedDeviceModuleDescriptions(identificationResult));

      // Runs only after every menu entry has been added to the merged instance.
      mergedDevice.MergeFinished();

      return mergedDevice;
    }

    /// <summary>
    /// Adds the same seven menus to an existing description using a module array supplied by the
    /// caller, without merging modules and without calling MergeFinished. It returns the same
    /// reference it was given, so a description that is not mergeable comes back unchanged.
    /// </summary>
    public IDeviceDescription CreateDescriptionExtensions(
      IDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      IMergeableDeviceDescription description = deviceDescription as IMergeableDeviceDescription;
      if (description != null)
      {
        this.CreateDigitalInputMenu(description, deviceModuleDescriptions);
        this.CreateDigitalOutputMenu(description, deviceModuleDescriptions);
        this.CreateAnalogInputMenu(description, deviceModuleDescriptions);
        this.CreateAnalogOutputMenu(description, deviceModuleDescriptions);
        this.CreateCounterMenu(description, deviceModuleDescriptions);
        this.CreateTechnologyModulesMenu(description, deviceModuleDescriptions);
        this.CreateModuleConfigurationMenu(description, deviceModuleDescriptions);
      }

      return deviceDescription;
    }

    #region private methods

    /// <summary>
    /// Channels are probed from 1 upward, and each of the two digital input codes found as an index
    /// parameter gets its own entry with the channel as sub-index. The scan stops at the first
    /// channel where neither code is present, so a channel after a gap is never reached. With codes
    /// present for channels 1 and 2 only, at most four entries are created and channel 3 ends the
    /// loop.
    /// </summary>
    internal virtual void CreateDigitalInputMenu(
      IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      int channelCounter = 1;

      while (true)
      {
        bool packedSingleBitAvailable = deviceDescription.HasIndexParameter(
          24576, channelCounter);
        bool byteAvailable = deviceDescription.HasIndexParameter(
          24578, channelCounter);

        // This is the only exit of the loop.
        if (!packedSingleBitAvailable && !byteAvailable)
        {
          break;
        }

        if (packedSingleBitAvailable)
        {
          // The label is formatted with the regional culture from the channel number, so every
          // entry of one channel lands in the same group, numbered by channelCounter.
          deviceDescription.CreateMenuEntry(Resources.DigitalInput,
            DigitalInputMenuIndex,
            string.Format(CultureSettings.RegionalSettings, Resources.DigitalInputByte, channelCounter),
            channelCounter,
            24576,
            channelCounter);
        }

        if (byteAvailable)
        {
          deviceDescription.CreateMenuEntry(Resources.DigitalInput,
            DigitalInputMenuIndex,
            string.Format(CultureSettings.RegionalSettings, Resources.DigitalInputByte, channelCounter),
            channelCounter,
            24578,
            channelCounter);
        }

        channelCounter++;
      }
    }

    /// <summary>
    /// Uses the same channel-by-channel probing as the digital input menu, with four output codes
    /// per channel; the loop continues while at least one of them exists for the current channel.
    /// </summary>
    internal virtual void CreateDigitalOutputMenu(
      IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      int channelCounter = 1;

      while (true)
      {
        bool packedSingleBitAvailable = deviceDescription.HasIndexParameter(
          25088, channelCounter);
        bool byteAvailable = deviceDescription.HasIndexParameter(
          25090, channelCounter);
        bool packedSingleBitForcingAvailable = deviceDescription.HasIndexParameter(
          25094, channelCounter);
        bool byteForcingAvailable = deviceDescription.HasIndexParameter(
          25095, channelCounter);

        if (!packedSingleBitAvailable && !byteAvailable &&
          !packedSingleBitForcingAvailable && !byteForcingAvailable)
        {
          break;
        }

        // Each code present for the channel adds one entry; all entries of a channel share its
        // label and group number.
        if (packedSingleBitAvailable)
        {
          deviceDescription.CreateMenuEntry(Resources.DigitalOutput,
            DigitalOutputMenuIndex,
            string.Format(CultureSettings.RegionalSettings, Resources.DigitalOutputByte, channelCounter),
            channelCounter,
            25088,
            channelCounter);
        }

        if (byteAvailable)
        {
          deviceDescription.CreateMenuEntry(Resources.DigitalOutput,
            DigitalOutputMenuIndex,
            string.Format(CultureSettings.RegionalSettings, Resources.DigitalOutputByte, channelCounter),
            channelCounter,
            25090,
            channelCounter);
        }

        if (packedSingleBitForcingAvailable)
        {
          deviceDescription.CreateMenuEntry(Resources.DigitalOutput,
            DigitalOutputMenuIndex,
            string.Format(CultureSettings.RegionalSettings, Resources.DigitalOutputByte, channelCounter),
            channelCounter,
            25094,
            channelCounter);
        }

        if (byteForcingAvailable)
        {
          deviceDescription.CreateMenuEntry(Resources.DigitalOutput,
            DigitalOutputMenuIndex,
            string.Format(CultureSettings.RegionalSettings, Resources.DigitalOutputByte, channelCounter),
            channelCounter,
            25095,
            channelCounter);
        }

        channelCounter++;
      }
    }

    /// <summary>
    /// Probes five analog input codes per channel from 1 upward and adds an entry under the
    /// channel's label for each one found, stopping at the first channel that has none of them.
    /// </summary>
    internal virtual void CreateAnalogInputMenu(
      IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      int channelCounter = 1;

      while (true)
      {
        bool hasValue = deviceDescription.HasIndexParameter(
          25601, channelCounter);

        bool hasAnalogInputType = deviceDescription.HasIndexParameter(
          25633, channelCounter);

        bool hasAnalogForcingStatus = deviceDescription.HasIndexParameter(
          25636, channelCounter);

        bool hasAnalogInputValue = deviceDescription.HasIndexParameter(
          25637, channelCounter);

        bool hasAnalogForcingValue = deviceDescription.HasIndexParameter(
          25638, channelCounter);

        // A channel is kept as long as any one of the five codes exists for it.
        if (!hasValue && !hasAnalogInputType && !hasAnalogForcingStatus && !hasAnalogInputValue && !hasAnalogForcingValue)
        {
          break;
        }

        if (hasValue)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogInput,
                                            AnalogInputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings, Resources.AnalogInputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25601,
                                            channelCounter);
        }

        if (hasAnalogInputType)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogInput,
                                            AnalogInputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings, Resources.AnalogInputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25633,
                                            channelCounter);
        }

        if (hasAnalogForcingStatus)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogInput,
                                            AnalogInputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings, Resources.AnalogInputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25636,
                                            channelCounter);
        }

        if (hasAnalogInputValue)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogInput,
                                            AnalogInputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings, Resources.AnalogInputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25637,
                                            channelCounter);
        }

        if (hasAnalogForcingValue)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogInput,
                                            AnalogInputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings, Resources.AnalogInputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25638,
                                            channelCounter);
        }

        channelCounter++;
      }
    }

    /// <summary>
    /// Probes three analog output codes per channel and stops at the first channel with none, as
    /// the input menus do.
    /// </summary>
    internal virtual void CreateAnalogOutputMenu(
      IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      int channelCounter = 1;

      while (true)
      {
        bool hasValue = deviceDescription.HasIndexParameter(
          25617, channelCounter);

        bool hasOutputType = deviceDescription.HasIndexParameter(
          25667, channelCounter);

        bool hasDAC = deviceDescription.HasIndexParameter(
          25668, channelCounter);

        if (!hasValue && !hasOutputType && !hasDAC)
        {
          break;
        }

        if (hasValue)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogOutput,
                                            AnalogOutputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings, Resources.AnalogOutputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25617,
                                            channelCounter);
        }

        if (hasOutputType)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogOutput,
                                            AnalogOutputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings,
                                              Resources.AnalogOutputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25667,
                                            channelCounter);
        }

        if (hasDAC)
        {
          deviceDescription.CreateMenuEntry(Resources.AnalogOutput,
                                            AnalogOutputMenuIndex,
                                            string.Format(
                                              CultureSettings.RegionalSettings,
                                              Resources.AnalogOutputChannel,
                                              channelCounter),
                                            channelCounter,
                                            25668,
                                            channelCounter);
        }

        channelCounter++;
      }
    }

    /// <summary>
    /// Builds counter entries from the module list rather than by probing. Each recognized counter
    /// module type picks one flag table, a channel count and a range of table positions, and each
    /// flagged position creates an entry for the code at that position. The tables are aligned by
    /// position, so position j pairs flag j with codeArray[j] and the running sub-index
    /// availableChannelCounter[j].
    /// </summary>
    internal virtual void CreateCounterMenu(
      IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      int totalSubIndices = 9;
      int start = 0;

      // Each flag table has nine positions, one per entry of codeArray; true means the module type
      // exposes the code at that position.
      bool[] countingMode =
        {
          true, // 00: 6z-port-FM | Bit 0: count direction
          true, // 01: 6z-port-FM | Bit 1: reset flag
          true, // 02: 6z-port-FM | Bit 2: load flag
          true, // 03: 6z-port-FM |Bit 3: Z-input detected
          true, // 04: 6z-port-FM |Bit 4: Z-input higher
          true, // 05: 6z-port-FM |Bit 5: Z-input lower
          true, // 06: 6z-port-FM |Bit 6: Counter OFLW
          false, // 07:
          false // ..08
        };

      bool[] flagring =
        {
          true, // 00: 6z-port-FR | Bit 0: count direction
          false, // 01: 6z-port-FR | not available
          true, // 02: 6z-port-FR | Bit 2: load flag
          false, // 03: 
          true, // 04: 6z-port-FR |Bit 4: C-input 1/0
          false, // 05:
          true, // 06: 6z-port-FR |Bit 6: Counter OFLW
          false, // 07:
          false // ..08
        };

      bool[] standardCountRegister =
        {
          true, // 00: 3z-port-FM | Bit 0: count direction
          false, // 01:
          true, // 02: 3z-port-FM | Bit 2: load flag
          true, // 03: 3z-port-FM | Bit 3: Z-input detected
          true, // 04: 3z-port-FM | Bit 4: Z-input higher
          true, // 05: 3z-port-FM | Bit 5: Z-input lower
          true, // 06: 3z-port-FM | Bit 6: Counter OFLW
          false, // 07: 
          false // ..08
        };

      bool[] standardRingLoadRegister =
        {
          true, // 00: 3z-port-FR | Bit 0: count direction
          false, // 01: 3z-port-FR | not available
          true, // 02: 3z-port-FR | Bit 1: load flag
          false, // 03:
          false, // 04:
          false, // 05:
          true, // 06: 3z-port-FR | Bit 6: Counter OFLW
          false, // 07: 
          false // ..08
        };

      bool[] timeRegister =
        {
          false, // 00: 
          false, // 01: 
          false, // 02: 
          false, // 03: 
          false, // 04: 
          false, // 05: 
          false, // 06: 
          true, // 07: Timestamp Intervall E [1/8 µs]
          true // ..08: Timestamp Intervall E [500ns]
        };

      // Code for each table position; position j of every flag table refers to codeArray[j].
      int[] codeArray =
        {
          21504,
          21505,
          21506,
          21507,
          22016,
          22017,
          22018,
          21520,
          21521
        };

      // Per-code sub-index counters start at 1 and are shared across all modules, so a code used
      // by several modules gets consecutive sub-indices.
      bool[] availableModuleChannels = null;
      int[] availableChannelCounter =
        {
          1,
          1,
          1,
          1,
          1,
          1,
          1,
          1,
          1
        };

      // Running channel number across all counter modules; it labels the menu group and grows by
      // one per channel, not per module.
      int availableChannels = 1;
      int channelCounter = 0;
      foreach (IDeviceModuleDescription desc in deviceModuleDescriptions)
      {
        if (desc == null)
        {
          continue;
        }

        if (desc.Identity == null || desc.Identity.EncodedType == null)
        {
          continue;
        }

        // Encoded types are parsed with the invariant culture. Types not listed leave
        // availableModuleChannels null, so the module is skipped. Type 2497 uses positions 7 and 8
        // only, and the other listed types use positions 0 to 6.
        switch (int.Parse(desc.Identity.EncodedType, CultureInfo.InvariantCulture))
        {
          case 2241: // 6Z_6Z_FM
            availableModuleChannels = countingMode;
            channelCounter = 1;
            start = 0;
            totalSubIndices = 7;
            break;
          case 2242: // 3Z_6Z_FM
            availableModuleChannels = standardCountRegister;
            channelCounter = 1;
            start = 0;
            totalSubIndices = 7;
            break;
          case 2243: // 3Z_3Z_FM
            availableModuleChannels = flagring;
            channelCounter = 2;
            start = 0;
            totalSubIndices = 7;
            break;
          case 2244: // 3Z_3Z_FR
            availableModuleChannels = standardRingLoadRegister;
            channelCounter = 2;
            start = 0;
            totalSubIndices = 7;
            break;
          case 2497:
            availableModuleChannels = timeRegister;
            channelCounter = 1;
            start = 7;
            totalSubIndices = 9;
            break;
          default:
            break;
        }

        if (availableModuleChannels == null)
        {
          continue;
        }

        // Worked example: a 2243 module followed by a 2241 module. The first gives channels 1 and
        // 2, each with entries for positions 0, 2, 4 and 6, at sub-index 1 and then 2. The second
        // gives channel 3 with positions 0 to 6, all at sub-index 3.
        for (int i = 0; i < channelCounter; i++)
        {
          for (int j = start; j < totalSubIndices; j++)
          {
            if (availableModuleChannels[j])
            {
              deviceDescription.CreateMenuEntry(
                Resources.FunctionCounter,
                CounterMenuIndex,
                string.Format(CultureSettings.RegionalSettings, Resources.CounterChannel, availableChannels),
                availableChannels,
                codeArray[j],
                availableChannelCounter[j]);
            }

            // The sub-index advances for every position in range even when its flag is false.
            // Within a range, each position's sub-index is therefore one more than the number of
            // channels already walked over that range.
            availableChannelCounter[j]++;
          }

          availableChannels++;
        }

        // Cleared so that a following module with an unlisted type is skipped instead of reusing
        // this table.
        availableModuleChannels = null;
      }
    }

    /// <summary>
    /// Maps technology module types to flag tables over six codes. For each flagged position, a
    /// block of subIndexCount[i] consecutive sub-indices is created, starting where the previous
    /// module using that code left off. Entries are grouped and labelled per recognized module,
    /// numbered from 1 in list order.
    /// </summary>
    internal virtual void CreateTechnologyModulesMenu(
      IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      int startIndex = 0;
      int endIndex = 6;

      // FM / FR / Link
      bool[] do2PWMModule = // mod2305
        {
          true, // 00: 2x-do-FM | Bit 0: count direction
          true, // 01: 2x-do-FM | Bit 1: reset flag
          true, // 02: 2x-do-FM | Bit 2: load flag
          false, // 03: 
          false, // 04:
          false, // 05:
        };

      bool[] ltCDModule = // mod3905
        {
          false, // 00: 
          false, // 01: 
          false, // 02: 
          true, // 03: cdStart - First software module index
          true, // 04: cdEnd - Last software module index
          false, // 05:
        };

      bool[] ltLSWModule = // mod3841
        {
          false, // 00: 
          false, // 01: 
          false, // 02: 
          false, // 03: 
          false, // 04:
          true, // 05: lswStart - First software module index
        };

      // Code for positions 0 to 5, aligned with the flag tables and with the two tables below.
      int[] codeArray =
        {
          21536,
          22048,
          22049,
          21568,
          22080,
          21552
        };

      // Next free sub-index per code position, starting at 1 and shared across all modules in the
      // list.
      int[] availableModuleChannels =
        {
          1,
          1,
          1,
          1,
          1,
          1
        };

      // Number of consecutive sub-indices one module takes at each position.
      int[] subIndexCount =
        {
          2,
          2,
          2,
          1,
          15,
          15
        };

      bool[] availableModules = null;
      string moduleText = string.Empty;
      // Counts only modules with a recognized type, so null or unrecognized entries leave no gaps
      // in the module numbers.
      int availableModuleCounter = 0;
      foreach (IDeviceModuleDescription desc in deviceModuleDescriptions)
      {
        if (desc == null)
        {
          continue;
        }

        if (desc.Identity == null || desc.Identity.EncodedType == null)
        {
          continue;
        }

        int type = int.Parse(desc.Identity.EncodedType, CultureInfo.InvariantCulture);
        switch (type)
        {
          case 2305: // 2x_do_FM
            availableModules = do2PWMModule;
            startIndex = 0;
            endIndex = 3;
            moduleText = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.DO2PWM);
            availableModuleCounter++;
            // These assignments restore the same counts the table starts with.
            subIndexCount[0] = subIndexCount[1] = subIndexCount[2] = 2;
            break;
          case 3905: // LT-CD:
            availableModules = ltCDModule;
            startIndex = 3;
            endIndex = 4;
            moduleText = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.Timestamp2);
            availableModuleCounter++;
            subIndexCount[3] = 1;
            subIndexCount[4] = 15;
            break;
          case 3841: // LT LSW
            availableModules = ltLSWModule;
            startIndex = 5;
            endIndex = 5;
            moduleText = string.Format(CultureSettings.RegionalSettings, Resources.Module, Resources.ModuleString);
            availableModuleCounter++;
            subIndexCount[5] = 15;
            break;
          default:
            break;
        }

        if (availableModules == null)
        {
          continue;
        }

        // startIndex and endIndex are both inclusive. Worked example: with two 2305 modules, the
        // first creates entries at positions 0, 1 and 2 with sub-indices 1 and 2 under module 1,
        // and the second creates the same codes with sub-indices 3 and 4 under module 2. A 3905
        // module uses positions 3 and 4, taking one sub-index for 21568 and fifteen for 22080.
        for (int i = startIndex; i <= endIndex; i++)
        {
          if (availableModules[i])
          {
            for (int j = availableModuleChannels[i]; j <= availableModuleChannels[i] + subIndexCount[i] - 1; j++)
            {
              deviceDescription.CreateMenuEntry(Resources.TechnologyModule,
                                                TechnologyModulesMenuIndex,
                                                string.Format(CultureSettings.RegionalSettings, "{0} {1}", moduleText,
                                                              availableModuleCounter),
                                                availableModuleCounter,
                                                codeArray[i],
                                                j);
            }

            // Advanced only for flagged positions, so the next module using this code continues
            // directly after this block.
            availableModuleChannels[i] += subIndexCount[i];
          }
        }

        // Reset so that a following unrecognized module is skipped rather than treated like this
        // one.
        availableModules = null;
      }
    }

    /// <summary>
    /// Pairs channels of module configuration parameters with modules from the list. For each
    /// channel from 1, it gathers the codes 12544 plus 0 to 239 that exist as index parameters for
    /// that channel. It then takes the next module in list order whose type lies outside 1 to 153
    /// and 257 to 409, and creates one entry per gathered code under a submenu named after that
    /// module.
    /// </summary>
    internal virtual void CreateModuleConfigurationMenu(
      IMergeableDeviceDescription deviceDescription, IDeviceModuleDescription[] deviceModuleDescriptions)
    {
      int channelCounter = 1;
      int encodedType = 0;
      string shortName = "";
      string userMenu = Resources.ModuleConfiguration;
      // Position in the module array; it persists across channels, so each qualifying module is
      // used for at most one channel, in array order.
      int currentIndex = -1;

      while (true)
      {
        string subMenu = string.Empty;
        List<IndexParameterValue> indices = new List<IndexParameterValue>();

        // Collects consecutive codes only: the first offset missing for the channel ends the
        // collection, so codes after a gap are not added.
        for (int subIndexCounter = 0; subIndexCounter < 240; subIndexCounter++)
        {
          bool genericModuleAdded = deviceDescription.HasIndexParameter(
            12544 + subIndexCounter, channelCounter);

          if (!genericModuleAdded)
          {
            break;
          }

          IndexParameterValue indexParameterValue = new IndexParameterValue(
            12544 + subIndexCounter, channelCounter);
          indices.Add(indexParameterValue);
        }

        // A channel without any code ends the whole method, so later channels are not examined.
        if (indices.Count == 0)
        {
          return;
        }

        bool found = false;

        // Find the channel first
        while (++currentIndex < deviceModuleDescriptions.Length)
        {
          if (deviceModuleDescriptions[currentIndex] == null)
          {
            continue;
          }

          if (deviceModuleDescriptions[currentIndex].Identity == null ||
              deviceModuleDescriptions[currentIndex].Identity.EncodedType == null)
          {
            continue;
          }

          encodedType = int.Parse(
            deviceModuleDescriptions[currentIndex].Identity.EncodedType, CultureInfo.InvariantCulture);
          shortName = deviceModuleDescriptions[currentIndex].DisplayName;

          // Types from 1 to 153 and from 257 to 409 are passed over, and any other type is paired
          // with the current channel. For example, modules of types 5, 2241 and 3905 pair channel
          // 1 with the 2241 module and channel 2 with the 3905 module.
          if ((encodedType < 1 || encodedType > 153) && (encodedType < 257 || encodedType > 409))
          {
            found = true;
            break;
          }
        }

        // When codes exist for a channel but no qualifying module remains, the loop ends without
        // adding entries for that channel.
        if (!found)
        {
          break;
        }

        // The submenu text depends on the module type; types 2305 and 3905 use the same text, and
        // any type not listed falls back to the analog module text.
        if ((encodedType >= 2241 && encodedType <= 2244) || (encodedType == 2497))
        {
          subMenu = string.Format(
            CultureSettings.RegionalSettings, Resources.FunctionCounterModule, channelCounter, shortName);
        }
        else if (encodedType == 2305)
        {
          subMenu = string.Format(
            CultureSettings.RegionalSettings, Resources.Timestamp1, channelCounter, shortName);
        }
        else if (encodedType == 3841)
        {
          subMenu = string.Format(
            CultureSettings.RegionalSettings, Resources.TimesDigitalInput, channelCounter, shortName);
        }
        else if (encodedType == 3905)
        {
          subMenu = string.Format(
            CultureSettings.RegionalSettings, Resources.Timestamp1, channelCounter, shortName);
        }
        else
        {
          subMenu = string.Format(
            CultureSettings.RegionalSettings, Resources.FunctionAnalogModule, channelCounter, shortName);
        }

        foreach (IndexParameterValue item in indices)
        {
          deviceDescription.CreateMenuEntry(userMenu,
                                            ModuleConfigurationMenuIndex,
                                            subMenu,
                                            channelCounter,
                                            item.Index,
                                            item.SubIndex);
        }

        channelCounter++;
      }
    }

    /// <summary>
    /// Gets the device module descriptions.
    /// </summary>
    /// <param name="identificationResult">The identification result.</param>
    /// <returns>Matching module description for each identified slot.</returns>
    public ReadOnlyCollection<IDeviceModuleIdentificationResult> GetDeviceModuleDescriptions(
      IIdentificationResult identificationResult)
    {
      // Returns the identification result's own collection of per-module results, not the selected
      // descriptions.
      return identificationResult.IdentifiedDeviceModules;
    }

    /// <summary>
    /// Gets the identified device module descriptions.
    /// </summary>
    /// <param name="identificationResult">The identification result.</param>
    /// <returns>All identified device module descriptions.</returns>
    private static IDeviceModuleDescription[] GetIdentifiedDeviceModuleDescriptions(
      IIdentificationResult identificationResult)
    {
      // The array length is the highest slot offset among the identified modules, and each module
      // is stored at its offset minus one. Offsets are therefore treated as 1-based, and
      // unoccupied slots stay null. Offsets 1 and 3 give a length-3 array with index 1 null, and
      // an empty module list gives an empty array.
      IDeviceModuleDescription[] result = new IDeviceModuleDescription[
        identificationResult.IdentifiedDeviceModules.Aggregate(
          0, (current, deviceModuleResult) => Math.Max(deviceModuleResult.SlotDescription.Offset, current))];

      foreach (IDeviceModuleIdentificationResult resultItem in identificationResult.IdentifiedDeviceModules)
      {
        // A later module with the same offset overwrites the earlier one.
        result[resultItem.SlotDescription.Offset - 1] = resultItem.SelectedDescription;
      }

      return result;
    }

    #endregion

    /// <summary>
    /// Index parameter value for banked access to indices.
    /// </summary>
    protected class IndexParameterValue
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="IndexParameterValue" /> class.
      /// </summary>
      /// <param name="index">The index.</param>
      /// <param name="subIndex">The sub index.</param>
      public IndexParameterValue(int index, int subIndex)
      {
        // Pairs an index code with its sub-index, which the module configuration scan sets to the
        // channel the code was found for.
        this.Index = index;
        this.SubIndex = subIndex;
      }

      /// <summary>
      /// Gets the index.
      /// </summary>
      /// <value>The index.</value>
      public int Index { get; private set; }

      /// <summary>
      /// Gets the sub index.
      /// </summary>
      /// <value>The sub index.</value>
      public int SubIndex { get; private set; }
    }
  }
}

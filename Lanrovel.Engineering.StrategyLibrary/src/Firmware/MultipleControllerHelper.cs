using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
  /// <summary>
  /// Static helper shared by the update tool. Picks, checks and exports the firmware image for each
  /// part of a device. Progress and errors go to MessageQueue.
  /// </summary>
  internal static class MultipleControllerHelper
  {
    #region Nested Classes

    /// <summary>
    /// Each part owns one bit, so a content mask can name several parts at once. For example, 0x03
    /// means internal and external flash of the control unit.
    /// </summary>
    [Flags]
    internal enum Controller : uint 
    {
      None                 = 0,
      IntFlashControlUnit  = 1 << 0,
      ExtFlashControlUnit  = 1 << 1,
      IntFlashBaseUnit     = 1 << 2,
      IntFlashSecondControlUnit = 1 << 3,
      IntFlashMci1         = 1 << 4,
      IntFlashMci2         = 1 << 5,
      ExtEeprom            = 1 << 6,
      ExtFpga              = 1 << 7,
    }

    #endregion

    #region Properties

    /// <summary>
    /// Receives every Info and Error message from this class. While it is null, messages are
    /// dropped without any error.
    /// </summary>
    public static Queue<IMessageHandler> MessageQueue { get; internal set; }

    #endregion

    #region Methods

    /// <summary>
    /// Locks on the queue itself, so any consumer that dequeues from another thread must lock on
    /// the same object.
    /// </summary>
    private static void SetMessage(MessageHandler messageHandler)
    {
        // A missing queue is not an error: the message is simply lost.
        if(MessageQueue == null)
        { return; }
     
      lock (MessageQueue) 
      {
        MessageQueue.Enqueue(messageHandler);
      }
    }

    /// <summary>
    /// Writes *.bin files dependens on the selected component like C8400 CU, BU and so on.
    /// For that a file GenerateBinFiles.cmd have to exist.
    /// For each controller its own bin file will be written.
    /// </summary>
    /// <param name="fw">source for the *.bin files.</param>
    /// <param name="controller">The controller that shall be updated in one session.</param>
    private static void GenerateBinFiles(ILfwFileSingle fw, uint controller)
    {
      // The export is only a side product of choosing a file. An IOException is swallowed so a
      // locked or unwritable target never stops the update.
      try 
      {
        // The export runs only if this command file exists in the current working directory. If
        // the working directory changes, the export silently stops.
        FileInfo fi = new FileInfo(Path.Combine(Environment.CurrentDirectory, @"GenerateBinFiles.cmd"));

        if( fi.Exists ) 
        {
          // used for writing *.bin files into the documents folder
          string fileName = string.Empty;
          // The checks run in a fixed order and each match overwrites fileName. If the mask has
          // several bits set, the last matching bit decides, so FPGA beats EEPROM, which beats
          // MCI1, and so on.
          if((uint)Controller.IntFlashControlUnit == (controller & (uint)Controller.IntFlashControlUnit)) 
          {
            fileName = @"Bin_CU.bin";
          }
          
          if((uint)Controller.ExtFlashControlUnit == (controller & (uint)Controller.ExtFlashControlUnit)) 
          {
            fileName = @"Ext_CU.bin";
          }

          if((uint)Controller.IntFlashBaseUnit == (controller & (uint)Controller.IntFlashBaseUnit)) 
          {
            fileName = @"Bin_BU.bin";
          }

          if((uint)Controller.IntFlashSecondControlUnit == (controller & (uint)Controller.IntFlashSecondControlUnit)) 
          {
            fileName = @"Bin_CU2.bin";
          }

          if((uint)Controller.IntFlashMci1 == (controller & (uint)Controller.IntFlashMci1)) 
          {
            fileName = @"Bin_MCI1.bin";
          }

          if((uint)Controller.ExtEeprom == (controller & (uint)Controller.ExtEeprom)) 
          {
            fileName = @"Eeprom.bin";
          }

          if((uint)Controller.ExtFpga == (controller & (uint)Controller.ExtFpga)) 
          {
            fileName = @"Fpga.bin";
          }

          // A mask with none of the handled bits set, such as IntFlashMci2 alone, gets no file
          // name and writes nothing.
          if (string.IsNullOrEmpty(fileName))
          {
            return;
          }

          // FileMode.Create replaces any earlier export of the same part in the user's documents
          // folder.
          BinaryWriter bw = new BinaryWriter(new FileStream(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName), FileMode.Create));
      
          bw.Write(fw.FirmwareBuffer.ToArray());
          bw.Close();
        }
      } 
      catch (IOException)
      {
      }
      catch(Exception e)
      {
        // Any exception other than an IOException is recorded as the message text in this file
        // instead of being passed on. The file is overwritten each time.
        BinaryWriter bw = new BinaryWriter(new FileStream(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Exception.bin"), FileMode.Create));
        bw.Write((e.Message).ToArray());
        bw.Close();
      }
    }

    /// <summary>
    /// Extended config file contains lines like
    /// <Controller Type="CU/BU/HL">
    ///  <HardwareInterfaceId Value="0xyyyy" />
    ///  <Version Value="a.b.c.d" />
    ///  <UsableHwInterfaceIds>
    ///    <HardwareInterfaceId Value="0xxxxx" />
    ///    <HardwareInterfaceId Value="0xxxxx" />
    ///   </UsableHwInterfaceIds>
    /// </Controller>
    /// This method reads the extended config file and
    /// get all fw ids which are usable for this devive.
    /// </summary>
    /// <param name="exConfigFile">the extended config file which contains sets of ids</param>
    /// <param name="controller">CU/BU/HL</param>
    /// <param name="hwInterfaceId">the expected hardware interface id</param>
    /// <returns>list of usable fw ids</returns>
    private static IEnumerable<uint> GetUsableHwInterfaceIdsForThisFw(string exConfigFile,
                                                                      uint controller, 
                                                                      uint hwInterfaceId)
    {
      // A missing extended config file means there is no extra list. Callers then accept only an
      // exact id match.
      if (! File.Exists(exConfigFile))
      {
        return null;
      }

      string controllerType = "";

      // Maps the controller bit to the Type attribute looked up in the config. As in
      // GenerateBinFiles, the last matching bit wins. Bits without an entry here, such as
      // ExtFlashControlUnit, yield null.
      if ((uint)Controller.IntFlashControlUnit == (controller & (uint)Controller.IntFlashControlUnit)) 
      {
        controllerType = "HW_Interface_Id_CU";
      }
      if ((uint)Controller.IntFlashBaseUnit == (controller & (uint)Controller.IntFlashBaseUnit)) 
      {
        controllerType = "HW_Interface_Id_BU";
      }
      if ((uint)Controller.IntFlashSecondControlUnit == (controller & (uint)Controller.IntFlashSecondControlUnit)) 
      {
        controllerType = "HW_Interface_Id_CU2";
      }
      if ((uint)Controller.IntFlashMci1 == (controller & (uint)Controller.IntFlashMci1)) 
      {
        controllerType = "HW_Interface_Id_MCI1";
      }
      if ((uint)Controller.ExtEeprom == (controller & (uint)Controller.ExtEeprom)) 
      {
        controllerType = "HW_Interface_Id_EEPROM";
      }
      if ((uint)Controller.ExtFpga == (controller & (uint)Controller.ExtFpga)) 
      {
        controllerType = "HW_Interface_Id_FPGA";
      }

      if (string.IsNullOrEmpty(controllerType))
      {
        return null;
      }

      List<uint> ids;
      // Returns null when the file cannot be parsed or the section is missing, so lookups fall
      // back to exact matching.
      Dictionary<uint, List<uint>> dictionary = ReadExtendedConfig(exConfigFile, controllerType);

      if (dictionary != null)
      {
        // The key is the firmware's own id. The value holds the further ids that this firmware
        // also accepts.
        if (dictionary.TryGetValue(hwInterfaceId, out ids))
        {
          return ids;
        }
      }

      return null;
    }

    /// <summary>
    /// String form of GetUsableHwInterfaceIdsForThisFw, using the same Type mapping. It looks up by
    /// ident string instead of by numeric id.
    /// </summary>
    private static IEnumerable<string> GetUsableHwIdentStringsForThisFw(string exConfigFile,
                                                                        uint controller, 
                                                                        string hwIdentString)
    {
      if (! File.Exists(exConfigFile))
      {
        return null;
      }

      string controllerType = string.Empty;

      if ((uint)Controller.IntFlashControlUnit == (controller & (uint)Controller.IntFlashControlUnit)) 
      {
        controllerType = "HW_Interface_Id_CU";
      }
      if ((uint)Controller.IntFlashBaseUnit == (controller & (uint)Controller.IntFlashBaseUnit)) 
      {
        controllerType = "HW_Interface_Id_BU";
      }
      if ((uint)Controller.IntFlashSecondControlUnit == (controller & (uint)Controller.IntFlashSecondControlUnit)) 
      {
        controllerType = "HW_Interface_Id_CU2";
      }
      if ((uint)Controller.IntFlashMci1 == (controller & (uint)Controller.IntFlashMci1)) 
      {
        controllerType = "HW_Interface_Id_MCI1";
      }
      if ((uint)Controller.ExtEeprom == (controller & (uint)Controller.ExtEeprom)) 
      {
        controllerType = "HW_Interface_Id_EEPROM";
      }
      if ((uint)Controller.ExtFpga == (controller & (uint)Controller.ExtFpga)) 
      {
        controllerType = "HW_Interface_Id_FPGA";
      }

      if (string.IsNullOrEmpty(controllerType))
      {
        return null;
      }

      List<string> ids;
      // Keys are compared exactly (ordinal and case sensitive), unlike the wildcard match in
      // CheckFwType.
      Dictionary<string, List<string>> dictionary = ReadExtendedConfigString(exConfigFile, controllerType);

      if (dictionary != null)
      {
        if (dictionary.TryGetValue(hwIdentString, out ids))
        {
          return ids;
        }
      }

      return null;
    }

    /// <summary>
    /// Example:
    /// <Controller Type="CU/BU/HL">
    ///  <HardwareInterfaceId Value="0xyyyy" />
    ///  <Version Value="a.b.c.d" />
    ///  <UsableHwInterfaceIds>
    ///    <HardwareInterfaceId Value="0xxxxx" />
    ///    <HardwareInterfaceId Value="0xxxxx" />
    ///   </UsableHwInterfaceIds>
    /// </Controller>
    /// </summary>
    private static Dictionary<uint, List<uint>> ReadExtendedConfig(string file, string controllerType)
    {
      // Scans forward only. It reads just the first Controller element whose Type matches and
      // stops at that element's end tag.
      XmlTextReader reader = new XmlTextReader(new StreamReader(file));
      // A null resolver means external entities and DTD references are never fetched.
      reader.XmlResolver = null;

      // doc/node found?
      bool cuFound = false;
      // found list?
      Dictionary<uint,List<uint>> dictionary = null;
      // inside the UsableHwInterfaceIds list of the last id read?
      bool inUsableList = false;
      List<uint> currentIds = null;
    
      try
      {
        while (reader.Read())
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.Element: // The node is an element
              // Only the first attribute is inspected, so Type must be written first on a
              // Controller element. Otherwise that section is never found.
              if (0 == string.Compare(reader.Name, "Controller", StringComparison.OrdinalIgnoreCase))
              {
                reader.MoveToFirstAttribute();
                if (0 == string.Compare(reader.Name, "Type", StringComparison.OrdinalIgnoreCase))
                {
                  if (0 == string.Compare(reader.Value, controllerType, StringComparison.OrdinalIgnoreCase)) // - CU search
                  {
                    cuFound = true;
                  }
                }
              }
              // Once set, the flag stays true until the matching end tag. A HardwareInterfaceId
              // element adds its own key, unless it sits in a UsableHwInterfaceIds list.
              if (cuFound)
              {
                if (0 == string.Compare(reader.Name, "UsableHwInterfaceIds", StringComparison.OrdinalIgnoreCase)
                    && !reader.IsEmptyElement)
                {
                  inUsableList = true;
                }
                if (0 == string.Compare(reader.Name, "HardwareInterfaceId", StringComparison.OrdinalIgnoreCase))
                {
                  List<uint> ids = new List<uint>();

                  try
                  {
                    // The first attribute must be Value. Any other first attribute makes the whole
                    // read return null.
                    reader.MoveToFirstAttribute();

                    uint key;

                    if (0 == string.Compare(reader.Name, "Value", StringComparison.OrdinalIgnoreCase))
                    {
                      // Decimal or 0x-prefixed hexadecimal. A value that cannot be parsed throws
                      // FormatException, and the whole read then returns null.
                      key = ParseHwId(reader.Value);
                    }
                    else
                    {
                      return null;
                    }

                    // A child of UsableHwInterfaceIds extends the list of the id read before it.
                    if (inUsableList && currentIds != null)
                    {
                      currentIds.Add(key);
                      break;
                    }

                    // Every further attribute on the same element is parsed as an extra id. A
                    // non-numeric one makes the whole read return null.
                    while (reader.MoveToNextAttribute())
                    {
                      // "Version" - or what else might follow ... ignore it.

                      ids.Add(ParseHwId(reader.Value));
                    }

                    // fill dictionary with new entry
                    if (dictionary == null)
                    {
                      dictionary = new Dictionary<uint, List<uint>>();
                    }

                    // Dictionary.Add throws ArgumentException on a duplicate key. That exception
                    // is not caught here, so a repeated id in one section reaches the caller.
                    dictionary.Add(key, ids);
                    currentIds = ids;
                  }
                  catch (FormatException)
                  {
                    return null;
                  }
                }
              }
              break;
            // Returns as soon as the selected section closes, so later sections with the same Type
            // are ignored.
            case XmlNodeType.EndElement: //Display the end of the element.
              if (0 == string.Compare(reader.Name, "UsableHwInterfaceIds", StringComparison.OrdinalIgnoreCase))
              {
                inUsableList = false;
              }
              if (0 == string.Compare(reader.Name, "Controller", StringComparison.OrdinalIgnoreCase)
                  && cuFound)
              {
                return dictionary;
              }
              break;
          }
        }
      }
      catch (XmlException)
      {
        // Malformed XML gives null, which callers treat the same as a missing file.
        return null;
      }

      // Reached only if no matching section was closed before the end of the document. The result
      // can then be null or a partial dictionary.
      return dictionary;
    }

    /// <summary>
    /// Parses an id written in decimal or, with a 0x prefix, in hexadecimal.
    /// </summary>
    private static uint ParseHwId(string value)
    {
      string text = value.Trim();
      if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
      {
        return Convert.ToUInt32(text, 16);
      }
      return Convert.ToUInt32(value, CultureInfo.InvariantCulture.NumberFormat);
    }

    /// <summary>
    /// Same method as above, only using a string and no unit values ...
    /// </summary>
    private static Dictionary<string, List<string>> ReadExtendedConfigString(string file, string controllerType)
    {
      // Same scan as ReadExtendedConfig, but keys and extra ids are kept as raw attribute text, so
      // no value can fail to parse.
      XmlTextReader reader = new XmlTextReader(new StreamReader(file));
      reader.XmlResolver = null;

      // doc/node found?
      bool cuFound = false;
      // found list?
      Dictionary<string, List<string>> dictionary = null;
      // inside the UsableHwInterfaceIds list of the last id read?
      bool inUsableList = false;
      List<string> currentIds = null;

      try
      {
        while (reader.Read())
        {
          switch (reader.NodeType)
          {
            case XmlNodeType.Element: // The node is an element
              if (0 == string.Compare(reader.Name, "Controller", StringComparison.OrdinalIgnoreCase))
              {
                reader.MoveToFirstAttribute();
                if (0 == string.Compare(reader.Name, "Type", StringComparison.OrdinalIgnoreCase))
                {
                  if (0 == string.Compare(reader.Value, controllerType, StringComparison.OrdinalIgnoreCase)) // - CU search
                  {
                    cuFound = true;
                  }
                }
              }
              if (cuFound)
              {
                if (0 == string.Compare(reader.Name, "UsableHwInterfaceIds", StringComparison.OrdinalIgnoreCase)
                    && !reader.IsEmptyElement)
                {
                  inUsableList = true;
                }
                if (0 == string.Compare(reader.Name, "HardwareInterfaceId", StringComparison.OrdinalIgnoreCase))
                {
                  List<string> ids = new List<string>();

                  try
                  {
                    reader.MoveToFirstAttribute();

                    string key;

                    if (0 == string.Compare(reader.Name, "Value", StringComparison.OrdinalIgnoreCase))
                    {
                      key = reader.Value;
                    }
                    else
                    {
                      return null;
                    }

                    // A child of UsableHwInterfaceIds extends the list of the id read before it.
                    if (inUsableList && currentIds != null)
                    {
                      currentIds.Add(key);
                      break;
                    }

                    // Every further attribute is kept as an extra ident string, as written in the
                    // file.
                    while (reader.MoveToNextAttribute())
                    {
                      // "Version" - or what else might follow ... ignore it.

                      ids.Add(reader.Value);
                    }

                    // fill dictionary with new entry
                    if (dictionary == null)
                    {
                      dictionary = new Dictionary<string, List<string>>();
                    }

                    // A duplicate Value within the section throws ArgumentException, which is not
                    // caught here.
                    dictionary.Add(key, ids);
                    currentIds = ids;
                  }
                  catch (FormatException)
                  {
                    return null;
                  }
                }
              }
              break;
            case XmlNodeType.EndElement: //Display the end of the element.
              if (0 == string.Compare(reader.Name, "UsableHwInterfaceIds", StringComparison.OrdinalIgnoreCase))
              {
                inUsableList = false;
              }
              if (0 == string.Compare(reader.Name, "Controller", StringComparison.OrdinalIgnoreCase)
                  && cuFound)
              {
                return dictionary;
              }
              break;
          }
        }
      }
      catch (XmlException)
      {
        return null;
      }

      return dictionary;
    }

    /// <summary>
    /// wir gehen einfach mal davon aus, dass die Bits normalisiert sind
    /// </summary>
    public static bool MatchHwId(int hwIId, int hwInterfaceIdFromLoader, IEnumerable<uint> extraListOfUsableHwIds)
    {
      // An exact match is accepted before the list is even looked at. A null list therefore means
      // "exact match only".
      bool match = false;

      if (hwIId == hwInterfaceIdFromLoader)
      {
        SetMessage (new MessageHandler (0, MessageQualityTypes.Info, string.Format (CultureInfo.InvariantCulture, "HW Interface Id from Loader matches: {0}", hwInterfaceIdFromLoader), 99));
        return true;
      }

      if (extraListOfUsableHwIds == null)
      {
        return false;
      }

      // Every list entry is reported as an Info message until a match is found, so the log shows
      // which ids were tried.
      foreach (uint id in extraListOfUsableHwIds)
      {
        SetMessage(new MessageHandler(0, MessageQualityTypes.Info, string.Format(CultureInfo.InvariantCulture, "Hw Interface from List: {0}", id), 99));

        // The uint ids are cast to int the same way as the loader value. For example, 0x80000000
        // becomes int.MinValue on both sides and still matches.
        if (hwInterfaceIdFromLoader == (int)id)
        {
          match = true;
          break;
        }
      }

      return match;
    }

    /// <summary>
    /// Precondition: the loader string must not be null, because its length sets how many
    /// characters CheckFwType compares.
    /// </summary>
    private static bool MatchHwId(string hwIId, string hwIIdentStringFromLoader, IEnumerable<string> extraListOfUsableHwIds, bool isBoot)
    {
      bool match = false;

      // Per character, CheckFwType does not depend on argument order, so the exact check and the
      // list check below may pass the arguments in opposite order.
      if (CheckFwType(hwIId, hwIIdentStringFromLoader, hwIIdentStringFromLoader.Length, isBoot))
      {
        SetMessage(new MessageHandler(0, MessageQualityTypes.Info, string.Format(CultureInfo.InvariantCulture, "HW Ident string from Loader matches: {0}", hwIIdentStringFromLoader), 99));
        return true;
      }

      if (extraListOfUsableHwIds == null)
      {
        return false;
      }

      foreach (string id in extraListOfUsableHwIds)
      {
        SetMessage(new MessageHandler(0, MessageQualityTypes.Info, string.Format(CultureInfo.InvariantCulture, "HW Ident string from List: {0}", id), 99));

        // The loader string's length is used for each list entry too. Entries longer than that are
        // compared only up to that length.
        if (CheckFwType(hwIIdentStringFromLoader, id, hwIIdentStringFromLoader.Length, isBoot))
        {
          match = true;
          break;
        }
      }

      return match;
    }

    /// <summary>
    /// Check if HwInterfaceId is valid for the specified subDevice
    /// </summary>
    public static bool CheckHwInterfaceId(uint hwInterfaceId, BootProtocol8400.Components8400 subDevice, ushort contentIn, uint hwInterfaceIdFromLoader, IEnumerable<ILfwFileSingle> files8400, string extendConfigFile)
    {
      // take over the result, i.e. true or false depending on the result of the corresponding routine of the actual case
      bool match = false;
      uint fwHwIid;
      switch (subDevice)
      {
          // Only the CU case has a fallback when the content mask holds no CU image. The other
          // parts simply report false.
          case BootProtocol8400.Components8400.C8400Cu:
        {
          fwHwIid = hwInterfaceId;

          if ((uint) Controller.IntFlashControlUnit ==
              ((uint) Controller.IntFlashControlUnit & contentIn))
          {
            // The file list is enumerated once per SetValidFile call, so it is materialised once
            // to avoid running a lazy source twice.
            ILfwFileSingle[] files = (files8400 as ILfwFileSingle[]) ?? files8400.ToArray();

            // internal flash of CU
            match = SetValidFile(files, (uint)Controller.IntFlashControlUnit, (int) hwInterfaceIdFromLoader, (int)fwHwIid, extendConfigFile);

            // external flash of CU
            if (match && ((uint) Controller.ExtFlashControlUnit ==
                          ((uint) Controller.ExtFlashControlUnit & contentIn)))
            {
              // The external flash is matched with -1/-1, which SetValidFile treats as "don't
              // care".
              match = SetValidFile(files, (uint) Controller.ExtFlashControlUnit, -1, -1, extendConfigFile);
            }
          }
            // brutale nachbesserung
          else if (MatchHwId((int) fwHwIid, (int) hwInterfaceIdFromLoader, null))
          {
            match = true;
            SetMessage(new MessageHandler(0,
                                          MessageQualityTypes.Info,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        "No CU bin file in lfw - 'HW Interface Id (from loader) = {0}' (Info: 'HW Interface Id from config = {1}')", hwInterfaceIdFromLoader, fwHwIid),
                                          99));
          }
            // im error level vermerken
          else
          {
            // Error -58 is reported, and false is returned.
            SetMessage(new MessageHandler(-58,
                                          MessageQualityTypes.Error,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        "No CU bin file in lfw - 'HW Interface Id (from loader) = {0}' (Info: 'HW Interface Id from config = {1}')", hwInterfaceIdFromLoader, fwHwIid),
                                          7));
          }

          break;
        }
          case BootProtocol8400.Components8400.C8400Bu:
        {
          if ((uint) Controller.IntFlashBaseUnit ==
              ((uint) Controller.IntFlashBaseUnit & contentIn))
          {
            fwHwIid = hwInterfaceId;

            match = SetValidFile(files8400, (uint) Controller.IntFlashBaseUnit, (int) hwInterfaceIdFromLoader, (int)fwHwIid, extendConfigFile);
          }
          break;
        }
          case BootProtocol8400.Components8400.C8400Cu2:
        {
          if ((uint) Controller.IntFlashSecondControlUnit ==
              ((uint) Controller.IntFlashSecondControlUnit & contentIn))
          {
            fwHwIid = hwInterfaceId;

            match = SetValidFile(files8400, (uint) Controller.IntFlashSecondControlUnit,
                                 (int) hwInterfaceIdFromLoader, (int)fwHwIid, extendConfigFile);
          }
          break;
        }
          case BootProtocol8400.Components8400.C8400Mci1:
        {
          if ((uint)Controller.IntFlashMci1 ==
              ((uint)Controller.IntFlashMci1 & contentIn))
          {
            fwHwIid = hwInterfaceId;

            match = SetValidFile(files8400, (uint)Controller.IntFlashMci1,
                                 (int)hwInterfaceIdFromLoader, (int)fwHwIid, extendConfigFile);
          }
          break;
        }
          // An EEPROM or FPGA that is not in the content mask counts as success, because there is
          // nothing to flash.
          case BootProtocol8400.Components8400.CEeprom:
        {
          if ((uint) Controller.ExtEeprom == ((uint) Controller.ExtEeprom & contentIn))
          {
            // External parts carry no hardware id, so they are always matched as "don't care".
            match = SetValidFile(files8400, (uint) Controller.ExtEeprom, -1, -1, extendConfigFile);
          }
          else
          {
            match = true;
          }
          break;
        }
          case BootProtocol8400.Components8400.CFpga:
        {
          if ((uint) Controller.ExtFpga == ((uint) Controller.ExtFpga & contentIn))
          {
            match = SetValidFile(files8400, (uint) Controller.ExtFpga, -1, -1, extendConfigFile);
          }
          else
          {
            match = true;
          }
          break;
        }
      }

      // A subDevice value that no case handles returns false.
      return match;
    }

    /// <summary>
    /// Look at all files, 
    /// - find the correct one which has the controller type and the hw interface id
    /// - generate a temporary 'bin' file
    /// - remark that the file is good / valid
    /// returns 'true' if there is a valid file
    /// </summary>
    private static bool SetValidFile(IEnumerable<ILfwFileSingle> arrayOfBin, 
                                     uint controller, 
                                     int hwInterfaceIdFromLoader,
                                     int hwInterfaceIdFromIniConfig,
                                     string extendConfigFile)
    {
      // match marks "don't care". It lets any single-variant image through without comparing ids.
      bool match = false;

      // Don't care? -> in a first step couple to known hw id dependend on controller
      if ((-1 == hwInterfaceIdFromLoader &&
           -1 == hwInterfaceIdFromIniConfig) ||
           0xCAFE == hwInterfaceIdFromLoader) // 0xCAFE - wanted from FW-update-tool --> *.bin file for CU might not be order 
      {
        // message business
        SetMessage(new MessageHandler(0,
                                      MessageQualityTypes.Info,
                                      string.Format(CultureInfo.InvariantCulture,
                                                    "Set DON'T CARE! - 'using HW Interface Id (from Loader) = {0}'", hwInterfaceIdFromLoader),
                                      99));
        match = true;
      }

      bool valid = false;

      // This check comes after the don't-care message, so that message may be logged even when no
      // files exist.
      if (arrayOfBin == null)
      {
        return false;
      }

      // search valid component
      foreach (ILfwFileSingle bin in arrayOfBin)
      {
        // Files are scanned in order and the first acceptable one wins. Chosen is only ever set to
        // true here and is never cleared.
        if (bin.Content == controller)
        {
          // now we have *a* valid file and a valid header and a valid size
          uint currentHwInterfaceId = bin.HardwareInterfaceId;

          IEnumerable<uint> extraListOfUsableHwIds;

          // VariantNo > 0 marks one of several images for the same part, and these need an exact
          // id match.
          if (bin.VariantNo > 0) 
          { 
            // normally there is just one (set of) bin file(s) oder the file is suitable for every hw interface 
            // WE SEARCH FOR AN EXACT MATCH!

            // inconsitency for HwInterfaceId
            // if (match) --> the hw interface id was *not* set by the ini config file and the boot loader ... conclusion: this is no valid file ...
            if (match)
            {
              SetMessage(new MessageHandler(-250, MessageQualityTypes.Error,
                                            string.Format(CultureInfo.InvariantCulture, "Configuration problem: several firmware variants (controller: {0})", controller),
                                            0));
              break;
            }

            extraListOfUsableHwIds = GetUsableHwInterfaceIdsForThisFw(extendConfigFile, controller, currentHwInterfaceId);

            // A variant that does not match is skipped, so a later variant for the same part can
            // still be chosen.
            if (!MatchHwId((int)currentHwInterfaceId, hwInterfaceIdFromLoader, extraListOfUsableHwIds))
            {
              continue;
            }
            else
            {
              // exact match!
              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Variant: {0} is valid for controller: {1} - 'using HW Interface Id (from lfw) = {2}'", bin.VariantNo, controller, currentHwInterfaceId),
                                            99));
              
              GenerateBinFiles(bin, controller);

              bin.Chosen = true;
              valid = true;
              break;
            }
          }
          // just one variant
          else
          {
            // test for empty hwIid
            if (currentHwInterfaceId == 0)
            {
              // set values from config file
              currentHwInterfaceId = (uint)hwInterfaceIdFromIniConfig;

              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Just one variant for controller: {0} - 'set HW Interface Id (from config) = {1}' (Info: 'HW Interface Id from lfw = 0')", controller, currentHwInterfaceId),
                                            99));
            }
            else
            {
              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Just one variant for controller: {0} - 'set HW Interface Id (from lfw) = {1}' (Info: 'HW Interface Id from config = {2}')", controller, currentHwInterfaceId, hwInterfaceIdFromIniConfig),
                                            99));
            }

            // extra list of selected ones
            extraListOfUsableHwIds = GetUsableHwInterfaceIdsForThisFw(extendConfigFile, controller, currentHwInterfaceId);

            // Under "don't care", a single-variant image is accepted without any id comparison.
            if (match || MatchHwId((int)currentHwInterfaceId, hwInterfaceIdFromLoader, extraListOfUsableHwIds)
               )
            {
              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Just one variant for controller: {0} - 'set HW Interface Id = {1}' (Don't care = {2}')", controller, currentHwInterfaceId, match),
                                            99));

              // The export happens before Chosen is set. GenerateBinFiles never throws, so marking
              // the file always follows.
              GenerateBinFiles(bin, controller);

              bin.Chosen = true;
              valid = true;
              break;
            }
          }
        }
      }

      return valid;
    }

    /// <summary>
    /// return pointer on valid file
    /// </summary>
    public static ILfwFileSingle GetValidFile(IEnumerable<ILfwFileSingle> arrayOfBin, uint controller)
    {
      foreach (ILfwFileSingle bin in arrayOfBin)
      {
        // Only a file that SetValidFile marked as Chosen is returned, and only if its stored
        // checksum matches the buffer.
        if (bin.Content == controller && bin.Chosen)
        {
          if(bin.FirmwareChecksum == SimpleChecksum(bin.FirmwareBuffer))
          {
            return bin;
          }

          // On a mismatch, error -81 is reported and the search continues, so a second chosen file
          // for the same part can still be returned.
          SetMessage(new MessageHandler(-81, MessageQualityTypes.Error,
                                        string.Format(CultureInfo.InvariantCulture, "Checksum mismatch (controller: {0})", controller),
                                        7));  
        }
      }
      return null;
    }

    /// <summary>
    /// simple checksum calculator
    /// </summary>
    private static uint SimpleChecksum(IEnumerable<byte> firmwareBuffer)
    {
      // The checksum is the sum of all bytes in a uint, which wraps modulo 2^32. For example,
      // bytes 0x01 and 0xFF give 0x100. Byte order does not change the result.
      uint result = 0;
      foreach (byte c in firmwareBuffer)
      {
        result += c;
      }

      return result;
    }

    /// <summary>
    /// return the minimum boot loader version of the valid file
    /// </summary>
    public static string GetMinBootLoaderVersion(IEnumerable<ILfwFileSingle> arrayOfBin, uint controller)
    {
      // Returns null when no file for this part is chosen.
      foreach (ILfwFileSingle bin in arrayOfBin)
      {
        if (bin.Content == controller && bin.Chosen)
        {
          return bin.MinBootLoaderVersion;
        }
      }
      return null;
    }

    /// <summary>
    /// return the overall size of the firmware buffer
    /// </summary>
    public static uint GetValidFileSize(IEnumerable<ILfwFileSingle> arrayOfBin, uint controller) 
    {
      // Returns 0 when no file for this part is chosen, so 0 cannot be told apart from an empty
      // image.
      foreach (ILfwFileSingle bin in arrayOfBin)
      {
        if (bin.Content == controller && bin.Chosen)
        {
          return bin.FirmwareSize;
        }
      }

      return 0;
    }

    /// <summary>
    /// Look at all files, 
    /// - find the correct one which has the controller type and the hw interface id
    /// - generate a temporary 'bin' file
    /// - remark that the file is good / valid
    /// returns 'true' if there is a valid file
    /// </summary>
    private static bool SetValidFile(IEnumerable<ILfwFileSingle> arrayOfBin, 
                                     uint controller,
                                     string hwIdentStringFromLoader,
                                     string hwIdentStringFromIniConfig,
                                     string extendConfigFile,
                                     bool isBoot)
    {
      bool match = false;

      // Don't care? -> in a first step couple to known hw id dependend on controller
      if ((string.IsNullOrEmpty(hwIdentStringFromLoader) &&
           string.IsNullOrEmpty(hwIdentStringFromIniConfig)) ||
          "0xCAFE" == hwIdentStringFromLoader)
      {
        // message business
        SetMessage(new MessageHandler(0,
                                      MessageQualityTypes.Info,
                                      string.Format(CultureInfo.InvariantCulture,
                                                    "Set DON'T CARE! - 'using HW Ident string (from Loader) = {0}'", hwIdentStringFromLoader),
                                      99));
        match = true;
      }

      bool valid = false;

      if (arrayOfBin == null)
      {
        return false;
      }

      // search valid component
      foreach (ILfwFileSingle bin in arrayOfBin)
      {
        if (bin.Content == controller)
        {
          // now we have *a* valid file and a valid header and a valid size
          string currentHwInterfaceId = bin.HardwareIdentString;

          IEnumerable<string> extraListOfUsableHwIds;

          if (bin.VariantNo > 0) 
          { 
            // normally there is just one (set of) bin file(s) oder the file is suitable for every hw interface 
            // WE SEARCH FOR AN EXACT MATCH!

            // inconsitency for HwInterfaceId
            // if (match) --> the hw interface id was *not* set by the ini config file and the boot loader ... conclusion: this is no valid file ...
            if (match)
            {
              SetMessage(new MessageHandler(-250, MessageQualityTypes.Error,
                                            string.Format(CultureInfo.InvariantCulture, "Configuration problem: several firmware variants (controller: {0})", controller),
                                            0));
              break;
            }

            extraListOfUsableHwIds = GetUsableHwIdentStringsForThisFw(extendConfigFile, controller, currentHwInterfaceId);

            if (!MatchHwId(currentHwInterfaceId, hwIdentStringFromLoader, extraListOfUsableHwIds, isBoot))
            {
              continue;
            }
            else
            {
              // exact match!
              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Variant: {0} is valid for controller: {1} - 'using HW Ident string (from lfw) = {2}'", bin.VariantNo, controller, currentHwInterfaceId),
                                            99));
              
              GenerateBinFiles(bin, controller);

              bin.Chosen = true;
              valid = true;
              break;
            }
          }
          // just one variant
          else
          {
            // test for empty hwIid
            if (string.IsNullOrEmpty(currentHwInterfaceId))
            {
              // set values from config file
              currentHwInterfaceId = hwIdentStringFromIniConfig;

              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Just one variant for controller: {0} - 'set HW Ident string (from config) = {1}' (Info: 'HW Ident string  from lfw = 0')", controller, currentHwInterfaceId),
                                            99));
            }
            else
            {
              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Just one variant for controller: {0} - 'set HW Ident string (from lfw) = {1}' (Info: 'HW Ident string from config = {2}')", controller, currentHwInterfaceId, hwIdentStringFromIniConfig),
                                            99));
            }

            // extra list of selected ones
            extraListOfUsableHwIds = GetUsableHwIdentStringsForThisFw(extendConfigFile, controller, currentHwInterfaceId);

            // Under "don't care", the image is accepted without any string comparison.
            if (match || MatchHwId(currentHwInterfaceId, hwIdentStringFromLoader, extraListOfUsableHwIds, isBoot)
               )
            {
              SetMessage(new MessageHandler(0, MessageQualityTypes.Info,
                                            string.Format(CultureInfo.InvariantCulture, "Just one variant for controller: {0} - 'set HW Ident string = {1}' (Don't care = {2}')", controller, currentHwInterfaceId, match),
                                            99));

              GenerateBinFiles(bin, controller);

              bin.Chosen = true;
              valid = true;
              break;
            }
          }
        }
      }
 
      return valid;
    }

    /// <summary>
    /// Check if HwIdentString is valid for the specified subDevice
    /// </summary>
    public static bool CheckHwIdentString(string hwIdendString, BootProtocol8400.Components8400 subDevice, ushort contentIn, string hwIdentStringFromLoader, IEnumerable<ILfwFileSingle> files, string extendConfigFile, bool isBoot)
    {
      // take over the result, i.e. true or false depending on the result of the corresponding routine of the actual case
      bool match = false;
      string hwIdentString;
      switch (subDevice)
      {
        case BootProtocol8400.Components8400.C8400Cu:
        {
          hwIdentString = hwIdendString;

          if ((uint)Controller.IntFlashControlUnit ==
              ((uint)Controller.IntFlashControlUnit & contentIn))
          {
            ILfwFileSingle[] files8400 = (files as ILfwFileSingle[]) ?? files.ToArray();

            // internal flash of CU
            match = SetValidFile(files8400, (uint)Controller.IntFlashControlUnit, hwIdentStringFromLoader, hwIdentString, extendConfigFile, isBoot);

            // external flash of CU
            if (match && ((uint)Controller.ExtFlashControlUnit ==
                          ((uint)Controller.ExtFlashControlUnit & contentIn)))
            {
              // The external CU flash has no ident string, so the empty strings make it "don't
              // care".
              match = SetValidFile(files8400, (uint)Controller.ExtFlashControlUnit, string.Empty, string.Empty, extendConfigFile, isBoot);
            }
          }
          // brutale nachbesserung
          else if (MatchHwId(hwIdentString, hwIdentStringFromLoader, null, isBoot))
          {
            match = true;
            SetMessage(new MessageHandler(0,
                                          MessageQualityTypes.Info,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        "No CU bin file in lfw - 'HW Ident string (from loader) = {0}' (Info: 'HW Ident string from config = {1}')", hwIdentStringFromLoader, hwIdentString),
                                          99));
          }
          // im error level vermerken
          else
          {
            SetMessage(new MessageHandler(-58,
                                          MessageQualityTypes.Error,
                                          string.Format(CultureInfo.InvariantCulture,
                                                        "No CU bin file in lfw - 'HW Ident string (from loader) = {0}' (Info: 'HW Ident string from config = {1}')", hwIdentStringFromLoader, hwIdentString),
                                          7));
          }

          break;
        }
        case BootProtocol8400.Components8400.C8400Bu:
        {
          if ((uint)Controller.IntFlashBaseUnit ==
              ((uint)Controller.IntFlashBaseUnit & contentIn))
          {
            hwIdentString = hwIdendString;

            match = SetValidFile(files, (uint)Controller.IntFlashBaseUnit, hwIdentStringFromLoader, hwIdentString, extendConfigFile, isBoot);
          }
          break;
        }
        case BootProtocol8400.Components8400.C8400Cu2:
        {
          if ((uint)Controller.IntFlashSecondControlUnit ==
              ((uint)Controller.IntFlashSecondControlUnit & contentIn))
          {
            hwIdentString = hwIdendString;

            match = SetValidFile(files, (uint)Controller.IntFlashSecondControlUnit,
                                 hwIdentStringFromLoader, hwIdentString, extendConfigFile, isBoot);
          }
          break;
        }
        case BootProtocol8400.Components8400.C8400Mci1:
        {
          if ((uint)Controller.IntFlashMci1 ==
              ((uint)Controller.IntFlashMci1 & contentIn))
          {
            hwIdentString = hwIdendString;

            match = SetValidFile(files, (uint)Controller.IntFlashMci1,
                                 hwIdentStringFromLoader, hwIdentString, extendConfigFile, isBoot);
          }
          break;
        }
        case BootProtocol8400.Components8400.CEeprom:
        {
          if ((uint)Controller.ExtEeprom ==
              ((uint)Controller.ExtEeprom & contentIn))
          {
            // A null config path means no extra list is read, because File.Exists returns false
            // for null.
            match = SetValidFile(files, (uint)Controller.ExtEeprom, string.Empty, string.Empty, null, isBoot);
          }
          else
          {
            match = true;
          }
          break;
        }
        case BootProtocol8400.Components8400.CFpga:
        {
          if ((uint)Controller.ExtFpga ==
              ((uint)Controller.ExtFpga & contentIn))
          {
            hwIdentString = hwIdendString;
            // Unlike the numeric form, the FPGA here is matched against the loader's ident string,
            // not as "don't care".
            match = SetValidFile(files, (uint)Controller.ExtFpga, hwIdentStringFromLoader, hwIdentString, extendConfigFile, isBoot);
          }
          else
          {
            match = true;
          }
          break;
        }
      }

      return match;
    }

    /// <summary>
    /// Compares two ident strings over identLength characters. Either string must be at least that
    /// long, and an empty or null string never matches.
    /// </summary>
    public static bool CheckFwType(string fwTypeFromConfig, string fwType, int identLength, bool isBoot)
    {
      if (string.IsNullOrEmpty(fwTypeFromConfig))
      {
        return false;
      }
      if (string.IsNullOrEmpty(fwType))
      {
        return false;
      }

      if (fwTypeFromConfig.Length < identLength || fwType.Length < identLength)
      {
        return false;
      }

      for (int i = 0; i < identLength; i++)
      {
        // In boot mode, characters 2 and 3 are skipped. For example, "AB12E" and "AB99E" match
        // when isBoot is true.
        if (false == isBoot || (2 != i && 3 != i))
        {
          // 'X' means 'don't care' - leave submodule letter undefined
          if ((0 != string.Compare(fwTypeFromConfig, i, "X", 0, 1, StringComparison.OrdinalIgnoreCase)) &&
              (0 != string.Compare(fwType,           i, "X", 0, 1, StringComparison.OrdinalIgnoreCase)) && 
              (0 != string.CompareOrdinal(fwTypeFromConfig, i, fwType, i, 1)))
          {
            return false;
          }
        }
      }

      return true;
    }

    #endregion
  }
}

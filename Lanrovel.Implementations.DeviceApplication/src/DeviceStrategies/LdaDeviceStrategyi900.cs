/*
 * Writes the parameter payload for i900 devices into a device application and keeps the loader
 * configuration's exclusion flags in step with the offline device. When a device is inserted, the
 * communication and motor exclusion flags are copied from the loader configuration onto the
 * offline device facade. When the application is saved, the excluded groups are read back from the
 * facade. Those groups filter the downloadable parameters, which are written with any safety
 * parameter dumps into a parameterset file. The CRC returned for that file goes into a second
 * configuration file, and the exclusion flags are then written back to the loader configuration.
 * Safety dumps are decoded from the safety manager's byte blob, and GetValue turns each dump into
 * a typed value. Services are fetched lazily from SystemManager and cached in fields.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Packages;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Safety;
using DorsaVo;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
  /// <summary>
  /// Lda strategy for i900 devices
  /// </summary>
  internal class LdaDeviceStrategyi900 : LdaDeviceStrategyBase
  {
    #region Constants

    /// <summary>
    /// Name of the parameter group in the device description whose objects and ranges are left out
    /// when communication parameters are excluded.
    /// </summary>
    private const string CommunicationParameterGroup = "PCCommunicationParameters";
    /// <summary>
    /// Written as the first four bytes of the configuration file.
    /// </summary>
    private const uint ConfigurationFileVersion = 0x00000002;
    private const string ParametersetFileName = "PLC_0_0.pprm";
    private const string ParametersetConfigurationFileName = "ParSetConfig.cprm";

    #endregion Constants

    /// <summary>
    /// These service fields stay null until the matching property near the end of the class first
    /// fetches and caches the service.
    /// </summary>
    private IOfflineDeviceFacade offlineDeviceFacade;
    private IDeviceApplicationBuilder deviceApplicationBuilder;
    private IDeviceApplicationManager deviceApplicationManager;
    private IParameterManager parameterManager;
    private ISafetyManager safetyManager;
    private IDeviceApplicationData deviceApplicationData;
    private IDescriptionManager descriptionManager;

    private readonly ITracing tracing;

    public LdaDeviceStrategyi900()
    {
      tracing = SystemManager.GetTracing(this);
    }

    public override void DeviceInserted(IDevice device, IDeviceApplication deviceApplication)
    {
      tracing.EnterMethod(device, deviceApplication);

      base.DeviceInserted(device, deviceApplication);

      bool excludeCommunicationParameter = DeviceApplicationBuilder.LoaderConfigurationBuilder.AreCommunicationParameterExcluded(deviceApplication.LoaderConfiguration);
      bool excludeMotorParameter = DeviceApplicationBuilder.LoaderConfigurationBuilder.AreMotorParameterExcluded(deviceApplication.LoaderConfiguration);
      // Starts at None, so plain assignment for communication and OR for motor data together build
      // the combined flag set.
      ParameterGroups excludedParameterGroups = ParameterGroups.None;

      if (excludeCommunicationParameter)
      {
        excludedParameterGroups = ParameterGroups.Communication;
      }

      if (excludeMotorParameter)
      {
        excludedParameterGroups |= ParameterGroups.MotorData;
      }

      // Called even when nothing is excluded, so the facade always takes on this application's
      // exclusions, including None.
      OfflineDeviceFacade.SetExcludedParameterGroups(device, excludedParameterGroups);

      // Save-all is switched off here so that SavingDeviceApplication reads the excluded groups
      // back instead of treating everything as included.
      if (excludeCommunicationParameter | excludeMotorParameter)
      {
        OfflineDeviceFacade.SetSaveAllParameter(device, false);
      }

      tracing.LeaveMethod();
    }

    public override void SavingDeviceApplication(IDevice device, IDeviceApplication deviceApplication)
    {
      tracing.EnterMethod(device, deviceApplication);

      base.SavingDeviceApplication(device, deviceApplication);

      ParameterGroups excludedParameterGroups = ParameterGroups.None;
      // With save-all on, the set stays None: every downloadable parameter is stored and all three
      // loader exclusion flags are cleared below.
      if (!OfflineDeviceFacade.GetSaveAllParameter(device))
      {
        excludedParameterGroups = OfflineDeviceFacade.GetExcludedParameterGroups(device);
      }

      // Order matters because the configuration file records the CRC that writing the parameterset
      // file returns.
      uint parametersetCrc = StoreParametersetFile(deviceApplication, device, excludedParameterGroups);
      StoreParameterSetConfigurationFile(deviceApplication, parametersetCrc);

      bool excludeCommunicationParameter = excludedParameterGroups.HasFlag(ParameterGroups.Communication);
      bool excludeMotorParameter = excludedParameterGroups.HasFlag(ParameterGroups.MotorData);
      // Only the facade can supply the safety flag, because DeviceInserted sets only the
      // communication and motor groups.
      bool excludeSafetyParameter = excludedParameterGroups.HasFlag(ParameterGroups.Safety);

      DeviceApplicationBuilder.LoaderConfigurationBuilder.ExcludeCommunicationParameter(deviceApplication.LoaderConfiguration, excludeCommunicationParameter);
      DeviceApplicationBuilder.LoaderConfigurationBuilder.ExcludeMotorParameter(deviceApplication.LoaderConfiguration, excludeMotorParameter);
      DeviceApplicationBuilder.LoaderConfigurationBuilder.ExcludeSafetyParameter(deviceApplication.LoaderConfiguration, excludeSafetyParameter);

      // A password file entry is added only when the device has a download password.
      if (SafetyManager.GetDownloadPassword(device) != null)
      {
        DeviceApplicationBuilder.LoaderConfigurationBuilder.AddSafetyFile(deviceApplication.LoaderConfiguration, "SafePWD.pwd");
      }

      DeviceApplicationBuilder.LoaderConfigurationBuilder.SetUseLoaderPassword(deviceApplication.LoaderConfiguration, false);

      tracing.LeaveMethod();
    }

    public override IEnumerable<IParameterValue> GetSafetyParameterValues(IDevice device)
    {
      // When the device has no parameterised safety option, the result is an empty list, not null.
      var safetyParameterValues = new List<IParameterValue>();

      IEnumerable<ISeries.ParameterValueDump> safetyParameterValueDumps = GetSafetyParameterValueDumps(device);

      if (safetyParameterValueDumps == null)
      {
        return safetyParameterValues;
      }

      foreach (ISeries.ParameterValueDump safetyValueDump in safetyParameterValueDumps)
      {
        // Dumps whose index/subindex does not match a parameter of the device are skipped.
        IParameter parameter = ParameterManager.GetParameter(device, new IndexId(safetyValueDump.Index, safetyValueDump.SubIndex));

        if (parameter != null)
        {
          // GetValue returns null only for an OctetString dump with null data. An unsupported data
          // type throws and ends the whole call.
          object value = GetValue(parameter, safetyValueDump.Data);
          if (value != null)
          {
            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, value, value);
            safetyParameterValues.Add(parameterValue);
          }
        }
      }

      return safetyParameterValues;
    }

    public override Version GetArchiveFormatVersion(IDevice device)
    {
      // The same archive version is returned whatever the device.
      return new Version(2, 0, 0, 0);
    }

    #region Private Methods

    private uint StoreParametersetFile(IDeviceApplication deviceApplication, IDevice device, ParameterGroups excludedParameterGroups)
    {
      tracing.EnterMethod(deviceApplication, device, excludedParameterGroups);

      // Applies the group exclusions first, then lets the application data filter values down to
      // those parameters.
      IEnumerable<IParameter> parameters = GetParameters(device, excludedParameterGroups);
      IEnumerable<IParameterValue> parameterValues = DeviceApplicationData.GetFilteredParameterValues(deviceApplication, parameters);

      // May be null when there is no safety option. It is passed to Write unchanged.
      IEnumerable<ISeries.ParameterValueDump> safetyParameterValueDumps = GetSafetyParameterValueDumps(device);

      var memoryStream = new MemoryStream();
      var parametersetFile = new ISeries.ParametersetFileiSeries();
      IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
      string sgEncodedType = deviceDescription.Identity.EncodedType;
      Version sgVersion = deviceDescription.Identity.Version;
      // Write also embeds the safety parameterset CRC and the encoded type and version from the
      // device description, and returns the CRC later stored in the configuration file.
      uint result = parametersetFile.Write(memoryStream, parameterValues, safetyParameterValueDumps, SafetyManager.GetSafetyParametersetCrc(device), sgEncodedType, sgVersion);
      memoryStream.Position = 0;

      byte[] bytes = memoryStream.ToArray();
      // Stored as a Parameterset file under the fixed name PLC_0_0.pprm.
      DeviceApplicationBuilder.AddFile(deviceApplication, bytes, FileType.Parameterset, ParametersetFileName);
      memoryStream.Close();

      tracing.LeaveMethod();

      return result;
    }

    private IEnumerable<ISeries.ParameterValueDump> GetSafetyParameterValueDumps(IDevice device)
    {
      var parametersetFile = new ISeries.ParametersetFileiSeries();
      IEnumerable<ISeries.ParameterValueDump> safetyParameterValueDumps = null;

      // Without a parameterised safety option for this host application, nothing is read and null
      // is returned.
      if (SafetyManager.HasParameterisedSafetyOption(device, HostApplication.EngineeringPcSystemSoftware))
      {
        byte[] safetyParameterset = SafetyManager.GetSafetyParameterset(device);
        if (safetyParameterset == null)
        {
          // A device with no stored safety parameterset gets a default one, so the read below
          // always has data.
          safetyParameterset = SafetyManager.InitializeDefaultSafetyParameterset(device);
        }

        var safetyMemoryStream = new MemoryStream();
        safetyMemoryStream.Write(safetyParameterset, 0, safetyParameterset.Length);
        // The stream is rewound after writing so that ReadParameterValues parses from the first
        // byte.
        safetyMemoryStream.Seek(0, SeekOrigin.Begin);

        safetyParameterValueDumps = parametersetFile.ReadParameterValues(safetyMemoryStream);

        safetyMemoryStream.Close();
      }

      return safetyParameterValueDumps;
    }

    /// <summary>
    /// Get a collection of parameters for the given device.
    /// </summary>
    /// <param name="device">Device</param>
    /// <param name="excludedParameterGroups">Excluded parameter groups</param>
    /// <returns>A collection of parameters for the given device.</returns>
    protected IEnumerable<IParameter> GetParameters(IDevice device, ParameterGroups excludedParameterGroups)
    {
      // Only the Communication flag affects this filter. Motor and safety exclusions do not remove
      // parameters here.
      var parameters = new List<IParameter>();
      var excludedParameters = new List<IndexId>();
      var excludedRanges = new List<CodeRange>();

      ILxdDescriptionManager deviceDescriptionXmlManager = SystemManager.GetService<ILxdDescriptionManager>();
      LXDDevice lxdDevice = deviceDescriptionXmlManager.GetLxd(device);
      // A device description without a parameter group list excludes nothing.
      if (lxdDevice.ParameterGroupList != null)
      {
        if ((excludedParameterGroups & ParameterGroups.Communication) != 0)
        {
          LXDParameterGroup lxdParameterGroup = lxdDevice.ParameterGroupList.GetParameterGroup(CommunicationParameterGroup);
          if (lxdParameterGroup != null)
          {
            // All parameter of parameter group will not be downloaded
            GetExclusionsFromParameterGroup(lxdParameterGroup, excludedParameters, excludedRanges, 0);
          }
        }
      }

      // A parameter survives if it is downloadable, has an IndexId, is not listed by exact id, and
      // has an index outside every excluded range.
      IEnumerable<IParameter> allParameter = ParameterManager.GetParameters(device);
      foreach (IParameter parameter in allParameter)
      {
        // only downloadable parameters
        if (parameter.Attributes.IsDownloadable())
        {
          var indexId = parameter.Id as IndexId;
          if (indexId == null)
          {
            // Parameters whose id is not an IndexId are never stored.
            continue;
          }

          if (!excludedParameters.Contains(indexId))
          {
            bool isInExcludedRange = false;
            foreach (CodeRange range in excludedRanges)
            {
              // Ranges match on Index alone and include both bounds. With a range of 100..110,
              // parameter 105 is excluded for every subindex.
              if (indexId.Index >= range.MinCodeNumber && indexId.Index <= range.MaxCodeNumber)
              {
                isInExcludedRange = true;
                break;
              }
            }

            if (!isInExcludedRange)
            {
              parameters.Add(parameter);
            }
          }
        }
      }

      return parameters;
    }

    /// <summary>
    /// Adds each referenced object as an exact id without duplicates. Each object range is added as
    /// a code range without de-duplication, and offset is added to every index.
    /// </summary>
    private static void GetExclusionsFromParameterGroup(LXDParameterGroup lxdParameterGroup, List<IndexId> excludedParameters, List<CodeRange> excludeRanges, int offset)
    {
      if (lxdParameterGroup == null)
      {
        return;
      }

      foreach (LXDObjectRef objectRef in lxdParameterGroup.Objects)
      {
        var parameterId = new IndexId(objectRef.Index + offset, objectRef.SubIndex);
        if (!excludedParameters.Contains(parameterId))
        {
          excludedParameters.Add(parameterId);
        }
      }

      foreach (LXDObjectRange objectRange in lxdParameterGroup.ObjectRanges)
      {
        var codeRange = new CodeRange();
        codeRange.MinCodeNumber = objectRange.MinIndex + offset;
        codeRange.MaxCodeNumber = objectRange.MaxIndex + offset;
        excludeRanges.Add(codeRange);
      }
    }

    private void StoreParameterSetConfigurationFile(IDeviceApplication deviceApplication, uint parametersetCrc)
    {
      tracing.EnterMethod(deviceApplication, parametersetCrc);

      try
      {
        // The layout is: version (4), CRC placeholder (4), file count (4), entry size (2),
        // parameterset CRC (4), ASCII name plus NUL, then a six-byte timestamp. Multi-byte fields
        // use BitConverter's host byte order.
        var bytes = new List<byte>();

        // header
        bytes.AddRange(BitConverter.GetBytes(ConfigurationFileVersion));

        // placeholder for CRC32
        bytes.AddRange(BitConverter.GetBytes(Convert.ToUInt32(0)));

        // file count
        bytes.AddRange(BitConverter.GetBytes(Convert.ToUInt32(1)));
        // For "PLC_0_0.pprm" this gives 12 + 1 + 4 = 17: the name, its terminator and four bytes.
        // The timestamp is not counted.
        ushort fileSize = Convert.ToUInt16(ParametersetFileName.Length + 1 + 4);
        bytes.AddRange(BitConverter.GetBytes(fileSize));

        // parameterset crc
        bytes.AddRange(BitConverter.GetBytes(parametersetCrc));

        // filename, terminate with '\0'
        bytes.AddRange(Encoding.ASCII.GetBytes(ParametersetFileName));
        bytes.Add(Convert.ToByte('\0'));

        // file timestamp
        DateTime utcNow = DateTime.UtcNow;
        // The timestamp is in UTC, written as hour, minute, day, month, then a two-byte year.
        bytes.Add(Convert.ToByte(utcNow.Hour));
        bytes.Add(Convert.ToByte(utcNow.Minute));
        bytes.Add(Convert.ToByte(utcNow.Day));
        bytes.Add(Convert.ToByte(utcNow.Month));
        bytes.AddRange(BitConverter.GetBytes(Convert.ToUInt16(utcNow.Year)));

        var cprmBytes = bytes.ToArray();
        // calculate crc32 checksum and write into placeholder

        byte[] crc32Bytes = BitConverter.GetBytes(Checksum.GetCRCChecksum(cprmBytes, uint.MaxValue));
        for (int i = 0; i < 4; i++)
        {
          cprmBytes[i + 4] = crc32Bytes[i];
        }

        DeviceApplicationBuilder.AddFile(deviceApplication, cprmBytes, FileType.Parameterset, ParametersetConfigurationFileName);
      }
      catch (Exception exception)
      {
        // Logged and rethrown, so the configuration file is not added and LeaveMethod is skipped
        // on failure.
        tracing.Exception(exception);
        throw;
      }

      tracing.LeaveMethod();
    }

    /// <summary>
    /// Each service property fetches its service from SystemManager on first access and reuses the
    /// cached field afterwards.
    /// </summary>
    IParameterManager ParameterManager => parameterManager ?? (parameterManager = SystemManager.GetService<IParameterManager>());

    IOfflineDeviceFacade OfflineDeviceFacade => offlineDeviceFacade ?? (offlineDeviceFacade = SystemManager.GetService<IOfflineDeviceFacade>());

    IDeviceApplicationBuilder DeviceApplicationBuilder => deviceApplicationBuilder ?? (deviceApplicationBuilder = SystemManager.GetService<IDeviceApplicationBuilder>());

    IDeviceApplicationManager DeviceApplicationManager => deviceApplicationManager ?? (deviceApplicationManager = SystemManager.GetService<IDeviceApplicationManager>());

    IDeviceApplicationData DeviceApplicationData => deviceApplicationData ?? (deviceApplicationData = SystemManager.GetService<IDeviceApplicationData>());

    ISafetyManager SafetyManager => safetyManager ?? (safetyManager = SystemManager.GetService<ISafetyManager>());

    IDescriptionManager DescriptionManager => descriptionManager ?? (descriptionManager = SystemManager.GetService<IDescriptionManager>());

    /// <summary>
    /// Get the object value from the raw bytes.
    /// </summary>
    /// <param name="parameter">Parameter to get the value for</param>
    /// <param name="valueBytes">Bytes</param>
    /// <returns>Value</returns>
    internal static object GetValue(IParameter parameter, byte[] valueBytes)
    {
      // Numeric types are read with BitConverter from offset 0 in host byte order. For example, on
      // a little-endian host Unsigned16 bytes {0x34, 0x12} give 0x1234.
      ItemDataType dataType = parameter.ItemDataType;
      if (dataType == ItemDataType.OctetString)
      {
        // Raw bytes are returned as they are, with no copy or decoding.
        return valueBytes;
      }

      if (dataType == ItemDataType.Byte)
      {
        return valueBytes[0];
      }

      if (dataType == ItemDataType.Double)
      {
        return BitConverter.ToDouble(valueBytes, 0);
      }

      if (dataType == ItemDataType.Real)
      {
        return BitConverter.ToSingle(valueBytes, 0);
      }

      if (dataType == ItemDataType.Integer16)
      {
        return BitConverter.ToInt16(valueBytes, 0);
      }

      if (dataType == ItemDataType.Integer32)
      {
        return BitConverter.ToInt32(valueBytes, 0);
      }

      if (dataType == ItemDataType.Integer64)
      {
        return BitConverter.ToInt64(valueBytes, 0);
      }

      if (dataType == ItemDataType.Integer8)
      {
        // Reinterprets the raw byte as signed, so 0xFF becomes -1.
        return unchecked((sbyte)valueBytes[0]);
      }

      if (dataType == ItemDataType.VisibleString)
      {
        // Text is cut at the first NUL, so the bytes "AB\0\0" yield "AB".
        string str = Encoding.ASCII.GetString(valueBytes);
        int firstIndex = str.IndexOf('\0');
        if (firstIndex >= 0)
        {
          return str.Substring(0, firstIndex);
        }

        return str;
      }

      if (dataType == ItemDataType.Unsigned16)
      {
        return BitConverter.ToUInt16(valueBytes, 0);
      }

      if (dataType == ItemDataType.Unsigned32)
      {
        return BitConverter.ToUInt32(valueBytes, 0);
      }

      if (dataType == ItemDataType.Unsigned64)
      {
        return BitConverter.ToUInt64(valueBytes, 0);
      }

      if (dataType == ItemDataType.Boolean)
      {
        // BitConverter.ToBoolean is true for any nonzero first byte.
        return BitConverter.ToBoolean(valueBytes, 0);
      }

      // Data types without a conversion above raise InvalidDataException naming the parameter.
      throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Cannot convert value bytes of parameter {0}", parameter));
    }

    #endregion Private Methods
  }
}

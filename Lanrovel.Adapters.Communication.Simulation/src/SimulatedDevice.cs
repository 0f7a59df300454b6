namespace Lanrovel.Adapters.Communication.Simulation
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Reflection;
  using DorsaVo;
  using Engineering;
  using Model.Parameter;
  using Services.Device;

  /// <summary>
  /// Smart device simulator, provides parameter values and locally runs simulation of selected parameters.
  /// </summary>
  /// <remarks>
  /// This document is part of the XCS.NET device management system.<br />
  /// Lanrovel.Adapters.Communication.Simulation.SimulatedDevice contains the implementation of
  /// a smart device simulator, which provides the values and locally runs simulated parameter
  /// values programmed by means of Lua scripts.
  /// It manages the registration and unregistration of threads indended for simulation
  /// of selected parameters.
  /// </remarks>
  public class SimulatedDevice
  {
    //******************************************************************************
    //* Definitions
    //******************************************************************************
    #region Definitions

    /// <summary>
    /// ParameterId for Get Compatible Items code
    /// </summary>
    public static readonly CodeId GciItemId = new CodeId(15990, 0);
    #endregion // Definitions

    //******************************************************************************
    //* Fields
    //******************************************************************************
    #region Fields

    /// <summary>
    /// The tracing service
    /// </summary>
    private readonly ITracing tracing;

    /// <summary>
    /// Current parameter values of the device parameters
    /// </summary>
    private readonly Dictionary<ParameterId, object> parameterValues = new Dictionary<ParameterId, object>();

    /// <summary>
    /// Define all registered reading handlers
    /// </summary>
    private readonly List<ReadHandler> readHandlers = new List<ReadHandler>();

    /// <summary>
    /// Define all registered writing handlers
    /// </summary>
    private readonly List<WriteHandler> writeHandlers = new List<WriteHandler>();

    /// <summary>
    /// Handling of Lua scripting threads
    /// </summary>
    private readonly List<DeviceThread> deviceThreads = new List<DeviceThread>();
    #endregion  // Fields

    //******************************************************************************
    //* Constructor
    //******************************************************************************
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the SimulatedDevice class.
    /// </summary>
    /// <param name="id">The id of the simulated device</param>
    /// <param name="lxdDevice">The lxd for the simulated device</param>
    /// <param name="moduleSlots">The slot which will be used</param>
    public SimulatedDevice(string id, LXDDevice lxdDevice, List<DeviceModuleSlot> moduleSlots)
    {
      // Tracing is acquired first because every public member below calls EnterMethod and
      // LeaveMethod on it.
      tracing = SystemManager.GetTracing(this);
      Id = id;
      LxdDevice = lxdDevice;
      ModuleSlots = moduleSlots;
    }
    #endregion // Constructor

    //******************************************************************************
    //* Propterties
    //******************************************************************************
    #region Properties

    /// <summary>
    /// Gets the id of the device
    /// </summary>
    public string Id { get; private set; }

    /// <summary>
    /// Gets the LxdDevice of the device
    /// </summary>
    public LXDDevice LxdDevice { get; private set; }

    /// <summary>
    /// Gets the version of the device
    /// </summary>
    public string Version
    {
      get
      {
        // Only software identifications whose encoded type starts with "1900" get the split
        // major/TA version format; every other device shows ProductRevision, which is null if
        // Identity or LxdDevice is missing.
        if ((LxdDevice?.Identity?.LanrovelSoftwareIdentification != null) &&
             (LxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType.StartsWith("1900")))
        {
          return GetVersionForInfoPanel(LxdDevice.Identity.LanrovelSoftwareIdentification.EncodedType, LxdDevice.Identity.LanrovelSoftwareIdentification.TypedVersion);
        }
        else
        {
          return LxdDevice?.Identity?.ProductRevision;
        }
      }
    }

    /// <summary>
    /// brief Get Version For InfoPanel depending of EncodedType
    /// param name="encodedType"> encoded device type </parm>
    /// param name="version"> Version number</parm>
    /// return > Version for display in InfoPanel</return>
    /// </summary>
    private string GetVersionForInfoPanel(string encodedType, Version version)
    {
      // This fallback is the plain four-part version; it is used when the encoded type is null,
      // does not split into exactly three '#' tokens, or has a third token that is neither
      // "Neutral" nor an integer.
      string versionStringInfoPanel = version.ToString(4);
      if (encodedType != null)
      {
        string[] encodedTypeTokens = encodedType.Split('#');
        if (encodedTypeTokens.Length == 3)
        {
          int majorVersion = (version.Minor & 0xFF00) >> 8;
          Version majorReleaseVersion = new Version(version.Major, majorVersion, version.Build, version.Revision);
          int taVersion = version.Minor & 0x00FF;
          // The comparison is ordinal and case-sensitive, so "neutral" falls through to the
          // integer parse, fails it, and ends with the plain version.
          if (encodedTypeTokens[2].Equals("Neutral"))
          {
            if (0 < taVersion)
            {
              return string.Format("{0}, {1} {2:D}", majorReleaseVersion, Resources.TAversion, taVersion);
            }
            else
            {
              return majorReleaseVersion.ToString();
            }
          }
          else
          {
            int regionNumber;
            if (int.TryParse(encodedTypeTokens[2], System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out regionNumber))
            {
              // Region numbers 0 to 99 hide the TA part entirely. Negative numbers or numbers of
              // 100 and above always show it, even when the TA number is 0.
              if ((0 <= regionNumber) && (100 > regionNumber))
              {
                return majorReleaseVersion.ToString();
              }
              else
              {
                return string.Format("{0}, {1} {2:D}", majorReleaseVersion, Resources.TAversion, taVersion);
              }
            }
          }
        }
      }
      return versionStringInfoPanel;
    }

    /// <summary>
    /// Get/stores the DeviceModuleSlots of the device
    /// </summary>
    public List<DeviceModuleSlot> ModuleSlots { get; private set; }
    #endregion // Propterties

    //******************************************************************************
    //* Methods: general
    //******************************************************************************
    #region Methods: general

    /// <summary>
    /// Gets the LXDCode with the specified codeId
    /// </summary>
    /// <param name="codeId">The codeId of the LXD object</param>
    /// <returns>The LXDCode with the specified codeId</returns>
    public LXDCode GetLxdCode(CodeId codeId)
    {
      tracing.EnterMethod(codeId);

      LXDDevice lxdDevice = LxdDevice;
      if (lxdDevice == null)
      {
        throw new InvalidOperationException("No LXDDevice!");
      }

      LXDCodeList deviceCodeList = lxdDevice.CodeList;
      if (deviceCodeList == null)
      {
        throw new InvalidOperationException("No LXDCodeList!");
      }

      // The device's own code list is searched first, so a device code always wins over a module
      // code with the same number.
      LXDCode lxdCode = deviceCodeList.GetCode(codeId.Code);
      if (lxdCode == null)
      {
        // Module codes are addressed relative to the slot offset; for example, code 5100 in a slot
        // with offset 5000 looks up module code 100. The first slot that resolves the code wins,
        // so slot order matters.
        foreach (var moduleSlot in ModuleSlots)
        {
          var codeList = moduleSlot.Module.CodeList;
          if (codeList != null)
          {
            // The subtraction is done in the type of Code and then cast to uint. A code below the
            // slot's offset therefore wraps to a very large number instead of failing.
            lxdCode = codeList.GetCode((uint)(codeId.Code - moduleSlot.Offset));
            if (lxdCode != null)
            {
              break;
            }
          }
        }
      }

      // Unlike GetLxdObject, an unknown code is not an error here; null is returned, and
      // CheckValue and GetDefaultValue rely on that.
      tracing.LeaveMethod(lxdCode);

      return lxdCode;
    }

    /// <summary>
    /// Gets the LXDObject with the specified indexId
    /// </summary>
    /// <param name="indexId">The indexId of the LXD object</param>
    /// <returns>The LXDObject with the specified indexId</returns>
    public LXDObject GetLxdObject(IndexId indexId)
    {
      tracing.EnterMethod(indexId);

      LXDDevice lxdDevice = LxdDevice;
      if (lxdDevice == null)
      {
        throw new InvalidOperationException("No LXDDevice!");
      }

      LXDObjectList deviceObjectList = lxdDevice.ObjectList;
      if (deviceObjectList == null)
      {
        throw new InvalidOperationException("No LXDObjectList!");
      }

      LXDObject lxdObject = deviceObjectList.GetObject(indexId.Index);
      // An unknown index throws, so index-based writes and default reads never see a null element.
      if (lxdObject == null)
      {
        throw new InvalidOperationException("Parameter not found!");
      }

      tracing.LeaveMethod(lxdObject);

      return lxdObject;
    }

    /// <summary>
    /// Gets the LXD sub element (sub code, sub object) from the LXD element (code, object) with the specified sub number
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object) from that the LXD sub element should be get</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The LXD sub element with the specified sub number</returns>
    private LXDElement GetLxdSubElement(LXDElement lxdParameterElement, int sub)
    {
      tracing.EnterMethod(lxdParameterElement, sub);

      LXDCode lxdCode = lxdParameterElement as LXDCode;
      if (lxdCode != null)
      {
        // Simple elements have no sub-elements, so the callers fall back to the attributes of the
        // parent element.
        if (lxdCode.IsSimpleCode)
        {
          return null;
        }

        if (lxdCode.IsArrayCode)
        {
          return lxdCode.GetArraySubCode(sub);
        }

        if (lxdCode.IsRecordCode)
        {
          return lxdCode.GetRecordSubCode(sub);
        }
      }

      LXDObject lxdObject = lxdParameterElement as LXDObject;
      if (lxdObject != null)
      {
        if (lxdObject.IsSimpleObject)
        {
          return null;
        }

        if (lxdObject.IsArrayObject)
        {
          return lxdObject.GetArraySubObject(sub);
        }

        if (lxdObject.IsRecordObject)
        {
          // Record sub-objects are matched by their "SubIndex" attribute text, not by their
          // position, so gaps in the sub-index numbering are allowed.
          for (var i = 0; i < lxdObject.SubObjectRecord.ChildCount; i++)
          {
            var lxdSubObject = lxdObject.SubObjectRecord.GetChild(i);
            // Sub-indices are compared as invariant-culture strings, so an attribute written with
            // leading zeros such as "01" does not match sub 1.
            if (lxdSubObject.GetAttributeValue("SubIndex") == sub.ToString(CultureInfo.InvariantCulture))
            {
              return lxdSubObject;
            }
          }

          return null;
        }
      }

      return null;
    }

    /// <summary>
    /// Checks the value
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <param name="value">The value</param>
    private void CheckLimits(LXDElement lxdParameterElement, int sub, object value)
    {
      tracing.EnterMethod(lxdParameterElement, sub, value);

      // A parameter without limits accepts any value of the right type.
      LXDLimits lxdLimits = GetLimits(lxdParameterElement, sub);
      if (lxdLimits == null)
      {
        tracing.LeaveMethod();
        return;
      }

      // Double and float values are compared as floating point. Every other value goes through
      // Convert.ToInt64.
      if (value is double || value is float)
      {
        double doubleValue = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
        // Limits in the description are in engineering units, so they are converted to device
        // units before being compared with the raw written value.
        double lowLimit = double.Parse(GetValueAsDeviceValue(lxdParameterElement, sub, lxdLimits.LowLimit), CultureInfo.InvariantCulture);
        double highLimit = double.Parse(GetValueAsDeviceValue(lxdParameterElement, sub, lxdLimits.HighLimit), CultureInfo.InvariantCulture);
        if (doubleValue < lowLimit)
        {
          throw new InvalidOperationException("Value below LowLimit!");
        }

        if (doubleValue > highLimit)
        {
          throw new InvalidOperationException("Value above HighLimit!");
        }
      }
      else
      {
        // Convert.ToInt64 throws OverflowException for a ulong above long.MaxValue, and throws for
        // strings or byte arrays that are not numbers.
        long longValue = System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
        long lowLimit = long.Parse(GetValueAsDeviceValue(lxdParameterElement, sub, lxdLimits.LowLimit), CultureInfo.InvariantCulture);
        long highLimit = long.Parse(GetValueAsDeviceValue(lxdParameterElement, sub, lxdLimits.HighLimit), CultureInfo.InvariantCulture);
        if (longValue < lowLimit)
        {
          throw new InvalidOperationException("Value below LowLimit!");
        }

        if (longValue > highLimit)
        {
          throw new InvalidOperationException("Value above HighLimit!");
        }
      }

      tracing.LeaveMethod();
    }

    /// <summary>
    /// Checks the select list of the value
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <param name="value">The value</param>
    private void CheckSelectList(LXDElement lxdParameterElement, int sub, object value)
    {
      LXDSelectList lxdSelectList = GetSelectList(lxdParameterElement, sub);
      if (lxdSelectList == null)
      {
        return;
      }

      // The check passes on the first entry whose device value equals the written value; a select
      // list with no entries rejects every value.
      long longValue = System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
      foreach (var lxdSelectText in lxdSelectList.SelectTexts)
      {
        long listValue = long.Parse(GetValueAsDeviceValue(lxdParameterElement, sub, lxdSelectText.Value), CultureInfo.InvariantCulture);
        if (longValue == listValue)
        {
          return;
        }
      }

      throw new InvalidOperationException("Value not in SelectList!");
    }

    /// <summary>
    /// Gets the value as a device value (not in engineering unit)
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <param name="value">The value</param>
    /// <returns>The value as device value (not in engineering unit)</returns>
    private string GetValueAsDeviceValue(LXDElement lxdParameterElement, int sub, string value)
    {
      // Null or empty input passes through unchanged, so a missing limit or default stays missing
      // instead of failing to parse.
      if (string.IsNullOrEmpty(value))
      {
        return value;
      }

      LXDDisplayFactor lxdDisplayFactor = GetDisplayFactor(lxdParameterElement, sub);
      if (lxdDisplayFactor == null)
      {
        return value; ////display factor is optional, no factor means it is factor 1:1
      }

      LXDDataType lxdDataType = GetDataType(lxdParameterElement, sub);
      // A missing data type, or a string data type, cannot be scaled, so the text is returned as
      // is.
      if (lxdDataType == null || lxdDataType.Value.ToUpperInvariant().Contains("STRING"))
      {
        return value;
      }

      // These values are parsed with the description's numeric format provider, while CheckLimits
      // parses the result with the invariant culture; the two formats must agree.
      double factorValue = double.Parse(value, LXD.NUMERICFORMATPROVIDER);
      double numerator = double.Parse(lxdDisplayFactor.Numerator, LXD.NUMERICFORMATPROVIDER);
      double denominator = double.Parse(lxdDisplayFactor.Denominator, LXD.NUMERICFORMATPROVIDER);
      double result = EvaluateDisplayFactor(factorValue, numerator, denominator);
      // Floating types use the round-trip format "R" so the scaled value does not lose digits.
      // Integer types rely on EvaluateDisplayFactor having already rounded to a whole number.
      if (lxdDataType.Value.ToUpperInvariant().Contains("FLOAT_32") || lxdDataType.Value.ToUpperInvariant().Contains("FLOAT_64"))
      {
        double floatResult = (denominator / numerator) * factorValue;
        if (double.IsInfinity(floatResult))
        {
          floatResult = factorValue;
        }

        return floatResult.ToString("R", LXD.NUMERICFORMATPROVIDER);
      }

      return result.ToString(LXD.NUMERICFORMATPROVIDER);
    }

    /// <summary>
    /// This function evaulates a converion from projekt unit to engineering unit
    /// </summary>
    /// <param name="sourceValue">value to be converted</param>
    /// <param name="numerator">numerator</param>
    /// <param name="denominator">denominator</param>
    /// <returns>result</returns>
    private static double EvaluateDisplayFactor(double sourceValue, double numerator, double denominator)
    {
      // convert from unit n (e.g. unit rpm) to unit n+1 (unit Hz)
      double controllerValue = (denominator / numerator) * sourceValue;

      // The result is rounded to a whole number; float types are scaled by the caller. For example, 1500 with
      // numerator 60 and denominator 1 gives 25; 100 with numerator 3 and denominator 1 gives 33.
      double result = System.Math.Round(controllerValue, 0);
      // A zero numerator makes the product infinite, and the value is then left unscaled. A zero
      // source with a zero numerator gives NaN, which is not caught here.
      if (double.IsNegativeInfinity(result) || double.IsPositiveInfinity(result))
      {
        result = sourceValue;
      }

      return result;
    }

    /// <summary>
    /// Gets the limits of the lxdParameterElement at the specified sub number
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The limits of the lxdParameterElement at the specified sub number</returns>
    private LXDLimits GetLimits(LXDElement lxdParameterElement, int sub)
    {
      tracing.EnterMethod(lxdParameterElement, sub);

      LXDLimits lxdLimits = null;
      // The sub-element's own definition takes precedence; the parent element's definition is used
      // only when the sub-element has none or does not exist. The same lookup order is used for
      // select lists, display factors, data types and attributes below.
      LXDElement lxdSubElement = GetLxdSubElement(lxdParameterElement, sub);
      if (lxdSubElement != null)
      {
        lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdSubElement);
      }

      if (lxdLimits == null)
      {
        lxdLimits = LXDServiceProvider.ResolveTemplateElement<LXDLimits>(lxdParameterElement);
      }

      tracing.LeaveMethod(lxdLimits);

      return lxdLimits;
    }

    /// <summary>
    /// Gets the select list of the lxdParameterElement at the specified sub number
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The select list of the lxdParameterElement at the specified sub number</returns>
    private LXDSelectList GetSelectList(LXDElement lxdParameterElement, int sub)
    {
      tracing.EnterMethod(lxdParameterElement, sub);

      LXDSelectList lxdSelectList = null;
      LXDElement lxdSubElement = GetLxdSubElement(lxdParameterElement, sub);
      if (lxdSubElement != null)
      {
        lxdSelectList = LXDServiceProvider.ResolveTemplateElement<LXDSelectList>(lxdSubElement);
      }

      if (lxdSelectList == null)
      {
        lxdSelectList = LXDServiceProvider.ResolveTemplateElement<LXDSelectList>(lxdParameterElement);
      }

      tracing.LeaveMethod(lxdSelectList);

      return lxdSelectList;
    }

    /// <summary>
    /// Gets the display factor of the lxdParameterElement at the specified sub number
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The display factor of the lxdParameterElement at the specified sub number</returns>
    private LXDDisplayFactor GetDisplayFactor(LXDElement lxdParameterElement, int sub)
    {
      tracing.EnterMethod(lxdParameterElement, sub);

      LXDDisplayFactor lxdDisplayFactor = null;
      LXDElement lxdSubElement = GetLxdSubElement(lxdParameterElement, sub);
      if (lxdSubElement != null)
      {
        lxdDisplayFactor = LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(lxdSubElement);
      }

      if (lxdDisplayFactor == null)
      {
        lxdDisplayFactor = LXDServiceProvider.ResolveTemplateElement<LXDDisplayFactor>(lxdParameterElement);
      }

      tracing.LeaveMethod(lxdDisplayFactor);

      return lxdDisplayFactor;
    }

    /// <summary>
    /// Gets the device data type of the lxdParameterElement at the specified sub number
    /// </summary>
    /// <param name="lxdElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The device data type of the lxdElement at the specified sub number</returns>
    public Type GetDeviceDataType(LXDElement lxdElement, int sub)
    {
      tracing.EnterMethod(lxdElement, sub);
      Type deviceDataType = null;

      LXDDataType lxdDataType = null;
      LXDElement lxdSubElement = GetLxdSubElement(lxdElement, sub);
      if (lxdSubElement != null)
      {
        lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdSubElement);
      }

      if (lxdDataType == null)
      {
        lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdElement);
      }

      if (lxdDataType == null)
      {
        tracing.LeaveMethod(deviceDataType);
        return deviceDataType;
      }

      // Type names are matched case-insensitively. An unknown name leaves the type null, and
      // CheckValue then rejects every written value, because no runtime type equals null.
      string dataType = lxdDataType.Value.ToUpperInvariant();
      if (dataType == "INT32VD")
      {
        deviceDataType = typeof(int);
      }
      else if (dataType == "INT32VH")
      {
        deviceDataType = typeof(int);
      }
      else if (dataType == "INT16VH")
      {
        deviceDataType = typeof(short);
      }
      else if (dataType == "INT8VH")
      {
        deviceDataType = typeof(sbyte);
      }
      else if (dataType == "UINT32VH")
      {
        deviceDataType = typeof(uint);
      }
      else if (dataType == "UINT16VH")
      {
        deviceDataType = typeof(ushort);
      }
      else if (dataType == "UINT8VH")
      {
        deviceDataType = typeof(byte);
      }
      else if (dataType == "VSTRING")
      {
        deviceDataType = typeof(string);
      }
      else if (dataType == "OSTRING")
      {
        deviceDataType = typeof(byte[]);
      }
      else if (dataType == "UNSIGNED_64")
      {
        deviceDataType = typeof(UInt64);
      }
      else if (dataType == "UNSIGNED_32")
      {
        deviceDataType = typeof(UInt32);
      }
      else if (dataType == "UNSIGNED_16")
      {
        deviceDataType = typeof(UInt16);
      }
      else if (dataType == "UNSIGNED_8")
      {
        deviceDataType = typeof(byte);
      }
      else if (dataType == "INTEGER_64")
      {
        deviceDataType = typeof(Int64);
      }
      else if (dataType == "INTEGER_32")
      {
        deviceDataType = typeof(Int32);
      }
      else if (dataType == "INTEGER_16")
      {
        deviceDataType = typeof(Int16);
      }
      else if (dataType == "INTEGER_8")
      {
        deviceDataType = typeof(sbyte);
      }
      else if (dataType == "BITFIELD_8")
      {
        deviceDataType = typeof(byte);
      }
      else if (dataType == "BITFIELD_16")
      {
        deviceDataType = typeof(ushort);
      }
      else if (dataType == "BITFIELD_32")
      {
        deviceDataType = typeof(uint);
      }
      else if (dataType == "BITFIELD_64")
      {
        deviceDataType = typeof(UInt64);
      }
      else if (dataType == "VISIBLE_STRING")
      {
        deviceDataType = typeof(string);
      }
      else if (dataType == "OCTET_STRING")
      {
        deviceDataType = typeof(byte[]);
      }
      else if (dataType == "FLOAT_32")
      {
        deviceDataType = typeof(float);
      }
      else if (dataType == "FLOAT_64")
      {
        deviceDataType = typeof(double);
      }
      else if (dataType == "DATE")
      {
        deviceDataType = typeof(DateTime);
      }
      else if (dataType == "BOOLEAN")
      {
        deviceDataType = typeof(Boolean);
      }

      tracing.LeaveMethod(deviceDataType);

      return deviceDataType;
    }

    /// <summary>
    /// Gets the default value of the lxdElement at the specified sub number
    /// </summary>
    /// <param name="lxdElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The default value of the lxdElement at the specified sub number</returns>
    public string GetDeviceDefaultValue(LXDElement lxdElement, int sub)
    {
      tracing.EnterMethod(lxdElement, sub);
      string deviceDefaultValue = null;

      LXDDataType lxdDataType = null;
      LXDElement lxdSubElement = GetLxdSubElement(lxdElement, sub);
      if (lxdSubElement != null)
      {
        lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdSubElement);
      }

      if (lxdDataType == null)
      {
        lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdElement);
      }

      if (lxdDataType == null)
      {
        tracing.LeaveMethod(deviceDefaultValue);
        return deviceDefaultValue;
      }

      string dataType = lxdDataType.Value.ToUpperInvariant();
      // The defaults here are used only when the description gives no default; a data type that is
      // not listed returns null.
      switch (dataType)
      {
        case "INT32VD":
        case "INT32VH":
        case "INT16VH":
        case "INT8VH":
        case "UINT32VH":
        case "UINT16VH":
        case "UINT8VH":
        case "UNSIGNED_64":
        case "UNSIGNED_32":
        case "UNSIGNED_16":
        case "UNSIGNED_8":
        case "INTEGER_64":
        case "INTEGER_32":
        case "INTEGER_16":
        case "INTEGER_8":
        case "BITFIELD_8":
        case "BITFIELD_16":
        case "BITFIELD_32":
        case "BITFIELD_64":
          deviceDefaultValue = "0";
          break;

        case "OSTRING":
        case "VSTRING":
        case "VISIBLE_STRING":
        case "OCTET_STRING":
          deviceDefaultValue = "";
          break;

        case "FLOAT_32":
        case "FLOAT_64":
          deviceDefaultValue = "0.0";
          break;

        case "DATE":
          // This date text is day-first, so parsing it depends on what ParseValueString accepts
          // for DateTime.
          deviceDefaultValue = "01.01.2000";
          break;

        case "BOOLEAN":
          deviceDefaultValue = "false";
          break;
      }

      tracing.LeaveMethod(deviceDefaultValue);

      return deviceDefaultValue;
    }

    /// <summary>
    /// Gets the data type of the lxdParameterElement at the specified sub number
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The data type of the lxdParameterElement at the specified sub number</returns>
    private LXDDataType GetDataType(LXDElement lxdParameterElement, int sub)
    {
      tracing.EnterMethod(lxdParameterElement, sub);

      LXDDataType lxdDataType = null;
      LXDElement lxdSubElement = GetLxdSubElement(lxdParameterElement, sub);
      if (lxdSubElement != null)
      {
        lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdSubElement);
      }

      if (lxdDataType == null)
      {
        lxdDataType = LXDServiceProvider.ResolveTemplateElement<LXDDataType>(lxdParameterElement);
      }

      tracing.LeaveMethod(lxdDataType);

      return lxdDataType;
    }

    /// <summary>
    /// Gets the code attributes of the lxdParameterElement at the specified sub number
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The data type of the lxdParameterElement at the specified sub number</returns>
    private LXDCodeAttributes GetCodeAttributes(LXDElement lxdParameterElement, int sub)
    {
      tracing.EnterMethod(lxdParameterElement, sub);

      LXDCodeAttributes lxdCodeAttributes = null;
      LXDElement lxdSubElement = GetLxdSubElement(lxdParameterElement, sub);
      if (lxdSubElement != null)
      {
        lxdCodeAttributes = LXDServiceProvider.ResolveTemplateElement<LXDCodeAttributes>(lxdSubElement);
      }

      if (lxdCodeAttributes == null)
      {
        lxdCodeAttributes = LXDServiceProvider.ResolveTemplateElement<LXDCodeAttributes>(lxdParameterElement);
      }

      tracing.LeaveMethod(lxdCodeAttributes);

      return lxdCodeAttributes;
    }

    /// <summary>
    /// Gets the object attributes of the lxdParameterElement at the specified sub number
    /// </summary>
    /// <param name="lxdParameterElement">The LXD element (code, object)</param>
    /// <param name="sub">The sub number</param>
    /// <returns>The data type of the lxdParameterElement at the specified sub number</returns>
    private LXDObjectAttributes GetObjectAttributes(LXDElement lxdParameterElement, int sub)
    {
      tracing.EnterMethod(lxdParameterElement, sub);

      LXDObjectAttributes lxdObjectAttributes = null;
      LXDElement lxdSubElement = GetLxdSubElement(lxdParameterElement, sub);
      if (lxdSubElement != null)
      {
        lxdObjectAttributes = LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(lxdSubElement);
      }

      if (lxdObjectAttributes == null)
      {
        lxdObjectAttributes = LXDServiceProvider.ResolveTemplateElement<LXDObjectAttributes>(lxdParameterElement);
      }

      tracing.LeaveMethod(lxdObjectAttributes);

      return lxdObjectAttributes;
    }

    /// <summary>
    /// Gets the currently stored DriveLib parameter values of the device
    /// </summary>
    internal Dictionary<ParameterId, object> StoredParameterValues
    {
      get
      {
        // The live dictionary is exposed. Callers that touch it from device threads must lock on
        // it, as the methods below do.
        return parameterValues;
      }
    }

    /// <summary>
    /// Reads the current value of the specified Parameter
    /// </summary>
    /// <param name="parameterId">The id of the parameter</param>
    /// <returns>The current value of the specified Parameter</returns>
    public object ReadParameter(ParameterId parameterId)
    {
      tracing.EnterMethod(parameterId);

      object value;
      // The default lookup, the read handlers and the store all happen under one lock, so a device
      // thread cannot interleave between them. Handlers run while the lock is held and must not
      // block on another thread that needs it.
      lock (parameterValues)
      {
        // A stored null is treated like a missing entry, so a null write is replaced by the
        // default on the next read.
        if (!parameterValues.TryGetValue(parameterId, out value) || (value == null))
        {
          value = GetDefaultValue(parameterId);
        }

        //// the read handler might still overwrite the value and return more and/or new parameter values
        value = CallReadHandler(parameterId, value);
        // Whatever the read handlers returned is stored back, so a handler's change persists for
        // later reads.
        parameterValues[parameterId] = value;
      }

      tracing.LeaveMethod(value);

      return value;
    }

    /// <summary>
    /// Writes the new value of the specified Parameter
    /// </summary>
    /// <param name="parameterId">The id of the parameter</param>
    /// <param name="value">The new value of the specified Parameter</param>
    public void WriteParameter(ParameterId parameterId, object value)
    {
      tracing.EnterMethod(parameterId, value);

      // Validation runs outside the lock and before any write handler, so invalid values never
      // reach the handlers or the store.
      CheckValue(parameterId, value);

      lock (parameterValues)
      {
        //// the write handler might still overwrite the value and return more and/or new parameter values
        parameterValues[parameterId] = CallWriteHandler(parameterId, value);
      }

      tracing.LeaveMethod();
    }

    /// <summary>
    /// Gets the value of the parameterId from the parameterValues
    /// </summary>
    /// <param name="parameterId">The id of the parameter</param>
    /// <returns>The value of the parameterId from the parameterValues</returns>
    public object GetParameterValue(ParameterId parameterId)
    {
      tracing.EnterMethod(parameterId);

      object value;
      lock (parameterValues)
      {
        // Unlike ReadParameter, a stored null is returned as is and read handlers are not called.
        // Handlers use this method to read other parameters without recursion.
        if (!parameterValues.TryGetValue(parameterId, out value))
        {
          value = GetDefaultValue(parameterId);
          parameterValues[parameterId] = value;
        }
      }

      tracing.LeaveMethod(value);

      return value;
    }

    /// <summary>
    /// Sets the value of the parameterId in the parameterValues (without calling a write handler!)
    /// </summary>
    /// <param name="parameterId">The id of the paramter</param>
    /// <param name="value">The new value for the parameterId</param>
    public void SetParameterValue(ParameterId parameterId, object value)
    {
      tracing.EnterMethod(parameterId, value);

      lock (parameterValues)
      {
        // This bypasses validation and handlers. Write handlers use it to update dependent
        // parameters without triggering themselves.
        parameterValues[parameterId] = value;
      }

      tracing.LeaveMethod();
    }

    /// <summary>
    /// Check the value of the parameter
    /// </summary>
    /// <param name="parameterId">The id of the parameter</param>
    /// <param name="value">The new value of the specified Parameter</param>
    /// <exception cref="InvalidOperationException">Thrown if an exception occurs during value check</exception>
    private void CheckValue(ParameterId parameterId, object value)
    {
      if (parameterId == GciItemId)
      {
        // The compatible-items parameter skips every description check; any type and any value is
        // accepted here.
        return; ////special device logic for GetCompatibleItems, will checked therein
      }

      LXDElement lxdParameterElement = null;
      int sub = 0;

      CodeId codeId = parameterId as CodeId;
      if (codeId != null)
      {
        lxdParameterElement = GetLxdCode(codeId);
        sub = codeId.SubCode;
      }

      IndexId indexId = parameterId as IndexId;
      if (indexId != null)
      {
        lxdParameterElement = GetLxdObject(indexId);
        sub = indexId.SubIndex;
      }

      // A code with no description is stored unchecked. An unknown index never reaches this point,
      // because GetLxdObject throws first.
      if (lxdParameterElement == null)
      {
        // too specific for the Generic.Simulation.Adapter, but newer versions of firmware have the same parameter in different locations,
        // leading to unknown parameters. Since actual parameterValues are read from the device in this (the simulation) interface we tolerate unknown parameters here
        return;
      }

      Type deviceDataType = GetDeviceDataType(lxdParameterElement, sub);
      // The runtime type must match exactly; for example, an int written to an INTEGER_16
      // parameter is rejected, and no widening is applied. A null value throws
      // NullReferenceException here.
      if (value.GetType() != deviceDataType)
      {
        throw new InvalidOperationException("Invalid data type!");
      }

      if (lxdParameterElement is LXDCode)
      {
        LXDCodeAttributes lxdAccessAttributes = GetCodeAttributes(lxdParameterElement, sub);
        if (lxdAccessAttributes != null && !lxdAccessAttributes.AccessWrite)
        {
          throw new InvalidOperationException("Parameter not writable!");
        }
      }

      if (lxdParameterElement is LXDObject)
      {
        LXDObjectAttributes lxdAccessAttributes = GetObjectAttributes(lxdParameterElement, sub);
        if (lxdAccessAttributes != null && !lxdAccessAttributes.AccessWrite)
        {
          throw new InvalidOperationException("Parameter not writable!");
        }
      }

      // Limits are checked before the select list, so an out-of-range value reports the limit
      // error even if it is also missing from the list.
      CheckLimits(lxdParameterElement, sub, value);
      CheckSelectList(lxdParameterElement, sub, value);
    }

    /// <summary>
    /// Determines the default value for the specified DriveLib parameter
    /// </summary>
    /// <param name="parameterId">The id of the parameter</param>
    /// <returns>The default value for the specified DriveLib parameter</returns>
    private object GetDefaultValue(ParameterId parameterId)
    {
      if (parameterId == GciItemId)
      {
        return new byte[0]; //// default value of get compatible items
      }

      CodeId codeId = parameterId as CodeId;
      if (codeId != null)
      {
        LXDCode lxdCode = GetLxdCode(codeId);
        if (lxdCode == null)
        {
          return null;
        }

        string defaultValue = LXDServiceProvider.GetDefaultValue(lxdCode, codeId.SubCode);
        defaultValue = GetValueAsDeviceValue(lxdCode, codeId.SubCode, defaultValue);
        return LXDServiceProvider.ParseValueString(GetDeviceDataType(lxdCode, codeId.SubCode), defaultValue);
      }

      IndexId indexId = parameterId as IndexId;
      if (indexId != null)
      {
        LXDObject lxdObject = GetLxdObject(indexId);
        // Sub-index 0 of an array or record reports the highest sub-index present, as a byte; a
        // value above 255 makes ToByte throw.
        if (indexId.SubIndex == 0 && lxdObject.IsArrayObject)
        {
          int maxSubIndex = 0;
          foreach (var lxdArraySubObject in lxdObject.SubObjectArray.SubObjects)
          {
            if (lxdArraySubObject.SubIndex > maxSubIndex)
            {
              maxSubIndex = lxdArraySubObject.SubIndex;
            }
          }

          return System.Convert.ToByte(maxSubIndex);
        }

        if (indexId.SubIndex == 0 && lxdObject.IsRecordObject)
        {
          int maxSubIndex = 0;
          foreach (var lxdRecordSubObject in lxdObject.SubObjectRecord.SubObjects)
          {
            if (lxdRecordSubObject.SubIndex > maxSubIndex)
            {
              maxSubIndex = lxdRecordSubObject.SubIndex;
            }
          }

          return System.Convert.ToByte(maxSubIndex);
        }

        string defaultValue = LXDServiceProvider.GetDefaultValue(lxdObject, indexId.SubIndex);
        defaultValue = GetValueAsDeviceValue(lxdObject, indexId.SubIndex, defaultValue);
        Type deviceDataType = GetDeviceDataType(lxdObject, indexId.SubIndex);
        // The description's default is missing for string types, so the data-type default ("" for
        // strings) is used instead.
        if (defaultValue == null) //// this applies to Octet and Visible strings
        {
          defaultValue = GetDeviceDefaultValue(lxdObject, indexId.SubIndex);
        }

        // An octet string's empty default is no bytes (a text does not convert to a byte array).
        if (deviceDataType == typeof(byte[]) && defaultValue == string.Empty)
        {
          return new byte[0];
        }

        // Some descriptions give "0" as the default of a boolean parameter, which would not parse
        // as a bool.
        if (deviceDataType == typeof(bool) && defaultValue == "0") //// LXD-Schema 1.10 from V01.13.00.00.XXXX is more sensible with the datatype of 9400 c17, which is boolean
        {
          defaultValue = "false";
        }

        return LXDServiceProvider.ParseValueString(deviceDataType, defaultValue);
      }

      // Only CodeId and IndexId are supported parameter ids.
      throw new InvalidOperationException("Invalid ParameterId!");
    }
    #endregion // Methods: general

    //******************************************************************************
    //* Methods: read handling
    //******************************************************************************
    #region Methods: read handling

    /// <summary>
    /// Gets the list of registered read handlers
    /// </summary>
    internal List<ReadHandler> ReadHandlers
    {
      get
      {
        return readHandlers;
      }
    }

    /// <summary>
    /// Adds the specified reading handler to the reading handlers list
    /// </summary>
    /// <param name="readHandler">The read handler</param>
    public void Register(ReadHandler readHandler)
    {
      tracing.EnterMethod(readHandler);
      // The handler lists are not locked, so registering handlers while reads or writes run on
      // other threads is unsafe for List<T>.
      readHandlers.Add(readHandler);
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Removes the specified reading handler from the reading handlers list
    /// </summary>
    /// <param name="readHandler">The read handler</param>
    public void Unregister(ReadHandler readHandler)
    {
      tracing.EnterMethod(readHandler);
      readHandlers.Remove(readHandler);
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Calls all registered reading handlers and determines the final value to be read for the specified DriveLib parameter
    /// </summary>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="storedValue">The currently stored value of the specified DriveLib parameter</param>
    /// <returns>The final value to be read for the specified DriveLib parameter</returns>
    private object CallReadHandler(ParameterId parameterId, object storedValue)
    {
      tracing.EnterMethod(parameterId, storedValue);

      // The final (i.e. returned) values have to be overwritten
      // by sucessive (i.e. within the read sequence later) read handlers.
      object returnedValue = storedValue;

      // Call read handlers
      foreach (ReadHandler readHandler in readHandlers)
      {
        // Every handler receives the original stored value, not the previous handler's result; the
        // last non-null result wins, and null means no change.
        object value = readHandler.HandleRead(this, parameterId, storedValue);
        if (value != null)
        {
          returnedValue = value;
        }
      }

      tracing.LeaveMethod(returnedValue);

      return returnedValue;
    }
    #endregion // Methods: read handling

    //******************************************************************************
    //* Methods: write handling
    //******************************************************************************
    #region Methods: write handling

    /// <summary>
    /// Gets the list of registered write handlers
    /// </summary>
    public List<WriteHandler> WriteHandlers
    {
      get
      {
        return writeHandlers;
      }
    }

    /// <summary>
    /// Adds the specified writing handler to the writing handlers list
    /// </summary>
    /// <param name="writeHandler">The write handler</param>
    public void Register(WriteHandler writeHandler)
    {
      tracing.EnterMethod(writeHandler);
      writeHandlers.Add(writeHandler);
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Removes the specified writing handler from the writing handlers list
    /// </summary>
    /// <param name="writeHandler">The write handler</param>
    public void Unregister(WriteHandler writeHandler)
    {
      tracing.EnterMethod(writeHandler);
      writeHandlers.Remove(writeHandler);
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Calls all registered writing handlers and determines the final value to be written for the specified DriveLib parameter
    /// </summary>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The new value for the specified DriveLib parameter</param>
    /// <returns>The final value to be written for the specified DriveLib parameter</returns>
    private object CallWriteHandler(ParameterId parameterId, object newValue)
    {
      tracing.EnterMethod(parameterId, newValue);

      object returnedValue = newValue;

      foreach (WriteHandler writeHandler in writeHandlers)
      {
        // As with reads, each handler sees the original new value and the last non-null return
        // wins, so handler order matters.
        object value = writeHandler.HandleWrite(this, parameterId, newValue);
        if (value != null)
        {
          returnedValue = value;
        }
      }

      tracing.LeaveMethod(returnedValue);

      return returnedValue;
    }
    #endregion // Methods: write handling

    //******************************************************************************
    //* Methods: deviceThreads
    //******************************************************************************
    #region Methods: deviceThreads

    /// <summary>
    /// Add the specified device thread to the device thread list
    /// </summary>
    /// <param name="deviceThread">The device thread</param>
    public void Register(DeviceThread deviceThread)
    {
      tracing.EnterMethod(deviceThread);
      deviceThreads.Add(deviceThread);
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Remove the specified device thread from the device thread list
    /// </summary>
    /// <param name="deviceThread">The device thread</param>
    public void Unregister(DeviceThread deviceThread)
    {
      tracing.EnterMethod(deviceThread);
      // The thread is stopped before removal so it no longer changes parameters once it is
      // detached.
      deviceThread.Stop();
      deviceThreads.Remove(deviceThread);
      tracing.LeaveMethod();
    }

    /// <summary>
    /// Start the simulation from all registered device threads
    /// </summary>
    public void StartSimulation()
    {
      foreach (DeviceThread deviceThread in deviceThreads)
      {
        // Threads are started in registration order; the list must not be changed by Register or
        // Unregister while this loop runs.
        deviceThread.Start();
      }
    }

    /// <summary>
    /// Stop the simulation from all registered device threads
    /// </summary>
    public void StopSimulation()
    {
      foreach (DeviceThread deviceThread in deviceThreads)
      {
        deviceThread.Stop();
      }
    }
    #endregion // Methods: deviceThreads
  }
}

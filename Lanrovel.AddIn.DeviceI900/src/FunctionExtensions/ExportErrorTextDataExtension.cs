/*
 * Builds the error text tables for exporting a device's errors, one list per CSV file. The
 * constructor resolves the tracing and both description managers into static fields, which the
 * static helpers then rely on. GetErrorTextData picks the parameter list for the device (i950 or
 * i900). For each parameter it filters the device description's errors, turns each one into a
 * decimal number, a hex position, a text key and German and French texts, and stores the rows
 * under a file name derived from the parameter. Any exception ends the export and returns what was
 * collected so far.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ErrorTextsExportManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTextsExportManager;
using LanrovelDocumentPackage;
using DorsaVo;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
  /// <summary>
  /// This class implements the logic for exporting Error texts data out of device descriptions files.
  /// </summary>
  /// <seealso cref="Lanrovel.Services.ErrorTextsExportManager.IExportErrorTextFunctionExtension"/>
  public class ExportErrorTextDataExtension : IExportErrorTextFunctionExtension
  {
    /// <summary>
    /// The tracing object.
    /// </summary>
    private static ITracing tracing;

    /// <summary>
    /// The encoded type prefix of an i950 device.
    /// </summary>
    private const string i950DeviceEncodedType = "1900#110000";

    /// <summary>
    /// The product info text of an i950 device.
    /// </summary>
    private const string i950DeviceText = "i950";

    /// <summary>
    /// Initializes a new instance of the <see cref="ExportErrorTextDataExtension"/> class.
    /// </summary>
    public ExportErrorTextDataExtension()
    {
      // These are static fields, so every new instance overwrites them. An instance must be built
      // before the static helpers run, or tracing and the managers are null.
      LxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
      descriptionManager = SystemManager.GetService<IDescriptionManager>();
      tracing = SystemManager.GetTracing(this);
    }

    #region IExportErrorTextFunctionExtension implementation
    /// <summary>
    /// Gets or sets the context.
    /// </summary>
    /// <value>
    /// The context.
    /// </value>
    public object Context { get; set; }

    /// <summary>
    /// Determines whether the Error texts Export is supported for the specified device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns><c>true</c> if the Error texts Export is supported for the specified device; otherwise, <c>false</c>.</returns>
    public bool SupportsErrorTextsExport(IDevice device)
    {
      return true;
    }

    /// <summary>
    /// Returns the dictionary of collection error data.
    /// Each dictionary entry correspond to a tab CSV file to be generated.
    /// </summary>
    /// <returns>
    /// The collection error data dictionary.
    /// Key corresponds to the file name of your tab CSV file.
    /// Value corresponds to the list of Error texts data to be dumped in the file.
    /// </returns>
    public Dictionary<string, List<ErrorTextData>> GetExportDataForErrorText()
    {
      // A Context that is not an IDevice reaches the helpers as null.
      return GetErrorTextData(this.Context as IDevice);
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Gets the error text datas.
    /// </summary>
    /// <param name="device">The device.</param>
    private static Dictionary<string, List<ErrorTextData>> GetErrorTextData(IDevice device)
    {
      var errorTextDatas = new Dictionary<string, List<ErrorTextData>>();
      // This one working list is reused for every parameter. It is cleared before each parameter's
      // rows, and only copies of it are stored.
      var tupleErrorDatas = new List<ErrorTextData>();

      // EnterMethod and LeaveMethod bracket the whole export, including the error path, because
      // the catch does not rethrow.
      tracing.EnterMethod(device);
      try
      {
        var currentLdp = GetLdpForDevice(device);
        // A package with no main documents produces an empty result. GetCultureLxdDictionary
        // relies on at least one main document being present.
        if (currentLdp != null && currentLdp.GetMainDocumentNames().Count > 0)
        {
          var fullDeviceLdpDescriptions = LxdDescriptionManager.GetLxd(device);
          // The file name of the device's enclosing LXD picks which main document's string tables
          // provide the translations.
          var cultureLxdDictionary = GetCultureLxdDictionary(currentLdp, fullDeviceLdpDescriptions.EnclosingLXD.FileName);

          if (fullDeviceLdpDescriptions.ErrorList != null && fullDeviceLdpDescriptions.ErrorList.Errors.Count > 0)
          {
            // Generate part data for each device parameters
            var parameterList = IsI950Device(device) ? i950ParameterList : i900ParameterList;
            foreach (var parameter in parameterList)
            {
              // Sort the error number of the parameter
              var errorList = GetSortedErrorList(fullDeviceLdpDescriptions, parameter);
              // A parameter with no matching errors produces no file.
              if (errorList.Any())
              {
                tupleErrorDatas.Clear();

                // Create ErrorTextData tuple
                foreach (var error in errorList)
                {
                  // Get the Error data
                  var toOutputErrorNo = GetFormattedDecimalNumber(error, parameter);

                  // Only check error with not null error number
                  if (!string.IsNullOrEmpty(toOutputErrorNo))
                  {
                    // Error number in hexadecimal notation
                    var toOutputPositionInCsv = string.Format(CultureInfo.InvariantCulture, "0x{0:X}", Convert.ToInt64(toOutputErrorNo, CultureInfo.InvariantCulture));
                    // The text key is the raw CDATA with every "%s:" removed.
                    var toOutputTextKey = error.CDATA.Replace("%s:", string.Empty);

                    // Get Error text value in Deutch
                    var toOutputErrorTextDE = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiDeDe, error.RID);

                    // Get Error text value in French
                    var toOutputErrorTextFR = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiFrFr, error.RID);

                    // Each row holds the decimal number, its hex form (for example "4660" gives
                    // "0x1234"), the German text, the key and the French text. The translations
                    // are looked up by the error's RID.
                    var errorTextData = new ErrorTextData(
                      toOutputErrorNo,
                      toOutputPositionInCsv,
                      toOutputErrorTextDE,
                      toOutputTextKey,
                      toOutputErrorTextFR);

                    tupleErrorDatas.Add(errorTextData);
                  }
                }

                // Only parameters that produced at least one row get a file entry.
                if (tupleErrorDatas.Any())
                {
                  var csvFileName = GetFormattedParameterName(fullDeviceLdpDescriptions, parameter);

                  // The 2010:005 errors come unsorted from GetSortedErrorList, unlike 603F:000,
                  // which is already ordered by Number, so they are ordered here by DecimalNumber.
                  if (parameter.Equals("2010:005"))
                  {
                    tupleErrorDatas = tupleErrorDatas.OrderBy(tuple => tuple.DecimalNumber).ToList();
                  }

                  // ToList stores a copy, so clearing the working list for the next parameter
                  // leaves this entry intact. Add throws on a repeated file name, and that throw
                  // is caught below.
                  errorTextDatas.Add(csvFileName, tupleErrorDatas.ToList());
                }
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        // Only the message is traced, and the entries gathered before the failure are still
        // returned.
        tracing.Error(e.Message);
      }

      tracing.LeaveMethod("Count = " + errorTextDatas.Count);
      return errorTextDatas;
    }

    /// <summary>
    /// Determines if the specified device is a i950 device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>
    /// <c>true</c> if the specified device is a i950 device; otherwise, <c>false</c>.
    /// </returns>
    private static bool IsI950Device(IDevice device)
    {
      // The encoded type prefix is checked first. Only if it does not match is the LXD product
      // info text searched for "i950", ignoring case.
      var description = descriptionManager.GetDescription(device);
      if (!string.IsNullOrEmpty(description.Identity.EncodedType) && description.Identity.EncodedType.StartsWith(i950DeviceEncodedType, StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }

      var lxd = LxdDescriptionManager.GetLxd(device);
      var productInfo = lxd.Identity.ProductInfoText;
      return !string.IsNullOrEmpty(productInfo) && productInfo.IndexOf(i950DeviceText, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Gets the value of the formatted parameter name.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="parameter">The parameter.</param>
    /// <returns>Parameter name</returns>
    private static string GetFormattedParameterName(LXDDevice device, string parameter)
    {
      var toOutputParamName = string.Empty;
      if (parameter == "2010:005")
      {
        // The file name for 2010:005 is extended with "0x5030:114" only when object 0x5030 (20528)
        // exists and has record sub-object 114. Otherwise it is just "0x2010:005", and 603F:000
        // gives "0x603F:000".
        var errorStatusHistoryIndex = Convert.ToInt32("5030", 16);
        const int errorCodeObject = 114;
        if (device.ObjectList != null && device.ObjectList.GetObject(errorStatusHistoryIndex) != null
                                      && device.ObjectList.GetObject(errorStatusHistoryIndex)
                                      .GetRecordSubObject(errorCodeObject) != null)
        {
          toOutputParamName = string.Format(CultureInfo.InvariantCulture, "0x{0}, 0x5030:114", parameter);
        }
        else
        {
          toOutputParamName = string.Format(CultureInfo.InvariantCulture, "0x{0}", parameter);
        }
      }
      else
      {
        toOutputParamName = string.Format(CultureInfo.InvariantCulture, "0x{0}", parameter);
      }

      return toOutputParamName;
    }

    /// <summary>
    /// Gets the value of the formatted error number.
    /// </summary>
    /// <param name="error">The error.</param>
    /// <param name="parameter">The parameter.</param>
    /// <returns>Error value</returns>
    private static string GetFormattedDecimalNumber(LXDError error, string parameter)
    {
      var toOutputErrorNumber = string.Empty;
      switch (parameter)
      {
        case "603F:000":
          // For 603F:000 the decimal number is the error's Number written out in invariant
          // culture.
          toOutputErrorNumber = error.Number.ToString(CultureInfo.InvariantCulture);
          break;
        case "2010:005":
          {
            // For 2010:005 the number comes from the RID after its first four characters. A RID
            // shorter than four characters throws, which ends the export in the caller's catch.
            toOutputErrorNumber = error.RID.Substring(4);

            // Split the texID
            var split = toOutputErrorNumber.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            // Check if there is a major and minor versions
            if (split.Length != 2)
            {
              toOutputErrorNumber = string.Empty;
              break;
            }

            int majorVersionNumber;
            int minorVersionNumber;
            // Each part is written as at least four hex digits and the two are joined. For
            // example, "3.17" gives "0003" and "0011", so "0x00030011" becomes 196625.
            var majorVersionStr = int.TryParse(split[0], out majorVersionNumber) ? majorVersionNumber.ToString("X4", CultureInfo.InvariantCulture) : string.Empty;
            var minorVersionStr = int.TryParse(split[1], out minorVersionNumber) ? minorVersionNumber.ToString("X4", CultureInfo.InvariantCulture) : string.Empty;
            var combinedDeviceCode = string.Format(CultureInfo.InvariantCulture, "0x{0}{1}", majorVersionStr, minorVersionStr);

            // If either part does not parse as an int the result is empty. Convert.ToInt64 with
            // base 16 accepts the "0x" prefix.
            toOutputErrorNumber = !string.IsNullOrEmpty(majorVersionStr) && !string.IsNullOrEmpty(minorVersionStr) ? Convert.ToInt64(combinedDeviceCode, 16).ToString(CultureInfo.InvariantCulture) : string.Empty;
            break;
          }
      }

      // A parameter other than the two listed falls through the switch and returns an empty
      // string.
      return toOutputErrorNumber;
    }

    /// <summary>
    /// Gets the sorted error list.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <param name="parameter">The parameter.</param>
    /// <returns>The Error list</returns>
    private static IEnumerable<LXDError> GetSortedErrorList(LXDDevice device, string parameter)
    {
      var sortedErrorList = new List<LXDError>();
      switch (parameter)
      {
        case "603F:000":
          // Errors whose Number is -1 are left out and the rest are ordered by Number, ascending.
          sortedErrorList = device.ErrorList.Errors.Where(error => error.Number != -1).OrderBy(error => error.Number).ToList();
          break;
        case "2010:005":
          // Only errors with a RID are kept, in their original order; the caller sorts these
          // later.
          sortedErrorList = device.ErrorList.Errors.Where(error => !string.IsNullOrEmpty(error.RID)).ToList();
          break;
      }

      // Any other parameter gets an empty list, so it produces no file.
      return sortedErrorList;
    }

    /// <summary>
    /// Gets the localised string from dictionary.
    /// </summary>
    /// <param name="cultureLxdDictionary">The culture LXD dictionary.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="rid">RID string.</param>
    /// <returns>Value of the localised string</returns>
    private static string GetLocalisedStringFromDictionary(Dictionary<CultureInfo, LXD> cultureLxdDictionary, CultureInfo culture, string rid)
    {
      var toOutputErrorText = string.Empty;
      // A culture without a loaded string table gives an empty text instead of an exception.
      if (cultureLxdDictionary.ContainsKey(culture))
      {
        toOutputErrorText = cultureLxdDictionary[culture].GetLocalizedStringFromDictionary(rid, culture);
      }

      // Removes every "%s: " (with the space) from the translated text, while the text key removes
      // "%s:" without it. A missing text becomes an empty string.
      return !string.IsNullOrEmpty(toOutputErrorText) ? toOutputErrorText.Replace("%s: ", string.Empty) : string.Empty;
    }

    /// <summary>
    /// Gets the culture LXD dictionary.
    /// </summary>
    /// <param name="ldp">The LDP.</param>
    /// <param name="fileName">Name of the file.</param>
    /// <returns>Dictionary of cultural LXD</returns>
    private static Dictionary<CultureInfo, LXD> GetCultureLxdDictionary(LDP ldp, string fileName)
    {
      var cultureLxdDictionary = new Dictionary<CultureInfo, LXD>();
      var deviceFileName = fileName;
      // When the name is empty or is not a main document, the first main document is used instead.
      // The caller has already made sure the list is not empty.
      if (string.IsNullOrEmpty(deviceFileName) || !ldp.GetMainDocumentNames().Contains(deviceFileName))
      {
        deviceFileName = ldp.GetMainDocumentNames()[0];
      }

      foreach (var culture in ldp.GetCulturesOfStringTables(deviceFileName))
      {
        // Each culture gets its own LXD, loaded with only that culture, so lookups later are made
        // per culture.
        var lxd = ldp.GetLXD(deviceFileName, new List<CultureInfo> { culture });
        cultureLxdDictionary.Add(culture, lxd);
      }

      return cultureLxdDictionary;
    }

    /// <summary>
    /// Gets the LDP for device. 
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>LDP of a device</returns>
    private static LDP GetLdpForDevice(IDevice device)
    {
      // If either manager could not be resolved, null is returned here, and the caller then
      // returns an empty dictionary.
      if (descriptionManager == null || LxdDescriptionManager == null)
      {
        return null;
      }

      var descr = descriptionManager.GetDescription(device);
      return LxdDescriptionManager.GetLdp(descr);
    }

    /// <summary>
    /// I900 parameter device list
    /// </summary>
    private static readonly List<string> i900ParameterList = new List<string>
    {
      "603F:000"
    };

    /// <summary>
    /// I950 parameter device list
    /// </summary>
    private static readonly List<string> i950ParameterList = new List<string>
    {
      "2010:005",
      "603F:000"
    };

    /// <summary>
    /// The LXD description manager.
    /// </summary>
    private static ILxdDescriptionManager LxdDescriptionManager = null;

    /// <summary>
    /// The description manager.
    /// </summary>
    private static IDescriptionManager descriptionManager = null;

    #endregion
  }
}

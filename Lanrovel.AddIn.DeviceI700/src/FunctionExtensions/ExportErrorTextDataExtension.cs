using Lanrovel.AddIn.DeviceI700Base;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ErrorTextsExportManager;
using Lanrovel.Services.ErrorTextsExportManager;
using Lanrovel.Services.Device;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using DorsaVo;
using LanrovelDocumentPackage;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
  /// <summary>
  /// This class is used to export error data from LXD file 
  /// </summary>
  public class ExportErrorTextDataExtension : IExportErrorTextFunctionExtension
  {
    /// <summary>
    /// Tracing facade
    /// </summary>
    private static ITracing tracing;
    /// <summary>
    /// Device parameter index to get is read
    /// </summary>
    private static readonly List<string> ParameterIndexList = new List<string> { "603F" };

    /// <summary>
    /// Lxd description manager instance
    /// </summary>
    private static ILxdDescriptionManager LxdDescriptionManager = null;
    /// <summary>
    /// IDescriptionManager instance
    /// </summary>
    private static IDescriptionManager DescriptionManager = null;

    /// <summary>
    /// Initializes the <see cref="ExportErrorTextDataExtension"/> class.
    /// </summary>
    public ExportErrorTextDataExtension()
    {
      // These fields are static, so every new instance overwrites the services and tracing used by
      // the static helpers. An instance must be constructed before GetErrorTextData runs, because
      // it calls tracing directly.
      LxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
      DescriptionManager = SystemManager.GetService<IDescriptionManager>();
      tracing = SystemManager.GetTracing(this);
    }

    /// <summary>
    /// Gets or sets the context
    /// </summary>
    public object Context { get; set; }

    /// <summary>
    /// Determines whether the specified device supports export of error texts.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns><c>true</c> if [is export enabled for device]; otherwise, <c>false</c>.</returns>
    public bool SupportsErrorTextsExport(IDevice device)
    {
      return true;
    }

    /// <summary>
    /// Gets the export data for error text.
    /// </summary>
    /// <returns>Map of fault parameter and error Text data collection</returns>
    public Dictionary<string, List<ErrorTextData>> GetExportDataForErrorText()
    {
      return GetErrorTextData(Context as IDevice);
    }

    /// <summary>
    /// Gets LDP object for the device.
    /// </summary>
    /// <param name="device">Device object.</param>
    /// <returns>LDP object of the device.</returns>
    private static LDP GetLdpForDevice(IDevice device)
    {
      // If either service is unavailable there is no LDP, and the export returns an empty map.
      if ((DescriptionManager == null) || (LxdDescriptionManager == null))
      {
        return null;
      }

      var description = DescriptionManager.GetDescription(device);
      return LxdDescriptionManager.GetLdp(description);
    }


    /// <summary>
    /// Gets error text data from ldp of given device.
    /// </summary>
    /// <param name="device">device Object</param>
    /// <returns>Map of fault parameter and error Text data collection</returns>
    private static Dictionary<string, List<ErrorTextData>> GetErrorTextData(IDevice device)
    {
      Dictionary<string, List<ErrorTextData>> errorDataResult = new Dictionary<string, List<ErrorTextData>>();
      List<ErrorTextData> errorTextDataList = new List<ErrorTextData>();
      tracing.EnterMethod(device);

      try
      {
        var ldp = GetLdpForDevice(device);

        // The document-name check also guards the [0] access in GetCultureLxdDictionary.
        if (ldp != null && ldp.GetMainDocumentNames().Count > 0)
        {
          // Retreiving LXD device object to get error list details.
          LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(device);
     
          // Get dictionary of culture lxd i.e culture and corresponding LXD object.
          Dictionary<CultureInfo, LXD> cultureLxdDictionary = GetCultureLxdDictionary(ldp);

          // Any exception in this block, including a null lxdDevice, is caught below. The map then
          // holds whatever was added before the failure.
          if (lxdDevice.ErrorList != null && lxdDevice.ErrorList.Errors.Count > 0)
          {
            foreach (var paramString in ParameterIndexList)
            {
              //Clearing the list for previos parameter error data.
              errorTextDataList.Clear();

              //Creating list with errors ordered by number and ignoring those with a number in range [1, 3].
              foreach (var error in from error in lxdDevice.ErrorList.Errors
                                    orderby error.Number ascending
                                    select error)
              {
                // Only numbers 1 to 3 are skipped. Zero and negative numbers are kept.
                if (error.Number <= 0 || error.Number >= 4)
                {
                  string errorNumber = error.Number.ToString(CultureInfo.InvariantCulture);
                  // The number is printed in uppercase hex: 4 becomes "0x4" and 255 becomes
                  // "0xFF". A negative number prints in two's complement, so -1 becomes
                  // "0xFFFFFFFF".
                  string errorCode = String.Format(CultureInfo.InvariantCulture, "0x{0:X}", Convert.ToInt32(errorNumber, CultureInfo.InvariantCulture));
                  // Replace removes every occurrence of "%s: ", not only a leading one.
                  string description = error.CDATA.Replace("%s: ", "");

                  // Getting localized strings for cultures DE and FR from dictionary 
                  string culDeDe = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiDeDe, error.RID);
                  // A culture with no LXD, or a string that is missing or empty, gives an empty
                  // text instead of an error.
                  string culFrFr = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiFrFr, error.RID);

                  ErrorTextData errorTextData = new ErrorTextData(errorNumber, errorCode, culDeDe, description, culFrFr);
                  errorTextDataList.Add(errorTextData);
                }
              }

              // Index:SubIndex 
              string parameter = string.Format(CultureInfo.InvariantCulture, "0x{0}:000", paramString);

              // Adding error data for each error parameter and list of error text data to export.
              errorDataResult.Add(parameter, errorTextDataList.ToList());
            }
          }
        }
      }
      catch (Exception e)
      {
        // Only the message is traced. The caller still receives a map, which may be partial or
        // empty.
        tracing.Error(e.Message);
      }

      tracing.LeaveMethod("Count = " + errorDataResult.Count.ToString());
      return errorDataResult;
    }

    /// <summary>
    /// Gets localises strings from dictionary.
    /// </summary>
    /// <param name="cultureLxdDictionary">Culture based lxd dictionary</param>
    /// <param name="culture">culture </param>
    /// <param name="rid">rid</param>
    /// <returns>localised string</returns>
    private static string GetLocalisedStringFromDictionary(Dictionary<CultureInfo, LXD> cultureLxdDictionary, CultureInfo culture, string rid)
    {
      string errorString = string.Empty;

      if (cultureLxdDictionary.ContainsKey(culture))
      {
        errorString = cultureLxdDictionary[culture].GetLocalizedStringFromDictionary(rid, culture);
      }

      if (!string.IsNullOrEmpty(errorString))
      {
        return errorString.Replace("%s: ", string.Empty);
      }

      return string.Empty;
    }

    /// <summary>
    /// Gets the culture lxd dictionary. i.e Culture based available LXD.
    /// </summary>
    /// <param name="ldp">ldp object.</param>
    /// <returns>CultureInfo and Corresponding LXD data object.</returns>
    private static Dictionary<CultureInfo, LXD> GetCultureLxdDictionary(LDP ldp)
    {
      var cultureLxdDictionary = new Dictionary<CultureInfo, LXD>();
      var documentName = ldp.GetMainDocumentNames()[0];
      var availableCultures = ldp.GetCulturesOfStringTables(documentName);

      foreach (var culture in availableCultures)
      {
        // Each culture gets its own LXD, and all of them are built from the first main document
        // only.
        var lxd = ldp.GetLXD(documentName, new List<CultureInfo> { culture });
        // A culture listed twice would make Add throw, and GetErrorTextData's catch then ends the
        // export.
        cultureLxdDictionary.Add(culture, lxd);
      }

      return cultureLxdDictionary;
    }
  }
}

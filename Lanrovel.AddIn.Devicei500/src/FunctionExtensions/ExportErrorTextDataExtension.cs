using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrovel.Engineering;
using LanrovelDocumentPackage;
using DorsaVo;
using Lanrovel.Model.Device;
using Lanrovel.Model.ErrorTextsExportManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTextsExportManager;

namespace Lanrovel.AddIn.Devicei500.FunctionExtensions
{
    /// <summary>
    /// Implements a class which supports to export error text data
    /// </summary>
    public class ExportErrorTextDataExtension : IExportErrorTextFunctionExtension
    {
        /// <summary>
        /// Each entry yields one result key in the form "0x603F:000". Every key receives the same
        /// sorted error list, because the inner loop does not use the index.
        /// </summary>
        private static readonly List<string> ParameterIndexList = new List<string>() { "603F" };

        /// <summary>
        /// These statics are reassigned by every constructor and shared by all instances. The
        /// static helpers, including tracing, rely on at least one instance having been
        /// constructed.
        /// </summary>
        private static ILxdDescriptionManager LxdDescriptionManager = null;
        private static IDescriptionManager DescriptionManager = null;

        /// <summary>
        /// Gets or sets the device name for which the error text table is to be created.
        /// </summary>
        public object Context { get; set; }

        private static ITracing tracing;

        public ExportErrorTextDataExtension()
        {
            LxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            DescriptionManager = SystemManager.GetService<IDescriptionManager>();
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Decides if the error texts export can be used for the device passed
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool SupportsErrorTextsExport(IDevice device)
        {
            // Claims support for every device. Whether any texts exist is decided only when the
            // data is read.
            return true;
        }

        /// <summary>
        /// Gets the error text descriptions
        /// </summary>
        /// <returns>Returns the dictionary configured with ErrorText objects</returns>
        public Dictionary<string, List<ErrorTextData>> GetExportDataForErrorText()
        {
            // A Context that is not an IDevice passes null on to the lookup.
            return GetErrorTextData(Context as IDevice);
        }

        /// <summary>
        /// Gets the error texts of the device from its LDP.
        /// </summary>
        /// <param name="device">The device for which to retrieve the lxd from the LDP.</param>
        /// <returns>Returns the dictionary with the error texts per parameter index.</returns>
        private static Dictionary<string, List<ErrorTextData>> GetErrorTextData(IDevice device)
        {
            Dictionary<string, List<ErrorTextData>> result = new Dictionary<string, List<ErrorTextData>>();

            List<ErrorTextData> errorTextList = new List<ErrorTextData>();
            tracing.EnterMethod(device);

            // Any exception is traced and the result gathered so far is returned. The result is
            // therefore never null and may be empty or partial.
            try
            {
                LDP ldp = GetLdpForDevice(device);
                // A package without main documents, or a missing package, yields an empty result.
                if ((ldp != null) && (ldp.GetMainDocumentNames().Count > 0))
                {
                    LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(device);
                    Dictionary<CultureInfo, LXD> cultureLxdDictionary = GetCultureLxdDictionary(ldp);
                    if (lxdDevice.ErrorList != null && lxdDevice.ErrorList.Errors.Count > 0)
                    {
                        foreach (string currentPIndex in ParameterIndexList)
                        {
                            // Errors are sorted ascending by Number so the export order does not
                            // depend on the order in the description.
                            var OrderedParamIdList = lxdDevice.ErrorList.Errors.OrderBy(
                                error => error.Number);
                            // The list is reused for every index. The ToList copy below keeps each
                            // stored entry independent of later Clear calls.
                            errorTextList.Clear();
                            foreach (LXDError lxdError in OrderedParamIdList)
                            {
                                string decimalErrorCode = lxdError.Number.ToString(CultureInfo.InvariantCulture);
                                // Example: Number 8961 gives "8961" and "0x2301". A number outside
                                // the Int32 range throws here, and the catch ends the export.
                                string hexadecimalErrorCode = string.Format(CultureInfo.InvariantCulture, "0x{0:X}",
                                    Convert.ToInt32(decimalErrorCode, CultureInfo.InvariantCulture));
                                // CDATA supplies the identifier. German and French texts come from
                                // the per-culture string tables and are empty when a culture is
                                // absent.
                                string identifier = lxdError.CDATA;
                                string resDeDE = GetLocalisedStringFromDictionary(cultureLxdDictionary,
                                    LXD.CiDeDe, lxdError.RID);
                                string resFrFR = GetLocalisedStringFromDictionary(cultureLxdDictionary,
                                    LXD.CiFrFr, lxdError.RID);
                                // Argument order must match the ErrorTextData constructor:
                                // decimal, hex, German, identifier, French.
                                ErrorTextData errorTextData = new ErrorTextData(decimalErrorCode, hexadecimalErrorCode,
                                    resDeDE, identifier, resFrFR);
                                errorTextList.Add(errorTextData);
                            }
                            // Example: "603F" gives "0x603F:000". A duplicate entry in
                            // ParameterIndexList would make Add throw.
                            string parameterIndex = string.Format(CultureInfo.InvariantCulture, "0x{0}:000", currentPIndex);
                            result.Add(parameterIndex, errorTextList.ToList());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                tracing.Error(ex.Message);
            }

            tracing.LeaveMethod("Count = " + result.Count.ToString());
            return result;
        }

        /// <summary>
        /// Returns the localised string from the dictionary.
        /// </summary>
        /// <param name="cultureLxdDictionary">Dictionary holding the different LXDs for different cultures.</param>
        /// <param name="culture">The culture whose string is needed.</param>
        /// <param name="rid">Resource Id to get the corresponding resource.</param>
        /// <returns>Returns the localised string from the dictionary.</returns>
        private static string GetLocalisedStringFromDictionary(Dictionary<CultureInfo, LXD> cultureLxdDictionary, CultureInfo culture, string rid)
        {
            string result = string.Empty;
            // Returns an empty string, never null, both when the culture has no table and when the
            // lookup returns null.
            if (cultureLxdDictionary.ContainsKey(culture))
            {
                result = cultureLxdDictionary[culture].GetLocalizedStringFromDictionary(rid, culture);
            }

            return result ?? string.Empty;
        }

        /// <summary>
        /// This method gets a Dictionary for different LXD instances are created for each culture.
        /// </summary>
        /// <param name="ldp">The ldp instance.</param>
        /// <returns>Returns the dictionary with all string data.</returns>
        private static Dictionary<CultureInfo, LXD> GetCultureLxdDictionary(LDP ldp)
        {
            Dictionary<CultureInfo, LXD> cultureLxdDictionary = new Dictionary<CultureInfo, LXD>();
            // Only the first main document's string tables are used. The caller has already
            // checked that at least one exists.
            string mainDocumentName = ldp.GetMainDocumentNames()[0];
            foreach (CultureInfo culture in ldp.GetCulturesOfStringTables(mainDocumentName))
            {
                // Each LXD is loaded with only its own culture, so lookups cannot fall back to
                // another language.
                LXD lxd = ldp.GetLXD(mainDocumentName,
                    new List<CultureInfo>() { culture });
                cultureLxdDictionary.Add(culture, lxd);
            }

            return cultureLxdDictionary;
        }

        private static LDP GetLdpForDevice(IDevice device)
        {
            // Missing services give a null package, which leads to an empty export.
            if (DescriptionManager == null || LxdDescriptionManager == null)
            {
                return null;
            }

            IDescription description = DescriptionManager.GetDescription(device);
            return LxdDescriptionManager.GetLdp(description);
        }
    }
}

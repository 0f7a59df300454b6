/*
 * Builds the error-text tables that are exported for a safety controller or a safety IO module.
 * GetExportDataForErrorText classifies Context and picks a fixed list of parameter indices. For
 * each index it reads select texts from the device's LXD description, sorts them numerically by
 * value, and pairs each value with a hex form and with English, German and French strings from the
 * device's LDP package. The constructor stores services in static fields that all instances share.
 * Any exception is traced, and the dictionary is returned with the entries collected so far.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.ErrorTextsExportManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTextsExportManager;
using LanrovelDocumentPackage;
using DorsaVo;

namespace Lanrovel.AddIn.DeviceSafetyController
{
    public class ExportErrorTextDataExtension : IExportErrorTextFunctionExtension, IFunctionStrategy
    {
        /// <summary>
        /// Controllers use only these three indices; IO modules add the 2017/2019/201A set. Each
        /// index also becomes a result key such as "0x2007:000".
        /// </summary>
        private static readonly List<string> ControllerParameterIndexList = new List<string> { "2007", "2009", "200A" };
        private static readonly List<string> IOModuleParameterIndexList = new List<string> { "2007", "2009", "200A", "2017", "2019", "201A" };
        /// <summary>
        /// These are reassigned by every constructor call. GetLdpForDevice returns null while
        /// either one is null.
        /// </summary>
        private static ILxdDescriptionManager LxdDescriptionManager = null;
        private static IDescriptionManager DescriptionManager = null;
        private static ITracing tracing;

        private enum EnumSafetyDeviceType
        {
            Controller = 1,
            IoModule = 2,
        }

        public ExportErrorTextDataExtension()
        {
            LxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            DescriptionManager = SystemManager.GetService<IDescriptionManager>();
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Holds the device under export. It is checked through Utility and then cast with "as
        /// IDevice".
        /// </summary>
        public object Context { get; set; }

        /// <summary>
        /// This accepts every device. The device type is only checked in GetExportDataForErrorText.
        /// </summary>
        public bool SupportsErrorTextsExport(IDevice device)
        {
            return true;
        }

        /// <summary>
        /// Returns null when Context is neither a safety controller nor a safety IO device.
        /// Otherwise it returns a dictionary, which may be empty.
        /// </summary>
        public Dictionary<string, List<ErrorTextData>> GetExportDataForErrorText()
        {
            if (Utility.IsSafetyController(Context))
            {
                return GetControllerErrorTextData(Context as IDevice, EnumSafetyDeviceType.Controller);
            }

            if (Utility.IsSafetyIO(Context) || Utility.IsSafetyIOVarient2(Context))
            {
                return GetControllerErrorTextData(Context as IDevice, EnumSafetyDeviceType.IoModule);
            }

            return null;
        }

        private static Dictionary<string, List<ErrorTextData>> GetControllerErrorTextData(IDevice device, EnumSafetyDeviceType deviceType)
        {
            var controllerErrorDic = new Dictionary<string, List<ErrorTextData>>();
            var sourceList = new List<LXDSelectText>();
            var errorTextExportList = new List<ErrorTextData>();

            tracing.EnterMethod(device);
            try
            {
                LDP ldp = GetLdpForDevice(device);
                // Work is skipped unless the package has at least one main document, because
                // GetCultureLxdDictionary reads the first one.
                if (ldp != null && ldp.GetMainDocumentNames().Count > 0)
                {
                    LXDDevice lxd = LxdDescriptionManager.GetLxd(device);
                    var parameterIndexlist = deviceType == EnumSafetyDeviceType.Controller ? ControllerParameterIndexList : IOModuleParameterIndexList;
                    Dictionary<CultureInfo, LXD> cultureLxdDictionary = GetCultureLxdDictionary(ldp);
                    foreach (var parameterIndex in parameterIndexlist)
                    {
                        // Every matching case replaces sourceList with a fresh copy, so Clear only
                        // matters when no case matches.
                        sourceList.Clear();
                        switch (parameterIndex)
                        {
                            case "2007":
                            case "2017":
                                // First throws when no template has this name. The catch below
                                // then ends the whole loop, and keys already added are kept.
                                sourceList = lxd.ObjectList.ObjectTemplates.First(template => template.Name.Equals("CpuErrorCodes", StringComparison.OrdinalIgnoreCase)).SelectList.SelectTexts.ToList();
                                break;
                            case "2009":
                            case "2019":
                                sourceList = lxd.ObjectList.ObjectTemplates.First(template => template.Name.Equals("CpuErrorValues", StringComparison.OrdinalIgnoreCase)).SelectList.SelectTexts.ToList();
                                break;
                            case "200A":
                            case "201A":
                                // The index string is parsed as hex, so "200A" matches the object
                                // with Index 8202.
                                sourceList = lxd.ObjectList.Objects.First(lxdObj => lxdObj.Index == Convert.ToInt32(parameterIndex, 16)).SelectList.SelectTexts.ToList();
                                break;
                        }

                        if (sourceList.Count > 0)
                        {
                            ExportErrorTextDataExtension.SortErrorList(sourceList);
                            // The list is reused across indices. The ToList copy taken at the Add
                            // call gives each key its own list.
                            errorTextExportList.Clear();

                            foreach (LXDSelectText error in sourceList)
                            {
                                string errorCode = error.Value;
                                // The value is parsed as a decimal integer, so "10" gives "0xA". A
                                // non-numeric value throws and ends the export.
                                string errorCodeHex = string.Format(CultureInfo.InvariantCulture, "0x{0:X}", Convert.ToInt32(errorCode, CultureInfo.InvariantCulture));
                                string english = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiEnUs, error.RID);
                                string german = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiDeDe, error.RID);
                                string french = GetLocalisedStringFromDictionary(cultureLxdDictionary, LXD.CiFrFr, error.RID);

                                ErrorTextData errorTextData = new ErrorTextData(errorCode, errorCodeHex, german, english, french);
                                errorTextExportList.Add(errorTextData);
                            }

                            // For example "2009" becomes "0x2009:000". Dictionary.Add would throw
                            // on a repeated index.
                            string key = string.Format(CultureInfo.InvariantCulture, "0x{0}:000", parameterIndex);
                            controllerErrorDic.Add(key, errorTextExportList.ToList());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                tracing.Error(e.Message);
            }

            tracing.LeaveMethod("Count = " + controllerErrorDic.Count);
            return controllerErrorDic;
        }

        private static string GetLocalisedStringFromDictionary(Dictionary<CultureInfo, LXD> cultureLxdDictionary, CultureInfo culture, string rid)
        {
            string localisedText = string.Empty;
            // A culture missing from the package gives an empty string, and a null lookup result
            // is also turned into empty.
            if (cultureLxdDictionary.ContainsKey(culture))
            {
                localisedText = cultureLxdDictionary[culture].GetLocalizedStringFromDictionary(rid, culture);
            }

            return localisedText ?? string.Empty;
        }

        private static Dictionary<CultureInfo, LXD> GetCultureLxdDictionary(LDP ldp)
        {
            Dictionary<CultureInfo, LXD> cultureLxdDictionary = new Dictionary<CultureInfo, LXD>();
            // Only the first main document is read. One LXD is loaded for each culture that its
            // string tables provide.
            string mainDocumentName = ldp.GetMainDocumentNames()[0];
            var cultures = ldp.GetCulturesOfStringTables(mainDocumentName);
            foreach (CultureInfo culture in cultures)
            {
                var lxd = ldp.GetLXD(mainDocumentName, new List<CultureInfo> { culture });
                // Add throws if the same culture is listed twice.
                cultureLxdDictionary.Add(culture, lxd);
            }

            return cultureLxdDictionary;
        }

        private static LDP GetLdpForDevice(IDevice device)
        {
            if (DescriptionManager == null || LxdDescriptionManager == null)
            {
                return null;
            }

            var description = DescriptionManager.GetDescription(device);
            return LxdDescriptionManager.GetLdp(description);
        }

        private static void SortErrorList(List<LXDSelectText> sourceErrorList)
        {
            if (sourceErrorList.Count > 0)
            {
                // Values are compared as Int64, so "9" sorts before "10", unlike string order. The
                // sort is done in place, so the caller's list is reordered.
                sourceErrorList.Sort(delegate (LXDSelectText error1, LXDSelectText error2)
                { return
                    Convert.ToInt64(error1.Value, CultureInfo.InvariantCulture).CompareTo(
                        Convert.ToInt64(error2.Value, CultureInfo.InvariantCulture));
                });
            }
        }
    }
}

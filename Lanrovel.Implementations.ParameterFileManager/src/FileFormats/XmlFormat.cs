/*
 * Exports parameter values as an XML document of mailbox CoE init commands, one command per
 * exportable value. GetExportParameterValues overlays the device's safety parameter values on the
 * given values by IndexId and keeps only those that CanDownload accepts. Each remaining value
 * becomes an init command, and the whole mailbox is serialized to the target file.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.DeviceApplication;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Exporter for xml file
    /// </summary>
    public class XmlFormat : IParameterWriter
    {
        #region Write XML ParameterSetFile - IParameterWriter
        /// <summary>
        /// Every command uses transition "PS", Ccs 1 and timeout 0. Index, subindex and data come
        /// from FormatUtil, and the parameter's display name becomes the comment.
        /// </summary>
        public void WriteParameterFile(ParameterInfo paramInfo)
        {
            var mailBox = new EtherCATMailbox();
            var coe = new EtherCATMailboxCoE();
            var coEInitCommand = new List<EtherCATMailboxCoEInitCmd>();
            mailBox.CoE = coe;

            var exportableParameterValues = GetExportParameterValues(paramInfo);

            var culture = new CultureInfo("en-US", false);
            foreach (var param in exportableParameterValues)
            {
                var initCommand = new EtherCATMailboxCoEInitCmd
                {
                    Transition = string.Format(culture, "PS"),
                    Comment = string.Format(culture, param.Parameter.DisplayName),
                    Timeout = 0,
                    Ccs = 1,
                    Index = FormatUtil.GetIndexSubindexOrCodeSubcode2IndexSubindex(param, ParameterInformation.Index),
                    SubIndex = FormatUtil.GetIndexSubIndexOrCodeSubCode(param, ParameterInformation.SubIndex),
                    Data = string.Format(culture, FormatUtil.ComputeHexadecimalValue(param))
                };
                coEInitCommand.Add(initCommand);
            }
            coe.InitCommands = coEInitCommand.ToArray();

            SerializeXmlFiletoBeckhoffFormat(paramInfo.FileInformation.FullName, mailBox);
        }

        /// <summary>
        /// Safety values are merged in before filtering, so a safety value replaces the matching
        /// given value and then faces the same download check. The result is built into a list.
        /// </summary>
        private IEnumerable<IParameterValue> GetExportParameterValues(ParameterInfo parameterInfo)
        {
            var manager = SystemManager.GetService<IDeviceApplicationManager>();

            var safetyValues = manager.GetSafetyParameterValues(parameterInfo.Device);

            return MergeValues(parameterInfo.ParameterValues, safetyValues).Where(parameterValue => CanDownload(parameterValue.Parameter, parameterInfo.Device)).ToList();
        }

        /// <summary>
        /// Keeps the order of targetList, except that an entry whose id is an IndexId found in
        /// sourceList is replaced by that source value, and entries with a null value or id are
        /// dropped. Example: target [A(1), B(2), C(code 5)] with source [B'(2), D(9)] gives [A, B',
        /// C]. Unmatched source values are not added. A null or empty sourceList returns targetList
        /// unchanged, nulls included, and a repeated IndexId in sourceList makes Dictionary.Add
        /// throw.
        /// </summary>
        private IEnumerable<IParameterValue> MergeValues(IEnumerable<IParameterValue> targetList, IEnumerable<IParameterValue> sourceList)
        {
            if (targetList == null)
            {
                throw new System.ArgumentNullException("targetList");
            }

            if (sourceList == null)
            {
                return targetList;
            }


            var list = sourceList.ToList();

            if (!list.Any())
            {
                return targetList;
            }


            var mergedList = new List<IParameterValue>();

            var sourceDict = new Dictionary<IndexId, IParameterValue>();

            foreach (var parameterValue in list)
            {
                var sourceId = (parameterValue?.Parameter?.Id) as IndexId;

                if (sourceId != null)
                {
                    sourceDict.Add(sourceId, parameterValue);
                }
            }

            foreach (var parameterValue in targetList)
            {
                var targetId = (parameterValue?.Parameter?.Id) as IndexId;

                if (targetId == null)
                {
                    if (parameterValue?.Parameter?.Id != null)
                    {
                        mergedList.Add(parameterValue);
                    }
                    continue;
                }

                if (sourceDict.ContainsKey(targetId))
                {
                    mergedList.Add(sourceDict[targetId]);
                }
                else
                {
                    mergedList.Add(parameterValue);
                }
            }

            return mergedList;
        }

        /// <summary>
        /// A parameter listed in the device's LXD group "SafetyObjects" with the same index and
        /// subindex is exported even if its attributes mark it as not downloadable; for every other
        /// parameter the downloadable attribute decides.
        /// </summary>
        private static bool CanDownload(IParameter parameter, IDevice device)
        {
            DorsaVo.LXDDescription lxdDescriptionFile = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);

            var safetyObjects = lxdDescriptionFile?.ParameterGroupList?.GetParameterGroup("SafetyObjects");

            if (safetyObjects != null)
            {
                var id = parameter.Id as IndexId;

                foreach (DorsaVo.LXDObjectRef lxdObject in safetyObjects.Objects)
                {
                    if (lxdObject.Index == id?.Index && lxdObject.SubIndex == id.SubIndex)
                    {
                        return true;
                    }
                }
            }

            return parameter.Attributes.IsDownloadable();
        }

        /// <summary>
        /// Creates or overwrites fileName with UTF-8 XML indented by four spaces, with the mailbox
        /// serialized as the root element.
        /// </summary>
        private static void SerializeXmlFiletoBeckhoffFormat(string fileName, EtherCATMailbox etherCatMailBox)
        {
            var textWriter = new XmlTextWriter(fileName, Encoding.UTF8);
            textWriter.Formatting = Formatting.Indented;
            textWriter.Indentation = 4;
            textWriter.WriteStartDocument(false);
            var serializer = new XmlSerializer(etherCatMailBox.GetType());
            serializer.Serialize(textWriter, etherCatMailBox);
            textWriter.WriteEndDocument();
            textWriter.Close();
        }
        #endregion
    }
}

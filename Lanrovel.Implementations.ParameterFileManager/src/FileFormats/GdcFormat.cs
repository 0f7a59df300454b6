/*
 * Reads and writes a line-based text format of brace-delimited blocks: a VarHeader block of
 * key=value lines, then numbered ParamSet blocks whose entries hold an index, a subindex and a raw
 * value. Writing takes the verified values of a ParameterInfo, sorts them by parameter id and
 * emits one ParamSet1 block. Reading has two stages. ReadParameterFileInfo scans the text into a
 * ParameterFileInfoGdc holding header fields and raw strings keyed by CodeId or IndexId.
 * EvaluateParameters later resolves those strings against a device through the parameter manager
 * and sorts each set into valid, invalid and unknown groups.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.ParameterFileManager;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Implementations.ParameterFileManager.FileFormats
{
    /// <summary>
    /// Exporter fo gdc file
    /// </summary>
    public class GdcFormat : IParameterWriter, IParameterFileReader, IParameterStreamReader, IParameterEvaluator
    {
        /// <summary>
        /// Shared culture passed to every String.Format and to the int and UInt32 parses in this
        /// class; GetByteArray uses CultureInfo.InvariantCulture directly instead.
        /// </summary>
        private static readonly CultureInfo Culture = CultureSettings.InvariantSettings;

        #region Write GDC ParameterSetFile - IParameterWriter
        /// <summary>
        /// Creates or overwrites the file at FileInformation.FullName. ReadGdcHeader does not look
        /// for VarFileDate or VarVersion, so those two header lines are only written, never read
        /// back.
        /// </summary>
        public void WriteParameterFile(ParameterInfo paramInfo)
        {
            using (StreamWriter writer = new StreamWriter(paramInfo.FileInformation.FullName))
            {
                writer.WriteLine("VarHeader");
                writer.WriteLine("{");
                writer.WriteLine(String.Format(Culture, "VarFileName={0}", paramInfo.FileInformation.Name));
                writer.WriteLine(String.Format(Culture, "VarFileDate={0}", DateTime.Now));
                writer.WriteLine(String.Format(Culture, "PdbName={0}", paramInfo.DescriptionName));
                // The reader parses this value with Enum.Parse as an AxesDeviceType name and falls
                // back to SingleAxisDevice when it does not parse, so only the enum's name text
                // round-trips.
                writer.WriteLine(String.Format(Culture, "User={0}", paramInfo.DeviceType.ToString()));

                writer.WriteLine(String.Format(Culture, "VarVersion=1.1"));

                writer.WriteLine(String.Format(Culture, "PDBId={0}", paramInfo.PdbId));
                // Name= must stay the last header line that contains "Name=". The reader matches
                // keys by substring, so the VarFileName= and PdbName= lines also set Name, and
                // only a later Name= line leaves the product name in place.
                writer.WriteLine(String.Format(Culture, "Name={0}", paramInfo.ProductName));

                writer.WriteLine("}");

                // Only verified values are exported. Keying by parameter id puts the entries in id
                // order, and a second value with the same id replaces the first.
                var verifiedValues = new SortedList<ParameterId, IParameterValue>();
                foreach (var value in paramInfo.ParameterValues)
                {
                    if (value.IsVerified)
                    {
                        verifiedValues[value.Parameter.Id] = value;
                    }
                }

                writer.WriteLine("");
                // Always exactly one set, numbered 1; the reader parses everything after the eight
                // characters of "ParamSet" as the set number.
                writer.WriteLine(String.Format(Culture, "ParamSet{0}", 1));
                writer.WriteLine("{");
                // IdCount equals the number of Id lines that follow; the reader skips this line
                // and never uses the count.
                writer.WriteLine(String.Format(Culture, "IdCount={0}", verifiedValues.Count));
                var i = 0;
                foreach (var value in verifiedValues.Values)
                {
                    // Entries are numbered Id0, Id1 and so on in sorted order. The reader ignores
                    // that number and splits the text after '=' at the first two semicolons into
                    // index, subindex and value.
                    writer.WriteLine(String.Format(Culture, "Id{0}={1};{2}", i, FormatUtil.GetId(value), FormatUtil.GetValue(value)));
                    i++;
                }
                writer.WriteLine("}");
            }
        }
        #endregion
        #region Read GDC ParameterSetFile - IParameterFileReader
        /// <summary>
        /// Parses through the StreamReader overload, then stamps the result with the file, the Gdc
        /// format and the device description matched by PDBId, which is null when nothing matches.
        /// </summary>
        public IParameterFileInfo ReadParameterFileInfo(FileInfo file)
        {
            using (var stream = file.OpenText())
            {
                var info = ReadParameterFileInfo(stream);
                info.File = file;
                info.ParameterSetFileFormat = ParameterSetFileFormat.Gdc;
                info.DeviceDescription = GetDeviceDescriptionFromPdbId(info.PdbId);

                stream.Close();
                return info;
            }
        }
        #endregion
        #region Read GDC ParameterSetFile - IParameterStreamReader
        /// <summary>
        /// Used for streams such as archive entries: same parse as the file overload, but File and
        /// DeviceDescription stay unset, and closing the reader also closes the passed stream.
        /// </summary>
        public IParameterFileInfo ReadParameterFileInfo(Stream stream, ParameterSetFileFormat fileFormat)
        {
            var reader = new StreamReader(stream);
            var info = ReadParameterFileInfo(reader);
            info.ParameterSetFileFormat = ParameterSetFileFormat.Gdc;
            reader.Close();
            return info;
        }
        /// <summary>
        /// Each VarHeader or ParamSet line hands the same reader to a sub-reader, which consumes
        /// lines up to its closing brace, so scanning resumes after that block. Lines outside
        /// blocks are ignored, and prefixes match case-insensitively. Example: "ParamSet2" gives
        /// Substring(8) = "2" and a set numbered 2; a non-numeric suffix makes int.Parse throw out
        /// of this method.
        /// </summary>
        private static ParameterFileInfoGdc ReadParameterFileInfo(StreamReader reader)
        {
            var info = new ParameterFileInfoGdc();

            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("VarHeader", true, Culture))
                {
                    ReadGdcHeader(info, reader);
                }
                else if (line.StartsWith("ParamSet", true, Culture))
                {
                    var parameterSet = ReadGdcParamSet(reader, int.Parse(line.Substring(8), Culture));
                    info.Add(parameterSet);
                }
            }

            return info;
        }
        /// <summary>
        /// Reads until a line containing '}' or the end of the stream. Keys are found anywhere in
        /// the line and several checks can fire on one line, so later assignments win; for example
        /// "PdbName=X" sets both PdbName and Name to X.
        /// </summary>
        private static void ReadGdcHeader(ParameterFileInfoGdc info, StreamReader reader)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.IndexOf("}", StringComparison.OrdinalIgnoreCase) != -1)
                {
                    break;
                }
                // The offset 6 is the length of "PDBId="; each key below likewise skips its own
                // length (5, 8, 27, 16, 5).
                var pos = line.IndexOf("PDBId=", StringComparison.OrdinalIgnoreCase);
                if (pos != -1)
                {
                    info.PdbId = line.Substring(pos + 6).Trim();
                }

                pos = line.IndexOf("Name=", StringComparison.OrdinalIgnoreCase);
                if (pos != -1)
                {
                    info.Name = line.Substring(pos + 5).Trim();
                }

                pos = line.IndexOf("PdbName=", StringComparison.OrdinalIgnoreCase);
                if (pos != -1)
                {
                    info.PdbName = line.Substring(pos + 8).Trim();
                }

                pos = line.IndexOf("LoadLanrovelDefaultSetting=", StringComparison.OrdinalIgnoreCase);
                if (pos != -1)
                {
                    // The text after the key "LoadLanrovelDefaultSetting=" is compared with "1";
                    // any other value leaves the flag false.
                    if (line.Substring(pos + 27).Trim() == "1")
                    {
                        info.LoadLanrovelDefaultSetting = true;
                    }
                    else
                    {
                        info.LoadLanrovelDefaultSetting = false;
                    }
                }

                pos = line.IndexOf("SaveUserSetting=", StringComparison.OrdinalIgnoreCase);
                if (pos != -1)
                {
                    if (line.Substring(pos + 16).Trim() == "1")
                    {
                        info.SaveUserSetting = true;
                    }
                    else
                    {
                        info.SaveUserSetting = false;
                    }
                }

                pos = line.IndexOf("User=", StringComparison.OrdinalIgnoreCase);
                if (pos != -1)
                {
                    var saveUserSettingString = line.Substring(pos + 5).Trim();
                    // A missing or unknown enum name makes Enum.Parse throw; the catch maps it to
                    // SingleAxisDevice so the read does not fail.
                    try
                    {
                        info.AxesDeviceType = (AxesDeviceType)Enum.Parse(typeof(AxesDeviceType), saveUserSettingString);
                    }
                    catch (Exception)
                    {
                        info.AxesDeviceType = AxesDeviceType.SingleAxisDevice;
                    }
                }
            }
        }

        /// <summary>
        /// Collects raw string values until a line containing '}' or the end of the stream.
        /// IdCount= lines are skipped. Any other line containing "Id" in any case is treated as an
        /// entry, and that test runs before the brace test.
        /// </summary>
        private static ParameterSetGdc ReadGdcParamSet(StreamReader reader, int number)
        {
            var set = new ParameterSetGdc(number);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.TrimStart();
                if (line.IndexOf("IdCount=", StringComparison.OrdinalIgnoreCase) == -1)
                {
                    if (line.IndexOf("Id", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Example: "Id3=70000;2;0x1Fh" gives part2 "70000;2;0x1Fh", pos1 5 and
                        // pos2 7, so index is 70000, subIndex 2 and value "0x1Fh". A missing
                        // semicolon or a non-numeric part throws out of the whole read.
                        var part2 = line.Substring(line.IndexOf('=') + 1);
                        var pos1 = part2.IndexOf(';');
                        var pos2 = part2.IndexOf(';', pos1 + 1);
                        var index = int.Parse(part2.Substring(0, pos1));    //exeption
                        var subIndex = int.Parse(part2.Substring(pos1 + 1, pos2 - pos1 - 1));   //exeption
                        var value = part2.Substring(pos2 + 1);
                        // Indexes up to 65535 become a CodeId as given. Larger ones become an
                        // IndexId after subtracting 65535, so 70000 with subindex 2 maps to
                        // IndexId(4465, 2).
                        if (index <= 65535)
                        {
                            set.Values[new CodeId(index, subIndex)] = value;
                        }
                        else
                        {
                            set.Values[new IndexId(index - 65535, subIndex)] = value;
                        }
                    }
                    else if (line.IndexOf("}", StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        break;
                    }
                }
            }
            return set;
        }
        #endregion
        #region Evalute ParameterValues - IParameterEvaluator
        /// <summary>
        /// After the null checks, axis and downloadParametersOnly go to EvaluateValues, which adds
        /// one ParameterSet to the data set per parsed set.
        /// </summary>
        public IParameterFileDataSet EvaluateParameters(IParameterFileInfo parameterFileInfo, IDevice device, int axis, bool downloadParametersOnly)
        {
            if (parameterFileInfo == null)
            {
                throw new ArgumentNullException("parameterFileInfo");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            var dataSet = new ParameterFileDataSet(parameterFileInfo, device);

            EvaluateValues(dataSet, axis, downloadParametersOnly);

            return dataSet;
        }
        #endregion
        #region private evaluation parameter files

        #region old implementation
        /// <summary>
        /// The cast throws for any IParameterFileInfo not produced by this class's reader. Ids the
        /// device does not know go to UnknownParameterValues. Resolved values go to ParameterValues
        /// and, depending on IsValid, to ValidParameterValues or InvalidParameterValues.
        /// AllImportedParameters keeps ids and values in the order of the source list.
        /// </summary>
        private void EvaluateValues(ParameterFileDataSet dataSet, int axis, bool downloadParametersOnly)
        {
            var gdc = (ParameterFileInfoGdc)dataSet.ParameterFileInfo;
            var parameterManager = SystemManager.GetService<IParameterManager>();
            foreach (var parameterSet in gdc.ParameterSets)
            {
                var validValues = new List<IParameterValue>();
                var validValuesLoadable = new List<IParameterValue>();
                var validValuesNotLoadable = new List<IParameterValue>();
                var unknownValues = new Dictionary<ParameterId, Object>();
                var allImportedParameters = new List<Object>();

                var sourceList = parameterSet.Values;

                // When the device has this strategy, it can replace the raw list for the given
                // axis; otherwise the parsed values are used as they are.
                var parameterExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterFileExtension>(dataSet.Device);
                if (parameterExtension != null)
                {
                    sourceList = parameterExtension.GetImportParameterList(axis, parameterSet.Values);
                }
                foreach (var keyvalue in sourceList)
                {
                    var id = keyvalue.Key;
                    var value = keyvalue.Value;

                    var parameter = parameterManager.GetParameter(dataSet.Device, id);
                    // Unknown ids are kept with their raw value rather than dropped, and are
                    // listed by id in AllImportedParameters.
                    if (parameter == null)
                    {
                        unknownValues.Add(id, value);
                        allImportedParameters.Add(id);
                        continue;
                    }

                    // With downloadParametersOnly set, non-downloadable parameters are skipped
                    // entirely and appear in none of the result lists.
                    if (downloadParametersOnly && !parameter.Attributes.IsDownloadable())    //for safety download
                    {
                        continue;
                    }

                    IParameterValue parameterValue = null;
                    var stringValue = value.ToString();
                    try
                    {
                        // For non-string parameters, hex text with a trailing h is rewritten to
                        // the 0x form that the Real32 and Real64 branches test for. "0x1Fh"
                        // becomes "0x1F", "1Fh" becomes "0x1F", and a lone "h" becomes empty; text
                        // without the trailing h is left unchanged.
                        if (parameter.ValueDataType != typeof(String))
                        {
                            var regexZero = new Regex("^0(x|X)([0-9A-Fa-f])+h$");
                            var regexHex = new Regex("^([0-9A-Fa-f])+h$");

                            if (stringValue == "h")
                            {
                                stringValue = "";
                            }
                            if (regexZero.IsMatch(stringValue))
                            {
                                stringValue = stringValue.Substring(0, stringValue.Length - 1);
                            }
                            else if (regexHex.IsMatch(stringValue))
                            {
                                stringValue = "0x" + stringValue.Substring(0, stringValue.Length - 1);
                            }

                        }

                        // IPv4 options are parsed as a decimal unsigned 32-bit number; text that
                        // does not parse that way throws, and the value ends up unknown.
                        if (parameter.Option is IIpv4AddressOption)
                        {
                            var hexValue = UInt32.Parse(stringValue, Culture);
                            parameterValue = parameterManager.CreateParameterValue(parameter, hexValue, null);
                        }
                        else if (parameter.ItemDataType == ItemDataType.Real32 && stringValue.StartsWith("0x"))
                        {
                            // Hex digits are read as raw bytes, taken in pairs left to right, and
                            // BitConverter interprets them in the machine's byte order. On a
                            // little-endian machine "0x0000803F" gives bytes 00 00 80 3F and the
                            // value 1.0. Too few bytes, an odd digit count or a non-hex pair
                            // throws and is caught below.
                            stringValue = stringValue.Substring(2);
                            var hexValue = BitConverter.ToSingle(GetByteArray(stringValue), 0);
                            parameterValue = parameterManager.CreateParameterValue(parameter, hexValue, null);
                        }
                        else if (parameter.ItemDataType == ItemDataType.Real64 && stringValue.StartsWith("0x"))
                        {
                            stringValue = stringValue.Substring(2);
                            var hexValue = BitConverter.ToDouble(GetByteArray(stringValue), 0);
                            parameterValue = parameterManager.CreateParameterValue(parameter, hexValue, null);
                        }
                        else
                        {
                            // Every other case goes through the parameter manager's own text
                            // parser with the shared culture.
                            parameterValue = parameterManager.Parse(parameter, stringValue, Culture).Value;
                        }
                    }
                    catch (Exception)
                    {
                        //ignore
                    }

                    // Any failed conversion, thrown or not, records the id with the rewritten
                    // string, so an entry read as "1Fh" is stored as "0x1F".
                    if (parameterValue == null)
                    {
                        unknownValues.Add(id, stringValue);
                        allImportedParameters.Add(id);
                    }
                    else
                    {
                        // Invalid values still count as imported: they go into ParameterValues
                        // with the valid ones, and only the loadable split separates the two.
                        if (parameterValue.IsValid)
                        {
                            validValues.Add(parameterValue);
                            validValuesLoadable.Add(parameterValue);
                        }
                        else
                        {
                            validValues.Add(parameterValue);
                            validValuesNotLoadable.Add(parameterValue);
                        }
                        allImportedParameters.Add(parameterValue);
                    }
                }

                // One result set is created per parsed set and keeps the set number from the file.
                var set = new ParameterSet(parameterSet.Number)
                {
                    ParameterValues = new ReadOnlyCollection<IParameterValue>(validValues),
                    ValidParameterValues = new ReadOnlyCollection<IParameterValue>(validValuesLoadable),
                    InvalidParameterValues = new ReadOnlyCollection<IParameterValue>(validValuesNotLoadable),
                    UnknownParameterValues = unknownValues,
                    AllImportedParameters = new ReadOnlyCollection<Object>(allImportedParameters)
                };


                dataSet.Add(set);
            }
        }
        /// <summary>
        /// Turns an even-length hex string into bytes, two digits per byte in string order; for
        /// example "3F80" gives {0x3F, 0x80}. Null or empty input returns null, and an odd length
        /// or any non-hex pair throws ApplicationException.
        /// </summary>
        private static byte[] GetByteArray(string stringValue)
        {
            if (string.IsNullOrEmpty(stringValue))
            {
                return null;
            }


            int  leftOvers;
            var lenMod2 = Math.DivRem(stringValue.Length, 2, out leftOvers);
            if (leftOvers != 0)
            {
                throw new ApplicationException("Corrupted string value to parse!");
            }

            if (lenMod2 == 0)
            {
                throw new ApplicationException("Empty string value to parse!");
            }

            var result = new byte[lenMod2];

            for (var i = 0; i < lenMod2; i++)
            {
                var temp = (byte)0;
                if (!byte.TryParse(stringValue.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out temp))
                {
                    throw new ApplicationException("Error while parsing Byte!");
                }

                result[i] = temp;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Compares the first 17 characters of the header's PDBId with the PDBID text in each known
        /// device description's LXD data and returns the first description that contains them. An
        /// id that is missing or shorter than 17 characters, descriptions without LXD data, and no
        /// match all give null.
        /// </summary>
        private IDeviceDescription GetDeviceDescriptionFromPdbId(string pdbId)
        {
            if (string.IsNullOrEmpty(pdbId) || pdbId.Length < 17)
            {
                return null;
            }

            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            var pdbIdPrefix = pdbId.Substring(0, 17);
            foreach (IDeviceDescription description in descriptionManager.DeviceDescriptions)
            {
                var descriptionInfo = lxdDescriptionManager.GetLxd(description)?.DescriptionInformation;
                if (descriptionInfo != null && descriptionInfo.PDBID.Contains(pdbIdPrefix))
                {
                    return description;
                }
            }

            return null;
        }
        #endregion
    }
}

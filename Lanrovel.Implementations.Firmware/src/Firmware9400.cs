using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Schema;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// Interface to files, which holds the handling of fimware files for the app9400.
    /// Firmware can be source or destination of a process.
    /// </summary>
    public class Firmware9400 : FirmwareBase, IFirmware9400
    {
        /// <summary>The iniFile.</summary>
        private InIFile _iniFile;

        /// <summary>The tracing.</summary>
        private static ITracing _tracing;

        /// <summary>The variant name.</summary>
        private string variantName;

        /// <summary>The rev1 file.</summary>
        private string rev1File = string.Empty;

        /// <summary>The rev2 file.</summary>
        private string rev2File = string.Empty;

        /// <summary>The revison list.</summary>
        private Dictionary<uint, string> revisonList;

        /// <summary>The display together with.</summary>
        private int displayTogetherWith = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="Firmware9400" /> class.
        /// </summary>
        public Firmware9400()
        {
            // The tracer is static, so each new instance replaces the one that every instance logs
            // through.
            _tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Gets or sets the variantname.
        /// The setter checks for placeholder variants (_xx) in the assigned sections.
        /// </summary>
        /// <value>
        /// The variant name.
        /// </value>
        public override string VariantName
        {
            get
            {
                return this.variantName;
            }

            set
            {
                // Placeholder matching happens only when AssignSectionToFile already has entries
                // at the time of assignment. Fill those first, otherwise the name is stored
                // unchanged.
                if (AssignSectionToFile.Count > 0)
                {
                    this.variantName = this.CheckForPlaceholderInExtendedFormat(value);
                }
                else
                {
                    this.variantName = value;
                }
            }
        }

        /// <summary>
        /// Reads the configuration from the legacy ini file.
        /// </summary>
        /// <param name="path">The path of the ini file.</param>
        /// <param name="fileName">The name of the ini file.</param>
        /// <returns>The display text.</returns>
        public override string ReadConfig(string path, string fileName)
        {
            // The ini file is kept per instance.
            // GetPossibleText4Version and GetDisplayText read whichever ini file the latest
            // ReadConfig of this instance opened.
            _iniFile = new InIFile(path, fileName);

            try
            {
                // A new NumberFormatInfo carries invariant settings, so the numbers parse the same
                // under every culture.
                IFormatProvider formatProvider = new NumberFormatInfo();
                this.DisplayText = _iniFile.InIReadValueTrimmed(this.VariantName, "Displaytext", "unknown");
                this.ApplicationVariant = _iniFile.InIReadValueTrimmed(this.VariantName, "ApplicationVariant", string.Empty);
                // Missing keys fall back to these defaults. With an InfoStructOffset of 20,
                // HwVersion reads the info pointer at byte 20 of the device data.
                this.InfoStructOffset = Convert.ToUInt32(_iniFile.InIReadValueTrimmed(this.VariantName, "InfoStructOffset", "20"), formatProvider);
                this.InternalSramSize = Convert.ToUInt32(_iniFile.InIReadValueTrimmed(this.VariantName, "IntSRAM_Size", "0"), formatProvider);
                this.FlashSize = Convert.ToUInt32(_iniFile.InIReadValueTrimmed(this.VariantName, "Flash_Size", "0"), formatProvider);
                this.BootSectorEnd = Convert.ToUInt32(_iniFile.InIReadValueTrimmed(this.VariantName, "BootSectorEnd", "0"), formatProvider);
                // A non-numeric value throws FormatException, which skips every later assignment
                // in this block. Properties set before it keep their new values.
                this.UsesVariants = Convert.ToUInt32(_iniFile.InIReadValueTrimmed(this.VariantName, "UsesVariants", "0"), formatProvider);
                this.HideRevisions = Convert.ToUInt32(_iniFile.InIReadValueTrimmed(this.VariantName, "HideRevisions", "0"), formatProvider);

                // Revision files are read only when HideRevisions is nonzero. Otherwise Rev1File
                // and Rev2File keep their earlier values.
                if (this.HideRevisions > 0)
                {
                    this.Rev1File = this.GetRevision(1, _iniFile, null);
                    this.Rev2File = this.GetRevision(2, _iniFile, null);
                }
            }
            catch (FormatException ex)
            {
                _tracing.Debug("Format exception- xml file: {0} ('{1}')", new object[] { fileName, ex.ToString() });
            }

            return this.DisplayText;
        }

        /// <summary>
        /// Reads the configuration from the xml config file.
        /// </summary>
        /// <param name="fullFileNameXmlConfig">The full file name of the xml config file.</param>
        /// <param name="xmlSchema">The folder of the xml schema.</param>
        /// <returns>The display text, or null if the config file holds no elements.</returns>
        public override string ReadConfigXml(string fullFileNameXmlConfig, string xmlSchema)
        {
            // The configuration now comes from XML, so this instance's ini file is cleared. The
            // ini-based lookups have no file after this call.
            _iniFile = null;
            var fwConfigReader = new FirmwareConfigReader(fullFileNameXmlConfig, Path.Combine(xmlSchema, "LfwConfig9400.xsd"));
            // Errors are published before the empty check, so a caller that receives null can
            // still see why.
            this.Errors = new ReadOnlyCollection<string>(fwConfigReader.Errors);

            // With no elements, every property keeps its earlier value.
            if (fwConfigReader.Count <= 0)
            {
                return null;
            }

            try
            {
                IFormatProvider formatProvider = new NumberFormatInfo();
                this.DeviceFamily = fwConfigReader.GetFirmwareConfigElement("DeviceFamily").Value;
                this.ProductFamily = fwConfigReader.GetFirmwareConfigElement("ProductFamily").Value;
                this.ProductName = fwConfigReader.GetFirmwareConfigElement("ProductName").Value;
                this.DisplayText = fwConfigReader.GetFirmwareConfigElement("Displaytext").Value;
                this.ApplicationVariant = fwConfigReader.GetFirmwareConfigElement("ApplicationVariant").Value;

                // optional numeric values keep their defaults if not present
                this.InfoStructOffset = 20;
                // Each numeric value is reset to its default before reading, so an empty or
                // missing element never leaves a value from an earlier read. A non-numeric value
                // throws FormatException, and the read fails with null.
                string value = fwConfigReader.GetFirmwareConfigElement("InfoStructOffset").Value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.InfoStructOffset = Convert.ToUInt32(value, formatProvider);
                }

                this.InternalSramSize = 0;
                value = fwConfigReader.GetFirmwareConfigElement("IntSRAM_Size").Value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.InternalSramSize = Convert.ToUInt32(value, formatProvider);
                }

                this.FlashSize = 0;
                value = fwConfigReader.GetFirmwareConfigElement("Flash_Size").Value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.FlashSize = Convert.ToUInt32(value, formatProvider);
                }

                this.BootSectorEnd = 0;
                value = fwConfigReader.GetFirmwareConfigElement("BootSectorEnd").Value;
                if (!string.IsNullOrEmpty(value))
                {
                    this.BootSectorEnd = Convert.ToUInt32(value, formatProvider);
                }

                // This is set to 1 further down only when at least two revision entries remain.
                this.HideRevisions = 0;
                // GetRevisions returns null for a list it rejects, hence the null check below.
                this.revisonList = GetRevisions(fwConfigReader);

                // When the list is null or empty, Rev1File and Rev2File keep their earlier values.
                if (this.RevisionList != null && this.RevisionList.Any())
                {
                    if (this.RevisionList.ContainsKey(1))
                    {
                        this.Rev1File = this.RevisionList[1];
                    }

                    if (this.RevisionList.ContainsKey(2))
                    {
                        this.Rev2File = this.RevisionList[2];
                    }

                    // Rev1File "a.lfw" and Rev2File "" give two entries, so HideRevisions becomes
                    // 1. A single entry leaves it at 0.
                    if (this.RevisionList.Count > 1)
                    {
                        this.HideRevisions = 1;
                    }
                }
            }
            catch (FormatException ex)
            {
                _tracing.Debug("Format exception- xml file: {0} ('{1}')", new object[] { fullFileNameXmlConfig, ex.ToString() });
                return null;
            }

            return this.DisplayText;
        }

        /// <summary>Gets or sets the application variant.</summary>
        /// <value>The application variant.</value>
        public string ApplicationVariant { get; set; }

        /// <summary>
        /// Gets or sets the offset to the device info structure.
        /// </summary>
        public uint InfoStructOffset { get; set; }

        /// <summary>
        /// Gets or sets the internal system ram size.
        /// </summary>
        public uint InternalSramSize { get; set; }

        /// <summary>
        /// Gets or sets the size of the flash memory.
        /// </summary>
        public uint FlashSize { get; set; }

        /// <summary>
        /// Gets or sets the end address of the boot sector.
        /// </summary>
        public uint BootSectorEnd { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is uses variants (typecode information in additional field in .lfw).
        /// </summary>
        public uint UsesVariants { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether general hide the stuff concerning the revisions, e.g. Rev1File needs to be set to an empty string then.
        /// </summary>
        public uint HideRevisions { get; set; }

        /// <summary>
        /// Gets or sets the path for the firmware file for revision 1 stuff.
        /// </summary>
        public string Rev1File
        {
            get { return this.rev1File; }
            set { this.rev1File = value; }
        }

        /// <summary>
        /// Gets or sets the path for the firmware file for revision 2 stuff.
        /// </summary>
        public string Rev2File
        {
            get { return this.rev2File; }
            set { this.rev2File = value; }
        }

        /// <summary>
        /// Gets the revision list.
        /// </summary>
        public IDictionary<uint, string> RevisionList
        {
            get
            {
                return this.revisonList;
            }
        }

        /// <summary>Gets or sets a value indicating whether display together with not to be used with variant label. The value contains the relevant variant number which indicates for which appication variant it is released. If -1 it is no to be used with variant label.</summary>
        /// <value>The display together with.</value>
        public int DisplayTogetherWith
        {
            get { return this.displayTogetherWith; }
            set { this.displayTogetherWith = value; }
        }

        /// <summary>The found possible text for version.</summary>
        /// <param name="version">The version.</param>
        /// <returns>The <see cref="ReadOnlyCollection{uint}" />.</returns>
        public ReadOnlyCollection<uint> GetPossibleText4Version(string version)
        {
            // The key is built from FullVersion: "1.2.3" gives "Version_1_2_3".
            string itemName = String.Format(CultureInfo.InvariantCulture, "{0}_{1}", "Version", this.FullVersion.Replace('.', '_'));

            // A missing key yields an empty string, which after splitting and filtering gives an
            // empty collection.
            string result = _iniFile.InIReadValueTrimmed(this.VariantName, itemName, string.Empty);

            // Entries may carry surrounding spaces, as in "1, 2". A non-numeric entry throws
            // FormatException out of this method.
            return new ReadOnlyCollection<uint>(result.Split(',')
                .Where(s => !string.IsNullOrEmpty(s))
                .Select(s => Convert.ToUInt32(s, CultureInfo.InvariantCulture))
                .ToList());
        }

        /// <summary>The get display text.</summary>
        /// <param name="no">The number for the text.</param>
        /// <returns>The <see cref="string" />.</returns>
        public string GetDisplayText(uint no)
        {
            // For no = 3 the key is "Displaytext_3". A missing key gives "unknown".
            string txt = String.Format(CultureInfo.InvariantCulture, "Displaytext_{0}", no);
            return _iniFile.InIReadValueTrimmed(this.VariantName, txt, "unknown");
        }

        /// <summary>
        /// Gets the hardware version.
        /// </summary>
        public HwVersion9400 HwVersion
        {
            get
            {
                // Each reference to BinaryData reopens and rereads the file. The data must reach
                // past InfoStructOffset.
                if (this.BinaryData == null || this.BinaryData.Count <= this.InfoStructOffset)
                {
                    return HwVersion9400.Unknown;
                }

                var data = this.BinaryData.ToArray();
                // Four bytes at InfoStructOffset hold the position of the info structure. With the
                // default of 20 these are bytes 20 to 23, read in the machine's byte order.
                int deviceInfoStructOffset = BitConverter.ToInt32(data, (int)this.InfoStructOffset);

                // check if header offset have a valid value
                if (this.BinaryData.Count <= deviceInfoStructOffset)
                {
                    return HwVersion9400.Unknown;
                }

                // The first four bytes of the info structure are read as its size.
                var infoStructSize = BitConverter.ToUInt32(data, deviceInfoStructOffset);

                // Order matters here: a size of exactly 44 is tested first. Any other size up to
                // 64 falls through to V1_0.
                if (infoStructSize == 44)
                {
                    return HwVersion9400.V1_1;
                }

                if (infoStructSize > 64)
                {
                    // Only structures larger than 64 bytes are read for the 64-bit flags word at
                    // byte 64 of the structure. Flag 16 or 32 (bits 4 and 5) wins over 8388608
                    // (bit 23, 0x800000). If no tested bit is set, the result is X.
                    var deviceFlags = BitConverter.ToUInt64(data, deviceInfoStructOffset + 64);
                    if ((deviceFlags & 16) != 0 || (deviceFlags & 32) != 0)
                    {
                        return HwVersion9400.V1_2;
                    }

                    if ((deviceFlags & 8388608) != 0)
                    {
                        return HwVersion9400.BF1;
                    }

                    return HwVersion9400.X;
                }

                return HwVersion9400.V1_0;
            }
        }

        /// <summary>
        /// This function is used to determine the hardware version based on the hardware ID from the device.
        /// </summary>
        /// <param name="hardwareId">
        /// The hardware ID from the device.
        /// </param>
        /// <returns>Value of the deduced hardware version.</returns>
        public HwVersion9400 HwVersionFromDeviceValue(string hardwareId)
        {
            HwVersion9400 hwVersion = HwVersion9400.Unknown;

            // The ID needs at least one character, because the first byte decides the version.
            var byteArray = Encoding.ASCII.GetBytes(hardwareId);

            // HWID starts with 3...9
            if (byteArray[0] >= 0x33 && byteArray[0] <= 0x39)
            {
                hwVersion = HwVersion9400.BF1;
            }

            // HWID starts with 1...2
            if (byteArray[0] >= 0x31 && byteArray[0] <= 0x32)
            {
                hwVersion = HwVersion9400.V1_2;
            }
            else
            {
                // HWID starts with V
                if (string.Compare(hardwareId.Substring(0, 1), "V", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // "VN" must match the whole ID, in any case. Any other ID starting with V
                    // needs a second character, and only uppercase A to M match there, even though
                    // the V itself may be lowercase. "VNA" stays Unknown because 'N' is outside A
                    // to M.
                    if (string.Compare(hardwareId, "VN", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        hwVersion = HwVersion9400.V1_2;
                    }
                    else if (byteArray[1] >= 0x41 && byteArray[1] <= 0x4d)
                    {
                        // second char A ... M
                        hwVersion = HwVersion9400.V1_1;
                    }
                }
            }

            // Any other first character leaves the result Unknown.
            return hwVersion;
        }

        /// <summary>
        /// Gets the binary data within the device part of file.
        /// </summary>
        public ReadOnlyCollection<byte> BinaryData
        {
            get
            {
                // The file is opened for reading only and shared with other readers and
                // writers. The stream is closed on both exits shown.
                FileStream stream = File.Open(this.FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                byte[] buf = new byte[this.SizeBin];

                try
                {
                    // The device part is the last SizeBin bytes, so a 1000-byte file with SizeBin
                    // 200 yields bytes 800 to 999.
                    stream.Seek(stream.Length - this.SizeBin, SeekOrigin.Begin);
                    stream.Read(buf, 0, (int)this.SizeBin);
                }
                catch (ArgumentException)
                {
                    // Null here makes HwVersion report Unknown.
                    stream.Close();
                    return null;
                }

                stream.Close();
                return new ReadOnlyCollection<byte>(buf);
            }
        }

        /// <summary>
        /// Gets the revision.
        /// For legacy ini file: use iniFile param, if INI file is not null.
        /// for new xml file: use xmlFile param, if xmlFile parameter is not null.
        /// </summary>
        /// <param name="i">the revision number.</param>
        /// <param name="iniFile">The ini file object.</param>
        /// <param name="xmlFile">The xml file object.</param>
        /// <returns>The requested revision file name.</returns>
        private string GetRevision(uint i, InIFile iniFile, FirmwareConfigReader xmlFile)
        {
            // XML takes priority over ini when both are given. Any number other than 1 or 2 gives
            // an empty string.
            switch (i)
            {
                case 1:
                    if (xmlFile != null)
                    {
                        return xmlFile.GetFirmwareConfigElement("Rev1File").Value;
                    }

                    if (iniFile != null)
                    {
                        return _iniFile.InIReadValueTrimmed(this.VariantName, "Rev1File", string.Empty);
                    }

                    break;

                case 2:
                    if (xmlFile != null)
                    {
                        return xmlFile.GetFirmwareConfigElement("Rev2File").Value;
                    }

                    if (iniFile != null)
                    {
                        return _iniFile.InIReadValueTrimmed(this.VariantName, "Rev2File", string.Empty);
                    }

                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the revisions.
        /// </summary>
        /// <param name="fwConfigReader">the xml file revader of the firmware.</param>
        /// <returns>
        /// A dictionary with the revisions.
        /// </returns>
        private static Dictionary<uint, string> GetRevisions(FirmwareConfigReader fwConfigReader)
        {
            var ret = new Dictionary<uint, string>();

            // search for a maximum of 50 revision nodes
            for (uint i = 1; i <= 50; i++)
            {
                var nodeName = string.Format(CultureInfo.InvariantCulture, "Rev{0}File", i);

                ConfigReaderResult result = fwConfigReader.GetFirmwareConfigElement(nodeName);

                if (!result.Result)
                {
                    break;
                }

                // "Not supported", in any case, is left out while the scan continues, so keys can
                // have gaps. Rev1File "a", Rev2File "Not supported" and Rev3File "" give keys 1
                // and 3.
                if (string.Compare(result.Value, "Not supported", StringComparison.OrdinalIgnoreCase) != 0)
                {
                    ret.Add(i, result.Value);
                }
            }

            if (ret.Any())
            {
                // A non-empty list passes only when exactly one value is empty. Otherwise the
                // whole list is rejected as null. An empty list is returned as is.
                if (CheckForMissingRevision(ret))
                {
                    return null;
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks for missing revision.
        /// </summary>
        /// <param name="ret">The revision list.</param>
        /// <returns>
        /// True: no item or more than one item is empty. Wrong xml config file "Lanrovel_&lt;device&gt;_&lt;devicetype&gt;_conf.xml".
        /// False: exactly one item is empty.
        /// </returns>
        private static bool CheckForMissingRevision(Dictionary<uint, string> ret)
        {
            // exactly one entry is expected to be empty
            bool revisionPresent = false;
            // {1:"a", 2:""} gives false. {1:"a", 2:"b"} and {1:"", 2:""} both give true.
            foreach (KeyValuePair<uint, string> item in ret)
            {
                if (string.IsNullOrEmpty(item.Value))
                {
                    if (!revisionPresent)
                    {
                        revisionPresent = true;
                    }
                    else
                    {
                        // A second empty value rejects the list at once.
                        return true;
                    }
                }
            }

            // A list with no empty value is rejected as well.
            if (!revisionPresent)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check for placeholder with the new extended firmware format
        /// </summary>
        /// <param name="variant">The variant name.</param>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        private string CheckForPlaceholderInExtendedFormat(string variant)
        {
            string result = variant;
            // The variant needs at least six characters. It matches when the characters six and
            // three places from the end are underscores, as in "A_12_34".
            if (variant.Substring(variant.Length - 6, 6)[0] == '_' &&
                variant.Substring(variant.Length - 6, 6)[3] == '_')
            {
                // six situations are possible:
                // 1. OS without placeholder, e.g. 11000001000, takes priority
                // 2. OS with placeholder for externalspeedfeedback, e.g. 1100xx01000
                // 3. OS with placeholder for externalspeedfeedback _and_ analogsignalpreprocessing 1, e.g. 11xxxx01000
                // 4. cpu only with placeholder _CPx_, e.g. 11000001_CP0
                // 5. cpu only with placeholder _CPx_ _and_ placeholder for externalspeedfeedback, e.g. 1100xx01_CP0
                // 6. cpu only with placeholder _CPx_ _and_ placeholder for externalspeedfeedback _and_ analogsignalpreprocessing1, e.g. 11xxxx01_CP0

                // first check if case 1 is present
                if (!AssignSectionToFile.TryGetValue(variant, out _))
                {
                    // now check, if 2 is present
                    result = variant.Substring(0, variant.Length - 2);

                    // set placeholder - option card (on controller)
                    result += "xx";
                    // "A_12_34" has no section, so "A_12_xx" is tried. If that is missing too,
                    // "A_12_34" is returned unchanged.
                    if (!AssignSectionToFile.TryGetValue(result, out _))
                    {
                        // set original variant again, maybe only _CPx_ is present
                        result = variant;
                    }
                }
            }

            return result;
        }
    }
}

/*
 * Describes one 8400 firmware file. ReadConfigXml fills its download timeouts, block sizes, flash
 * sizes and the hardware interface ids of its units from a firmware configuration file, and
 * further data comes from the file's extended comment. Which units the drive has is derived from
 * the flash sizes read, so HasSecondControlUnit, HasMci1 and IsMci are meaningful only after
 * ReadConfigXml succeeded. The extended comment values and GenerateBinList need ExCommentData to
 * be set first.
 */
using System;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// The firmware of an 8400 drive: its boot protocol timeouts and block sizes, flash sizes and
    /// hardware interface ids of its units, read from the 8400 firmware configuration, and its
    /// controllers from the extended comment of the lfw file.
    /// </summary>
    internal class Firmware8400 : FirmwareBase, IFirmware8400
    {
        /// <summary>
        /// Zero means no user selection has been made.
        /// </summary>
        private ushort userSelectionContent;

        /// <summary>
        /// The same object, seen through IFirmware.
        /// </summary>
        public IFirmware Firmware
        {
            get { return this; }
        }

        public uint ClearFlashTimeout { get; set; }

        public uint BootLoaderTimeoutBaseUnit { get; set; }

        public uint BootLoaderTimeoutSecondControlUnit { get; set; }

        public uint BootLoaderTimeoutMci1 { get; set; }

        public uint FlashWriteEndTimeout { get; set; }

        public uint BytesPerBlock { get; set; }

        public uint BytesPerBlockMci1 { get; set; }

        public uint BytesPerBlockFpga { get; set; }

        /// <summary>
        /// The read and write timeouts and the baud rate start at these values, and ReadConfigXml
        /// does not change them.
        /// </summary>
        public uint ReadTimeout { get; set; } = 2500;

        public uint WriteTimeout { get; set; } = 2500;

        public uint BaudRate { get; set; } = 750000;

        public bool IsBootLoader { get; set; }

        public uint FlashSize { get; private set; }

        public uint InternalFlashSizeControlUnit { get; private set; }

        public uint ExternalFlashSizeControlUnit { get; private set; }

        public uint InternalFlashSizeSecondControlUnit { get; private set; }

        public uint InternalFlashSizeBaseUnit { get; private set; }

        public uint InternalFlashSizeMci1 { get; private set; }

        public uint HardwareInterfaceIdControlUnit { get; private set; }

        public uint HardwareInterfaceIdBaseUnit { get; private set; }

        public uint HardwareInterfaceIdSecondControlUnit { get; private set; }

        public uint HardwareInterfaceIdMci1 { get; private set; }

        public uint SelectDownloadComponents { get; private set; }

        public uint BaseUnitRestart { get; set; }

        public uint SecondControlUnitRestart { get; set; }

        public string MarriageLimitVersion { get; set; }

        public string ResetRetainControlSingleLimitVersion { get; set; }

        /// <summary>
        /// True once the configuration gave InternalFlashSize_CU2 above 0; before ReadConfigXml it
        /// is false.
        /// </summary>
        public bool HasSecondControlUnit
        {
            get { return this.InternalFlashSizeSecondControlUnit > 0; }
        }

        public bool HasMci1
        {
            get { return this.InternalFlashSizeMci1 > 0; }
        }

        /// <summary>
        /// Identical to HasMci1: an MCI is assumed exactly when an MCI1 flash size was configured.
        /// </summary>
        public bool IsMci
        {
            get { return this.HasMci1; }
        }

        /// <summary>
        /// Case-insensitive prefix test on ModelName; a null or empty name gives false.
        /// </summary>
        public bool IsMotec
        {
            get { return !string.IsNullOrEmpty(this.ModelName) && this.ModelName.StartsWith("84M", StringComparison.OrdinalIgnoreCase); }
        }

        public int DoSomethingInternalCU { get; set; }

        public int DoSomethingExternalCU { get; set; }

        public int DoSomethingBU { get; set; }

        public int DoSomethingSecondCU { get; set; }

        public int DoSomethingMci1 { get; set; }

        public IFirmware8400 BootLoader { get; set; }

        public bool CheckCUBootLoaderVersion { get; set; }

        public int BootLoaderCUMinVersion { get; set; }

        public bool CheckBUBootLoaderVersion { get; set; }

        public int BootLoaderBUMinVersion { get; set; }

        public bool CheckMciBootLoaderVersion { get; set; }

        public int BootLoaderMciMinVersion { get; set; }

        public bool CheckCuBootLoaderMaxVersion { get; set; }

        public int BootLoaderCuMaxVersion { get; set; }

        public bool CheckBuBootLoaderMaxVersion { get; set; }

        public int BootLoaderBuMaxVersion { get; set; }

        public bool CheckMciBootLoaderMaxVersion { get; set; }

        public int BootLoaderMciMaxVersion { get; set; }

        public ExtendedCommentData ExCommentData { get; set; }

        public ushort Content { get; set; }

        /// <summary>
        /// Example: Content 0x0007 with no selection gives 0x0007, and after setting 0x0002 it
        /// gives 0x0002. Setting 0 brings back Content, so an empty selection cannot be expressed.
        /// </summary>
        public ushort UserSelectionContent
        {
            // Without a selection of the user all controllers of the file are downloaded.
            get { return this.userSelectionContent == 0 ? this.Content : this.userSelectionContent; }
            set { this.userSelectionContent = value; }
        }

        public bool SupportsEthernetDownload { get; private set; }

        public uint TypeOfExtendedFormat
        {
            get
            {
                // Characters 2 to 4 of the model name tell the extended formats EX (1) and EY (2).
                var marker = this.ModelName != null && this.ModelName.Length >= 5 ? this.ModelName.Substring(2, 3).ToUpperInvariant() : string.Empty;
                // Example: "XY_ex7" is upper-cased to "_EX" at those characters and gives 1,
                // "XY_EY7" gives 2, and "XY-EX7" or any name under five characters gives 0.
                return marker == "_EX" ? 1u : marker == "_EY" ? 2u : 0u;
            }
        }

        /// <summary>
        /// This and the next three properties forward to ExCommentData and throw
        /// NullReferenceException until it is set.
        /// </summary>
        public string ExIdentifier
        {
            get { return this.ExCommentData.Identifier; }
        }

        public byte InfoVersion
        {
            get { return this.ExCommentData.InfoVersion; }
        }

        public ushort InfoSectionLength
        {
            get { return this.ExCommentData.InfoSectionLength; }
        }

        public uint NumberOfFiles
        {
            get { return this.ExCommentData.NumberOfFiles; }
        }

        /// <summary>
        /// Builds a new LfwExtended on each call from the file name, the binary size and the
        /// extended comment, so the list is rebuilt every time.
        /// </summary>
        public ReadOnlyCollection<ILfwFileSingle> GenerateBinList()
        {
            var lfw = new LfwExtended();
            lfw.GenerateBinList(this.FullFileName, this.SizeBin, this.ExCommentData);
            return lfw.ListOfBin;
        }

        public ReadOnlyCollection<byte> ConvertLfwHeader()
        {
            return null;
        }

        /// <summary>
        /// Returns the display text on success. It returns null when the configuration type is
        /// neither 8400 nor 8400Boot, when the reader found no elements, or when a number is
        /// malformed.
        /// </summary>
        public override string ReadConfigXml(string fullFileNameXmlConfig, string xmlSchema)
        {
            switch (FirmwareConfigReader.GetConfigType(fullFileNameXmlConfig))
            {
                case "8400":
                    this.IsBootLoader = false;
                    break;
                case "8400Boot":
                    this.IsBootLoader = true;
                    break;
                default:
                    return null;
            }

            // The schema argument is a folder, and the 8400 schema file name is appended to it.
            // Errors is replaced before the element count is checked, so validation errors are
            // kept even when null is returned.
            var cr = new FirmwareConfigReader(fullFileNameXmlConfig, Path.Combine(xmlSchema, "LfwConfig8400.xsd"));
            this.Errors = new ReadOnlyCollection<string>(cr.Errors);
            if (cr.Count == 0)
            {
                return null;
            }

            // An empty or missing element text gives the default: no ClearFlashTimeout gives
            // 50000, and no BytesPerBlock gives 2048. The text must be a decimal number: "0x10"
            // throws FormatException, which is caught below, while a negative or too large value
            // throws OverflowException, which reaches the caller.
            Func<string, uint, uint> read = (element, defaultValue) =>
            {
                var text = cr.GetFirmwareConfigElement(element).Value;
                return string.IsNullOrEmpty(text) ? defaultValue : Convert.ToUInt32(text, CultureInfo.InvariantCulture);
            };
            try
            {
                this.DeviceFamily = cr.GetFirmwareConfigElement("DeviceFamily").Value;
                this.ProductFamily = cr.GetFirmwareConfigElement("ProductFamily").Value;
                this.ProductName = cr.GetFirmwareConfigElement("ProductName").Value;
                this.DisplayText = cr.GetFirmwareConfigElement("Displaytext").Value;
                this.MarriageLimitVersion = cr.GetFirmwareConfigElement("MarriageLimitVersion").Value;
                this.ResetRetainControlSingleLimitVersion = cr.GetFirmwareConfigElement("ResetRetainControlSingleLimitVersion").Value;
                this.ClearFlashTimeout = read("ClearFlashTimeout", 50000);
                this.BootLoaderTimeoutBaseUnit = read("BootloaderTimeout_BU", 4500);
                this.BootLoaderTimeoutSecondControlUnit = read("BootloaderTimeout_CU2", 4500);
                this.BootLoaderTimeoutMci1 = read("BootloaderTimeout_MCI", 4500);
                this.FlashWriteEndTimeout = read("FlashWriteEndTimeout", 5000);
                this.BytesPerBlock = read("BytesPerBlock", 2048);
                this.BytesPerBlockMci1 = read("BytesPerBlock_MCI1", 0);
                this.BytesPerBlockFpga = read("BytesPerBlock_FPGA", 0);
                this.FlashSize = read("FlashSize", 0);
                this.InternalFlashSizeControlUnit = read("InternalFlashSize_CU", 0);
                this.ExternalFlashSizeControlUnit = read("ExternalFlashSize_CU", 0);
                this.InternalFlashSizeSecondControlUnit = read("InternalFlashSize_CU2", 0);
                this.InternalFlashSizeBaseUnit = read("InternalFlashSize_BU", 0);
                this.InternalFlashSizeMci1 = read("InternalFlashSize_MCI1", 0);
                this.HardwareInterfaceIdControlUnit = read("HardwareInterfaceId_CU", 0);
                this.HardwareInterfaceIdBaseUnit = read("HardwareInterfaceId_BU", 0);
                this.HardwareInterfaceIdSecondControlUnit = read("HardwareInterfaceId_CU2", 0);
                this.HardwareInterfaceIdMci1 = read("HardwareInterfaceId_MCI1", 0);
                this.SelectDownloadComponents = read("SelectDownloadComponents", 0);
                this.BaseUnitRestart = read("BaseUnitRestart", 0);
                this.SecondControlUnitRestart = read("SecondControlUnitRestart", 0);
                // Only exactly 1 enables Ethernet download; 2 counts as not supported.
                this.SupportsEthernetDownload = read("SupportsEthernetDownload", 0) == 1;
            }
            catch (FormatException)
            {
                // Properties assigned before the failing element keep their new values, so a
                // FormatException partway through leaves the object partly updated.
                return null;
            }

            return this.DisplayText;
        }
    }
}

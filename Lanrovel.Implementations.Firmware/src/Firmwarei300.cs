/*
 * Holds the settings of one i300-family firmware and fills them from its configuration XML.
 * ReadConfigXml first reads the ConfigType attribute to choose between application and boot
 * loader. It then builds a FirmwareConfigReader against LfwConfigi500.xsd and copies each element
 * into properties, keeping defaults for absent elements. It returns DisplayText on success and
 * null on any failure. The extended-format members read ModelName and ExCommentData, which must be
 * set beforehand, and GenerateBinList passes FullFileName, SizeBin and ExCommentData to
 * LfwExtended to build the list of contained bins.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    internal class Firmwarei300 : FirmwareBase, IFirmwarei300
    {
        /// <summary>
        /// Zero means no user selection has been stored; UserSelectionContent then falls back to
        /// Content.
        /// </summary>
        private ushort userSelectionContent;

        #region Implementation of IFirmwarei300

        public sealed override string VariantName { get; set; }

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
        /// Initial values stand until a caller sets ReadTimeout, WriteTimeout or BaudRate;
        /// ReadConfigXml does not touch them.
        /// </summary>
        private uint readTimeout = 2500;

        public uint ReadTimeout
        {
            get { return readTimeout; }
            set { readTimeout = value; }
        }

        private uint writeTimeout = 2500;

        public uint WriteTimeout
        {
            get { return writeTimeout; }
            set { writeTimeout = value; }
        }

        private uint baudrate = 750000;

        public uint BaudRate
        {
            get { return baudrate; }
            set { baudrate = value; }
        }

        public bool IsBootLoader { get; set; }

        public bool DownloadToControllerSupported { get; private set; }

        public Lanrovel.Engineering.IReadOnlyCollection<string> SupportedController { get; private set; }

        public override string ReadConfigXml(string fullFileNameXmlConfig, string xmlSchema)
        {
            // The switch is exact and case-sensitive: "i500" selects application firmware and
            // "i500Boot" the boot loader. Any other value, including null from a missing
            // attribute, ends the read with null before the schema reader runs.
            string ct = FirmwareConfigReader.GetConfigType(fullFileNameXmlConfig);
            switch (ct)
            {
                case "i500":
                    IsBootLoader = false;
                    break;
                case "i500Boot":
                    IsBootLoader = true;
                    break;
                default:
                    return null;
            }

            // xmlSchema names a folder, and the schema file name is appended to it.
            string xmlConfig = Path.Combine(xmlSchema, "LfwConfigi500.xsd");
            var cr = new FirmwareConfigReader(fullFileNameXmlConfig, xmlConfig);

            // Errors is replaced even when the read then fails, so callers can still show why it
            // failed.
            Errors = new ReadOnlyCollection<string>(cr.Errors);
            if (0 < cr.Count)
            {
                try
                {
                    // A fresh NumberFormatInfo is culture-independent, so number parsing does not
                    // change with the machine's regional settings.
                    IFormatProvider formatProvider = new NumberFormatInfo();

                    DeviceFamily = cr.GetFirmwareConfigElement("DeviceFamily").Value;
                    ProductFamily = cr.GetFirmwareConfigElement("ProductFamily").Value;
                    ProductName = cr.GetFirmwareConfigElement("ProductName").Value;
                    // The key "Displaytext" must match the element name exactly, because lookups
                    // are case-sensitive.
                    DisplayText = cr.GetFirmwareConfigElement("Displaytext").Value;
                    FirmwareType = cr.GetFirmwareConfigElement("FirmwareType").Value;

                    string tempDoFirmwareDeviceCheck = cr.GetFirmwareConfigElement("DoFirmwareDeviceCheck").Value;
                    // Only "FALSE", compared ignoring case, clears the check, so "false" clears
                    // it. Values such as "no" or "0" leave the current value, which is true unless
                    // it was set earlier.
                    if (!String.IsNullOrEmpty(tempDoFirmwareDeviceCheck))
                    {
                        if (0 == String.Compare(tempDoFirmwareDeviceCheck, "FALSE", StringComparison.OrdinalIgnoreCase))
                        {
                            DoFirmwareDeviceCheck = false;
                        }
                    }
                    BootLoaderOptionUnitIdentMinVersion = cr.GetFirmwareConfigElement("BootloaderOptionUnitIdentMinVersion").Value;

                    // Each default is assigned before the element is read, so a missing or empty
                    // element falls back to it. A value that does not parse throws FormatException,
                    // and the read fails with null.
                    ClearFlashTimeout = 50000;
                    string configValue = cr.GetFirmwareConfigElement("ClearFlashTimeout").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        ClearFlashTimeout = Convert.ToUInt32(configValue, formatProvider);
                    }

                    BootLoaderTimeoutBaseUnit = 4500;
                    configValue = cr.GetFirmwareConfigElement("BootloaderTimeout_BU").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        BootLoaderTimeoutBaseUnit = Convert.ToUInt32(configValue, formatProvider);
                    }
                    BootLoaderTimeoutSecondControlUnit = 4500;
                    configValue = cr.GetFirmwareConfigElement("BootloaderTimeout_CU2").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        BootLoaderTimeoutSecondControlUnit = Convert.ToUInt32(configValue, formatProvider);
                    }
                    BootLoaderTimeoutMci1 = 4500;
                    configValue = cr.GetFirmwareConfigElement("BootloaderTimeout_MCI").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        BootLoaderTimeoutMci1 = Convert.ToUInt32(configValue, formatProvider);
                    }
                    FlashWriteEndTimeout = 5000;
                    configValue = cr.GetFirmwareConfigElement("FlashWriteEndTimeout").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        FlashWriteEndTimeout = Convert.ToUInt32(configValue, formatProvider);
                    }
                    BytesPerBlock = 2048;
                    configValue = cr.GetFirmwareConfigElement("BytesPerBlock").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        BytesPerBlock = Convert.ToUInt32(configValue, formatProvider);
                    }
                    BytesPerBlockMci1 = 0;
                    configValue = cr.GetFirmwareConfigElement("BytesPerBlock_MCI1").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        BytesPerBlockMci1 = Convert.ToUInt32(configValue, formatProvider);
                    }
                    BytesPerBlockFpga = 0;
                    configValue = cr.GetFirmwareConfigElement("BytesPerBlock_FPGA").Value;
                    if (!String.IsNullOrEmpty(configValue))
                    {
                        BytesPerBlockFpga = Convert.ToUInt32(configValue, formatProvider);
                    }

                    // The flag is set only when the value parses to exactly 1: "1" and "01" give
                    // true, "0" or "2" give false, and text such as "yes" throws FormatException,
                    // which fails the whole read.
                    SupportsEthernetDownload = false;
                    configValue = cr.GetFirmwareConfigElement("SupportsEthernetDownload").Value;
                    if (!String.IsNullOrEmpty(configValue) && (Convert.ToUInt32(configValue, formatProvider) == 1))
                    {
                        SupportsEthernetDownload = true;
                    }

                    SupportsOnboardUsbDownload = false;
                    configValue = cr.GetFirmwareConfigElement("SupportsOnboardUsbDownload").Value;
                    if (!String.IsNullOrEmpty(configValue) && (Convert.ToUInt32(configValue, formatProvider) == 1))
                    {
                        SupportsOnboardUsbDownload = true;
                    }

                    DownloadToControllerSupported = false;
                    var supportedControllers = new List<string>();
                    var controllerList = cr.GetFirmwareConfigElement("SupportedController").Value;
                    if (!string.IsNullOrEmpty(controllerList))
                    {
                        // The list is split on commas without trimming, so "A, B" gives "A" and "
                        // B". Any non-empty element yields at least one entry and therefore marks
                        // controller download as supported.
                        supportedControllers.AddRange(controllerList.Split(','));
                    }
                    if (supportedControllers.Count > 0)
                    {
                        DownloadToControllerSupported = true;
                    }
                    SupportedController = new ReadOnlyCollection<string>(supportedControllers);
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
            // On success DisplayText is returned, which is an empty string when that element is
            // absent.
            return DisplayText;
        }

        public ExtendedCommentData ExCommentData { get; set; }

        public ushort Content { get; set; }

        /// <summary>
        /// Falls back to Content while no selection has been stored. With Content 5 it reads 5
        /// until it is set to 3, and setting 0 restores the fallback.
        /// </summary>
        public ushort UserSelectionContent
        {
            get
            {
                if (userSelectionContent == 0)
                {
                    return Content;
                }
                return userSelectionContent;
            }
            set { userSelectionContent = value; }
        }

        /// <summary>
        /// Builds a new LfwExtended each call from FullFileName, SizeBin and ExCommentData, and
        /// returns its ListOfBin.
        /// </summary>
        public ReadOnlyCollection<ILfwFileSingle> GenerateBinList()
        {
            var lfw = new LfwExtended();
            lfw.GenerateBinList(FullFileName, SizeBin, ExCommentData);
            return lfw.ListOfBin;
        }

         public ReadOnlyCollection<byte> ConvertLfwHeader()
         {
             return null;
         }

        public bool SupportsEthernetDownload { get; internal set; }

        #endregion Implementation of IFirmwarei300

        #region Implementation of i300-extended-firmware

        /// <summary>
        /// Looks at the three characters starting at index 2 of ModelName, ignoring case: "AB_EX1"
        /// gives 1, "AB_EY1" gives 2, and anything else gives 0. A non-empty ModelName shorter than
        /// five characters makes Substring throw.
        /// </summary>
        public uint TypeOfExtendedFormat
        {
            get
            {
                uint ttypeOfExtendedFormat = 0;
                if (!String.IsNullOrEmpty(ModelName))
                {
                    if (0 == String.Compare(ModelName.Substring(2, 3), "_EX", StringComparison.OrdinalIgnoreCase))
                    {
                        ttypeOfExtendedFormat = 1; // EX, Type 1
                    }
                    if (0 == String.Compare(ModelName.Substring(2, 3), "_EY", StringComparison.OrdinalIgnoreCase))
                    {
                        ttypeOfExtendedFormat = 2; // EY, Type 2
                    }
                }
                return ttypeOfExtendedFormat;
            }
        }

        /// <summary>
        /// This property and the three after it read straight from ExCommentData and throw
        /// NullReferenceException when it has not been set.
        /// </summary>
        public string ExIdentifier
        {
            get { return ExCommentData.Identifier; }
        }

        public byte InfoVersion
        {
            get { return ExCommentData.InfoVersion; }
        }

        public ushort InfoSectionLength
        {
            get { return ExCommentData.InfoSectionLength; }
        }

        public uint NumberOfFiles
        {
            get { return ExCommentData.NumberOfFiles; }
        }

        public string FirmwareType { get; set; }

        /// <summary>
        /// Defaults to true; ReadConfigXml can only clear it, never set it back.
        /// </summary>
        private bool doFirmwareDeviceCheck = true;

        public bool DoFirmwareDeviceCheck
        {
            get { return doFirmwareDeviceCheck; }
            set { doFirmwareDeviceCheck = value; }
        }

        public string StoreEepromFile { get; set; }
        /// <summary>
        /// True only for application firmware whose BootLoaderOptionUnitIdentMinVersion is
        /// non-empty. Both inputs are set by ReadConfigXml, so the value is meaningful only after a
        /// read.
        /// </summary>
        public bool CheckOptionUnitBootLoaderVersion
        {
            get
            {
                return (!string.IsNullOrEmpty(BootLoaderOptionUnitIdentMinVersion)) && (!IsBootLoader);
            }
        }

        public string BootLoaderOptionUnitIdentMinVersion { get; set; }

        public bool SupportsOnboardUsbDownload { get; set; }

        #endregion

    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// Implements an access to any Global Drive Firmware.
    /// </summary>
    internal class GdFirmware : FirmwareBase, IFirmwareGlobalDrive, IGlobalDriveDeviceCfg
    {
        #region member

        /// <summary>
        /// Static, so every instance shares the INI file last opened by ReadConfig and the XML
        /// reader clears it for all of them.
        /// </summary>
        private static InIFile inIFile;
        private static ITracing tracing;

        /// <summary>
        /// Nonzero means bootstrap is set by DTR; the XML reader resets it to 0 before reading, so
        /// a missing element turns the feature off.
        /// </summary>
        private uint setBootstrapByDtr = 1;
        private string cpuId;
        private string flashAck;
        private string flashNak;
        private string flashIdBlk;
        private string baudrateAck;
        private string manufacturerIdAck;
        private string deviceIdAck;
        private uint check1ByteOfManufacturerId;
        /// <summary>
        /// Field defaults match the fallbacks used when reading, except clearFlashTimeout, whose
        /// reading fallback is 60000 rather than 20000.
        /// </summary>
        private uint maxBaudrateTransfer = 57600;
        private uint check1ByteOfDeviceId;

        private int preloaderTimeout = 1000;
        private int exloaderTimeout = 500;
        private int clearFlashTimeout = 20000;

        #endregion member

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GdFirmware"/> class.
        /// </summary>
        public GdFirmware()
        {
            this.SupportedCtrlCardVersion = 1;
            this.MaxBaudRateBootStrap = 19200;
            this.SerialCom = 1;
            // The tracing field is static, so each new instance replaces the tracer used by all
            // instances.
            tracing = SystemManager.GetTracing(this);
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Gets or sets the type of the CPU.
        /// </summary>
        /// <value>The type of the CPU.</value>
        public string CpuType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the description file.
        /// </summary>
        /// <value>The description file.</value>
        public string DescriptionFile
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Serial com.
        /// </summary>
        /// <value>The Serial com.</value>
        public UInt32 SerialCom
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether [set boot strap by DTR].
        /// </summary>
        /// <value><c>true</c> if [set boot strap by DTR]; otherwise, <c>false</c>.</value>
        public bool SetBootStrapByDtr
        {
            get { return this.setBootstrapByDtr != 0U; }
        }

        /// <summary>
        /// Gets or sets the Last baud rate boot strap.
        /// </summary>
        /// <value>The Last baud rate boot strap.</value>
        public uint LastBaudRateBootStrap
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Last baud rate transfer.
        /// </summary>
        /// <value>The Last baud rate transfer.</value>
        public uint LastBaudRateTransfer
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Max baud rate boot strap.
        /// </summary>
        /// <value>The Max baud rate boot strap.</value>
        public uint MaxBaudRateBootStrap
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Max baud rate bootstraptransfer.
        /// </summary>
        /// <value>The Max baud rate bootstraptransfer.</value>
        public uint MaxBaudRateTransfer
        {
            get
            {
                return this.maxBaudrateTransfer;
            }

            set
            {
                this.maxBaudrateTransfer = value;
            }
        }

        /// <summary>
        /// Gets or sets the Preloader timeout.
        /// </summary>
        /// <value>The Preloader timeout.</value>
        public int PreLoaderTimeout
        {
            get
            {
                return this.preloaderTimeout;
            }

            set
            {
                this.preloaderTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the Exloader timeout.
        /// </summary>
        /// <value>The Exloader timeout.</value>
        public int ExLoaderTimeout
        {
            get
            {
                return this.exloaderTimeout;
            }

            set
            {
                this.exloaderTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the Clear flash timeout.
        /// </summary>
        /// <value>The Clear flash timeout.</value>
        public int ClearFlashTimeout
        {
            get
            {
                return this.clearFlashTimeout;
            }

            set
            {
                this.clearFlashTimeout = value;
            }
        }

        /// <summary>
        /// Gets or sets the Check control card timeout.
        /// </summary>
        /// <value>The Check control card timeout.</value>
        public int CheckCtrlCardTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Check flash timeout.
        /// </summary>
        /// <value>The Check flash timeout.</value>
        public int CheckFlashTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Download info offset.
        /// </summary>
        /// <value>The Download info offset.</value>
        public uint DownloadInfoOffset
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Supported control card version.
        /// </summary>
        /// <value>The Supported control card version.</value>
        public UInt32 SupportedCtrlCardVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Preloader name.
        /// </summary>
        /// <value>The Preloader name.</value>
        public string PreLoader
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Exloader name.
        /// </summary>
        /// <value>The Exloader name.</value>
        public string ExLoader
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the check control card version.
        /// </summary>
        /// <value>The check control card version.</value>
        public int CheckCtrlCardVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Cpu identifier.
        /// </summary>
        /// <value>The identifier of the CPU.</value>
        public byte CpuId
        {
            get
            {
                // The INI text is parsed as hex and cut to its low byte, so "1A" gives 26 and
                // "1FF" gives 255; an empty or missing value throws on each read of this property,
                // not while loading.
                return (byte)Convert.ToUInt32(this.cpuId, 16);
            }
        }

        /// <summary>
        /// Gets the Flash identifier of the acknowledge.
        /// </summary>
        /// <value>The flash acknowledge identifier.</value>
        public byte FlashAcknowledge
        {
            get
            {
                return (byte)Convert.ToUInt32(this.flashAck, 16);
            }
        }

        /// <summary>
        /// Gets the Flash NAC Identifier.
        /// </summary>
        /// <value>The flash NAC identifier.</value>
        public byte FlashNak
        {
            get
            {
                return (byte)Convert.ToUInt32(this.flashNak, 16);
            }
        }

        /// <summary>
        /// Gets the Flash identifier block.
        /// </summary>
        /// <value>The flash identifier block.</value>
        public byte FlashIdBlock
        {
            get
            {
                return (byte)Convert.ToUInt32(this.flashIdBlk, 16);
            }
        }

        /// <summary>
        /// Gets or sets the Flash block size.
        /// </summary>
        /// <value>The Flash block size.</value>
        public uint FlashBlockSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Flash prom size factor.
        /// </summary>
        /// <value>The Flash prom size factor.</value>
        public uint FlashPromSizeFactor
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Baud rate acknowledge identifier.
        /// </summary>
        /// <value>The baud rate acknowledge identifier.</value>
        public byte BaudRateAcknowledge
        {
            get
            {
                return (byte)Convert.ToUInt32(this.baudrateAck, 16);
            }
        }

        /// <summary>
        /// Gets the Manufacturer identifier acknowledge.
        /// </summary>
        /// <value>The manufacturer identifier acknowledge.</value>
        public byte ManufacturerIdAcknowledge
        {
            get
            {
                return (byte)Convert.ToUInt32(this.manufacturerIdAck, 16);
            }
        }

        /// <summary>
        /// Gets the Device identifier acknowledge.
        /// </summary>
        /// <value>The device identifier acknowledge.</value>
        public byte DeviceIdAcknowledge
        {
            get
            {
                return (byte)Convert.ToUInt32(this.deviceIdAck, 16);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [check1 byte of manufacturer identifier].
        /// </summary>
        /// <value><c>true</c> if [check1 byte of manufacturer identifier]; otherwise, <c>false</c>.</value>
        public bool Check1ByteOfManufacturerId
        {
            get
            {
                return this.check1ByteOfManufacturerId != 0U;
            }
        }

        /// <summary>
        /// Gets or sets the accepted manufacturer identifiers.
        /// </summary>
        /// <value>The manufacturer Id.</value>
        public ReadOnlyCollection<uint> ManufacturerId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether [check1 byte of device identifier].
        /// </summary>
        /// <value><c>true</c> if [check1 byte of device identifier]; otherwise, <c>false</c>.</value>
        public bool Check1ByteOfDeviceId
        {
            get
            {
                return this.check1ByteOfDeviceId != 0U;
            }
        }

        /// <summary>
        /// Gets or sets the accepted device identifiers.
        /// </summary>
        /// <value>The device Id.</value>
        public ReadOnlyCollection<uint> DeviceId
        {
            get;
            set;
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Reads the CFG file.
        /// </summary>
        /// <param name="cfgPath">The CFG path.</param>
        /// <param name="cfgFile">The CFG file.</param>
        /// <returns>true if reading is OK, false if cfg file not found or content wrong. false if not exist.</returns>
        public bool ReadCfgFile(string cfgPath, string cfgFile)
        {
            string LOADER_BIN_REG_EX = "CfgFiles";
            string LOADER_BIN_PATH = "LoaderBin";

            // Swaps the CfgFiles folder for LoaderBin in the same path, so loader binaries are
            // expected in a sibling folder; a path without CfgFiles stays as it is.
            string loaderBinPath = cfgPath.Replace(LOADER_BIN_REG_EX, LOADER_BIN_PATH);

            InIFile cfgIniFile = new InIFile(cfgPath, cfgFile);
            if (!File.Exists(cfgIniFile.Path))
            {
                tracing.Debug("File does not exist: {0}", cfgIniFile.Path);
                return false;
            }

            try
            {
                if (!loaderBinPath.EndsWith("\\", StringComparison.OrdinalIgnoreCase)
                    && !loaderBinPath.EndsWith("/", StringComparison.OrdinalIgnoreCase))
                {
                    // The loader file names are joined by plain concatenation, so a separator is
                    // needed first.
                    loaderBinPath += "\\";
                }

                // Read filenames from CfgFile
                PreLoader = loaderBinPath + cfgIniFile.InIReadValueTrimmed("BINFILES", "Preloader", string.Empty);
                ExLoader = loaderBinPath + cfgIniFile.InIReadValueTrimmed("BINFILES", "Exloader", string.Empty);
                CheckCtrlCardVersion = Convert.ToInt32(cfgIniFile.InIReadValueTrimmed("BINFILES", "CheckCtrlCardVersion", "0"), CultureInfo.InvariantCulture);

                this.cpuId = cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "CPUId", string.Empty);
                this.flashAck = cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "FlashAck", string.Empty);
                this.flashNak = cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "FlashNak", string.Empty);
                this.flashIdBlk = cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "FlashIdBlk", string.Empty);
                this.FlashBlockSize = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "FlashBlockSize", "0"), CultureInfo.InvariantCulture);
                this.FlashPromSizeFactor = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "FlashPromSizeFactor", "0"), CultureInfo.InvariantCulture);
                this.baudrateAck = cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "BaudrateAck", string.Empty);
                this.manufacturerIdAck = cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "ManufacturerIdAck", string.Empty);
                this.deviceIdAck = cfgIniFile.InIReadValueTrimmed("COMMUNICATION", "DeviceIdAck", string.Empty);

                this.check1ByteOfManufacturerId = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("MANUFACTURER", "FirstByteOnly", "0"), CultureInfo.InvariantCulture);
                uint numManufacturerId = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("MANUFACTURER", "NumManufacturerId", "0"), CultureInfo.InvariantCulture);
                // With a count of 0 ManufacturerId is left untouched, so it stays null or keeps
                // the list from an earlier read.
                if (numManufacturerId > 0)
                {
                    uint[] manufacturerId = new uint[numManufacturerId];
                    // Keys are numbered from 1 in the file but stored from index 0, so
                    // Manufacturer_Id_1 lands in slot 0; a missing key reads as 0.
                    for (int ix = 1; ix <= numManufacturerId; ix++)
                    {
                        string manufacturerKey = string.Format(CultureInfo.InvariantCulture, "Manufacturer_Id_{0}", ix);
                        manufacturerId[ix - 1] = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("MANUFACTURER", manufacturerKey, "0"), CultureInfo.InvariantCulture);
                    }

                    this.ManufacturerId = new ReadOnlyCollection<uint>(manufacturerId);
                }

                this.check1ByteOfDeviceId = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("DEVICE", "FirstByteOnly", "0"), CultureInfo.InvariantCulture);
                // The variable is reused for the device count; the DEVICE section follows the same
                // numbering and null rule as the manufacturer list.
                numManufacturerId = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("DEVICE", "NumDeviceId", "0"), CultureInfo.InvariantCulture);
                if (numManufacturerId > 0)
                {
                    uint[] deviceId = new uint[numManufacturerId];
                    for (int ix = 1; ix <= numManufacturerId; ix++)
                    {
                        string deviceKey = string.Format(
                            CultureInfo.InvariantCulture,
                            "{0}_{1}",
                            "Device_Id",
                            ix);
                        deviceId[ix - 1] = Convert.ToUInt32(cfgIniFile.InIReadValueTrimmed("DEVICE", deviceKey, "0"), CultureInfo.InvariantCulture);
                    }

                    this.DeviceId = new ReadOnlyCollection<uint>(deviceId);
                }
            }
            catch (FormatException ex)
            {
                tracing.Debug("Format exception- cfg file: {0} ('{1}')", cfgPath, ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the INI baud rate index.
        /// </summary>
        /// <param name="baud">The baud.</param>
        /// <returns>the index of the baud rate</returns>
        public byte GetBaudRateIndex(int baud)
        {
            // The index is the position in this list, for example 9600 gives 3 and 57600 gives 6.
            List<int> bauds = new List<int>()
            {
                1200, 2400, 4800, 9600, 19200, 38400, 57600
            };

            for (byte i = 0; i < bauds.Count; i++)
            {
                if (bauds[i] == baud)
                {
                    return i;
                }
            }

            // 0xFF signals an unsupported rate; there is no rounding to the nearest entry.
            return 0xFF;
        }

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="fileName">The file name.</param>
        /// <returns>the display text</returns>
        public override string ReadConfig(string path, string fileName)
        {
            inIFile = new InIFile(path, fileName);
            // The constructor either returns an object or throws, so this check is always true and
            // a missing file only yields the defaults given to each read.
            if (inIFile != null)
            {
                try
                {
                    this.DisplayText = inIFile.InIReadValueTrimmed(this.VariantName, "Displaytext", "unknown");
                    this.CpuType = inIFile.InIReadValueTrimmed(this.VariantName, "CPUType", string.Empty);
                    // Read from the section named by the CPU type just read, not from the variant
                    // section, so CpuType must be set first.
                    this.DescriptionFile = inIFile.InIReadValueTrimmed(this.CpuType, "DescriptionFile", string.Empty);
                    this.SerialCom = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "SerialCom", "0"), CultureInfo.InvariantCulture);
                    this.setBootstrapByDtr = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "SetBootstrapByDTR", "0"), CultureInfo.InvariantCulture);
                    this.LastBaudRateBootStrap = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "LastBaudrateBootStrap", "19200"), CultureInfo.InvariantCulture);
                    this.LastBaudRateTransfer = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "LastBaudrateTransfer", "57600"), CultureInfo.InvariantCulture);
                    this.MaxBaudRateBootStrap = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "MaxBaudrateBootStrap", "19200"), CultureInfo.InvariantCulture);
                    this.MaxBaudRateTransfer = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "MaxBaudrateTransfer", "57600"), CultureInfo.InvariantCulture);
                    this.PreLoaderTimeout = Convert.ToInt32(inIFile.InIReadValueTrimmed(this.VariantName, "PreloaderTimeout", "1000"), CultureInfo.InvariantCulture);
                    this.ExLoaderTimeout = Convert.ToInt32(inIFile.InIReadValueTrimmed(this.VariantName, "ExloaderTimeout", "500"), CultureInfo.InvariantCulture);
                    this.ClearFlashTimeout = Convert.ToInt32(inIFile.InIReadValueTrimmed(this.VariantName, "ClearFlashTimeout", "60000"), CultureInfo.InvariantCulture);
                    this.CheckCtrlCardTimeout = Convert.ToInt32(inIFile.InIReadValueTrimmed(this.VariantName, "CheckCtrlCardTimeout", "500"), CultureInfo.InvariantCulture);
                    this.CheckFlashTimeout = Convert.ToInt32(inIFile.InIReadValueTrimmed(this.VariantName, "CheckFlashTimeout", "500"), CultureInfo.InvariantCulture);
                    this.DownloadInfoOffset = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "DownloadInfoOffset", "0"), CultureInfo.InvariantCulture);
                    this.SupportedCtrlCardVersion = Convert.ToUInt32(inIFile.InIReadValueTrimmed(this.VariantName, "SupportedCtrlCardVersion", "0"), CultureInfo.InvariantCulture);
                }
                catch (FormatException ex)
                {
                    tracing.Debug("Format exception- ini file: {0} ('{1}')", inIFile.Path, ex.ToString());
                }
            }

            return this.DisplayText;
        }

        /// <summary>
        /// Reads the configuration.
        /// </summary>
        /// <param name="fullFileNameXmlConfig">full file name of the xml config.</param>
        /// <returns>the display text</returns>
        public override String ReadConfigXml(string fullFileNameXmlConfig, string xmlSchema)
        {
            // override from the virtual method -> use the xml reader.
            inIFile = null;
            // Fixed here because the XML schema carries no last-used rates; XML configs always
            // start from 19200 and 57600.
            this.LastBaudRateBootStrap = 19200; // legacy;
            this.LastBaudRateTransfer = 57600;
            FirmwareConfigReader fwConfigReader = new FirmwareConfigReader(fullFileNameXmlConfig, System.IO.Path.Combine(xmlSchema, "LfwConfigGd.xsd"));
            // Captured before the count check, so validation errors are kept even when the method
            // returns null.
            this.Errors = new ReadOnlyCollection<String>(fwConfigReader.Errors);

            if (fwConfigReader.Count > 0)
            {
                try
                {
                    // overwrite from the base class.
                    IFormatProvider format = CultureInfo.InvariantCulture;
                    this.DeviceFamily = fwConfigReader.GetFirmwareConfigElement("DeviceFamily").Value;
                    this.ProductFamily = fwConfigReader.GetFirmwareConfigElement("ProductFamily").Value;
                    this.ProductName = fwConfigReader.GetFirmwareConfigElement("ProductName").Value;
                    this.DisplayText = fwConfigReader.GetFirmwareConfigElement("Displaytext").Value;
                    this.CpuType = fwConfigReader.GetFirmwareConfigElement("CPUType").Value;
                    this.DescriptionFile = fwConfigReader.GetFirmwareConfigElement("DescriptionFile").Value;

                    // Each setting is first reset to its default and only overwritten when the
                    // element has text, so an empty element behaves like a missing one.
                    this.SerialCom = 0U;
                    var serialCom = fwConfigReader.GetFirmwareConfigElement("SerialCom").Value;
                    if (!string.IsNullOrEmpty(serialCom))
                    {
                        this.SerialCom = Convert.ToUInt32(serialCom, format);
                    }

                    this.setBootstrapByDtr = 0U;
                    var setBootstrapByDtr = fwConfigReader.GetFirmwareConfigElement("SetBootstrapByDTR").Value;
                    if (!string.IsNullOrEmpty(setBootstrapByDtr))
                    {
                        this.setBootstrapByDtr = Convert.ToUInt32(setBootstrapByDtr, format);
                    }

                    this.MaxBaudRateBootStrap = 19200U;
                    var maxBaudrateBootStrap = fwConfigReader.GetFirmwareConfigElement("MaxBaudrateBootStrap").Value;
                    if (!string.IsNullOrEmpty(maxBaudrateBootStrap))
                    {
                        this.MaxBaudRateBootStrap = Convert.ToUInt32(maxBaudrateBootStrap, format);
                    }

                    this.MaxBaudRateTransfer = 57600U;
                    var maxBaudrateTransfer = fwConfigReader.GetFirmwareConfigElement("MaxBaudrateTransfer").Value;
                    if (!string.IsNullOrEmpty(maxBaudrateTransfer))
                    {
                        this.MaxBaudRateTransfer = Convert.ToUInt32(maxBaudrateTransfer, format);
                    }

                    this.PreLoaderTimeout = 1000;
                    var preloaderTimeout = fwConfigReader.GetFirmwareConfigElement("PreloaderTimeout").Value;
                    if (!string.IsNullOrEmpty(preloaderTimeout))
                    {
                        this.PreLoaderTimeout = Convert.ToInt32(preloaderTimeout, format);
                    }

                    this.ExLoaderTimeout = 500;
                    var exloaderTimeout = fwConfigReader.GetFirmwareConfigElement("ExloaderTimeout").Value;
                    if (!string.IsNullOrEmpty(exloaderTimeout))
                    {
                        this.ExLoaderTimeout = Convert.ToInt32(exloaderTimeout, format);
                    }

                    this.ClearFlashTimeout = 60000;
                    var clearFlashTimeout = fwConfigReader.GetFirmwareConfigElement("ClearFlashTimeout").Value;
                    if (!string.IsNullOrEmpty(clearFlashTimeout))
                    {
                        this.ClearFlashTimeout = Convert.ToInt32(clearFlashTimeout, format);
                    }

                    this.CheckCtrlCardTimeout = 500;
                    var checkCtrlCardTimeout = fwConfigReader.GetFirmwareConfigElement("CheckCtrlCardTimeout").Value;
                    if (!string.IsNullOrEmpty(checkCtrlCardTimeout))
                    {
                        this.CheckCtrlCardTimeout = Convert.ToInt32(checkCtrlCardTimeout, format);
                    }

                    this.CheckFlashTimeout = 500;
                    var checkFlashTimeout = fwConfigReader.GetFirmwareConfigElement("CheckFlashTimeout").Value;
                    if (!string.IsNullOrEmpty(checkFlashTimeout))
                    {
                        this.CheckFlashTimeout = Convert.ToInt32(checkFlashTimeout, format);
                    }

                    this.DownloadInfoOffset = 0U;
                    var downloadInfoOffset = fwConfigReader.GetFirmwareConfigElement("DownloadInfoOffset").Value;
                    if (!string.IsNullOrEmpty(downloadInfoOffset))
                    {
                        this.DownloadInfoOffset = Convert.ToUInt32(downloadInfoOffset, format);
                    }

                    // The XML default is 0 here, not the 1 set by the constructor.
                    this.SupportedCtrlCardVersion = 0;
                    var supportedCtrlCardVersion = fwConfigReader.GetFirmwareConfigElement("SupportedCtrlCardVersion").Value;
                    if (!string.IsNullOrEmpty(supportedCtrlCardVersion))
                    {
                        this.SupportedCtrlCardVersion = Convert.ToUInt32(supportedCtrlCardVersion, format);
                    }
                }
                catch (FormatException ex)
                {
                    tracing.Debug("Format exception- xml file: {0} ('{1}')", fullFileNameXmlConfig, ex.ToString());
                }
            }
            else
            {
                return null;
            }

            return this.DisplayText;
        }

        #endregion methods
    }
}

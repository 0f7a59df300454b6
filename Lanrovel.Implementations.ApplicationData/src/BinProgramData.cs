/*
 * Describes one BIN program file as an application data file. The constructor fills in the fixed
 * type data and then parses the file once, storing the results as text in a dictionary keyed by
 * ApplicationDataIndex. FileState and FileStateErrorIndex record whether that parse worked, and
 * Addable reports them back. Display lists, data text, target info and device description lookups
 * all read that dictionary. The target type comes from the stored DlAddress value and is then used
 * to find a matching device description, which is cached once it is found. Addable and
 * SomethingAddable apply this file's rules for sharing an application data set with other file
 * types.
 */
namespace Lanrovel.Implementations.ApplicationData
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.ApplicationData;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using Xceed.FileSystem;

    /// <summary>
    /// Class for handling data of application bin file
    /// </summary>
    internal class BinProgramData : IApplicationDataFileBin
    {
        /// <summary>
        /// The field is readonly, but the constructor sets its Name, Index, InternalIndex and
        /// Extension through the DataType property.
        /// </summary>
        private readonly ApplicationDataType dataType = new ApplicationDataType();
        /// <summary>
        /// Returned by NumberOfAppearance.
        /// </summary>
        private const Int32 NumberOfBinProgramData = 1;

        /// <summary>
        /// Filled only by SetFileData. It stays empty when the file is missing or fails to parse,
        /// so every getter then returns null or an empty list.
        /// </summary>
        private IDictionary<ApplicationDataIndex, String> data;

        /// <summary>
        /// Created only when the file exists on disk. AddApplicationDataToBin writes through it.
        /// </summary>
        BinProgramFileHandler binProgramFileHandler;
        /// <summary>
        /// Cache for the DeviceDescription getter. It is set there on a match, or by
        /// SetBaseDeviceDescription.
        /// </summary>
        private IDeviceDescription detectedDeviceDescription;

        /// <summary>
        /// Constructor. Set all file data.
        /// </summary>
        /// <param name="fileName">Bin file name</param>
        public BinProgramData(String fileName)
        {
            this.FullFileName = fileName;

            this.DataType.Name = "BIN Program file";
            this.DataType.Index = ApplicationIndexes.BinProgram;
            this.DataType.InternalIndex = ApplicationIndexes.BinProgram;
            this.DataType.Extension = "bin";
            // Runs after DataType is set, so the type data is complete even when parsing fails.
            this.SetFileData(fileName);
        }

        /// <summary>
           /// Set all file data.
        /// </summary>
        /// <param name="fileName">Bin file name</param>
        private void SetFileData(String fileName)
        {
            // Start in the failed state with error index 1. A missing file returns with this state
            // unchanged, a parse failure ends with 2, and success sets 0.
            this.FileState = false;
            this.FileStateErrorIndex = 1;
            // A new dictionary each call keeps the Add calls below from failing on keys left from
            // an earlier parse.
            this.data = new Dictionary<ApplicationDataIndex, String>();

            FileInfo fileToParse = new FileInfo(fileName);
            if (!fileToParse.Exists)
            {
                return;
            }

            this.binProgramFileHandler = new BinProgramFileHandler(fileName);
            if (this.binProgramFileHandler != null && this.binProgramFileHandler.ParseSuccess)
            {
                this.FileState = true;
                this.FileStateErrorIndex = 0;

                this.data.Add(ApplicationDataIndex.FileName, fileToParse.Name);
                this.data.Add(ApplicationDataIndex.FilePath, fileToParse.FullName);

                String binFileTimestamp = null;
                DateTime? creationTime = File.GetCreationTime(fileToParse.FullName);
                if (creationTime != null)
                {
                    DateTime timestamp = (DateTime)creationTime;

                    // Day, month, hour and minute are padded to two digits and the year to four,
                    // giving text in the form day.month.year hour:minute.
                    binFileTimestamp = string.Format(Lanrovel.Engineering.CultureSettings.RegionalSettings,
                            "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}",
                            timestamp.Day,
                            timestamp.Month,
                            timestamp.Year,
                            timestamp.Hour,
                            timestamp.Minute);

                    this.data.Add(ApplicationDataIndex.FileTimestamp, binFileTimestamp);
                }

                this.data.Add(ApplicationDataIndex.ProjectName, this.binProgramFileHandler.ProjectName);
                this.data.Add(ApplicationDataIndex.CompileTime, this.binProgramFileHandler.CompileTime);
                // Numeric values are stored as invariant-culture text, so later number conversions
                // do not depend on regional settings.
                this.data.Add(ApplicationDataIndex.PortalDeviceType, this.binProgramFileHandler.TargetId.ToString(CultureInfo.InvariantCulture));
                this.data.Add(ApplicationDataIndex.CountOfProcessingUnits, this.binProgramFileHandler.CountUnits.ToString(CultureInfo.InvariantCulture));
                this.data.Add(ApplicationDataIndex.DlAddress, this.binProgramFileHandler.DlAddress.ToString(CultureInfo.InvariantCulture));
                // Must come after DlAddress is stored, because TargetInfo reads that entry. Called
                // earlier, GetDataText would return null, Convert.ToInt32 would give 0, and
                // TargetInfo would return null.
                ITargetInfo targetInfo = this.TargetInfo;
                if (targetInfo != null)
                {
                    // TargetType is stored only when DlAddress maps to a known target, so this
                    // entry may be missing.
                    this.data.Add(ApplicationDataIndex.TargetType, targetInfo.DisplayInfo);
                }

                return;
            }

            this.FileStateErrorIndex = 2;
        }

        /// <summary>
        /// List with only available data in ReadOnlyCollection
        /// </summary>
        /// <returns>List of file infos</returns>
        private ReadOnlyCollection<IApplicationFileDisplayData> GetFileInfoData()
        {
            // Entries are added in a fixed order: name, path, timestamp, project, compile time,
            // device type, unit count, address, target type. A key that was never stored is
            // skipped, so a failed parse gives an empty list.
            List<IApplicationFileDisplayData> returnList = new List<IApplicationFileDisplayData>();

            if (this.data != null)
            {
                ApplicationFileDisplayData fd;
                fd = this.SetDataText(ApplicationDataIndex.FileName);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.FilePath);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.FileTimestamp);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.ProjectName);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.CompileTime);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.PortalDeviceType);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.CountOfProcessingUnits);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.DlAddress);
                if (fd != null)
                {
                    returnList.Add(fd);
                }

                fd = this.SetDataText(ApplicationDataIndex.TargetType);
                if (fd != null)
                {
                    returnList.Add(fd);
                }
            }

            return new ReadOnlyCollection<IApplicationFileDisplayData>(returnList);
        }

        /// <summary>
        /// Set item text in ApplicationFileDisplayData class
        /// </summary>
        /// <param name="index">Data index</param>
        /// <returns>ApplicationFileDisplayData</returns>
        private ApplicationFileDisplayData SetDataText(ApplicationDataIndex index)
        {
            // DataIndex carries the enum's integer value, so consumers can tell which entry each
            // line shows.
            ApplicationFileDisplayData items = new ApplicationFileDisplayData();
            String itemValue;
            if (this.data.TryGetValue(index, out itemValue))
            {
                items.DataText = itemValue;
                items.DataIndex = (int)index;
                return items;
            }

            return null;
        }

        #region ApplicationDataFile
        /// <summary>
        /// A one-element collection holding the file path, or null when no path is set.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<String> ApplicationDataFiles
        {
            get
            {
                if (!String.IsNullOrEmpty(this.FullFileName))
                {
                    return new ReadOnlyCollection<String>(new[] { this.FullFileName });
                }

                return null;
            }
        }

        /// <summary>
        /// Same rule as ApplicationDataFiles, but wraps the path in a DiskFile.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> ApplicationDataAbstractFiles
        {
            get
            {
                if (!String.IsNullOrEmpty(this.FullFileName))
                {
                    return new ReadOnlyCollection<AbstractFile>(new AbstractFile[] { new DiskFile(this.FullFileName) });
                }

                return null;
            }
        }

        public IDictionary<AbstractFile, string> SafetyDataAbstractFiles
        {
            get
            {
                return null;
            }
        }

        public Int32 NumberOfAppearance
        {
            get
            {
                return NumberOfBinProgramData;
            }
        }

        public String FullFileName { get; set; }

        public ApplicationDataType DataType
        {
            get
            {
                return this.dataType;
            }
        }

        /// <summary>
        /// A null result means the file may be added. Any other result is an error code with two
        /// parameters for its message.
        /// </summary>
        public IResult<Int32> Addable(IApplicationDataSet applicationDataFiles)
        {
            if (false == this.FileState) // File should be parsed without any error
            {
                // The parameters are the file extension and the error index from SetFileData: 1
                // for a missing file, 2 for a failed parse.
                string[] errorParams = new string[2];
                errorParams[0] = DataType.Extension;
                errorParams[1] = (FileStateErrorIndex).ToString(CultureInfo.InvariantCulture);
                return new Result<Int32>(7, errorParams);
            }

            // A null set is checked only after FileState, so a broken file is refused even when
            // there is no set.
            if (applicationDataFiles == null) //empty set
            {
                return null; // OK, Addable
            }

            //check if number of ADF files is OK
            foreach (IApplicationDataFile adf in applicationDataFiles.Content)
            {
                if (!adf.Equals(this))
                {
                    string[] errorParams = new string[2];
                    errorParams[0] = adf.DataType.Name;
                    errorParams[1] = "";

                    if (adf.DataType.Index == ApplicationIndexes.FunctionBlock) // FB file can not be added to data set
                    {
                        return new Result<Int32>((int)ApplicationDataResultIndex.FileAdded_2, errorParams);
                    }

                    if (adf.DataType.Index == ApplicationIndexes.Setting) // Setting file can not be added to data set
                    {
                        return new Result<Int32>((int)ApplicationDataResultIndex.FileAdded_5, errorParams);
                    }

                    if (adf.DataType.Index == ApplicationIndexes.BinProgram) // Bin file can not be added twice to data set
                    {
                        return new Result<Int32>((int)ApplicationDataResultIndex.FileAdded_6, errorParams);
                    }

                    // A safety data file is allowed only if a device description matches this
                    // project. If one is found, the loop moves on to the next file.
                    if (adf.DataType.Index == ApplicationIndexes.SafetyData) // Safety data needs a matching device description
                    {
                        errorParams[0] = this.GetDataText(ApplicationDataIndex.ProjectName);
                        errorParams[1] = "";

                        if (this.DeviceDescription == null) // device description does not exist!
                        {
                            return new Result<int>((int)ApplicationDataResultIndex.FileAdded_5002, errorParams);
                        }
                    }
                }
            }

            return null; // OK, Addable
        }

        // Method is used for determining, if ADF file is addable to ADS
        public bool SomethingAddable(IApplicationDataSet applicationDataFiles)
        {
            if (applicationDataFiles == null) //empty set
            {
                return true; // OK, Addable
            }

            bool safetyDataPresent = false;
            bool cfgFilesPresent = false;

            foreach (IApplicationDataFile adf in applicationDataFiles.Content)
            {
                if (adf.Equals(this))
                {
                    continue;
                }

                if (adf.DataType.Index == ApplicationIndexes.SafetyData)
                {
                    safetyDataPresent = true;
                    continue;
                }

                if (adf.DataType.Index == ApplicationIndexes.SafetyDownload)
                {
                    cfgFilesPresent = true;
                    continue;
                }
            }

            if (!safetyDataPresent || !cfgFilesPresent) // someone is missing. We can add
            {
                return true;
            }

            return false; // nothing is addable
        }

        public Lanrovel.Engineering.IReadOnlyCollection<IApplicationFileDisplayData> FileInfo
        {
            get
            {
                return this.GetFileInfoData();
            }
        }

        /// <summary>
        /// Returns null when nothing was parsed or the entry was not stored.
        /// </summary>
        public String GetDataText(ApplicationDataIndex index)
        {
            String returnValue;
            if (this.data != null && this.data.TryGetValue(index, out returnValue))
            {
                return returnValue;
            }

            return null;
        }

        public Boolean FileState { get; set; }

        public Int32 FileStateErrorIndex { get; set; }

        public Boolean HasPassword { get; set; }

        public string Password { get; set; }

        public bool RequiresLoaderPassword { get; set; }
        public bool LdaHasSocSafetyData { get { return false; } }
        public bool SafetyFilesConfigured { get { return false; } }
        public bool HasLoaderPassword { get; set; }

        public byte[] LoaderPassword { get; set; }

        public VersionInCompatibleReasons CurrentVersionDoesNotSupportThisDownload
        {
            get
            {
                return Model.ApplicationData.VersionInCompatibleReasons.IsCompatible;
            }
        }

        public DiskFolder TemporaryFolder { get; set; }

        /// <summary>
        /// Add application data to bin file. It is used for adding safety data to home export bin.
        /// </summary>
        /// <param name="applicationDataFileName">File with safety data</param>
        /// <param name="resultFileName">Result bin file name</param>
        /// <returns>Result bin file name</returns>
        public string AddApplicationDataToBin(string applicationDataFileName, string resultFileName)
        {
            this.binProgramFileHandler.InsertAppData(applicationDataFileName, resultFileName);

            return resultFileName;
        }

        /// <summary>
        /// Gets the device description matching bin project name and device type.
        /// </summary>
        /// <returns>The device description</returns>
        public IDeviceDescription DeviceDescription
        {
            get
            {
                // Only a successful match is cached, so while no match exists every call searches
                // all descriptions again.
                if (this.detectedDeviceDescription != null)
                {
                    return this.detectedDeviceDescription;
                }

                var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
                var deviceDescriptionManager = SystemManager.GetService<IDescriptionManager>();
                string projectName = GetDataText(ApplicationDataIndex.ProjectName);
                var applicableDeviceDescriptions = deviceDescriptionManager.DeviceDescriptions;
                // A description matches when its encoded type equals TargetInfo.TargetType
                // (ignoring case) and its ProjectName property is non-empty and equal to this
                // file's project name (exact, ordinal). The first match wins.
                foreach (var item in applicableDeviceDescriptions)
                {
                    var descriptionDoc = lxdDescriptionManager.GetLxd(item);
                    var targetInfo = this.TargetInfo;
                    if (targetInfo != null && string.Compare(descriptionDoc.Device.Identity.LanrovelSoftwareIdentification.EncodedType, targetInfo.TargetType, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string descriptionProjectName = descriptionDoc.Device.Identity.LanrovelSoftwareIdentification.GetPropertyValue("ProjectName");
                        if (!string.IsNullOrEmpty(descriptionProjectName) && string.Compare(projectName, descriptionProjectName, StringComparison.Ordinal) == 0)
                        {
                            this.detectedDeviceDescription = item; //Set for caching
                            return item;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Sets base device description if project name does not exist
        /// </summary>
        public bool SetBaseDeviceDescription(IDevice device)
        {
            this.detectedDeviceDescription = null;

            var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            var deviceDescriptionManager = SystemManager.GetService<IDescriptionManager>();

            var deviceDoc = lxdDescriptionManager.GetLxd(device);
            if (string.IsNullOrEmpty(deviceDoc.Identity.LanrovelSoftwareIdentification.GetPropertyValue("ProjectName")))
            {
                return true;
            }

            // Otherwise looks for a description that has no ProjectName and matches the device's
            // encoded type, version and DeviceVariant (all ignoring case). The first match is
            // cached, so the DeviceDescription getter returns it from then on. No match gives
            // false.
            foreach (var item in deviceDescriptionManager.DeviceDescriptions)
            {
                var descriptionDoc = lxdDescriptionManager.GetLxd(item);
                if (string.IsNullOrEmpty(descriptionDoc.Device.Identity.LanrovelSoftwareIdentification.GetPropertyValue("ProjectName"))
                    && string.Compare(deviceDoc.Identity.LanrovelSoftwareIdentification.EncodedType, descriptionDoc.Device.Identity.LanrovelSoftwareIdentification.EncodedType, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(deviceDoc.Identity.LanrovelSoftwareIdentification.Version, descriptionDoc.Device.Identity.LanrovelSoftwareIdentification.Version, StringComparison.OrdinalIgnoreCase) == 0
                    && string.Compare(deviceDoc.Identity.LanrovelSoftwareIdentification.GetPropertyValue("DeviceVariant"),
                    descriptionDoc.Device.Identity.LanrovelSoftwareIdentification.GetPropertyValue("DeviceVariant"),
                    StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this.detectedDeviceDescription = item;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets target info
        /// </summary>
        public ITargetInfo TargetInfo
        {
            // Builds a new object on every read from the stored DlAddress text.
            get
            {
                var info = new TargetInfo();

                // With no stored DlAddress, the text is null and the conversion gives 0, which
                // reaches the default case.
                var portalDeviceType = Convert.ToInt32(GetDataText(ApplicationDataIndex.DlAddress), CultureInfo.InvariantCulture);
                switch (portalDeviceType)
                {
                    case 0x60000:
                        info.DisplayInfo = "9300 Servo PLC";
                        info.TargetType = "9300I_";
                        info.Version = "x.x";
                        break;
                    case 0x40000:
                        info.DisplayInfo = "Drive PLC / (FIF)";
                        info.TargetType = "9391I_";
                        info.Version = "x.x";
                        break;
                    case 0x70000:
                        info.DisplayInfo = "Servo Axis Module ECSxA";
                        info.TargetType = "93CAI_";
                        info.Version = "x.x";
                        break;
                    // Any value not listed here gives null, and callers then skip target-type data
                    // and description matching.
                    default:
                        return null;
                }

                return info;
            }
        }

        #endregion ApplicationDataFile
    }
}

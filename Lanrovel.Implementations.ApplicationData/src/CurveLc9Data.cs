/*
 * Describes one LC9 curve file as an application data entry. The constructor reads the file once,
 * through CurveLcFileHandler, into a dictionary of display strings keyed by ApplicationDataIndex,
 * and GetDataText and FileInfo only read that dictionary afterwards. Addable and SomethingAddable
 * look at the other entries of a data set to judge whether this file may join it. Most remaining
 * interface members are plain settable properties or fixed answers, such as no safety data and no
 * version incompatibility.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xceed.FileSystem;

namespace Lanrovel.Implementations.ApplicationData
{
    internal class CurveLc9Data : IApplicationDataFile
    {
        /// <summary>
        /// NumberOfAppearance returns this value, so the entry reports one appearance.
        /// </summary>
        private const int NumberOfLc9CurveData = 1;

        private readonly ApplicationDataType dataType = new ApplicationDataType();

        /// <summary>
        /// SetFileData fills this in the constructor and replaces it wholesale on each call, so
        /// GetDataText and GetFileInfoData see exactly the values read at construction.
        /// </summary>
        private IDictionary<ApplicationDataIndex, string> data;

        public CurveLc9Data(string fileName)
        {
            this.FullFileName = fileName;
            this.DataType.Name = "LC9 curve file";
            // Index and InternalIndex both use DeviceConfigurationFile, the same index that
            // Addable treats as deciding in other entries, so a second LC9 curve file in a set can
            // make Addable return 6.
            this.DataType.Index = ApplicationIndexes.DeviceConfigurationFile;
            this.DataType.InternalIndex = ApplicationIndexes.DeviceConfigurationFile;

            this.DataType.Extension = "lc9";

            // This runs last so that the name and file type are set before the file is read;
            // setting FullFileName later does not rebuild the data.
            this.SetFileData(fileName);
        }

        public Lanrovel.Engineering.IReadOnlyCollection<string> ApplicationDataFiles
        {
            get
            {
                // Both file collections follow the current FullFileName and return null, not an
                // empty collection, when it is null or empty.
                if (!string.IsNullOrEmpty(this.FullFileName))
                {
                    return new ReadOnlyCollection<string>(new[] { this.FullFileName });
                }

                return null;
            }

        }

        public Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> ApplicationDataAbstractFiles
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FullFileName))
                {
                    // The path is wrapped in a DiskFile without checking that the file exists.
                    return new ReadOnlyCollection<AbstractFile>(new AbstractFile[] { new DiskFile(this.FullFileName) });
                }

                return null;
            }

        }

        public IDictionary<AbstractFile, string> SafetyDataAbstractFiles => null;

        public int NumberOfAppearance
        {
            get { return CurveLc9Data.NumberOfLc9CurveData; }
        }
        public string FullFileName { get; set; }
        public ApplicationDataType DataType
        {
            get { return this.dataType; }
        }

        /// <summary>
        /// A null set gives null. Otherwise the set is walked in order, skipping this instance, and
        /// the first entry of type ProgramFile, DiagnosticConsole or DeviceConfigurationFile
        /// decides the result: 2, 5 or 6 respectively. ConstructionDrawer entries only set a flag,
        /// so they never stop the walk.
        /// </summary>
        public IResult<int> Addable(IApplicationDataSet applicationDataFiles)
        {
            if (applicationDataFiles == null)
            {
                return null;
            }

            var amountOfFilesFactFiles = false;
            var result = new object();

            foreach (var file in applicationDataFiles.Content)
            {
                // This class does not override Equals, so only this very instance is skipped;
                // another CurveLc9Data for the same path still counts as a DeviceConfigurationFile
                // entry.
                var found = file.Equals(this);
                if (found)
                {
                    continue;
                }

                if (file.DataType.Index == ApplicationIndexes.ProgramFile)
                {
                    return new Result<int>(2, result);
                }

                if (file.DataType.Index == ApplicationIndexes.DiagnosticConsole)
                {
                    return new Result<int>(5, result);
                }

                if (file.DataType.Index == ApplicationIndexes.ConstructionDrawer)
                {
                    amountOfFilesFactFiles = true;
                }

                if (file.DataType.Index == ApplicationIndexes.DeviceConfigurationFile)
                {
                    return new Result<int>(6, result);
                }
            }

            // This is reached only when no deciding type was found. Without a ConstructionDrawer
            // entry the result is 1001, for example for a set holding just this file; with at
            // least one, the method returns null.
            if (!amountOfFilesFactFiles)
            {
                return new Result<int>(1001, result);
            }
            return null;
        }

        /// <summary>
        /// A null set gives false. The method works on a copy of the content with this instance
        /// removed, so the set itself is unchanged. It returns false only when the remaining
        /// entries include both a CustomerFile and a ConstructionDrawer; for example, a set holding
        /// only a CustomerFile gives true.
        /// </summary>
        public bool SomethingAddable(IApplicationDataSet applicationDataFiles)
        {
            if (applicationDataFiles == null)
            {
                return false;
            }

            var files = new List<IApplicationDataFile>(applicationDataFiles.Content);
            // List.Remove drops just the first entry equal to this instance and does nothing when
            // it is absent.
            files.Remove(this);  

            var isAddable = false;
            var atLeastOneFactFileFound = false;

            foreach (var file in files)
            {
                if (file.DataType.Index == ApplicationIndexes.CustomerFile)
                {
                    isAddable = true;
                }

                if (file.DataType.Index == ApplicationIndexes.ConstructionDrawer)
                {
                    atLeastOneFactFileFound = true;
                }
            }
            return !isAddable || !atLeastOneFactFileFound;
        }

        public Lanrovel.Engineering.IReadOnlyCollection<IApplicationFileDisplayData> FileInfo
        {
            get { return this.GetFileInfoData(); }
        }

        public string GetDataText(ApplicationDataIndex index)
        {
            string fileInfo;
            if (this.data != null && this.data.TryGetValue(index, out fileInfo))
            {
                return fileInfo;
            }

            return null;
        }

        public bool FileState { get; set; }

        public int FileStateErrorIndex { get; set; }

        public bool HasPassword { get; set; }

        public string Password { get; set; }

        public bool RequiresLoaderPassword { get; set; }

        public bool LdaHasSocSafetyData
        {
            get { return false; }
        }

        public bool SafetyFilesConfigured { get { return false; } }

        public bool HasLoaderPassword { get; set; }

        public byte[] LoaderPassword { get; set; }

        public VersionInCompatibleReasons CurrentVersionDoesNotSupportThisDownload
        {
            get { return VersionInCompatibleReasons.None; }
        }

        public DiskFolder TemporaryFolder { get; set; }

        private bool SetFileData(string fileName)
        {
            this.data = new Dictionary<ApplicationDataIndex, string>();
            // The dictionary is emptied before the existence check, so for a missing file
            // GetDataText returns null for every index and FileInfo is empty.
            var file = new FileInfo(fileName);
            if (!file.Exists)
            {
                return false;
            }

            // This reads the binary header. If the header could not be read, the numeric values
            // stay 0 and SymbolicName may be null, and those values are still stored below.
            var curveHandler = new CurveLcFileHandler(fileName);

            this.data.Add(ApplicationDataIndex.FileName, file.Name);
            this.data.Add(ApplicationDataIndex.FullFileName, file.FullName);

            var creationDate = File.GetCreationTime(file.FullName);
            // The file's creation time, stored under LastWriteTime, is formatted as day.month.year
            // hour:minute with zero padding; day 5, month 3, hour 9 and minute 7 become "05.03."
            // followed by the four-digit year and " 09:07".
            var dateString = string.Format(CultureSettings.RegionalSettings, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}", creationDate.Day, creationDate.Month, creationDate.Year,
                creationDate.Hour, creationDate.Minute);
            this.data.Add(ApplicationDataIndex.LastWriteTime, dateString);
            // Numeric header fields are written with the invariant culture, so they come out as
            // plain decimal digits whatever regional settings the date uses.
            this.data.Add(ApplicationDataIndex.CurveFileDataType, curveHandler.DataType.ToString(CultureInfo.InvariantCulture));
            this.data.Add(ApplicationDataIndex.CurveFileVersion, curveHandler.Version.ToString(CultureInfo.InvariantCulture));
            this.data.Add(ApplicationDataIndex.CurveFileRealSize, curveHandler.RealSize.ToString(CultureInfo.InvariantCulture));
            this.data.Add(ApplicationDataIndex.CurveFileTimestamp, curveHandler.Timestamp.ToString(CultureInfo.InvariantCulture));
            this.data.Add(ApplicationDataIndex.CurveFileLicenseInfo, curveHandler.LicenseInfo.ToString(CultureInfo.InvariantCulture));
            this.data.Add(ApplicationDataIndex.CurveFileSymbolicName, curveHandler.SymbolicName);
            return true;
        }

        /// <summary>
        /// The display list is built in a fixed order of nine indexes, from file name to symbolic
        /// name, leaving out any index the dictionary lacks; a null dictionary gives an empty
        /// collection.
        /// </summary>
        private ReadOnlyCollection<IApplicationFileDisplayData> GetFileInfoData()
        {
            var fileIcommanfDisplayDataInfos = new List<IApplicationFileDisplayData>();

            if (this.data == null)
            {
                return new ReadOnlyCollection<IApplicationFileDisplayData>(fileIcommanfDisplayDataInfos);
            }

            ApplicationFileDisplayData applicationDataDescriptions = SetDataText(ApplicationDataIndex.FileName);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.FullFileName);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.LastWriteTime);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.CurveFileDataType);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.CurveFileVersion);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.CurveFileRealSize);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.CurveFileTimestamp);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.CurveFileLicenseInfo);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            applicationDataDescriptions = SetDataText(ApplicationDataIndex.CurveFileSymbolicName);
            if (applicationDataDescriptions != null)
            {
                fileIcommanfDisplayDataInfos.Add(applicationDataDescriptions);
            }

            return new ReadOnlyCollection<IApplicationFileDisplayData>(fileIcommanfDisplayDataInfos);
        }

        /// <summary>
        /// This expects data to be non-null, which GetFileInfoData checks first. It returns null
        /// for an absent key, otherwise an entry whose DataIndex is the enum's integer value.
        /// </summary>
        private ApplicationFileDisplayData SetDataText(ApplicationDataIndex index)
        {
            var applicationFileDisplayData = new ApplicationFileDisplayData();

            string dataText;
            if (this.data.TryGetValue(index, out dataText))
            {
                applicationFileDisplayData.DataText = dataText;
                applicationFileDisplayData.DataIndex = (int)index;
                return applicationFileDisplayData;
            }

            return null;
        }
    }
}

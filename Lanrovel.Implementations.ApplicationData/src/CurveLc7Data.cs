/*
 * Describes a single curve file with the lc7 extension as an application data entry. The
 * constructor fills DataType with the Index08 indexes and reads the file's name, full path and
 * creation time into a dictionary. GetDataText returns those values by key, and FileInfo turns
 * them into display entries. Addable and SomethingAddable decide, from the other entries of a data
 * set, whether this file may join it; most other members return fixed values or plain stored
 * settings.
 */
namespace Lanrovel.Implementations.ApplicationData
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Lanrovel.Engineering;
    using Lanrovel.Model.ApplicationData;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Packages;
    using Xceed.FileSystem;

    internal class CurveLc7Data : IApplicationDataFile
    {
        private const int NumberOfLc7CurveData = 1;
        private readonly ApplicationDataType dataType = new ApplicationDataType();
        /// <summary>
        /// Keyed by Data10 (file name), Data11 (full path) and Data12 (creation time); empty but
        /// not null after the constructor when the file does not exist.
        /// </summary>
        private IDictionary<ApplicationDataIndex, string> data;

        /// <summary>
        /// A one-element collection holding FullFileName, or null rather than an empty collection
        /// when no name is set.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<string> ApplicationDataFiles
        {
            get
            {
                if (!string.IsNullOrEmpty(FullFileName))
                {
                    return new ReadOnlyCollection<string>(new[] { FullFileName });
                }
                return null;
            }
        }
        public Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> ApplicationDataAbstractFiles
        {
            get
            {
                if (!string.IsNullOrEmpty(FullFileName))
                {
                    return new ReadOnlyCollection<AbstractFile>(new AbstractFile[] { new DiskFile(FullFileName) });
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
        public int NumberOfAppearance
        {
            get
            {
                return NumberOfLc7CurveData;
            }
        }
        public string FullFileName { get; set; }
        public ApplicationDataType DataType
        {
            get
            {
                return dataType;
            }
        }
        /// <summary>
        /// Checks the other entries in set order and returns a Result for the first whose index is
        /// Index01, Index04, Index02 or Index08, with codes 2, 4, 3 and 6 respectively. For
        /// example, a set holding this file and another LC7 file gives 6. Returns null for a null
        /// set or when nothing matches; entries equal to this one by Equals are skipped.
        /// </summary>
        public IResult<int> Addable(IApplicationDataSet applicationDataFiles)
        {
            if (applicationDataFiles == null)
            {
                return null;
            }
            var r = new object();
            foreach (var item in applicationDataFiles.Content)
            {
                if (!item.Equals(this))
                {
                    if (item.DataType.Index == ApplicationIndexes.Index01)
                    {
                        return new Result<int>(2, r);
                    }
                    if (item.DataType.Index == ApplicationIndexes.Index04)
                    {
                        return new Result<int>(4, r);
                    }
                    if (item.DataType.Index == ApplicationIndexes.Index02)
                    {
                        return new Result<int>(3, r);
                    }
                    if (item.DataType.Index == ApplicationIndexes.Index08)
                    {
                        return new Result<int>(6, r);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Returns false when any other entry has Index10, and true otherwise, including for a null
        /// set; List.Remove drops only the first entry equal to this one.
        /// </summary>
        public bool SomethingAddable(IApplicationDataSet applicationDataFiles)
        {
            if (applicationDataFiles == null)
            {
                return true;
            }
            var list = new List<IApplicationDataFile>(applicationDataFiles.Content);
            list.Remove(this);
            var tmpResultW = false;
            foreach (var item in list)
            {
                if (item.DataType.Index == ApplicationIndexes.Index10)
                {
                    tmpResultW = true;
                }
            }
            return !tmpResultW;
        }
        public Lanrovel.Engineering.IReadOnlyCollection<IApplicationFileDisplayData> FileInfo
        {
            get
            {
                return GetFileInfoData();
            }
        }

        public CurveLc7Data(string fileName)
        {
            FullFileName = fileName;
            DataType.Name = "LC7 curve file";
            DataType.Index = ApplicationIndexes.Index08;
            DataType.InternalIndex = ApplicationIndexes.Index08;
            DataType.Extension = "lc7";
            // The return value is ignored; a missing file just leaves data empty.
            SetFileData(fileName);
        }

        /// <summary>
        /// Null for keys that were never filled, which is every key when the file did not exist.
        /// </summary>
        public string GetDataText(ApplicationDataIndex index)
        {
            string result;
            if (data != null && data.TryGetValue(index, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Returns a collection even when the file was missing, then empty; it holds the available
        /// entries in the order name, full path, creation time.
        /// </summary>
        private ReadOnlyCollection<IApplicationFileDisplayData> GetFileInfoData()
        {
            var result = new List<IApplicationFileDisplayData>();
            if (data != null)
            {
                var tmpIntData = SetDataText(ApplicationDataIndex.Data10);
                if (tmpIntData != null)
                {
                    result.Add(tmpIntData);
                }

                tmpIntData = SetDataText(ApplicationDataIndex.Data11);
                if (tmpIntData != null)
                {
                    result.Add(tmpIntData);
                }

                tmpIntData = SetDataText(ApplicationDataIndex.Data12);
                if (tmpIntData != null)
                {
                    result.Add(tmpIntData);
                }
            }

            return new ReadOnlyCollection<IApplicationFileDisplayData>(result);
        }

        private bool SetFileData(string fileName)
        {
            // Created before the existence check, so later lookups never see a null dictionary.
            data = new Dictionary<ApplicationDataIndex, string>();

            var appInfo = new FileInfo(fileName);
            if (!appInfo.Exists)
            {
                return false;
            }

            data.Add(ApplicationDataIndex.Data10, appInfo.Name);
            data.Add(ApplicationDataIndex.Data11, appInfo.FullName);
            var ct = File.GetCreationTime(appInfo.FullName);
            // Day.month.year hour:minute with zero padding, e.g. hour 9 and minute 7 print as
            // 09:07; CultureSettings.RegionalSettings supplies the format provider.
            var nd = string.Format(CultureSettings.RegionalSettings, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}", ct.Day, ct.Month, ct.Year, ct.Hour, ct.Minute);
            data.Add(ApplicationDataIndex.Data12, nd);
            return true;
        }

        /// <summary>
        /// Returns null for absent keys so GetFileInfoData can skip them; DataIndex holds the
        /// enum's numeric value.
        /// </summary>
        private ApplicationFileDisplayData SetDataText(ApplicationDataIndex index)
        {
            var result = new ApplicationFileDisplayData();
            string data1;
            if (data.TryGetValue(index, out data1))
            {
                result.DataText = data1;
                result.DataIndex = (int)index;
                return result;
            }
            return null;
        }

        public bool FileState { get; set; }
        public int FileStateErrorIndex { get; set; }
        public bool HasPassword { get; set; }
        public String Password { get; set; }
        public bool RequiresLoaderPassword { get; set; }

        public bool LdaHasSocSafetyData
        {
            get { return false; }
        }

        public bool SafetyFilesConfigured
        {
            get
            {
                return false;
            }
        }

        public bool HasLoaderPassword { get; set;}
        public byte[] LoaderPassword { get; set; }

        public VersionInCompatibleReasons CurrentVersionDoesNotSupportThisDownload
        {
            get
            {
                return VersionInCompatibleReasons.NoError;
            }
        }

        public DiskFolder TemporaryFolder { get; set; }
    }
}

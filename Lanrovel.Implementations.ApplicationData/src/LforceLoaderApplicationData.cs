/*
 * Wraps one loader archive file on disk. The constructor reads the archive's descriptive metadata
 * through several archive handler classes into a keyed text dictionary, and the read-only members
 * later serve that dictionary to display and selection code. Archive contents are opened again on
 * each access with the zip library, decrypted into memory with two fixed passwords tried in a
 * fixed order, and filtered against the safety file list built during construction.
 * ApplicationDataFiles also writes the filtered files into a fresh temporary disk folder. The
 * metadata and safety list are filled only in the constructor, so a later change of FullFileName
 * redirects the archive reads but not the metadata.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Xceed.FileSystem;
using Xceed.Zip;

namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// Implements the File of a lf-loader file
    /// </summary>
    public class LforceLoaderApplicationData : IApplicationDataFile, IApplicationDataParameterChangeable
    {
        /// <summary>
        /// Password for the first VOC Version of Loader
        /// </summary>
        public const string OldPassword = "<OLD-LOADER-ARCHIVE-PASSWORD>";

        /// <summary>
        /// Password for the second VOC Version of Loader 
        /// </summary>
        public const string NewPassword = "<NEW-LOADER-ARCHIVE-PASSWORD>";

        /// <summary>
        /// String to identify export path to program-folder
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "documented op 28.08.13")]
        public const string PlcDesignerExportFolder = "PlcDesignerExport";
        
        /// <summary>
        /// String to identify export path to art-folder
        /// </summary>
        public const string VisiWinExportFolder = "VisiWinNetExport";

        /// <summary>
        /// String to identify export path to data-folder
        /// </summary>
        public const string CustomDataExportFolder = "CustomDataExport";

        /// <summary>
        /// String to identify export path to safety-folder
        /// </summary>
        public const string SafetyFolder = "Safety";

        /// <summary>
        /// Reported by NumberOfAppearance as a constant, whatever the archive holds; it matches
        /// Addable refusing any other file in the same set.
        /// </summary>
        private const int NumberOfLflApplicationData = 1;

        /// <summary>
        /// Created once with the instance and returned by reference from DataType; the constructor
        /// sets its name, index, internal index and extension.
        /// </summary>
        private readonly ApplicationDataType dataType = new ApplicationDataType();

        /// <summary>
        /// Used for the loader selection dialog
        /// </summary>
        private IDictionary<ApplicationDataIndex, string> data;

        /// <summary>
        /// Compatible ident and license pairs taken from the program export folder's ident in
        /// SetFileData. It stays null when that folder or its list is absent, and
        /// GetCompatibleDevices and GetLicenses then return null.
        /// </summary>
        private IList<CompatibleDataPair> compatibleInfo;

        /// <summary>
        /// Maps each safety file name listed by the archive to the name it is transferred under,
        /// and is null when the archive lists no safety files. The archive readers use its keys to
        /// hold safety files out of the general file lists and its values as the transfer names in
        /// SafetyDataAbstractFiles.
        /// </summary>
        private IDictionary<string, string> safetyFilesFromList;


        /// <summary>
        /// The result of SetFileData is discarded. A missing file leaves FileState false and the
        /// metadata dictionary empty, and Addable then reports this.
        /// </summary>
        public LforceLoaderApplicationData(string fileName)
        {
            // Must be set before SetInternalApplicationIndex, which reads the archive through this
            // property and not through the constructor argument.
            FullFileName = fileName;

            // Runs before the internal index is chosen because it fills safetyFilesFromList.
            // Without it, safety files would stay in the list that SetInternalApplicationIndex
            // counts, and a single loader file would not be recognised.
            SetFileData(fileName);

            this.DataType.Name = "L-force Loader application data";
            this.DataType.Index = ApplicationIndexes.Lfl;
            // Resolves to the loader index when the filtered archive holds exactly one file with
            // the loader extension; otherwise the original index is kept.
            this.DataType.InternalIndex = SetInternalApplicationIndex(ApplicationIndexes.Lfl);
            this.DataType.Extension = "lfl";
        }

        /// <summary>
        /// Extracts the archive's content files to a new temporary folder and returns their full
        /// paths. Each read repeats the extraction and deletes the previous temporary folder first,
        /// and any open or decrypt failure gives null. Files are written flat by name only, so
        /// archive entries in different folders that share a name map to the same path, and the
        /// later copy replaces the earlier one.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<string> ApplicationDataFiles
        {
            get
            {
                if (string.IsNullOrEmpty(FullFileName))
                {
                    // With no file name there is nothing to open, so the result is null rather
                    // than an empty list.
                    return null;
                }

                ICollection<string> fileList = new List<string>();
                ZipArchive zipArchive;
                try
                {
                    // Any failure to open the archive, such as a missing file or one that is not a
                    // zip archive, is turned into a null result by the catch below.
                    zipArchive = new ZipArchive(new DiskFile(FullFileName));
                }
                catch (Exception)
                {
                    return null;
                }

                // Decrypted entries are held in memory first, so nothing reaches the disk until a
                // password attempt has succeeded.
                MemoryFolder memoryFolder = new MemoryFolder();
                try
                {
                    // The first password is tried first. The catch moves on to the second password
                    // only when the library reports a wrong password specifically.
                    zipArchive.DefaultDecryptionPassword = OldPassword;
                    zipArchive.CopyFilesTo(memoryFolder, true, true);
                }
                catch (ZipException ex)
                {
                    // Other zip errors, such as a damaged archive, are not password related and
                    // end the read.
                    if (!(ex is InvalidDecryptionPasswordException))
                    {
                        return null;
                    }
                    try
                    {
                        // Retries the whole copy into the same memory folder with the replace flag
                        // set, so entries copied before the first attempt failed are replaced.
                        zipArchive.DefaultDecryptionPassword = NewPassword;
                        zipArchive.CopyFilesTo(memoryFolder, true, true);
                    }
                    catch (ZipException)
                    {
                        // If the second password also fails, the read ends with null; no third
                        // password is tried.
                        return null;
                    }
                }
                catch (Exception)
                {
                    // Exceptions from the copy that are not zip errors also give null.
                    return null;
                }


                // Only one extraction folder is kept per instance. The folder from the previous
                // read is removed before a new one is made, so paths returned by an earlier read
                // no longer exist afterwards.
                if (TemporaryFolder != null && TemporaryFolder.Exists)
                {
                    TemporaryFolder.Delete();
                }

                // Each read gets a new, randomly named folder under the system temp path.
                TemporaryFolder = new DiskFolder(GetTempDirectory());

                // The recursive search walks every subfolder of the decrypted archive, including
                // the Safety folder. It is therefore the name filters below that keep safety and
                // control files out.
                foreach (AbstractFile abstractFile in memoryFolder.GetFiles(true, "*.*"))
                {
                    // Safety files are matched by bare file name against the keys from the
                    // archive's safety list; SafetyDataAbstractFiles serves them separately.
                    if (safetyFilesFromList != null && safetyFilesFromList.ContainsKey(abstractFile.Name))
                    {
                        continue;
                    }

                    // These three names are never returned as application content. The comparison
                    // ignores case, so USERPAR.XML is skipped as well.
                    if (string.Compare(abstractFile.Name, "ProjectExportList.xml", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(abstractFile.Name, "UserPar.xml", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(abstractFile.Name, "Loader.pwd", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        continue;
                    }

                    // The disk file is named after the entry alone, dropping any folder part of
                    // its archive path.
                    abstractFile.CopyTo(new DiskFile(Path.Combine(TemporaryFolder.FullName, abstractFile.Name)), true);
                    // The returned path is built the same way as the copy target, so each entry
                    // names the file just written.
                    fileList.Add(Path.Combine(TemporaryFolder.FullName, abstractFile.Name));
                }

                // An archive that holds only skipped files gives an empty collection, not null.
                return new ReadOnlyCollection<string>(fileList);
            }
        }

        /// <summary>
        /// Uses the same decryption and filtering as ApplicationDataFiles but returns the in-memory
        /// files themselves and writes nothing to disk. The constructor uses it to choose the
        /// internal index. Each read decrypts the archive again.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> ApplicationDataAbstractFiles
        {
            get
            {
                if (string.IsNullOrEmpty(FullFileName))
                {
                    return null;
                }

                ICollection<AbstractFile> fileList = new List<AbstractFile>();
                ZipArchive zipArchive;
                try
                {
                    // As in ApplicationDataFiles, an archive that cannot be opened gives null.
                    zipArchive = new ZipArchive(new DiskFile(FullFileName));
                }
                catch (Exception)
                {
                    return null;
                }

                MemoryFolder memoryFolder = new MemoryFolder();
                try
                {
                    // The password fallback mirrors ApplicationDataFiles: the first password, then
                    // the second only after a wrong-password error.
                    zipArchive.DefaultDecryptionPassword = OldPassword;
                    zipArchive.CopyFilesTo(memoryFolder, true, true);
                }
                catch (ZipException ex)
                {
                    if (!(ex is InvalidDecryptionPasswordException))
                    {
                        return null;
                    }
                    try
                    {
                        zipArchive.DefaultDecryptionPassword = NewPassword;
                        zipArchive.CopyFilesTo(memoryFolder, true, true);
                    }
                    catch (ZipException)
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                // Both filters match ApplicationDataFiles, so the two properties list the same
                // entries.
                foreach (AbstractFile abstractFile in memoryFolder.GetFiles(true, "*.*"))
                {
                    if (safetyFilesFromList != null && safetyFilesFromList.ContainsKey(abstractFile.Name))
                    {
                        continue;
                    }

                    if (string.Compare(abstractFile.Name, "ProjectExportList.xml", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(abstractFile.Name, "UserPar.xml", StringComparison.OrdinalIgnoreCase) == 0 ||
                        string.Compare(abstractFile.Name, "Loader.pwd", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        continue;
                    }
                    // The entry stays backed by the memory folder, so its content is read from
                    // memory and not from disk.
                    fileList.Add(abstractFile);
                }

                return new ReadOnlyCollection<AbstractFile>(fileList);
            }
        }

        /// <summary>
        /// Returns the files of the archive's Safety folder that the safety list names, each paired
        /// with its transfer name. It is null when no file name is set, the folder is missing, or
        /// opening or decrypting fails. Files in the folder that the list does not name are left
        /// out, so a folder holding only unlisted files gives an empty dictionary.
        /// </summary>
        public IDictionary<AbstractFile, string> SafetyDataAbstractFiles
        {
            get
            {
                if (string.IsNullOrEmpty(FullFileName))
                {
                    return null;
                }

                IDictionary<AbstractFile, string> fileList = new Dictionary<AbstractFile, string>();
                ZipArchive zipArchive;
                AbstractFolder safetyFolder;
                try
                {
                    zipArchive = new ZipArchive(new DiskFile(FullFileName));
                    // Only this folder is looked up and copied below, so safety-listed files
                    // stored elsewhere in the archive are not returned here.
                    safetyFolder = zipArchive.GetFolder(SafetyFolder);
                    // A missing folder is reported as null rather than as an empty dictionary.
                    if (safetyFolder == null || !safetyFolder.Exists)
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }

                // Only the Safety subtree is copied into memory here.
                MemoryFolder memoryFolder = new MemoryFolder();
                try
                {
                    // The password is set on the archive while the copy runs on the folder taken
                    // from it; the fallback order is the same as in the other readers.
                    zipArchive.DefaultDecryptionPassword = OldPassword;
                    safetyFolder.CopyFilesTo(memoryFolder, true, true);
                }
                catch (ZipException ex)
                {
                    if (!(ex is InvalidDecryptionPasswordException))
                    {
                        return null;
                    }
                    try
                    {
                        zipArchive.DefaultDecryptionPassword = NewPassword;
                        safetyFolder.CopyFilesTo(memoryFolder, true, true);
                    }
                    catch (ZipException)
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                // The search is recursive, so files in subfolders of Safety are matched by bare
                // name as well.
                foreach (AbstractFile abstractFile in memoryFolder.GetFiles(true, "*.*"))
                {
                    // When safetyFilesFromList is null, the loop adds nothing and the dictionary
                    // comes back empty.
                    if (safetyFilesFromList != null && safetyFilesFromList.ContainsKey(abstractFile.Name))
                    {
                        // The value is the transfer name. When the list entry had an empty
                        // TransferName, the value is the file name itself, as set up in
                        // SetFileData.
                        fileList.Add(abstractFile, safetyFilesFromList[abstractFile.Name]);
                    }
                }
                return fileList;
            }
        }

        public int NumberOfAppearance
        {
            get
            {
                return NumberOfLflApplicationData;
            }
        }

        /// <summary>
        /// Has a public setter. Changing it redirects the archive readers, while GetDataText and
        /// FileInfo still describe the file given to the constructor.
        /// </summary>
        public string FullFileName { get; set; }

        public ApplicationDataType DataType
        {
            get
            {
                return this.dataType;
            }
        }

        /// <summary>
        /// Returns null when this file may be added to the set; otherwise it returns a result with
        /// a message index and two message arguments. A failed file state is checked first and is
        /// reported with the extension and the error index. After that, any entry in the set that
        /// is not equal to this instance blocks the add and is reported with that entry's file
        /// name. An empty set, or one holding only this file, passes.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062", Justification = "Nullreferenz must be checked")]
        public IResult<int> Addable(IApplicationDataSet applicationDataFiles)
        {
            // The same two-slot argument array is filled for either message; the second slot stays
            // empty for the one-file restriction.
            string[] messageResultFilesInformation = new string[2];
            if (!this.FileState)
            {
                messageResultFilesInformation[0] = this.DataType.Extension;
                messageResultFilesInformation[1] = this.FileStateErrorIndex.ToString(CultureInfo.InvariantCulture);
                return new Result<int>(MessageIndexes.FileStateFails, messageResultFilesInformation);
            }
            // The first entry that differs decides the result; later entries are not examined.
            foreach (var appData in applicationDataFiles.Content)
            {
                if (!appData.Equals(this))
                {
                    messageResultFilesInformation[0] = appData.FullFileName;
                    messageResultFilesInformation[1] = "";
                    return new Result<int>(MessageIndexes.OAFRestriktionOnlyOneFileOfThisType, messageResultFilesInformation);
                }
            }
            // Null here means no objection.
            return null;
        }

        /// <summary>
        /// Never used in this context
        /// </summary>
        public bool SomethingAddable(IApplicationDataSet applicationDataFiles)
        {
            return false;
        }

        /// <summary>
        /// Built anew from the metadata dictionary on every read, in the fixed order set by
        /// GetFileInfoData.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<IApplicationFileDisplayData> FileInfo
        {
            get
            {
                return GetFileInfoData();
            }
        }

        /// <summary>
        /// Gives null when SetFileData did not add the key, for example FwIdent for an archive
        /// without ident data. A stored value may itself be empty, as with LoaderPasswordIncluded.
        /// </summary>
        public string GetDataText(ApplicationDataIndex index)
        {
            string dataText;
            if (this.data != null && this.data.TryGetValue(index, out dataText))
            {
                return dataText;
            }
            return null;
        }

        /// <summary>
        /// Set from the archive handler's state in SetFileData. It stays false when the file does
        /// not exist, and Addable turns that into a FileStateFails message.
        /// </summary>
        public bool FileState { get; set; }

        /// <summary>
        /// The handler error index, copied alongside FileState; Addable passes it into its message
        /// as an invariant-culture number.
        /// </summary>
        public int FileStateErrorIndex { get; set; }

        /// <summary>
        /// True only when the password file handler succeeded; Password is filled in the same case.
        /// </summary>
        public bool HasPassword { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Not relevant for all except params
        /// </summary>
        public VersionInCompatibleReasons CurrentVersionDoesNotSupportThisDownload
        {
            get
            {
                return VersionInCompatibleReasons.None;
            }
        }

        /// <summary>
        /// The last folder created by ApplicationDataFiles. It is null until that property is first
        /// read and is replaced on each later read.
        /// </summary>
        public DiskFolder TemporaryFolder { get; set; }


        /// <summary>
        /// SetFileData sets this to true exactly when the archive lists at least one safety file;
        /// otherwise it is false.
        /// </summary>
        public bool RequiresLoaderPassword { get; set; }

        /// <summary>
        /// Since 1.13 (C445) all devices with safety data hold the Loader password in its safety data
        /// </summary>
        public bool LdaHasSocSafetyData { get { return false; } }

        /// <summary>
        /// Report that there are files in Safety directory
        /// </summary>
        public bool SafetyFilesConfigured { get; set; }

        /// <summary>
        /// Report that application data file contains a loader password in safety data
        /// </summary>
        public bool HasLoaderPassword { get; set; }

        /// <summary>
        /// contains loader password until set to device, after that remove it
        /// </summary>
        public byte[] LoaderPassword { get; set; }

        /// <summary>
        /// is the parameters set changeable for this application
        /// </summary>
        public ParameterChangeTypes ParameterChangeable
        {
            // Derived from the stored firmware ident on every read. An ident containing the marker
            // substring tested below allows base parameter changes; any other ident, or a missing
            // one, makes parameters unchangeable.
            get
            {
                string fwIdent = this.GetDataText(ApplicationDataIndex.FwIdent);
                // Contains compares ordinally and is case-sensitive, so the marker written in
                // lowercase does not match.
                if (!string.IsNullOrEmpty(fwIdent) && fwIdent.Contains("E84"))
                {
                    return ParameterChangeTypes.BaseParameterChangeable;
                }
                return ParameterChangeTypes.Unchangeable;
            }
        }

        /// <summary>
        /// is exclusion of communication parameters available
        /// </summary>
        public bool HasExcludeCommunicationParameter
        {
            get
            {
                // Both exclusion options follow the same rule, so they are either both offered or
                // both withheld, and they change only with the firmware ident.
                return ParameterChangeable == ParameterChangeTypes.BaseParameterChangeable;
            }
        }

        /// <summary>
        /// is exclusion of motor parameters available
        /// </summary>
        public bool HasExcludeMotorParameter
        {
            get
            {
                return ParameterChangeable == ParameterChangeTypes.BaseParameterChangeable;
            }
        }

        /// <summary>
        /// is the user wants to exclude communication parameters in download
        /// </summary>
        public bool ExcludeCommunicationParameter { get; set; }

        /// <summary>
        /// is the user wants to exclude motor parameters in download
        /// </summary>
        public bool ExcludeMotorParameter { get; set; }

        /// <summary>
        /// Changes the archive's index to the loader index when, after safety and control files are
        /// filtered out, the archive holds exactly one file with the loader extension; other
        /// indexes pass through unchanged. For example, an archive with one loader-extension file
        /// plus UserPar.xml counts as one file and becomes the loader index, while a second content
        /// file keeps the original index. It reads the archive, so FullFileName and
        /// safetyFilesFromList must already be set.
        /// </summary>
        private ApplicationIndexes SetInternalApplicationIndex(ApplicationIndexes originApplicationIndex)
        {
            if (originApplicationIndex == ApplicationIndexes.Lfl)
            {
                // A null result from an unreadable archive fails the check below and keeps the
                // original index.
                var lflFiles = this.ApplicationDataAbstractFiles;
                if (lflFiles != null && lflFiles.Count == 1 &&
                    lflFiles[0].Exists && lflFiles[0].Name.EndsWith(ApplicationDataType.GetExtensionForIndex(ApplicationIndexes.Loader), StringComparison.OrdinalIgnoreCase))
                {
                    return ApplicationIndexes.Loader;
                }
            }
            return originApplicationIndex;
        }
        
        /// <summary>
        /// Set file data in file parameter dialog
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1508", Justification = "this checking is necessary")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "paches to much if-#endif")]
        private bool SetFileData(string fileName)
        {
            // Fills the metadata dictionary and the password and safety state from the archive,
            // returning false when the file is missing or a password handler fails. The dictionary
            // is created before the existence check, so GetDataText and FileInfo find an empty
            // dictionary rather than null when the file is missing.
            this.data = new Dictionary<ApplicationDataIndex, string>();
            FileInfo fileInfo = new FileInfo(fileName);
            if (!fileInfo.Exists)
            {
                // This early false return leaves FileState false and every other property at its
                // default.
                return false;
            }

            // The handler's state and error index become FileState and FileStateErrorIndex even
            // when it failed, and the steps below still read whatever parts it exposes.
            ApplicationArchiveHandler applicationArchiveHandler = new ApplicationArchiveHandler(fileName);
            this.FileState = applicationArchiveHandler.HandlerState;
            this.FileStateErrorIndex = applicationArchiveHandler.HandlerErrorIndex;

            // Application file dialogue
            this.data.Add(ApplicationDataIndex.ApplicationArchiveSubType, ApplicationDataType.GetApplicationDataIndexStringFromLflSubType(applicationArchiveHandler.ArchiveSubType));
            // Only the name without its folder, which the display lists first.
            this.data.Add(ApplicationDataIndex.FileName, fileInfo.Name);
            this.data.Add(ApplicationDataIndex.FullFileName, fileInfo.FullName);
            // Uses the file's creation time, not its last write time.
            DateTime dateTime = System.IO.File.GetCreationTime(fileInfo.FullName);
            // Formats the time as day.month.year hour:minute with zero padding and drops the
            // seconds. For example, day 5, month 3, hour 9 and minute 7 give 05.03 for the date
            // part and 09:07 for the time, and the year is padded to four digits.
            string dateTimeText = string.Format(CultureSettings.RegionalSettings, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}", dateTime.Day, dateTime.Month, dateTime.Year, dateTime.Hour, dateTime.Minute);
            this.data.Add(ApplicationDataIndex.CreationDateTime, dateTimeText);

            // Ident
            if (applicationArchiveHandler.Ident != null)
            {
                // Dictionary.Add throws on a repeated key, so each index may be added only once
                // across all the blocks below. The two ident blocks are split but use different
                // keys.
                this.data.Add(ApplicationDataIndex.FwIdent, applicationArchiveHandler.Ident.IdentFirmware);
                this.data.Add(ApplicationDataIndex.ModuleSlot1Ident, applicationArchiveHandler.Ident.IdentModuleSlot1);
                this.data.Add(ApplicationDataIndex.ModuleSlot2Ident, applicationArchiveHandler.Ident.IdentModuleSlot2);
                this.data.Add(ApplicationDataIndex.MemoryModuleIdent, applicationArchiveHandler.Ident.IdentMemoryModule);
                this.data.Add(ApplicationDataIndex.SafetyModuleIdent, applicationArchiveHandler.Ident.IdentSafetyModule);
            }

            // FileListInfo
            if (applicationArchiveHandler.FileListInfo != null)
            {
                this.data.Add(ApplicationDataIndex.ApplicationName, applicationArchiveHandler.FileListInfo.ApplicationName);
            }

            if (applicationArchiveHandler.Ident != null)
            {
                this.data.Add(ApplicationDataIndex.FwVersion, applicationArchiveHandler.Ident.FirmwareVersion);
                // The slot 1 version is stored only when it is non-empty, so for archives without
                // one the key is absent rather than empty.
                if (!string.IsNullOrEmpty(applicationArchiveHandler.Ident.ModuleSlot1Version))
                {
                    this.data.Add(ApplicationDataIndex.Slot1FirmwareVersion, applicationArchiveHandler.Ident.ModuleSlot1Version);
                }
            }

            // ParamSet Info
            if (applicationArchiveHandler.ParamSet != null)
            {
                // Stored as invariant-culture text, so the display shows the value's plain string
                // form independent of the user's regional settings.
                this.data.Add(ApplicationDataIndex.ParamSetContent, applicationArchiveHandler.ParamSet.ParamsetContainsCommunication.ToString(CultureInfo.InvariantCulture));
                this.data.Add(ApplicationDataIndex.ParamMotorSetContent, applicationArchiveHandler.ParamSet.ParamsetContainsMotor.ToString(CultureInfo.InvariantCulture));
            }

            // FileListInfo
            if (applicationArchiveHandler.FileListInfo != null)
            {
                this.data.Add(ApplicationDataIndex.NumberOfFilesInFileList, applicationArchiveHandler.FileListInfo.NumberOfFiles.ToString(CultureInfo.InvariantCulture));
            }

            //Curve Info - Alphabetical
            if (applicationArchiveHandler.CurveData != null && applicationArchiveHandler.CurveData.ContainsCurveData)
            {
                // Curve keys are added only when the handler reports curve data, so all eight
                // appear together or none do.
                this.data.Add(ApplicationDataIndex.CurvePasswortDependend, applicationArchiveHandler.CurveData.CurvePasswordDependend.ToString(CultureInfo.InvariantCulture));
                this.data.Add(ApplicationDataIndex.CurveMemoryModuleDependend, applicationArchiveHandler.CurveData.CurveMemoryModuleDependend.ToString(CultureInfo.InvariantCulture));
                this.data.Add(ApplicationDataIndex.CurveMemoryModuleSerialNumber, applicationArchiveHandler.CurveData.CurveMemoryModuleSerialNumber);
                this.data.Add(ApplicationDataIndex.CurveGuid, applicationArchiveHandler.CurveData.CurveFileGuid);
                this.data.Add(ApplicationDataIndex.CurveMechanicalName, applicationArchiveHandler.CurveData.CurveMechanicalDataName);
                this.data.Add(ApplicationDataIndex.CurveMechanicalDataNumber, applicationArchiveHandler.CurveData.CurveMechanicalDataNumber.ToString(CultureInfo.InvariantCulture));
                this.data.Add(ApplicationDataIndex.CurveTimeStamp, applicationArchiveHandler.CurveData.CurveTimeStamp.ToString(CultureInfo.InvariantCulture));
                this.data.Add(ApplicationDataIndex.CurveMinMemoryModuleLicenceNecessary, applicationArchiveHandler.CurveData.CurveMinMemoryModuleLicence.ToString(CultureInfo.InvariantCulture));
            }

            // Export Folders with content
            if (applicationArchiveHandler.ExportFolders != null)
            {
                // Only the two known export sources are recorded, and any other Source falls
                // through the switch. The match is exact and case-sensitive. A second folder with
                // the same Source would repeat keys and make Add throw.
                foreach (LfLExportFolder exportFolder in applicationArchiveHandler.ExportFolders)
                {
                    switch (exportFolder.Source)
                    {
                        case PlcDesignerExportFolder:
                            this.data.Add(ApplicationDataIndex.ProgramPath, exportFolder.StorePath);
                            this.data.Add(ApplicationDataIndex.NumberOfFilesInPrgFolder, exportFolder.NumberOfFiles.ToString(CultureInfo.InvariantCulture));
                            this.data.Add(ApplicationDataIndex.FilesSizeOfPrgFolder, exportFolder.SizeOfFiles.ToString(CultureInfo.InvariantCulture));

                            if (exportFolder.Ident != null)
                            {
                                if (!string.IsNullOrEmpty(exportFolder.Ident.IdentFirmware))
                                {
                                    this.data.Add(ApplicationDataIndex.FwIdentAtProgram, exportFolder.Ident.IdentFirmware.ToString(CultureInfo.InvariantCulture));
                                }
                                if (!string.IsNullOrEmpty(exportFolder.Ident.FirmwareVersion))
                                {
                                    this.data.Add(ApplicationDataIndex.FwVersionAtProgram, exportFolder.Ident.FirmwareVersion.ToString(CultureInfo.InvariantCulture));
                                }
                                if (!string.IsNullOrEmpty(exportFolder.Ident.IdentLicense))
                                {
                                    this.data.Add(ApplicationDataIndex.IdentLicense, exportFolder.Ident.IdentLicense.ToString(CultureInfo.InvariantCulture));
                                }
                                // Only the program export folder's ident provides compatibility
                                // pairs. The list itself is kept for GetCompatibleDevices and
                                // GetLicenses, while a joined text goes to the display.
                                if (exportFolder.Ident.CompatibleIdent != null && exportFolder.Ident.CompatibleIdent.Count > 0)
                                {
                                    this.compatibleInfo = exportFolder.Ident.CompatibleIdent;
                                    string compatibleIdentInfo = string.Empty;
                                    foreach (CompatibleDataPair compatibleDataPair in exportFolder.Ident.CompatibleIdent)
                                    {
                                        // Each pair adds its key and quoted license followed by a
                                        // separator. For example, pairs A with L1 and B with L2
                                        // give A ('L1'); B ('L2'); with a trailing space.
                                        string dataInfo = string.Format(CultureInfo.InvariantCulture, "{0} ('{1}'); ", compatibleDataPair.IdentKey, compatibleDataPair.License);
                                        compatibleIdentInfo += dataInfo;
                                    }
                                    this.data.Add(ApplicationDataIndex.CompatibleIdent, compatibleIdentInfo);
                                }
                            }
                            break;
                        case VisiWinExportFolder:
                            this.data.Add(ApplicationDataIndex.ArtPath, exportFolder.StorePath);
                            this.data.Add(ApplicationDataIndex.NumberOfFilesInArtFolder, exportFolder.NumberOfFiles.ToString(CultureInfo.InvariantCulture));
                            this.data.Add(ApplicationDataIndex.FilesSizeOfArtFolder, exportFolder.SizeOfFiles.ToString(CultureInfo.InvariantCulture));

                            // The art folder records only ident and version, with no license or
                            // compatibility data.
                            if (exportFolder.Ident != null)
                            {
                                if (!string.IsNullOrEmpty(exportFolder.Ident.IdentFirmware))
                                {
                                    this.data.Add(ApplicationDataIndex.FwIdentAtArt, exportFolder.Ident.IdentFirmware.ToString(CultureInfo.InvariantCulture));
                                }
                                if (!string.IsNullOrEmpty(exportFolder.Ident.FirmwareVersion))
                                {
                                    this.data.Add(ApplicationDataIndex.FwVersionAtArt, exportFolder.Ident.FirmwareVersion.ToString(CultureInfo.InvariantCulture));
                                }
                            }
                            break;
                    }
                }
            }

            // Cleared first, so the byte array is present only when a password is read below.
            this.LoaderPassword = null;
            // Taken from the archive handler whether or not safety files are listed, while the
            // password bytes themselves are loaded only in the safety branch.
            this.HasLoaderPassword = applicationArchiveHandler.ContainsLoaderPassword;

            this.SafetyFilesConfigured = false;
            if (applicationArchiveHandler.SafetyFiles != null && applicationArchiveHandler.SafetyFiles.Count > 0)
            {
                // Keyed by the file name inside the archive; Add throws if the list names the same
                // file twice.
                this.safetyFilesFromList = new Dictionary<string, string>();

                foreach (LfLSafety safetyFile in applicationArchiveHandler.SafetyFiles)
                {
                    // For example, an entry with file name A and an empty transfer name maps A to
                    // A, while one with transfer name B maps A to B.
                    string key = safetyFile.TransferName;
                    if (string.IsNullOrEmpty(key))
                    {
                        key = safetyFile.FileName;
                    }
                    this.safetyFilesFromList.Add(safetyFile.FileName, key);
                }
                this.SafetyFilesConfigured = true;
                // Any configured safety file makes the loader password required, whether or not
                // the archive contains one.
                this.RequiresLoaderPassword = true;

                if (applicationArchiveHandler.ContainsLoaderPassword)
                {
                    LoaderPasswordFileHandler loaderPasswordFileHandler = new LoaderPasswordFileHandler(fileName);
                    // A failing loader password handler ends SetFileData early, so HasPassword and
                    // Password below keep their defaults.
                    if (!loaderPasswordFileHandler.HandlerState)
                    {
                        return false;
                    }
                    if (loaderPasswordFileHandler.Password != null)
                    {
                        this.LoaderPassword = loaderPasswordFileHandler.Password;
                        // The empty value works as a flag. SetDataText still returns an entry
                        // because the key exists, so the display lists the row with no text.
                        this.data.Add(ApplicationDataIndex.LoaderPasswordIncluded, string.Empty);
                    }
                }
            }
            else
            {
                this.RequiresLoaderPassword = false;
            }

            PasswordFileHandler passwordFileHandler = new PasswordFileHandler(fileName, default(ApplicationArchiveSubType));
            // HasPassword takes the handler's success state; Password is read only when that state
            // is true.
            this.HasPassword = passwordFileHandler.HandlerState;
            if (!this.HasPassword)
            {
                // when handler fails don't show error message
                if (passwordFileHandler.HandlerErrorIndex != 0)
                {
                    return false;
                }
                return true;
            }

            this.Password = passwordFileHandler.Password;
            return true;
        }

        /// <summary>
        /// Collect the file information for the loader selection dialog
        /// </summary>
        private ReadOnlyCollection<IApplicationFileDisplayData> GetFileInfoData()
        {
            // Rows follow a fixed order that differs from insertion order; for example, the
            // program and art folder counts come last. Each key missing from the dictionary is
            // skipped, so the list length varies with the archive content.
            IList<IApplicationFileDisplayData> dataTextList = new List<IApplicationFileDisplayData>();

            if (this.data != null)
            {
                ApplicationFileDisplayData dataTextApplicationData = SetDataText(ApplicationDataIndex.FileName);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.FullFileName);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CreationDateTime);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.ApplicationName);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.FwVersion);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.ParamSetContent);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.ParamMotorSetContent);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.NumberOfFilesInFileList);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                // curve info
                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurvePasswortDependend);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurveMemoryModuleDependend);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurveMemoryModuleSerialNumber);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurveGuid);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurveMechanicalName);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurveMechanicalDataNumber);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurveTimeStamp);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.CurveMinMemoryModuleLicenceNecessary);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.ApplicationArchiveSubType);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                // Present, with empty text, only when a loader password was read in SetFileData.
                dataTextApplicationData = SetDataText(ApplicationDataIndex.LoaderPasswordIncluded);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.ProgramPath);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.FwIdentAtProgram);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }
                dataTextApplicationData = SetDataText(ApplicationDataIndex.FwVersionAtProgram);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }
                dataTextApplicationData = SetDataText(ApplicationDataIndex.IdentLicense);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }
                dataTextApplicationData = SetDataText(ApplicationDataIndex.CompatibleIdent);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.ArtPath);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.FwIdentAtArt);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }
                dataTextApplicationData = SetDataText(ApplicationDataIndex.FwVersionAtArt);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }
                
                // Folder counts and sizes are listed after all ident rows.
                dataTextApplicationData = SetDataText(ApplicationDataIndex.NumberOfFilesInPrgFolder);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.FilesSizeOfPrgFolder);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.NumberOfFilesInArtFolder);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }

                dataTextApplicationData = SetDataText(ApplicationDataIndex.FilesSizeOfArtFolder);
                if (dataTextApplicationData != null)
                {
                    dataTextList.Add(dataTextApplicationData);
                }
            }

            // May be empty but is never null.
            return new ReadOnlyCollection<IApplicationFileDisplayData>(dataTextList);
        }

        /// <summary>
        /// Returns null for an absent key. A present key with an empty value still produces an
        /// entry carrying the enum value cast to int. Callers must already have checked data for
        /// null, as GetFileInfoData does.
        /// </summary>
        private ApplicationFileDisplayData SetDataText(ApplicationDataIndex index)
        {
            ApplicationFileDisplayData dataText = new ApplicationFileDisplayData();
            string tempDataText;
            if (this.data.TryGetValue(index, out tempDataText))
            {
                dataText.DataText = tempDataText;
                dataText.DataIndex = (int)index;
                return dataText;
            }
            return null;
        }

        private static string GetTempDirectory()
        {
            // GetRandomFileName supplies a random short name. CreateDirectory creates it under the
            // user temp path and returns it, so the folder exists before ApplicationDataFiles
            // copies into it.
            string result = Path.GetRandomFileName();
            return System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), result)).FullName;
        }

        /// <summary>
        /// returns compatible hardware that are included in lfl file in safety data
        /// </summary>
        public ReadOnlyCollection<string> GetCompatibleDevices
        {
            // Lists the ident key of each stored pair in stored order, so a key paired with
            // several licenses appears once per pair. Null when SetFileData found no pairs.
            get
            {
                if (this.compatibleInfo == null || this.compatibleInfo.Count == 0)
                {
                    return null;
                }

                ICollection<string> devices = new List<string>();
                foreach (CompatibleDataPair dataPair in compatibleInfo)
                {
                    devices.Add(dataPair.IdentKey);
                }
                return new ReadOnlyCollection<string>(devices);
            }
        }

        /// <summary>
        /// returns licenses for a certain hardware that are included in lfl file in safety data
        /// </summary>
        /// <param name="ident">always direct out of the device</param>
        public ReadOnlyCollection<string> GetLicenses(string ident)
        {
            // Null means there is no compatibility data at all, while an empty collection means
            // data exists but no pair matches ident. The key comparison ignores case: for example,
            // pairs X with L1, x with L2 and Y with L3 give L1 and L2 for ident X.
            if (this.compatibleInfo == null || this.compatibleInfo.Count == 0)
            {
                return null;
            }

            ICollection<string> licenses = new List<string>();
            foreach (CompatibleDataPair dataPair in compatibleInfo)
            {
                if (string.Compare(ident, dataPair.IdentKey, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    licenses.Add(dataPair.License);
                }
            }
            return new ReadOnlyCollection<string>(licenses);
        }
    }
}

/*
 * Reads an application archive once, in the constructor, and exposes what it found through
 * read-only properties. The file extension picks the path: the device application extension goes
 * through the device application builder, and anything else is opened as a password-protected zip.
 * Both paths parse ProjectExportList.xml first through ReadExportList, which fills Ident,
 * ParamSet, SafeParam, SafetyFiles, CurveData and the application name. Only then do they count
 * the application files through ReadFileList, which keeps that name. Every exception is caught in
 * the constructor and turned into HandlerErrorIndex, so callers check HandlerState instead of
 * catching.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.DeviceApplication;
using Xceed.FileSystem;
using Xceed.Zip;

namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// Reads what an application archive holds, as the program's own writers put it there: a
    /// device application (.lda, opened through the device application builder, its
    /// ProjectExportList.xml in the shared area and its passwords in the passive area), or a loader
    /// archive (.lfl, a zip opened with the loader passwords: ProjectExportList.xml at its root, its
    /// Safety folder and its export folders, each with the ExportFolderContent.xml the backup writes).
    /// ProjectExportList.xml is the loader configuration the device application builder writes: the
    /// Ident and Version of the device and its modules, the Application credit, the ParamSet and
    /// SafeParam flags ("0" leaves them out), the Safety files and the LoaderPwd use.
    /// </summary>
    internal class ApplicationArchiveHandler
    {
        internal const string ProjectExportListFileName = "ProjectExportList.xml";

        internal const string ExportFolderContentFileName = "ExportFolderContent.xml";

        internal const string LoaderPasswordFileName = "Loader.pwd";

        internal const string UserParameterFileName = "UserPar.xml";

        /// <summary>HandlerErrorIndex: the archive cannot be opened.</summary>
        internal const int ErrorArchiveNotReadable = 1;

        /// <summary>HandlerErrorIndex: its ProjectExportList.xml is no XML.</summary>
        internal const int ErrorExportListNotReadable = 2;

        /// <summary>
        /// Probed in this order, so ExportFolders lists the folders that are present in the same
        /// order; a missing folder is simply left out.
        /// </summary>
        private static readonly string[] ExportFolderNames =
        {
            LforceLoaderApplicationData.PlcDesignerExportFolder,
            LforceLoaderApplicationData.VisiWinExportFolder,
            LforceLoaderApplicationData.CustomDataExportFolder
        };

        public ApplicationArchiveHandler(string fileName)
        {
            // The collections and SafeParam are created before any reading, so they are never null
            // even when opening fails. SafeParam starts with DownloadSafeParam true, and that
            // value stays when the export list has no SafeParam element.
            SafetyFiles = new List<LfLSafety>();
            ExportFolders = new List<LfLExportFolder>();
            SafeParam = new ArchiveSafeParam { DownloadSafeParam = true };
            try
            {
                // The comparison ignores case, so the extension in any case takes the device
                // application path; a file with any other extension, or none, is read as a loader
                // archive.
                if (string.Equals(Path.GetExtension(fileName), "." + ApplicationDataType.GetExtensionForIndex(ApplicationIndexes.LdaArchive), StringComparison.OrdinalIgnoreCase))
                {
                    ReadDeviceApplication(fileName);
                }
                else
                {
                    ReadLoaderArchive(fileName);
                }
            }
            catch (XmlException)
            {
                // XML errors come from loading ProjectExportList.xml and get their own index.
                // Values read before the exception stay in the properties.
                HandlerErrorIndex = ErrorExportListNotReadable;
            }
            catch (Exception)
            {
                // Any other failure, including one thrown by the builder or the zip library,
                // counts as an unreadable archive.
                HandlerErrorIndex = ErrorArchiveNotReadable;
            }
        }

        /// <summary>
        /// True only while HandlerErrorIndex is still 0, that is when neither reading path recorded
        /// an error.
        /// </summary>
        public bool HandlerState => HandlerErrorIndex == 0;

        public int HandlerErrorIndex { get; private set; }

        /// <summary>
        /// Stays Undefined when the archive could not be opened, since each reading path sets it
        /// only after its open succeeded.
        /// </summary>
        public ApplicationArchiveSubType ArchiveSubType { get; private set; } = ApplicationArchiveSubType.Undefined;

        /// <summary>
        /// Null when the export list is missing or has no Ident element.
        /// </summary>
        public ArchiveIdent Ident { get; private set; }

        public ArchiveFileListInfo FileListInfo { get; private set; }

        public ArchiveParamSet ParamSet { get; private set; }

        public ArchiveCurveData CurveData { get; private set; }

        public ArchiveSafeParam SafeParam { get; private set; }

        public IList<LfLExportFolder> ExportFolders { get; }

        public IList<LfLSafety> SafetyFiles { get; }

        public bool ContainsLoaderPassword { get; private set; }

        public bool UseLoaderPwd { get; private set; }

        public bool LdaHasSocSafety { get; private set; }

        /// <summary>
        /// The raw bytes of Loader.pwd from a device application; the loader archive path only sets
        /// ContainsLoaderPassword and leaves this null.
        /// </summary>
        public byte[] LdaLoaderPwd { get; private set; }

        /// <summary>
        /// Opens the device application, reads its export list from the data area, then counts its
        /// abstract files. A null result from Open is recorded as an unreadable archive without
        /// throwing.
        /// </summary>
        private void ReadDeviceApplication(string fileName)
        {
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            var deviceApplication = builder.Open(new FileInfo(fileName));
            if (deviceApplication == null)
            {
                HandlerErrorIndex = ErrorArchiveNotReadable;
                return;
            }

            ArchiveSubType = ApplicationArchiveSubType.Lda;
            // ReadExportList returns at once on a null stream, leaving Ident and the other export
            // values unset.
            using (var exportList = builder.OpenFile(deviceApplication, ProjectExportListFileName, FileType.Data))
            {
                ReadExportList(exportList);
            }

            var files = builder.GetFiles(deviceApplication, FileType.AbstractFile).Select(file => file.FileName).ToList();
            // The count leaves out ProjectExportList.xml, UserPar.xml and Loader.pwd: the abstract
            // files a.bin, UserPar.xml and Loader.pwd give NumberOfFiles 1.
            ReadFileList(files.Where(IsApplicationFile).Count(), fileName);
            // List.Contains compares with case, so only an entry named exactly Loader.pwd is read
            // here.
            if (files.Contains(LoaderPasswordFileName))
            {
                ContainsLoaderPassword = true;
                using (var stream = builder.OpenFile(deviceApplication, LoaderPasswordFileName, FileType.AbstractFile))
                {
                    LdaLoaderPwd = ReadAll(stream);
                }
            }

            // Must follow ReadExportList, since the Safety elements of the export list are what
            // fill SafetyFiles.
            LdaHasSocSafety = SafetyFiles.Count > 0;
        }

        /// <summary>
        /// Opens the zip with a loader password, reads the export list at its root when present,
        /// collects the known export folders and counts the remaining files over all folders.
        /// </summary>
        private void ReadLoaderArchive(string fileName)
        {
            var archive = OpenLoaderArchive(fileName);
            if (archive == null)
            {
                HandlerErrorIndex = ErrorArchiveNotReadable;
                return;
            }

            // A loader archive without ProjectExportList.xml is still read: the export values then
            // stay at their defaults, and the name falls back to the file name.
            var exportList = archive.GetFile(ProjectExportListFileName);
            if (exportList.Exists)
            {
                using (var stream = exportList.OpenRead())
                {
                    ReadExportList(stream);
                }
            }

            foreach (var folderName in ExportFolderNames)
            {
                var folder = archive.GetFolder(folderName);
                if (folder.Exists)
                {
                    ExportFolders.Add(new LfLExportFolder(folderName, folder));
                }
            }

            // Any one of the three export folders makes the archive LflIncludedFolders; with none
            // it is LflClassic.
            ArchiveSubType = ExportFolders.Count > 0 ? ApplicationArchiveSubType.LflIncludedFolders : ApplicationArchiveSubType.LflClassic;
            var files = archive.GetFiles(true).ToList();
            // GetFiles(true) walks every folder, so Loader.pwd is found at any depth, and the name
            // compare ignores case.
            ContainsLoaderPassword = files.Any(file => string.Equals(file.Name, LoaderPasswordFileName, StringComparison.OrdinalIgnoreCase));
            // Every ExportFolderContent.xml, one per export folder, is left out as well. For
            // example, root files ProjectExportList.xml and a.bin plus an export folder holding
            // ExportFolderContent.xml and b.bin give NumberOfFiles 2.
            ReadFileList(files.Count(file => IsApplicationFile(file.Name) && !string.Equals(file.Name, ExportFolderContentFileName, StringComparison.OrdinalIgnoreCase)), fileName);
        }

        /// <summary>
        /// The loader archive opened with the first of the loader passwords its entries take; null
        /// where it is no zip or neither opens it.
        /// </summary>
        internal static ZipArchive OpenLoaderArchive(string fileName)
        {
            ZipArchive archive;
            try
            {
                // Any failure building the archive, such as a missing file or one that is no zip,
                // gives null rather than an exception.
                archive = new ZipArchive(new DiskFile(fileName));
            }
            catch (Exception)
            {
                return null;
            }

            // Only the first entry is opened as a probe. An archive without entries is returned on
            // the first password, with nothing tried.
            var probe = archive.GetFiles(true).FirstOrDefault();
            foreach (var password in new[] { LforceLoaderApplicationData.OldPassword, LforceLoaderApplicationData.NewPassword })
            {
                // The password stays set on the archive that is returned, so later reads of its
                // entries decrypt with it.
                archive.DefaultDecryptionPassword = password;
                try
                {
                    // Opening the probe throws InvalidDecryptionPasswordException when the
                    // password does not fit, and the loop moves on to the next one; any other
                    // exception leaves this method.
                    probe?.OpenRead().Close();
                    return archive;
                }
                catch (InvalidDecryptionPasswordException)
                {
                }
            }

            // Reached only when both passwords were refused.
            return null;
        }

        /// <summary>
        /// The names ProjectExportList.xml, UserPar.xml and Loader.pwd, in any case, are not
        /// counted as application files; every other name is.
        /// </summary>
        private static bool IsApplicationFile(string name) =>
            !new[] { ProjectExportListFileName, UserParameterFileName, LoaderPasswordFileName }.Contains(name, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Replaces FileListInfo but keeps an application name already taken from the export list.
        /// Only when none was set does the archive's file name without extension serve, so
        /// Drive1.lfl gives Drive1.
        /// </summary>
        private void ReadFileList(int numberOfFiles, string fileName)
        {
            FileListInfo = new ArchiveFileListInfo
            {
                ApplicationName = FileListInfo?.ApplicationName ?? Path.GetFileNameWithoutExtension(fileName),
                NumberOfFiles = numberOfFiles
            };
        }

        /// <summary>
        /// Throws XmlException for malformed XML, which the constructor maps to
        /// ErrorExportListNotReadable. A null stream or a document without a root changes nothing.
        /// </summary>
        private void ReadExportList(Stream stream)
        {
            if (stream == null)
            {
                return;
            }

            var document = new XmlDocument();
            document.Load(stream);
            var root = document.DocumentElement;
            if (root == null)
            {
                return;
            }

            var ident = root["Ident"];
            var version = root["Version"];
            var application = root["Application"];
            // GetAttribute gives an empty string for a missing attribute, so absent Ident
            // attributes become empty strings, while the Version values are null when the Version
            // element itself is missing. Credit must be an invariant integer: a missing Credit, or
            // one such as "12a", gives -1.
            if (ident != null)
            {
                Ident = new ArchiveIdent
                {
                    IdentFirmware = ident.GetAttribute("Firmware"),
                    IdentModuleSlot1 = ident.GetAttribute("ModuleSlot1"),
                    IdentModuleSlot2 = ident.GetAttribute("ModuleSlot2"),
                    IdentMemoryModule = ident.GetAttribute("MemoryModule"),
                    IdentSafetyModule = ident.GetAttribute("SafetyModule"),
                    FirmwareVersion = version?.GetAttribute("Firmware"),
                    ModuleSlot1Version = version?.GetAttribute("ModuleSlot1"),
                    ApplicationCredit = int.TryParse(application?.GetAttribute("Credit"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int credit) ? credit : -1
                };
            }

            // A Name attribute that is present but empty still wins over the file name in
            // ReadFileList; the NumberOfFiles set here is replaced there.
            if (application != null && application.HasAttribute("Name"))
            {
                FileListInfo = new ArchiveFileListInfo { ApplicationName = application.GetAttribute("Name") };
            }

            var paramSet = root["ParamSet"];
            // ParamSet stays null without the element. With it, a missing Communication or Motor
            // attribute reads as empty, which is not "0", and so counts as contained.
            if (paramSet != null)
            {
                // The builder writes "0" for the parameters it leaves out.
                ParamSet = new ArchiveParamSet
                {
                    ParamsetContainsCommunication = paramSet.GetAttribute("Communication") != "0",
                    ParamsetContainsMotor = paramSet.GetAttribute("Motor") != "0"
                };
            }

            var safeParam = root["SafeParam"];
            if (safeParam != null)
            {
                // Only an explicit Download="0" turns the download off; a missing attribute leaves
                // it true.
                SafeParam.DownloadSafeParam = safeParam.GetAttribute("Download") != "0";
            }

            // Every direct Safety child is added in document order, duplicates included, and the
            // list is only ever appended to.
            foreach (XmlElement safety in root.SelectNodes("Safety"))
            {
                SafetyFiles.Add(new LfLSafety(safety.GetAttribute("Name"), safety.GetAttribute("TransferName")));
            }

            // Only IsUsed="1" counts; a missing element, a missing attribute or any other value
            // gives false.
            UseLoaderPwd = root["LoaderPwd"]?.GetAttribute("IsUsed") == "1";

            var curve = root["CurveData"];
            // CurveData stays null without the element, so ContainsCurveData is true whenever the
            // object exists. The flags need exactly "1", and the numbers fall back to 0.
            if (curve != null)
            {
                CurveData = new ArchiveCurveData
                {
                    ContainsCurveData = true,
                    CurvePasswordDependend = curve.GetAttribute("PasswordDependend") == "1",
                    CurveMemoryModuleDependend = curve.GetAttribute("MemoryModuleDependend") == "1",
                    CurveMemoryModuleSerialNumber = curve.GetAttribute("MemoryModuleSerialNumber"),
                    CurveFileGuid = curve.GetAttribute("FileGuid"),
                    CurveMechanicalDataName = curve.GetAttribute("MechanicalDataName"),
                    CurveMechanicalDataNumber = ReadNumber(curve, "MechanicalDataNumber"),
                    CurveTimeStamp = ReadNumber(curve, "TimeStamp"),
                    CurveMinMemoryModuleLicence = ReadNumber(curve, "MinMemoryModuleLicence")
                };
            }
        }

        /// <summary>
        /// Invariant integer parse: "-5" gives -5, while an empty or non-numeric attribute gives 0.
        /// </summary>
        private static long ReadNumber(XmlElement element, string attribute) =>
            long.TryParse(element.GetAttribute(attribute), NumberStyles.Integer, CultureInfo.InvariantCulture, out long value) ? value : 0;

        /// <summary>
        /// Copies what remains of the stream, from its current position, into a new array; a null
        /// stream gives null. The stream is not closed here; the caller's using block closes it.
        /// </summary>
        internal static byte[] ReadAll(Stream stream)
        {
            if (stream == null)
            {
                return null;
            }

            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }

    /// <summary>
    /// The device and modules an archive was made for (Ident), their versions (Version) and the
    /// application credit it needs (-1: none stated).
    /// </summary>
    internal class ArchiveIdent
    {
        public string IdentFirmware { get; set; }

        public string IdentModuleSlot1 { get; set; }

        public string IdentModuleSlot2 { get; set; }

        public string IdentMemoryModule { get; set; }

        public string IdentSafetyModule { get; set; }

        public string FirmwareVersion { get; set; }

        public string ModuleSlot1Version { get; set; }

        public int ApplicationCredit { get; set; }

        public string IdentLicense { get; set; }

        public IList<CompatibleDataPair> CompatibleIdent { get; set; }
    }

    /// <summary>
    /// The application's name and the number of its files.
    /// </summary>
    internal class ArchiveFileListInfo
    {
        public string ApplicationName { get; set; }

        public int NumberOfFiles { get; set; }
    }

    /// <summary>
    /// Whether the archive's parameter set holds the communication and the motor parameters.
    /// </summary>
    internal class ArchiveParamSet
    {
        public bool ParamsetContainsCommunication { get; set; }

        public bool ParamsetContainsMotor { get; set; }
    }

    /// <summary>
    /// Whether the safety parameters are downloaded with the archive.
    /// </summary>
    internal class ArchiveSafeParam
    {
        public bool DownloadSafeParam { get; set; }
    }

    /// <summary>
    /// The cam curve data an archive names (its CurveData element).
    /// </summary>
    internal class ArchiveCurveData
    {
        public bool ContainsCurveData { get; set; }

        public bool CurvePasswordDependend { get; set; }

        public bool CurveMemoryModuleDependend { get; set; }

        public string CurveMemoryModuleSerialNumber { get; set; }

        public string CurveFileGuid { get; set; }

        public string CurveMechanicalDataName { get; set; }

        public long CurveMechanicalDataNumber { get; set; }

        public long CurveTimeStamp { get; set; }

        public long CurveMinMemoryModuleLicence { get; set; }
    }
}

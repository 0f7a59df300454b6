/*
 * Pushes exported application files from an application data archive onto a device over FTP, in up
 * to two passes: the PlcDesignerFolder content goes to the runtime directory and the
 * VisiWinNetFolder content to the visu runtime directory. Each pass lists the remote tree
 * recursively, optionally copies it into an encrypted zip backup, creates missing remote folders
 * and writes every mapped file, while the PLC pass also deletes old files outside InternalFolder.
 * Between steps the abort flag set by Abort is checked. Private path helpers map archive entries
 * to FTP URIs and remote URIs to zip entry names. The second class drives a curve file download
 * through a fixed sequence of parameter writes, chain-command polls and one file write, stopping
 * at the first error.
 */
#pragma warning disable SA1402 // File may only contain a single type

namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Lanrovel.Engineering.StrategyLibrary.Common;
    using Lanrovel.Model.ApplicationData;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.LforceFilesTransfer;
    using Lanrovel.Strategies.Device;
    using Lanrovel.Strategies.LforceFilesTransfer;
    using Lanrovel.SystemFacade.LforceFilesTransfer;
    using Lanrovel.SystemFacade.Parameter;
    using Xceed.FileSystem;
    using Xceed.Zip;

    /// <summary>
    /// Represents the plc download functionality.
    /// </summary>
    [StrategyComponent]
    public class LforceFilesDownloadPlc : ILforceFilesDownload, IDeviceStrategy
    {
        /// <summary>
        /// Created anew by every DownloadLforceProjectFiles call from the given user and
        /// authentication; TraverseFileSystem and every remote read, write, delete and folder call
        /// go through it, so they may only run after that assignment.
        /// </summary>
        private FtpHandler ftpHandler;
        /// <summary>
        /// Names both the top-level folder matched in the application data archive and the folder,
        /// and entry-name prefix, of the PLC part inside the backup zip.
        /// </summary>
        private const string PlcDesignerFolder = "PlcDesignerExport";
        private const string VisiWinNetFolder = "VisiWinNetExport";
        /// <summary>
        /// Metadata entry name: it is written into the backup from BackUpData, and
        /// GetFtpComponentName excludes any archive file with this name from the upload.
        /// </summary>
        private const string ExportFolderContent = "ExportFolderContent.xml";
        /// <summary>
        /// Remote subfolder that is protected: ShouldBeDeleted keeps files with this path segment,
        /// and GetZipComponentName leaves out paths starting with it, so it is neither deleted nor
        /// backed up.
        /// </summary>
        private const string InternalFolder = ".internal";
        /// <summary>
        /// Set as the default encryption password of the backup zip in both passes, so every entry
        /// they write to it uses it.
        /// </summary>
        private const string OldPassword = "<backup-archive-password>";
        /// <summary>
        /// Reset at the start of every download and read before each remote step, so a call to
        /// Abort takes effect at the next check.
        /// </summary>
        private bool abort;

        /// <summary>
        /// The numeric value is embedded in progress names as "NotifyProgress_{type}_{uri}", giving
        /// Download 0, BackUp 1 and Delete 2; reordering the members changes those names.
        /// </summary>
        private enum ProgressType
        {
            Download,
            BackUp,
            Delete
        }

        /// <summary>
        /// Gets or sets device object.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets a value indicating whether has Lanrovel project file download.
        /// </summary>
        public bool HasLforceProjectFilesDownload
        {
            // Always true, so callers may always offer the project file download of this strategy.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the device application download via the engineering software PLC designer
        /// or VisiWinNET is also supported in the easy starter.
        /// </summary>
        public bool SupportsDeviceApplicationDownloadInEasyStarter => false;

        /// <summary>
        /// Download the configuration of the application file.
        /// </summary>
        /// <param name="applicationDataFile">The application data file.</param>
        /// <param name="parameter">The download parameters.</param>
        /// <param name="notification">The notification to invoke.</param>
        /// <returns>The success state of the download operation.</returns>
        public bool DownloadLforceProjectFiles(IApplicationDataFile applicationDataFile, ILforceProjectsFilesDownloadParameter parameter, ILforceProjectsFilesTransferNotification notification)
        {
            // Clears a flag left over from an earlier aborted run, which would otherwise stop this
            // one at the first check.
            abort = false;
            // Only Ethernet transfer is handled; any other communication returns false without any
            // notification.
            if (parameter.DownloadCommunication != NonBusServerCommunication.Ethernet)
            {
                return false;
            }

            // The backup file object exists only when a backup is requested; each backup block
            // checks it again, together with its FileName, before opening the zip.
            BackupFile backupFile = null;
            if (parameter.BackUp)
            {
                backupFile = new BackupFile();
            }

            // Convert.ToString turns the authentication value into the text handed to the FTP
            // handler together with the user.
            string authentication = Convert.ToString(parameter.Authentication);
            ftpHandler = new FtpHandler(parameter.User, authentication);

            string ipAddress = string.Format(CultureInfo.InvariantCulture, "ftp://{0}", parameter.Ip);
            // Each path is the remote target directory of one pass; an empty value skips that pass
            // entirely.
            string plcAppPath = ApplicationDataType.GetSingleApplicationDataIndexValue(applicationDataFile, ApplicationDataIndex.RuntimeDirectory);
            string visuAppPath = ApplicationDataType.GetSingleApplicationDataIndexValue(applicationDataFile, ApplicationDataIndex.VisuRuntimeDirectory);
            if (applicationDataFile == null || applicationDataFile.ApplicationDataAbstractFiles == null)
            {
                return false; 
            }

            // The flag was just cleared, so this only fires if Abort was called during the
            // preparation above.
            if (abort)
            {
                notification.NotifyError($"User abort");
                return false;
            }

            // PLC Download
            if (!string.IsNullOrEmpty(plcAppPath) && FolderExists(applicationDataFile.ApplicationDataAbstractFiles, PlcDesignerFolder))
            {
                Uri targetUri;
                // Uri.TryCreate with a base and a relative part resolves plcAppPath against the
                // FTP base; failure ends the whole download with false.
                if (!Uri.TryCreate(new Uri(ipAddress), plcAppPath, out targetUri))
                {
                    notification.NotifyError($"Uri not valid: '{ipAddress}'");
                    return false;
                }

                // Current data on plc
                Dictionary<Uri, FileStruct> ftpData = new Dictionary<Uri, FileStruct>();
                // Fills ftpData with every remote entry below the target, each folder added before
                // its contents; listing errors are swallowed, so the map may be partial or empty.
                this.TraverseFileSystem(targetUri, ftpData);

                // Clean up plc
                int progressCount = 1;

                // Backup runs before the delete step below, so the zip holds the remote state as
                // it was before cleaning.
                if (parameter.BackUp)
                {
                    // Guards against a backup file that could not provide a name; the download
                    // stops before anything on the device changes.
                    if (backupFile == null || string.IsNullOrEmpty(backupFile.FileName))
                    {
                        notification.NotifyError($"Backup file could not be created");
                        return false;
                    }

                    // Both passes open the file named by the same BackupFile object, so PLC and
                    // visu entries end up in one zip.
                    AbstractFile diskFile = new DiskFile(backupFile.FileName);
                    ZipArchive backupArchive;

                    try
                    {
                        backupArchive = new ZipArchive(diskFile)
                        {
                            DefaultEncryptionPassword = OldPassword
                        };
                    }
                    catch (Exception)
                    {
                        notification.NotifyError($"Backup archive could not be created '{diskFile}'");
                        return false;
                    }

                    // Creates the PLC root folder in the zip even when the remote tree is empty.
                    backupArchive.CreateFolder(PlcDesignerFolder);

                    // The stored export metadata is looked up by the PLC path; null means no
                    // metadata entry is written.
                    Engineering.ReadOnlyCollection<byte> exportFolderContent = BackupFile.GetContent(parameter.BackUpData, plcAppPath);
                    if (exportFolderContent != null)
                    {
                        // Path.Combine uses the platform separator, so the entry is the root
                        // folder and ExportFolderContent joined by it.
                        Stream exportContent = new ZippedFile(diskFile, Path.Combine(PlcDesignerFolder, ExportFolderContent)).CreateWrite();
                        exportContent.Write(exportFolderContent.ToArray(), 0, exportFolderContent.Count);
                        exportContent.Close();
                    }

                    foreach (KeyValuePair<Uri, FileStruct> singleUri in ftpData)
                    {
                        if (abort)
                        {
                            notification.NotifyError($"User abort");
                            return false;
                        }

                        // Folders become empty zip folders so the remote structure survives in the
                        // backup even where a folder holds no files.
                        if (singleUri.Value.IsDirectory)
                        {
                            string zipName = GetZipComponentName(singleUri.Key.AbsoluteUri, plcAppPath, PlcDesignerFolder);
                            if (!string.IsNullOrEmpty(zipName))
                            {
                                backupArchive.CreateFolder(zipName);
                            }
                        }
                        else
                        {
                            // Only files are reported, yet folders also advance progressCount: for
                            // entries folder, file, file the reports are 2/3 and 3/3.
                            string name = string.Format(CultureInfo.InvariantCulture, "NotifyProgress_{0}_{1}", (uint)ProgressType.BackUp, singleUri.Key.AbsoluteUri);
                            notification.NotifyProgress(progressCount, ftpData.Count, name);
                            string zipName = GetZipComponentName(singleUri.Key.AbsoluteUri, plcAppPath, PlcDesignerFolder);
                            // Files under InternalFolder or not below the PLC path are skipped,
                            // and the continue also skips the progress increment.
                            if (string.IsNullOrEmpty(zipName))
                            {
                                continue;
                            }

                            // Each remote file is read completely into memory and then written as
                            // one zip entry.
                            Engineering.ReadOnlyCollection<byte> fileOnServer = ftpHandler.ReadFileOnServer(singleUri.Key);
                            Stream zipFile = new ZippedFile(diskFile, zipName).CreateWrite();
                            zipFile.Write(fileOnServer.ToArray(), 0, fileOnServer.Count);
                            zipFile.Close();
                        }

                        progressCount++;
                    }
                }

                // Restarts the count for the delete step. Every entry is reported, but the count
                // only advances after a delete attempt: for folder then file both are reported as
                // 1.
                progressCount = 1;
                foreach (KeyValuePair<Uri, FileStruct> singleUri in ftpData)
                {
                    if (abort)
                    {
                        notification.NotifyError($"User abort");
                        return false;
                    }

                    string name = string.Format(CultureInfo.InvariantCulture, "NotifyProgress_{0}_{1}", (uint)ProgressType.Delete, singleUri.Key.AbsoluteUri);
                    notification.NotifyProgress(progressCount, ftpData.Count, name);
                    // Folders and everything under InternalFolder are kept, so only files are
                    // removed and the remote folder structure stays.
                    if (!this.ShouldBeDeleted(singleUri))
                    {
                        continue;
                    }

                    // A failed delete is reported and the loop goes on; it does not end the
                    // download.
                    if (!ftpHandler.DeleteFileOnServer(singleUri.Key))
                    {
                        notification.NotifyError(string.Format(CultureInfo.InvariantCulture, "File: '{0}' could not be deleted", singleUri.Key.AbsoluteUri));
                    }

                    progressCount++;
                }

                // Prepare data for plc download
                var applicationData = GetApplicationData(applicationDataFile.ApplicationDataAbstractFiles, targetUri.AbsoluteUri, PlcDesignerFolder);
                // With nothing to upload for the PLC and no visu pass pending the download ends
                // successfully here; if a visu pass is pending, the remaining PLC steps run with
                // an empty list and the visu pass follows.
                if (applicationData.Count == 0 && (string.IsNullOrEmpty(visuAppPath) || !FolderExists(applicationDataFile.ApplicationDataAbstractFiles, VisiWinNetFolder)))
                {
                    return true;
                }

                // Sum of all collected sizes, zero-sized entries included, used as the denominator
                // of byte progress.
                int totalSize = GetTotalSize(applicationData);

                // Create new folders on plc
                IList<string> directories = GetDirectories(applicationDataFile.ApplicationDataAbstractFiles, targetUri.AbsoluteUri, PlcDesignerFolder);
                if (directories.Count > 0)
                {
                    foreach (string newDirectory in directories)
                    {
                        if (abort)
                        {
                            notification.NotifyError($"User abort");
                            return false;
                        }

                        Uri uri = new Uri(newDirectory);

                        // create the folder if it doesn't exist
                        if (!ftpHandler.CheckIfFtpFolderIsMissing(uri))
                        {
                            continue;
                        }

                        // A folder that cannot be created is reported and the loop carries on with
                        // the next one.
                        bool success = ftpHandler.CreateDirectory(uri);
                        if (!success)
                        {
                            notification.NotifyError(string.Format(CultureInfo.InvariantCulture, "Directory: '{0}' could not be created", uri.AbsoluteUri));
                        }
                    }
                }

                // Download
                int fileSize = 0;
                foreach (var data in applicationData)
                {
                    if (abort)
                    {
                        notification.NotifyError($"User abort");
                        return false;
                    }

                    // The PLC pass skips entries without a valid URI and empty files, so empty
                    // files are never created on the PLC.
                    if ((data.Uri == null) || (data.Size == 0))
                    {
                        continue;
                    }

                    // The buffer size comes from the archive's size (cast to int), and ReadFully
                    // fills it from the entry stream.
                    byte[] bytes = new byte[data.Size];
                    Stream stream = data.File.OpenRead();
                    ReadFully(stream, bytes);
                    stream.Close();

                    // Unlike folder and delete failures, a failed write ends the whole download
                    // with false.
                    if (!ftpHandler.WriteDataToFtpServer(data.Uri, bytes))
                    {
                        notification.NotifyError(string.Format(CultureInfo.InvariantCulture, "File: '{0}' could not be written", data.Uri.AbsoluteUri));
                        return false;
                    }

                    // Progress is reported in bytes: files of 100 and 300 bytes report 100/400 and
                    // then 400/400.
                    fileSize += data.Size;

                    // notification for progress
                    string name = string.Format(CultureInfo.InvariantCulture, "NotifyProgress_{0}_{1}", (uint)ProgressType.Download, data.Uri.AbsoluteUri);
                    notification.NotifyProgress(fileSize, totalSize, name);
                }
            }

            // Checked between the passes so an abort during the PLC pass does not start the visu
            // pass.
            if (abort)
            {
                notification.NotifyError($"User abort");
                return false;
            }

            // Visu download
            if (!string.IsNullOrEmpty(visuAppPath) && FolderExists(applicationDataFile.ApplicationDataAbstractFiles, VisiWinNetFolder))
            {
                // The visu pass repeats the PLC pass with visuAppPath and VisiWinNetFolder but has
                // no delete step, so existing visu files are only overwritten.
                Uri targetUri;
                if (!Uri.TryCreate(new Uri(ipAddress), visuAppPath, out targetUri))
                {
                    notification.NotifyError($"Uri not valid: '{ipAddress}'");
                    return false;
                }

                // Current data on visu
                Dictionary<Uri, FileStruct> ftpData = new Dictionary<Uri, FileStruct>();
                this.TraverseFileSystem(targetUri, ftpData);

                // Backup
                if (parameter.BackUp)
                {
                    if (backupFile == null || string.IsNullOrEmpty(backupFile.FileName))
                    {
                        notification.NotifyError($"Backup file could not be created");
                        return false;
                    }

                    // Reopens the same backup file already used by the PLC pass, adding the visu
                    // folder to the same zip.
                    AbstractFile diskFile = new DiskFile(backupFile.FileName);
                    ZipArchive backupArchive;

                    try
                    {
                        backupArchive = new ZipArchive(diskFile)
                        {
                            DefaultEncryptionPassword = OldPassword
                        };
                    }
                    catch (Exception)
                    {
                        notification.NotifyError($"Backup archive could not be created '{diskFile}'");
                        return false;
                    }

                    backupArchive.CreateFolder(VisiWinNetFolder);

                    Engineering.ReadOnlyCollection<byte> exportFolderContent = BackupFile.GetContent(parameter.BackUpData, visuAppPath);
                    if (exportFolderContent != null)
                    {
                        Stream exportContent = new ZippedFile(diskFile, Path.Combine(VisiWinNetFolder, ExportFolderContent)).CreateWrite();
                        exportContent.Write(exportFolderContent.ToArray(), 0, exportFolderContent.Count);
                        exportContent.Close();
                    }

                    // The count advances for folders and for uploaded files alike, but a skipped
                    // file does not advance it.
                    int progressCount = 1;

                    foreach (KeyValuePair<Uri, FileStruct> singleUri in ftpData)
                    {
                        if (abort)
                        {
                            notification.NotifyError($"User abort");
                            return false;
                        }

                        if (singleUri.Value.IsDirectory)
                        {
                            string zipName = GetZipComponentName(singleUri.Key.AbsoluteUri, visuAppPath, VisiWinNetFolder);
                            if (!string.IsNullOrEmpty(zipName))
                            {
                                backupArchive.CreateFolder(zipName);
                            }
                        }
                        else
                        {
                            string name = string.Format(CultureInfo.InvariantCulture, "NotifyProgress_{0}_{1}", (uint)ProgressType.BackUp, singleUri.Key.AbsoluteUri);
                            notification.NotifyProgress(progressCount, ftpData.Count, name);
                            string zipName = GetZipComponentName(singleUri.Key.AbsoluteUri, visuAppPath, VisiWinNetFolder);
                            if (string.IsNullOrEmpty(zipName))
                            {
                                continue;
                            }

                            Engineering.ReadOnlyCollection<byte> fileOnServer = ftpHandler.ReadFileOnServer(singleUri.Key);
                            Stream zipFile = new ZippedFile(diskFile, zipName).CreateWrite();
                            zipFile.Write(fileOnServer.ToArray(), 0, fileOnServer.Count);
                            zipFile.Close();
                        }

                        progressCount++;
                    }
                }

                // Prepare data for visu download
                var applicationData = GetApplicationData(applicationDataFile.ApplicationDataAbstractFiles, targetUri.AbsoluteUri, VisiWinNetFolder);
                // Nothing to upload for the visu ends the download successfully; any PLC pass has
                // already finished.
                if (applicationData.Count == 0)
                {
                    return true;
                }

                int totalSize = GetTotalSize(applicationData);

                // Create new folders on visu
                IList<string> directories = GetDirectories(applicationDataFile.ApplicationDataAbstractFiles, targetUri.AbsoluteUri, VisiWinNetFolder);
                if (directories.Count > 0)
                {
                    foreach (string newDirectory in directories)
                    {
                        if (abort)
                        {
                            notification.NotifyError($"User abort");
                            return false;
                        }

                        Uri uri = new Uri(newDirectory);

                        // create the folder if it doesn't exist
                        if (!ftpHandler.CheckIfFtpFolderIsMissing(uri))
                        {
                            continue;
                        }

                        bool success = ftpHandler.CreateDirectory(uri);
                        if (!success)
                        {
                            notification.NotifyError(string.Format(CultureInfo.InvariantCulture, "Directory: '{0}' could not be created", uri.AbsoluteUri));
                        }
                    }
                }

                // Download
                int fileSize = 0;
                foreach (var data in applicationData)
                {
                    if (abort)
                    {
                        notification.NotifyError($"User abort");
                        return false;
                    }

                    // Only entries without a valid URI are skipped here, so empty files are
                    // written as empty remote files.
                    if (data.Uri == null)
                    {
                        continue;
                    }

                    byte[] bytes = new byte[data.Size];
                    Stream stream = data.File.OpenRead();
                    ReadFully(stream, bytes);
                    stream.Close();

                    if (!ftpHandler.WriteDataToFtpServer(data.Uri, bytes))
                    {
                        notification.NotifyError(string.Format(CultureInfo.InvariantCulture, "File: '{0}' could not be written", data.Uri.AbsoluteUri));
                        return false;
                    }

                    fileSize += data.Size;

                    // notification for progress
                    string name = string.Format(CultureInfo.InvariantCulture, "NotifyProgress_{0}_{1}", (uint)ProgressType.Download, data.Uri.AbsoluteUri);
                    notification.NotifyProgress(fileSize, totalSize, name);
                }
            }

            // Reached when each pass either finished or was skipped because its path or archive
            // folder was missing.
            return true;
        }

        /// <inheritdoc/>
        public void Abort()
        {
            // Only sets the flag; a running download sees it at its next check, reports "User
            // abort" and returns false.
            this.abort = true;
        }

        /// <inheritdoc/>
        public NonBusServerCommunication TypeOfDownloadCommunication => NonBusServerCommunication.Ethernet;

        /// <summary>
        /// Keeps null entries, folders and any path that has a segment equal to InternalFolder,
        /// ignoring case, once slashes are trimmed. For example, a URI ending in "/.internal/x.bin"
        /// has the segment ".internal/", which trims to ".internal", so the file is kept.
        /// </summary>
        private bool ShouldBeDeleted(KeyValuePair<Uri, FileStruct> singleUri)
        {
            if (null == singleUri.Key)
            {
                return false;
            }

            if (singleUri.Value == null)
            {
                return false;
            }

            if (singleUri.Value.IsDirectory)
            {
                return false;
            }

            try
            {
                foreach (string segment in singleUri.Key.Segments)
                {
                    // Delete all files and folders in the download directory except the .internal folder
                    if (string.Compare(segment.Trim(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), InternalFolder, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // If the segments cannot be read, the file is kept rather than deleted.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks only at archive items whose root folder is the archive root, asking that root for
        /// its direct subfolders (not recursive) matching the name; the first root with exactly one
        /// match gives true.
        /// </summary>
        private static bool FolderExists(IEnumerable<AbstractFile> data, string rootFolder)
        {
            foreach (AbstractFile file in data)
            {
                if (file.RootFolder.IsRoot)
                {
                    var items = file.RootFolder.GetFolders(
                        false,
                        new NameFilter(rootFolder, FilterScope.Folder));

                    if (items != null && items.Length == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds one entry for each archive item that GetFtpComponentName maps to a target name;
        /// items that yield an empty name are left out.
        /// </summary>
        private static Collection<ApplicationDataStruct> GetApplicationData(IEnumerable<AbstractFile> data, string defaultPath, string root)
        {
            ApplicationDataStruct parameterData;
            var applicationData = new Collection<ApplicationDataStruct>();

            foreach (AbstractFile file in data)
            {
                string name = GetFtpComponentName(file, defaultPath, root);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                // file.Size is cast to int, which limits the byte buffers and progress totals to
                // int range.
                parameterData = new ApplicationDataStruct { File = file, Size = (int)file.Size, Name = name };
                applicationData.Add(parameterData);
            }

            return applicationData;
        }

        /// <summary>
        /// Pairs an archive file with its size and target name; Uri parses Name on every access and
        /// yields null for an empty or malformed name, which the upload loops skip.
        /// </summary>
        private class ApplicationDataStruct
        {
            public AbstractFile File { get; set; }

            public int Size { get; set; }

            /// <summary>
            /// Write-only from outside, so callers only see the parsed Uri and never the raw text.
            /// </summary>
            public string Name { private get; set; }

            public Uri Uri
            {
                get
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(this.Name))
                        {
                            return new Uri(this.Name);
                        }
                    }
                    catch (UriFormatException)
                    {
                        return null;
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Maps each archive file to its remote parent folder with GetFtpComponentDirectory and
        /// removes exact string duplicates, keeping first-seen order.
        /// </summary>
        private static IList<string> GetDirectories(IEnumerable<AbstractFile> data, string defaultPath, string root)
        {
            IList<string> directoryList = new List<string>();
            foreach (AbstractFile file in data)
            {
                string name = GetFtpComponentDirectory(file, defaultPath, root);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                if (!directoryList.Contains(name))
                {
                    directoryList.Add(name);
                }
            }

            return directoryList;
        }

        /// <summary>
        /// Adds up the int sizes of all entries; the result is only used as the total for byte
        /// progress.
        /// </summary>
        private static int GetTotalSize(IEnumerable<ApplicationDataStruct> appData)
        {
            int totalSize = 0;

            foreach (var member in appData)
            {
                totalSize += member.Size;
            }

            return totalSize;
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than requested; a return of 0 means end
        /// of stream, which leaves the rest of the buffer as zeros.
        /// </summary>
        private static void ReadFully(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read == 0)
                {
                    break;
                }

                offset += read;
            }
        }

        private static string GetZipComponentName(string uri, string defaultPath, string root)
        {
            string componentName = string.Empty;

            string[] appDir = uri.Split(new[] { defaultPath }, StringSplitOptions.RemoveEmptyEntries);
            if (appDir.Length == 2)
            {
                string folder = appDir[1].TrimStart('/');
                if (!folder.StartsWith(InternalFolder, StringComparison.OrdinalIgnoreCase))
                {
                    return Path.Combine(root, folder);
                }
            }

            return componentName;
        }

        /// <summary>
        /// Strips the root folder's full name from the file's full name, requires one remaining
        /// piece containing root, splits that on root and appends the first piece to defaultPath
        /// after a slash. When the remainder begins with root, that piece is the path below root.
        /// </summary>
        private static string GetFtpComponentName(AbstractFile file, string defaultPath, string root)
        {
            string componentName = string.Empty;

            if (!file.FullName.Contains(file.RootFolder.FullName))
            {
                return componentName;
            }

            string[] appDir = file.FullName.Split(new[] { file.RootFolder.FullName }, StringSplitOptions.RemoveEmptyEntries);
            if (appDir.Length != 1)
            {
                return componentName;
            }

            // target folder
            if (!appDir[0].Contains(root))
            {
                return componentName;
            }

            string[] folder = appDir[0].Split(new[] { root }, StringSplitOptions.RemoveEmptyEntries);
            if (appDir.Length != 1)
            {
                return componentName;
            }

            // do not download the export content file
            if (string.Compare(file.Name, ExportFolderContent, StringComparison.OrdinalIgnoreCase) == 0)
            {
                return componentName;
            }

            // download selected features and libraries
            return string.Format(CultureInfo.InvariantCulture, "{0}/{1}", defaultPath, folder[0]);
        }

        /// <summary>
        /// Uses the same stripping as GetFtpComponentName, then cuts the file's own name off the
        /// piece below root; the part left in front is the file's folder, appended to defaultPath
        /// after a slash. If the file name occurs more than once, the split gives several pieces
        /// and an empty string is returned.
        /// </summary>
        private static string GetFtpComponentDirectory(AbstractFile file, string defaultPath, string root)
        {
            string componentName = string.Empty;

            if (!file.FullName.Contains(file.RootFolder.FullName))
            {
                return componentName;
            }

            string[] appDir = file.FullName.Split(new[] { file.RootFolder.FullName }, StringSplitOptions.RemoveEmptyEntries);
            if (appDir.Length != 1)
            {
                return componentName;
            }

            if (!appDir[0].Contains(root))
            {
                return componentName;
            }

            string[] appDir2 = appDir[0].Split(new[] { root }, StringSplitOptions.RemoveEmptyEntries);
            if (appDir.Length != 1)
            {
                return componentName;
            }

            if (!appDir2[0].Contains(file.Name))
            {
                return componentName;
            }

            string[] folder = appDir2[0].Split(new[] { file.Name }, StringSplitOptions.RemoveEmptyEntries);
            if (folder.Length != 1)
            {
                return componentName;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0}/{1}", defaultPath, folder[0]);
        }

        /// <summary>
        /// Depth-first listing: each child URI is the parent's AbsoluteUri plus "/" and the entry
        /// name, and folders are recursed right after being added. Each level has its own catch, so
        /// a failure, including a duplicate key from Dictionary.Add, ends only the rest of that
        /// folder's listing.
        /// </summary>
        private void TraverseFileSystem(Uri dir, IDictionary<Uri, FileStruct> result)
        {
            try
            {
                Engineering.ReadOnlyCollection<FileStruct> files = ftpHandler.ListContent(dir);
                if (files == null || files.Count == 0)
                {
                    return;
                }

                foreach (FileStruct file in files)
                {
                    Uri uri = new Uri(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", dir.AbsoluteUri, file.Name));
                    result.Add(uri, file);

                    if (file.IsDirectory)
                    {
                        this.TraverseFileSystem(uri, result);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is only written to the console; the caller continues with whatever
                // entries were collected.
                Console.WriteLine(ex.Message);
            }
        }

        /// <inheritdoc />
        public bool DontSaveParameterSetAfterDownload => false;
    }

    /// <summary>
    /// Represents the curve download functionality.
    /// </summary>
    public class LforceCurveDownloadHelper
    {
        /// <summary>
        /// These two values are passed as the attempt count and interval to every
        /// GetChainCommandResult call in the curve download.
        /// </summary>
        private const uint pollAttempts = 200;
        private const int timePoll = 100;
        /// <summary>
        /// File name appended to the device configuration path to form the target of the curve file
        /// write.
        /// </summary>
        public const string LC1File9400 = "CamData.LC1";
        private readonly IDevice device;
        private readonly IParameterCommunication parameterCommunication;
        /// <summary>
        /// Created at the start of each RunCurveDownload and null before the first call, so
        /// GetChainCommandResult and ReadDeviceConfigPath are only used within that method.
        /// </summary>
        private LforceProjectFilesDownloadHelper helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="LforceCurveDownloadHelper"/> class. 
        /// </summary>
        /// <param name="deviceInUse">Current device used.</param>
        /// <param name="parameterCommunicationInUse">Parameter communication.</param>
        public LforceCurveDownloadHelper(IDevice deviceInUse, IParameterCommunication parameterCommunicationInUse)
        {
            this.device = deviceInUse;
            this.parameterCommunication = parameterCommunicationInUse;
        }

        /// <summary>
        /// Run the LC1 curve download chain commands.     
        /// </summary>
        /// <param name="lc1File">The source LC1 file from which the data will be read.</param>
        /// <param name="gciManager">The GciManager object.</param>
        /// <param name="gciConnection">The GciConnection object.</param>
        /// <param name="applicationNumber">The application number.</param>
        /// <param name="password">The password.</param>
        /// <param name="axisNumber">The axis number.</param>
        /// <param name="deviceName">The device name.</param>
        /// <returns>The chain command result of the last complete operation.</returns>
        public ChainCommandResult RunCurveDownload(AbstractFile lc1File, Services.GciManager.IGciManager gciManager, Model.GciManager.IGciConnection gciConnection, uint applicationNumber, string password, uint axisNumber, string deviceName)
        {
            // The steps below run in a fixed order: password, application number, start command
            // and poll, path read, activation and poll, selection parameters, axis and device
            // name, file write, then two more command and poll pairs. The first failure returns at
            // once.
            this.helper = new LforceProjectFilesDownloadHelper(this.device, this.parameterCommunication);
            #region Password

            // A rejected password yields an error result without an error object, before any other
            // parameter is written.
            if (!this.SetPassword(password))
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = null,
                    Result = 0
                };
            }

            #endregion

            #region Set Application number and Download command

            var writeResult = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(514, 1), applicationNumber); // CDOLocalApplication
            if (writeResult.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            // Each command is written to the command parameter and then polled through the helper
            // until it reports a result.
            writeResult = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(514, 11), (uint)LforceProjectFilesDownloadHelper.DownloadChainCmds.CInitCurveTransfer); // CDOCommand
            if (writeResult.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            // Run command
            var result = this.helper.GetChainCommandResult(LforceProjectFilesDownloadHelper.DownloadChainCmds.CInitCurveTransfer, pollAttempts, timePoll);
            // Poll errors are passed back unchanged so the caller sees the helper's own result.
            if (result.HasError)
            {
                return result;
            }

            // Read the target path
            string applicationPath = this.helper.ReadDeviceConfigPath();
            // Without a configuration path there is no place to write the file, so the chain stops
            // before the activation command.
            if (string.IsNullOrEmpty(applicationPath))
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = null,
                    Result = 0
                };
            }

            // Path.Combine joins with the platform separator, giving the configuration path
            // followed by CamData.LC1.
            var combineTargetPath = Path.Combine(applicationPath, LC1File9400);
            #endregion

            #region Set Download command

            writeResult = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(514, 11),
                (uint)LforceProjectFilesDownloadHelper.DownloadChainCmds.CActivateLC1Download); // CDOCommand
            if (writeResult.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            // Polls the chain command after the activation was written; an error result is passed
            // back unchanged.
            result = this.helper.GetChainCommandResult(LforceProjectFilesDownloadHelper.DownloadChainCmds.CInitCurveTransfer, pollAttempts, timePoll);
            if (result.HasError)
            {
                return result;
            }

            // Both selection writes run before either result is checked, so the second runs even
            // if the first fails.
            var reultCurveObjForParam1 = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(529, 16), 1);
            var reultCurveObjForParam2 = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(529, 17), 0);
            if (reultCurveObjForParam1.HasError || reultCurveObjForParam2.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = string.Format(CultureInfo.InvariantCulture, "Curve object Parameter Selection Failed"),
                    Result = 0
                };
            }

            // The axis number and the device name are written, in that order, after the curve
            // object selection and before the file transfer.
            var writeReultAxisNumber = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(198, 0), axisNumber);
            if (writeReultAxisNumber.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            var writeResultDeviceName = this.parameterCommunication.WriteString(this.device, new Model.Parameter.CodeId(199, 0), deviceName);
            if (writeResultDeviceName.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            // The whole LC1 file is sent through the GCI manager; Convert.ToUInt32 throws
            // OverflowException for a stream longer than uint.MaxValue.
            var reader = new BinaryReader(lc1File.OpenRead());
            var resultWriteFile = gciManager.WriteFile(gciConnection, combineTargetPath, reader, Convert.ToUInt32(reader.BaseStream.Length));
            // The reader is closed before the write result is checked, so it is closed on success
            // and on failure alike.
            reader.Close();
            if (!resultWriteFile)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            // Activates the transferred curve data and then polls before the finishing command is
            // sent.
            writeResult = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(514, 11),
                (uint)LforceProjectFilesDownloadHelper.DownloadChainCmds.CActivateCurveData); // CDOCommand
            if (writeResult.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            result = this.helper.GetChainCommandResult(LforceProjectFilesDownloadHelper.DownloadChainCmds.CInitCurveTransfer, pollAttempts, timePoll);
            if (result.HasError)
            {
                return result;
            }

            // Final command of the chain; its poll must succeed before the method reports the
            // download as done.
            writeResult = this.parameterCommunication.WriteUInt(this.device, new Model.Parameter.CodeId(514, 11),
                (uint)LforceProjectFilesDownloadHelper.DownloadChainCmds.CFinishCurveDownload); // CDOCommand
            if (writeResult.HasError)
            {
                return new ChainCommandResult
                {
                    HasError = true,
                    Done = false,
                    ErrorObject = writeResult.ErrorObject,
                    Result = 0
                };
            }

            result = this.helper.GetChainCommandResult(LforceProjectFilesDownloadHelper.DownloadChainCmds.CInitCurveTransfer, pollAttempts, timePoll);
            if (result.HasError)
            {
                return result;
            }

            #endregion

            // The only result that sets DownloadCmd, which carries the finishing command code.
            return new ChainCommandResult
            {
                DownloadCmd = (int)LforceProjectFilesDownloadHelper.DownloadChainCmds.CFinishCurveDownload,
                HasError = false,
                Done = true,
                ErrorObject = null,
                Result = 0
            };
        }

        /// <summary>
        /// Writes the password to the password parameter, reads the same parameter back and decides
        /// by the returned text; a write or read error means failure.
        /// </summary>
        private bool SetPassword(string password)
        {
            if (this.parameterCommunication.WriteString(this.device, new Model.Parameter.CodeId(2900, 0), password).HasError) // CDOPassword
            {
                return false;
            }

            IResult<Model.Parameter.ParameterId, string> passwordResult =
                this.parameterCommunication.ReadString(this.device, new Model.Parameter.CodeId(2900, 0)); // CDOPassword
            if (passwordResult.HasError)
            {
                return false;
            }

            // Only "OK", "0" and "1" count as accepted; "LOCK", "NOK" and any other text reject
            // the password.
            switch (passwordResult.ResultObject)
            {
                case "OK":
                case "0":
                case "1":
                    return true;
                case "LOCK":
                    return false;
                case "NOK":
                    return false;
                default:
                    return false;
            }
        }
    }
}

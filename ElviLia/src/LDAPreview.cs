/*
 * Opens an LDA zip in place on disk for reading. The archive descriptor is parsed at open time,
 * while the LDAXml document is read only on first access and then cached. GetFolderName and
 * GetFolder map FileArea values to folders in the zip, and the listing, lookup and stream methods
 * all go through that mapping. The same fixed password is set for both encryption and decryption,
 * and open failures after the argument checks are reported through LDAResult.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xceed.FileSystem;
using Xceed.Zip;
using ElviLia.Model;
using ElviLia.Properties;

namespace ElviLia
{
    public class LDAPreview
    {
        /// <summary>
        /// Folder names for the three areas that do not use their enum name.
        /// </summary>
        internal const string LoadFolderName = "Load";
        internal const string SafetyFolderName = "Safety";
        internal const string DescriptionFolderName = "Description";
        /// <summary>
        /// Fixed root entry names for the descriptor and the XML document.
        /// </summary>
        protected const string LDAArchiveFileName = "Lda.archive";
        protected const string LdaXmlFileName = "Lda.ldaxml";
        protected const string ArchivePassword = "ARCHIVE-PASSWORD-PLACEHOLDER";

        /// <summary>
        /// Cache for the lazily read XML document. It stays null until it is first read or set, and
        /// also while the entry is missing.
        /// </summary>
        private LDAXml ldaXml;

        /// <summary>
        /// Sets the zip library's license key once, before the first use of this type.
        /// </summary>
        static LDAPreview()
        {
            Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
        }

        protected LDAPreview(ZipArchive archive)
        {
            this.Archive = archive;
        }

        /// <summary>
        /// Path the archive was opened from; null for archives created in memory.
        /// </summary>
        public FileInfo LdaFile { get; set; }

        /// <summary>
        /// Works on the disk file directly instead of a memory copy. The argument and format checks
        /// match those in LDA.Open.
        /// </summary>
        public static LDAResult<LDAPreview> OpenPreview(FileInfo ldaFile)
        {
            if (ldaFile == null)
            {
                throw new ArgumentNullException("ldaFile");
            }
            if (!ldaFile.Exists)
            {
                throw new FileNotFoundException("LDA file does not exist", ldaFile.Name);
            }

            var diskFile = new DiskFile(ldaFile.FullName);

            try
            {
                var zipArchive = new ZipArchive(diskFile) { DefaultEncryptionPassword = ArchivePassword, DefaultDecryptionPassword = ArchivePassword };
                var lda = new LDAPreview(zipArchive) { LdaFile = ldaFile };

                if (!lda.ReadLDAArchive() || lda.LDAArchive == null || lda.LDAArchive.ArchiveInformation == null)
                {
                    return new LDAResult<LDAPreview>(false, null, Resources.LDAErrorInvalidZip);
                }
                if (lda.LDAArchive.ArchiveInformation.ArchiveFormat.Major > 2)
                {
                    return new LDAResult<LDAPreview>(false, null, Resources.LDAUnsupportedVersion);
                }

                return new LDAResult<LDAPreview>(true, lda);
            }
            catch (InvalidZipStructureException)
            {
                return new LDAResult<LDAPreview>(false, null, Resources.LDAErrorInvalidZip);
            }
        }

        /// <summary>
        /// Set by ReadLDAArchive or by the subclass's creation path; after a successful open it is
        /// not null.
        /// </summary>
        public LDAArchive LDAArchive { get; protected set; }

        public LDAXml LDAXml
        {
            get
            {
                // If the entry is missing, the cache stays null and the entry is looked up again
                // on each access.
                if (ldaXml == null)
                {
                    var zipFile = Archive.GetFile(LdaXmlFileName);
                    if (zipFile != null && zipFile.Exists)
                    {
                        var xmlStream = zipFile.OpenRead();
                        var reader = new LDADocumentReader();
                        // A root element with another name gives null, which also leaves the cache
                        // empty.
                        ldaXml = reader.Read<LDAXml>(xmlStream);
                        xmlStream.Close();
                    }
                }
                return ldaXml;
            }
            protected set { ldaXml = value; }
        }

        public bool HasSafetyFiles
        {
            get { return ContainsFiles(FileArea.Safety); }
        }

        /// <summary>
        /// Counts only the files directly in the folder. The area must be one that GetFolder maps,
        /// because the folder is used without a null check.
        /// </summary>
        public bool ContainsFiles(FileArea fileArea)
        {
            var folder = GetFolder(fileArea);

            if (!folder.Exists)
            {
                return false;
            }

            return folder.GetFiles(false).Length > 0;
        }

        /// <summary>
        /// Includes every direct file name, the descriptor and XML entries too when the area is the
        /// root. A missing folder yields an empty list.
        /// </summary>
        public IEnumerable<string> GetFileNames(FileArea fileArea)
        {
            var fileNames = new List<String>();

            var folder = GetFolder(fileArea);
            if (!folder.Exists)
            {
                return fileNames;
            }

            fileNames.AddRange(folder.GetFiles(false).Select(file => file.Name));
            return fileNames;
        }

        /// <summary>
        /// Null when the descriptor has no information element; it needs LDAArchive to be set.
        /// </summary>
        public Version ArchiveVersion
        {
            get
            {
                if (LDAArchive.ArchiveInformation != null)
                {
                    return LDAArchive.ArchiveInformation.ArchiveVersion;
                }
                return null;
            }
        }


        /// <summary>
        /// Archive and any unlisted area map to the empty string, and the listed areas use their
        /// enum name, so FileArea.DriveProfile maps to "DriveProfile".
        /// </summary>
        public static string GetFolderName(FileArea area)
        {
            switch (area)
            {
                case FileArea.Archive:
                    return String.Empty;
                case FileArea.Load:
                    return LoadFolderName;
                case FileArea.Safety:
                    return SafetyFolderName;
                case FileArea.Description:
                    return DescriptionFolderName;
                case FileArea.Shared:
                case FileArea.Symbol:
                case FileArea.Image:
                case FileArea.Passive:
                case FileArea.FirmwareArea:
                case FileArea.LanrovelPrivate:
                case FileArea.ApplicationParameters:
                case FileArea.ModuleParameters:
                case FileArea.Firmware:
                case FileArea.Internal:
                case FileArea.DriveProfile:
                case FileArea.Custom:
                    return area.ToString();
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns an open read stream that the caller must close, or null when the folder or file
        /// is missing.
        /// </summary>
        public Stream OpenFile(string fileName, FileArea area)
        {
            var folder = GetFolder(area);
            if (folder != null && folder.Exists)
            {
                var file = folder.GetFile(fileName);
                if (file != null && file.Exists)
                {
                    return file.OpenRead();
                }
            }
            return null;
        }

        /// <summary>
        /// The zip shared by every member; the subclass writes through it.
        /// </summary>
        protected ZipArchive Archive { get; set; }

        /// <summary>
        /// Returns true only when the descriptor entry exists and parsing does not throw, and any
        /// exception becomes false. A root element with another name still returns true, with
        /// LDAArchive left null.
        /// </summary>
        protected bool ReadLDAArchive()
        {
            var zipFile = Archive.GetFile(LDAArchiveFileName);

            if (zipFile != null && zipFile.Exists)
            {
                Stream readStream = null;

                try
                {
                    readStream = zipFile.OpenRead();

                    var reader = new LDADocumentReader();

                    LDAArchive = reader.Read<LDAArchive>(readStream);

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    if (readStream != null)
                    {
                        readStream.Close();
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Unlike GetFolderName, this maps Archive to the root folder "\\", and areas not listed
        /// return null.
        /// </summary>
        protected AbstractFolder GetFolder(FileArea area)
        {
            AbstractFolder folder = null;
            switch (area)
            {
                case FileArea.Archive:
                    folder = Archive.GetFolder("\\");
                    break;
                case FileArea.Load:
                    folder = Archive.GetFolder(LoadFolderName);
                    break;
                case FileArea.Safety:
                    folder = Archive.GetFolder(SafetyFolderName);
                    break;
                case FileArea.Description:
                    folder = Archive.GetFolder(DescriptionFolderName);
                    break;
                case FileArea.Shared:
                case FileArea.Symbol:
                case FileArea.Image:
                case FileArea.Passive:
                case FileArea.FirmwareArea:
                case FileArea.LanrovelPrivate:
                case FileArea.ApplicationParameters:
                case FileArea.ModuleParameters:
                case FileArea.Firmware:
                case FileArea.Internal:
                case FileArea.DriveProfile:
                case FileArea.Custom:
                    folder = Archive.GetFolder(GetFolderName(area));
                    break;
            }

            return folder;
        }
    }
}

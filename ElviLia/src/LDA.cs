/*
 * Adds editing and saving to the read-only archive view it extends. Create builds a new archive in
 * memory with a fresh descriptor. Open copies an existing file into memory, so no change reaches
 * the disk until Save runs. Files go into folders chosen by FileArea, and each write sits inside
 * BeginUpdate/EndUpdate on the shared ZipArchive. Save first serializes the cached LDAArchive and
 * LDAXml documents into their fixed entries, then copies the whole in-memory zip to the target
 * path after deleting any file already there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xceed.FileSystem;
using Xceed.Zip;
using ElviLia.Model;
using ElviLia.Properties;

namespace ElviLia
{
    public class LDA : LDAPreview
    {
        public const string SafetyParameterSetFileName = @"SafetyParameters.bin";
        public const string SafetyDownloadPasswordFileName = @"SafePWD.pwd";
        public const string SafetyLoaderPasswordFileName = "Loader.pwd";

        /// <summary>
        /// Sets the zip library's license key once, before the first use of this type.
        /// </summary>
        static LDA()
        {
            Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
        }

        protected LDA(ZipArchive archive)
            : base(archive)
        {
        }

        /// <summary>
        /// The archive lives only in memory and LdaFile stays null. CreateLDAArchive runs before
        /// the instance is returned, so Save always has a descriptor to write.
        /// </summary>
        public static LDA Create()
        {
            var zipFile = new MemoryFile();
            var zipArchive = new ZipArchive(zipFile) { DefaultEncryptionPassword = ArchivePassword, DefaultDecryptionPassword = ArchivePassword };

            var lda = new LDA(zipArchive);
            lda.CreateLDAArchive();

            return lda;
        }

        /// <summary>
        /// Throws for a null or missing file. Every later failure comes back as an unsuccessful
        /// result with a resource message instead of an exception.
        /// </summary>
        public static LDAResult<LDA> Open(FileInfo ldaFile)
        {
            if(ldaFile == null)
            {
                throw new ArgumentNullException("ldaFile");
            }
            if(!ldaFile.Exists)
            {
                throw new FileNotFoundException("LDA file does not exist", ldaFile.Name);
            }

            // Working on a memory copy means edits made through this instance change nothing on
            // disk until Save copies the archive out.
            var zipFile = new MemoryFile();
            var diskFile = new DiskFile(ldaFile.FullName);
            diskFile.CopyTo(zipFile, true);

            try
            {
                var zipArchive = new ZipArchive(zipFile) { DefaultEncryptionPassword = ArchivePassword, DefaultDecryptionPassword = ArchivePassword };
                var lda = new LDA(zipArchive) { LdaFile = ldaFile };

                // ReadLDAArchive can return true with LDAArchive null when the entry's root
                // element has another name, so the null checks are needed as well.
                if (!lda.ReadLDAArchive() || lda.LDAArchive == null || lda.LDAArchive.ArchiveInformation == null)
                {
                    return new LDAResult<LDA>(false, null, Resources.LDAErrorInvalidZip);
                }
                // Only format major versions up to 2 are accepted: a format of 2.5 opens, while
                // 3.0 yields LDAUnsupportedVersion.
                if (lda.LDAArchive.ArchiveInformation.ArchiveFormat.Major > 2)
                {
                    return new LDAResult<LDA>(false, null, Resources.LDAUnsupportedVersion);
                }

                return new LDAResult<LDA>(true, lda);
            }
            catch (InvalidZipStructureException)
            {
                return new LDAResult<LDA>(false, null, Resources.LDAErrorInvalidZip);
            }
        }

        /// <summary>
        /// Replaces the cached document with a new empty one, which reaches the archive only when
        /// Save runs.
        /// </summary>
        public LDAXml CreateLDAXml()
        {
            LDAXml = LDAXml.Create();
            return LDAXml;
        }

        /// <summary>
        /// Reading the LDAXml property here loads it lazily from the archive if it was never
        /// touched, so an unchanged XML entry is parsed and written back.
        /// </summary>
        public void Save(FileInfo ldaFile)
        {
            if (ldaFile == null)
            {
                throw new ArgumentNullException("ldaFile");
            }
            if (ldaFile.Exists)
            {
                ldaFile.Delete();
            }

            // The descriptor and the XML document must be in the zip before it is copied out, or
            // the saved file would lack the current versions.
            SaveLdaDocument(this.LDAArchive, LDAArchiveFileName);
            SaveLdaDocument(this.LDAXml, LdaXmlFileName);

            var newZpFile = new DiskFile(ldaFile.FullName);
            Archive.ZipFile.CopyTo(newZpFile, true);
        }

        /// <summary>
        /// Stores the file under its name without its directory part, in the folder for the area;
        /// Archive means the archive root. An area value not listed in the switch adds nothing.
        /// </summary>
        public void AddFile(FileInfo file, FileArea area)
        {
            switch (area)
            {
                case FileArea.Archive:
                    this.AddFile(file, "\\");
                    break;
                case FileArea.Load:
                    this.AddFile(file, LoadFolderName);
                    break;
                case FileArea.Safety:
                    this.AddFile(file, SafetyFolderName);
                    break;
                case FileArea.Description:
                    this.AddFile(file, DescriptionFolderName);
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
                    this.AddFile(file, GetFolderName(area));
                    break;
            }
        }

        /// <summary>
        /// Uses the same area mapping as the file overload. The stream is copied from its current
        /// position, so the caller positions it beforehand and closes it afterwards.
        /// </summary>
        public void AddFile(Stream stream, string fileName, FileArea area)
        {
            switch (area)
            {
                case FileArea.Archive:
                    this.AddFile(stream, fileName, "\\");
                    break;
                case FileArea.Load:
                    this.AddFile(stream, fileName, LoadFolderName);
                    break;
                case FileArea.Safety:
                    this.AddFile(stream, fileName, SafetyFolderName);
                    break;
                case FileArea.Description:
                    this.AddFile(stream, fileName, DescriptionFolderName);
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
                    this.AddFile(stream, fileName, GetFolderName(area));
                    break;
            }
        }

        /// <summary>
        /// Returns silently when the source folder or file is missing. Otherwise it creates the
        /// destination folder if needed and copies over a file of the same name in the destination.
        /// </summary>
        public void CopyFile(LDA destination, string fileName, FileArea area)
        {
            var sourceFolder = GetFolder(area);
            if(!sourceFolder.Exists)
            {
                return;
            }

            var sourceFile = sourceFolder.GetFile(fileName);
            if(!sourceFile.Exists)
            {
                return;
            }

            var destinationFolder = destination.GetFolder(area);
            if(!destinationFolder.Exists)
            {
                destinationFolder.Create();
            }
            var destinationFile = destinationFolder.GetFile(fileName);
            
            sourceFile.CopyTo(destinationFile, true);
        }

        /// <summary>
        /// Writes the given document into the XML entry at once but leaves the cached LDAXml
        /// property as it was. Save writes that property to the same entry, so a cached document
        /// present at save time replaces what is written here.
        /// </summary>
        public void AddLdaXml(LDAXml xml)
        {
            Archive.BeginUpdate();
            var xmlFile = Archive.GetFile(LdaXmlFileName);
            Stream writeXmlStream;
            if (xmlFile.Exists)
            {
                writeXmlStream = xmlFile.OpenWrite(true);
            }
            else
            {
                writeXmlStream = xmlFile.CreateWrite();
            }
            var writer = new LDADocumentWriter();

            writer.Write(xml, writeXmlStream);
            writeXmlStream.Close();

            Archive.EndUpdate();
        }

        /// <summary>
        /// Unlike LDAPreview.GetFileNames, this leaves out the descriptor and XML entry names,
        /// which matters for the root area where Save writes them. A missing folder yields an empty
        /// list.
        /// </summary>
        public IEnumerable<string> GetFileNames(FileArea area)
        {
            var excludedFiles = new List<string>
                                    {
                                        LDAArchiveFileName,
                                        LdaXmlFileName
                                    };

            var fileNames = new List<string>();
            var folder = GetFolder(area);
            if (folder != null && folder.Exists)
            {
                var files = folder.GetFiles(false);
                foreach (var file in files)
                {
                    if (!excludedFiles.Contains(file.Name))
                    {
                        fileNames.Add(file.Name);
                    }
                }
            }

            return fileNames;
        }

        /// <summary>
        /// Returns null instead of throwing when the folder or file is missing, and also for areas
        /// GetFolder does not map.
        /// </summary>
        public AbstractFile GetFile(string fileName, FileArea area)
        {
            var folder = GetFolder(area);
            if (folder != null && folder.Exists)
            {
                var file = folder.GetFile(fileName);
                if (file != null && file.Exists)
                {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// A null document is skipped, so nothing is written for a document that was never created
        /// or loaded.
        /// </summary>
        private void SaveLdaDocument(LDADocument document, string fileName)
        {
            if (document == null)
            {
                return;
            }
            Archive.BeginUpdate();

            var archiveFile = Archive.GetFile(fileName);
            Stream writeStream;

            // An existing entry is opened for writing and a new one is created, so the same path
            // serves both the first save and later ones.
            if (archiveFile.Exists)
            {
                writeStream = archiveFile.OpenWrite(true);
            }
            else
            {
                writeStream = archiveFile.CreateWrite();
            }

            var writer = new LDADocumentWriter();

            writer.Write(document, writeStream);
            writeStream.Close();

            Archive.EndUpdate();
        }

        private void CreateLDAArchive()
        {
            LDAArchive = new LDAArchive(null) { SchemaVersion = LDAArchive.LdaArchiveSchemaVersion };
            var ai = LDAArchive.CreateChild<LDAArchiveInformation>();
            ai.ArchiveFormat = LDAArchive.LdaArchiveFormat;
            ai.ArchiveVersion = new Version("1.0.0.0");

            var modification = ai.CreateChild<LDADocumentModification>("Creation");
            // The sortable pattern stores local time as year-month-day, a literal T, then
            // hours:minutes:seconds, with no time zone.
            modification.DateTime = DateTime.Now.ToString(new System.Globalization.DateTimeFormatInfo().SortableDateTimePattern);
            modification.Author = Environment.UserName;
        }

        /// <summary>
        /// Opens the source read-only and passes its bare file name as the entry name; the using
        /// block closes the source even if the copy throws.
        /// </summary>
        private void AddFile(FileInfo file, string folderName)
        {
            using (var stream = file.OpenRead())
            {
                this.AddFile(stream, file.Name, folderName);

                stream.Close();
            }
        }

        /// <summary>
        /// The folder is created before the update block begins, and the stream is copied from its
        /// current position to its end.
        /// </summary>
        private void AddFile(Stream stream, string fileName, string folderName)
        {
            var folder = Archive.GetFolder(folderName);
            if (!folder.Exists)
            {
                folder.Create();
            }
            var file = folder.GetFile(fileName);

            Archive.BeginUpdate();

            Stream fileStream;
            if (file.Exists)
            {
                fileStream = file.OpenWrite(true);
            }
            else
            {
                fileStream = file.CreateWrite();
            }

            stream.CopyTo(fileStream);
            fileStream.Close();

            Archive.EndUpdate();
        }
    }
}

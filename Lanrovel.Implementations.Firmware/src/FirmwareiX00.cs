/*
 * Describes one iX00-family firmware and locates the external files its LFW container refers to.
 * ReadConfigXml takes the sub-type from the first two letters of the EncodedType attribute, then
 * reads the shared elements through a FirmwareConfigReader built on LfwConfigiX00.xsd.
 * SetExternalBin decodes the container's bin data in one of two layouts, a single file with a CRC
 * or a counted list of files. It resolves each name inside the container's folder, checks the
 * CRCs, lists the entries of tar.gz archives, and sets the usability flags, total size and file
 * list. ContentFile and RelativeStorePath then derive a name and a path from the sub-type and that
 * file list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;
using Lanrovel.Model.Packages;
using Xceed.FileSystem;
using Xceed.GZip;
using Xceed.Tar;

namespace Lanrovel.Implementations.Firmware
{
    internal class FirmwareiX00 : FirmwareBase, IFirmwareiX00
    {
        /// <summary>
        /// This family always takes its release information from something other than the build
        /// number.
        /// </summary>
        public override bool UseBuildNumberForReleaseInformation
        {
            get
            {
                return false;
            }
        }
        #region Implementation of IFirmwareiX00
        /// <summary>
        /// The bin data starts with one of these two tags, read as ASCII using the tag's length,
        /// and the tag selects the layout that follows it.
        /// </summary>
        private const string ExternalBinFileTag = "69C67C2D-185F-458b-B914-3E65EE7F1A3A";
        private const string ExternalBinFolderTag = "767FA800-6EB5-46CB-A30B-DC30DE9F39B5";

        public FileInfo RawFirmwareFile { get; set; }

        public bool ChecksumCheck { get; internal set; }

        public bool ExternalBinUsable { get; internal set; }

        public Lanrovel.Engineering.IReadOnlyCollection<IExternalFile> ListOfExternalFiles { get; private set; }

        public long TotalDataSize { get; private set; }

        public bool ExternalFilesUsable { get; private set; }

        /// <summary>
        /// Returns the name of the first content entry found in an archive, followed by a version
        /// suffix from FirmwareProvider.VersionByElements. For example, entry "FWPacketPartition"
        /// with version 1,2,3,45 gives "FWPacketPartition_V0102030045". An entry whose version is
        /// null is skipped, and the result is empty when there is no list or no match.
        /// </summary>
        public string ContentFile
        {
            get
            {
                if (ListOfExternalFiles == null || (!ListOfExternalFiles.Any()))
                {
                    return string.Empty;
                }
                foreach (var file in ListOfExternalFiles)
                {
                    // hardcoded only one archive file
                    if (!file.IsArchive)
                    {
                        continue;
                    }
                    foreach (var archiveFile in file.ArchiveFiles)
                    {
                        // hardcoded only one file
                        if (archiveFile.IsContentFile)
                        {
                            var version = FirmwareProvider.VersionByElements(this);
                            if (version != null)
                            {
                                return string.Format("{0}_V{1:D02}{2:D02}{3:D02}{4:D04}", archiveFile.ArchiveFileName, version[0], version[1], version[2], version[3]);
                            }
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Only Http firmware gets the "firmware" subfolder; Consoles and unsupported sub-types
        /// store at the base path.
        /// </summary>
        public string RelativeStorePath
        {
            get
            {
                switch (SubType)
                {
                    case IxSubType.Consoles:
                        return string.Empty;
                    case IxSubType.Http:
                        return "firmware";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Always false for this family, regardless of the external files found.
        /// </summary>
        public bool UseArchive
        {
            get
            {
                return false;
            }
        }

        public IxSubType SubType { get; private set; }

        public bool DownloadToControllerSupported { get; private set; }

        public Lanrovel.Engineering.IReadOnlyCollection<string> SupportedController { get; internal set; }

        /// <summary>
        /// Does nothing when lfw or its BinData is null. If the header matches neither tag,
        /// ExternalFilesUsable is cleared and the file list becomes empty.
        /// </summary>
        public void SetExternalBin(LfwFile lfw)
        {
            if (lfw == null || lfw.BinData == null)
            {
                return;
            }

            var listOfExternalFiles = new List<IExternalFile>();

            var memStream = new MemoryStream(lfw.BinData.ToArray());
            if (memStream.CanRead)
            {
                var binHeaderBuffer = new byte[ExternalBinFileTag.Length];

                memStream.Read(binHeaderBuffer, 0, ExternalBinFileTag.Length);
                string binHeader = Encoding.ASCII.GetString(binHeaderBuffer);

                ExternalFilesUsable = false;

                if (string.Compare(ExternalBinFileTag, binHeader, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // get binary CRC of the external data
                    ushort crcOfExternalFile = (byte)(memStream.ReadByte());
                    // The CRC is two bytes, low byte first, so the bytes 0x34 then 0x12 give
                    // 0x1234.
                    crcOfExternalFile |= (ushort)((byte)(memStream.ReadByte()) << 8);

                    // get path to the external data file
                    var binFilenameBuffer = new byte[memStream.Length - memStream.Position];
                    // Everything after the CRC is the file name, taken relative to the LFW file's
                    // folder.
                    memStream.Read(binFilenameBuffer, 0, (int)(memStream.Length - memStream.Position));
                    // Without the LFW file's folder no name can be resolved, so the method returns
                    // here and ListOfExternalFiles keeps its earlier value.
                    if (lfw.LfwFileInfo == null || lfw.LfwFileInfo.Directory == null) { memStream.Close(); return; }
                    RawFirmwareFile = GetFileInDirectory(lfw.LfwFileInfo.Directory, Encoding.ASCII.GetString(binFilenameBuffer));
                    if (RawFirmwareFile == null)
                    {
                        ExternalBinUsable = false;
                    }
                    if (RawFirmwareFile != null)
                    {
                        // Existence alone makes the file usable at first. A readable file then
                        // replaces that with the CRC comparison, and a read failure clears it and
                        // sets the size to 0.
                        ExternalBinUsable = RawFirmwareFile.Exists;

                        if (RawFirmwareFile.Exists)
                        {
                            try
                            {
                                Stream fileStream = new FileStream(RawFirmwareFile.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                                TotalDataSize = fileStream.Length;
                                var checkSum = new ChecksumCrc16(fileStream, (ushort)fileStream.Length);
                                fileStream.Close();

                                ChecksumCheck = crcOfExternalFile == checkSum.Crc16;
                                ExternalBinUsable = ChecksumCheck;
                            }
                            catch (Exception)
                            {
                                TotalDataSize = 0;
                                ExternalBinUsable = false;
                            }
                        }
                    }
                }

                // This layout is read with BinaryReader, which is little-endian: an Int32 count,
                // then for each file a UInt16 CRC, an Int32 name length and that many ASCII name
                // bytes.
                if (string.Compare(ExternalBinFolderTag, binHeader, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    ExternalBinUsable = false;
                    ExternalFilesUsable = false;
                    RawFirmwareFile = null;

                    var tmpListExternalFiles = new Dictionary<FileInfo, ushort>();

                    var binaryReaderStream = new BinaryReader(memStream);
                    int count = binaryReaderStream.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        ushort crcOfExternalFile = binaryReaderStream.ReadUInt16();
                        int length = binaryReaderStream.ReadInt32();

                        byte[] fileName = binaryReaderStream.ReadBytes(length);

                        // A single unresolvable or missing file aborts the whole call before the
                        // list is assigned, so ListOfExternalFiles keeps its earlier value while
                        // both usability flags stay false.
                        if (lfw.LfwFileInfo == null || lfw.LfwFileInfo.Directory == null) { binaryReaderStream.Close(); memStream.Close(); return; }
                        var fileInfo = GetFileInDirectory(lfw.LfwFileInfo.Directory, Encoding.ASCII.GetString(fileName));
                        if (fileInfo == null || !fileInfo.Exists)
                        {
                            binaryReaderStream.Close();
                            memStream.Close();
                            return;
                        }

                        tmpListExternalFiles.Add(fileInfo, crcOfExternalFile);
                    }
                    binaryReaderStream.Close();

                    if (tmpListExternalFiles.Any())
                    {
                        // ChecksumCheck starts true, drops to false at the first mismatch and
                        // never comes back; the results match, mismatch, match leave it false.
                        ChecksumCheck = true;
                        bool containsFile = false;

                        foreach (var extFile in tmpListExternalFiles)
                        {
                            Stream fileStream = new FileStream(extFile.Key.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            long lengthOfFile = fileStream.Length;
                            var checkSum = new ChecksumCrc16(fileStream, (ushort)lengthOfFile);
                            fileStream.Close();
                            bool currentCheckValue = checkSum.Crc16 == extFile.Value;

                            // archive
                            if (extFile.Key.Name.EndsWith(".tar.gz"))
                            {
                                Xceed.GZip.Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
                                Xceed.Tar.Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";

                                try
                                {
                                    var archive = new TarArchive(new GZippedFile(new Xceed.FileSystem.DiskFile(extFile.Key.FullName)));
                                    var archiveFiles = new List<ExternalArchiveFile>();

                                    long sizeOfFilesInArchive = 0;
                                    // Entries are listed recursively. An entry named
                                    // FWPacketPartition, compared ignoring case, is marked as the
                                    // content file and meets the content requirement for
                                    // ExternalFilesUsable.
                                    foreach (var file in archive.GetFiles(true))
                                    {
                                        var archiveFile = new ExternalArchiveFile();
                                        if (string.Compare(file.Name, "FWPacketPartition", StringComparison.InvariantCultureIgnoreCase) == 0)
                                        {
                                            archiveFile.IsContentFile = true;
                                            containsFile = true;
                                        }

                                        archiveFile.TarGzArchive = extFile.Key.FullName;
                                        archiveFile.ArchiveFileName = file.Name;
                                        archiveFile.ArchiveFilePath = file.ParentFolder.FullName;

                                        if (!string.IsNullOrEmpty(archiveFile.ArchiveFilePath))
                                        {
                                            // Folder depth decides the role: "Firmware" marks a
                                            // root entry and "Firmware/UpDownGrade" a firmware
                                            // file, while deeper or other paths get neither flag.
                                            var dirs = archiveFile.ArchiveFilePath.Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
                                            switch (dirs.Length)
                                            {
                                                case 1:
                                                    if (0 == String.Compare(dirs[0], "Firmware", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        archiveFile.IsFirmwareRoot = true;
                                                    }
                                                    break;
                                                case 2:
                                                    if (0 == String.Compare(dirs[0], "Firmware", StringComparison.OrdinalIgnoreCase)
                                                        && 0 == String.Compare(dirs[1], "UpDownGrade", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        archiveFile.IsFirmwareFile = true;
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        archiveFiles.Add(archiveFile);
                                        sizeOfFilesInArchive += file.Size;
                                    }
                                    // An archive adds the sum of its entries' sizes to
                                    // TotalDataSize, not the archive's own length.
                                    TotalDataSize += sizeOfFilesInArchive;

                                    listOfExternalFiles.Add(new IxFirmwareExternalFile(extFile.Key, currentCheckValue, new ReadOnlyCollection<ExternalArchiveFile>(archiveFiles), sizeOfFilesInArchive));
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else
                            {
                                TotalDataSize += lengthOfFile;
                                listOfExternalFiles.Add(new IxFirmwareExternalFile(extFile.Key, currentCheckValue));
                            }

                            // This line also runs for archives that threw while being read, so
                            // their CRC still counts even though they are left out of the list.
                            if (ChecksumCheck)
                                ChecksumCheck = currentCheckValue;
                        }

                        // The files are usable only when every CRC matches and at least one
                        // archive holds the content entry.
                        if (ChecksumCheck && containsFile)
                        {
                            ExternalFilesUsable = true;
                        }
                    }
                }
            }
            memStream.Close();

            // Reached only when no early return happened; the list then holds every plain file
            // plus each archive that was read without an exception.
            ListOfExternalFiles = new ReadOnlyCollection<IExternalFile>(listOfExternalFiles);
        }

        /// <summary>
        /// Resolves the name against the directory and returns null when the result lies outside
        /// it. With base C:\fw, "sub\a.bin" gives C:\fw\sub\a.bin, while "..\other\a.bin" gives
        /// C:\other\a.bin and so null. The trailing separator is appended so that a sibling such as
        /// C:\fw2 does not pass the prefix test.
        /// </summary>
        private static FileInfo GetFileInDirectory(DirectoryInfo directory, string fileName)
        {
            string basePath = Path.GetFullPath(directory.FullName);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return new FileInfo(fullPath);
        }

        /// <summary>
        /// The first two letters of EncodedType, upper-cased, choose the sub-type: "i7x" gives
        /// Consoles and "I9x" gives Http. A value of two characters or fewer, or any other prefix,
        /// leaves NotSupported. The sub-type is set even when the read later fails.
        /// </summary>
        public override string ReadConfigXml(string fullFileNameXmlConfig, string xmlSchema)
        {
            // Get configType from firmware file, useful for format type from .export
            string expectedConfigType = FirmwareConfigReader.GetFormerSectionString(fullFileNameXmlConfig);

            SubType = IxSubType.NotSupported;
            if (!string.IsNullOrEmpty(expectedConfigType) && expectedConfigType.Length > 2)
            {
                string sub = expectedConfigType.Substring(0, 2).ToUpper(CultureInfo.InvariantCulture);
                switch (sub)
                {
                    case "I7":
                        SubType = IxSubType.Consoles;
                        break;
                    case "I9":
                        SubType = IxSubType.Http;
                        break;
                    default:
                        break;
                }
            }

            string xmlConfig = Path.Combine(xmlSchema, "LfwConfigiX00.xsd");
            var cr = new FirmwareConfigReader(fullFileNameXmlConfig, xmlConfig);

            Errors = new ReadOnlyCollection<string>(cr.Errors);
            if (0 < cr.Count)
            {
                try
                {
                    DeviceFamily = cr.GetFirmwareConfigElement("DeviceFamily").Value;
                    ProductFamily = cr.GetFirmwareConfigElement("ProductFamily").Value;
                    ProductName = cr.GetFirmwareConfigElement("ProductName").Value;
                    DisplayText = cr.GetFirmwareConfigElement("Displaytext").Value;

                    DownloadToControllerSupported = false;
                    var supportedControllers = new List<string>();
                    var controllerList = cr.GetFirmwareConfigElement("SupportedController").Value;
                    if (!string.IsNullOrEmpty(controllerList))
                    {
                        supportedControllers.AddRange(controllerList.Split(','));
                    }
                    else if (SubType == IxSubType.Consoles)
                    {
                        supportedControllers.Add("69070001");
                        supportedControllers.Add("69070002");
                    }
                    if (supportedControllers.Count > 0)
                    {
                        DownloadToControllerSupported = true;
                    }
                    SupportedController = new ReadOnlyCollection<string>(supportedControllers);
                }
                catch (FormatException)
                {
                    // As in the i300 reader, a FormatException here makes the whole read fail
                    // with null.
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
        #endregion Implementation of IFirmwareiX00
    }
}

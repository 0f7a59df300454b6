/*
 * Implements an IX00 firmware package whose lfw binary data can point to external files stored
 * beside the lfw instead of embedding them. SetExternalBin reads an ASCII tag at the start of the
 * binary data and then resolves either one external binary with a CRC16 or a list of files, each
 * with its own CRC16. Every path must stay inside the lfw folder. The results go into
 * RawFirmwareFile, ChecksumCheck, ExternalBinUsable, ExternalFilesUsable, TotalDataSize and
 * ListOfExternalFiles, and .tar.gz files are opened to list members and find the content partition
 * that ContentFile names. ReadConfigXml loads family and display fields from an XML config
 * validated against LfwConfigIX00.xsd.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Lanrovel.Model.Firmware;
using Xceed.FileSystem;
using Xceed.GZip;
using Xceed.Tar;
using EngReadOnlyCollection = Lanrovel.Engineering.ReadOnlyCollection<string>;
using IncludeNames = Lanrovel.Engineering.ReadOnlyCollection<string>;
using IReadOnlyLibraryCollection = Lanrovel.Engineering.IReadOnlyCollection<Lanrovel.Model.Firmware.IExternalFile>;
using ReadOnlyLibraryCollection = Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Model.Firmware.IExternalFile>;
using LibraryList = System.Collections.Generic.List<Lanrovel.Model.Firmware.IExternalFile>;
using ExternalArchiveFiles = Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Model.Firmware.ExternalArchiveFile>;
using ExternalArchiveFilesList = System.Collections.Generic.List<Lanrovel.Model.Firmware.ExternalArchiveFile>;

namespace Lanrovel.Implementations.Firmware
{
	/// <summary>
	/// IX00 firmware.
	/// </summary>
	internal class FirmwarecX00 : FirmwareBase, IFirmwarecX00
	{
		#region Constants

		/// <summary>
		/// Tag of binary data referring to a single external binary.
		/// </summary>
		private const string ExternalBinFileTag = "69C67C2D-185F-458b-B914-3E65EE7F1A3A";

		/// <summary>
		/// Tag of binary data referring to a set of external files.
		/// </summary>
		private const string ExternalBinFolderTag = "767FA800-6EB5-46CB-A30B-DC30DE9F39B5";

		#endregion Constants

		#region Properties

		/// <summary>
		/// Use build number of version for release information
		/// </summary>
		public override bool UseBuildNumberForReleaseInformation
		{
			// Release information for this firmware type never uses the build number.
			get { return false; }
		}

		/// <summary>
		/// Information of the extracted firmware file
		/// in the case of an existing external binary. The directory
		/// is always local
		/// </summary> 
		public FileInfo RawFirmwareFile { get; set; }

		/// <summary>
		/// Check value of external binary is equal to LFW value
		/// </summary> 
		public bool ChecksumCheck { get; internal set; }

		/// <summary>
		/// Existent external binary and checksum is equal to
		/// checksum entry before
		/// </summary> 
		public bool ExternalBinUsable { get; internal set; }

		/// <summary>
		/// List of nested external files included in lfw.
		/// </summary> 
		public IReadOnlyLibraryCollection ListOfExternalFiles { get; private set; }

		/// <summary>
		/// External files size.
		/// </summary>
		public long TotalDataSize { get; private set; }

		/// <summary>
		/// External binary exists and all files exists and check isn't failed.
		/// </summary> 		
		public bool ExternalFilesUsable { get; private set; }

        /// <summary>
		/// Content file name if the external files exists.
		/// </summary>
		public string ContentFile
		{
			get
			{
				// Empty until SetExternalBin has produced external files.
				if (ListOfExternalFiles == null || !ListOfExternalFiles.Any())
				{
					return string.Empty;
				}

				foreach (var externalFile in ListOfExternalFiles)
				{
					if (externalFile.IsArchive)
					{
						foreach (var externalFileArchive in externalFile.ArchiveFiles)
						{
							if (externalFileArchive.IsContentFile)
							{
								// The first content-file member that gets a version produces the
								// name. For example, member "FWPacketPartition" with version
								// elements 1, 2, 3, 45 gives "FWPacketPartition_V0102030045":
								// three elements padded to two digits and the last to four.
								var version = FirmwareProvider.VersionByElements(this);
								if (version != null)
								{
									return string.Format("{0}_V{1:D02}{2:D02}{3:D02}{4:D04}",
										externalFileArchive.ArchiveFileName, version[0], version[1], version[2], version[3]);
								}
							}
						}
					}
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the relative store path below the firmware installation root.
		/// </summary>
		/// <value>The relative store path.</value>
		public string RelativeStorePath { get { return "firmware/active"; } }

		/// <summary>
		/// Gets a value indicating whether the archive is to be used.
		/// </summary>
		/// <value><c>true</c> if archive is to be used; otherwise, <c>false</c>.
		/// </value>
		public bool UseArchive { get { return true; } }

		#endregion Properties

		#region Methods

		/// <summary>
		/// External binary detection.
		/// </summary> 
		public void SetExternalBin(LfwFile lfw)
		{
			// Nothing is reset when there is no binary data, so earlier results stay in place.
			if (lfw?.BinData == null)
			{
				return;
			}

			LibraryList libraryList = new LibraryList();
			// Both tags are 36 ASCII characters, so one read of that length serves for comparing
			// against either tag.
			var stream = new MemoryStream(lfw.BinData.ToArray());
			if (stream.CanRead)
			{
				// Read external file tag.
				var pattern = new byte[ExternalBinFileTag.Length];
				stream.Read(pattern, 0, ExternalBinFileTag.Length);
				var comparer = Encoding.ASCII.GetString(pattern);
				// Cleared before either branch, so it can only become true through the folder
				// branch.
				ExternalFilesUsable = false;
				if (string.Compare(ExternalBinFileTag, comparer, StringComparison.OrdinalIgnoreCase) == 0)
				{
					// Read checksum.
					ushort externalCheckSum = (byte)stream.ReadByte();
					// The checksum is stored low byte first: bytes 0x34 0x12 give 0x1234.
					externalCheckSum |= (ushort)((byte)stream.ReadByte() << 8);
					// Read file name.
					byte[] rawFileName = new byte[(int)(stream.Length - stream.Position)];
					// The rest of the data is the ASCII file name, relative to the lfw's
					// directory.
					stream.Read(rawFileName, 0, (int)(stream.Length - stream.Position));

					if (lfw.LfwFileInfo == null || lfw.LfwFileInfo.Directory == null)
					{
						stream.Close();
						return;
					}

					// Make file object.
					RawFirmwareFile = new FileInfo(Path.Combine(lfw.LfwFileInfo.Directory.ToString(),
						Encoding.ASCII.GetString(rawFileName)));
					// A name that resolves outside the lfw folder, e.g. through "..", is rejected
					// and leaves no raw file.
					if (!IsInsideFolder(lfw.LfwFileInfo.Directory.FullName, RawFirmwareFile.FullName))
					{
						RawFirmwareFile = null;
						ExternalBinUsable = false;
					}
					// Check file exists.
					if (RawFirmwareFile != null)
					{
						ExternalBinUsable = RawFirmwareFile.Exists;
						if (RawFirmwareFile.Exists)
						{
							// Calculate checksum.
							try
							{
								Stream rawFirmware = new FileStream(RawFirmwareFile.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
								TotalDataSize = rawFirmware.Length;

								// The binary counts as usable only when it exists and its CRC16
								// matches the stored value. A read failure clears both the size
								// and the usability.
								ChecksumCrc16 checksum = new ChecksumCrc16(rawFirmware, (ushort)rawFirmware.Length);
								rawFirmware.Close();

								// Compare calculated checksum to given checksum.
								ChecksumCheck = checksum.Crc16 == externalCheckSum;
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

				if (string.Compare(ExternalBinFolderTag, comparer, StringComparison.OrdinalIgnoreCase) == 0)
				{
					// The folder form first clears the single-binary results.
					ExternalBinUsable = false;
					ExternalFilesUsable = false;
					RawFirmwareFile = null;

					// Read files and checksum.
					var files = new System.Collections.Generic.Dictionary<FileInfo, ushort>();
					var reader = new BinaryReader(stream);					
					// BinaryReader reads little-endian values: a 32-bit file count, then for each
					// file a 16-bit checksum, a 32-bit name length and that many ASCII name bytes.
					int numberOfFiles = reader.ReadInt32();
					for (var i = 0; i < numberOfFiles; i++)
					{
						var checksum = reader.ReadUInt16();
						var length = reader.ReadInt32();
						byte[] rawFileName = reader.ReadBytes(length);

						if (lfw.LfwFileInfo == null || lfw.LfwFileInfo.Directory == null)
						{
							reader.Close();
							stream.Close();
							return;
						}

						var file = new FileInfo(Path.Combine(lfw.LfwFileInfo.Directory.ToString(),
							Encoding.ASCII.GetString(rawFileName)));
						
						// One missing or out-of-folder file ends the method at once without
						// assigning ListOfExternalFiles, so any earlier list is kept.
						if (!file.Exists || !IsInsideFolder(lfw.LfwFileInfo.Directory.FullName, file.FullName))
						{
							reader.Close();
							stream.Close();
							return;
						}
						
						files.Add(file, checksum);
					}
					// End of block.
					reader.Close();
					if (files.Any())
					{
						// Starts true and is ANDed with each file's result below, so a single
						// mismatch clears it.
						ChecksumCheck = true;
						var packageFileFoundAndIsContentFile = false;

						foreach (var file in files)
						{
							var rawFirmware = new FileStream(file.Key.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
							var totalDataSize = rawFirmware.Length;
							ChecksumCrc16 checksum = new ChecksumCrc16(rawFirmware, (ushort)totalDataSize);
							rawFirmware.Close();

							// Compare calculated checksum to given checksum.
							var checkOK = checksum.Crc16 == file.Value;						              

                            // Names ending in ".tar.gz" (case-sensitive) are opened as archives;
                            // other files count by their own length.
                            if (file.Key.Name.EndsWith(".tar.gz"))
                            {
                                // Special handling if it's a .tar.gz archive.
                                // Activate XCeed .Tar license.
                                Xceed.GZip.Licenser.LicenseKey = "<XCEED_LICENSE_KEY>";
                                Xceed.Tar.Licenser.LicenseKey = "<XCEED_LICENSE_KEY>";

                                try
                                {
                                    TarArchive tarArchive = new TarArchive(new GZippedFile(new DiskFile(file.Key.FullName)));
                                    var externalArchiveFiles = new ExternalArchiveFilesList();
                                    var archiveTotalFileSize = 0L;
                                    // Lists the archive members recursively; each member becomes
                                    // an ExternalArchiveFile flagged by its name and parent
                                    // folder.
                                    foreach (AbstractFile currentFile in tarArchive.GetFiles(true))
                                    {
	                                    var externalArchiveFile = new ExternalArchiveFile();
	                                    // A member named "FWPacketPartition", in any letter case,
	                                    // is the content file that ContentFile and
	                                    // ExternalFilesUsable depend on.
	                                    if (string.Compare(currentFile.Name, "FWPacketPartition", StringComparison.InvariantCultureIgnoreCase)
	                                        == 0)
	                                    {
		                                    externalArchiveFile.IsContentFile = true;
		                                    packageFileFoundAndIsContentFile = true;
	                                    }
	                                    externalArchiveFile.TarGzArchive = file.Key.FullName;
	                                    externalArchiveFile.ArchiveFileName = currentFile.Name;
                                        externalArchiveFile.ArchiveFilePath = currentFile.ParentFolder.FullName;	                                    
	                                    if (!string.IsNullOrEmpty(externalArchiveFile.ArchiveFilePath))
	                                    {
		                                    var splittedPath = externalArchiveFile.ArchiveFilePath.Split(new[] { '/', '\\' },
			                                    StringSplitOptions.RemoveEmptyEntries);
		                                    // Folder "Firmware" marks a firmware-root member and
		                                    // "Firmware/UpDownGrade" a firmware file; any other
		                                    // path gets neither flag.
		                                    switch (splittedPath.Length)
		                                    {
			                                    case 1:
				                                    if (string.Compare(splittedPath[0], "Firmware", StringComparison.OrdinalIgnoreCase) == 0)
				                                    {
					                                    externalArchiveFile.IsFirmwareRoot = true;
				                                    }
				                                    break;
			                                    case 2:
				                                    if (string.Compare(splittedPath[0], "Firmware", StringComparison.OrdinalIgnoreCase) == 0
					                                    && string.Compare(splittedPath[1], "UpDownGrade", StringComparison.OrdinalIgnoreCase)
					                                    == 0)
				                                    {
					                                    externalArchiveFile.IsFirmwareFile = true;
				                                    }
				                                    break;
		                                    }
	                                    }
	                                    externalArchiveFiles.Add(externalArchiveFile);
	                                    archiveTotalFileSize += currentFile.Size;	                                    
                                    }
                                    // For archives, TotalDataSize grows by the sizes of the
                                    // members, not by the archive's own length.
                                    TotalDataSize += archiveTotalFileSize;
                                    // final archive file entry.
                                    libraryList.Add(new IxFirmwareExternalFile(file.Key, checkOK,
	                                    new ExternalArchiveFiles(externalArchiveFiles), archiveTotalFileSize));
                                }
                                catch (Exception)
                                {
                                }                               
                            }
                            else
                            {
                                TotalDataSize += totalDataSize;
                                libraryList.Add(new IxFirmwareExternalFile(file.Key, checkOK));
                            }

							// Check all external files.
							if (ChecksumCheck)
							{
								// Runs for every file, including archives whose members could not
								// be read and which were left out of the list.
								ChecksumCheck = checkOK;
							}
						}

						// External files are usable only if every checksum matched and some
						// archive held a content file; plain files alone never qualify.
						if (ChecksumCheck & packageFileFoundAndIsContentFile)
						{
							ExternalFilesUsable = true;
						}
					}
				}
			}
			stream.Close();
			// Reached after either tag and also for unrecognised data, in which case the list is
			// empty.
			ListOfExternalFiles = new ReadOnlyLibraryCollection(libraryList);
		}

		/// <summary>
		/// Checks whether a path lies below the given folder.
		/// </summary>
		private static bool IsInsideFolder(string folder, string path)
		{
			// Appending a separator keeps sibling folders out: root "C:\fw" becomes "C:\fw\", so
			// "C:\fw2\a.bin" does not match. The comparison ignores case.
			var root = Path.GetFullPath(folder);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				root += Path.DirectorySeparatorChar;
			}

			return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		#endregion Methods

        #region PackageConfig Reader
        public override string ReadConfigXml(string fullFileNameXmlConfig, string xmlSchema)
        {
            // The schema file name is appended to the given schema folder.
            var configReader = new FirmwareConfigReader(fullFileNameXmlConfig, Path.Combine(xmlSchema, "LfwConfigIX00.xsd"));

            // Errors is replaced on every call, even when null is returned.
            Errors = new EngReadOnlyCollection(configReader.Errors);

            //Set values from xml file
            if (0 < configReader.Count)
            {
                try
                {
                    // A FormatException from any of the four lookups returns null, while fields
                    // assigned before it keep their new values.
                    DeviceFamily = configReader.GetFirmwareConfigElement("DeviceFamily").Value;
                    ProductFamily = configReader.GetFirmwareConfigElement("ProductFamily").Value;
                    ProductName = configReader.GetFirmwareConfigElement("ProductName").Value;
                    DisplayText = configReader.GetFirmwareConfigElement("Displaytext").Value;
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            else
            {
                // A config without elements also yields null.
                return null;
            }
            // The display text doubles as the success result.
            return DisplayText;
        }
        #endregion        
    }
}

/*
 * Wraps one device application (.lda) archive as an entry in the application-data download set.
 * The constructor reads the archive once through ApplicationArchiveHandler and
 * PasswordFileHandler, caching display texts, the safety-file mapping and password state. The
 * file-list properties reopen the archive through IDeviceApplicationBuilder on every get and copy
 * its entries into in-memory files, with pta.tar.gz turned into PTA.zip when repacking succeeds.
 * Addable checks this file's state, the download compatibility of each file in the set, and that
 * no other file is present. The display list is built from the cached dictionary in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.DeviceApplication;
using Xceed.FileSystem;
using Xceed.GZip;
using Xceed.Tar;
using Xceed.Zip;

namespace Lanrovel.Implementations.ApplicationData
{
	internal class LDeviceApplicationData : IApplicationDataFile, IApplicationDataParameterChangeable
	{
		/// <summary>
		/// The number of Lda-Archives in the project
		/// </summary>
		private const int NumberOfLdaArchive = 1;

		/// <summary>
		/// Single instance exposed by DataType; the constructor fills its name, indexes and
		/// extension in place.
		/// </summary>
		private readonly ApplicationDataType dataType = new ApplicationDataType();

		/// <summary>
		/// Display texts keyed by index, replaced at the start of SetFileData; keys are added only
		/// when the archive supplies a value, so readers treat a missing key as absent data.
		/// </summary>
		private IDictionary<ApplicationDataIndex, string> data;

		/// <summary>
		/// Maps a safety file name inside the lda to the name used for transfer, which is
		/// TransferName or the file name itself when that is empty. Stays null unless
		/// safe-parameter download is on and at least one safety file is listed; while null,
		/// SafetyDataAbstractFiles yields nothing.
		/// </summary>
		private IDictionary<string, string> safetyFilesFromList;

		/// <summary>
		/// To check if a pta.tar.gz can be repacked for IOs 
		/// </summary>
		/// <param name="file">Existing File Information</param>
		/// <param name="memFolder">Existing MemFolder for export</param>
		/// <param name="deviceApplicationFile">Opened lda file</param>
		/// <param name="deviceApplicationBuilder">Reference to operate all data of the lda</param>
		private bool RePackAndAddToMemFolder(IFileInformation file,AbstractFolder memFolder,IDeviceApplication deviceApplicationFile, IDeviceApplicationBuilder deviceApplicationBuilder )
		{
			// Declared outside the try so the finally block can delete whatever was created before
			// a failure.
			MemoryFolder ramDiskReadWrite = null;
			AbstractFolder ramDiskFolder = null;
			AbstractFile rightInTarGzFile = null;
			AbstractFolder treeForZip = null;

			try
			{
				Xceed.Zip.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
				Xceed.Tar.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
				ramDiskReadWrite = new MemoryFolder("MyRamDisk", "RePack");
				ramDiskFolder = ramDiskReadWrite.CreateFolder("TempPtaTarGz");
				rightInTarGzFile = ramDiskFolder.CreateFile("pta.tar.gz", true);
				// The embedded pta.tar.gz is first copied into a memory file, since GZippedFile
				// wraps an AbstractFile rather than the builder's stream.
				Stream opIn = rightInTarGzFile.OpenWrite(true);
				Stream liIn = deviceApplicationBuilder.OpenFile(deviceApplicationFile, file);
				liIn.CopyTo(opIn);
				// The write stream is closed before the file is reopened as a gzip archive, so the
				// copied bytes are complete.
				opIn.Close();
				liIn.Close();
				TarArchive tarArchive = new TarArchive(new GZippedFile(rightInTarGzFile));
				treeForZip = ramDiskReadWrite.CreateFolder("Extraction");
				// Extracts every tar entry, recursing into subfolders and replacing existing
				// entries, into the Extraction memory folder.
				tarArchive.CopyFilesTo(treeForZip, true, true);
				// The zip is created in the caller's memFolder, so ApplicationDataAbstractFiles
				// returns it as PTA.zip in place of pta.tar.gz.
				AbstractFile ptaZipFile = memFolder.CreateFile("PTA.zip", true);
				if (ptaZipFile.Exists)
				{
					ptaZipFile.Delete();
				}

				ZipArchive ptaArchive = new ZipArchive(ptaZipFile);
				// AutoBatchUpdate groups all additions into one update of the zip, which is
				// written when the using block ends.
				using (new AutoBatchUpdate(ptaArchive))
				{
					treeForZip.CopyFilesTo(ptaArchive, true, true);
				}

				// True tells the caller to skip copying the raw pta.tar.gz.
				return true;
			}
			catch
			{
				// Any exception during copying, extraction or zipping yields false, and the caller
				// then copies pta.tar.gz unchanged.
				return false;
			}
			finally
			{
				// The temporary memory items are removed whether or not repacking succeeded; the
				// null checks cover a failure before each one was created.
				treeForZip?.Delete();
				rightInTarGzFile?.Delete();
				ramDiskFolder?.Delete();
				ramDiskReadWrite?.Delete();
			}
		}

		/// <summary>
		/// Order matters: FullFileName must be set before SetInternalApplicationIndex opens the
		/// archive through ApplicationDataAbstractFiles, and the download-compatibility reason is
		/// reset before SetFileData may change it. The bool from SetFileData is not used; FileState
		/// records whether the archive could be read.
		/// </summary>
		public LDeviceApplicationData(string fileName)
		{
			FullFileName = fileName;
			DataType.Name = "Device application";
			DataType.Index = ApplicationIndexes.Lda;
			DataType.InternalIndex = SetInternalApplicationIndex(ApplicationIndexes.Lda);
			DataType.Extension = "lda";

			CurrentVersionDoesNotSupportThisDownload = VersionInCompatibleReasons.NoReason;
			SetFileData(fileName);
		}

		/// <summary>
		/// As there are different services needed for 
		/// "Device Application (not extracted)" and
		/// "Device application, Same as parameter set" an internal ApllicationIndex-enum value is used in services
		/// </summary>
		private ApplicationIndexes SetInternalApplicationIndex(ApplicationIndexes originApplicationIndex)
		{
			if (Equals(originApplicationIndex, ApplicationIndexes.Lda))
			{
				Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> applicationDataAbstractFiles = ApplicationDataAbstractFiles;
				if (applicationDataAbstractFiles != null && applicationDataAbstractFiles.Count == 0)
				{
					return ApplicationIndexes.LdaUnpacked;
				}
			}
			return originApplicationIndex;
		}

		public string FullFileName { get; set; }

		public ApplicationDataType DataType => dataType;

		/// <summary>
		/// Reopens the archive on each get and returns the names of AbstractFile entries, leaving
		/// out ProjectExportList.xml and UserPar.xml compared ignoring case. Returns null when no
		/// file name is set or the archive cannot be opened; an archive holding only those two
		/// files gives an empty collection. Names appear as stored, so pta.tar.gz is listed here
		/// even when the abstract-file list holds PTA.zip instead.
		/// </summary>
		public Lanrovel.Engineering.IReadOnlyCollection<string> ApplicationDataFiles
		{
			get
			{
				if (string.IsNullOrEmpty(FullFileName))
				{
					return null;
				}

				IDeviceApplicationBuilder deviceApplicationBuilder = SystemManager.GetService<IDeviceApplicationBuilder>();

				IDeviceApplication deviceApplicationFile = deviceApplicationBuilder.Open(new FileInfo(FullFileName));
				if (deviceApplicationFile == null)
				{
					return null;
				}

				IEnumerable<IFileInformation> deviceApplicationFiles = deviceApplicationBuilder.GetFiles(deviceApplicationFile, FileType.AbstractFile);
				List<string> returnValue = new List<string>();
				foreach (IFileInformation item in deviceApplicationFiles)
				{
					if (string.Compare(item.FileName, "ProjectExportList.xml", StringComparison.OrdinalIgnoreCase) != 0
						&& string.Compare(item.FileName, "UserPar.xml", StringComparison.OrdinalIgnoreCase) != 0)
					{
						returnValue.Add(item.FileName);
					}
				}

				return new ReadOnlyCollection<string>(returnValue);
			}
		}

		/// <summary>
		/// Uses the same filter as ApplicationDataFiles, but copies each entry's content into a new
		/// MemoryFolder and returns that folder's files, recursing into subfolders. Every get
		/// creates fresh in-memory copies.
		/// </summary>
		public Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> ApplicationDataAbstractFiles
		{
			get
			{
				if (string.IsNullOrEmpty(FullFileName))
				{
					return null;
				}

				List<AbstractFile> returnValue = new List<AbstractFile>();

				IDeviceApplicationBuilder deviceApplicationBuilder = SystemManager.GetService<IDeviceApplicationBuilder>();
				IDeviceApplication deviceApplicationFile = deviceApplicationBuilder.Open(new FileInfo(FullFileName));
				if (deviceApplicationFile == null)
				{
					return null;
				}

				IEnumerable<IFileInformation> deviceApplicationFiles = deviceApplicationBuilder.GetFiles(deviceApplicationFile, FileType.AbstractFile);
				MemoryFolder memFolder = new MemoryFolder();
				foreach (IFileInformation item in deviceApplicationFiles)
				{
					if (string.Compare(item.FileName, "ProjectExportList.xml", StringComparison.OrdinalIgnoreCase) != 0
						&& string.Compare(item.FileName, "UserPar.xml", StringComparison.OrdinalIgnoreCase) != 0)
					{
						// Exact, case-sensitive match; on success the repacked PTA.zip stands in
						// for the tar.gz, otherwise the original bytes are copied below.
						if (item.FileName.Equals("pta.tar.gz"))
						{
							if (RePackAndAddToMemFolder(item, memFolder, deviceApplicationFile, deviceApplicationBuilder))
							{
								continue;
							}
						}

						// CreateFile with true overwrites an entry of the same name, so a repeated
						// file name keeps only the last copy.
						Stream stWrite = memFolder.CreateFile(item.FileName, true).OpenWrite(true);
						Stream stRead = deviceApplicationBuilder.OpenFile(deviceApplicationFile, item);
						stRead.CopyTo(stWrite);
						stWrite.Close();
						stRead.Close();
					}
				}
				returnValue.AddRange(memFolder.GetFiles(true));

				return new ReadOnlyCollection<AbstractFile>(returnValue);
			}
		}
		
		/// <summary>
		/// Copies each Safety-type entry listed in safetyFilesFromList, except Loader.pwd compared
		/// ignoring case, into its own MemoryFile paired with its transfer name. The list lookup
		/// uses the dictionary's default comparer, so it is case-sensitive. Returns null, not an
		/// empty dictionary, when nothing matched, no name is set, or the archive cannot be opened.
		/// </summary>
		public IDictionary<AbstractFile, string> SafetyDataAbstractFiles
		{
			get
			{
				if (string.IsNullOrEmpty(FullFileName))
				{
					return null;
				}

				Dictionary<AbstractFile,string> fileList = new Dictionary<AbstractFile, string>();
				IDeviceApplicationBuilder deviceApplicationBuilder = SystemManager.GetService<IDeviceApplicationBuilder>();
				IDeviceApplication deviceApplicationFile = deviceApplicationBuilder.Open(new FileInfo(FullFileName));
				if (deviceApplicationFile == null)
				{
					return null;
				}

				IEnumerable<IFileInformation> deviceApplicationFiles = deviceApplicationBuilder.GetFiles(deviceApplicationFile, FileType.Safety);
				foreach (IFileInformation item in deviceApplicationFiles)
				{
					if (string.Compare(item.FileName, "Loader.pwd", StringComparison.OrdinalIgnoreCase) != 0 &&
						(safetyFilesFromList != null && safetyFilesFromList.ContainsKey(item.FileName)))
					{
						MemoryFile safetyData = new MemoryFile();
						Stream stWrite = safetyData.CreateWrite();
						Stream stRead = deviceApplicationBuilder.OpenFile(deviceApplicationFile, item);
						stRead.CopyTo(stWrite);
						stWrite.Close();
						stRead.Close();
						fileList.Add(safetyData, safetyFilesFromList[item.FileName]);
					}
				}

				if (fileList.Any())
				{
					return fileList;
				}
				return null;
			}
		}

		/// <summary>
		/// Always 1; Addable rejects a set holding any file other than this one.
		/// </summary>
		public int NumberOfAppearance => NumberOfLdaArchive;

		/// <summary>
		/// Returns null when the file can be added, otherwise a result holding a message index and
		/// two strings. Checks run in order: this file's state, then the first item whose download
		/// is unsupported (14 for ParameterStorageType, 15 for any other reason), then any item
		/// other than this one. Example: a set holding only this readable, compatible instance
		/// passes both loops and yields null.
		/// </summary>
		public IResult<int> Addable(IApplicationDataSet applicationDataFiles)
		{
			string[] applicationData = new string[2];
			if (false == FileState)
			{
				applicationData[0] = DataType.Extension;
				// The error index is passed as invariant-culture text alongside the extension.
				applicationData[1] = FileStateErrorIndex.ToString(CultureInfo.InvariantCulture);
				return new Result<int>(MessageIndexes.FileStateFails,applicationData);
			}

			foreach (IApplicationDataFile item in applicationDataFiles.Content)
			{
				switch (item.CurrentVersionDoesNotSupportThisDownload)
				{
					case VersionInCompatibleReasons.NoReason:
						break;
					case VersionInCompatibleReasons.ParameterStorageType:
						applicationData[0] = item.FullFileName;
						applicationData[1] = string.Empty;
						return new Result<int>(14, applicationData);
					default:
						applicationData[0] = item.FullFileName;
						applicationData[1] = string.Empty;
						return new Result<int>(15, applicationData);
				}
			}

			foreach (IApplicationDataFile item in applicationDataFiles.Content)
			{
				if (!item.Equals(this))
				{
					applicationData[0] = item.FullFileName;
					applicationData[1] = string.Empty;
					return new Result<int>(MessageIndexes.OAFRestriktionOnlyOneFileOfThisType,applicationData);
				}
			}
			return null;
		}

		/// <summary>
		/// Always false for this type.
		/// </summary>
		public bool SomethingAddable(IApplicationDataSet applicationDataFiles)
		{
			return false;
		}

		/// <summary>
		/// Rebuilt from the cached data on every get.
		/// </summary>
		public Lanrovel.Engineering.IReadOnlyCollection<IApplicationFileDisplayData> FileInfo => GetFileInfoData();

		/// <summary>
		/// Returns null for an index that was never filled.
		/// </summary>
		public string GetDataText(ApplicationDataIndex index)
		{
			if (data != null && data.TryGetValue(index, out string text))
			{
				return text;
			}

			//unknow requested Index
			return null;
		}

		/// <summary>
		/// True only once SetFileData found the file and the archive handler reported a valid
		/// state; stays false when the file does not exist.
		/// </summary>
		public bool FileState { get; private set; }

		/// <summary>
		/// Not assigned in this class, so it keeps its default 0, which Addable reports.
		/// </summary>
		public int FileStateErrorIndex { get; private set; }

		public bool LdaHasSocSafetyData { get; set; }

		public bool UseLoaderPwdConfig { get; set; }

		public bool SafetyFilesConfigured { get; set; }
		
		public bool HasPassword { get; private set; }

		public string Password { get; private set; }

		/// <summary>
		/// Follows UseLoaderPwdConfig only when safety files are configured; false otherwise.
		/// </summary>
		public bool RequiresLoaderPassword { get; private set; }

		public bool HasLoaderPassword { get; private set; }

		/// <summary>
		/// Set only when safety files are configured and the archive holds a loader password; null
		/// otherwise.
		/// </summary>
		public byte[] LoaderPassword { get; private set; }

		public VersionInCompatibleReasons CurrentVersionDoesNotSupportThisDownload { get; private set; }

		public DiskFolder TemporaryFolder { get; private set; }

		/// <summary>
		/// Reads the archive once and caches everything later served by GetDataText and the
		/// properties. Returns false when the file is missing, the archive handler fails, or the
		/// password handler reports a nonzero error index; true otherwise. Replacing data first
		/// means a failed read leaves an empty dictionary, not stale values.
		/// </summary>
		private bool SetFileData(string fileName)
		{
			data = new Dictionary<ApplicationDataIndex, string>();
			
			FileInfo fileInfo = new FileInfo(fileName);

			if (false == fileInfo.Exists)
			{
				return false;
			}

			ApplicationArchiveHandler applicationarchivehandler = new ApplicationArchiveHandler(fileName);

			// FileState false makes Addable reject the file with FileStateFails.
			if (false == applicationarchivehandler.HandlerState)
			{
				FileState = false;
				return false;
			}

			FileState = true;

			data.Add(ApplicationDataIndex.FileName, fileInfo.Name);
			data.Add(ApplicationDataIndex.FileLocation, fileInfo.FullName);

			DateTime date = System.IO.File.GetCreationTime(fileInfo.FullName);
			// Day, month, four-digit year, hour and minute, each zero-padded, formatted with the
			// application's regional settings.
			string dateString = string.Format(CultureSettings.RegionalSettings, "{0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}", date.Day, date.Month, date.Year, date.Hour, date.Minute);

			data.Add(ApplicationDataIndex.CreationDate, dateString);
			bool isIpc = false;
			if (applicationarchivehandler.Ident != null)
			{
				data.Add(ApplicationDataIndex.IdentIdentFirmware, applicationarchivehandler.Ident.IdentFirmware);
				data.Add(ApplicationDataIndex.IdentModuleSlot1, applicationarchivehandler.Ident.IdentModuleSlot1);
				data.Add(ApplicationDataIndex.IdentModuleSlot2, applicationarchivehandler.Ident.IdentModuleSlot2);
				data.Add(ApplicationDataIndex.IdentMemoryModule, applicationarchivehandler.Ident.IdentMemoryModule);
				data.Add(ApplicationDataIndex.IdentSafetyModule, applicationarchivehandler.Ident.IdentSafetyModule);
				// A negative credit is treated as absent and not stored.
				if (applicationarchivehandler.Ident.ApplicationCredit >= 0)
				{
					data.Add(ApplicationDataIndex.ApplicationCredit, applicationarchivehandler.Ident.ApplicationCredit.ToString(CultureInfo.InvariantCulture));
				}
			}
			if (applicationarchivehandler.FileListInfo != null)
			{
				data.Add(ApplicationDataIndex.ProjectName, applicationarchivehandler.FileListInfo.ApplicationName);
			}
			string firmwareVersionString;
			if (applicationarchivehandler.Ident != null)
			{
				firmwareVersionString = applicationarchivehandler.Ident.FirmwareVersion;
				// An ident starting with "1900#" gets its version reformatted and sets isIpc for
				// the parameter-storage check below.
				if (applicationarchivehandler.Ident.IdentFirmware.StartsWith("1900#"))
				{
					isIpc = true;
					firmwareVersionString = Geti900VersionString(applicationarchivehandler.Ident.IdentFirmware, firmwareVersionString);
				}

				data.Add(ApplicationDataIndex.FirmwareVersion, firmwareVersionString);

				if (!string.IsNullOrEmpty(applicationarchivehandler.Ident.ModuleSlot1Version))
				{
					data.Add(ApplicationDataIndex.ModuleVersion, applicationarchivehandler.Ident.ModuleSlot1Version);
				}
			}
			if (applicationarchivehandler.ParamSet != null)
			{
				data.Add(ApplicationDataIndex.ParamsetContainsCommunication, applicationarchivehandler.ParamSet.ParamsetContainsCommunication.ToString(CultureInfo.InvariantCulture));
				data.Add(ApplicationDataIndex.ParamsetContainsMotor, applicationarchivehandler.ParamSet.ParamsetContainsMotor.ToString(CultureInfo.InvariantCulture));
			}

			if (applicationarchivehandler.FileListInfo != null)
			{
				data.Add(ApplicationDataIndex.FileListNumberOfFiles, applicationarchivehandler.FileListInfo.NumberOfFiles.ToString(CultureInfo.InvariantCulture));
			}

			// Curve entries are stored only when the archive reports curve data.
			if (applicationarchivehandler.CurveData != null && true == applicationarchivehandler.CurveData.ContainsCurveData)
			{
				data.Add(ApplicationDataIndex.CurvePasswordDependend, applicationarchivehandler.CurveData.CurvePasswordDependend.ToString(CultureInfo.InvariantCulture));
				data.Add(ApplicationDataIndex.CurveMmDependend, applicationarchivehandler.CurveData.CurveMemoryModuleDependend.ToString(CultureInfo.InvariantCulture));
				data.Add(ApplicationDataIndex.CurveMmSerialNumber, applicationarchivehandler.CurveData.CurveMemoryModuleSerialNumber);
				data.Add(ApplicationDataIndex.CurveFileGuid, applicationarchivehandler.CurveData.CurveFileGuid);
				data.Add(ApplicationDataIndex.CurveMachineDataName, applicationarchivehandler.CurveData.CurveMechanicalDataName);
				data.Add(ApplicationDataIndex.CurveMachineDataNumber, applicationarchivehandler.CurveData.CurveMechanicalDataNumber.ToString(CultureInfo.InvariantCulture));
				data.Add(ApplicationDataIndex.CurveTimeStamp, applicationarchivehandler.CurveData.CurveTimeStamp.ToString(CultureInfo.InvariantCulture));
				data.Add(ApplicationDataIndex.CurveMinMmLicenceNumber, applicationarchivehandler.CurveData.CurveMinMemoryModuleLicence.ToString(CultureInfo.InvariantCulture));
			}
			
			LdaHasSocSafetyData = applicationarchivehandler.LdaHasSocSafety;
			UseLoaderPwdConfig = applicationarchivehandler.UseLoaderPwd;
			
			SafetyFilesConfigured = false;
			LoaderPassword = null;
			HasLoaderPassword = applicationarchivehandler.ContainsLoaderPassword;

			bool downloadType = applicationarchivehandler.SafeParam.DownloadSafeParam;
			// With safe-parameter download off for such firmware, the download is marked
			// unsupported, and Addable answers 14 for it.
			if (!downloadType && isIpc)
			{
				CurrentVersionDoesNotSupportThisDownload = VersionInCompatibleReasons.ParameterStorageType;
			}
			
			// Safety files are mapped only when safe-parameter download is on and at least one is
			// listed; a repeated FileName makes Dictionary.Add throw.
			if (downloadType &&
				applicationarchivehandler.SafetyFiles != null &&
				applicationarchivehandler.SafetyFiles.Count > 0)
			{
				safetyFilesFromList = new Dictionary<string, string>();
				foreach (LfLSafety item in applicationarchivehandler.SafetyFiles)
				{
					string keyPair = item.TransferName;
					if (string.IsNullOrEmpty(keyPair))
					{
						keyPair = item.FileName;
					}
					safetyFilesFromList.Add(item.FileName, keyPair);
				}

				SafetyFilesConfigured = true;
				RequiresLoaderPassword = UseLoaderPwdConfig;

				if (applicationarchivehandler.ContainsLoaderPassword)
				{
					LoaderPassword = applicationarchivehandler.LdaLoaderPwd;
					// Stored with empty text so the display list still shows an entry for the key
					// file.
					data.Add(ApplicationDataIndex.LdaLoaderPwdKeyFileAvailable, string.Empty);
				}
			}
			else
			{
				RequiresLoaderPassword = false;
			}

			// The archive is opened again to read its password file.
			PasswordFileHandler password = new PasswordFileHandler(fileName, ApplicationArchiveSubType.Lda);
			
			HasPassword = password.HandlerState;

			// Having no password is not an error by itself; only a nonzero error index returns
			// false.
			if (false == HasPassword)
			{
				if (0 != password.HandlerErrorIndex)
				{
					return false;
				}
				return true;
			}

			Password = password.Password;
			return true;
		}

		/// <summary>
		/// A null ident returns versionString unchanged; otherwise the text is parsed with
		/// System.Version, which throws on null or malformed input.
		/// </summary>
		private static string Geti900VersionString(string identIdentFirmware, string versionString)
		{
			if (identIdentFirmware == null)
			{
				return versionString;
			}

			Version firmwareVersion = new Version(versionString);

			return GetVersionForInfoPanel(identIdentFirmware, firmwareVersion);
		}

		private static string GetVersionForInfoPanel(string encodedType, Version version)
		{
			// ToString(4) needs all four components; a version parsed from fewer parts throws
			// ArgumentException here.
			string panelVersion = version.ToString(4);

			if (encodedType == null)
			{
				return panelVersion;
			}

			string[] splitted = encodedType.Split('#');
			if (3 != splitted.Length)
			{
				return panelVersion;
			}

			int minor = (version.Minor & 0xFF00) >> 8;
			Version newVersion = new Version(version.Major, minor, version.Build, version.Revision);

			int ta = version.Minor & 0xFF;

			if (splitted[2].Equals(@"Neutral"))
			{
				if (0 < ta)
				{
					return $"{newVersion}, {Strings.TAversion} {ta:D}";
				}
				return newVersion.ToString();
			}

			if (int.TryParse(splitted[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int reason))
			{
				if (0 <= reason && 100 > reason)
				{
					return newVersion.ToString();

				}

				return $"{newVersion}, {Strings.TAversion} {ta:D}";
			}

			return panelVersion;
		}

		/// <summary>
		/// Builds the display list in a fixed order, skipping indexes with no entry; the Ident
		/// entries are cached for GetDataText but not listed. Returns an empty collection when data
		/// is null.
		/// </summary>
		private ReadOnlyCollection<IApplicationFileDisplayData> GetFileInfoData()
		{
			List<IApplicationFileDisplayData> list = new List<IApplicationFileDisplayData>();

			if (data != null)
			{
				ApplicationFileDisplayData applicationInfoData = SetDataText(ApplicationDataIndex.FileName);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.FileLocation);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CreationDate);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.ApplicationCredit);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.ProjectName);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.FirmwareVersion);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.ParamsetContainsCommunication);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.ParamsetContainsMotor);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.FileListNumberOfFiles);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}


				applicationInfoData = SetDataText(ApplicationDataIndex.CurvePasswordDependend);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CurveMmDependend);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CurveMmSerialNumber);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CurveFileGuid);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CurveMachineDataName);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CurveMachineDataNumber);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CurveTimeStamp);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.CurveMinMmLicenceNumber);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}

				applicationInfoData = SetDataText(ApplicationDataIndex.ModuleVersion);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}
				applicationInfoData = SetDataText(ApplicationDataIndex.LdaLoaderPwdKeyFileAvailable);
				if (applicationInfoData != null)
				{
					list.Add(applicationInfoData);
				}


			}

			return new ReadOnlyCollection<IApplicationFileDisplayData>(list);
		}

		/// <summary>
		/// Expects data to be non-null, which GetFileInfoData checks; returns null for a missing
		/// index so the caller can skip it. DataIndex carries the enum's integer value.
		/// </summary>
		private ApplicationFileDisplayData SetDataText(ApplicationDataIndex index)
		{
			ApplicationFileDisplayData applicationInfoData = new ApplicationFileDisplayData();
			if (data.TryGetValue(index, out string text))
			{
				applicationInfoData.DataText = text;
				applicationInfoData.DataIndex = (int) index;
				return applicationInfoData;
			}

			return null;
		}

		/// <summary>
		/// Reports DataNotChangeable when the stored firmware ident contains "E84", otherwise
		/// NoInformationAvailable, including when no ident was read.
		/// </summary>
		public ParameterChangeTypes ParameterChangeable
		{
			get
			{
				string dataText = GetDataText(ApplicationDataIndex.IdentIdentFirmware);
				if (!string.IsNullOrEmpty(dataText))
				{
					if (dataText.Contains("E84"))
					{
						return ParameterChangeTypes.DataNotChangeable;
					}
				}
				return ParameterChangeTypes.NoInformationAvailable;
			}
		}
		
		/// <summary>
		/// Both HasExclude flags follow ParameterChangeable and are true only for
		/// DataNotChangeable; the settable Exclude flags below are not tied to them here.
		/// </summary>
		public bool HasExcludeCommunicationParameter
		{
			get
			{
				return ParameterChangeable == ParameterChangeTypes.DataNotChangeable;
			}
		}

		public bool HasExcludeMotorParameter
		{
			get
			{
				return ParameterChangeable == ParameterChangeTypes.DataNotChangeable;
			}
		}

		public bool ExcludeCommunicationParameter { get; set; }

		public bool ExcludeMotorParameter { get; set; }
	}
}

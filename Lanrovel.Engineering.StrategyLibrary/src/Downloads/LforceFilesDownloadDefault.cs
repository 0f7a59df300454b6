/*
 * Runs a project download to a device as a chain of steps taken from the DownloadChainCmds enum in
 * ascending numeric order, ending with success at the first value above ChainEnd. Most steps write
 * a command code to a device parameter through ParameterCommunication and then poll the device
 * through LforceProjectFilesDownloadHelper; a few steps instead write or read back the application
 * number, push files over a GCI connection, or parse the device log file. The helper, the GCI
 * connection, the poll settings and the configuration path are fields set during
 * DownloadLforceProjectFiles and read by InnerDownloadChain, so InnerDownloadChain only works
 * while a download is running. Abort sets a flag that the chain checks between steps and between
 * file writes. A finally block then either reports the failed step and sends the abort command, or
 * runs the curve and safety downloads, and in both cases reports full progress and closes the
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ErrorTexts;
using Lanrovel.Services.GciManager;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.LforceFilesTransfer;
using Lanrovel.SystemFacade.LforceFilesTransfer;
using Lanrovel.SystemFacade.Parameter;
using Unity;
using Xceed.FileSystem;

namespace Lanrovel.Engineering.StrategyLibrary.Downloads
{
	/// <summary>
	/// Download logic for download of lanrovel project files w/o time stamps and a extended flash update download length
	/// </summary>
	[StrategyComponent]
	public class LforceFilesDownloadDefault : ILforceFilesDownload, IDeviceStrategy
	{
		/// <summary>
		/// Guid of Loader
		/// </summary>
		private Guid LoaderToolGuid = new Guid("9ca9aa92-b4f9-4b54-9d8a-852a36eef4c3");

		/// <summary>
		/// Guid of EasyStarter
		/// </summary>
		private Guid EasyStarterToolGuid = new Guid("5133CC2D-4BE9-4409-BDB1-B37EF7868C8F");

		/// <summary>
		/// The log file is parsed after the psf import, DEVCONF.DAT is written only by the
		/// config-path step, and ProjectExportList.xml is neither written nor counted in the size
		/// check.
		/// </summary>
		private const string Logfile9400 = "Logfile.log";
		private const string ConfigFile9400 = "DEVCONF.DAT";
		private const string DevcerrFile9400 = "DevCErr.dat";
		private const string ContentXml9400 = "ProjectExportList.xml";
		private const string ParamFilePsf9400 = "Par000.psf";
		private const string LoaderPwd = "Loader.pwd";

		/// <summary>
		/// The first enum member with a value above 22 ends the loop with success, so no member
		/// above 22 is ever run as a step by the loop.
		/// </summary>
		private const int ChainEnd = 22;

		/// <summary>
		/// Backing field for GciManager, filled either by the setter or by the injection call in
		/// the getter.
		/// </summary>
		private IGciManager gciManager;

		/// <summary>
		/// Set by Abort and cleared at the start of each download; read between chain steps and
		/// between file writes.
		/// </summary>
		private bool aborted;
		/// <summary>
		/// Obtained once per download for Device; used for every file read, file write and
		/// directory call, and closed in the finally block.
		/// </summary>
		private IGciConnection gciConnection;

		/// <summary>
		/// Result value placed by SetAbortErrorResult; the finally block recognizes it to report
		/// "User abort" instead of a timeout.
		/// </summary>
		private const uint UserAbort = 0xDEAD;

		/// <summary>
		/// Device directory read back after the CStartFileDownload command; project files are
		/// written under it and the CImportPsf step reads the log from it. It is not cleared when a
		/// download starts, so it keeps the previous call's value until that step reassigns it.
		/// </summary>
		private string cfgPathDownload;

		/// <summary>
		/// Created anew for each download with the current Device and ParameterCommunication;
		/// InnerDownloadChain polls through it, so it must be set before that method runs.
		/// </summary>
		private LforceProjectFilesDownloadHelper helper;

		/// <summary>
		/// Gets or sets the parameter communication.
		/// </summary>
		[Dependency]
		public IParameterCommunication ParameterCommunication { get; set; }

		/// <summary>
		/// Gets or sets the GCI manager.
		/// </summary>
		[Dependency]
		public IGciManager GciManager
		{
			get
			{
				// When no value has been set yet, services are injected into this instance, and
				// the field is returned as it stands after that call.
				if (gciManager == null)
				{
					SystemManager.InjectServices(this);
				}

				return gciManager;
			}

			set
			{
				gciManager = value;
			}
		}

		/// <summary>
		/// Device interface which sould be used to download
		/// </summary>
		public IDevice Device { get; set; }

		/// <summary>
		/// Flag for available lforce download
		/// </summary>
		public bool HasLforceProjectFilesDownload
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// TRUE if Download procedure of the employed fieldbus node supports a download of
		/// device applications (including the associated safety applications) in the EasyStarter.
		/// FALSE if In(!) the EasyStarter any application download of this fieldbus node is
		/// prohibited.
		/// </summary>
		public bool SupportsDeviceApplicationDownloadInEasyStarter
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Stop poll after attempts
		/// </summary>
		private const string PollAttemptsConfig = "ApplicationLoader.PollAttempts";

		/// <summary>
		/// Number of polls allowed per device command; 400 unless parameter.Timeouts overrides it
		/// under the PollAttemptsConfig key.
		/// </summary>
		private uint PollAttempts { get; set; }

		/// <summary>
		/// Poll interval time
		/// </summary>
		private const string TimePollConfig = "ApplicationLoader.TimePoll";

		/// <summary>
		/// Poll interval passed with each poll; 100 unless parameter.Timeouts overrides it under
		/// the TimePollConfig key.
		/// </summary>
		private int TimePoll { get; set; }

		/// <summary>
		/// Download file for a abstract file system to the device
		/// </summary>
		/// <param name="applicationDataFile">File for download</param>
		/// <param name="parameter">Download parameter</param>
		/// <param name="notification">Notification for progress and exception</param>
		/// <returns>Returns the success of the download</returns>
		public bool DownloadLforceProjectFiles(IApplicationDataFile applicationDataFile, ILforceProjectsFilesDownloadParameter parameter, ILforceProjectsFilesTransferNotification notification)
		{
			// Cleared first so an Abort from an earlier download does not stop this one.
			aborted = false;
			// With a null parameter the conditional access yields null, which is not equal to
			// None, so the method returns false; only downloads whose communication type is None,
			// the value TypeOfDownloadCommunication reports, go on.
			if (parameter?.DownloadCommunication != NonBusServerCommunication.None)
			{
				return false;
			}

			// The defaults are set again on every call, so overrides from an earlier parameter do
			// not carry over; keys missing from Timeouts keep these values.
			PollAttempts = 400;
			TimePoll = 100;
			if (parameter.Timeouts != null && parameter.Timeouts.Any())
			{
				if (parameter.Timeouts.ContainsKey(PollAttemptsConfig))
				{
					PollAttempts = (uint)parameter.Timeouts[PollAttemptsConfig];
				}

				if (parameter.Timeouts.ContainsKey(TimePollConfig))
				{
					TimePoll = parameter.Timeouts[TimePollConfig];
				}
			}

			// Set while files are written if CamData.LC1 is found; that file is kept out of the
			// normal write and is sent by the curve helper only after the whole chain succeeded.
			bool loadCamFile = false;
			AbstractFile camDataFile = null;

			// Safety files count only when the dictionary has entries and parameter.LoadSafety is
			// set; they are then included in the size check and downloaded by the safety helper
			// after the chain succeeds.
			bool safetyDataPresent = applicationDataFile.SafetyDataAbstractFiles != null && applicationDataFile.SafetyDataAbstractFiles.Count > 0;
			safetyDataPresent &= parameter.LoadSafety;

			helper = new LforceProjectFilesDownloadHelper(Device, ParameterCommunication);

			// Check if old or new version
			bool notHasCmdInit;
			// A loader older than 1.29.16 needs the extra init-file-transfer commands in the psf
			// step and skips the free-space check. An ArgumentException, such as the one thrown
			// when the version cannot be read, ends the download with false before any connection
			// is opened and without any error notification.
			try
			{
				notHasCmdInit = CheckForOldVersion();
			}
			catch (ArgumentException)
			{
				return false;
			}

			string progressText = string.Empty;
			// CompareTo returns 0 only for equal Guids, so this text and the one after the chain
			// are filled only for the Loader tool; other tools get empty progress text.
			if (LoaderToolGuid.CompareTo(parameter.ToolId) == 0)
			{
				progressText = "Start Download";
			}

			notification.NotifyProgress(0, 100, progressText);

			// Obtained before the try, so the finally block closes it on every exit from the
			// chain, including an exception.
			gciConnection = GciManager.GetGciConnection(Device);

			// downloadOk tells the finally block which way the chain ended; chainCmdResult holds
			// the outcome of the step that ended it and is null when that step recorded no result.
			bool downloadOk = false;
			ChainCommandResult chainCmdResult = null;

			try
			{
				// Enum.GetValues returns the members sorted by value, so the steps run in
				// ascending numeric order.
				foreach (LforceProjectFilesDownloadHelper.DownloadChainCmds chainCmd in Enum.GetValues(typeof(LforceProjectFilesDownloadHelper.DownloadChainCmds)))
				{
					// Reset for each step so the finally block only sees a result recorded by the
					// step that ended the loop.
					chainCmdResult = null;

					// If Download chainCmd Ok
					if ((int)chainCmd > ChainEnd)
					{
						// Reaching a member above ChainEnd means every lower step succeeded;
						// downloadOk is set before returning so the finally block takes the
						// success branch.
						chainCmdResult = SetDoneResult(chainCmd);
						downloadOk = true;
						return true;
					}

					// Abort takes effect here only before a step starts; the result is not done
					// and has no error, which the finally block reports as "User abort".
					if (aborted)
					{
						chainCmdResult = SetAbortErrorResult(chainCmd);
						return false;
					}

					switch (chainCmd)
					{
						// Set application number to value in file
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.CSetApplNo:
							{
								// CCheckPrgNo later reads the same CodeId(514, 1) back and
								// compares it with parameter.ApplicationNumber.
								IResult<ParameterId, bool> writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(514, 1), parameter.ApplicationNumber);
								if (writeRes.HasError)
								{
									chainCmdResult = SetWriteErrorResult(chainCmd, writeRes);
									return false;
								}
							}

							break;

						// Check if downloaded application number is the same as in preferences
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckPrgNo:
							{
								// A read failure and a mismatch both end the chain; the mismatch
								// is reported with code 50951 and no error object.
								IResult<ParameterId, uint> readRes2 = ParameterCommunication.ReadUInt(Device, new CodeId(514, 1));
								if (readRes2.HasError)
								{
									chainCmdResult = SetReadErrorResult(chainCmd, readRes2);
									return false;
								}

								if (parameter.ApplicationNumber != readRes2.ResultObject)
								{
									chainCmdResult = SetErrorResult(chainCmd, 50951);

									return false;
								}
							}

							break;

						// No real cmd. Read cfg-Path from device for upload
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.CReadCfgFilePath:
							{
								// An empty path leaves this step successful without writing
								// anything; otherwise the first application file named
								// DEVCONF.DAT, compared case-insensitively, is written into that
								// directory. If no such file is listed or it does not exist, the
								// step also succeeds.
								string path = helper.ReadDeviceConfigPath();

								if (!string.IsNullOrEmpty(path))
								{
									string configName = string.Empty;
									AbstractFile configFile = null;

									foreach (AbstractFile absFile in applicationDataFile.ApplicationDataAbstractFiles)
									{
										if (string.Compare(absFile.Name, ConfigFile9400, StringComparison.OrdinalIgnoreCase) == 0)
										{
											configFile = absFile;
											configName = Path.Combine(path, ConfigFile9400);
											break;
										}
									}

									if (configFile != null && configFile.Exists && !string.IsNullOrEmpty(configName))
									{
										// Upload devcon.dat to device
										BinaryReader configFileReader = new BinaryReader(configFile.OpenRead());
										// The whole stream is sent with its length converted to
										// uint; a false result stops the chain with code 50955.
										bool configurationBinaryresult = GciManager.WriteFile(gciConnection, configName, configFileReader, Convert.ToUInt32(configFileReader.BaseStream.Length));
										configFileReader.Close();

										if (!configurationBinaryresult)
										{
											chainCmdResult = SetErrorResult(chainCmd, 50955);
											return false;
										}
									}
								}
							}

							break;

						// Step 000 Check PDO modules
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckPdoModules:
							// The module checks pass parameter.AllowUnexpectedModuleConfiguration
							// so InnerDownloadChain can send the follow-up command that accepts a
							// mismatch; the step fails on an error or when the poll did not report
							// done.
							chainCmdResult = InnerDownloadChain(chainCmd, parameter.AllowUnexpectedModuleConfiguration);
							if (chainCmdResult.HasError || (!chainCmdResult.Done))
							{
								return false;
							}

							break;

						// Step 001: Scan network and compare devices
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckModules:
							chainCmdResult = InnerDownloadChain(chainCmd, parameter.AllowUnexpectedModuleConfiguration);
							if (chainCmdResult.HasError || (!chainCmdResult.Done))
							{
								return false;
							}

							break;

						// Step 002: Delete the old config files in device and prepare for upload
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.CStartFileDownload:
							// The start command is sent and polled first; only after the device
							// reports done are the old files removed and the new ones written.
							chainCmdResult = InnerDownloadChain(chainCmd, parameter.AllowUnexpectedModuleConfiguration);
							if (chainCmdResult.HasError || (!chainCmdResult.Done))
							{
								return false;
							}

							// Manualy read the device configuration path has changed, so reading path from device
							cfgPathDownload = helper.ReadDeviceConfigPath();
							// The path is read again here rather than reusing the one from
							// CReadCfgFilePath; an empty path fails the step with code 50951.
							if (string.IsNullOrEmpty(cfgPathDownload))
							{
								chainCmdResult = SetErrorResult(chainCmd, 50951);
								return false;
							}

							// Check if size if okay
							List<AbstractFile> allFilesToDownload = new List<AbstractFile>();
							allFilesToDownload.AddRange(applicationDataFile.ApplicationDataAbstractFiles);
							if (safetyDataPresent)
							{
								allFilesToDownload.AddRange(applicationDataFile.SafetyDataAbstractFiles.Keys);
							}

							// neededSpace is the byte total of all counted files, safety files
							// included; the dictionary maps the name of each existing counted file
							// to its whole-number share of 100.
							Dictionary<string, long> fileSizeDictionary = GetPercentageFileSizeForDownloadProgress(new ReadOnlyCollection<AbstractFile>(allFilesToDownload), out uint neededSpace);
							// Only a loader of version 1.29.16 or later clears the directory and
							// checks space. The directory's size is added to the free space
							// because the directory is removed first: with 900 bytes needed, a
							// 300-byte directory and 500 bytes free, 900 > 800 and the step fails.
							// A null size result skips both.
							if (!notHasCmdInit)
							{
								// Delete of directory
								IGetSizeDirResult getSizeResult = GciManager.GetSizeDir(gciConnection, cfgPathDownload);
								if (getSizeResult != null && getSizeResult.DirectorySize > 0)
								{
									// Remove Directory
									GciManager.RemoveDir(gciConnection, cfgPathDownload);
								}

								if (getSizeResult != null && neededSpace > (getSizeResult.DirectorySize + getSizeResult.FreeSpace))
								{
									// ErrorCode: Not enough space on the device
									chainCmdResult = SetErrorResult(chainCmd, 50954);
									return false;
								}
							}

							// Download to device
							int percentageCompleted = 0;
							int downloadFileCount = 0;

							// Only application files are written here; safety files, though
							// counted in the size check and in the progress total, are sent after
							// the chain by the safety helper.
							foreach (AbstractFile file in applicationDataFile.ApplicationDataAbstractFiles)
							{
								if (aborted)
								{
									chainCmdResult = SetAbortErrorResult(chainCmd);
									return false;
								}

								// DEVCONF.DAT was already written by CReadCfgFilePath, CamData.LC1
								// is held for the curve download, and ProjectExportList.xml is not
								// sent.
								if (string.Compare(file.Name, ConfigFile9400, StringComparison.OrdinalIgnoreCase) != 0 &&
								    string.Compare(file.Name, "CamData.LC1", StringComparison.OrdinalIgnoreCase) != 0 &&
								    string.Compare(file.Name, ContentXml9400, StringComparison.OrdinalIgnoreCase) != 0)
								{
									string filenameWithPath = Path.Combine(cfgPathDownload, file.Name);
									// The EasyStarter tool gets a writing-file text before each
									// write and no per-file progress afterwards; other tools get
									// progress only after each write.
									if (EasyStarterToolGuid.Equals(parameter.ToolId))
									{
										notification.NotifyProgress(percentageCompleted, 100, string.Format(Resources.WritingFile, file.Name));
									}

									BinaryReader binaryReader = new BinaryReader(file.OpenRead());
									bool result = GciManager.WriteFile(gciConnection, filenameWithPath, binaryReader, Convert.ToUInt32(binaryReader.BaseStream.Length));

									binaryReader.Close();

									// Any failed write stops the chain and is reported with the
									// same code as the space check.
									if (!result)
									{
										// ErrorCode: Not enough space on the device
										chainCmdResult = SetErrorResult(chainCmd, 50954);

										return false;
									}

									// A file missing from the dictionary, because it did not exist
									// when the dictionary was built, is written but adds no
									// progress. Shares are truncated, so the sum can stay below
									// 100: three 1-byte files give 33 each and end at 99, and the
									// notification after the chain then reports 100.
									if (fileSizeDictionary.TryGetValue(file.Name, out long fileSize))
									{
										++downloadFileCount;
										percentageCompleted += (int)fileSize;
										string displayText = string.Empty;

										if (LoaderToolGuid.CompareTo(parameter.ToolId) == 0)
										{
											// The total n is the dictionary size, which also
											// counts safety files not written in this loop. For
											// the second of five files, named a.bin, the text is
											// "TextForProgress_1001_a.bin - #2 of 5".
											string downloadFile = string.Format(CultureSettings.RegionalSettings, "{0} - #{1} of {2}", file.Name, downloadFileCount, fileSizeDictionary.Count);
											displayText = string.Format(CultureInfo.InvariantCulture, "TextForProgress_{0:D04}_{1}", 1001, downloadFile);
										}

                                        // EasyStarterToolGuid -> not supported by EasyStarter
										if (!EasyStarterToolGuid.Equals(parameter.ToolId))
										{
											notification.NotifyProgress(percentageCompleted, 100, displayText);
										}
									}
								}
								else if (string.Compare(file.Name, "CamData.LC1", StringComparison.OrdinalIgnoreCase) == 0)
								{
									loadCamFile = true;
									camDataFile = file;
								}
							}

							// Replaces the EasyStarter's last writing-file text with an empty one
							// at the percentage reached.
							if (EasyStarterToolGuid.Equals(parameter.ToolId))
							{
								notification.NotifyProgress(percentageCompleted, 100, string.Empty);
							}

							break;

						// Import plc-open .psf
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.CImportPsf:
							// Only a loader older than 1.29.16 needs this: 201 and then 0x0b are
							// each written to CodeId(0x02, 0x00) and polled with that same value
							// before the log is read.
							if (notHasCmdInit)
							{
								IResult<ParameterId, bool> writeResult;

								// Function-no for init-file-transfer
								writeResult = ParameterCommunication.WriteUInt(Device, new CodeId(0x02, 0x00), 201);
								if (writeResult.HasError)
								{
									chainCmdResult = SetWriteErrorResult(chainCmd, writeResult);
									return false;
								}

								// Wait until it is ready
								chainCmdResult = helper.GetDeviceCommandResult(chainCmd, PollAttempts, TimePoll, 201);
								if (chainCmdResult.HasError || (!chainCmdResult.Done))
								{
									return false;
								}

								// Write cmd finish
								writeResult = ParameterCommunication.WriteUInt(Device, new CodeId(0x02, 0x00), 0x0b);
								if (writeResult.HasError)
								{
									chainCmdResult = SetWriteErrorResult(chainCmd, writeResult);
									return false;
								}

								// Wait until it is ready
								chainCmdResult = helper.GetDeviceCommandResult(chainCmd, PollAttempts, TimePoll, 0x0b);
								if (chainCmdResult.HasError || (!chainCmdResult.Done))
								{
									return false;
								}
							}

							// cfgPathDownload is only set in the CStartFileDownload step; if it is
							// empty here, code 50951 ends the chain.
							if (string.IsNullOrEmpty(cfgPathDownload))
							{
								chainCmdResult = SetErrorResult(chainCmd, 50951);
								return false;
							}

							// Import psf
							string fileName = Path.Combine(cfgPathDownload, Logfile9400);
							// The device log is read into memory; a failed read or a log of 4
							// bytes or less skips the error report, and the step still succeeds.
							BinaryWriter binaryWriter = new BinaryWriter(new MemoryStream());
							if (GciManager.ReadFile(gciConnection, fileName, binaryWriter))
							{
								if (binaryWriter.BaseStream.Length > 4)
								{
									BinaryReader binaryReader = new BinaryReader(binaryWriter.BaseStream);
									binaryReader.BaseStream.Seek(4, SeekOrigin.Begin);
									// Offset 4 holds the 16-bit offset of the error block. From
									// there, 8-byte records (uint32 error number, uint16 cmd,
									// uint16 step) are read until an error number of zero. With
									// offset 16 the log must have at least 24 bytes; a record with
									// cmd 12, step 3 and error 0x1A is reported as "Code: C0012 /
									// 03 (Error: 0x001A)". A log that ends before a zero record
									// makes the read throw EndOfStreamException.
									ushort errorBlock = binaryReader.ReadUInt16();
									if (binaryReader.BaseStream.Length >= errorBlock + 4 + 4)
									{
										// Log-Header = 4 Byte  |  Errornr(uint32) = 4 Byte ||
										binaryReader.BaseStream.Seek(errorBlock, SeekOrigin.Begin);
										try
										{
											uint errorNr;
											do
											{
												errorNr = binaryReader.ReadUInt32();
												ushort cmd = binaryReader.ReadUInt16();
												ushort step = binaryReader.ReadUInt16();
												if (errorNr != 0)
												{
													string errorInformation = string.Format(CultureSettings.RegionalSettings, "Code: C{0:D4} / {1:D2} (Error: 0x{2:X4})", cmd, step, errorNr);
													notification.NotifyError(errorInformation);
												}
											}
											while (errorNr != 0x00);
										}
										finally
										{
											// Closing the reader also closes the memory stream it
											// shares with binaryWriter.
											binaryReader.Close();
										}
									}
								}
							}

							binaryWriter.Close();

							break;

						// Every other step, including the command-only ones, is a write followed
						// by a poll in InnerDownloadChain.
						default:
							// Default step for the most steps
							chainCmdResult = InnerDownloadChain(chainCmd, parameter.AllowUnexpectedModuleConfiguration);
							if (chainCmdResult.HasError || (!chainCmdResult.Done))
							{
								return false;
							}

							break;

						// None does nothing; placing it after default does not change which case
						// matches.
						case LforceProjectFilesDownloadHelper.DownloadChainCmds.None:
							break;
					}
				}

				// Also reached when the enum has no member above ChainEnd.
				downloadOk = true;
				return true;
			}
			finally
			{
				// Abort, sened abort after error
				if (!downloadOk)
				{
					// The kind of result picks the message: an error reports its error object or,
					// if there is none, the numeric result; a not-done result is told apart by
					// UserAbort and by commands 8, 9 and 10, and 9 and 10 get module text only
					// when the matching recommendation is set. No message is sent when no step
					// result was recorded, as when an exception left the loop.
					if (chainCmdResult != null)
					{
						if (chainCmdResult.HasError)
						{
							string errorInformation = string.Empty;

							if (chainCmdResult.ErrorObject != null)
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "Command {0}: Error: {1}", chainCmdResult.DownloadCmd, chainCmdResult.ErrorObject);
							}
							else
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "Command {0}: Error: {1}", chainCmdResult.DownloadCmd, chainCmdResult.Result);
							}

							notification.NotifyError(errorInformation);
						}
						else if (!chainCmdResult.Done)
						{
							string errorInformation;

							if (chainCmdResult.Result == UserAbort)
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "User abort");
							}
							else if (chainCmdResult.DownloadCmd == 8)
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "Invalid target (command: {0})", chainCmdResult.DownloadCmd);
							}
							else if (chainCmdResult.DownloadCmd == 9 && !string.IsNullOrEmpty(parameter.RecommendationForCheckPdoModulesError))
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, Resources.ErrorDeviceModuleMissingOrIncompatible, chainCmdResult.DownloadCmd) + " " + parameter.RecommendationForCheckPdoModulesError;
							}
							else if (chainCmdResult.DownloadCmd == 10 && !string.IsNullOrEmpty(parameter.RecommendationForCheckModulesError))
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, Resources.ErrorDeviceModuleMissingOrIncompatible, chainCmdResult.DownloadCmd) + " " + parameter.RecommendationForCheckModulesError;
							}
							else
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "Error (Timeout) at command: {0}", chainCmdResult.DownloadCmd);
							}

							notification.NotifyError(errorInformation);
						}
					}

					// The abort command is sent after every failed download, even when the failing
					// step never reached the device; its own result is not checked.
					InnerDownloadChain(LforceProjectFilesDownloadHelper.DownloadChainCmds.CAbortDownload, parameter.AllowUnexpectedModuleConfiguration);

					notification.NotifyError("Send abort message");
				}
				else
				{
					// Load curve files
					if (loadCamFile && camDataFile.Exists)
					{
						LforceCurveDownloadHelper curveHelper = new LforceCurveDownloadHelper(Device, ParameterCommunication);
						if (curveHelper.RunCurveDownload(camDataFile, GciManager, gciConnection, 1, "0", Convert.ToUInt32(applicationDataFile.GetDataText(ApplicationDataIndex.PROJECT_SIZE), CultureInfo.InvariantCulture), applicationDataFile.GetDataText(ApplicationDataIndex.PROJECT_FILES)).HasError)
						{
							string errorInformation = string.Empty;

							if (chainCmdResult.ErrorObject != null)
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "Command {0}: Error: {1}", chainCmdResult.DownloadCmd, chainCmdResult.ErrorObject);
							}
							else
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "Command {0}: Error: {1}", chainCmdResult.DownloadCmd, chainCmdResult.Result);
							}

							notification.NotifyError(errorInformation);
						}
						else if (!chainCmdResult.Done)
						{
							string errorInformation;

							if (chainCmdResult.Result == UserAbort)
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "User abort");
							}
							else
							{
								errorInformation = string.Format(CultureSettings.RegionalSettings, "Error (Timeout) at command: {0}", chainCmdResult.DownloadCmd);
							}

							notification.NotifyError(errorInformation);
						}
					}

					// download safety data
					if (safetyDataPresent)
					{
						// This local shadows the helper field inside the block. Safety command 1,
						// the safety file download and safety command 5 run in that order; the
						// first failure is reported and skips the later stages, except that a
						// failed command 5 is still followed by the progress notice.
						LforceSafetyDownloadHelper helper = new LforceSafetyDownloadHelper(Device, ParameterCommunication);
						IResult<ParameterId, bool> writeSafetyCommandResult = helper.WriteSafetyCommand(1);
						if (writeSafetyCommandResult.HasError)
						{
							notification.NotifyError(writeSafetyCommandResult.ErrorObject);
						}
						else
						{
							ChainCommandResult result = helper.RunSafetyDownload(applicationDataFile.SafetyDataAbstractFiles);
							if (result.HasError)
							{
								notification.NotifyError(result.ErrorObject);
							}
							else
							{
								writeSafetyCommandResult = helper.WriteSafetyCommand(5);
								if (writeSafetyCommandResult.HasError)
								{
									notification.NotifyError(writeSafetyCommandResult.ErrorObject);
								}

								notification.NotifyProgress(100, 100, "22C932F8-F222-47BB-B7F4-E0F5416BFFBD");
							}
						}
					}
				}

				// Reached on success and on failure, so every download ends with 100% progress and
				// a closed connection.
				string progressTextDownloadDone = string.Empty;
				if (LoaderToolGuid.CompareTo(parameter.ToolId) == 0)
				{
					progressTextDownloadDone = "Download done";
				}

				notification.NotifyProgress(100, 100, progressTextDownloadDone);

				if (gciConnection != null)
				{
					GciManager.CloseConnection(gciConnection);
				}
			}
		}

		/// <summary>
		/// Aborts transmission
		/// </summary>
		public void Abort()
		{
			// The flag is only checked between chain steps and between files, so a running write
			// or poll finishes first. The next download resets it.
			aborted = true;
		}

		/// <summary>
		/// Get type of fieldbus geater node
		/// </summary>
		public NonBusServerCommunication TypeOfDownloadCommunication
		{
			// This is the only communication type that the check at the start of
			// DownloadLforceProjectFiles lets through.
			get { return NonBusServerCommunication.None; }
		}

		/// <summary>
		/// Dont save parameter set after download
		/// </summary>
		public bool DontSaveParameterSetAfterDownload
		{
			get { return false; }
		}

		/// <summary>
		/// Inner download chain
		/// </summary>
		/// <param name="chainCmd">The device chain cmd</param>
		/// <param name="allowUnexpectedModuleConfiguration">A flag that indicates if the unequal check should be ignored.</param>
		/// <returns>The download result for this step</returns>
		private ChainCommandResult InnerDownloadChain(LforceProjectFilesDownloadHelper.DownloadChainCmds chainCmd, bool allowUnexpectedModuleConfiguration)
		{
			// Each handled step writes a command code to a subindex of CodeId 0x202 and then
			// returns the result of helper.GetChainCommandResult, which is given PollAttempts and
			// TimePoll. A command with no case here returns this fresh result unchanged.
			ChainCommandResult result = new ChainCommandResult();
			IResult<ParameterId, bool> writeRes;
			switch (chainCmd)
			{
				// Step 000: Init download
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CInitDownload:
					// The first five cases build the write-error result inline, with Done false
					// and DownloadCmd left unset, while the later cases use SetWriteErrorResult,
					// which sets DownloadCmd and marks the result done. In both forms Result is
					// 0xC800 ORed with the step value, so step 5 gives 0xC805.
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x02), 1);
					if (writeRes.HasError)
					{
						result.HasError = true;
						result.Done = false;
						result.ErrorObject = writeRes.ErrorObject;
						result.Result = 0xC800U | (uint)chainCmd;
						return result;
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 001: Initialize device status
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckCfgFile:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x02), 0x02);
					if (writeRes.HasError)
					{
						result.HasError = true;
						result.Done = false;
						result.ErrorObject = writeRes.ErrorObject;
						result.Result = 0xC800U | (uint)chainCmd;
						return result;
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 003: Trigger hw reset for download in mem
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CDownloadInMemModule:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x02), 0x05);
					if (writeRes.HasError)
					{
						result.HasError = true;
						result.Done = false;
						result.ErrorObject = writeRes.ErrorObject;
						result.Result = 0xC800U | (uint)chainCmd;
						return result;
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 004
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckLicense:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x05), 0x14);
					if (writeRes.HasError)
					{
						result.HasError = true;
						result.Done = false;
						result.ErrorObject = writeRes.ErrorObject;
						result.Result = 0xC800U | (uint)chainCmd;
						return result;
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 005: Compare target
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckTarget:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x05), 0x1b);
					if (writeRes.HasError)
					{
						result.HasError = true;
						result.Done = false;
						result.ErrorObject = writeRes.ErrorObject;
						result.Result = 0xC800U | (uint)chainCmd;
						return result;
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Check pdo modules
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckPdoModules:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x05), 0x15);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					// Only a poll without error but with a nonzero result is followed up, and only
					// when mismatches are allowed: the accept command is then sent and its poll
					// replaces the first result. A zero result or an error keeps the first result.
					if ((result.HasError == false && result.Result != 0x00) && allowUnexpectedModuleConfiguration)
					{
						writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x05), 0x1F);
						if (writeRes.HasError)
						{
							return SetWriteErrorResult(chainCmd, writeRes);
						}

						result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					}

					break;

				// Step 006: Check modules
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckModules:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x05), 0x1d);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					if ((result.HasError == false && result.Result != 0x00) && allowUnexpectedModuleConfiguration)
					{
						writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x05), 0x20);
						if (writeRes.HasError)
						{
							return SetWriteErrorResult(chainCmd, writeRes);
						}
						result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					}

					break;

				// Step 007: Check and translate appl. no. -> Applicationnumber->52100
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckApplicationNo:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x03), 0x06);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}
					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 008: Check and translate default appl. no.
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckWriteLanrovelDefaultAppl:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x03), 0x07);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 009: Check password
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckPassword:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x03), 0x09);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 010: Check exceptions
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckExceptions:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x04), 0x0a);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 011: Read response signal word from comm. profile
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckRsp:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x04), 0x0b);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 014:
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckQsp:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x04), 0x0e);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 017:
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckSpsStop:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x04), 0x11);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 022: Prepare download
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CPrepareDownload:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x06), 0x16);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 025: Transfer files
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CStartFileDownload:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x06), 0x19);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 026: Transfer Files finish
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CFinishFileDownload:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x06), 0x1A);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 024: Conclude
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CConcludeDownload:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x06), 0x18);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Ingnore failure at step 50
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CIgnoreErrorStep050:
					// Sends the same command code as the accept follow-up in the PDO-module check.
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x05), 0x1f);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step 023: Escape / Cancel
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CAbortDownload:
					writeRes = ParameterCommunication.WriteUInt(Device, new CodeId(0x202, 0x06), 0x17);
					if (writeRes.HasError)
					{
						return SetWriteErrorResult(chainCmd, writeRes);
					}

					result = helper.GetChainCommandResult(chainCmd, PollAttempts, TimePoll);
					break;

				// Step read error
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CCheckPrgNo:
				// The caller's own switch carries out these steps; here they return the fresh
				// result unchanged.
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CReadCfgFilePath:
				case LforceProjectFilesDownloadHelper.DownloadChainCmds.CImportPsf:
					break;
			}

			return result;
		}

		/// <summary>
		/// Prüft, ob der Loader älter als 1.29.16 ist (hat nicht den Schritt 000: Init).
		/// </summary>
		/// <returns> true -> Loader ist alt </returns>
		private bool CheckForOldVersion()
		{
			IResult<ParameterId, string> result;
			string[] version;
			int major;
			int minor;
			int patch;

			// The version text from CodeId(99, 0) is compared as major.minor.patch: "1.29.15"
			// returns true, while "1.29.16", "1.30.0" and "2.0.0" return false. Parts after the
			// third are ignored. Fewer than three parts, or a part that is not a number, throws
			// IndexOutOfRangeException or FormatException, which the caller does not catch.
			result = ParameterCommunication.ReadString(Device, new CodeId(99, 0));
			if (result.HasError)
			{
				// The caller catches ArgumentException and ends the download with false.
				throw new ArgumentException("C99");
			}

			version = result.ResultObject.Split('.');

			major = int.Parse(version[0], CultureInfo.InvariantCulture);
			minor = int.Parse(version[1], CultureInfo.InvariantCulture);
			patch = int.Parse(version[2], CultureInfo.InvariantCulture);

			bool notHasCmdInit = true;
			if (major > 1)
			{
				notHasCmdInit = false;
			}
			else if (major == 1 && minor > 29)
			{
				notHasCmdInit = false;
			}
			else if (major == 1 && minor == 29 && patch >= 16)
			{
				notHasCmdInit = false;
			}

			return notHasCmdInit;
		}

		/// <summary>
		/// Sets the error information on write error.
		/// </summary>
		/// <param name="chaninCmd">The chain command.</param>
		/// <param name="writeResult">The write result.</param>
		/// <returns>The command result.</returns>
		private static ChainCommandResult SetWriteErrorResult(LforceProjectFilesDownloadHelper.DownloadChainCmds chaninCmd, IResult<ParameterId, bool> writeResult)
		{
			// The result is marked done even though it failed; the finally block checks HasError
			// first, so it is reported as an error with its error object.
			return new ChainCommandResult
			{
				DownloadCmd = (int)chaninCmd,
				HasError = true,
				Done = true,
				ErrorObject = writeResult.ErrorObject,
				Result = 0xC800U | (uint)chaninCmd
			};
		}

		/// <summary>
		/// Sets the error information on read error.
		/// </summary>
		/// <param name="chaninCmd">The chain command.</param>
		/// <param name="readResult">The read result.</param>
		/// <returns>The command result.</returns>
		private static ChainCommandResult SetReadErrorResult(LforceProjectFilesDownloadHelper.DownloadChainCmds chaninCmd, IResult<ParameterId, uint> readResult)
		{
			return new ChainCommandResult
			{
				DownloadCmd = (int)chaninCmd,
				HasError = true,
				Done = true,
				ErrorObject = readResult.ErrorObject,
				Result = 0xC800U | (uint)chaninCmd
			};
		}

		/// <summary>
		/// Sets the error information on user abort.
		/// </summary>
		/// <param name="chaninCmd">The chain command.</param>
		/// <returns>The command result.</returns>
		private static ChainCommandResult SetAbortErrorResult(LforceProjectFilesDownloadHelper.DownloadChainCmds chaninCmd)
		{
			// Not done and without error: together with UserAbort, this is the combination the
			// finally block reports as "User abort".
			return new ChainCommandResult
			{
				DownloadCmd = (int)chaninCmd,
				HasError = false,
				Done = false,
				ErrorObject = null,
				Result = UserAbort
			};
		}

		/// <summary>
		/// Sets the done result.
		/// </summary>
		/// <param name="chaninCmd">The chan command.</param>
		/// <returns>The command result.</returns>
		private static ChainCommandResult SetDoneResult(LforceProjectFilesDownloadHelper.DownloadChainCmds chaninCmd)
		{
			return new ChainCommandResult
			{
				DownloadCmd = (int)chaninCmd,
				HasError = false,
				Done = true,
				ErrorObject = null,
				Result = 0
			};
		}

		/// <summary>
		/// Sets the error information.
		/// </summary>
		/// <param name="chaninCmd">The chain command.</param>
		/// <param name="errorCode">The error code.</param>
		/// <returns>The command result.</returns>
		private static ChainCommandResult SetErrorResult(LforceProjectFilesDownloadHelper.DownloadChainCmds chaninCmd, uint errorCode)
		{
			// There is no error object, so the failure message shows the numeric code itself.
			return new ChainCommandResult
			{
				DownloadCmd = (int)chaninCmd,
				HasError = true,
				Done = true,
				ErrorObject = null,
				Result = errorCode
			};
		}

		/// <summary>
		/// Gets the file sizes of the download files for processbar.
		/// </summary>
		/// <param name="projectFiles">All data files of the project.</param>
		/// <param name="neededSpace">The needed space on the device for the download.</param>
		/// <returns>A directory with filename and percentage of download progress.</returns>
		private static Dictionary<string, long> GetPercentageFileSizeForDownloadProgress(IReadOnlyCollection<AbstractFile> projectFiles, out uint neededSpace)
		{
			// The first pass sums the sizes and the second divides by that total, so files of 500,
			// 300 and 200 bytes get shares of 50, 30 and 20.
			Dictionary<string, long> result = new Dictionary<string, long>();
			long projectSize = 0;

			foreach (AbstractFile file in projectFiles)
			{
				if (string.Compare(file.Name, ConfigFile9400, StringComparison.OrdinalIgnoreCase) != 0 &&
				    string.Compare(file.Name, "CamData.LC1", StringComparison.OrdinalIgnoreCase) != 0 &&
				    string.Compare(file.Name, ContentXml9400, StringComparison.OrdinalIgnoreCase) != 0)
				{
					// Counted whether or not the file exists, while the second pass skips missing
					// files, so neededSpace can include files that get no progress share.
					projectSize += file.Size;
				}
			}

			// Total needed space
			neededSpace = (uint)projectSize;

			foreach (AbstractFile file in projectFiles)
			{
				if (file.Exists && string.Compare(file.Name, ConfigFile9400, StringComparison.OrdinalIgnoreCase) != 0 &&
				    string.Compare(file.Name, "CamData.LC1", StringComparison.OrdinalIgnoreCase) != 0 &&
				    string.Compare(file.Name, ContentXml9400, StringComparison.OrdinalIgnoreCase) != 0)
				{
					// Dictionary.Add throws ArgumentException on a second file with the same name,
					// for example an application file and a safety file that share a name; inside
					// the download this ends the chain through its finally block.
					result.Add(file.Name, (file.Size * 100) / projectSize);
				}
			}

			return result;
		}
	}
}

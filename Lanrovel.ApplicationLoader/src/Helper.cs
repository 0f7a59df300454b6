/*
 * Prepares and starts downloads of parameter sets, project or package files, program binaries and
 * curve files to a device, and supplies the helper lookups the loader needs around them.
 * DoDownload classifies the file through the application data provider, then inhibits the
 * controller and stops the application where the device allows it. It builds one transfer per data
 * type and hands that transfer to the data transfer manager, keeping the process in
 * TransferProcess. Parameter-set downloads filter values through
 * HandleMotorCommunicationParameters and record safety files in SafetyDataStore, which
 * LoadSafetyData later passes to the complete-parameter-set service, so LoadSafetyData must follow
 * a DoDownload. Services come from SystemManager, either looked up directly or injected lazily by
 * the property getters; the static methods build package texts, classify devices and turn coded
 * progress and error strings into resource texts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xceed.FileSystem;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.LFilesTransfer;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.Packages;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.DriveServer;
using Lanrovel.DriveServer.Resources;
using Lanrovel.Model.DataTransferManager;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.CurveLC7FileTransfer;
using Lanrovel.Services.ProgramBinFileTransfer;
using Lanrovel.Model.ProgramBinFileTransfer;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.CurveLC7FileTransfer;
using DorsaVo;
using LanrovelDocumentPackage;
using Lanrovel.Services.Parameter;

namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// Application internal used class grouping several helping function.
    /// 
    /// </summary>
    internal class Helper
    {
        #region Log error definitions

        /// <summary>
        /// The error codes are grouped in blocks whose first values step by 256 (49152, 49408,
        /// 49664, and so on up to 51200), and codes count up by one within a block. A new code
        /// should take the next free value in its own block so that it does not run into the first
        /// value of the following block.
        /// </summary>
        public const int ErrorFileIoError = 49152;
        public const int ErrorInvalidHandle = 49153;

        public const int ErrorGdcErrReadingGdcParlistfile = 49408;
        public const int ErrorGdcErrInSectionParamset = 49409;
        public const int ErrorGdcCantFindSectionParamset = 49410;
        public const int ErrorGdcCantReadUserInfo = 49411;
        public const int ErrorGdcCantReadPdbId = 49412;
        public const int ErrorGdcCantReadRtsName = 49413;
        public const int ErrorGdcCantReadVarVersion = 49414;

        public const int ErrorPdbCantFindCode = 49664;
        public const int ErrorPdbCantFindDefaultTypes = 49665;
        public const int ErrorPdbCantFindParams = 49666;
        public const int ErrorPdbErrReadingPdb = 49667;
        public const int ErrorPdbCantReadPdbId = 49668;
        public const int ErrorPdbCantReadParamset = 49669;
        public const int ErrorPdbCantReadSwidB = 49670;
        public const int ErrorPdbUnkownParamset = 49671;

        #region CFG transfer

        public const int ErrorErrDownload = 49920;
        public const int ErrorPrgDwnldHwDoesNotMatch = 49921;
        public const int ErrorPrgDwnldProjectTooOld = 49922;
        public const int ErrorPrgDwnldAbort = 49923;
        public const int ErrorPrgDwnldErrCopyPrg = 49924;

        #endregion

        #region Parameter transfer messages

        public const int ErrorPartransPdbNotInPath = 50176;
        public const int ErrorPartransNoTransferlist = 50177;
        public const int ErrorPartransErrorOverflow = 50178;
        public const int ErrorPartransPerpareFailed = 50179;
        public const int ErrorPartarnsEkzsDoNotMatch = 50180;
        public const int ErrorPartransErrorCreateTransferlist = 50181;
        public const int ErrorPartransCantFindPdbIni = 50182;
        public const int ErrorPartransRtsInParDatNewer = 50183;

        #endregion Message
        #region Batch messages
        public const int ErrorScriptErrGetComParameter = 50432;
        public const int ErrorBatchErrOpenProtocol = 50433;
        public const int ErrorBatchErrOpenScript = 50434;
        public const int ErrorBatchErrOpenBinfile = 50435;
        public const int ErrorBatchErrOpenParfile = 50436;
        public const int ErrorInsufficientLicense = 50437;
        #endregion


        public const int ErrorLzsIsOffline = 50688;
        public const int ErrorUnkownLzs = 50689;
        public const int ErrorCantReadFifEkz = 50690;
        public const int ErrorCantReadFifId = 50691;
        public const int ErrorAddDataErrCopy = 50692;
        public const int ErrorAddDataAreUpToDate = 50693;
        public const int ErrorAddDataDoNotTransfer = 50694;
        public const int ErrorBatchErrOpenAddDataFile = 50695;

        /// <summary>
        /// These values continue the block that starts at 50688 and reach 50707, which is still
        /// below the next block start of 50944.
        /// </summary>
        public const int ErrorNoBusserverSpecified = 50696;
        public const int ErrorServerNotRunning = 50697;
        public const int ErrorErrorAddItem = 50698;
        public const int ErrorErrorReadItem = 50699;
        public const int ErrorErrorWriteItem = 50700;
        public const int ErrorErrorCreateInst = 50701;
        public const int ErrorCTryRescan = 50702;
        public const int ErrorCantReadAifEkz = 50703;
        public const int ErrorCLoadUnprotected = 50704;

        public const int ErrorErrEFailParamDlCanceled = 50705;
        public const int ErrorErrEFailParamDlNotCanceled = 50706;
        public const int ErrorErrSpecialCodeAfterBinDownload = 50707;

        /// <summary>
        /// This block starts at 50944 and its last value here is 50959, well below the base value
        /// that follows at 51200.
        /// </summary>
        public const int ErrorBatchErrOpen9400ApplXml = 50944;
        public const int ErrorESocdStartSps = 50945;
        public const int ErrorESocdSetRsp = 50946;
        public const int ErrorESocdSetQsp = 50947;
        public const int ErrorESocdSetSpsStop = 50948;
        public const int ErrorBatchErrCheck9400DevConfig = 50949;
        public const int ErrorBatchErrorLoadLogfile = 50950;
        public const int ErrorEScod9400PrgCheck = 50951;
        public const int ErrorEScodCheckModules = 50952;
        public const int ErrorESocdCmdRespNoMatch = 50953;
        public const int ErrorE9400ReadC200 = 50954;
        public const int ErrorE9400ReadC099 = 50955;
        public const int ErrorE9400ReadC2033 = 50956;
        public const int ErrorE9400ReadC2034 = 50957;
        public const int ErrorE9400ReadC2035 = 50958;
        public const int ErrorE9400ReadC2036 = 50959;

        /// <summary>
        /// Base number for eSoft Communication error messages
        /// </summary>
        public const int ErrorESocdDlChainBase = 51200;

        
        
        /// <summary>
        /// These batch codes sit in a separate low range and are not consecutive, because 8003 and
        /// 8004 are not defined in this class.
        /// </summary>
        public const int ErrorExBatchInvalidNumberOfParameters = 8001;
        public const int ErrorExBatchInvalidIp = 8002;
        public const int ErrorExBatchNoPasswordFileInLfl = 8005;
        public const int ErrorExBatchInvalidPassword = 8006;
        #endregion

        #region Log IDs

        /// <summary>
        /// Program started.
        /// </summary>
        public const int LogidPrgStart = 1;
        /// <summary>
        /// Program stopped.
        /// </summary>
        public const int LogidPrgExit = 2;
        /// <summary>
        /// Login to device.
        /// </summary>
        public const int LogidLogin = 3;
        /// <summary>
        /// Logout from device.
        /// </summary>
        public const int LogidLogout = 4;
        /// <summary>
        /// Bin-file opened.
        /// </summary>
        public const int LogidOpenBin = 5;
        /// <summary>
        /// Project for download prepared.
        /// </summary>
        public const int LogidPrepareDownload = 6;
        /// <summary>
        /// Project downloded.
        /// </summary>
        public const int LogidDownload = 7;
        /// <summary>
        /// SPS started.
        /// </summary>
        public const int LogidSpsStart = 8;
        /// <summary>
        /// SPS stopped.
        /// </summary>
        public const int LogidSpsStop = 9;
        /// <summary>
        /// Parameter set (*.par)  opened.
        /// </summary>
        public const int LogidOpenParset = 10;
        /// <summary>
        /// Parameter description (*.pdb) opened.
        /// </summary>
        public const int LogidOpenPdb = 11;
        /// <summary>
        /// Search specific code in Parameter description (*.pdb).
        /// </summary>
        public const int LogidGetCodeFromPdb = 12;
        /// <summary>
        /// Search specific code of type integer in Parameter description (*.par).
        /// </summary>
        public const int LogidGetIntValFromPar = 13;
        /// <summary>
        /// Parametertransfer when downloading *.par to maschine.
        /// </summary>
        public const int LogidParametertransfer = 14;
        /// <summary>
        /// Parameter for statusbar refresh.
        /// </summary>
        public const int LogidStatustimer = 15;
        /// <summary>
        /// Open script file (*.scl)
        /// </summary>
        public const int LogidOpenScript = 16;
        /// <summary>
        /// Processing of script.
        /// </summary>
        public const int LogidProcessScript = 17;
        /// <summary>
        /// Add data file opened.
        /// </summary>
        public const int LogidOpenAddData = 18;
        /// <summary>
        /// Add data downloadfile prepared.
        /// </summary>
        public const int LogidPrepareAddDatadownload = 19;
        /// <summary>
        /// Add data downloaded.
        /// </summary>
        public const int LogidDownloadAddData = 20;
        /// <summary>
        /// Enable drive (controller).
        /// </summary>
        public const int LogidEnableDevice = 21;
        /// <summary>
        /// Inhibit drive (controller).
        /// </summary>
        public const int LogidInhibitDevice = 22;
        /// <summary>
        /// Save parameter set of drive.
        /// </summary>
        public const int LogidParamSave = 23;
        /// <summary>
        /// No valid busserver available.
        /// </summary>
        public const int LogidNoValidBusserver = 24;
        /// <summary>
        /// Stopping SPS.
        /// </summary>
        public const int LogidSpsStateStart = 25;
        /// <summary>
        /// Starting SPS.
        /// </summary>
        public const int LogidSpsStateStop = 26;
        /// <summary>
        /// Drive enabled (Controller enabled).
        /// </summary>
        public const int LogidCinhStateOn = 27;
        /// <summary>
        /// Drive disabled (Controller Inhibited).
        /// </summary>
        public const int LogidCinhStateOff = 28;
        /// <summary>
        /// Codes not found in Parameter description (*.pdb).
        /// </summary>
        public const int LogidCodesNotSendByDefine = 29;
        /// <summary>
        /// Codes not found in Parameter description (*.pdb) or driver is handling parameters internally.
        /// </summary>
        public const int LogidCodesNotSendByError = 30;
        /// <summary>
        /// Save parameter set (*.par) to drive.
        /// </summary>
        public const int LogidSaveParamset = 31;
        /// <summary>
        /// Download of application to 8200 AC (V!! or V87 - V93).
        /// </summary>
        public const int LogidDownloadProgApp = 32;
        /// <summary>
        /// Start rescan of devices on bus.
        /// </summary>
        public const int LogidStartRescan = 33;
        /// <summary>
        /// Register extension has changed and driver needs to be reloaded.
        /// </summary>
        public const int LogidExtendReg = 34;

        /// <summary>
        /// These log IDs continue the numbering after 34. Log IDs are passed as the first argument
        /// to the log file's WriteLogLine methods, as DoDownload does with LogidInhibitDevice,
        /// LogidSpsStart and LogidParametertransfer.
        /// </summary>
        public const int LogidOpen9400Appl = 35;
        public const int LogidIdent9400 = 36;
        public const int LogidApplicationtransfer = 37;

        #endregion
    
        #region + field

        /// <summary>
        /// These are backing fields for the injected service properties. While a field is null, the
        /// matching getter asks SystemManager to inject services into this instance, and the
        /// injection fills the field through the Unity dependency setter.
        /// </summary>
        private Lanrovel.Services.ApplicationData.IApplicationDataProvider appDataProvider;
        private Lanrovel.Services.ParameterFileManager.IParameterFileManager parameterFileManager;
        private Lanrovel.Services.ParameterSetTransfer.ISaveParameterSet saveParameterSet;
        private Lanrovel.Services.Device.IApplicationState applicationState;
        private Lanrovel.Services.Device.IControllerState controllerState;

        #endregion field

        #region + property

        /// <summary>
        /// Handle to transfer process.
        /// </summary>
        public Lanrovel.Model.DataTransferManager.ITransferProcess TransferProcess { get; set; }

        /// <summary>
        /// Provides application data file handling.
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.ApplicationData.IApplicationDataProvider AppDataProvider
        {
            // Injection runs only while the field is null. Unlike the other service getters, this
            // one catches a Unity ResolutionFailedException and returns null, so a caller must
            // allow for a null provider. Because the field stays null after a failure, every later
            // read tries the injection again.
            get
            {
                if (appDataProvider == null)
                {
                    try
                    {
                        SystemManager.InjectServices(this);
                    }
                    catch (Unity.ResolutionFailedException)
                    {
                        return null;
                    }
                }

                return appDataProvider;
            }
            set
            {
                appDataProvider = value;
            }
        }

        /// <summary>
        /// This property is resolved lazily in the same way as the others. Here a Unity
        /// ResolutionFailedException is not caught, so it reaches the caller, for example from the
        /// parameter-file steps in DoDownload.
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.ParameterFileManager.IParameterFileManager ParameterFileManager
        {
            get
            {
                if (parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return parameterFileManager;
            }
            set
            {
                parameterFileManager = value;
            }
        }

        /// <summary>
        /// ApplicationState
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.Device.IApplicationState ApplicationState
        {
            // DoDownload reads this property to learn whether the application can be stopped.
            // Injection happens on the first read while the field is null, and any resolution
            // exception propagates to the caller.
            get
            {
                if (applicationState == null)
                {
                    SystemManager.InjectServices(this);
                }
                return applicationState;
            }
            set
            {
                applicationState = value;
            }
        }

        /// <summary>
        /// ControllerState
        /// </summary>
        [Unity.Dependency]
        public Lanrovel.Services.Device.IControllerState ControllerState
        {
            // DoDownload reads this property to inhibit the controller before a download. As with
            // ApplicationState, injection runs only while the field is null and resolution
            // exceptions are not caught.
            get
            {
                if (controllerState == null)
                {
                    SystemManager.InjectServices(this);
                }
                return controllerState;
            }
            set
            {
                controllerState = value;
            }
        }

        #endregion property

        /// <summary>
        /// Event emitted on log messages to be seen in UI.
        /// </summary>
        public event MessageEventHandler Message;

        /// <summary>
        /// The parameters carry a message category, the formatted log line and an error number.
        /// DoDownload passes OldStyleLogMsgType.X for refusals, OldStyleLogMsgType.W for parameter
        /// warnings and the LogidOpenScript value for successful state changes, and it always
        /// passes 0 as the error.
        /// </summary>
        public delegate void MessageEventHandler(int messageType, string message, int error);

        /// <summary>
        /// These are the keys of the string dictionary passed to DoDownload. Numeric values are
        /// parsed with the invariant culture: MotorCommunicationParameterSetting and
        /// ApplicationNumber as unsigned integers, and BackupData as an integer where only 1 turns
        /// backup on. Ip, FtpUser, FtpPassword and StorePath go unchanged into the project download
        /// parameter, and Lc9File names a curve file that goes with a program binary.
        /// </summary>
        public enum AdditionalDataKey
        {
            None,
            MotorCommunicationParameterSetting,
            ApplicationNumber,
            Lc9File,
            Ip,
            FtpUser,
            FtpPassword,
            BackupData,
            StorePath,
            DuplicateParameterSet
        }

        /// <summary>
        /// The selection decides which parameter groups are left out of a parameter download.
        /// DoDownload casts the numeric setting straight to this enum, so with default numbering
        /// "0" is None, "1" WithoutMotorCommunication, "2" WithoutCommunication and "3"
        /// WithoutMotor. None leaves every parameter in.
        /// </summary>
        public enum MotorCommuncationParameterSelection
        {
            None,
            WithoutMotorCommunication,
            WithoutCommunication,
            WithoutMotor
        }

        /// <summary>
        /// This holds the cached path of the temporary program file. GetTmpFile returns it when it
        /// is set but never stores into it. DoDownload assigns it when it merges curve data into a
        /// program file, and later calls then reuse the same path.
        /// </summary>
        public static string TmpBinFile;

        /// <summary>
        /// Get file name for temp application file
        /// </summary>
        /// <returns></returns>
        public static string GetTmpFile()
        {
            // A cached non-empty path skips the registry read and the directory check entirely. A
            // folder that was removed after the path was cached is therefore not created again
            // here.
            if (!string.IsNullOrEmpty( TmpBinFile))
            {
                return TmpBinFile;
            }

            try
            {
                // Reads the machine-wide common application data folder from the registry list of
                // shell folders. A missing value gives null, which falls through to the empty
                // result at the end of the method.
                object oTemp = RegistryReader.GetValueFromLocalMachine(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", @"Common AppData", true);
                if (oTemp != null)
                {

                    // The temp folder is a fixed subpath under the common data folder. For
                    // example, a registry value of C:\ProgramData gives C:\ProgramData followed by
                    // that subpath, and the file name ExtendedTempBinFile.bin is appended below
                    // it.
                    string sDir = Path.Combine( oTemp.ToString(), @"Lanrovel\Temp\ApplicationLoader");

                    DirectoryInfo dirInfo = new DirectoryInfo(sDir);
                    try
                    {
                        // Creates the folder when it is missing. Any exception while checking or
                        // creating the folder returns an empty string instead of throwing, and
                        // DoDownload treats an empty result as failure and returns null.
                        if (!dirInfo.Exists)
                        {
                            dirInfo.Create();
                        }
                        return Path.Combine(sDir, @"ExtendedTempBinFile.bin");
                    }
                    catch (Exception)
                    {
                        return "";

                    }
                }

            }
            catch (Exception)
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// DoDownload sets these flags to true whenever a parameter file holds invalid values or
        /// unknown parameters. Nothing in this class sets them back to false, so once set they stay
        /// true for the lifetime of this Helper, even across later downloads.
        /// </summary>
        public bool UnknownParameters { get; internal set; }
        public bool InvalidParameters { get; internal set; }
        /// <summary>
        /// Holds the safety files of the last parameter-set download. DoDownload clears it at the
        /// start of every call and fills it only in the complete-parameter-set paths.
        /// LoadSafetyData returns false while it is null.
        /// </summary>
        public IDictionary<AbstractFile, string> SafetyDataStore { get; internal set; }

        /// <summary>
        /// Prepare data file for download.
        /// </summary>
        /// <param name="applicationFile"></param>
        /// <param name="startController">start PLC code</param>
        /// <param name="enableController">enable controller</param>
        /// <param name="device">communication parameter to device</param>
        /// <param name="additionalData">actual type used for AL GUI mode</param>
        /// <param name="downloadCommunication"></param>
        /// <param name="messageHandler"></param>
        /// <param name="logFile">OldStyleLogFile object used for logging.</param>
        /// <returns></returns>
        public Lanrovel.Model.DataTransferManager.ITransfer DoDownload(
            string applicationFile,
            bool startController,
            bool enableController,
            Lanrovel.Model.Device.IDevice device,
            IDictionary<AdditionalDataKey, string> additionalData,
            NonBusServerCommunication downloadCommunication,
            ITransferMessageHandler messageHandler, OldStyleLogFile logFile
            )
        {

            // Classifies the file first. A null type means the file is not a known application
            // format, and because the controller and application steps come after this check,
            // nothing on the device has been changed yet.
            IApplicationDataFile applData = this.AppDataProvider.DetermineApplicationDataType(applicationFile);
            if (applData == null)
            {
                return null;
            }


            // Every branch below that needs files reads this collection, so a null list ends the
            // call before the device state is touched.
            Lanrovel.Engineering.IReadOnlyCollection<AbstractFile> applFiles = applData.ApplicationDataAbstractFiles;
            if (applFiles == null)
            {
                return null;
            }

            // Cleared first so that LoadSafetyData never sends safety files left over from an
            // earlier download when this call fails or takes a path that records no safety data.
            this.SafetyDataStore = null;
            // check if a controller state is available and if the device is no drive PLC
            if (ControllerState.HasControllerState(device) && !IsDrivePlc(device))
            {
                // try to inhibit controller
                IControllerStateResult cRes = this.ControllerState.SetControllerState(device, Lanrovel.Model.Device.ControllerState.Inhibited);
                // If the inhibit request itself reports an error, the download is refused and null
                // is returned. The error goes both to the log file and to the Message event.
                if (cRes.HasError == true)
                {
                    string msgX = logFile.WriteLogLineInternalInfo(LogidInhibitDevice, Texts.Error_EnableController, 0, "");
                    this.Message( (int) OldStyleLogMsgType.X, msgX, 0);
                    return null;
                }
                else
                {
                    // wait for state change
                    int iTry = 0;
                    // Polls the state up to four times. iTry is incremented before the loop
                    // condition is checked, so reads happen at iTry 1 to 4, and the loop stops
                    // once iTry reaches 4, on a read error, or as soon as the state reads
                    // Inhibited. No pause is made between reads in this method.
                    do
                    {
                        cRes = this.ControllerState.GetControllerState(device, false);
                        iTry++;
                    }
                    while ((iTry <= 3) && (cRes.HasError == false) && (cRes.Result != Lanrovel.Model.Device.ControllerState.Inhibited));
                    // After the loop only the last read decides. A read error, or any state other
                    // than Inhibited, refuses the download and returns null.
                    if ((cRes.HasError == true) || (cRes.Result != Lanrovel.Model.Device.ControllerState.Inhibited))
                    {
                        string msgX = logFile.WriteLogLineInternalInfo(LogidInhibitDevice, Texts.Error_EnableController, 0, "");
                        this.Message((int)OldStyleLogMsgType.X, msgX, 0);
                        return null;
                    }
                    else
                    {
                        #region User protocol - write protocol entry 'controller inhibited'
                        string message = logFile.WriteLogLineInternalInfo(LogidInhibitDevice, Texts.Info_ControllerInhibitSet, 0, "");
                        this.Message(LogidOpenScript, message, 0);
                        #endregion
                    }
                }
            }

            // check if an application status is available and if PLC code is running
            if (ApplicationState.HasApplicationState(device) == ApplicationStateAccess.ReadWrite)
            {
                // try to set application state to stop
                IApplicationStateResult aRes = ApplicationState.SetApplicationState(device, Lanrovel.Model.Device.ApplicationState.Stopped);
                // Only devices whose application state is read-write reach this point; devices
                // with read-only access or no access skip the stop step altogether. A stop request
                // that reports an error refuses the download.
                if (aRes.HasError == true)
                {
                    string xmsg = logFile.WriteLogLineInternalInfo(LogidSpsStart, Texts.Info_ApplicationRunning, 0, "");
                    this.Message((int)OldStyleLogMsgType.X, xmsg, 0);
                    return null;
                }
                else
                {
                    int iTry = 0;
                    // Uses the same polling of at most four reads as the controller step, this
                    // time waiting for the Stopped state. A read error or a state other than
                    // Stopped after the loop refuses the download.
                    do
                    {
                        aRes = ApplicationState.GetApplicationState(device, false);
                        iTry++;
                    }
                    while ((iTry <= 3) && (aRes.HasError == false) && (aRes.Result != Lanrovel.Model.Device.ApplicationState.Stopped));
                    if ((aRes.HasError == true) || (aRes.Result != Lanrovel.Model.Device.ApplicationState.Stopped))
                    {
                        string xmsg = logFile.WriteLogLineInternalInfo(LogidSpsStart, Texts.Info_ApplicationRunning, 0, "");
                        this.Message((int)OldStyleLogMsgType.X, xmsg, 0);
                        return null;
                    }
                    else
                    {
                        #region User protocol - write protocol entry 'SPS stopped'
                        string message = logFile.WriteLogLineInternalInfo(LogidSpsStart, Texts.Info_ApplicationStopped, 0, "");
                        this.Message(LogidOpenScript, message, 0);
                        #endregion
                    }
                }
            }

            // This stays null unless a branch creates a transfer. A null value at the end means
            // nothing is handed to the transfer manager and the caller receives null.
            Lanrovel.Model.DataTransferManager.ITransfer transfer = null;

            // The switch branches on InternalIndex, while some checks inside it read
            // DataType.Index. Because the two can differ, project and package files can reach the
            // parameter-set branch through their InternalIndex.
            switch (applData.DataType.InternalIndex)
            {
                case ApplicationIndexes.Gdc:
                case ApplicationIndexes.ParameterSet:
                    // Three flags steer the parameter-set branch. downloadPreparationFile chooses
                    // the plain parameter-set download service, backupParameters chooses
                    // fixed-code handling with re-added codes, and doLPL is passed on as a
                    // start/stop option. All three stay false for project and package files, so
                    // those files always take the complete-parameter-set path.
                    bool downloadPreparationFile = false;
                    bool doLPL = false;
                    bool backupParameters = false;
                    if (applData.DataType.Index != ApplicationIndexes.LforceProject && applData.DataType.Index != ApplicationIndexes.LforcePackage)
                    {
                        IApplicationDataFileGdc appDataGdc = applData as IApplicationDataFileGdc;
                        // only for GDC set source indication
                        if (appDataGdc != null)
                        {
                            // LoadLanrovelDefault is nullable. No value keeps doLPL false.
                            if (appDataGdc.LoadLanrovelDefault != null)
                            {
                                doLPL = (bool)appDataGdc.LoadLanrovelDefault;
                            }

                            // Application and None both select the plain download. Backup keeps
                            // the complete-parameter-set path and sets backupParameters.
                            switch (appDataGdc.Source)
                            {
                                case GdcDataSource.Application:
                                    downloadPreparationFile = true;
                                    break;
                                case GdcDataSource.Backup:
                                    backupParameters = true;
                                    break;
                                case GdcDataSource.None:
                                    //nothing selected, continue to use the default (application)
                                    downloadPreparationFile = true;
                                    break;
                            }
                        }
                    }

                    if (!downloadPreparationFile)
                    {
                        // A missing service breaks out of the switch and leaves transfer null, so
                        // the call returns null at the end. A device that yields no transfer
                        // returns null at once.
                        ICompleteParameterSetDownload RpsdtManager = SystemManager.GetService<ICompleteParameterSetDownload>();
                        if (RpsdtManager == null)
                        {
                            break;
                        }
                        // Maps keys to value lists. Key 0 is used when a single set is downloaded,
                        // and the file's set numbers are used when all five sets are downloaded.
                        Dictionary<int, IEnumerable<IParameterValue>> parameterSetList = new Dictionary<int, IEnumerable<IParameterValue>>();
                        IParameterSetDownloadTransfer parameterTransfer = RpsdtManager.GetParameterSetDownloadTransfer(device);
                        if (parameterTransfer == null)
                        {
                            return null;
                        }
                        transfer = parameterTransfer;
                        // Every SetStartStopOptions call in this method passes false for its first
                        // two options. Only startController and enableController come from the
                        // caller.
                        RpsdtManager.SetStartStopOptions(parameterTransfer, false, false, startController, enableController);

                        // parameters of a package file: only writable and downloadable values
                        if (applData.DataType.Index == ApplicationIndexes.LforcePackage)
                        {
                            // A package reads its parameters from the data file itself
                            // (FullFileName) rather than from the abstract file list. A missing
                            // file returns null after the transfer was created but before it is
                            // started.
                            FileInfo fileInfo = new FileInfo(applData.FullFileName);
                            if (!fileInfo.Exists)
                            {
                                return null;
                            }
                            IParameterFileInfo parameterInfo = ParameterFileManager.ReadParameterFile(fileInfo);
                            // Only the first parameter set's valid values are used. A null or
                            // empty evaluation leaves an empty list, and the download then carries
                            // no values.
                            IParameterFileDataSet parameterDataSet = ParameterFileManager.EvaluateParameterFile(parameterInfo, device, true);

                            IEnumerable<IParameterValue> validParameterValues = new List<IParameterValue>();
                            if (parameterDataSet != null && parameterDataSet.ParameterSets.Count > 0)
                            {
                                validParameterValues = parameterDataSet.ParameterSets[0].ValidParameterValues;
                            }
                            uint motorCommParam = 0;
                            if (additionalData != null && additionalData.Count > 0)
                            {
                                string temp;
                                if (additionalData.TryGetValue(AdditionalDataKey.MotorCommunicationParameterSetting, out temp))
                                {
                                    // Convert.ToUInt32 throws FormatException for non-numeric text
                                    // and OverflowException for out-of-range text, and nothing in
                                    // this method catches either exception.
                                    motorCommParam = Convert.ToUInt32(temp, CultureInfo.InvariantCulture);
                                }
                            }

                            // backupParameters is always false for packages, because the source
                            // check above skips them. The removal list therefore comes from the
                            // description groups and not from the fixed codes.
                            ReadOnlyCollection<ParameterId> parametersToBeRemoved = HandleMotorCommunicationParameters(device, (MotorCommuncationParameterSelection)motorCommParam, backupParameters, logFile);

                            List<IParameterValue> newValueList = new List<IParameterValue>();
                            // A value is kept only when it is not in the removal list, its
                            // parameter is writable and it is marked downloadable. For example, a
                            // read-only parameter, or one in the motor group under WithoutMotor,
                            // is dropped without a log line.
                            foreach (IParameterValue value in validParameterValues)
                            {
                                if((parametersToBeRemoved.Contains( value.Parameter.Id )))
                                {
                                    continue;
                                }

                                if (value.Parameter.Attributes.HasWriteAccess() == false)
                                {
                                    continue;
                                }

                                if (value.Parameter.Attributes.IsDownloadable() == false)
                                {
                                    continue;
                                }

                                newValueList.Add(value);
                            }

                            // A package always goes out as one set under key 0, and its set count
                            // argument is 0, as in the single-set path.
                            parameterSetList.Add(0, newValueList);

                            RpsdtManager.SetValuesToDownload(parameterTransfer, 0, parameterSetList, null);
                            this.SafetyDataStore = applData.SafetyDataAbstractFiles;
                            break;
                        }

                        // try to retrieve a file name from the file item list
                        // when the result is'not null' try to open a file as DownloadSource
                        string filePath = string.Empty;
                        // A path is taken only when the list holds exactly one entry that exists.
                        // Several files, or a missing file, leave the path empty.
                        if (applFiles.Count == 1 && applFiles[0].Exists == true)
                        {
                            filePath = applFiles[0].FullName;
                        }

                        // a project with a single data file uses this file
                        if (applData.DataType.Index == ApplicationIndexes.LforceProject)
                        {
                            // For a project, a single entry in ApplicationDataFiles replaces the
                            // path chosen above, even when the abstract file list already held one
                            // existing file.
                            Lanrovel.Engineering.IReadOnlyCollection<string> filesNameList = applData.ApplicationDataFiles;
                            if (filesNameList != null && filesNameList.Count == 1)
                            {
                                filePath = filesNameList[0];
                            }
                        }

                        // An empty path, or a file that no longer exists, returns null after the
                        // transfer was created but before it is started.
                        if (string.IsNullOrEmpty(filePath))
                        {
                            return null;
                        }
                        FileInfo fileInfo1 = new FileInfo(filePath);
                        if (!fileInfo1.Exists)
                        {
                            return null;
                        }

                        IParameterFileInfo parameterFileInfo = ParameterFileManager.ReadParameterFile(fileInfo1);
                        // The evaluation with true supplies the values that are actually
                        // downloaded. The backup handling below evaluates the same file a second
                        // time with false.
                        IParameterFileDataSet parameterFileDataSet = ParameterFileManager.EvaluateParameterFile(parameterFileInfo, device, true);

                        uint MotorCommunicationParameterSetting1 = 0;
                        if (additionalData != null && additionalData.Count > 0)
                        {
                            string temp;
                            if (additionalData.TryGetValue(AdditionalDataKey.MotorCommunicationParameterSetting, out temp))
                            {
                                // The setting is read the same way as in the package path, so the
                                // same parse exceptions apply.
                                MotorCommunicationParameterSetting1 = Convert.ToUInt32(temp, CultureInfo.InvariantCulture);
                            }
                        }

                        //handle posibility to backup parameters or exclude messing with parameters on loading
                        Dictionary<int, IList<IParameterValue>> parameterSetList1 = null;
                        // In backup mode, some fixed codes are collected here so that they can be
                        // added back after removal. With None, codes 9.0, 125.0 and 58.0 are
                        // collected; WithoutMotor collects 9.0 and 125.0; WithoutCommunication
                        // collects only 58.0. WithoutMotorCommunication matches no case, so
                        // parameterSetList1 stays null.
                        if (backupParameters)
                        {
                            switch (MotorCommunicationParameterSetting1)
                            {
                                case (uint)MotorCommuncationParameterSelection.None:
                                case (uint)MotorCommuncationParameterSelection.WithoutCommunication:
                                case (uint)MotorCommuncationParameterSelection.WithoutMotor:
                                    {
                                        // This evaluation uses false, unlike the main one, and
                                        // walks every parameter set of the file. A code is
                                        // collected only when its parameter is writable, and each
                                        // addition is logged.
                                        IParameterFileDataSet allParametersDataSet = ParameterFileManager.EvaluateParameterFile(parameterFileInfo, device, false);
                                        parameterSetList1 = new Dictionary<int, IList<IParameterValue>>();
                                        foreach (IParameterSetValues parameterSet1 in allParametersDataSet.ParameterSets)
                                        {
                                            List<IParameterValue> newValueList1 = new List<IParameterValue>();
                                            foreach (IParameterValue value in parameterSet1.ValidParameterValues)
                                            {
                                                if (MotorCommunicationParameterSetting1 == (uint)MotorCommuncationParameterSelection.None
                                                    || MotorCommunicationParameterSetting1 == (uint)MotorCommuncationParameterSelection.WithoutMotor)
                                                {
                                                    if (value.Parameter.Id == new CodeId(9, 0))  //Parameter 9 // Max. motor frequency
                                                    {
                                                        if (value.Parameter.Attributes.HasWriteAccess() == true)
                                                        {
                                                            newValueList1.Add(value);
                                                            logFile.WriteLogLineInternalInfo(LogidOpenParset, string.Format(CultureSettings.RegionalSettings, "{0} (PS: {1}) - Add {2}", MotorCommunicationParameterSetting1, parameterSet1.Number, value.Parameter.Id), 0, "");
                                                        }
                                                    }
                                                    if (value.Parameter.Id == new CodeId(125, 0)) //Parameter 125 // Lanrovel Datenstandard Firmware "BindataStandardVersion"
                                                    {
                                                        if (value.Parameter.Attributes.HasWriteAccess() == true)
                                                        {
                                                            newValueList1.Add(value);
                                                            logFile.WriteLogLineInternalInfo(LogidOpenParset, string.Format(CultureSettings.RegionalSettings, "{0} (PS: {1}) - Add {2}", MotorCommunicationParameterSetting1, parameterSet1.Number, value.Parameter.Id), 0, "");
                                                        }
                                                    }
                                                }
                                                if (MotorCommunicationParameterSetting1 == (uint)MotorCommuncationParameterSelection.None
                                                    || MotorCommunicationParameterSetting1 == (uint)MotorCommuncationParameterSelection.WithoutCommunication)
                                                {
                                                    if (value.Parameter.Id == new CodeId(58, 0))  //Parameter 58 /Speed/torquemode
                                                    {
                                                        if (value.Parameter.Attributes.HasWriteAccess() == true)
                                                        {
                                                            newValueList1.Add(value);
                                                            logFile.WriteLogLineInternalInfo(LogidOpenParset, string.Format(CultureSettings.RegionalSettings, "{0} (PS: {1}) - Add {2}", MotorCommunicationParameterSetting1, parameterSet1.Number, value.Parameter.Id), 0, "");
                                                        }
                                                    }
                                                }
                                            }
                                            // An entry is added for every set even when none of
                                            // the three codes was found, so the dictionary can
                                            // hold empty lists.
                                            parameterSetList1.Add(parameterSet1.Number, newValueList1);
                                        }
                                    }
                                    break;
                            }
                        }

                        //handle posibility to exclude a few parameters
                        ReadOnlyCollection<ParameterId> parametersToBeRemoved1 = HandleMotorCommunicationParameters(device, (MotorCommuncationParameterSelection)MotorCommunicationParameterSetting1, backupParameters, logFile);

                        // check for parameter value download
                        int neededPropertySets = RpsdtManager.NumberOfParameterSets(device);
                        // Five sets are used only when the device reports five and the file holds
                        // exactly five; any other combination falls back to one. For example, a
                        // device with 5 and a file with 1 gives 1, and a device with 4 and a file
                        // with 4 also gives 1, so the five-set branch runs only in the matching
                        // case.
                        if (neededPropertySets != parameterFileDataSet.ParameterSets.Count || neededPropertySets != 5)
                        {
                            neededPropertySets = 1;
                        }

                        if (neededPropertySets == 1)
                        {
                            // In single-set mode only the file's first set is reported and
                            // downloaded. Invalid and unknown values are logged, raised as W
                            // messages and set their flag, but they do not enter the download
                            // list, which is built from ValidParameterValues only.
                            foreach (IParameterValue parameterValue in parameterFileDataSet.ParameterSets[0].InvalidParameterValues)
                            {
                                string messageX = logFile.WriteLogLineInternalWarning(LogidParametertransfer, string.Format(CultureInfo.InvariantCulture, Texts.InvalidParameterValue, parameterValue.Parameter.FullName, parameterValue.ValueText), 0);
                                this.Message((int)OldStyleLogMsgType.W, messageX, 0);
                                InvalidParameters = true;
                            }
                            foreach (KeyValuePair<ParameterId, object> unknownParameter in parameterFileDataSet.ParameterSets[0].UnknownParameterValues)
                            {
                                string messageX = logFile.WriteLogLineInternalWarning(LogidParametertransfer, string.Format(CultureInfo.InvariantCulture, Texts.UnkownParameterValue, unknownParameter.Key,unknownParameter.Value  ), 0);
                                this.Message((int)OldStyleLogMsgType.W, messageX, 0);
                                UnknownParameters = true;
                            }

                            List<IParameterValue> newValueList2 = new List<IParameterValue>();
                            // The list is copied first and removals work on the copy, so the loop
                            // over the original collection can keep running while entries are
                            // taken out of the copy.
                            newValueList2.AddRange(parameterFileDataSet.ParameterSets[0].ValidParameterValues);
                            foreach (IParameterValue value in parameterFileDataSet.ParameterSets[0].ValidParameterValues)
                            {
                                if (parametersToBeRemoved1.Contains(value.Parameter.Id))
                                {
                                    logFile.WriteLogLineInternalInfo(LogidParametertransfer, string.Format(CultureSettings.RegionalSettings, "Remove parameter {0} from selection", value.Parameter.Id), 41, value.Parameter.Id.ToString());
                                    newValueList2.Remove(value);
                                }
                            }

                            // In single-set mode the collected codes of set number 1 are merged
                            // into the key-0 list. A code already present is only logged and a
                            // missing one is appended. Matching is by parameter id, so a value
                            // already in the list is the one that is kept.
                            if (parameterSetList1 != null)
                            {
                                if (parameterSetList1.ContainsKey(1))
                                {
                                    foreach (IParameterValue value in parameterSetList1[1])
                                    {
                                        bool found = false;
                                        foreach (IParameterValue parameterValue in newValueList2)
                                        {
                                            if (parameterValue.Parameter.Id == value.Parameter.Id)
                                            {
                                                found = true;
                                                logFile.WriteLogLineInternalInfo(0, string.Format(CultureSettings.RegionalSettings, "Parameter: {0} is in selection", value.Parameter.Id), 0, "");
                                                break;
                                            }
                                        }
                                        if (found != true)
                                        {
                                            logFile.WriteLogLineInternalInfo(0, string.Format(CultureSettings.RegionalSettings, "Add parameter: {0} to selection", value.Parameter.Id), 0, "");
                                            newValueList2.Add(value);
                                        }
                                    }
                                }
                            }
                            // The set count argument is passed as 0 here, while the five-set path
                            // below passes neededPropertySets.
                            parameterSetList.Add(0, newValueList2);

                            RpsdtManager.SetValuesToDownload(parameterTransfer, 0, parameterSetList, null);
                            this.SafetyDataStore = applData.SafetyDataAbstractFiles;
                        }
                        else if (neededPropertySets == 5)
                        {
                            // Every set of the file is reported, filtered and merged in the same
                            // way as in the single-set path, but it is stored under its own set
                            // number and receives the collected codes of that same number.
                            foreach (IParameterSetValues parameterSet1 in parameterFileDataSet.ParameterSets)
                            {
                                foreach (IParameterValue parameterValue in parameterSet1.InvalidParameterValues)
                                {
                                    string messageX = logFile.WriteLogLineInternalWarning(LogidParametertransfer, string.Format(CultureInfo.InvariantCulture, Texts.InvalidParameterValue, parameterValue.Parameter.FullName, parameterValue.ValueText), 0);
                                    this.Message((int)OldStyleLogMsgType.W, messageX, 0);
                                    InvalidParameters = true;
                                }
                                foreach (KeyValuePair<ParameterId, object> unknownParameter in parameterSet1.UnknownParameterValues)
                                {
                                    string messageX = logFile.WriteLogLineInternalWarning(LogidParametertransfer, string.Format(CultureInfo.InvariantCulture, Texts.UnkownParameterValue, unknownParameter.Key, unknownParameter.Value), 0);
                                    this.Message((int)OldStyleLogMsgType.W, messageX, 0);
                                    UnknownParameters = true;
                                }

                                List<IParameterValue> newValueList2 = new List<IParameterValue>();
                                newValueList2.AddRange(parameterSet1.ValidParameterValues);
                                foreach (IParameterValue value in parameterSet1.ValidParameterValues)
                                {
                                    if (parametersToBeRemoved1.Contains(value.Parameter.Id))
                                    {
                                        logFile.WriteLogLineInternalInfo(0, string.Format(CultureSettings.RegionalSettings, "Remove parameter: {0} from selection", value.Parameter.Id), 0, "");
                                        newValueList2.Remove(value);
                                    }
                                }


                                if (parameterSetList1 != null && parameterSetList1.ContainsKey(parameterSet1.Number))
                                {
                                    foreach (IParameterValue value in parameterSetList1[parameterSet1.Number])
                                    {
                                        bool found = false;
                                        foreach (IParameterValue parameterValue in newValueList2)
                                        {
                                            if (parameterValue.Parameter.Id == value.Parameter.Id)
                                            {
                                                found = true;
                                                logFile.WriteLogLineInternalInfo(0, string.Format(CultureSettings.RegionalSettings, "(PS: {0}) Parameter: {1} is in selection", parameterSet1.Number, value.Parameter.Id), 0, "");
                                                break;
                                            }
                                        }
                                        if (found != true)
                                        {
                                            logFile.WriteLogLineInternalInfo(0, string.Format(CultureSettings.RegionalSettings, "(PS: {0}) Add parameter: {1} to selection", parameterSet1.Number, value.Parameter.Id), 0, "");
                                            newValueList2.Add(value);
                                        }
                                    }
                                }
                                parameterSetList.Add(parameterSet1.Number, newValueList2);
                            }

                            // transfer is the same object as parameterTransfer, assigned above,
                            // cast back to the download transfer type.
                            RpsdtManager.SetValuesToDownload(transfer as IParameterSetDownloadTransfer, neededPropertySets, parameterSetList, null);
                            this.SafetyDataStore = applData.SafetyDataAbstractFiles;
                        }
                    }
                    else
                    {
                        // This is the plain parameter-set download for GDC data whose source is
                        // the application. It sends one list under key 0 and applies neither the
                        // motor and communication filtering nor the merging of collected codes.
                        IParameterSetDownload parameterSetDownload = SystemManager.GetService<IParameterSetDownload>();
                        if (parameterSetDownload == null)
                        {
                            break;
                        }
                        IParameterSetDownloadTransfer downloadTransfer = parameterSetDownload.GetParameterSetDownloadTransfer(device);
                        if (downloadTransfer == null)
                        {
                            return null;
                        }
                        transfer = downloadTransfer;
                        // doLPL comes from the GDC file's nullable default-loading flag and is
                        // passed as the fifth option. The last option is always false here.
                        parameterSetDownload.SetStartStopOptions(downloadTransfer, false, false, startController, enableController, doLPL, false);

                        string downloadFilePath = string.Empty;
                        if (applFiles.Count == 1 && applFiles[0].Exists == true)
                        {
                            downloadFilePath = applFiles[0].FullName;
                        }
                        if (string.IsNullOrEmpty(downloadFilePath))
                        {
                            return null;
                        }
                        FileInfo downloadFileInfo = new FileInfo(downloadFilePath);
                        if (!downloadFileInfo.Exists)
                        {
                            return null;
                        }

                        IParameterFileInfo downloadParameterFileInfo = ParameterFileManager.ReadParameterFile(downloadFileInfo);
                        // The evaluation result is wrapped. Its ParameterValues become the single
                        // list under key 0, while its invalid and unknown values are only
                        // reported.
                        DownloadParameterSetData downloadData = new DownloadParameterSetData(ParameterFileManager.EvaluateParameterFile(downloadParameterFileInfo, device, true));
                        Dictionary<int, IEnumerable<IParameterValue>> downloadValues = new Dictionary<int, IEnumerable<IParameterValue>>() { { 0, downloadData.ParameterValues } };

                        foreach (IParameterValue parameterValue in downloadData.InvalidParameterValues)
                        {
                            string messageX = logFile.WriteLogLineInternalWarning(LogidParametertransfer, string.Format(CultureInfo.InvariantCulture, Texts.InvalidParameterValue, parameterValue.Parameter.FullName, parameterValue.ValueText), 0);
                            this.Message((int)OldStyleLogMsgType.W, messageX, 0);
                            InvalidParameters = true;
                        }
                        foreach (KeyValuePair<ParameterId, string> unknownParameter in downloadData.UnknownParameterValues)
                        {
                            string messageX = logFile.WriteLogLineInternalWarning(LogidParametertransfer, string.Format(CultureInfo.InvariantCulture, Texts.UnkownParameterValue, unknownParameter.Key, unknownParameter.Value), 0);
                            this.Message((int)OldStyleLogMsgType.W, messageX, 0);
                            UnknownParameters = true;
                        }

                        parameterSetDownload.SetValuesToDownload(downloadTransfer, 0, downloadValues);
                    }
                    break;

                // Project and package files whose InternalIndex matches go to the project files
                // service. parameterNumber defaults to 1 when ApplicationNumber is missing.
                case ApplicationIndexes.LforceProject:
                case ApplicationIndexes.LforcePackage:
                    uint parameterNumber = 1;
                    string user = string.Empty;
                    string password = string.Empty;
                    string ipAddress = string.Empty;
                    string backupData = string.Empty;
                    bool backup = false;
                    IDataContentDescription backupContentDescription = null;
                    if (additionalData != null && additionalData.Count > 0)
                    {
                        string temp;
                        if (additionalData.TryGetValue(AdditionalDataKey.ApplicationNumber, out temp))
                        {
                            parameterNumber = Convert.ToUInt32(temp, CultureInfo.InvariantCulture);
                        }
                        // All four keys must be present before the backup flag is parsed. A failed
                        // TryGetValue sets its out variable to null, so when the chain stops early
                        // the key that failed becomes null, while the keys after it keep their
                        // empty default.
                        if (additionalData.TryGetValue(AdditionalDataKey.Ip, out ipAddress) && additionalData.TryGetValue(AdditionalDataKey.FtpUser, out user) && additionalData.TryGetValue(AdditionalDataKey.FtpPassword, out password) && additionalData.TryGetValue(AdditionalDataKey.BackupData, out backupData))
                        {
                            int intBackupData;
                            // Backup is on only for the integer 1. Any other number, or text that
                            // does not parse, leaves backup off and the content description null.
                            if (int.TryParse(backupData, NumberStyles.Integer, CultureInfo.InvariantCulture, out intBackupData))
                            {
                                if (intBackupData == 1) // true
                                {
                                    backupContentDescription = AppDataProvider.GetDataContentDescription(device);
                                    backup = true;
                                }
                            }
                        }
                    }

                    // A missing project download service breaks out with transfer null. A device
                    // that yields no project transfer returns null directly.
                    ILforceProjectFilesDownload lforceDownload = SystemManager.GetService<ILforceProjectFilesDownload>();
                    if (lforceDownload == null)
                    {
                        break;
                    }
                    ILforceProjectsFilesDownloadTransfer lpftd = lforceDownload.GetLforceProjectFilesDownloadTransfer(device);
                    if (lpftd == null)
                    {
                        return null;
                    }
                    transfer = lpftd;

                    lforceDownload.SetStartStopOptions(lpftd, false, false, startController, enableController);
                    LforceProjectsFilesDownloadParameter parameter = null;

                    // The communication kind chooses the constructor. Bus server downloads use
                    // only the application number; remote stations use the IP, the credentials and
                    // the backup settings; SD uses the IP and the store path. Any other kind
                    // returns null with the transfer created but not started.
                    switch (downloadCommunication)
                    {
                        case NonBusServerCommunication.BusServer:
                            parameter = new LforceProjectsFilesDownloadParameter(parameterNumber);
                            break;
                        case NonBusServerCommunication.RemoteStation:
                            parameter = new LforceProjectsFilesDownloadParameter(ipAddress, user, password, backup, backupContentDescription);
                            break;
                        case NonBusServerCommunication.Sd:
                            string sdStorePath = string.Empty;
                            if (additionalData != null && additionalData.Count > 0)
                            {
                                // A missing StorePath leaves sdStorePath null, because TryGetValue
                                // resets its out argument.
                                additionalData.TryGetValue(AdditionalDataKey.StorePath, out sdStorePath);
                            }
                            parameter = new LforceProjectsFilesDownloadParameter(ipAddress, sdStorePath);
                            break;
                        default:
                            return null;
                    }

                    lforceDownload.SetValuesToDownload(lpftd, applData, parameter);
                    break;

                case ApplicationIndexes.ProgramBin:
                case ApplicationIndexes.CurveDataBin:
                    // Program binaries and curve binaries share one service. A missing service
                    // breaks out of the switch, and the call returns null.
                    IProgramBinFileDownload programBinDownload = SystemManager.GetService<IProgramBinFileDownload>();
                    if (programBinDownload == null)
                    {
                        break;
                    }
                    IProgramBinFileDownloadTransfer pbfdt = programBinDownload.GetProgramBinFileDownloadTransfer(device);
                    if (pbfdt == null)
                    {
                        return null;
                    }
                    transfer = pbfdt;
                    programBinDownload.SetStartStopOptions(pbfdt, false, false, startController, enableController);
                    {
                        string appBin = null;
                        string curveBin = null;
                        // A program file can bring a curve file through the Lc9File key. A curve
                        // file on its own needs a device with both curve support and a second
                        // flash; otherwise an info line is logged and null is returned.
                        if (applData.DataType.InternalIndex == ApplicationIndexes.ProgramBin)
                        {
                            appBin = applicationFile;
                            if (additionalData != null && additionalData.Count > 0)
                            {
                                string temp;
                                if (additionalData.TryGetValue(AdditionalDataKey.Lc9File, out temp))
                                {
                                    curveBin = temp;
                                }
                            }
                        }
                        else
                        {
                            curveBin = applicationFile;
                            if (!programBinDownload.HasCurveDataSupport(device) || !programBinDownload.HasSecondFlash(device))
                            {
                                logFile.WriteLogLineInternalInfo(LogidOpenBin, Texts.Info_0040, 0, "");
                                return null;
                            }
                        }

                        // When both files are present and the device supports curves but has no
                        // second flash, the curve data goes into the temp copy and only that file
                        // is sent, with curveBin cleared. For example, a program file plus a curve
                        // file sends the temp file alone on such a device, while a device with a
                        // second flash receives both paths unchanged.
                        if (!string.IsNullOrEmpty(appBin) && !string.IsNullOrEmpty(curveBin))
                        {
                            if (programBinDownload.HasCurveDataSupport(device) && !programBinDownload.HasSecondFlash(device))
                            {
                                // The temp path is also stored in the static cache, so later calls
                                // reuse it. An empty path means the temp folder could not be
                                // prepared, and the download is refused.
                                appBin = Helper.TmpBinFile = GetTmpFile();
                                if (string.IsNullOrEmpty( TmpBinFile ))
                                {
                                    return null;
                                }

                                // when needed, insert and store curve data in program bin file
                                IApplicationDataFileBin appData = applData as IApplicationDataFileBin;
                                if (appData != null)
                                {
                                    appData.AddApplicationDataToBin(curveBin, appBin);
                                }
                                curveBin = null;
                            }
                        }

                        programBinDownload.SetValuesToDownload(pbfdt, appBin, curveBin);
                    }
                    break;
                case ApplicationIndexes.CurveDataLc7:
                    // A curve LC7 file needs only its path. A missing service leaves transfer
                    // null, and a device that yields no transfer returns null.
                    ICurveLC7FileDownload cLc7d = SystemManager.GetService<ICurveLC7FileDownload>();
                    if (cLc7d != null)
                    {
                        ICurveLC7FileDownloadTransfer cLibLc7d = cLc7d.GetCurveLC7FileDownloadTransfer(device);
                        if (cLibLc7d == null)
                        {
                            return null;
                        }
                        transfer = cLibLc7d;
                        cLc7d.SetStartStopOptions(cLibLc7d, false, false, startController, enableController);
                        cLc7d.SetValuesToDownload(cLibLc7d, applicationFile);
                    }
                    break;
            }

            // try to transfer the data to the target system
            if (transfer != null)
            {
                // Every started download gets a new transfer process. It replaces TransferProcess
                // so that callers follow the latest one, and the message handler is passed on to
                // Start.
                IDataTransferManager DT_Mng;
                DT_Mng = SystemManager.GetService<IDataTransferManager>();
                TransferProcess = DT_Mng.CreateTransferProcess();

                DT_Mng.Add(TransferProcess, transfer);

                DT_Mng.Start(TransferProcess, messageHandler);
            }
            // Returns the started transfer, or null when no branch produced one.
            return transfer;
        }


        /// <summary>
        /// Save parameter to drive parameterset
        /// </summary>
        /// <returns></returns>
        public bool SaveParameterSets(
            Lanrovel.Model.Device.IDevice device,
            Lanrovel.Model.DataTransferManager.ITransferMessageHandler messageHandler)
        {
            // Looks the service up on every call and keeps it in the field. A device that cannot
            // save parameter sets returns false with nothing started. True only means the save
            // transfer was started on a new TransferProcess, which replaces the one from any
            // earlier download.
            saveParameterSet = Lanrovel.Engineering.SystemManager.GetService<ISaveParameterSet>();
            if (saveParameterSet.CanSaveParameterSet(device))
            {
                ISaveParameterSetTransfer transfer = saveParameterSet.GetSaveParameterSetTransfer(device);

                IDataTransferManager DT_Mng = SystemManager.GetService<IDataTransferManager>();
                TransferProcess = DT_Mng.CreateTransferProcess();

                DT_Mng.Add(TransferProcess, transfer);

                DT_Mng.Start(TransferProcess, messageHandler);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Save safety configuration to drive.
        /// </summary>
        public bool LoadSafetyData(Lanrovel.Model.Device.IDevice device)
        {
            // Depends on the safety files recorded by the last DoDownload. False means that no
            // safety data was recorded or that the complete-parameter-set service is unavailable;
            // otherwise the service's own result is returned.
            if (SafetyDataStore == null)
            {
                return false;
            }
            ICompleteParameterSetDownload cpsd = Lanrovel.Engineering.SystemManager.GetService<ICompleteParameterSetDownload>();
            if (cpsd == null)
            {
                return false;
            }

            return cpsd.LoadSafetyData(device, SafetyDataStore);
        }

        /// <summary>
        /// Builds the list of parameter ids to leave out of a download. oldPdbStyle, which
        /// DoDownload passes as backupParameters, switches between fixed codes and codes taken from
        /// the device and module descriptions. For example, WithoutMotor in fixed-code mode removes
        /// only 58.0, while in description mode it removes every code in the MotorParameters groups
        /// of the device and its modules.
        /// </summary>
        private static ReadOnlyCollection<ParameterId> HandleMotorCommunicationParameters(IDevice device, MotorCommuncationParameterSelection parameterSectionMotorCommunnication, bool oldPdbStyle, OldStyleLogFile logFile)
        {
            List<ParameterId> parametersToBeRemoved = new List<ParameterId>();

            // None removes nothing and skips all description lookups.
            if (parameterSectionMotorCommunnication == MotorCommuncationParameterSelection.None)
            {
                return new ReadOnlyCollection<ParameterId>(parametersToBeRemoved);
            }

            ILxdDescriptionManager LXDDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
            DorsaVo.LXDDevice xmlDeviceDesc = LXDDescriptionManager.GetLxd(device);
            IDeviceModuleManager DeviceModule_Mng = SystemManager.GetService<IDeviceModuleManager>();

            ReadOnlyCollection<ISlot> slots = DeviceModule_Mng.GetSlots(device);

            List<LXDDeviceModuleBase> moduleList = new List<LXDDeviceModuleBase>();
            // first check for modules with parameter lists
            foreach (ISlot module in slots)
            {
                // Only modules whose description has a parameter group list are kept. Slots for
                // which no module is returned are skipped.
                IDeviceModule deviceModule = DeviceModule_Mng.GetDeviceModule(module);
                if (deviceModule != null)
                {
                    DorsaVo.LXDDeviceModuleBase xmlModuleDesc = LXDDescriptionManager.GetLxd(deviceModule);
                    if (xmlModuleDesc.ParameterGroupList != null)
                    {
                        moduleList.Add(xmlModuleDesc);
                    }
                }
            }

            // stop here when old pdbStyle is not used and device has no parameterGroupList and module list has no modules with parameterGroupList
            if (!oldPdbStyle && xmlDeviceDesc.ParameterGroupList == null && moduleList.Count == 0)
            {
                // With neither fixed codes nor any group list there is nothing to remove, so an
                // empty list is returned early.
                return new ReadOnlyCollection<ParameterId>(parametersToBeRemoved);
            }

            List<LXDCodeRef> motorParameterCodeRef = new List<LXDCodeRef>();
            List<LXDCodeRef> communicationParameterCodeRef = new List<LXDCodeRef>();
            if (!oldPdbStyle)
            {
                // fill list with code references
                if (xmlDeviceDesc.ParameterGroupList != null)
                {
                    // Group names are matched as fixed strings. Device groups and module groups
                    // feed the same lists, so a code can appear more than once; this is harmless
                    // because the list is only searched with Contains.
                    DorsaVo.LXDParameterGroup motorParameterGroup = xmlDeviceDesc.ParameterGroupList.GetParameterGroup("MotorParameters");
                    DorsaVo.LXDParameterGroup communicationParameterGroup = xmlDeviceDesc.ParameterGroupList.GetParameterGroup("PCCommunicationParameters");
                    if (motorParameterGroup != null && motorParameterGroup.Codes.Count > 0)
                    {
                        motorParameterCodeRef.AddRange(motorParameterGroup.Codes);
                    }
                    if (communicationParameterGroup != null && communicationParameterGroup.Codes.Count > 0)
                    {
                        communicationParameterCodeRef.AddRange(communicationParameterGroup.Codes);
                    }
                }
                foreach (DorsaVo.LXDDeviceModuleBase module in moduleList)
                {
                    DorsaVo.LXDParameterGroup motorParameterGroup = module.ParameterGroupList.GetParameterGroup("MotorParameters");
                    if (motorParameterGroup != null && motorParameterGroup.Codes.Count > 0)
                    {
                        motorParameterCodeRef.AddRange(motorParameterGroup.Codes);
                    }
                    DorsaVo.LXDParameterGroup communicationParameterGroup = module.ParameterGroupList.GetParameterGroup("PCCommunicationParameters");
                    if (communicationParameterGroup != null && communicationParameterGroup.Codes.Count > 0)
                    {
                        communicationParameterCodeRef.AddRange(communicationParameterGroup.Codes);
                    }
                }
            }

            // A selection value outside the enum matches no case, so the method returns an empty
            // list.
            switch (parameterSectionMotorCommunnication)
            {
                // This selection removes both the motor codes and the communication codes; in
                // fixed-code mode that means 9.0, 58.0 and 125.0.
                case MotorCommuncationParameterSelection.WithoutMotorCommunication:
                    if (oldPdbStyle)
                    {
                        logFile.WriteLogLineInternalInfo(LogidParametertransfer, "Duplicate device", 0, "");
                        parametersToBeRemoved.Add(new CodeId(9, 0)); // Cde9.0 Max. motor frequency
                        parametersToBeRemoved.Add(new CodeId(58, 0)); // Cde58.0 speedtorquemode
                        parametersToBeRemoved.Add(new CodeId(125, 0)); // Cde125.0 Lanrovel Datenstandard
                    }
                    else
                    {
                        logFile.WriteLogLineInternalInfo(LogidParametertransfer, Texts.MotorAndCommunicationParametersNotLoaded, 0, "");
                        foreach (LXDCodeRef code in communicationParameterCodeRef)
                        {
                            parametersToBeRemoved.Add(new CodeId(code.Number, code.SubCode));
                        }
                        foreach (LXDCodeRef code in motorParameterCodeRef)
                        {
                            parametersToBeRemoved.Add(new CodeId(code.Number, code.SubCode));
                        }
                    }
                    break;

                // Fixed-code mode removes 9.0 and 125.0, and description mode removes only the
                // communication group. DoDownload's backup handling re-adds 58.0 for this
                // selection.
                case MotorCommuncationParameterSelection.WithoutCommunication:
                    if (oldPdbStyle)
                    {
                        logFile.WriteLogLineInternalInfo(LogidParametertransfer, "Duplicate device (without communication)", 0, "");
                        parametersToBeRemoved.Add(new CodeId(9, 0)); // Cde9.0 Max. motor frequency
                        parametersToBeRemoved.Add(new CodeId(125, 0)); // Cde125.0 Lanrovel Datenstandard
                    }
                    else
                    {
                        logFile.WriteLogLineInternalInfo(LogidParametertransfer, Texts.CommunicationParametersNotLoaded, 0, "");
                        foreach (LXDCodeRef code in communicationParameterCodeRef)
                        {
                            parametersToBeRemoved.Add(new CodeId(code.Number, code.SubCode));
                        }
                    }
                    break;

                // In fixed-code mode this removes only 58.0. DoDownload's backup handling re-adds
                // 9.0 and 125.0 for this selection, which pairs with the WithoutCommunication case
                // above.
                case MotorCommuncationParameterSelection.WithoutMotor:
                    if (oldPdbStyle)
                    {
                        logFile.WriteLogLineInternalInfo(LogidParametertransfer, "Duplicate device (without motor)", 0, "");
                        parametersToBeRemoved.Add(new CodeId(58, 0)); // Cde58.0 speedtorquemode
                    }
                    else
                    {
                        logFile.WriteLogLineInternalInfo(LogidParametertransfer, Texts.MotorParametersNotLoaded, 0, "");
                        foreach (LXDCodeRef code in motorParameterCodeRef)
                        {
                            parametersToBeRemoved.Add(new CodeId(code.Number, code.SubCode));
                        }
                    }
                    break;
            }
            return new ReadOnlyCollection<ParameterId>(parametersToBeRemoved);
        }

        /// <summary>
        /// Tests three slices of the encoded type from the device description, compared without
        /// case: characters 0-1 must be "93", characters 2-3 "91" and character 4 "I". For example,
        /// "9391I" returns true and "9391E" returns false. A type that starts with "93" but is too
        /// short makes Substring throw ArgumentOutOfRangeException, which is caught and gives
        /// false. DoDownload uses the result to skip the inhibit step.
        /// </summary>
        public static bool IsDrivePlc(IDevice device)
        {
            Lanrovel.Services.Device.ILxdDescriptionManager LXDDescriptionManager = Lanrovel.Engineering.SystemManager.GetService<Lanrovel.Services.Device.ILxdDescriptionManager>();

            DorsaVo.LXDDevice XMLDeviceDesc = LXDDescriptionManager.GetLxd(device);
            if (XMLDeviceDesc == null)
            {
                return false;
            }

            string encodedType = XMLDeviceDesc.Identity.LanrovelSoftwareIdentification.EncodedType;
            try
            {
                if (String.Compare(encodedType.Substring(0, 2), "93", StringComparison.OrdinalIgnoreCase) == 0) // Generation 9300
                {
                    if (String.Compare(encodedType.Substring(4, 1), "I", StringComparison.OrdinalIgnoreCase) == 0) // series 9300I
                    {
                        if (String.Compare(encodedType.Substring(2, 2), "91", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the description's device family equals "IPC", ignoring case. A
        /// device without a description gives false.
        /// </summary>
        public static bool IsIpc(IDevice device)
        {
            Lanrovel.Services.Device.ILxdDescriptionManager LXDDescriptionManager = Lanrovel.Engineering.SystemManager.GetService<Lanrovel.Services.Device.ILxdDescriptionManager>();

            DorsaVo.LXDDevice XMLDeviceDesc = LXDDescriptionManager.GetLxd(device);
            if (XMLDeviceDesc == null)
            {
                return false;
            }

            string deviceFamily = XMLDeviceDesc.Identity.DeviceFamily;
            try
            {
                if (String.Compare(deviceFamily, "IPC", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            return false;
        }

        #region Package info

        /// <summary>
        /// This is the device counterpart of the module text. It returns the package name with its
        /// version, or the description name when no package is known.
        /// </summary>
        public static string GetDevicePackageInfo(IDeviceDescription deviceDescritption)
        {
            return GetPackageName(deviceDescritption);
        }

        /// <summary>
        /// Builds one line per module: the slot name, a colon and a tab, the module name, and then
        /// the package text in parentheses. For example, slot "S1", module "M" and a manifest named
        /// "P" with version "V" give "S1:\tM (P (V))". Null modules are skipped, a module without a
        /// slot has no prefix, and one without a description has no parentheses.
        /// </summary>
        public static ReadOnlyCollection<string> GetModulePackageInfo(IDevice device)
        {
            List<string> result = new List<string>();
            IDeviceModuleManager modulMng = Lanrovel.Engineering.SystemManager.GetService<IDeviceModuleManager>();
            IDescriptionManager desMng = Lanrovel.Engineering.SystemManager.GetService<IDescriptionManager>();
            // package
            foreach (IDeviceModule module in modulMng.GetDeviceModules(device))
            {
                string moduleNoWithPackageInfo = string.Empty;
                if (module != null)
                {
                    ISlot slot = modulMng.GetSlot(module);
                    if (slot != null)
                    {
                        moduleNoWithPackageInfo = slot.DisplayName;
                        moduleNoWithPackageInfo += ":" + "\t";
                    }

                    moduleNoWithPackageInfo += module.DisplayName;
                    IDeviceModuleDescription moduleDes = desMng.GetDescription(module);
                    if (moduleDes != null)
                    {
                        moduleNoWithPackageInfo += " (";
                        moduleNoWithPackageInfo += GetPackageName(moduleDes);
                        moduleNoWithPackageInfo += ")";
                    }
                    result.Add(moduleNoWithPackageInfo);
                }
            }
            return new ReadOnlyCollection<string>(result);
        }

        /// <summary>
        /// Falls back step by step. It returns an empty string when there is no description, and
        /// the description name when no package file is linked or its manifest cannot be read.
        /// Otherwise it returns "name (version)" from the manifest, formatted with the invariant
        /// culture.
        /// </summary>
        private static string GetPackageName(IDescription description)
        {
            if (description == null)
            {
                return "";
            }
            Services.Device.ILxdDescriptionManager lxdDMng = SystemManager.GetService<Services.Device.ILxdDescriptionManager>();

            LDP ldpPackage = lxdDMng.GetLdp(description);
            if (ldpPackage == null)
            {
                return description.Name;
            }

            IModuleRepositoryAccess modRepoAccess = SystemManager.GetService<IModuleRepositoryAccess>();
            IPackageManifest packageInfo = modRepoAccess.GetPackageManifest(new FileInfo(ldpPackage.PackageFilePath));
            if (packageInfo == null)
            {
                return description.Name;
            }

            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", packageInfo.Name, packageInfo.Version);
        }

        #endregion

        /// <summary>
        /// Asks the device's application files transfer strategy whether a PROFINET name check is
        /// required. A device without that strategy never triggers the warning.
        /// </summary>
        public bool CheckForProfinetWarning(IDevice device)
        {
            IApplicationFilesTransferExtension appFilesFs = Lanrovel.Engineering.SystemManager.FunctionStrategyManager.GetFunctionStrategy<IApplicationFilesTransferExtension>(device);
            if (appFilesFs == null)
            {
                return false;
            }

            return appFilesFs.ProfinetNameCheckRequired;
        }

        /// <summary>
        /// Result of the resource text lookups. Text holds the final text, and Debug marks numbers
        /// above 1000.
        /// </summary>
        public class NotifyProgressTextResult
        {
            public string Text { get; set; }
            public bool Debug { get; set; }

            public NotifyProgressTextResult()
            {
            }
        }

        /// <summary>
        /// Turns a coded progress string of the form TextForProgress_number_argument into a
        /// resource text; the argument part is optional. The number is padded to four digits for
        /// the key, so "TextForProgress_7" and "TextForProgress_0007" both look up
        /// "TextForProgress_0007". A string that does not match, or whose key has no resource,
        /// gives an empty Text.
        /// </summary>
        public static NotifyProgressTextResult GetNotifyProgressTextFromResource(string message)
        {
            // Text starts empty, so every early return gives an empty text, with Debug false
            // unless it was set before the return.
            NotifyProgressTextResult ret = new NotifyProgressTextResult() {Text = ""};
            if (string.IsNullOrEmpty(message))
            {
                return ret;
            }

            // Empty entries are dropped, so leading or doubled underscores do not shift the
            // segments; "_TextForProgress__7" still splits into the prefix and "7".
            string[] split = message.Split(new Char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            if (split.Length < 2)
            {
                return ret;
            }
            if (string.Compare(split[0], "TextForProgress", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return ret;
            }
            uint number;
            if (uint.TryParse(split[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out number) == false)
            {
                return ret;
            }
            // Debug is set before the resource lookup, so a number above 1000 marks the result
            // even when no text is found. Numbers wider than four digits are not shortened by the
            // D04 format; for example, 12345 gives the key suffix "12345".
            if (number > 1000)
            {
                ret.Debug = true;
            }
            string resourceKey = string.Format(CultureInfo.InvariantCulture, "{0}_{1:D04}", split[0], number);
            string resourceText = Texts.ResourceManager.GetString(resourceKey, CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(resourceText))
            {
                return ret;
            }
            // The format argument is cut from the original message just after the number segment
            // as written by the caller plus the separator. It includes any further underscores. For
            // "TextForProgress_7_a_b.par" or "TextForProgress_0007_a_b.par" the argument is
            // "a_b.par".
            if (split.Length >= 3)
            {
                // Finds where the number segment ends in the raw message by searching for the
                // number after the prefix and adding its length. In "TextForProgress_7_a_b.par"
                // the prefix covers characters 0-14 and "7" is at 16, so numberEnd is 17 and the
                // argument starts at 18.
                int numberEnd = message.IndexOf(split[1], message.IndexOf(split[0], StringComparison.Ordinal) + split[0].Length, StringComparison.Ordinal) + split[1].Length;
                ret.Text = string.Format(CultureInfo.InvariantCulture, resourceText, message.Substring(numberEnd + 1));
            }
            else
            {
                ret.Text = resourceText;
            }
            return ret;
        }

        /// <summary>
        /// Uses the same scheme with the prefix TextForErrorObject, with two differences. Text
        /// starts as the input, so an unrecognised string is returned unchanged, and only the third
        /// segment becomes the format argument. For example, "TextForErrorObject_12_a_b" looks up
        /// "TextForErrorObject_0012" and formats it with "a" alone.
        /// </summary>
        public static NotifyProgressTextResult GetErrorObejectTextFromResource(string errorString)
        {
            NotifyProgressTextResult ret = new NotifyProgressTextResult() { Text = "" };

            if (string.IsNullOrEmpty(errorString))
            {
                return ret;
            }

            ret.Text = errorString;

            string[] split = errorString.Split(new Char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            if (split.Length < 2)
            {
                return ret;
            }
            if (string.Compare(split[0], "TextForErrorObject", StringComparison.OrdinalIgnoreCase) != 0)
            {
                return ret;
            }
            uint number;
            if (uint.TryParse(split[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out number) == false)
            {
                return ret;
            }
            // As in the progress lookup, Debug is set before the resource is found, so a number
            // above 1000 keeps Debug true even when the input text is returned unchanged.
            if (number > 1000)
            {
                ret.Debug = true;
            }
            string s = Texts.ResourceManager.GetString(string.Format(CultureInfo.InvariantCulture, "{0}_{1:D04}",
                split[0], number), CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(s))
            {
                return ret;
            }
            if ( split.Length >=3 )
            {
                ret.Text = string.Format(CultureInfo.InvariantCulture, s, split[2]);
            }
            else
            {
                ret.Text = s;
            }
            return ret;
        }

    }
}

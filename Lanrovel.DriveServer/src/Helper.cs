/*
 * Prepares and starts data transfers to a device and offers string helpers for handles and display
 * names. DoDownload first resolves the application file's data type. Where the device has
 * controller or application state, it inhibits the controller and stops the application. It then
 * builds a transfer for the type (Lforce project files, program bin, curve file or parameter set),
 * fills it and hands it to the data transfer manager, which starts it. SaveParameterSets queues a
 * save transfer the same way, and both store the new process in TransferProcess. Services come
 * from properties that inject themselves on first read, or from SystemManager lookups where they
 * are used, and progress and warnings go to an OldStyleLogFile and the Message event.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using DorsaVo;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Communication;
using Lanrovel.Model.CurveLC7FileTransfer;
using Lanrovel.Model.Device;
using Lanrovel.Model.Licenses;
using Lanrovel.Model.LforceFilesTransfer;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.ProgramBinFileTransfer;
using Lanrovel.Services.ApplicationData;
using Lanrovel.Services.CurveLC7FileTransfer;
using Lanrovel.Services.Device;
using Lanrovel.Services.DataTransferManager;
using Lanrovel.Services.LforceFilesTransfer;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.ProgramBinFileTransfer;
using Unity;
using Lanrovel.Model.DataTransferManager;

namespace Lanrovel.DriveServer
{
    #pragma warning disable 1591

    /// <summary>
    /// Instance state is the injected services, the last transfer process and the two parameter
    /// flags, so one instance carries those flags from one download to the next. The static
    /// members, TmpBinFile and the string helpers, are shared by every instance.
    /// </summary>
    class Helper
    {
        #region const

        /// <summary>
        /// Error codes are laid out in blocks of 0x100 from 0xC000 upward, one block per area named
        /// in the constant prefixes, and within a block they count up from its first value. A new
        /// code added at the next free value of its block leaves all existing values unchanged.
        /// </summary>
        public const int ErrorFileIoError = 0xC000; //49152
        public const int ErrorInvalidHandle = 0xC001; //49153
        
        public const int ErrorGdcErrReadingGdcParlistfile = 0xC100; //49408
        public const int ErrorGdcErrInSectionParamset = 0xC101; //49409
        public const int ErrorGdcCantFindSectionParamset = 0xC102; //49410
        public const int ErrorGdcCantReadUserInfo = 0xC103; //49411
        public const int ErrorGdcCantReadPdbId = 0xC104; //49412
        public const int ErrorGdcCantReadRtsName = 0xC105; //49413
        public const int ErrorGdcCantReadVarVersion = 0xC106; //49414
        
        public const int ErrorPdbCantFindCode = 0xC200; //49664
        public const int ErrorPdbCantFindDefaultTypes = 0xC201; 
        public const int ErrorPdbCantFindParams = 0xC202;
        public const int ErrorPdbErrReadingPdb = 0xC203;
        public const int ErrorPdbCantReadPdbId = 0xC204;
        public const int ErrorPdbCantReadParamset = 0xC205;
        public const int ErrorPdbCantReadSwidB = 0xC206;
        public const int ErrorPdbUnkownParamset = 0xC207; //49671
        
        public const int ErrorErrDownload = 0xC300; //49920
        public const int ErrorPrgDwnldHwDoesNotMatch = 0xC301;
        public const int ErrorPrgDwnldProjectTooOld = 0xC302;
        public const int ErrorPrgDwnldAbort = 0xC303;
        public const int ErrorPrgDwnldErrCopyPrg = 0xC304;

        public const int ErrorPartransPdbNotInPath = 0xC400; //50176
        public const int ErrorPartransNoTransferlist = 0xC401;
        public const int ErrorPartransErrorOverflow = 0xC402; //50178
        public const int ErrorPartransPerpareFailed = 0xC403;
        public const int ErrorPartarnsEkzsDoNotMatch = 0xC404;
        public const int ErrorPartransErrorCreateTransferlist = 0xC405; //50181
        public const int ErrorPartransCantFindPdbIni = 0xC406;  //50182
        public const int ErrorPartransRtsInParDatNewer = 0xC407; //50183 

        public const int ErrorScriptErrGetComParameter = 0xC500; //50432
        public const int ErrorBatchErrOpenProtocol = 0xC501;
        public const int ErrorBatchErrOpenScript = 0xC502; 
        public const int ErrorBatchErrOpenBinfile = 0xC503; //50435
        public const int ErrorBatchErrOpenParfile = 0xC504;

        public const int ErrorLzsIsOffline = 0xC600; //50688
        public const int ErrorUnkownLzs = 0xC601; // 50689
        public const int ErrorCantReadFifEkz = 0xC602; //50690
        public const int ErrorCantReadFifId = 0xC603; //50691
        public const int ErrorAddDataErrCopy = 0xC604; //50692
        public const int ErrorAddDataAreUpToDate = 0xC605; //50693
        public const int ErrorAddDataDoNotTransfer = 0xC606; //50694
        public const int ErrorBatchErrOpenAddDataFile = 0xC607; //50695
        public const int ErrorNoBusserverSpecified = 0xC608; //50696
        public const int ErrorServerNotRunning = 0xC609; //50697
        public const int ErrorErrorAddItem = 0xC60A; //50698
        public const int ErrorErrorReadItem = 0xC60B; //50699
        public const int ErrorErrorWriteItem = 0xC60C; //50700
        public const int ErrorErrorCreateInst = 0xC60D; //50701

        /// <summary>
        /// The 0xC6xx block continues past the blank lines without a break and ends at 0xC613; the
        /// blank lines do not start new blocks.
        /// </summary>
        public const int ErrorCTryRescan = 0xC60E; //50702

        public const int ErrorCantReadAifEkz = 0xC60F; // 50703
        public const int ErrorCLoadUnprotected = 0xC610;
        public const int ErrorErrEFailParamDlCanceled = 0xC611;
        public const int ErrorErrEFailParamDlNotCanceled = 0xC612;
        public const int ErrorErrSpecialCodeAfterBinDownload = 0xC613;
        
        public const int ErrorBatchErrOpen9400ApplXml = 0xC700; //50944
        public const int ErrorESocdStartSps = 0xC701; //50945
        public const int ErrorESocdSetRsp = 0xC702; //50946
        public const int ErrorESocdSetQsp = 0xC703; //50947
        public const int ErrorESocdSetSpsStop = 0xC704; //50948

        public const int ErrorBatchErrCheck9400DevConfig = 0xC705; //50949
        public const int ErrorBatchErrorLoadLogfile = 0xC706; // 50950
        public const int ErrorEScod9400PrgCheck = 0xC707; //50951
        public const int ErrorEScodCheckModules = 0xC708; //50952
        public const int ErrorESocdCmdRespNoMatch = 0xC709; //50953
        public const int ErrorE9400ReadC200 = 0xC70A; //50954
        public const int ErrorE9400ReadC099 = 0xC70B; //50955
        public const int ErrorE9400ReadC2033 = 0xC70C; //50956
        public const int ErrorE9400ReadC2034 = 0xC70D; //50957
        public const int ErrorE9400ReadC2035 = 0xC70E; //50958
        public const int ErrorE9400ReadC2036 = 0xC70F; //50959

        /// <summary>
        /// The only value in the 0xC800 block.
        /// </summary>
        public const int ErrorESocdDlChainBase = 0xC800; //51200

        /// <summary>
        /// Log ids run from 0x01 to 0x25 without gaps and are the first argument of the log-file
        /// write calls; DoDownload takes LogidInhibitDevice, LogidOpenBin and
        /// LogidParametertransfer from this list.
        /// </summary>
        public const int LogidPrgStart = 0x01;
        public const int LogidPrgExit = 0x02;
        public const int LogidLogin = 0x03;
        public const int LogidLogout = 0x04;
        public const int LogidOpenBin = 0x05;
        public const int LogidPrepareDownload = 0x06;
        public const int LogidDownload = 0x07;
        public const int LogidSpsStart = 0x08;
        public const int LogidSpsStop = 0x09;
        public const int LogidOpenParset = 0x0A;
        public const int LogidOpenPdb = 0x0B;
        public const int LogidGetCodeFromPdb = 0x0C;
        public const int LogidGetIntValFromPar = 0x0D;
        public const int LogidParametertransfer = 0x0E;
        public const int LogidStatustimer = 0x0F;
        public const int LogidOpenScript = 0x10;
        public const int LogidProcessScript = 0x11;
        public const int LogidOpenAddData = 0x12;
        public const int LogidPrepareAddDatadownload = 0x13;
        public const int LogidDownloadAddData = 0x14;
        public const int LogidEnableDevice = 0x15;
        public const int LogidInhibitDevice = 0x16;
        public const int LogidParamSave = 0x17;
        public const int LogidNoValidBusserver = 0x18;
        public const int LogidSpsStateStart = 0x19;
        public const int LogidSpsStateStop = 0x1A;
        public const int LogidCinhStateOn = 0x1B;
        public const int LogidCinhStateOff = 0x1C;

        public const int LogidCodesNotSendByDefine = 0x1D;
        public const int LogidCodesNotSendByError = 0x1E;
        public const int LogidSaveParamset = 0x1F;
        public const int LogidDownloadProgApp = 0x20;
        public const int LogidStartRescan = 0x21;
        public const int LogidExtendReg = 0x22;
        public const int LogidOpen9400Appl = 0x23;
        public const int LogidIdent9400 = 0x24;
        public const int LogidApplicationtransfer = 0x25;
        #endregion

        #region Members

        /// <summary>
        /// Backing fields for the self-injecting properties below; each getter tests only its own
        /// field for null before it injects.
        /// </summary>
        private IApplicationDataProvider appDataProvider;
        private IParameterFileManager parameterFileManager;
        /// <summary>
        /// Not injected. SaveParameterSets assigns it from SystemManager on every call, and no
        /// property exposes it.
        /// </summary>
        private ISaveParameterSet saveParameterSet;
        private IApplicationState applicationState;
        private IControllerState controllerState;
        #endregion

        #region Properties
        /// <summary>
        /// Holds the process most recently created by DoDownload or SaveParameterSets. Each queued
        /// transfer replaces the reference, and a call that queues nothing leaves the previous one
        /// in place.
        /// </summary>
        public ITransferProcess TransferProcess { get; set; }

        /// <summary>
        /// The Unity Dependency attribute marks this property for property injection; the getter
        /// also triggers the injection itself when the field is still null.
        /// </summary>
        [Dependency]
        public IApplicationDataProvider AppDataProvider
        {
            get
            {
                // Services are injected on first use only; a failed resolution here returns null,
                // while the other properties let the exception propagate.
                if (appDataProvider == null)
                {
                    try
                    {
#pragma warning disable 0612
                        // Nothing in this class assigns appDataProvider except the setter, so a
                        // non-null value after this call means the injection went through the
                        // setter.
                        SystemManager.InjectServices(this);
#pragma warning restore
                    }
                    catch (ResolutionFailedException)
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

        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            get
            {
                if (parameterFileManager == null)
                {
#pragma warning disable 0612
                    SystemManager.InjectServices(this);
#pragma warning restore
                }

                // A null result means the injection left the field unset. Because the test is on
                // the field, every later read tries the injection again; the same holds for the
                // other two properties.
                return parameterFileManager;
            }
            set
            {
                parameterFileManager = value;
            }
        }

        [Dependency]
        public IApplicationState ApplicationState
        {
            get
            {
                if (applicationState == null)
                {
#pragma warning disable 0612
                    SystemManager.InjectServices(this);
#pragma warning restore
                }
                return applicationState;
            }
            set
            {
                applicationState = value;
            }
        }

        [Dependency]
        public IControllerState ControllerState
        {
            get
            {
                if (controllerState == null)
                {
#pragma warning disable 0612
                    SystemManager.InjectServices(this);
#pragma warning restore
                }
                return controllerState;
            }
            set
            {
                controllerState = value;
            }
        }
        #endregion

        /// <summary>
        /// Static, so a cached path is shared by every instance. In this class it is written only
        /// by the merge step in DoDownload, never by GetTmpFile itself, so while it stays empty
        /// each GetTmpFile call rebuilds the path.
        /// </summary>
        public static string TmpBinFile;

        /// <summary>
        /// Returns the cached path once set; otherwise builds it below the common application data
        /// folder, creating the directory. Any failure yields an empty string, which callers treat
        /// as "no temp file".
        /// </summary>
        public static string GetTmpFile()
        {
            // A cached path is returned without checking that the directory or file still exists.
            if (! string.IsNullOrEmpty(TmpBinFile))
            {
                return TmpBinFile;
            }

            try
            {
                // Reads the Windows shell-folder entry for the common application data folder from
                // the local machine hive.
                object temppath =
                    RegistryReader.GetValueFromLocalMachine(
                        "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "Common AppData", true);
                // A missing value skips the block and reaches the empty return at the end.
                if (temppath != null)
                {
                    // Example: a value of C:\ProgramData gives
                    // C:\ProgramData\Lanrovel\Temp\OpcUaServer.
                    string TempDirPath = Path.Combine(temppath.ToString(), @"Lanrovel\Temp\OpcUaServer");

                    DirectoryInfo TempDirInfo = new DirectoryInfo(TempDirPath);
                    try
                    {
                        // DirectoryInfo.Create also makes missing parent folders, so the whole
                        // Lanrovel\Temp\OpcUaServer chain is created on first use.
                        if (!TempDirInfo.Exists)
                            TempDirInfo.Create();
                        // The file name is fixed, so every caller gets the same path for the
                        // temporary bin.
                        return System.IO.Path.Combine(TempDirPath, "ExtendedTempBinFile.bin");
                    }
                    catch (Exception)
                    {
                        // The inner catch covers only the directory check and creation. The outer
                        // one covers the registry read and the path building.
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

        #region Events
        /// <summary>
        /// In this class messageType is 2 for parameter warnings, 4 on the inhibit and stop failure
        /// paths and 16 once an inhibit or stop is confirmed. error is passed as 0 at every raise.
        /// </summary>
        public delegate void MessageEventHandler(int messageType, string message, int error);

        public event MessageEventHandler Message;
        #endregion

        /// <summary>
        /// Selects which parameter groups DoDownload leaves out of a complete parameter set
        /// download. HandleMotorCommunicationParameters maps each value to the codes of the
        /// PCCommunicationParameters and MotorParameters groups in the device description.
        /// </summary>
        public enum MotorCommuncationParameterSelection : int
        {
            /// <summary>
            /// Skips the device description lookup and leaves out nothing.
            /// </summary>
            None = 0,

            /// <summary>
            /// Leaves out both groups.
            /// </summary>
            WithoutMotorCommunication = 1,
            /// <summary>
            /// Leaves out only the PCCommunicationParameters group.
            /// </summary>
            WithoutCommunication = 2,
            /// <summary>
            /// Leaves out only the MotorParameters group.
            /// </summary>
            WithoutMotor = 3
        }

        /// <summary>
        /// Set by both GDC paths of DoDownload when the evaluated file holds values the device does
        /// not know.
        /// </summary>
        public bool UnknownParameters { get; internal set; }
        /// <summary>
        /// Set by both GDC paths of DoDownload when the evaluated file holds values that are
        /// invalid for the device.
        /// </summary>
        public bool InvalidParameters { get; internal set; }

        /// <summary>
        /// Works in a fixed order: resolve the file's data type, inhibit the controller, stop the
        /// application, build and fill the transfer for the type, then queue and start it. Every
        /// failed precondition returns null, and so does a data type that builds no transfer. A
        /// non-null result has already been started. Earlier steps are not undone, so after a null
        /// return the device can be left inhibited or stopped.
        /// </summary>
        public ITransfer DoDownload(string applicationFile, bool startController, bool enableController, IDevice device,
            IDictionary<string, string> additionalData, ITransferMessageHandler messageHandler, OldStyleLogFile logFile)
        {
            string message;

            // A null result ends the call before any device state is changed.
            var appFile = AppDataProvider.DetermineApplicationDataType(applicationFile);

            if (appFile == null)
                return null;

            // Only the GDC branches read the abstract files, but a null list here ends the
            // download for every data type.
            var abstractFiles = appFile.ApplicationDataAbstractFiles;

            if (abstractFiles == null)
                return null;
            // A drive PLC is never inhibited here, even when it reports a controller state; every
            // other device with a controller state is inhibited first and the download is
            // abandoned if that fails.
            if (ControllerState.HasControllerState(device) && !IsDrivePlc(device))
            {
                // A successful set call is not enough on its own; the state must also read back as
                // Inhibit below before the download goes on.
                var inhibitsetResult = ControllerState.SetControllerState(device, Lanrovel.Model.Device.ControllerState.Inhibit);
                if (inhibitsetResult.HasError)
                {

                    // Both inhibit failure paths log the same text under LogidInhibitDevice and
                    // raise Message with type 4.
                    message = logFile.WriteLogLineInternalInfo(LogidInhibitDevice,
                        Resources.Texts.Error_EnableController, 0);
                    Message.Invoke(4, message, 0);
                    return null;
                }

                // The state is read up to four times (stateCnt 1 to 4) and stops early on a read
                // error or once Inhibit is reported; there is no delay between reads.
                int stateCnt = 0;
                // Declared outside the loop so that the check after it sees the last read.
                IControllerStateResult stateResult;
                do
                {
                    ++stateCnt;
                    stateResult = ControllerState.GetControllerState(device);

                } while (stateCnt <= 3 && (!stateResult.HasError && stateResult.Result != Lanrovel.Model.Device.ControllerState.Inhibit));

                // Reached after four reads without Inhibit or after a failed read; either way
                // nothing is sent and the caller gets null.
                if (stateResult.HasError || stateResult.Result != Lanrovel.Model.Device.ControllerState.Inhibit)
                {
                    message = logFile.WriteLogLineInternalInfo(LogidInhibitDevice,
                        Resources.Texts.Error_EnableController, 0);
                    Message.Invoke(4, message, 0);
                    return null;
                }

                // A confirmed inhibit is logged under the same id and raised with type 16.
                message = logFile.WriteLogLineInternalInfo(LogidInhibitDevice,
                    Resources.Texts.Info_ControllerInhibitSet,
                    0);
                Message.Invoke(16, message, 0);
            }

            // Only a device whose application state is read-write is stopped; read-only or absent
            // state skips this block and the download continues with the application as it is.
            if (ApplicationState.HasApplicationState(device) == ApplicationStateAccess.ReadWrite)
            {
                // As with the inhibit, this set call is followed by read-back polling, and only a
                // read of Stop lets the download go on.
                var stateSetResult = ApplicationState.SetApplicationState(device, Lanrovel.Model.Device.ApplicationState.Stop);
                if (stateSetResult.HasError)
                {
                    // This step logs under id 8, the value of LogidSpsStart, not LogidSpsStop.
                    message = logFile.WriteLogLineInternalInfo(8,
                        Resources.Texts.Info_ApplicationRunning, 0);
                    Message.Invoke(4, message, 0);
                    return null;
                }

                // Same bounded poll as for the inhibit above: at most four reads, ending on error
                // or on Stop.
                int stateCnt = 0;
                IApplicationStateResult stateResult;
                do
                {
                    ++stateCnt;
                    stateResult = ApplicationState.GetApplicationState(device);

                } while (stateCnt <= 3 && (!stateResult.HasError && stateResult.Result != Lanrovel.Model.Device.ApplicationState.Stop));

                if (stateResult.HasError || stateResult.Result != Lanrovel.Model.Device.ApplicationState.Stop)
                {
                    message = logFile.WriteLogLineInternalInfo(8, Resources.Texts.Info_ApplicationRunning,
                        0);
                    Message.Invoke(4, message, 0);
                    return null;
                }

                // A confirmed stop raises type 16 with the stopped text, again under id 8.
                message = logFile.WriteLogLineInternalInfo(8,
                    Resources.Texts.Info_ApplicationStopped, 0);
                Message.Invoke(16, message, 0);
            }

            // Stays null when the data type has no case below, when a service lookup fails
            // (break), or for BlockParameter; a null transfer starts nothing and is returned as
            // is.
            ITransfer transfer = null;

            // Dispatches on InternalIndex, while the GDC case checks DataType.Index against
            // TemplateGdc, so a template GDC also arrives in the Gdc case.
            switch (appFile.DataType.InternalIndex)
            {
                case ApplicationIndexes.Lforce:
                    {
                        // Application number 1 is used unless additionalData carries
                        // "ApplicationNumber"; a value that is not an unsigned integer makes
                        // Convert throw out of this method.
                        uint applicationNumber = 0x00000001;
                        // The three FTP strings are read only when ftp becomes true, which needs
                        // all three lookups to succeed.
                        bool ftp = false;
                        string ftpUser = string.Empty;
                        string ftpPassword = string.Empty;
                        string ftpIp = string.Empty;
                        string sApplicationNumber;
                        // Null or empty additionalData keeps application number 1 without FTP.
                        // Example: an entry ApplicationNumber "3" alone gives application number 3
                        // and no FTP.
                        if (additionalData != null && additionalData.Count > 0)
                        {
                            if (additionalData.TryGetValue("ApplicationNumber", out sApplicationNumber))
                            {
                                applicationNumber = Convert.ToUInt32(sApplicationNumber,
                                    CultureInfo.InvariantCulture);
                            }
                            // FTP is chosen only when all three keys are present; with any one
                            // missing, the transfer falls back to the application number.
                            if (additionalData.TryGetValue("FtpUser", out ftpUser) &&
                                additionalData.TryGetValue("FtpPassword", out ftpPassword) &&
                                additionalData.TryGetValue("FtpIp", out ftpIp)
                            )
                            {
                                ftp = true;
                            }
                        }

                        var lforceService = SystemManager.GetService<ILforceProjectFilesDownload>();
                        // A missing service leaves transfer null, so the method returns null
                        // without starting anything, although the controller may already be
                        // inhibited and the application stopped.
                        if (lforceService == null)
                            break;

                        // A null transfer from the service returns at once, with the same null
                        // result as a missing service.
                        var downloadStruct = lforceService.GetLforceProjectFilesDownloadTransfer(device);

                        if (downloadStruct == null)
                            return null;

                        transfer = downloadStruct;

                        // Every branch in this method passes the two leading flags as false; only
                        // start and enable come from the caller.
                        lforceService.SetStartStopOptions(downloadStruct, false, false, startController,
                            enableController);

                        LforceProjectsFilesDownloadParameter dataForDownload = null;
                        if (!ftp)
                        {
                            // With FTP off, the parameter carries only the application number.
                            dataForDownload = new LforceProjectsFilesDownloadParameter(applicationNumber);
                        }
                        else
                        {
                            // With FTP on, the application number is not passed, even when
                            // additionalData gave one.
                            dataForDownload = new LforceProjectsFilesDownloadParameter(ftpIp, ftpUser, ftpPassword, false);
                        }

                        // The whole application data object is passed, not the file path.
                        lforceService.SetValuesToDownload(downloadStruct, appFile,
                            dataForDownload);
                    }
                    break;

                case ApplicationIndexes.LanrovelPrg:
                case ApplicationIndexes.LanrovelC4P:
                    {
                        var binService = SystemManager.GetService<IProgramBinFileDownload>();
                        if (binService == null)
                            break;

                        var downloadStruct = binService.GetProgramBinFileDownloadTransfer(device);

                        if (downloadStruct == null)
                            return null;

                        transfer = downloadStruct;

                        binService.SetStartStopOptions(downloadStruct, false, false, startController,
                            enableController);

                        // Both paths start null, so a .prg without an Lc9File entry sends only the
                        // program. Example: a .prg with Lc9File on a device with curve support and
                        // a second flash sends both files as given; on a device with curve support
                        // and no second flash they are merged below.
                        string binFile = null;
                        string tmpBinFile = null;


                        // For a .prg file the program itself is sent and an optional "Lc9File"
                        // entry gives the curve data; for a C4P file the file is the curve data
                        // and there is no program.
                        if (appFile.DataType.InternalIndex == ApplicationIndexes.LanrovelPrg)
                        {
                            binFile = applicationFile;

                            string sTmpBinFile;
                            if (additionalData != null && additionalData.Count > 0 &&
                                additionalData.TryGetValue("Lc9File", out sTmpBinFile))
                            {
                                tmpBinFile = sTmpBinFile;
                            }
                        }
                        else
                        {
                            // The application file fills the curve-data slot and binFile stays
                            // null.
                            tmpBinFile = applicationFile;

                            // Curve data alone can only go to a device that supports curve data
                            // and has a second flash.
                            if (!binService.HasCurveDataSupport(device) || !binService.HasSecondFlash(device))
                            {
                                // This failure is written to the log only; unlike the state
                                // failures above, no Message event is raised.
                                message = logFile.WriteLogLineInternalInfo(LogidOpenBin,
                                    Resources.Texts.Info_0040, 0);
                                return null;
                            }
                        }

                        // Both files with curve support but no second flash: the curve data is
                        // merged into a single temporary bin, which is sent as the program, and
                        // nothing is sent as curve data.
                        if (!string.IsNullOrEmpty(binFile) && !string.IsNullOrEmpty(tmpBinFile) && 
                            binService.HasCurveDataSupport(device) && !binService.HasSecondFlash(device))
                        {
                            // Also stores the path in the static TmpBinFile, so later calls of
                            // GetTmpFile return this path without touching the registry.
                            binFile = TmpBinFile = GetTmpFile();
                            // The check comes after the assignment, so an empty result also leaves
                            // TmpBinFile empty, and the next GetTmpFile call reads the registry
                            // again.
                            if (string.IsNullOrEmpty(TmpBinFile))
                                return null;

                            // The merge is left to the application data object, called with the
                            // curve file first and the temporary path second. If appFile does not
                            // implement IApplicationDataFileBin, no merge call is made and the
                            // temporary path is still sent as the program.
                            var binFileProvider = appFile as IApplicationDataFileBin;
                            if (binFileProvider != null)
                                binFileProvider.AddApplicationDataToBin(tmpBinFile, binFile);
                            tmpBinFile = null;
                        }
                      
                        // Either slot may be null here; the service receives the program path, the
                        // curve path or both.
                        binService.SetValuesToDownload(downloadStruct, binFile, tmpBinFile);
                    }
                    break;

                case ApplicationIndexes.CurveFile:
                    {
                        // A missing service skips the block instead of breaking, with the same
                        // null result as in the other cases.
                        ICurveLC7FileDownload curveFileService = SystemManager.GetService<ICurveLC7FileDownload>();
                        if (curveFileService != null)
                        {
                            ICurveLC7FileDownloadTransfer downloadStruct =
                                curveFileService.GetCurveLC7FileDownloadTransfer(device);
                            if (downloadStruct == null)
                            {
                                return null;
                            }
                            transfer = downloadStruct;

                            curveFileService.SetStartStopOptions(downloadStruct, false, false, startController,
                                enableController);

                            // The path is passed as given, with no curve-support or existence
                            // check here.
                            curveFileService.SetValuesToDownload(downloadStruct, applicationFile);
                        }
                    }
                    break;

                case ApplicationIndexes.Gdc:
                    {
                        // bIsLanrovelDefaultDevice chooses the plain parameter set download.
                        // bLoadLanrovelDefaultDevice is only handed on to that path's start/stop
                        // options.
                        bool bIsLanrovelDefaultDevice = false;
                        bool bLoadLanrovelDefaultDevice = false;
                        // A template GDC always takes the complete parameter set path in the else
                        // branch.
                        if (appFile.DataType.Index != ApplicationIndexes.TemplateGdc)
                        {
                            IApplicationDataFileGdc appFileGdc = appFile as IApplicationDataFileGdc;
                            if (appFileGdc != null)
                            {
                                if (appFileGdc.LoadLanrovelDefault != null)
                                {
                                    // A null LoadLanrovelDefault keeps false.
                                    bLoadLanrovelDefaultDevice = (bool)appFileGdc.LoadLanrovelDefault;
                                }
                                switch (appFileGdc.Source)
                                {
                                    case GdcDataSource.Workingdirectory:
                                        // Working-directory and own sources both go through the
                                        // plain parameter set download; any other source leaves
                                        // the flag false.
                                        bIsLanrovelDefaultDevice = true;
                                        break;
                                    case GdcDataSource.Own:
                                        bIsLanrovelDefaultDevice = true;
                                        break;
                                }
                            }
                        }

                        // Example: a non-template GDC whose Source is Own comes here. A template,
                        // an object that is not IApplicationDataFileGdc, or any other source takes
                        // the complete parameter set path in the else branch.
                        if (bIsLanrovelDefaultDevice)
                        {
                            var paramService =
                                SystemManager.GetService<Lanrovel.Services.ParameterSetTransfer.IParameterSetDownload>();

                            if (paramService == null)
                                break;

                            var downloadStruct = paramService.GetParameterSetDownloadTransfer(device);

                            if (downloadStruct == null)
                                return null;

                            transfer = downloadStruct;

                            paramService.SetStartStopOptions(downloadStruct, false, false, startController,
                                enableController,
                                bLoadLanrovelDefaultDevice);

                            string paraFile = "";
                            // Exactly one existing abstract file is required; zero or several
                            // files leave the path empty and the method returns null.
                            if (abstractFiles.Count == 1 && abstractFiles[0].Exists)
                            {
                                paraFile = abstractFiles[0].FullName;
                            }

                            if (string.IsNullOrEmpty(paraFile))
                            {
                                return null;
                            }

                            // A new FileInfo checks the file again, so it must still exist at this
                            // point, not only when the abstract file list was built.
                            var paraFileInfo = new FileInfo(paraFile);
                            if (!paraFileInfo.Exists)
                            {
                                return null;
                            }

                            // EvaluateParameterFile splits the file into valid, invalid and
                            // unknown values for this device; only the valid ones are sent, the
                            // others are logged as warnings.
                            var parameterFile = ParameterFileManager.ReadParameterFile(paraFileInfo);

                            var paraSetDownloadData =
                                new DownloadParameterSetData(
                                    ParameterFileManager.EvaluateParameterFile(parameterFile, device, true));

                            // Each invalid value gets its own warning line and its own type 2
                            // event, naming the parameter's full name and its text value.
                            if (paraSetDownloadData.InvalidParameterValues.Any())
                            {
                                foreach (var param in paraSetDownloadData.InvalidParameterValues)
                                {
                                    message = logFile.WriteLogLineInternalWarning(LogidParametertransfer,
                                        string.Format(CultureInfo.InvariantCulture,
                                            Resources.Texts.InvalidParameterValue,
                                            param.Parameter.FullName,
                                            param.ValueText), 0);
                                    Message.Invoke(2, message, 0);
                                }

                                // These flags are only ever set to true here and are never reset,
                                // so they stay true for all later downloads on this instance.
                                InvalidParameters = true;
                            }

                            // Unknown values are reported by key and value, one warning and one
                            // type 2 event each.
                            if (paraSetDownloadData.UnknownParameterValues.Any())
                            {
                                foreach (var param in paraSetDownloadData.UnknownParameterValues)
                                {
                                    message = logFile.WriteLogLineInternalWarning(LogidParametertransfer,
                                        string.Format(CultureInfo.InvariantCulture,
                                            Resources.Texts.UnkownParameterValue,
                                            param.Key, param.Value), 0);
                                    Message.Invoke(2, message, 0);
                                }

                                UnknownParameters = true;
                            }


                            // The plain path sends a single set under key 0, with 0 as the second
                            // argument and without filtering motor or communication parameters.
                            paramService.SetValuesToDownload(downloadStruct, 0,
                                new Dictionary<int, IEnumerable<IParameterValue>>
                                {
                                    {0, paraSetDownloadData.ParameterValues}
                                }
                            );
                        }
                        else
                        {
                            // Reached by templates, by GDC objects with another source and by
                            // objects that are not IApplicationDataFileGdc.
                            var paramService =
                                SystemManager.GetService<ICompleteParameterSetDownload>();
                            if (paramService == null)
                                break;

                            var downloadStruct = paramService.GetParameterSetDownloadTransfer(device);

                            if (downloadStruct == null)
                                return null;

                            transfer = downloadStruct;

                            paramService.SetStartStopOptions(downloadStruct, false, false, startController,
                                enableController);

                            string paraFile = "";

                            // Uses the same rule as the plain path: exactly one existing abstract
                            // file fills the path.
                            if (abstractFiles.Count == 1 && abstractFiles[0].Exists)
                            {
                                paraFile = abstractFiles[0].FullName;
                            }

                            // For a template the single entry of ApplicationDataFiles replaces the
                            // abstract file path; with any other count the abstract path, if any,
                            // is kept.
                            if (appFile.DataType.Index == ApplicationIndexes.TemplateGdc)
                            {
                                var fileNames = appFile.ApplicationDataFiles;
                                if (fileNames != null)
                                {
                                    // Example: one template file name replaces the path. With two
                                    // names the abstract file path stays, and if neither gave a
                                    // path the method returns null below.
                                    if (fileNames.Count == 1)
                                        paraFile = fileNames[0];
                                }
                            }

                            if (string.IsNullOrEmpty(paraFile))
                            {
                                return null;
                            }

                            var paraFileInfo = new FileInfo(paraFile);
                            if (!paraFileInfo.Exists)
                            {
                                return null;
                            }

                            // The file is evaluated before the motor/communication setting is
                            // read, so the setting only decides which valid values are dropped
                            // afterwards.
                            var parameterFile = ParameterFileManager.ReadParameterFile(paraFileInfo);

                            var evaluatedParameterFile = ParameterFileManager.EvaluateParameterFile(parameterFile, device,
                                true);

                            // 0 selects None; the value from "MotorCommunicationParameterSetting"
                            // is cast to the enum unchecked, so 1 to 3 leave out parameter groups
                            // and anything else leaves out nothing.
                            uint parameterSectionMotorCommunnication = 0x00000000;

                            string sparameterSectionFromFile;
                            if (additionalData != null && additionalData.Count > 0 &&
                                additionalData.TryGetValue("MotorCommunicationParameterSetting",
                                    out sparameterSectionFromFile))
                            {
                                // Example: "2" selects WithoutCommunication. Text that is not a
                                // number makes Convert.ToUInt32 throw, and a negative number
                                // raises OverflowException, with the device already inhibited and
                                // stopped.
                                parameterSectionMotorCommunnication =
                                    Convert.ToUInt32(sparameterSectionFromFile, CultureInfo.InvariantCulture);
                            }

                            // Also called for values outside the enum. A value such as 4 still
                            // loads the device description, matches no case there and gives an
                            // empty list.
                            ReadOnlyCollection<ParameterId> ignoredParameters =
                                HandleMotorCommunicationParameters(device,
                                    (MotorCommuncationParameterSelection)parameterSectionMotorCommunnication,
                                    logFile);

                            // If the device's number of sets differs from the number in the file,
                            // only the first set is sent. Example: device 5, file 1 gives 1.
                            int parameterSetCount = paramService.NumberOfParameterSets(device);

                            if (parameterSetCount != evaluatedParameterFile.ParameterSets.Count || parameterSetCount != 5)
                            {
                                parameterSetCount = 1;
                            }

#pragma warning disable 618
                            // After the check above the count is exactly 1 or 5. The dictionary is
                            // filled either under key 0 by the single-set branch or under the
                            // file's set numbers by the five-set loop, never by both.
                            var parameterSetValues = new Dictionary<int, IEnumerable<IParameterValue>>();

                            if (parameterSetCount == 1)
                            {
                                // Only set 0 of the file is reported and sent in this branch; any
                                // further sets in the file get no warnings and are not sent.
                                foreach (var param in evaluatedParameterFile.ParameterSets[0].InvalidParameterValues)
                                {
                                    message = logFile.WriteLogLineInternalWarning(LogidParametertransfer,
                                        string.Format(CultureInfo.InvariantCulture,
                                            Resources.Texts.InvalidParameterValue, param.Parameter.FullName,
                                            param.ValueText), 0);
                                    Message.Invoke(2, message, 0);
                                    InvalidParameters = true;
                                }

                                foreach (var param in evaluatedParameterFile.ParameterSets[0].UnknownParameterValues)
                                {
                                    message = logFile.WriteLogLineInternalWarning(LogidParametertransfer,
                                        string.Format(CultureInfo.InvariantCulture,
                                            Resources.Texts.UnkownParameterValue,
                                            param.Key, param.Value), 0);
                                    Message.Invoke(2, message, 0);
                                    UnknownParameters = true;
                                }

                                List<IParameterValue> paramsetValueList = new List<IParameterValue>();
                                paramsetValueList.AddRange(evaluatedParameterFile.ParameterSets[0].ValidParameterValues);
                                // Iterates the source collection and removes from the copy, so
                                // removal does not disturb the enumeration.
                                foreach (var paramSetValueList in evaluatedParameterFile.ParameterSets[0].ValidParameterValues)
                                {
                                    if (ignoredParameters.Contains(paramSetValueList.Parameter.Id))
                                    {
                                        // The removal is only logged; no Message event is raised
                                        // for it.
                                        logFile.WriteLogLineInternalInfo(LogidParametertransfer,
                                        string.Format(CultureSettings.RegionalSettings, "Remove parameter {0} from selection", paramSetValueList.Parameter.Id), 41, paramSetValueList.Parameter.Id.ToString());
                                        paramsetValueList.Remove(paramSetValueList);
                                    }
                                }

                                parameterSetValues.Add(0,
                                    paramsetValueList);
                                // Passes 0 as the second argument, as the plain path does, while
                                // the five-set path passes the count 5.
                                paramService.SetValuesToDownload(downloadStruct, 0, parameterSetValues);
                            }
#pragma warning restore

                            // Only a 5-set device whose file also has 5 sets sends every set; any
                            // other count ends after the single-set download above.
                            if (parameterSetCount != 5) break;

                            // Example: a five-set file on a five-set device gets warnings for
                            // every set and adds each filtered set under its own number.
                            foreach (var paramset in evaluatedParameterFile.ParameterSets)
                            {
                                foreach (var param in paramset.InvalidParameterValues)
                                {
                                    message = logFile.WriteLogLineInternalWarning(LogidParametertransfer,
                                        string.Format(CultureInfo.InvariantCulture,
                                            Resources.Texts.InvalidParameterValue, param.Parameter.FullName,
                                            param.ValueText), 0);
                                    Message.Invoke(2, message, 0);
                                    InvalidParameters = true;
                                }

                                foreach (var param in paramset.UnknownParameterValues)
                                {
                                    message = logFile.WriteLogLineInternalWarning(LogidParametertransfer,
                                        string.Format(CultureInfo.InvariantCulture,
                                            Resources.Texts.UnkownParameterValue, param.Key,
                                            param.Value),
                                        0);
                                    Message.Invoke(2, message, 0);
                                    UnknownParameters = true;
                                }

                                // Same copy-then-remove filtering as in the single-set branch,
                                // once for each set.
                                List<IParameterValue> paramsetValueList = new List<IParameterValue>();
                                paramsetValueList.AddRange(paramset.ValidParameterValues);

                                foreach (var paramSetValueList in paramset.ValidParameterValues)
                                {
                                    if (ignoredParameters.Contains(paramSetValueList.Parameter.Id))
                                    {
                                        logFile.WriteLogLineInternalInfo(0,
                                            string.Format(CultureSettings.RegionalSettings, "Remove parameter {0} from selection", paramSetValueList.Parameter.Id), 0);
                                        paramsetValueList.Remove(paramSetValueList);
                                    }
                                }

                                // Keys are the set numbers from the file; a duplicate number would
                                // make Add throw.
                                parameterSetValues.Add(paramset.Number,
                                    paramsetValueList);
                            }

                            // Passes the actual set count, so the download covers all five sets.
                            paramService.SetValuesToDownload(transfer as IParameterSetDownloadTransfer,
                                parameterSetCount,
                                parameterSetValues);
                        }
                    }

                    break;
                // BlockParameter builds no transfer, so such a file goes through the state steps
                // above and then returns null.
                case ApplicationIndexes.BlockParameter:
                    break;
            }


            if (transfer != null)
            {
                // The transfer is started here, asynchronously through the transfer manager; the
                // returned object is the same one that was queued.
                IDataTransferManager transferManager = SystemManager.GetService<IDataTransferManager>();
                // Each download creates its own process, and TransferProcess is overwritten with
                // it before Add and Start.
                TransferProcess = transferManager.CreateTransferProcess();
                transferManager.Add(TransferProcess, transfer);
                // Start comes only after the transfer is in the process; messageHandler is used
                // nowhere else in this method.
                transferManager.Start(TransferProcess, messageHandler);
            }
            // A non-null return has been queued and started; null means nothing was queued.
            return transfer;
        }

        /// <summary>
        /// Checks CanSaveParameterSet and, if saving is possible, queues and starts a save transfer
        /// in the same three steps DoDownload uses. The result says only whether a transfer was
        /// started, not whether the save succeeded.
        /// </summary>
        public bool SaveParameterSets(IDevice device, ITransferMessageHandler messageHandler)
        {

            saveParameterSet = SystemManager.GetService<ISaveParameterSet>();
            // When saving is not possible nothing is queued and false is returned; TransferProcess
            // keeps its previous value.
            if (saveParameterSet.CanSaveParameterSet(device))
            {
                var saveParameterSetTransfer = saveParameterSet.GetSaveParameterSetTransfer(device);
                IDataTransferManager transferManager = SystemManager.GetService<IDataTransferManager>();
                TransferProcess = transferManager.CreateTransferProcess();
                transferManager.Add(TransferProcess, saveParameterSetTransfer);
                transferManager.Start(TransferProcess, messageHandler);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the codes of the selected parameter groups from the device description; None
        /// returns an empty list without reading the description.
        /// </summary>
        private static ReadOnlyCollection<ParameterId> HandleMotorCommunicationParameters(IDevice device,
            MotorCommuncationParameterSelection parameterSectionMotorCommunnication, OldStyleLogFile logFile
            )
        {
            // Codes are collected here and returned wrapped read-only, so DoDownload can only test
            // membership.
            var parameterToIgnore = new List<ParameterId>();

            if (parameterSectionMotorCommunnication ==
                MotorCommuncationParameterSelection.None)
            {
                return new ReadOnlyCollection<ParameterId>(parameterToIgnore);
            }

            // Reads the same device description source that IsDrivePlc uses.
            LXDDevice lxdData = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
            // Both groups are looked up even if only one is needed; a device description without
            // either group would fail in the loop that uses it.
            LXDParameterGroup motorParameterGroup = lxdData.ParameterGroupList.GetParameterGroup("MotorParameters");
            LXDParameterGroup communicationParameterGroup =
                lxdData.ParameterGroupList.GetParameterGroup("PCCommunicationParameters");

            // For WithoutMotorCommunication, a code present in both groups is added twice, which
            // changes nothing for the Contains checks in DoDownload.
            switch (parameterSectionMotorCommunnication)
            {
                case MotorCommuncationParameterSelection.WithoutMotorCommunication:
                    logFile.WriteLogLineInternalInfo(LogidParametertransfer,
                                    Resources.Texts.MotorAndCommunicationParametersNotLoaded, 0);
                    foreach (var codeRef in communicationParameterGroup.Codes)
                    {
                        // Each entry is a CodeId from code number and subcode, so every subcode of
                        // a code is listed separately.
                        parameterToIgnore.Add(new CodeId(codeRef.Number, codeRef.SubCode));
                    }

                    foreach (var codeRef in motorParameterGroup.Codes)
                    {
                        parameterToIgnore.Add(new CodeId(codeRef.Number, codeRef.SubCode));
                    }

                    break;
                case MotorCommuncationParameterSelection.WithoutCommunication:
                    logFile.WriteLogLineInternalInfo(LogidParametertransfer,
                      Resources.Texts.CommunicationParametersNotLoaded, 0);
                    foreach (var codeRef in communicationParameterGroup.Codes)
                    {
                        parameterToIgnore.Add(new CodeId(codeRef.Number, codeRef.SubCode));
                    }

                    break;
                case MotorCommuncationParameterSelection.WithoutMotor:
                    logFile.WriteLogLineInternalInfo(LogidParametertransfer,
                        Resources.Texts.MotorParametersNotLoaded, 0);
                    foreach (var codeRef in motorParameterGroup.Codes)
                    {
                        parameterToIgnore.Add(new CodeId(codeRef.Number, codeRef.SubCode));
                    }

                    break;
            }

            return new ReadOnlyCollection<ParameterId>(parameterToIgnore);
        }

        /// <summary>
        /// Decides from the encoded type in the software identification of the device description.
        /// A device without a description counts as not being a drive PLC.
        /// </summary>
        public static bool IsDrivePlc(IDevice device)
        {
            LXDDevice lxd = SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
            if (lxd == null)
                return false;
            var product = lxd.Identity.LanrovelSoftwareIdentification.EncodedType;

            try
            {
                // Matches only when the type code starts "93", continues "91" and has "I" at index
                // 4, case-insensitive; a code shorter than five characters makes Substring throw
                // and is answered as false below.
                if (string.Compare(product.Substring(0, 2), "93", StringComparison.OrdinalIgnoreCase) == 0 &&
                    string.Compare(product.Substring(4, 1), "I", StringComparison.OrdinalIgnoreCase) == 0 &&
                    string.Compare(product.Substring(2, 2),"91", StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Example: channel "CAN 1", connection "N/3" and parameter "C11" give "CAN 1.N3.C11". An
        /// empty part comes back null from BuildDataBaseConformString, which String.Format writes
        /// as empty, giving for instance "CAN 1..C11".
        /// </summary>
        public static string CreateHandle(IConnection connection, IParameter parameter)
        {
           
                // The handle is channel, connection and parameter joined with dots; the dots come
                // from the format and are stripped from the parts, so a part cannot add another
                // separator.
                return String.Format(CultureSettings.RegionalSettings, "{0}.{1}.{2}",
                    BuildDataBaseConformString(connection.Channel.Name),
                    BuildDataBaseConformString(connection.Id),
                    BuildDataBaseConformString(parameter.Id.ToString()));
        }

        /// <summary>
        /// Gives the same handle as the IParameter overload whenever parameterId equals
        /// parameter.Id.ToString().
        /// </summary>
        public static string CreateHandle(IConnection connection, string parameterId)
        {
         
                return String.Format(CultureSettings.RegionalSettings, "{0}.{1}.{2}",
                    BuildDataBaseConformString(connection.Channel.Name),
                    BuildDataBaseConformString(connection.Id),
                    BuildDataBaseConformString(parameterId));
        }

        /// <summary>
        /// Turns a node name that begins with its parameter id into a bracketed form. The match is
        /// ordinal, so case must agree: "c00011 Speed" with id "C00011" comes back unchanged.
        /// </summary>
        public static string ExtendDisplayName(string nodeName, string nodeParameterId)
        {
            // A null or empty nodeName comes back as it was, and an empty id leaves the name
            // untouched.
            if (string.IsNullOrEmpty(nodeName) || string.IsNullOrEmpty(nodeParameterId))
            {
                return nodeName;
            }

            // Example: name "C00011 Speed" with id "C00011" becomes "[C00011] - Speed". A name
            // that is just the id, or does not start with it, comes back unchanged.
            if (nodeName.StartsWith(nodeParameterId, StringComparison.Ordinal))
            {
                string tempDisplayName = nodeName.Substring(nodeParameterId.Length);
                if (string.IsNullOrEmpty(tempDisplayName))
                {
                    return nodeName;
                }

                // Only the remainder is trimmed, so "C00011   Speed" also gives "[C00011] -
                // Speed".
                return "[" + nodeParameterId + "] - " + tempDisplayName.Trim();
            }
            
            return nodeName;
        }

        /// <summary>
        /// Keeps only ASCII letters, digits, colon, space and hyphen, so "C11/1" becomes "C111".
        /// Null or empty input gives null.
        /// </summary>
        public static string BuildDataBaseConformString(string input)
        {
            // Empty input gives null rather than an empty string, and CreateHandle writes that as
            // an empty part.
            if (string.IsNullOrEmpty(input))
                return null;
            try
            {     
                // The hyphen sits last in the character class, so it is taken literally; placed
                // between two characters it would form a range. Letters outside ASCII are removed
                // as well: "Motor ä1" becomes "Motor 1".
                return Regex.Replace(input, @"[^a-zA-Z0-9: -]", String.Empty);
            }
            catch (OutOfMemoryException)
            {
                // On OutOfMemoryException the input is returned unfiltered, so in that case a dot
                // or any other character can stay in the result.
                return input;
            }
        }
    }
	#pragma warning restore
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace Lanrovel.Model.Firmware
{
    /// <summary>
    /// Indicates the type of check which has to be performed for a code
    /// </summary>
    public enum CheckType
    {
        /// <summary>
        /// No additional check is required
        /// </summary>
        None,

        /// <summary>
        /// The data have to be equal to a specific string
        /// </summary>
        StringEqual,

        /// <summary>
        /// The data have to be equal to a specific value
        /// </summary>
        IntEqual,

        /// <summary>
        /// The data have to be equal to a specific bitfield
        /// </summary>
        BitAnd,

        /// <summary>
        /// The data contains a specific value
        /// </summary>
        Contains,

        /// <summary>
        /// The data have NOT to be equal to a specific bitfield
        /// </summary>
        NotBitAnd,

        /// <summary>The names the download strategies and the firmware provider use for the checks above.</summary>
        Integer = IntEqual,

        EqualsValue = IntEqual,

        String = StringEqual,

        And = BitAnd,

        AndValue = BitAnd,

        NotAnd = NotBitAnd,

        ContainsString = Contains,
    }

    /// <summary>
    /// Describes the meaning of the description
    /// </summary>
    public enum CodeDescriptionTag
    {
        /// <summary>
        /// No specific meaning
        /// </summary>
        None,

        /// <summary>
        /// The description indicates a product type key, which has to be compared with the device
        /// </summary>
        TypeKey,

        /// <summary>
        /// The description indicates a product version, which has to be compared with the device
        /// </summary>
        Version,

        /// <summary>
        /// The description indicates a device name, which has to be compared with the device
        /// </summary>
        DeviceName,

        /// <summary>
        /// The description indicates a module type key, which has to be compared with the device
        /// </summary>
        ModuleTypeKey,

        /// <summary>
        /// The description indicates a module version, which has to be compared with the device
        /// </summary>
        ModuleVersion,

        /// <summary>
        /// The description indicates a hardware revision, which has to be compared with the device
        /// </summary>
        HardwareRevision,

        /// <summary>
        /// The description indicates a memory available, which has to be compared with the device
        /// </summary>
        MemoryAvailable,

        /// <summary>
        /// The description indicates a required ethernet version, which has to be compared with the device module version
        /// </summary>
        RequiredEthernetVersion,

        /// <summary>
        /// The description indicates a type key, which has to be compared with the device. This type key is an alternative.
        /// If both type key nodes are contained, one has to be resolved.
        /// </summary>
        TypeKeyAlternative,

        /// <summary>
        /// The description indicates if a controller inhibit has to be set
        /// </summary>
        CheckControllerInhibit,

        /// <summary>
        /// The description indicates if a PLC stop has to be set
        /// </summary>
        CheckPlcStop,

        OpticalTrackingTime,

        OpticalTrackingStart,

        /// <summary>The hardware revision under the name the download checks use.</summary>
        HwVersion = HardwareRevision,

        VariantName,

        MciTypeKey,

        MciEthernetModuleVersion,

        EthernetModuleVersion,

        FirmwareVersionSD,

        FileAreaAllDownloaded,

        ControllerInhibitSource,

        ControllerInhibitSourceRegLevel,

        DataMediumStorageType,

        DeviceType,

        FirmwareVersionOnFieldbusModule,

        MpeNameplateData,

        NameplateCodeAsciiCharacters,

        NameplateCodeModelVersions,

        NameplateData,

        ProductTypeCode,

        StartStopOpticalTransfer,

        StartTransitionTransfer,

        StaticProductIdentification,
    }

    /// <summary>
    /// Kinds of value a connection attempt can return.
    /// </summary>
    public enum ConnectionResultType
    {
        Address,
        User,
        AuthenticateObject,
        AdditionalData,

        /// <summary>The password a connection logged on with, for later connections.</summary>
        Password,

        /// <summary>The key file a connection logged on with.</summary>
        KeyFile,

        /// <summary>The configuration data handed to the device with the firmware.</summary>
        ConfigurationDataStream,

        /// <summary>The names the OS loader's strategies use for the address and the user.</summary>
        LastIpAddress = Address,
        GatewayIpAddressOrPort = Address,
        UserName = User,
    };

    /// <summary>
    /// Error codes for the firmware download
    /// </summary>
    public enum FirmwareDownloadError
    {
        #region Public constants
        /// <summary>
        /// The version did not change after the firmware download
        /// </summary>
        EVersionAfterDownloadCheck = -501,

        /// <summary>
        /// Error loading to removable device on 9400
        /// </summary>
        ELoadingToRemovableDevice = -500,

        /// <summary>
        /// On 9400 a removable device has the error that not all files could be deleted before downloading to the device
        /// </summary>
        ERemovableDeviceNotEmpty = -499,

        /// <summary>
        /// Error failed to locate target directory path of removable device
        /// </summary>
        EDataMediaOrTargetDirNotFound = -498,

        /// <summary>
        /// Error active internal programming aboreted by user request
        /// </summary>
        EInternalProgrammingAborted = -450,

        /// <summary>
        /// Error connecting using sftp
        /// </summary>
        EConnectingSftp = -420,

        /// <summary>
        /// Error transferring file using sftp
        /// </summary>
        ESftpLoadFile = -419,

        /// <summary>
        /// Retrieved connection parameters but can't reconnect within timeout
        /// </summary>
        ErrorReconnectTimeout = -418,

        /// <summary>
        /// Transferring file using ftp
        /// </summary>
        EFtpLoadFile = -400,

        /// <summary>
        /// No ftp transfer involved but user did not receive log messages of the internal programming
        /// process due to whichever reasons
        /// </summary>
        EReadInternalProgrammingStatus = -399,

        /// <summary>
        /// Start of internal programming failed
        /// </summary>
        EStartInternalProgramming = -398,

        /// <summary>
        /// Error connecting using ftp
        /// </summary>
        EConnectingFtp = -397,

        /// <summary>
        /// Retrieved in some way an invalid value after sending the read code codeInternalProgrammingGoBackToStep1
        /// </summary>
        EInvalidValueFromCommandCode = -396,

        /// <summary>
        /// The internal programming is still running after the timeout period
        /// </summary>
        EReadInternalProcessStatus = -395,

        /// <summary>
        /// A .net Exception was caught in one of the DDCMP Dtm / SLL Dtm / FtdiDll functions.
        /// </summary>
        Exception = -300,

        /// <summary>
        /// The configuration file is incomplete and can not be transferred to the device
        /// </summary>
        EConfigIncomplete = -250,

        /// <summary>
        /// Common value. No more exact error could be found.
        /// A problem occured with the DDCMP SLL DLL. No description is available.
        /// </summary>
        EDdcmpSllDllCommonError = -201,

        /// <summary>
        /// Offset for errors from the DDCMP SLL DLL
        /// </summary>
        EDdcmpSllDllErrorOffset = -200,

        /// <summary>
        /// The firmware file is not suitalbe for the connected device
        /// (Marriage failed on the I-controller device, system bus and option unit do not match)
        /// </summary>
        EFirmwareIDeviceMismatch = -119,

        /// <summary>
        /// An error occured while trying to connect to the FPGA
        /// </summary>
        EConnectFpga = -118,

        /// <summary>
        /// An error occured while trying to connect to the EEPROM
        /// </summary>
        EConnectEeprom = -117,

        /// <summary>
        /// An error occured while trying to connect to the option unit
        /// </summary>
        EConnectOptionUnit = -116,

        /// <summary>
        /// The drive neither returns an ACK nor a NAK
        /// </summary>
        EReceivingNotAcknowledged = -115,

        
        /// <summary>
        /// The bootloader software does not match to the drive application software (only mutli axis params)
        /// </summary>
        EBootLoaderFirmwareMismatch = -114,

        /// <summary>
        /// Wrong MCI index
        /// </summary>
        EWrongMciIndex = -113,

        /// <summary>
        /// MCI1 has no configuration terminal. Therefore, the MCI1 can not be connected
        /// </summary>
        EConnectMci1NoConfig = -112,

        /// <summary>
        /// Connect to MCI1 failed
        /// </summary>
        EConnectMci1 = -111,

        /// <summary>
        /// An error occured while trying to connect to the base unit
        /// </summary>
        EConnectBu = -110,

        /// <summary>
        /// An error occured while trying to connect to the application
        /// </summary>
        EConnectCu = -109,

        /// <summary>
        /// Error getting data of the devices
        /// </summary>
        EGetDeviceData = -108,

        /// <summary>
        /// Error erasing a retain flag
        /// </summary>
        EEraseRetain = -107,
        
        /// <summary>
        /// Error in the marriage of base unit and control unit
        /// </summary>
        EBuCuMarriage = -106,

        /// <summary>
        /// CU2 has no configuration terminal. Therefor the CU2 can not be connected.
        /// </summary>
        EConnectCu2NoConfig = -105,

        /// <summary>
        /// An error occured while trying to connect to the second application
        /// </summary>
        EConnectCu2 = -104,

        /// <summary>
        /// The eeprom is not readable
        /// </summary>
        EEepromNotReadable = -103,

        /// <summary>
        /// A non Lanrovel adaptor is connected
        /// </summary>
        ENonLanrovelAdaptor = -102,

        /// <summary>
        /// Adaptor is not supplied from device
        /// </summary>
        EAdaptorNotSuppliedFromDev = -101,

        /// <summary>
        /// An error occured while trying to connect to the diagnosis adaptor
        /// </summary>
        EConnectDiagnosisAdaptor = -100,

        /// <summary>
        /// No diagnosis adaptor is connected at the moment
        /// </summary>
        ENoDiagnosisAdaptorConnected = -99,

        /// <summary>
        /// An error occured while pointer is allocated with length getInformation.
        /// </summary>
        EDevPtrAllocationFailed = -98,

        /// <summary>
        /// An error occured while trying to connect to the diagnosis adaptor at 9400
        /// </summary>
        EFtdiListDeviceFailed = -97,

        /// <summary>
        /// An error occured while trying to open the selected sll file.
        /// </summary>
        EUpdateSllFileOpen = -96,

        /// <summary>
        /// An error occured while trying to determine the size of the file.
        /// </summary>
        EUpdateSllFileSize = -95,

        /// <summary>
        /// An error occured while trying to determine the version of the installed sll.
        /// </summary>
        EGetSllVersionIsRamNak = -94,

        /// <summary>
        /// An error occured while trying to check the version of the ram sll.
        /// </summary>
        EWriteCmdGetSllIsRamVersion = -93,

        /// <summary>
        /// An error occured while trying to restart in hbr at 9400.
        /// </summary>
        ERestartHbrNak = -92,

        /// <summary>
        /// An error occured while trying to copy the ram sll to mmeeprom at 9400.
        /// </summary>
        ECopyToMmeepromNak = -91,

        /// <summary>
        /// An error occured due to incomplete queues.
        /// </summary>
        EQueuesNotEmpty = -90,

        /// <summary>
        /// An error occured while trying to set CTS handshake.
        /// </summary>
        ESetFlowCtrl = -89,

        /// <summary>
        /// An error occured while trying to restart in flashsize at 9400.
        /// </summary>
        ERestartInFlashSize = -88,

        /// <summary>
        /// An error occured while trying to restart in flash at 9400.
        /// </summary>
        ERestartInFlashNak = -87,

        /// <summary>
        /// An error occured while trying to retrieve the firmware file size.
        /// </summary>
        EFirmwareSize = -86,

        /// <summary>
        /// An error occured while trying to open the firmware file.
        /// </summary>
        EFirmwareOpen = -85,

        /// <summary>
        /// The firmware file is larger than the flash size.
        /// </summary>
        EFirmwareLargerThanFlash = -84,

        /// <summary>
        /// An error occured while trying to send the flash size.
        /// </summary>
        EDownloadCmdProgramFlashSize = -83,

        /// <summary>
        /// An error occured while trying to receive the flash result.
        /// </summary>
        EDownloadFlashResult = -82,

        /// <summary>
        /// An error occured while calculating the checksum or the checksum is incorrect.
        /// </summary>
        EDownloadChecksum = -81,

        /// <summary>
        /// The expected firmware bytes since the last checksum differs from the file size since the last checksum.
        /// </summary>
        EDownloadChecksumSize = -80,

        /// <summary>
        /// An error occured while trying to read the specified section of the firmware file.
        /// </summary>
        EDownloadReadChecksumFailed = -79,

        /// <summary>
        /// An error occured while trying to write data.
        /// </summary>
        EDownloadWriteData = -78,

        /// <summary>
        /// An error occured while trying to retrieve the flashsize NAK.
        /// </summary>
        EDownloadCmdProgramFlashNak = -77,

        /// <summary>
        /// An error occured while trying to retrieve the result of the flashsize.
        /// </summary>
        EDownloadCmdProgramFlashNoResult = -76,

        /// <summary>
        /// An error occured while trying to retrieve the flashsize result size.
        /// </summary>
        EDownloadCmdProgramFlashFailed = -75,

        /// <summary>
        /// An error occured while trying to retrieve the installed sll version. NAK
        /// </summary>
        EGetSllVersionNak = -74,

        /// <summary>
        /// An error occured while trying to retrieve an unexpected result.
        /// </summary>
        EGetSllVersionUnknown = -73,

        /// <summary>
        /// An error occured while trying to retrieve the sll ram version. NAK
        /// </summary>
        ELoadInRamNak = -72,

        /// <summary>
        /// An error occured while trying to retrieve an unexpected result.
        /// </summary>
        ELoadInRamUnknown = -71,

        /// <summary>
        /// An error occured while trying to disable the protection of the boot sector.
        /// </summary>
        EEraseBootSecProtect = -70,

        /// <summary>
        /// An error occured while trying to retrieve the state of the flash erasing.
        /// </summary>
        EEraseFlashGetState = -69,

        /// <summary>
        /// An error occured while trying to write to the created file.
        /// </summary>
        EFileWriteFailed = -68,

        /// <summary>
        /// An error occured while trying to read from the created file.
        /// </summary>
        EFileReadFailed = -67,

        /// <summary>
        /// An error occured while trying to set the timeout of the connection.
        /// </summary>
        EFtdiSetCommunicationTimeout = -66,

        /// <summary>
        /// The opening of the DDCMP installation file failed
        /// </summary>
        EDdcmpInstallOpen = -65,

        /// <summary>
        /// Ddcmp is not running. Running state has not been received.
        /// </summary>
        EDdcmpRunningState = -64,
        
        /// <summary>
        /// Ftdi.dll is not loaded a DllNotFoundException exception has occured
        /// </summary>
        EDdcmpFtdiDllNotLoaded = -63,

        /// <summary>
        /// DDCMP.dll is not loaded a DllNotFoundException exception has occured
        /// </summary>
        EDdcmpDdcmpDllNotLoaded = -62,

        /// <summary>
        /// No firmware file in the *.lfw archive file was selected. Download of the *.lfw archive file
        /// is now started without firmware.
        /// </summary>
        ENoFirmwareInLfwSelected = -61,

        /// <summary>
        /// Erasing the external flash has failed.
        /// </summary>
        EEraseExtFlash = -60,

        /// <summary>
        /// Erasing the internal flash has failed.
        /// </summary>
        EEraseIntFlash = -59,

        /// <summary>
        /// The firmware file is not suitalbe for the connected device
        /// (device ID mismatch)
        /// </summary>
        EFirmwareDeviceMismatch = -58,
        /// <summary>
        /// SLL.dll is not loaded a DllNotFoundException exception has occured
        /// </summary>
        EDdcmpSllDllNotLoaded = -57,

        /// <summary>
        /// Error in fix code section while sending read code code request
        /// </summary>
        EReadCodeRequest = -56,

        /// <summary>
        /// Error in fix code section while checking read code code response
        /// </summary>
        EReadCodeResponse = -55,

        /// <summary>
        /// Error in fix code section while sending write code code request
        /// </summary>
        EWriteCodeRequest = -54,

        /// <summary>
        /// Error in fix code section while checking write code code response
        /// </summary>
        EWriteCodeResponse = -53,

        /// <summary>
        /// Error in fix code section no particular information at which step
        /// </summary>
        EErrorInCodeSection = -52,

        /// <summary>
        /// Error while trying to disconnect from target diagnosis adaptor
        /// </summary>
        EDdcmpDisconnectDiagnosisClient = -51,

        /// <summary>
        /// DDCMP does not reach download mode
        /// </summary>
        EDdcmpReachDownloadMode = -50,

        /// <summary>
        /// Error while setting the timeouts
        /// </summary>
        ESetTimeouts = -49,

        /// <summary>
        /// Error while sending a message or response
        /// </summary>
        ErrorSendingData = -45,

        /// <summary>
        /// Error while sending the device information codes of the drive.
        /// </summary>
        ErrorInsertDownloadInformationCodes = -44,

        /// <summary>
        /// Error while sending the response to the device id request
        /// </summary>
        ErrorSendResponseDeviceIdCheck = -43,

        /// <summary>
        /// Error while sending the request to check the device id
        /// </summary>
        ErrorCheckDeviceId = -42,

        /// <summary>
        /// Error while sending the response to the manufacturer id request
        /// </summary>
        ErrorSendResponseManufacturerIdCheck = -41,

        /// <summary>
        /// Error while sending the request to check the manufacturer id
        /// </summary>
        ErrorCheckManufacturerId = -40,

        /// <summary>
        /// Error while sending the response to the ctrl card check
        /// </summary>
        ErrorSendResponseCtrlCardCheck = -39,

        /// <summary>
        /// Error while sending the request to check the ctrl card
        /// </summary>
        ErrorCheckCtrlCard = -38,

        /// <summary>
        /// The given firmware file could not be opened. For some reason this is not possible  
        /// </summary>
        ErrorOpenFile = -37,

        /// <summary>
        /// The maximum amount of retries is reached for the current download step. but it had still an error
        /// </summary>
        ErrorMaxError = -36,

        /// <summary>
        /// Error while getting the next block amount for the firmware file
        /// </summary>
        ErrorReadHighActBlock = -35,

        /// <summary>
        /// Error while getting the next block amount for the firmware file
        /// </summary>
        ErrorReadLowActBlock = -34,

        /// <summary>
        /// Download has 0 blocks
        /// </summary>
        ErrorNoBlocks = -33,

        /// <summary>
        /// Error while reading the response of the new baud rate
        /// </summary>
        ErrorReadAcknowledgeNewBaudRate = -32,

        /// <summary>
        /// Error while sending the new baud rate
        /// </summary>
        ErrorSendAcknowledgeNewBaudRate = -31,

        /// <summary>
        /// Error while reading the flash response
        /// </summary>
        ErrorReadFlashAcknowledge = -30,

        /// <summary>
        /// Error while sending the new baudindex
        /// </summary>
        ErrorSendBaudIndex = -28,

        /// <summary>
        /// Error while reading the new baudindex
        /// </summary>
        ErrorReadBaudIndex = -27,

        /// <summary>
        /// Error while reading the cfg file
        /// </summary>
        ErrorReadCfgFile = -26,

        /// <summary>
        /// The given firmware file is shorter than the specified amount of bytes. The file needs to be bigger or equal to this size.
        /// </summary>
        ErrorBinFileSizeIncorrect = -25,

        /// <summary>
        /// Error changing the baud rate
        /// </summary>
        ErrorChangeBaudRate = -24,

        /// <summary>
        /// Error while sending the new block size
        /// </summary>
        ErrorSendHighBlockSize = -23,

        /// <summary>
        /// Error while sending the next block amount for the firmware file
        /// </summary>
        ErrorSendLowBlockSize = -22,

        /// <summary>
        /// The given firmware bin file could not be opened. For some reason this is not possible  
        /// </summary>
        ErrorOpenBinFile = -21,

        /// <summary>
        /// The given lfw file could not be opened. For some reason this is not possible  
        /// </summary>
        ErrorOpenLfw = -20,

        /// <summary>
        /// FlashIDBlock is incorrect, so we can't load Bin or Sll into device.
        /// </summary>
        ErrorFlashIdBlockIncorrect = -19,

        /// <summary>
        /// The reading of the BlockId failed
        /// </summary>
        ErrorReadBlockId = -18,

        /// <summary>
        /// Error while expecting the received flash erase to succeed
        /// </summary>
        ErrorClearFlash = -17,

        /// <summary>
        ///  Error while expecting the received execution of adjuster.klp to succeed
        /// </summary>
        ErrorSendExLoaderTwo = -16,

        /// <summary>
        ///  Error while expecting the received execution of exloader.klp to succeed
        /// </summary>
        ErrorSendExLoader = -15,

        /// <summary>
        /// Error while expecting the received execution of preloader.klp to succeed
        /// </summary>
        ErrorSendPreLoader = -14,

        /// <summary>
        /// Is thrown if there is a mismatch between the received and the calculated CRC
        /// </summary>
        ErrorCrcMismatch = -13,

        /// <summary>
        /// Is thrown if don't find crc file for firmware
        /// </summary>
        ErrorOpenCrc = -12,

        /// <summary>
        /// Is thrown if user stops download process
        /// </summary>
        UserAbort = -11,

        /// <summary>
        /// Is thrown if don't open firmware file
        /// </summary>
        ErrorOpenFirmware = -10,

        /// <summary>
        /// No error has occured.
        /// </summary>
        None = 0,
        #endregion

        /// <summary>The names the OS loader's strategies use for the errors above.</summary>
        ConnectionNotPossible = EConnectingFtp,
        FileTransferFailStatus = EFtpLoadFile,
        DownloadFaildInternalProgrammingToStart = EStartInternalProgramming,
        DownloadFaildInternalProgramming = EReadInternalProgrammingStatus,
        InternalProgrammingRun = EReadInternalProcessStatus,
        UnexpectedIpDownloadChainResult = EInvalidValueFromCommandCode,

        /// <summary>
        /// Steps of the device's internal programming, logged as they start (not errors).
        /// </summary>
        CheckTransmissionStatus = 1,
        ResetDeviceStatus = 2,
        ActivateConfigurationStatus = 3,
    }

    /// <summary>
    /// Determines to which phase of the programming a log statement belongs
    /// </summary>
    public enum FirmwareDownloadErrorClass
    {
        /// <summary>
        /// Log phases numbered 1 to 12 in download order; LogExtended at 99 stays outside that run.
        /// </summary>
        LogConnectedToDiagnosisAdaptor = 1,
        LogReachedDownloadMode = 2,
        LogConnectToDevice = 3,
        LogPrepareLoadSll = 4,
        LogSllLoaded = 5,
        LogEraseFlash = 6,
        LogPrepareLoadBin = 7,
        LogBinLoaded = 8,
        LogRestartInFlash = 9,
        LogFinishDownload = 10,
        LogFtpTransfer = 11,
        LogInternalProgramming = 12,
        LogExtended = 99,

        /// <summary>
        /// Unknown, no error class specified
        /// </summary>
        None = 0
    }

    /// <summary>
    /// Describes the content of the info field
    /// </summary>
    public enum FirmwareDownloadInfoId
    {
        /// <summary>
        /// Values 48, 49, 52 to 59 and 74 to 79 are not assigned.
        /// </summary>
        None = 0,
        HardwareId = 1,
        ControllerId = 2,

        SendPreLoader = 3,
        SendExLoader = 4,
        DownloadInfo1 = 5,
        DownloadInfo2 = 6,
        DownloadInfo3 = 7,
        CheckFlashId1 = 8,
        CheckFlashId2 = 9,
        SllDllName = 10,
        SllDllVersion = 11,
        FirmwareFile = 12,

        /// <summary>
        /// i700
        /// </summary>
        BootLoaderVersionCu = 13,

        /// <summary>
        /// i700
        /// </summary>
        BootLoaderVersionBu = 14,
        /// <summary>
        /// i700 
        /// </summary>
        BootLoaderVersionSecondCu = 15,

        /// <summary>
        /// i700
        /// </summary>
        BootLoaderVersionMci1 = 16,

        /// <summary>
        /// i700
        /// </summary>
        CommunicationInitCu = 17,

        /// <summary>
        /// i700
        /// </summary>
        CommunicationInitBu = 18,

        /// <summary>
        /// i700
        /// </summary>
        CommunicationInitSecondCu = 19,

        /// <summary>
        /// i700
        /// </summary>
        CommunicationInitMci1 = 20,

        /// <summary>
        /// i700
        /// </summary>
        LastErrorCu = 21,

        /// <summary>
        /// i700
        /// </summary>
        LastErrorBu = 22,

        /// <summary>
        /// i700
        /// </summary>
        LastErrorSecondCu = 23,

        /// <summary>
        /// i700
        /// </summary>
        LastErrorMci1 = 24,

        /// <summary>
        /// i700
        /// </summary>
        CheckCuSuccess = 25,

        /// <summary>
        /// i700
        /// </summary>
        CheckBuSuccess = 26,

        /// <summary>
        /// i700
        /// </summary>
        CheckSecondCuSuccess = 27,

        /// <summary>
        /// i700
        /// </summary>
        CheckMci1Success = 28,

        /// <summary>
        /// i700
        /// </summary>
        RestartCu = 29,

        /// <summary>
        /// i700
        /// </summary>
        RestartBu = 30,

        /// <summary>
        /// i700
        /// </summary>
        RestartSecondCu = 31,

        /// <summary>
        /// i700
        /// </summary>
        RestartMci1 = 32,

        /// <summary>
        /// i700
        /// </summary>
        RestartCuSuccess = 33,

        /// <summary>
        /// i700
        /// </summary>
        RestartBuSuccess = 34,
        
        /// <summary>
        /// i700 i300
        /// </summary>
        DownloadSuccess = 35,

        /// <summary>
        /// i700
        /// </summary>
        PrepareEraseFlash = 36,

        /// <summary>
        /// i700
        /// </summary>
        StartProgramming = 37,

        /// <summary>
        /// i700
        /// </summary>
        StartDownload = 38,

        /// <summary>
        /// i700
        /// </summary>
        ProgrammingFlashCompleted = 39,

        /// <summary>
        /// i700
        /// </summary>
        ApplicationNoMatch = 40,

        /// <summary>
        /// i700
        /// </summary>
        FlashId1NoMatch = 41,

        /// <summary>
        /// i700
        /// </summary>
        FlashId2NoMatch = 42,

        /// <summary>
        /// i700
        /// </summary>
        LoadInternalCuFirmware = 43,

        /// <summary>
        /// i700
        /// </summary>
        LoadExternalCuFirmware = 44,

        /// <summary>
        /// i700
        /// </summary>
        LoadBuFirmware = 45,

        /// <summary>
        /// i700
        /// </summary>
        LoadSecondCuFirmware = 46,

        /// <summary>
        /// i700
        /// </summary>
        LoadMciFirmware = 47,

        
        /// <summary>
        /// i700
        /// </summary>
        SendFirmwareFile = 50,

        /// <summary>
        /// i700
        /// </summary>
        SendConfigurationFile = 51,

        /// <summary>
        /// i700
        /// </summary>
        BootLoaderVersionOptionUnit = 60,

        /// <summary>
        /// i700
        /// </summary>
        CommunicationInitOptionUnit = 61,

        /// <summary>
        /// i700
        /// </summary>
        LastErrorOptionUnit = 62,

        /// <summary>
        /// i700
        /// </summary>
        CheckOptionUnitSuccess = 63,

        /// <summary>
        /// i700
        /// </summary>
        RestartOptionUnit = 64,

        /// <summary>
        /// i700
        /// </summary>
        RestartOptionUnitSuccess = 65,

        /// <summary>
        /// i700
        /// </summary>
        LoadOptionUnitFirmware = 66,

        /// <summary>
        /// i700 i300
        /// </summary>
        LoadIoMcuFirmware = 67,

        /// <summary>
        /// i300 
        /// </summary>
        CommunicationInitEeprom = 68,

        /// <summary>
        /// i300
        /// </summary>
        CommunicationInitFpga = 69,

        /// <summary>
        /// i300
        /// </summary>
        LoadFpgaFirmware = 70,

        /// <summary>
        /// i300
        /// </summary>
        CheckFpgaSuccess = 71,

        /// <summary>
        /// i300
        /// </summary>
        RestartEeprom = 72,

        /// <summary>
        /// i300
        /// </summary>
        RestartFpga = 73,

        /// <summary>
        /// i300 i550 
        /// </summary>
        TransferFileToDevice = 80,

        /// <summary>
        /// i300 i550
        /// </summary>
        StartInternalProgramming = 81,

        /// <summary>
        /// i300 i550
        /// </summary>
        StatusOfInternalProgramming = 82,

        /// <summary>
        /// i300 i550
        /// </summary>
        InternalProgrammingResetDevice = 83,

        /// <summary>
        /// i300 i550
        /// </summary>
        InternalProgrammingUploadDeviceLog = 84,

        /// <summary>
        /// i300 i550
        /// </summary>
        CommunicationLostDueToRestart = 85,

        /// <summary>
        /// i300 i550
        /// </summary>
        CommunicationRestoredAfterRestart = 86
    }

    /// <summary>
    /// Numeric values are fixed explicitly, so existing stored or compared values stay valid if
    /// members are reordered.
    /// </summary>
    public enum DataTransferType
    {
        /// <summary>
        /// No file transfer
        /// </summary>
        None = 0,

        /// <summary>
        /// Transfer using ftp
        /// </summary>
        Ftp = 1,

        /// <summary>
        /// Secure ftp is used to transfer a file
        /// </summary>
        Sftp = 2,

        /// <summary>The names the controller download uses: FTP over the socket, SFTP through a file session.</summary>
        DataTransferNoConnect = None,
        DataTransferSocket = Ftp,
        DataTransferFile = Sftp,
    };

    /// <summary>
    /// The first four members take 0 to 3 in order; the error values start at 128, so 129 is Err2
    /// and a version check can test value &gt;= 128.
    /// </summary>
    public enum HwVersion9400
    {
        CHwVersion9400Undefined,
        CHwVersion9400Old,
        CHwVersion9400Rev2,
        CHwVersion9400ExRev3,
        CHwVersion9400Err1 = 128,
        CHwVersion9400Err2,

        /// <summary>The hardware versions a 9400 firmware file is made for, read from its info structure.</summary>
        Unknown = CHwVersion9400Undefined,

        V1_0 = 4,

        V1_1,

        V1_2,

        BF1,

        X,

        /// <summary>The hardware revisions of a device, as the download check reads them.</summary>
        REV_1,

        REV_2,

        REV_3,

        /// <summary>The names the 9400 download gives a device's controller revision, by the firmware version made for it.</summary>
        Undefined = Unknown,
        DevCtrl94Rev1 = V1_1,
        DevCtrl94Rev2 = V1_2,
        DevCtrl94Rev3 = BF1,
    }
    /// <summary>
    /// Encapsulation of the functionaliy to handle the special boot protocol used on 8400s
    /// and 9400s.
    /// </summary>
    [CLSCompliant( false )]
    public interface IBootProtocol8400
    {
        /// <summary>
        /// Timeouts, block sizes and baud rate are unsigned 32-bit, which is why the interface is
        /// not CLS compliant.
        /// </summary>
        IFirmware Firmware { get; }

        UInt32 ClearFlashTimeout { get; }
        UInt32 BootLoaderTimeoutBaseUnit { get; }
        UInt32 BootLoaderTimeoutSecondControlUnit { get; }
        UInt32 BootLoaderTimeoutMci1 { get; }
        UInt32 FlashWriteEndTimeout { get; }

        /// <summary>
        /// Block size, timeouts and baud rate are settable so a download can adjust them while it
        /// runs.
        /// </summary>
        UInt32 BytesPerBlock { get; set; }

        UInt32 BytesPerBlockMci1 { get; }

        UInt32 BytesPerBlockFpga { get; }

        UInt32 ReadTimeout { get; set; }
        UInt32 WriteTimeout { get; set; }

        UInt32 BaudRate { get; set; }

        Boolean IsBootLoader { get; set; }
    }

    public interface IComPortResultHandler
    {
        /// <summary>
        /// Value of the ComPortResultHandler
        /// </summary>
        byte Value { get; }

        /// <summary>
        /// True, if transfer was successfull
        /// </summary>
        Boolean Result { get; }
    }


    public interface IDownloadToController
    {
        /// <summary>
        /// True if the download to controller via ftp is supported for a selected firmware file.
        /// </summary>
        bool DownloadToControllerSupported { get; }

        /// <summary>
        /// Return a list of controller, where the firmware file supports the download via ftp.
        /// </summary>
        Lanrovel.Engineering.IReadOnlyCollection<String> SupportedController { get; }
    }

    [CLSCompliant( false )]
    public interface IExternalBin
    {
        /// <summary>
        /// The raw .bin or .sll file, which is part of the .lfw container
        /// </summary>
        FileInfo RawFirmwareFile { get; }

        /// <summary>
        /// Use Checksum to check the Firmwarefile or not?
        /// </summary>
        Boolean ChecksumCheck { get; }

        /// <summary>
        /// Is external .bin/.sll file is usable for software?
        /// </summary>
        Boolean ExternalBinUsable { get; }

        /// <summary>
        /// User is able to change files there (add/remove/change) -> work on copy
        /// </summary>
        Lanrovel.Engineering.IReadOnlyCollection<IExternalFile> ListOfExternalFiles { get; }

        /// <summary>
        /// summary size of all files
        /// </summary>
        long TotalDataSize { get; }

        /// <summary>
        /// Are the External files usable for software?
        /// </summary>
        bool ExternalFilesUsable { get; }

        /// <summary>
        /// Read string from content file, that is contents + in root has to be first, then it will be saved
        /// as is together with binary data and names of other directories and files, other directories in -folder
        /// first loop, than
        /// </summary>
        String ContentFile { get; }

        /// <summary>
        /// Relative path to a directory from where were the external files read
        /// </summary>
        String RelativeStorePath { get; }

        /// <summary>
        /// use the .fwpacket archive file or (.fwl + folder "Firmware")
        /// </summary>
        bool UseArchive { get; }
    }

    [CLSCompliant(false)]
    public interface IExternalFile
    {
        /// <summary>
        /// from base folder of main -folder -> file object from common library
        /// </summary>
        FileInfo File { get; }

        /// <summary>
        /// Use Checksum to check the Firmwarefile or not?
        /// </summary>
        Boolean ChecksumCheck { get; }

        /// <summary>
        /// is a .fwcontent file, which contain subfiles (marked by .tar/.tar.gz/.gz)
        /// </summary>
        bool IsArchive { get; }

        /// <summary>
        /// Entries inside a package file; only meaningful when IsArchive is true.
        /// </summary>
        Lanrovel.Engineering.IReadOnlyCollection<ExternalArchiveFile> ArchiveFiles { get; }
    }

    /// <summary>
    /// Underling interface for the device firmware type information
    /// </summary>
    [CLSCompliant( false )]
    public interface IFirmware : ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo
    {
        String DeviceFamily { get; }

        String ProductFamily { get; }

        String ProductName { get; }

        /// <summary>
        /// Reads a configuration from a folder and file name and returns it as a string.
        /// </summary>
        String ReadConfig(String path, String fileName);

        /// <summary>
        /// Read and return the Configuration Xml as string
        /// </summary>
        String ReadConfigXml( String fullFileNameXmlConfig, String xmlSchema );

        /// <summary>
        /// True when the build number is shown as part of the release information.
        /// </summary>
        bool UseBuildNumberForReleaseInformation { get; }

        /// <summary>
        /// Dynamically check if required strategy is supported
        /// </summary>
        /// <param name="guidKey">guid of requied functionality</param>
        /// <returns>true: if required functionality exist and supported</returns>
        bool ProvideStrategy( String guidKey );
    }

    [CLSCompliant( false )]
    public interface IFirmware8400 : IFirmware, ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo, IBootProtocol8400,
                                     IMultipleControllerHandling
    {
        /// <summary>
        /// Flash sizes per component, matching the component bitmasks in GeneralFirmwareTypes.
        /// </summary>
        UInt32 FlashSize { get; }
        UInt32 InternalFlashSizeControlUnit { get; }
        UInt32 ExternalFlashSizeControlUnit { get; }
        UInt32 InternalFlashSizeSecondControlUnit { get; }
        UInt32 InternalFlashSizeBaseUnit { get; }
        UInt32 InternalFlashSizeMci1 { get; }
        UInt32 HardwareInterfaceIdControlUnit { get; }
        UInt32 HardwareInterfaceIdBaseUnit { get; }
        UInt32 HardwareInterfaceIdSecondControlUnit { get; }
        UInt32 HardwareInterfaceIdMci1 { get; }
        /// <summary>
        /// Bitmask of components to load, built from the CComp values.
        /// </summary>
        UInt32 SelectDownloadComponents { get; }
        UInt32 BaseUnitRestart { get; set; }
        UInt32 SecondControlUnitRestart { get; set; }

        String MarriageLimitVersion { get; set; }

        String ResetRetainControlSingleLimitVersion { get; set; }

        Boolean HasSecondControlUnit { get; }

        Boolean HasMci1 { get; }

        /// <summary>
        ///   Determines if the actual system is using a MCI (as opposed to a MotoTune)
        /// </summary>
        Boolean IsMci { get; }

        /// <summary>
        ///   Determines if the actual system is using a MoTec (as opposed to a MCI)
        /// </summary>
        Boolean IsMotec { get; }

        int DoSomethingInternalCU { get; set; }

        int DoSomethingExternalCU { get; set; }

        int DoSomethingBU { get; set; }
        int DoSomethingSecondCU { get; set; }
        int DoSomethingMci1 { get; set; }

        /// <summary>
        /// The boot loader is described by its own 8400 firmware object.
        /// </summary>
        IFirmware8400 BootLoader { get; set; }

        /// <summary>
        /// Each Check flag turns on the matching min or max boot loader version bound below it.
        /// </summary>
        bool CheckCUBootLoaderVersion { get; set; }

        int BootLoaderCUMinVersion { get; set; }

        bool CheckBUBootLoaderVersion { get; set; }

        int BootLoaderBUMinVersion { get; set; }

        bool CheckMciBootLoaderVersion { get; set; }

        int BootLoaderMciMinVersion { get; set; }

        bool CheckCuBootLoaderMaxVersion { get; set; }

        int BootLoaderCuMaxVersion { get; set; }

        bool CheckBuBootLoaderMaxVersion { get; set; }

        int BootLoaderBuMaxVersion { get; set; }

        bool CheckMciBootLoaderMaxVersion { get; set; }

        int BootLoaderMciMaxVersion { get; set; }
    }

    /// <summary>
    /// FirmwareInformations for 9400
    /// </summary>
    [CLSCompliant( false )]
    public interface IFirmware9400 : IFirmware, ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo
    {
        String ApplicationVariant { get; }
        /// <summary>
        /// Byte offset of the info struct within the firmware binary.
        /// </summary>
        UInt32 InfoStructOffset { get; }
        UInt32 InternalSramSize { get; }
        UInt32 FlashSize { get; }
        UInt32 BootSectorEnd { get; }
        UInt32 UsesVariants { get; }
        UInt32 HideRevisions { get; }

        string Rev1File { get; }

        string Rev2File { get; }

        IDictionary<UInt32, String> RevisionList { get; }

        int DisplayTogetherWith { get; }

        /// <summary>
        /// Is every revision known from -> object with text and data form <see cref="byte"/>
        /// </summary>
        Lanrovel.Engineering.ReadOnlyCollection<UInt32> GetPossibleText4Version( String version );

        /// <summary>
        /// Get the text display for the dropbox with the revisions
        /// </summary>
        /// <param name="no">Number of the revision</param>
        /// <returns>Text displayed in the dropbox</returns>
        String GetDisplayText( UInt32 no );

        /// <summary>
        /// HW-Version -> the values are from type <see cref="HwVersion9400"/>
        /// </summary>
        HwVersion9400 HwVersion { get; }

        /// <summary>
        /// With the given hardwareId string returns the specific version
        /// </summary>
        /// <param name="hardwareId"></param>
        /// <returns></returns>
        HwVersion9400 HwVersionFromDeviceValue( String hardwareId );

        /// <summary>
        /// read binary data from the current firmware
        /// </summary>
        Lanrovel.Engineering.ReadOnlyCollection<byte> BinaryData { get; }
    }

    /// <summary>
    /// Interface for the firmware handling of global drive devices
    /// </summary>
    [CLSCompliant( false )]
    public interface IFirmwareGlobalDrive : IFirmware, ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo,
                                            IGlobalDriveDeviceCfg
    {
        /// <summary>
        /// Tupe of the cpu. 
        /// </summary>
        String CpuType { get; }

        /// <summary>
        /// Optional script file
        /// </summary>
        String DescriptionFile { get; }

        /// <summary>
        /// Serial communication port. 0 = DIAGNOSIS, 1 = RS232
        /// </summary>
        UInt32 SerialCom { get; }

        /// <summary>
        /// Boot strap signal uses the serial communication port behind the
        /// IO function modules.
        /// </summary>
        Boolean SetBootStrapByDtr { get; }

        /// <summary>
        /// Last baudrate used in bootstrap mode
        /// </summary>
        UInt32 LastBaudRateBootStrap { get; }

        /// <summary>
        /// Last baudrate used for the download
        /// </summary>
        UInt32 LastBaudRateTransfer { get; }

        /// <summary>
        /// Maximum baudrate used in bootstrap mode
        /// </summary>
        UInt32 MaxBaudRateBootStrap { get; }

        /// <summary>
        /// Maximum baudrate used for downloading
        /// </summary>
        UInt32 MaxBaudRateTransfer { get; }

        /// <summary>
        /// Timeout after which the pre loader is automatically loaded
        /// </summary>
        Int32 PreLoaderTimeout { get; }

        /// <summary>
        /// Timeout for executing the ex loader
        /// </summary>
        Int32 ExLoaderTimeout { get; }

        /// <summary>
        /// Timeout for deleting the flash
        /// </summary>
        Int32 ClearFlashTimeout { get; }

        /// <summary>
        /// Timeout for checking the control card
        /// </summary>
        Int32 CheckCtrlCardTimeout { get; }

        /// <summary>
        /// Timeout for checking the flash
        /// </summary>
        Int32 CheckFlashTimeout { get; }

        /// <summary>
        /// Offset of the download information inside the firmware file.
        /// </summary>
        uint DownloadInfoOffset { get; }

        uint SupportedCtrlCardVersion { get; }
    }

    /// <summary>
    ///   Defines the upload protocol for the i300 
    /// </summary>
    [CLSCompliant( false )]
    public interface IFirmwarei300 : IFirmware, ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo,
                                     IBootProtocol8400, IMultipleControllerHandling, IDownloadToController
    {
        String FirmwareType { get; }
        Boolean DoFirmwareDeviceCheck { get; set; }

        String StoreEepromFile { get; set; }
        bool CheckOptionUnitBootLoaderVersion { get; }
        string BootLoaderOptionUnitIdentMinVersion { get; set; }
        bool SupportsOnboardUsbDownload { get; set; }
    }

    [CLSCompliant( false )]
    public interface IFirmwareiX00 : IFirmware, ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo, IExternalBin,
                                     IDownloadToController
    {
        /// <summary>
        /// i510 or i550 as subtype
        /// </summary>
        IxSubType SubType { get; }
    }

    /// <summary>
    ///   Defines the firmware of the cX00 controllers, downloaded from removable data media
    /// </summary>
    [CLSCompliant( false )]
    public interface IFirmwarecX00 : IFirmware, ILfwFile, ILfwHeader, ILfwConfigCommon, IPackageInfo, IExternalBin
    {
    }
}

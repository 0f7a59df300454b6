/*
 * Names the integer keys under which a file's display data is stored and looked up, and lists
 * archive subtypes. GetSingleApplicationDataIndexValue casts a key to int and returns the text of
 * the first FileInfo entry whose DataIndex equals it, so a key finds entries only by its number,
 * and renumbering a member changes what it and all its aliases find. The primary members sit in
 * separate numeric runs (10–12, 110–115, 200–205, 502–507, 601–634), and every later member is an
 * alias set to one of them, so names sharing a value always read the same entry.
 * ApplicationDataType turns the subtypes into fixed identifier strings and back.
 */
namespace Lanrovel.Model.ApplicationData
{
    public enum ApplicationDataIndex : int
    {
        /// <summary>
        /// Zero is the default of an unset field of this type; lookups do not special-case it, so
        /// asking for None returns the first entry whose DataIndex is 0, if there is one.
        /// </summary>
        None = 0,

        // File
        FileName = 10,
        FilePath = 11,
        /// <summary>
        /// Six aliases below (CreationDateTime, CreationDate, LastWriteTime, FileTimestamp, Data12,
        /// GdcFileDate) all equal 12, so each reads this one entry; there is no separate key for a
        /// last write time.
        /// </summary>
        FileCreationDate = 12,

        ParameterFileInfoName = 110,
        ParameterFileInfoPdbId = 111,
        ParameterFileInfoValueCount = 112,
        ParameterFileInfoPdbName = 113,
        PdbInstalled = 114, 
        LoadLanrovelDefaultSettings = 115,

        /// <summary>
        /// Each key of this run has exactly one alias below: ProjectName, CompileTime,
        /// PortalDeviceType, CountOfProcessingUnits, DlAddress and TargetType are 200 to 205 in
        /// that order.
        /// </summary>
        BinProgramProjectName = 200,
        BinProgramCompileInfo = 201,
        BinProgramTarget = 202,
        BinProgramUnits = 203,
        BinProgramDownloadAddress = 204,
        BinProgramTargetSystemName = 205,

        LCCurveFileType = 502,
        LCCurveDataFormatVersion = 503,
        LCCurveDataRealSize = 504,
        LCCurveTimeStamp = 505,
        LCCurveLicenseInfo = 506,
        LCCurveSymbolicName = 507,

        /// <summary>
        /// Most keys from here to 620 have two or more names below; FwVersion, FirmwareVersion and
        /// FunctionalVersion all equal 602, and 620 is also LflSubType, ArchiveSubType and the
        /// member named ApplicationArchiveSubType, which shares its name with the enum type below.
        /// </summary>
        LforceLoaderApplicationName = 601,
        LforceLoaderFirmwareVersion = 602,
        LforceLoaderParameterSetContainsCommunication = 603,
        LforceLoaderParameterSetContainsMotor = 604,
        LforceLoaderNumberOfFiles = 605,
        LforceLoaderIdentFirmware = 606,
        LforceLoaderIdentModuleSlot1 = 607,
        LforceLoaderIdentModuleSlot2 = 608,
        LforceLoaderIdentMemoryModule = 609,
        LforceLoaderIdentSafetyModule = 610,
        LforceLoaderCurvePasswordDependent = 611,
        LforceLoaderCurveMemoryModuleDependent = 612,
        LforceLoaderCurveMemoryModuleSerialNumber = 613,
        LforceLoaderCurveFileGuid = 614,
        LforceLoaderCurveMechanicalDataName = 615,
        LforceLoaderCurveMechanicalDataNumber = 616,
        LforceLoaderCurveTimeStamp = 617,
        LforceLoaderCurveMinMemoryModuleLicence = 618,
        LforceLoaderModuleSlot1Version = 619,
        LforceLoaderSubType = 620,

        /// <summary>
        /// Keys for two export folders are interleaved rather than grouped: store paths 621 and
        /// 622, file counts 623 and 625, data sizes 624 and 626, ident types 627 and 629, ident
        /// versions 628 and 630; only the first folder has a license key (631) and a compatible key
        /// (632).
        /// </summary>
        PlcDesignerExportFolderStorePath = 621,
        VisiWinExportFolderStorePath = 622,
        PlcDesignerExportFolderNumberOfFiles = 623,
        PlcDesignerExportFolderDataSize = 624,
        VisiWinExportFolderNumberOfFiles = 625,
        VisiWinExportFolderDataSize = 626,
        PlcDesignerExportFolderIdentType = 627,
        PlcDesignerExportFolderIdentVersion = 628,
        VisiWinExportFolderIdentType = 629,
        VisiWinExportFolderIdentVersion = 630,
        PlcDesignerExportFolderIdentLicense = 631,
        PlcDesignerExportFolderIdentCompatible = 632,
        /// <summary>
        /// The loader keys continue at 633 and 634 after the export-folder run, so selecting loader
        /// keys by the range 601 to 620 alone misses these two.
        /// </summary>
        LforceLoaderSafetyIncluded = 633,
        LforceLoaderApplicationCredit = 634,

        // The application-data provider's (012) names for the keys above: each file kind's reader stores a
        // value under the number it is shown under.
        FullFileName = FilePath,
        /// <summary>
        /// A member set to another member takes its number and adds no key: ToString on a shared
        /// value may print any of its names, and a switch cannot list two aliases of one value as
        /// separate case labels.
        /// </summary>
        FileLocation = FilePath,
        CreationDateTime = FileCreationDate,
        CreationDate = FileCreationDate,
        LastWriteTime = FileCreationDate,
        FileTimestamp = FileCreationDate,
        Data10 = FileName,
        Data11 = FilePath,
        Data12 = FileCreationDate,
        GdcFileName = FileName,
        GdcFilePath = FilePath,
        GdcFileDate = FileCreationDate,
        GdcDescriptionTitle = ParameterFileInfoName,
        GdcPdbIDFull = ParameterFileInfoPdbId,
        GdcParameterCount = ParameterFileInfoValueCount,
        GdcPDBName = ParameterFileInfoPdbName,
        GdcDescriptionMdcsInstallSource = PdbInstalled,
        GdcLoadLanrovelDefault = LoadLanrovelDefaultSettings,
        ProjectName = BinProgramProjectName,
        CompileTime = BinProgramCompileInfo,
        PortalDeviceType = BinProgramTarget,
        CountOfProcessingUnits = BinProgramUnits,
        DlAddress = BinProgramDownloadAddress,
        TargetType = BinProgramTargetSystemName,
        CurveFileDataType = LCCurveFileType,
        CurveFileVersion = LCCurveDataFormatVersion,
        CurveFileRealSize = LCCurveDataRealSize,
        CurveFileTimestamp = LCCurveTimeStamp,
        CurveFileLicenseInfo = LCCurveLicenseInfo,
        CurveFileSymbolicName = LCCurveSymbolicName,
        ApplicationName = LforceLoaderApplicationName,
        FwVersion = LforceLoaderFirmwareVersion,
        FirmwareVersion = LforceLoaderFirmwareVersion,
        ParamSetContent = LforceLoaderParameterSetContainsCommunication,
        ParamsetContainsCommunication = LforceLoaderParameterSetContainsCommunication,
        ParamMotorSetContent = LforceLoaderParameterSetContainsMotor,
        ParamsetContainsMotor = LforceLoaderParameterSetContainsMotor,
        NumberOfFilesInFileList = LforceLoaderNumberOfFiles,
        FileListNumberOfFiles = LforceLoaderNumberOfFiles,
        FwIdent = LforceLoaderIdentFirmware,
        IdentIdentFirmware = LforceLoaderIdentFirmware,
        ModuleSlot1Ident = LforceLoaderIdentModuleSlot1,
        IdentModuleSlot1 = LforceLoaderIdentModuleSlot1,
        ModuleSlot2Ident = LforceLoaderIdentModuleSlot2,
        IdentModuleSlot2 = LforceLoaderIdentModuleSlot2,
        MemoryModuleIdent = LforceLoaderIdentMemoryModule,
        IdentMemoryModule = LforceLoaderIdentMemoryModule,
        SafetyModuleIdent = LforceLoaderIdentSafetyModule,
        IdentSafetyModule = LforceLoaderIdentSafetyModule,
        /// <summary>
        /// CurvePasswortDependend and CurvePasswordDependend both equal 611, as the next two names
        /// both equal 612; dropping one of a pair breaks only code that spells it, not lookups by
        /// number.
        /// </summary>
        CurvePasswortDependend = LforceLoaderCurvePasswordDependent,
        CurvePasswordDependend = LforceLoaderCurvePasswordDependent,
        CurveMemoryModuleDependend = LforceLoaderCurveMemoryModuleDependent,
        CurveMmDependend = LforceLoaderCurveMemoryModuleDependent,
        CurveMemoryModuleSerialNumber = LforceLoaderCurveMemoryModuleSerialNumber,
        CurveMmSerialNumber = LforceLoaderCurveMemoryModuleSerialNumber,
        CurveGuid = LforceLoaderCurveFileGuid,
        CurveFileGuid = LforceLoaderCurveFileGuid,
        CurveMechanicalName = LforceLoaderCurveMechanicalDataName,
        CurveMachineDataName = LforceLoaderCurveMechanicalDataName,
        CurveMechanicalDataNumber = LforceLoaderCurveMechanicalDataNumber,
        CurveMachineDataNumber = LforceLoaderCurveMechanicalDataNumber,
        CurveTimeStamp = LforceLoaderCurveTimeStamp,
        CurveMinMemoryModuleLicenceNecessary = LforceLoaderCurveMinMemoryModuleLicence,
        CurveMinMmLicenceNumber = LforceLoaderCurveMinMemoryModuleLicence,
        Slot1FirmwareVersion = LforceLoaderModuleSlot1Version,
        ModuleVersion = LforceLoaderModuleSlot1Version,
        ApplicationArchiveSubType = LforceLoaderSubType,
        ProgramPath = PlcDesignerExportFolderStorePath,
        ArtPath = VisiWinExportFolderStorePath,
        NumberOfFilesInPrgFolder = PlcDesignerExportFolderNumberOfFiles,
        FilesSizeOfPrgFolder = PlcDesignerExportFolderDataSize,
        NumberOfFilesInArtFolder = VisiWinExportFolderNumberOfFiles,
        FilesSizeOfArtFolder = VisiWinExportFolderDataSize,
        FwIdentAtProgram = PlcDesignerExportFolderIdentType,
        FwVersionAtProgram = PlcDesignerExportFolderIdentVersion,
        FwIdentAtArt = VisiWinExportFolderIdentType,
        FwVersionAtArt = VisiWinExportFolderIdentVersion,
        IdentLicense = PlcDesignerExportFolderIdentLicense,
        CompatibleIdent = PlcDesignerExportFolderIdentCompatible,
        LoaderPasswordIncluded = LforceLoaderSafetyIncluded,
        LdaLoaderPwdKeyFileAvailable = LforceLoaderSafetyIncluded,
        ApplicationCredit = LforceLoaderApplicationCredit,

        // The provider's compatibility check reads the values the readers store above.
        PDB = ParameterFileInfoPdbId,
        /// <summary>
        /// The compatibility names only reuse loader and export-folder keys, for example
        /// MciMinVersion is 619 and CompatibleTypeId is 629, so they add no entries and read
        /// whatever is stored under those numbers.
        /// </summary>
        FunctionalVersion = LforceLoaderFirmwareVersion,
        LflSubType = LforceLoaderSubType,
        TargetInformation = LforceLoaderIdentFirmware,
        MmiTypeKey = LforceLoaderIdentModuleSlot1,
        MciMinVersion = LforceLoaderModuleSlot1Version,
        CiTypeKey = LforceLoaderIdentModuleSlot2,
        MsiTypeKey = LforceLoaderIdentMemoryModule,
        MsiMxiTypeKey = LforceLoaderIdentSafetyModule,
        CompatibleDeviceTypes = PlcDesignerExportFolderIdentType,
        CompatibleLicense = PlcDesignerExportFolderIdentLicense,
        CompatibleTypeId = VisiWinExportFolderIdentType,

        // The Lforce project downloads' (160) names: the export folders' paths, the program folder's files and size.
        RuntimeDirectory = PlcDesignerExportFolderStorePath,
        VisuRuntimeDirectory = VisiWinExportFolderStorePath,
        PROJECT_FILES = PlcDesignerExportFolderNumberOfFiles,
        PROJECT_SIZE = PlcDesignerExportFolderDataSize,

        // The application loader's (022) names: an archive's subtype, and the firmware versions its export
        // folders' program and visualisation are made for, which the device's version is checked against.
        ArchiveSubType = LforceLoaderSubType,
        /// <summary>
        /// 628 and 630 are the ident versions of the two export folders, so this pair reads the
        /// same entries as FwVersionAtProgram and FwVersionAtArt.
        /// </summary>
        LFrameworkVersionCompatibilityInfo = PlcDesignerExportFolderIdentVersion,
        JobApplicationVersionInfo = VisiWinExportFolderIdentVersion,
    }

    /// <summary>
    /// Only LflClassic has an explicit value, so the others follow declaration order
    /// (LflIncludedFolders 1, Lda 2, Undefined 3), and LflClassic, being 0, is what an unset field
    /// of this type reads as; inserting a member before Undefined shifts the later numbers.
    /// </summary>
    public enum ApplicationArchiveSubType
    {
        LflClassic = 0,
        LflIncludedFolders,
        Lda,
        /// <summary>
        /// Undefined has no identifier string: converting it gives an empty string, and converting
        /// any string other than the three identifiers gives Undefined, so the two conversions
        /// round-trip it.
        /// </summary>
        Undefined,

        // The provider's name for an archive with included (export) folders, a controller's configuration.
        LcaConfig = LflIncludedFolders,

        // The application loader's (022) name for it: the application's parameters, loaded over FTP.
        LVisionApplicationParameters = LflIncludedFolders,
    }
}

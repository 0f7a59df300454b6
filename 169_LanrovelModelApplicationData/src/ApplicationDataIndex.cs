namespace Lanrovel.Model.ApplicationData
{
    /// <summary>
    /// Keys for the info lines shown per file. They are compared as ints against
    /// IApplicationFileDisplayData.DataIndex, so changing a number breaks the match with any data
    /// that still uses the old number.
    /// </summary>
    public enum ApplicationDataIndex : int
    {
        None = 0,

        // File
        FileName = 10,
        FilePath = 11,
        FileCreationDate = 12,

        /// <summary>
        /// The number ranges group the keys by file kind: 10s are plain file data, 110s parameter
        /// sets, 200s programs, 500s curves and 600s loader archives.
        /// </summary>
        ParameterFileInfoName = 110,
        ParameterFileInfoPdbId = 111,
        ParameterFileInfoValueCount = 112,
        ParameterFileInfoPdbName = 113,
        PdbInstalled = 114, 
        LoadLanrovelDefaultSettings = 115,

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
        /// <summary>
        /// The text stored under this key is one of the subtype identifier strings that
        /// ApplicationDataType maps to ApplicationArchiveSubType.
        /// </summary>
        LforceLoaderSubType = 620,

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
        LforceLoaderSafetyIncluded = 633,
        LforceLoaderApplicationCredit = 634,
    }

    /// <summary>
    /// Undefined is returned for any subtype identifier that is not recognised.
    /// </summary>
    public enum ApplicationArchiveSubType
    {
        LflClassic = 0,
        LflIncludedFolders,
        Lda,
        Undefined,
    }
}

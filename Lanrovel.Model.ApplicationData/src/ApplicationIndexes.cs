namespace Lanrovel.Model.ApplicationData
{
    using System;

    /// <summary>
    /// Stores a bitindex suitable for comparisons against ApplicationIndexes, a specific enumeration that gives the
    /// respective bit value for an application index
    /// </summary>
    [Flags]
    public enum ApplicationIndexes
    {
        /// <summary>
        /// Each kind has its own bit, so a combined mask can be tested with a bitwise AND, e.g.
        /// BinProgram | LC9Curve is 6.
        /// </summary>
        None = 0,
        LflApplication = 1,
        BinProgram = 2,
        LC9Curve = 4,
        LC7Curve = 8,
        GdcParameter = 0x10,
        LdaArchive = 0x20,
        /// <summary>
        /// LdaXml has no extension in ApplicationDataType, so both the lookup and the known-types
        /// list leave it out.
        /// </summary>
        LdaXml = 0x40,

        // The drive server's names for the kinds above, and the kinds it names that have no bit above.
        Lforce = LflApplication,
        LforceProjectFile = LflApplication,
        LanrovelPrg = BinProgram,
        BinFile = BinProgram,
        BinLC9 = LC9Curve,
        LC7 = LC7Curve,
        CurveFile = LC7Curve,
        Gdc = GdcParameter,
        ParameterSetFile1 = GdcParameter,
        LanrovelC4P = 0x80,
        TemplateGdc = 0x100,
        BlockParameter = 0x200,

        // The application-data provider's (012) names for the kinds above: the file kinds it recognises
        // (the lookup's loaders, and the indexes of its files), the kinds each file refuses or
        // needs beside it in a download set, and the internal indexes of an archive that holds a
        // single loader file or (a device application) nothing but its parameter set.
        Index01 = LflApplication,
        Index02 = BinProgram,
        Index04 = LC9Curve,
        Index08 = LC7Curve,
        Index10 = GdcParameter,
        LFileLoader = LflApplication,
        Lfl = LflApplication,
        ProgramFile = LflApplication,
        FunctionBlock = LflApplication,
        SocInterconnection = LflApplication,
        BinFileLoader = BinProgram,
        ConstructionDrawer = BinProgram,
        Parameter = BinProgram,
        CurveLC9FileLoader = LC9Curve,
        DeviceConfigurationFile = LC9Curve,
        SafetyDownload = LC9Curve,
        Lxd = LC9Curve,
        CurveLC7FileLoader = LC7Curve,
        DiagnosticConsole = LC7Curve,
        Setting = LC7Curve,
        Ssk = LC7Curve,
        GdcFileLoader = GdcParameter,
        GdcParameterFile = GdcParameter,
        CustomerFile = GdcParameter,
        SafetyData = GdcParameter,
        LDevAppFileLoader = LdaArchive,
        Lda = LdaArchive,
        LdaUnpacked = LdaXml,
        ArchiveFileLoader = LdaXml,
        Loader = LflApplication,

        // The application loader's (022) names for the file kinds it downloads (the command file's program,
        // curve, configuration, parameter set and project files) and for a project's inner kinds: an archive
        // holding a parameter set (Gdc, LdaXml) is downloaded as one, its parameters saved afterwards.
        Firmware = BinProgram,
        ProgramBin = BinProgram,
        LC9 = LC9Curve,
        CurveDataBin = LC9Curve,
        Curve_Data = LC9Curve,
        Configuration = LC7Curve,
        CurveDataLc7 = LC7Curve,
        SetupDataFile = LC7Curve,
        ParameterSetLanrovelDsc = GdcParameter,
        LForceApplicationProjectFile = LflApplication,
        LforceProject = LflApplication,
        CtrlProcess = LflApplication,
        LVisionUserInterface = LdaArchive,
        LforcePackage = LdaArchive,
        LforceStILProject = LdaArchive,
        ParameterSet = LdaXml,
        FieldbusMapping = LdaXml,
        LforceStProjectAMP2 = LdaXml
    }

    ///////////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Kind of the file source for the loader.
    /// </summary>
    ///////////////////////////////////////////////////////////////////////////////////////////////
    public enum GdcDataSource
    {
        // indefinite source
        Undetermined,

        // GDC or equal
        GdcOrEqual,

        // EngineerEasy-Starter
        EngineerEasyStarterOrEqual,

        // The drive server's sources: the working directory, the program's own data
        Workingdirectory,
        Own,

        // The provider's names: a set read against a PDB (GDC's description) or against an LDP/XLP (the program's own).
        Unknown = Undetermined,
        Pdb = GdcOrEqual,
        Xlp = EngineerEasyStarterOrEqual,

        // The application loader's (022) names: GDC's sets (an application's upload) are downloaded as they
        // are, the engineering tools' (an export) completely, the backup's codes kept; none chosen.
        Application = GdcOrEqual,
        GDCApplicationUpload = GdcOrEqual,
        Backup = EngineerEasyStarterOrEqual,
        LVisionExport = EngineerEasyStarterOrEqual,
        None = Undetermined,
        Undefined = Undetermined,
    }
}

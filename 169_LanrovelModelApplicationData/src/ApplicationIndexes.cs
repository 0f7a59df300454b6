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
        BlockParameter = 0x200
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
        Own
    }
}

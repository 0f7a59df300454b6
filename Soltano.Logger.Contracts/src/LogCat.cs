using System;

namespace Soltano.Logger.Contracts
{

    /// <summary>
    /// Enumeratin aller Log Kategorien (64 Bit)
    /// </summary>
    [Flags]
    public enum LogCat : ulong
    {
        /// <summary>
        /// None, Off and all the *None and *Spared aliases share the value 0, so ToString on a zero
        /// value may print any one of these names.
        /// </summary>
        None        = 0x0000000000000000,
        Off         = 0x0000000000000000,
        /// <summary>
        /// On equals LErr, so switching logging "on" enables standard errors only.
        /// </summary>
        On          = 0x0000000000000001,

        // Logging                                    
        LErr        = 0x0000000000000001,             // Standard errors
        LStd        = 0x0000000000000002,             // Standard infos
        LNeop       = 0x0000000000000004,             // reserviert
        LDbg        = 0x0000000000000008,             // Debug infos

        LNone       = 0x0000000000000000,
        LAny        = 0x000000000000000F,
        /// <summary>
        /// Each *Ignore mask is the complement of its *Any group, so And-ing with it clears just
        /// that group; keep both in step when bits move.
        /// </summary>
        LIgnore     = 0xFFFFFFFFFFFFFFF0,
        LSpared     = 0x0000000000000000,

        // Events                                     
        EErr        = 0x0000000000000010,             // ErrorEvent
        EAbort      = 0x0000000000000020,             // AbortEvent
        ECatch      = 0x0000000000000040,             // CatchEvent
        EThrow      = 0x0000000000000080,             // ThrowEvent

        ENone       = 0x0000000000000000,
        EAny        = 0x00000000000000F0,
        EIgnore     = 0xFFFFFFFFFFFFFF0F,             // ~EAny,
        ESpared     = 0x0000000000000000,

        // debug infos (very specific)
        DSvc        = 0x0000000000000100,             // Services i.e. MemoryConsumption ..
        DDEth       = 0x0000000000000200,             // Ethernet diagnostic
        DDDiag      = 0x0000000000000400,             // reserviert
        DDUsbHash   = 0x0000000000000800,             // reserviert
        DDCanPeak   = 0x0000000000001000,             // reserviert
        DDEsd       = 0x0000000000002000,             // reserviert
        DDAds       = 0x0000000000004000,             // reserviert
        DDIpcData   = 0x0000000000010000,             // ipc space governing for data
        DDIpcCan    = 0x0000000000020000,             // ipc space governing for can
        DDIpcEcat   = 0x0000000000040000,             // ipc space governing for ecat 
        DDEpl       = 0x0000000000080000,             // reserviert
        DCliLog     = 0x0000000000200000,             // Client Log EVENT
        DDSimu      = 0x0000000000400000,             // Byte array simulation switched on
        DSync       = 0x0000000000800000,             // sync

        DNone       = 0x0000000000000000,
        DAny        = 0x0000000000FFFF00,
        /// <summary>
        /// DDAny covers bits 9 to 22 only, leaving out DSvc and DSync, while DAny spans all 16 bits
        /// of the byte pair.
        /// </summary>
        DDAny       = 0x00000000007FFE00,
        DIgnore     = 0xFFFFFFFFFF0000FF,             // ~DAny,
        DSpared     = 0x0000000000180000,

        // SIL, driver related
        SCli        = 0x0000000001000000,             // Client lib
        SDrv        = 0x0000000002000000,             // SOLTANO Server
        SConn       = 0x0000000004000000,             // Connection i.e. connected protocol
        SRw         = 0x0000000008000000,             // Read, Write accesses
        SMoni       = 0x0000000010000000,             // Monitoring facility: channels ..
        SChan       = 0x0000000020000000,             // Channel

        SNone       = 0x0000000000000000,
        SAny        = 0x00000000FF000000,
        /// <summary>
        /// SIgnore is the exact complement of SAny.
        /// </summary>
        SIgnore     = 0xFFFFFFFF00FFFFFF,             // ~SAny,
        SSpared     = 0x00000000C0000000,

        // common areas to be logged                  
        ADrv        = 0x0000000100000000,
        ALink       = 0x0000000200000000,
        AProt       = 0x0000000400000000,

        ANone       = 0x0000000000000000,
        AAny        = 0x0000000F00000000,
        AIgnore     = 0xFFFFFFF0FFFFFFFF,             // ~AAny,
        ASpared     = 0x0000000800000000,

        // protocols                          
        PGci        = 0x0000001000000000,
        PAif        = 0x0000002000000000,
        PEsdcp      = 0x0000004000000000,
        PCan        = 0x0000008000000000,
        PUdp        = 0x0000010000000000,
        PEpl        = 0x0000020000000000,

        PNone       = 0x0000000000000000,
        PAny        = 0x00000FF000000000,
        PIgnore     = 0xFFFFF00FFFFFFFFF,             // ~PAny,
        PSpared     = 0x00000F0000000000,

        ScSpared = 0x000FF00000000000,
        /// <summary>
        /// AnyCat covers bits 8 to 51, every group from D to P, but not the L and E bits or the F
        /// prefixes.
        /// </summary>
        AnyCat = 0x000FFFFFFFFFFF00,
        AnySCat = 0x000FFFFFFF000000,
        NoCat = 0x0000000000000000,

        //Calling functions.
        FNone       = 0x0000000000000000,
        FAny        = 0xFFF0000000000000,             // f... (!) trace prefixes
        FIgnore     = 0x000FFFFFFFFFFFFF,             // ~FAny,
        /// <summary>
        /// Bits 52 to 63 belong to the F trace prefixes; FCmn, FS and FD reuse the same top bits,
        /// so FSMGroup and FDNet both equal 1 &lt;&lt; 56 and are only told apart by context.
        /// </summary>
        FData = (ulong)1 << 52,
        FCall = (ulong)1 << 53,

        // common tracing for functions and data
        FCmnNone = 0x0000000000000000,
        FCmnAny = 0x00F0000000000000,             // f... (!) trace prefixes
        FCmnIgnore = 0xFF0FFFFFFFFFFFFF,             // ~FCmnAny
        FCmnSpared = FNone | 0x00C0000000000000,

        // convention state machine
        FSMGroup = 1ul << 56,
        FSMItem = 1ul << 57,
        FSMCycl = 1ul << 58,
        FSCfg = 1ul << 59,

        FSNone = 0x0000000000000000,
        FSAny = 0xFF00000000000000,             // f... (!) trace prefixes
        FSIgnore = 0x00FFFFFFFFFFFFFF,             // ~FSAny
        FSSpared = 0xF000000000000000,

        // drvman                                  
        FDNet = 1ul << 56,
        FDScan = 1ul << 57,
        FDRw = 1ul << 58,
        FDCfg = 1ul << 59,
        FDMsg = 1ul << 60,

        FDNone = FNone,
        FDAny = 0xFF00000000000000,
        FDIgnore = 0x00FFFFFFFFFFFFFF,
        /// <summary>
        /// FDSpared starts at bit 61, one above FDMsg at bit 60.
        /// </summary>
        FDSpared = 0xE000000000000000,

        /// <summary>
        /// XOR with zero changes nothing, so this equals AnyCat, 0x000FFFFFFFFFFF00.
        /// </summary>
        GetCat = NoCat ^ (AnyCat ^ NoCat), // -> 0x000FFFFFFFFFFF00

        SetCat = NoCat, // -> 0x0000000000000000

        // The names the logger (release flags read from LogCtrl.xml, levels, masks) and the
        // drivers use for the categories above.
        Released = On,
        Standard = LStd,
        NoErrOp = LNeop,
        Debug = LDbg,
        Std = LStd,
        Neop = LNeop,
        Dbg = LDbg,
        Error = EErr,
        Abort = EAbort,
        Catch = ECatch,
        Throw = EThrow,
        ErrorRoutingCatMask = EAny,
        StdDebugAbort = LStd | LDbg | EAbort,
        Sync = DSync,
        SyncLog = DSync,
        Soltano_DebugSync = DSync,
        ClientLog = DCliLog,
        Soltano_ClientLog = DCliLog,

        // Domains (the D group) and their sub-categories.
        CatFilterMask = DAny,
        Soltano_Service = DSvc,
        Soltano_Driver_Mask = DDAny,
        Soltano_Driver_Ethernet = DDEth,
        Soltano_Driver_Diag = DDDiag,
        Soltano_Driver_UsbHash = DDUsbHash,
        Soltano_Driver_Can = DDCanPeak,
        Soltano_Driver_AdsProtocol = DDAds,
        Soltano_Driver_Simulation = DDSimu,
        Soltano_Service_Mask = SAny,
        Soltano_SService_ClientHandling = SCli,
        Soltano_SService_DriverHandling = SDrv,
        Soltano_SService_ConnectionHandling = SConn,
        Soltano_SService_ExplicitReadWrite = SRw,
        Soltano_SService_Monitoring = SMoni,
        Soltano_SService_ChannelHandling = SChan,
        Soltano_SDrvAddress_Mask = AAny,
        Soltano_SDrvAddress_UnSpec = ADrv,
        Soltano_SDrvAddress_Specific = ALink,
        Soltano_SDrvAddress_Protocol = AProt,
        Soltano_Protocol_Mask = PAny,
        Soltano_SDrvProtocol_GCI = PGci,
        Soltano_SDrvProtocol_AIF = PAif,
        Soltano_SDrvProtocol_ESDCP = PEsdcp,
        Soltano_SDrvProtocol_ESDCP_Can = PCan,
        All = DAny | SAny | AAny | PAny,

        // Display bits the logger adds to a line's category (in ScSpared).
        DisplayRule = 1ul << 44,
        LogDisplayStd = 1ul << 45,
        LogDisplayBackup = 1ul << 46,
        LogAnyway = 1ul << 47,
        LogTiming = 1ul << 48,

        // Tags the drivers and protocols add to their log lines.
        Soltano = SDrv,
        Platform = SCli,
        DRIVER = ADrv,
        SoltanoApi = ALink,
        SoltanoBus = DDUsbHash,
        SoltanoTraffic = FData,
        Method = FCall,
        Entry = 1ul << 61,
        Exit = 1ul << 62,
        Gci = PGci,
        GCI = PGci,
        GCI_HIGH = PGci | FCall,
        GCI_MEDIUM = PGci | 1ul << 54,
        GCI_LOW = PGci | 1ul << 55,
        WriteLock = SRw,


    }
  

}

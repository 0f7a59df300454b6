namespace Lanrovel.Gui.CommonDialogs
{
    /// <summary>
    /// The kind of process data a fieldbus mapping table maps: received (RPDO), transmitted (TPDO), both, or
    /// an EtherNet/IP assembly.
    /// </summary>
    public enum PdoType
    {
        None,
        Receive,
        Transmit,
        Both,
        AssemblyStandard,
        AssemblyExtended,
        NONE = None,
        Any = Both,
        RPDO = Receive,
        RPDO1 = Receive,
        Rpdo = Receive,
        Rpdo1 = Receive,
        TPDO = Transmit,
        TPDO1 = Transmit,
        Tpdo = Transmit,
        Tpdo1 = Transmit,
        Standard = AssemblyStandard,
    }
}

namespace Lanrovel.Gui.CommonDialogs
{
    /// <summary>
    /// The process data a fieldbus mapping table maps: received, transmitted or both; it decides
    /// which parameters the mapping table's edit dialog offers.
    /// </summary>
    public enum PdoType
    {
        Receive,
        Transmit,
        Both,

        // The fieldbus pages' names: the received and transmitted process data (of the first
        // PDO; the EtherNet/IP assemblies 110 and 111 are mapped by 0x24E0 and 0x24E1 as the
        // other buses' RPDO1 and TPDO1), and the unrestricted mapping (as Initialize without a
        // PDO type gives it).
        RPDO = Receive,
        Rpdo = Receive,
        RPDO1 = Receive,
        Rpdo1 = Receive,
        TPDO = Transmit,
        Tpdo = Transmit,
        TPDO1 = Transmit,
        Tpdo1 = Transmit,
        None = Both,
        NONE = Both,
        Any = Both,
        Standard = Both,
        AssemblyStandard = Receive,
        AssemblyExtended = Transmit,
    }
}

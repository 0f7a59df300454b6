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
    }
}

namespace Lanrovel.Model.ConnectionManager
{
    /// <summary>
    /// The media on the PC side and the bus on the device side a connection runs over; All matches any.
    /// The insertion page names each by the resource "Connection_" and its number.
    /// </summary>
    public enum ConnectionId
    {
        All = 0,
        UsbPc = 1,
        EthernetWlanPc = 2,
        ParallelPc = 3,
        PhoneNetPc = 4,
        CanPc = 5,
        ComPortPc = 6,
        Diagnosis = 7,
        Usb = 8,
        Can = 9,
        Ethernet = 10,
        Profinet = 11,
        EthernetIp = 12,
        ModbusTcp = 13,
        EtherCat = 14,
        Wlan = 15,
        Lecom = 16,
        Profibus = 17,
    }
}

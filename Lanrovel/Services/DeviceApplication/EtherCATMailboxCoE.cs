using System.Xml.Serialization;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// The CANopen-over-EtherCAT part of a mailbox: the SDO downloads run at start-up.
    /// </summary>
    public class EtherCATMailboxCoE
    {
        [XmlArray("InitCmds")]
        [XmlArrayItem("InitCmd")]
        public EtherCATMailboxCoEInitCmd[] InitCommands { get; set; }
    }
}

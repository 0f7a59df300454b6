using System.Xml.Serialization;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// The mailbox of an EtherCAT slave as a Beckhoff/TwinCAT configuration file holds it.
    /// </summary>
    [XmlRoot("EtherCATMailbox")]
    public class EtherCATMailbox
    {
        public EtherCATMailboxCoE CoE { get; set; }
    }
}

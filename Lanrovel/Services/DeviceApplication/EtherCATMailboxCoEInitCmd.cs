namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// One SDO download of a CoE mailbox.
    /// </summary>
    public class EtherCATMailboxCoEInitCmd
    {
        public string Transition { get; set; }

        public string Comment { get; set; }

        public int Timeout { get; set; }

        public int Ccs { get; set; }

        public int Index { get; set; }

        public int SubIndex { get; set; }

        public string Data { get; set; }
    }
}

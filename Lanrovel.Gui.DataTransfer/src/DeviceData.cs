using System.Data;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// One device's section of a printed parameter list: the device's name, type, version and address path, and
    /// its parameter table.
    /// </summary>
    public class DeviceData
    {
        public string Name { get; set; }

        public string Type { get; set; }

        public string Version { get; set; }

        public string AddressPath { get; set; }

        public DataView ParameterList { get; set; }
    }
}

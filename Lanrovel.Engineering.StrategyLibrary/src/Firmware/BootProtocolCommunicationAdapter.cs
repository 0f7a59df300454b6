/*
 * Holds a value, a status and a read-only byte collection as settable properties implementing
 * IFtdiAdapterResultHandler.
 */
using System.Collections.ObjectModel;

namespace Lanrovel.Engineering.StrategyLibrary.Firmware
{
    public class BootProtocolCommunicationAdapter : IFtdiAdapterResultHandler
    {
        public uint Value { get; set; }
        public uint Status { get; set; }
        public System.Collections.ObjectModel.ReadOnlyCollection<byte> Data { get; set; }
    }
}

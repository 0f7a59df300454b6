using Lanrovel.Model.ConnectionManager;

namespace Lanrovel.Gui.DeviceInsertionControls.Online
{
    /// <summary>
    /// A PC side and a device side that some connection joins.
    /// </summary>
    internal class ValidComboboxCombination
    {
        public ValidComboboxCombination(ConnectionId pcConnectionId, ConnectionId deviceConnectionId)
        {
            PcConnectionId = pcConnectionId;
            DeviceConnectionId = deviceConnectionId;
        }

        public ConnectionId PcConnectionId { get; }

        public ConnectionId DeviceConnectionId { get; }
    }
}

using Lanrovel.Model.ConnectionManager;

namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of a connection through an IPC gateway to the bus behind it (<see cref="DeviceConnection"/>);
    /// restricted to one connection, the address is fixed.
    /// </summary>
    public class GatewayIpcChannelDetailControl : ChannelDetailControl
    {
        public GatewayIpcChannelDetailControl(string id, bool restrictSingleConnection)
            : base(id)
        {
            AddressBox.ReadOnly = restrictSingleConnection;
        }

        public ConnectionId DeviceConnection { get; set; }
    }
}

namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of a system bus (CAN) connection; restricted to one connection, the address is fixed.
    /// </summary>
    public class CanChannelDetailControl : ChannelDetailControl
    {
        public CanChannelDetailControl(string id, bool restrictSingleConnection)
            : base(id)
        {
            AddressBox.ReadOnly = restrictSingleConnection;
        }
    }
}

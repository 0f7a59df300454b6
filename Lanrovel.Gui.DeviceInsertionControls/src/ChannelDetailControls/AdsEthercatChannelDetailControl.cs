namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of an EtherCAT connection over ADS; restricted to one connection, the address is fixed.
    /// </summary>
    public class AdsEthercatChannelDetailControl : ChannelDetailControl
    {
        public AdsEthercatChannelDetailControl(string id, bool restrictSingleConnection)
            : base(id)
        {
            AddressBox.ReadOnly = restrictSingleConnection;
        }
    }
}

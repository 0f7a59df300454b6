namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of a channel that needs nothing beyond the device's address.
    /// </summary>
    public class CommonChannelDetailControl : ChannelDetailControl
    {
        public CommonChannelDetailControl(string id)
            : base(id)
        {
        }
    }
}

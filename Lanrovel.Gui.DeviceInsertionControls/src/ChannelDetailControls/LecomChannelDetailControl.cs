namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of a LECOM connection over a COM port.
    /// </summary>
    public class LecomChannelDetailControl : ChannelDetailControl
    {
        public LecomChannelDetailControl(string id)
            : base(id)
        {
        }
    }
}

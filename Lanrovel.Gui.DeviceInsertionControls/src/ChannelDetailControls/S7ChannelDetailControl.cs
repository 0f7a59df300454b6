namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of a PROFIBUS connection through an S7 controller.
    /// </summary>
    public class S7ChannelDetailControl : ChannelDetailControl
    {
        public S7ChannelDetailControl(string id)
            : base(id)
        {
        }
    }
}

namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of a connection over the diagnosis adapter or USB.
    /// </summary>
    public class DiagnosisChannelDetailControl : ChannelDetailControl
    {
        public DiagnosisChannelDetailControl(string id)
            : base(id)
        {
        }
    }
}

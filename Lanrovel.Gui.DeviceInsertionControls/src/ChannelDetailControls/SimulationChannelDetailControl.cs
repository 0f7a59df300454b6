namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of the simulation: empty, every simulated device is found.
    /// </summary>
    public class SimulationChannelDetailControl : ChannelDetailControl
    {
        public SimulationChannelDetailControl(string id)
            : base(id)
        {
        }
    }
}

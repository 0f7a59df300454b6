using Lanrovel.Model.Device;

namespace Lanrovel.Gui.MotionControlBase
{
    /// <summary>
    /// The host of the motion pages: the device they show.
    /// </summary>
    public interface IMotionControlHandler
    {
        IDevice Device { get; }
    }
}

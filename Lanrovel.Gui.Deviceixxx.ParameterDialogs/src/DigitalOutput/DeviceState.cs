/*
 * Enumerates four device states; Unknown is value 0, so a default-initialized field holds Unknown.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput
{
    public enum DeviceState
    {
        Unknown,
        Error,
        Offline,
        Online
    }
}

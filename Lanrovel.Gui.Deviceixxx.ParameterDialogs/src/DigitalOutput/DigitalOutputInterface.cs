/*
 * Enumerates digital output choices, including Relay; None is value 0 and the default.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.DigitalOutput
{
    public enum DigitalOutputInterface
    {
        None,
        DigitalOutput1,
        DigitalOutput2,
        Relay
    }
}

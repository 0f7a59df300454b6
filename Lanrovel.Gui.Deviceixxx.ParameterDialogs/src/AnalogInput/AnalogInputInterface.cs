/*
 * Enumerates analog input choices; None is value 0, so a default-initialized field holds None.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AnalogInput
{
    public enum AnalogInputInterface
    {
        None,
        AnalogInput1,
        AnalogInput2
    }
}

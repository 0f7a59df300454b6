/*
 * Names the two limit ends, Min and Max; Min is the default value 0.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AnalogOutput
{
    public enum MinMaxLimit
    {
        Min,
        Max
    }
}

namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui
{
    /// <summary>
    /// The parameter text helpers of the controller platform's dialogs: the same helpers the ixxx
    /// dialogs use (display names, value names, whether a parameter exists), through the
    /// parameter formatter.
    /// </summary>
    public class Defines : Lanrovel.Gui.Deviceixxx.ParameterDialogs.Defines
    {
    }
}

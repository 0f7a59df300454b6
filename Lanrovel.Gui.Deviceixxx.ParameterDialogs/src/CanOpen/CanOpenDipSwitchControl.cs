namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.CanOpen
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// Shows the CANopen DIP switch settings the device reports (the parameter the dialog gives it).
    /// </summary>
    public class CanOpenDipSwitchControl : ParameterControl
    {
    }
}

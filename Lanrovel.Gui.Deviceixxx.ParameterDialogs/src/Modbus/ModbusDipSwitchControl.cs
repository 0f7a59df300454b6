namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Modbus
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// Shows the Modbus DIP switch settings the device reports (the parameter the dialog gives it).
    /// </summary>
    public class ModbusDipSwitchControl : ParameterControl
    {
    }
}

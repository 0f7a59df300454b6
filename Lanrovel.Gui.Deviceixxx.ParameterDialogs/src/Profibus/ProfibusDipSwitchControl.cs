namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Profibus
{
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// Shows the PROFIBUS DIP switch settings the device reports (the parameter the dialog gives it).
    /// </summary>
    public class ProfibusDipSwitchControl : ParameterControl
    {
    }
}

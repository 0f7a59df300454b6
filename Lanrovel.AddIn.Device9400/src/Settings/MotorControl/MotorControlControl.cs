namespace Lanrovel.AddIn.Device9400.Settings.MotorControl
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for the motor control: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class MotorControlControl : ParameterDialogBase
    {
    }
}

namespace Lanrovel.AddIn.Device9400.Settings.MotorParameters
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for the motor parameters: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class MotorParametersControl : ParameterDialogBase
    {
    }
}

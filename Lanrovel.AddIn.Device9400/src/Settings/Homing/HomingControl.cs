namespace Lanrovel.AddIn.Device9400.Settings.Homing
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for homing: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class HomingControl : ParameterDialogBase
    {
    }
}

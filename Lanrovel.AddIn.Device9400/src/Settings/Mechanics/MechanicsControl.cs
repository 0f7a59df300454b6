namespace Lanrovel.AddIn.Device9400.Settings.Mechanics
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for the mechanics: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class MechanicsControl : ParameterDialogBase
    {
    }
}

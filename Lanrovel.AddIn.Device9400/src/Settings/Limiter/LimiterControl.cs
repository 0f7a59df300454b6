namespace Lanrovel.AddIn.Device9400.Settings.Limiter
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for the limiter: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class LimiterControl : ParameterDialogBase
    {
    }
}

namespace Lanrovel.AddIn.Device9400.Settings.ManualJog
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for manual jog: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class ManualJogControl : ParameterDialogBase
    {
    }
}

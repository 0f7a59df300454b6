namespace Lanrovel.AddIn.Device9400.Settings.Positioning
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for positioning: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class PositioningControl : ParameterDialogBase
    {
    }
}

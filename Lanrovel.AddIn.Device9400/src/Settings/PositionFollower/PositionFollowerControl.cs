namespace Lanrovel.AddIn.Device9400.Settings.PositionFollower
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for the position follower: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class PositionFollowerControl : ParameterDialogBase
    {
    }
}

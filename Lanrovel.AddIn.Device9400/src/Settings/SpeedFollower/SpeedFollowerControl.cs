namespace Lanrovel.AddIn.Device9400.Settings.SpeedFollower
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for the speed follower: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class SpeedFollowerControl : ParameterDialogBase
    {
    }
}

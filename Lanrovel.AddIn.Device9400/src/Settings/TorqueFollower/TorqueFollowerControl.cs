namespace Lanrovel.AddIn.Device9400.Settings.TorqueFollower
{
    using System;
    using Lanrovel.Gui.ParameterDialogs;

    /// <summary>The parameter dialog page for the torque follower: a blank page, its controls are not in the part.</summary>
    [CLSCompliant(false)]
    public class TorqueFollowerControl : ParameterDialogBase
    {
    }
}

namespace Lanrovel.Gui.Common
{
    /// <summary>
    /// Whether a value control lets the user edit.
    /// </summary>
    public enum EditMode
    {
        /// <summary>Editable as the control's own rules say.</summary>
        Default,

        /// <summary>Shown only.</summary>
        Disabled,

        /// <summary>The parameter's write access decides.</summary>
        Auto,

        /// <summary>Editable.</summary>
        ReadWrite,

        /// <summary>The default of the value edit controls: the parameter's write access decides.</summary>
        ReadOnly = Default,

        /// <summary>The default of the value text box (editing the online parameter set).</summary>
        OnlineParameterSet = Default,

        /// <summary>Shown, not editable.</summary>
        ActivatedNoEdit = Disabled,

        /// <summary>Editable whatever the parameter's write access.</summary>
        Forced = ReadWrite,
    }
}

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

        /// <summary>Editable, as the EtherCAT slice-I/O multi-value box names it.</summary>
        Editable = ReadWrite,

        /// <summary>Shown only: the value is read again when the parameters are reloaded.</summary>
        ReadWhenReloaded = Disabled,

        /// <summary>Read when the parameters are reloaded, written as soon as it is changed.</summary>
        ReadWhenReloadedWriteImmediate = Default,
    }
}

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
    }
}

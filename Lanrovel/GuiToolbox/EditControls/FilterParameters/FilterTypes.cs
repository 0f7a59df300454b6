using System;

namespace Lanrovel.GuiToolbox.EditControls.FilterParameters
{
    /// <summary>
    /// The parameter filters of a parameter list: flags, so that a filter can combine them.
    /// </summary>
    [Flags]
    public enum FilterTypes
    {
        None = 0,
        ShowAll = 1,
        Settings = 2,
        Reading = 4,
        Changes = 8,
        Modified = 16,
    }
}

namespace Lanrovel.Gui.SignalflowToolbox
{
    /// <summary>
    /// Where along a signal line its head stands.
    /// </summary>
    public enum EdgeType
    {
        Default,
        None,
        Start,
        Middle,
        Flat,

        /// <summary>The head at the end of the line (its left end where it points left).</summary>
        Left = Default,
    }
}

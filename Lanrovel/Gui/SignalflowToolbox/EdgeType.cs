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
    }
}

namespace Lanrovel.Gui.SignalflowToolbox
{
    /// <summary>
    /// The head a signal line ends in.
    /// </summary>
    public enum ArrowType
    {
        None,
        Normal,
        SingleArrow,
        Filled,
        Circle,
    }
}

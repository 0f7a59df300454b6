namespace Lanrovel.Gui.SignalflowToolbox
{
    /// <summary>
    /// The direction a signal line runs in.
    /// </summary>
    public enum ArrowDirection
    {
        PointRight,
        PointLeft,
        PointUp,
        PointDown,
        Left = PointLeft,
        Right = PointRight,
        Forward = PointRight,
    }
}

namespace Lanrovel.Gui.CustomPrintDialog
{
    /// <summary>
    /// Where a report text stands on its line.
    /// </summary>
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,

        // The datalogger report's name for it.
        Centered = Center,
    }
}

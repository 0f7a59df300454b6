namespace Lanrovel.Gui.CustomPrintDialog
{
    /// <summary>
    /// The way the sections of a linear layout follow each other: down the pages.
    /// </summary>
    public enum Direction
    {
        Down,
    }
}

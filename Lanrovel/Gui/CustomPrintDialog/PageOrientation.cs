namespace Lanrovel.Gui.CustomPrintDialog
{
    /// <summary>
    /// The orientation of a report's pages.
    /// </summary>
    public enum PageOrientation
    {
        Portrait,
        Landscape,
    }
}

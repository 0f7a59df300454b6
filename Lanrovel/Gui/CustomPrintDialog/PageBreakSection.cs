namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Ends the page: what follows starts on the next one.
    /// </summary>
    public class PageBreakSection : ReportSection
    {
        internal override IEnumerable<ReportBlock> Layout(Graphics graphics, float width)
        {
            yield return ReportBlock.PageBreak;
        }
    }
}

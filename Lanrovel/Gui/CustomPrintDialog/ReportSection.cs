namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// A part of a report: its blocks, laid out for a page width.
    /// </summary>
    public abstract class ReportSection
    {
        internal abstract IEnumerable<ReportBlock> Layout(Graphics graphics, float width);
    }
}

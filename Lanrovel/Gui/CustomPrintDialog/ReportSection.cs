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

        /// <summary>
        /// Lays the section out for a page body of the width and height; only a section that fills
        /// the page's height needs the height.
        /// </summary>
        internal virtual IEnumerable<ReportBlock> Layout(Graphics graphics, float width, float height)
        {
            return this.Layout(graphics, width);
        }
    }
}

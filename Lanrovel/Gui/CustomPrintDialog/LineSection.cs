/*
 * Lays out one block 6 units high whose drawing callback strokes a thin black line across the
 * block's full width, 3 units below its top.
 */
namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// A horizontal rule across the page.
    /// </summary>
    public class LineSection : ReportSection
    {
        internal override IEnumerable<ReportBlock> Layout(Graphics graphics, float width)
        {
            yield return new ReportBlock(6, (g, area, page) => g.DrawLine(Pens.Black, area.Left, area.Top + 3, area.Right, area.Top + 3));
        }
    }
}

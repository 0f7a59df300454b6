namespace Lanrovel.Gui.CustomPrintDialog
{
    using System;
    using System.Drawing;

    /// <summary>
    /// A piece of a report that is placed on one page: a text line, a rule, a table row.
    /// </summary>
    internal class ReportBlock
    {
        public ReportBlock(float height, Action<Graphics, RectangleF, int> draw)
        {
            this.Height = height;
            this.Draw = draw;
        }

        /// <summary>
        /// Gets the block that ends a page.
        /// </summary>
        public static ReportBlock PageBreak { get; } = new ReportBlock(0, (graphics, area, page) => { });

        public float Height { get; }

        /// <summary>
        /// Gets the drawing of the block into its area on the page with the given number.
        /// </summary>
        public Action<Graphics, RectangleF, int> Draw { get; }

        /// <summary>
        /// Gets or sets the block drawn again at the top of each further page the following blocks
        /// run onto (a table's header row).
        /// </summary>
        public ReportBlock RepeatedHeader { get; set; }
    }
}

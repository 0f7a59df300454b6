/*
 * Prints a report through the PrintDocument events. OnBeginPrint has the report maker refill the
 * header, footer and body section lists and resets the paging state; OnQueryPageSettings sets each
 * page's orientation; OnPrintPage draws one page per call. On the first page the body sections are
 * laid out once into a flat list of blocks, which CountPages walks to count the pages, and later
 * pages go on from nextBlock. Header and footer sections are laid out again on every page, so they
 * show the total once CountPages has put it in place of %t.
 */
namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Linq;

    /// <summary>
    /// A printable report: its <see cref="ReportMaker"/> fills it through a
    /// <see cref="ReportBuilder"/> each time it is printed or previewed, and the sections are then
    /// laid out onto pages, below the page header and above the page footer.
    /// </summary>
    public class ReportDocument : PrintDocument
    {
        /// <summary>
        /// Keyed by zero-based page index, because OnQueryPageSettings looks it up with the number
        /// of pages already printed.
        /// </summary>
        private readonly Dictionary<int, PageOrientation> pageOrientations = new Dictionary<int, PageOrientation>();
        /// <summary>
        /// Null until the first page of a printing lays the body out; kept for the pages after it.
        /// </summary>
        private List<ReportBlock> blocks;
        /// <summary>
        /// Index of the first body block not yet printed; it carries over from one OnPrintPage call
        /// to the next.
        /// </summary>
        private int nextBlock;
        private int pageNumber;

        public IReportMaker ReportMaker { get; set; }

        /// <summary>
        /// Gets the texts and device sections a print dialog gives its report maker.
        /// </summary>
        public PrintDialogProperties PrintDialogProperties { get; } = new PrintDialogProperties();

        /// <summary>
        /// Gets the size, in percent, at which images are printed.
        /// </summary>
        public float GetScale { get; } = 100f;

        public Pen ThinPen { get; } = new Pen(Color.Black, 0.5f);

        public Pen NormalPen { get; } = new Pen(Color.Black, 1f);

        /// <summary>
        /// Gets the sections of the page body, in print order.
        /// </summary>
        public IList<ReportSection> Sections { get; } = new List<ReportSection>();

        public IList<ReportSection> PageHeaderSections { get; } = new List<ReportSection>();

        public IList<ReportSection> PageFooterSections { get; } = new List<ReportSection>();

        /// <summary>
        /// Gets the number of pages the last printing or preview made.
        /// </summary>
        public int PageCount => this.pageNumber;

        public void SetPageOrientation(int pageIndex, PageOrientation orientation)
        {
            this.pageOrientations[pageIndex] = orientation;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Clearing before MakeDocument keeps a second printing or preview from appending a
            // second copy of every section.
            this.Sections.Clear();
            this.PageHeaderSections.Clear();
            this.PageFooterSections.Clear();
            this.ReportMaker?.MakeDocument(this);
            // Resetting to null makes the next first page lay the new sections out again rather
            // than reuse the last printing's blocks.
            this.blocks = null;
            this.nextBlock = 0;
            this.pageNumber = 0;
        }

        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
            // Raised before each page, when pageNumber still counts only the pages already
            // printed, so page 1 looks up index 0.
            if (this.pageOrientations.TryGetValue(this.pageNumber, out var orientation))
            {
                e.PageSettings.Landscape = orientation == PageOrientation.Landscape;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var graphics = e.Graphics;
            var bounds = e.MarginBounds;
            // Incremented first, so the header, footer and block drawings get the one-based number
            // of the page being drawn.
            this.pageNumber++;
            if (this.blocks == null)
            {
                this.CountPages(graphics, bounds);
            }

            var top = (float)bounds.Top;
            foreach (var block in this.PageHeaderSections.SelectMany(section => section.Layout(graphics, bounds.Width)))
            {
                block.Draw(graphics, new RectangleF(bounds.Left, top, bounds.Width, block.Height), this.pageNumber);
                top += block.Height;
            }

            var bottom = (float)bounds.Bottom;
            // Reversed so the footer stacks upward: the last footer block sits on the bottom
            // margin and the earlier ones above it.
            foreach (var block in this.PageFooterSections.SelectMany(section => section.Layout(graphics, bounds.Width)).Reverse())
            {
                bottom -= block.Height;
                block.Draw(graphics, new RectangleF(bounds.Left, bottom, bounds.Width, block.Height), this.pageNumber);
            }

            var first = true;
            while (this.nextBlock < this.blocks.Count)
            {
                var block = this.blocks[this.nextBlock];
                if (block == ReportBlock.PageBreak)
                {
                    this.nextBlock++;
                    // A break at the top of a page is skipped without ending it, so it never makes
                    // an empty page; a break at the end consumes itself and ends the page.
                    if (!first)
                    {
                        break;
                    }

                    continue;
                }

                // Only a block after the first can end the page, so a block taller than the body
                // still prints and the loop always moves forward.
                if (!first && top + block.Height > bottom)
                {
                    break;
                }

                // A page that starts inside a table, below its header row, gets that header drawn
                // again above the first row.
                if (first && this.nextBlock > 0 && block.RepeatedHeader != null && this.blocks[this.nextBlock - 1] != block.RepeatedHeader)
                {
                    block.RepeatedHeader.Draw(graphics, new RectangleF(bounds.Left, top, bounds.Width, block.RepeatedHeader.Height), this.pageNumber);
                    top += block.RepeatedHeader.Height;
                }

                block.Draw(graphics, new RectangleF(bounds.Left, top, bounds.Width, block.Height), this.pageNumber);
                top += block.Height;
                first = false;
                this.nextBlock++;
            }

            e.HasMorePages = this.nextBlock < this.blocks.Count;
        }

        /// <summary>
        /// Lays the body out for the first page's size and counts the pages it takes, broken as the
        /// pages are printed; "%t" in the header and footer texts becomes that number.
        /// </summary>
        private void CountPages(Graphics graphics, Rectangle bounds)
        {
            // Example: margins from 100 to 1000 with a header of 50 and a footer of 30 give a body
            // from 150 to 970, so blocks of 300 fill two per page.
            var top = bounds.Top + this.PageHeaderSections.SelectMany(section => section.Layout(graphics, bounds.Width)).Sum(block => block.Height);
            var bottom = bounds.Bottom - this.PageFooterSections.SelectMany(section => section.Layout(graphics, bounds.Width)).Sum(block => block.Height);
            var blocks = this.blocks = this.Sections.SelectMany(section => section.Layout(graphics, bounds.Width, bottom - top)).ToList();
            var pages = 1;
            var y = top;
            var first = true;
            for (var i = 0; i < blocks.Count; i++)
            {
                var block = blocks[i];
                if (block == ReportBlock.PageBreak || (!first && y + block.Height > bottom))
                {
                    // Mirrors OnPrintPage's rules, so a page break that is the last block adds no
                    // page, and neither does one at the top of a page.
                    if (!first && (block != ReportBlock.PageBreak || i + 1 < blocks.Count))
                    {
                        pages++;
                        y = top;
                        first = true;
                    }

                    if (block == ReportBlock.PageBreak)
                    {
                        continue;
                    }
                }

                if (first && i > 0 && block.RepeatedHeader != null && blocks[i - 1] != block.RepeatedHeader)
                {
                    y += block.RepeatedHeader.Height;
                }

                y += block.Height;
                first = false;
            }

            // Only TextSection header and footer texts get the total, replaced in place once per
            // printing.
            foreach (var section in this.PageHeaderSections.Concat(this.PageFooterSections).OfType<TextSection>())
            {
                for (var i = 0; i < section.Texts.Length; i++)
                {
                    section.Texts[i] = section.Texts[i]?.Replace("%t", pages.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
            }
        }
    }
}

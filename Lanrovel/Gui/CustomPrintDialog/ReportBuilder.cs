namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Data;
    using System.Drawing;

    /// <summary>
    /// Adds the sections of a report to its <see cref="ReportDocument"/>: page header and footer,
    /// texts, rules, page breaks and tables.
    /// </summary>
    public class ReportBuilder
    {
        public ReportBuilder(ReportDocument reportDocument)
        {
            this.CurrentDocument = reportDocument;
            this.DefaultTablePen = reportDocument.ThinPen;
        }

        public ReportDocument CurrentDocument { get; }

        /// <summary>
        /// Gets or sets the pen the next tables draw their lines with; none when null.
        /// </summary>
        public Pen DefaultTablePen { get; set; }

        /// <summary>
        /// Gets the table added last, which <see cref="AddColumn"/> adds to.
        /// </summary>
        public SectionTable Table { get; private set; }

        /// <summary>
        /// Starts the report: the sections follow each other down the pages.
        /// </summary>
        public void StartLinearLayout()
        {
            this.StartLinearLayout(Direction.Down);
        }

        public void StartLinearLayout(Direction direction)
        {
            this.CurrentDocument.Sections.Clear();
            this.CurrentDocument.PageHeaderSections.Clear();
            this.CurrentDocument.PageFooterSections.Clear();
        }

        public void FinishLinearLayout()
        {
            this.Table = null;
        }

        public void AddPageHeader(Image image)
        {
            this.CurrentDocument.PageHeaderSections.Add(new SectionImage(image));
        }

        public void AddPageHeader(string text, HorizontalAlignment alignment)
        {
            this.CurrentDocument.PageHeaderSections.Add(new TextSection(TextStyle.PageHeader, alignment, text));
        }

        public void AddPageHeaderLine()
        {
            this.CurrentDocument.PageHeaderSections.Add(new LineSection());
        }

        /// <summary>
        /// Adds a footer line of three texts, left, centred and right; "%p" becomes the page number,
        /// "%t" the number of pages.
        /// </summary>
        public void AddPageFooter(string leftText, string centerText, string rightText)
        {
            this.CurrentDocument.PageFooterSections.Add(new TextSection(TextStyle.PageFooter, HorizontalAlignment.Left, leftText, centerText, rightText));
        }

        public void AddPageFooterLine()
        {
            this.CurrentDocument.PageFooterSections.Add(new LineSection());
        }

        public void AddText(string text)
        {
            this.AddText(text, TextStyle.Normal);
        }

        public void AddText(string text, TextStyle style)
        {
            this.AddSection(new TextSection(style, HorizontalAlignment.Left, text));
        }

        public void AddSection(ReportSection section)
        {
            this.CurrentDocument.Sections.Add(section);
        }

        public void AddPageBreak()
        {
            this.CurrentDocument.Sections.Add(new PageBreakSection());
        }

        public SectionTable AddTable(DataView dataView, bool repeatHeaderRow)
        {
            this.Table = new SectionTable(dataView, repeatHeaderRow, this.DefaultTablePen);
            this.CurrentDocument.Sections.Add(this.Table);
            return this.Table;
        }

        public ReportDataColumn AddColumn(string columnName, string headerText, float width = 1f, bool autoWrap = true)
        {
            var column = new ReportDataColumn(columnName, headerText, width, autoWrap);
            this.Table.Columns.Add(column);
            return column;
        }
    }
}

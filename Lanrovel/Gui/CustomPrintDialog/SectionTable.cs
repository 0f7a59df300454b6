/*
 * Lays a data view out as a table, yielding an optional header block followed by one block per
 * data row. Column widths are shares of PercentWidth of the page width, weighted by each column's
 * Width. Each row's height is measured up front from its texts and images. Its drawing callback
 * later paints the backgrounds, texts, images, the bottom line and the frame. When RepeatHeaderRow
 * is set, every row block carries the header block as RepeatedHeader.
 */
namespace Lanrovel.Gui.CustomPrintDialog
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// A table of the rows of a data view, one report column for each added
    /// <see cref="ReportDataColumn"/>.
    /// </summary>
    public class SectionTable : ReportSection
    {
        /// <summary>
        /// Inset in hundredths of an inch on each side of a cell's content; it is added twice to
        /// every measured height.
        /// </summary>
        private const float CellPadding = 2f;

        public SectionTable(DataView dataView, bool repeatHeaderRow, Pen pen)
        {
            this.DataView = dataView;
            this.RepeatHeaderRow = repeatHeaderRow;
            // One pen serves the frame, the header's bottom line and each row's bottom line until
            // they are set apart; a null pen draws no line.
            this.OuterPens = this.InnerPenHeaderBottom = this.InnerPenRow = pen;
        }

        public DataView DataView { get; }

        public IList<ReportDataColumn> Columns { get; } = new List<ReportDataColumn>();

        /// <summary>
        /// Gets the style of the table's rows, which the columns added to it take.
        /// </summary>
        public TextStyle DetailRowTextStyle { get; } = new TextStyle(TextStyle.TableRow);

        /// <summary>
        /// Gets or sets whether the header row is drawn again on each page the table runs onto.
        /// </summary>
        public bool RepeatHeaderRow { get; set; }

        public bool SuppressHeaderRow { get; set; }

        /// <summary>
        /// Gets or sets the frame around the table; none when null.
        /// </summary>
        public Pen OuterPens { get; set; }

        public Pen InnerPenHeaderBottom { get; set; }

        public Pen InnerPenRow { get; set; }

        /// <summary>
        /// Gets or sets the table's width in percent of the page width.
        /// </summary>
        public float PercentWidth { get; set; } = 100;

        /// <summary>
        /// Gets the texts of the table's cells, row by row, as they are printed.
        /// </summary>
        public IEnumerable<string[]> RowTexts => this.DataView.Cast<DataRowView>().Select(row => this.Columns.Select(column => CellText(row, column)).ToArray());

        /// <summary>
        /// Adds a column, its rows in the table's row style.
        /// </summary>
        public void AddColumn(ReportDataColumn column)
        {
            // The column's even and odd row styles both become the table's row style, so its rows
            // do not alternate unless AlternatingRowTextStyle is set again after adding.
            column.DetailRowTextStyle = column.AlternatingRowTextStyle = this.DetailRowTextStyle;
            this.Columns.Add(column);
        }

        internal override IEnumerable<ReportBlock> Layout(Graphics graphics, float width)
        {
            // Without columns the total weight would be zero, so no block at all is yielded.
            if (this.Columns.Count == 0)
            {
                yield break;
            }

            // Example: a 650 wide body at 80 percent gives a 520 wide table.
            var tableWidth = width * this.PercentWidth / 100f;
            var totalWeight = this.Columns.Sum(column => column.Width);
            // Example: a 600 wide table with column weights 1, 2 and 3 gives widths 100, 200 and
            // 300.
            var widths = this.Columns.Select(column => tableWidth * column.Width / totalWeight).ToArray();
            // header stays null when the header row is suppressed, so the rows then carry no
            // repeated header either.
            ReportBlock header = null;
            if (!this.SuppressHeaderRow)
            {
                // Header cells never hold images, so an array of nulls is passed; the header's
                // bottom line uses InnerPenHeaderBottom.
                header = this.Row(graphics, widths, this.Columns.Select(column => column.HeaderText).ToArray(), this.Columns.Select(column => column.HeaderTextStyle).ToArray(), new Image[this.Columns.Count], this.InnerPenHeaderBottom);
                yield return header;
            }

            var index = 0;
            foreach (var dataRow in this.DataView.Cast<DataRowView>())
            {
                // index counts data rows from zero: rows 0, 2, 4 take the detail style and rows 1,
                // 3, 5 the alternating style.
                var styles = this.Columns.Select(column => index % 2 == 0 ? column.DetailRowTextStyle : column.AlternatingRowTextStyle).ToArray();
                // Only image columns take a cell image, and only when the cell's value is an
                // Image; every other cell gets null.
                var images = this.Columns.Select(column => column is ReportImageColumn ? dataRow[column.ColumnName] as Image : null).ToArray();
                var row = this.Row(graphics, widths, this.Columns.Select(column => CellText(dataRow, column)).ToArray(), styles, images, this.InnerPenRow);
                row.RepeatedHeader = this.RepeatHeaderRow ? header : null;
                yield return row;
                index++;
            }
        }

        private static string CellText(DataRowView row, ReportDataColumn column)
        {
            // Image columns print no text. Other values are converted in the current culture, and
            // DBNull becomes an empty string.
            return column is ReportImageColumn ? string.Empty : Convert.ToString(row[column.ColumnName], CultureInfo.CurrentCulture);
        }

        private static SizeF ImageSize(ReportDataColumn column)
        {
            var imageColumn = (ReportImageColumn)column;
            // ImageWidth and ImageHeight are inches, and times 100 they become report units. The
            // cast needs an image column, which holds here because only image columns ever get a
            // non-null image.
            return new SizeF(imageColumn.ImageWidth * 100f, imageColumn.ImageHeight * 100f);
        }

        private ReportBlock Row(Graphics graphics, float[] widths, string[] texts, TextStyle[] styles, Image[] images, Pen bottomPen)
        {
            // Fonts are created once per row and captured by the drawing callback together with
            // the widths and texts.
            var fonts = styles.Select(style => style.CreateFont()).ToArray();
            var height = 0f;
            for (var i = 0; i < texts.Length; i++)
            {
                // An empty text is measured as a space, so even an empty row gets one line of
                // height.
                var text = string.IsNullOrEmpty(texts[i]) ? " " : texts[i];
                // AutoWrap columns are measured wrapped to the cell width less both paddings, at
                // least 1; a 100 wide cell wraps at 96. Other columns are measured as a single
                // line.
                var size = this.Columns[i].AutoWrap
                    ? graphics.MeasureString(text, fonts[i], (int)Math.Max(1, widths[i] - (2 * CellPadding)))
                    : graphics.MeasureString(text, fonts[i]);
                // The row is as high as its tallest text or image plus padding above and below.
                height = Math.Max(height, size.Height + (2 * CellPadding));
                if (images[i] != null)
                {
                    height = Math.Max(height, ImageSize(this.Columns[i]).Height + (2 * CellPadding));
                }
            }

            return new ReportBlock(height, (g, area, page) =>
            {
                var left = area.Left;
                for (var i = 0; i < texts.Length; i++)
                {
                    // Every cell spans the block's full height, so backgrounds line up across the
                    // row.
                    var cell = new RectangleF(left, area.Top, widths[i], area.Height);
                    if (styles[i].BackgroundBrush != null)
                    {
                        g.FillRectangle(styles[i].BackgroundBrush, cell);
                    }

                    // Text that does not fit the padded cell ends in an ellipsis, and only
                    // AutoWrap columns may break it into lines.
                    var format = new StringFormat(this.Columns[i].AutoWrap ? 0 : StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter };
                    g.DrawString(texts[i] ?? string.Empty, fonts[i], styles[i].Brush, RectangleF.Inflate(cell, -CellPadding, -CellPadding), format);
                    if (images[i] != null)
                    {
                        // The image is drawn after the text, at its fixed size, from the cell's
                        // padded top-left corner.
                        g.DrawImage(images[i], new RectangleF(new PointF(cell.Left + CellPadding, cell.Top + CellPadding), ImageSize(this.Columns[i])));
                    }

                    left += widths[i];
                }

                if (bottomPen != null)
                {
                    // After the loop, left is the right end of the last column, so the line spans
                    // the table rather than the whole area.
                    g.DrawLine(bottomPen, area.Left, area.Bottom, left, area.Bottom);
                }

                if (this.OuterPens != null)
                {
                    // Each row draws its own frame, so neighbouring rows share their horizontal
                    // edges.
                    g.DrawRectangle(this.OuterPens, area.Left, area.Top, left - area.Left, area.Height);
                }
            });
        }
    }
}

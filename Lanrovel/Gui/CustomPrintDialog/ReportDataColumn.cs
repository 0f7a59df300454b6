namespace Lanrovel.Gui.CustomPrintDialog
{
    /// <summary>
    /// A column of a <see cref="SectionTable"/>: the data column it shows, its header and its share
    /// of the table's width.
    /// </summary>
    public class ReportDataColumn
    {
        public ReportDataColumn(string columnName, float width)
            : this(columnName, string.Empty, width, true)
        {
        }

        public ReportDataColumn(string columnName, string headerText, float width, bool autoWrap)
        {
            this.ColumnName = columnName;
            this.HeaderText = headerText;
            this.Width = width;
            this.AutoWrap = autoWrap;
        }

        public string ColumnName { get; }

        public string HeaderText { get; }

        /// <summary>
        /// Gets the column's width relative to the other columns'.
        /// </summary>
        public float Width { get; }

        /// <summary>
        /// Gets whether a long text wraps onto further lines rather than being cut.
        /// </summary>
        public bool AutoWrap { get; }

        public TextStyle HeaderTextStyle { get; set; } = TextStyle.TableHeader;

        public TextStyle DetailRowTextStyle { get; set; } = TextStyle.TableRow;

        public TextStyle AlternatingRowTextStyle { get; set; } = TextStyle.TableRow;
    }
}

namespace Lanrovel.Gui.CustomPrintDialog
{
    /// <summary>
    /// A column of a <see cref="SectionTable"/> whose cells show the image of their data column,
    /// in the size given (inches).
    /// </summary>
    public class ReportImageColumn : ReportDataColumn
    {
        public ReportImageColumn(string columnName, float width)
            : base(columnName, width)
        {
        }

        public float ImageWidth { get; set; }

        public float ImageHeight { get; set; }
    }
}

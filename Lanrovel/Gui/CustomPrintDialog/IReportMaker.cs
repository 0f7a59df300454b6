namespace Lanrovel.Gui.CustomPrintDialog
{
    using System;

    /// <summary>
    /// Fills a <see cref="ReportDocument"/> through a <see cref="ReportBuilder"/> when the document
    /// is printed or previewed.
    /// </summary>
    public interface IReportMaker
    {
        event EventHandler StartingMakeDocument;

        event EventHandler FinishedMakeDocument;

        void MakeDocument(ReportDocument reportDocument);
    }
}

namespace Lanrovel.Datalogger.Implementations.Adapters.Print
{
    using Lanrovel.Datalogger.Contracts.Model.Application;
    using Lanrovel.Gui.CustomPrintDialog;
    using Lanrovel.Gui.Print;

    /// <summary>
    /// The print dialog of a datalogger recording: the program's print dialog over the datalogger's
    /// report, titled with the program's name (the datalogger's title where it has none).
    /// </summary>
    public class PrintUserDialog : CommonPrintDialog
    {
        public PrintUserDialog(string titlePrefix, IPrintData printData)
        {
            this.Initialize(new ReportDocument { ReportMaker = new DataloggerReportMaker(titlePrefix, printData) });
        }
    }
}

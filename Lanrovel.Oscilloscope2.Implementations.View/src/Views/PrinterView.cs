/*
 * Gives the presenter printing of oscillograms through one OscillogramPrinter, which the
 * constructor builds from the tool base and every print action then reuses. Set-up, preview and
 * print pass straight through to it, and CleanUp disposes it, so CleanUp comes after the last of
 * those calls.
 */
using System.ComponentModel;
using System.Drawing.Printing;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Prints the selected oscillogram through the oscillogram printer: set-up, preview, print.
    /// </summary>
    internal sealed class PrinterView : Component, IPrinterView
    {
        private readonly OscillogramPrinter _printer;

        public PrinterView(IToolBase toolBase)
        {
            ToolBase = toolBase;
            _printer = new OscillogramPrinter(toolBase);
        }

        public IToolBase ToolBase { get; }

        public IPresenter Presenter { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsPrinterAvailable()
        {
            // Counts installed printers only, not whether any of them is reachable; none installed
            // gives false.
            return PrinterSettings.InstalledPrinters.Count > 0;
        }

        public void ShowSetup()
        {
            _printer.ShowSetup();
        }

        public void ShowPreview()
        {
            _printer.ShowPreview();
        }

        public void Print()
        {
            _printer.Print();
        }

        /// <summary>
        /// The view holds no state beyond the printer, so there is nothing to redraw here.
        /// </summary>
        public void RefreshView()
        {
        }

        public void CleanUp()
        {
            _printer.Dispose();
        }
    }
}

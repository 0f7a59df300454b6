namespace Lanrovel.Gui.CustomPrintDialog
{
    using System.Drawing.Printing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Chooses the printer a report goes to, among the installed ones.
    /// </summary>
    public class PrinterSelectionControl : UserControl
    {
        private readonly ComboBox comboBoxPrinter = new ComboBox { Name = "comboBoxPrinter", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        public PrinterSelectionControl()
        {
            this.Controls.Add(this.comboBoxPrinter);
            this.Height = this.comboBoxPrinter.Height;
            var printers = PrinterSettings.InstalledPrinters.Cast<string>().ToArray();
            this.comboBoxPrinter.Items.AddRange(printers);
            var defaultPrinter = new PrinterSettings().PrinterName;
            this.comboBoxPrinter.SelectedItem = printers.Contains(defaultPrinter) ? defaultPrinter : printers.FirstOrDefault();
        }

        /// <summary>
        /// Gets the printer chosen; null when there is none.
        /// </summary>
        public string PrinterName => this.comboBoxPrinter.SelectedItem as string;

        /// <summary>
        /// Gets or sets the document printed on the chosen printer.
        /// </summary>
        public ReportDocument Document { get; set; }

        /// <summary>
        /// Gives the document the chosen printer.
        /// </summary>
        public bool ValidateAndCommit()
        {
            this.UpdatePrinterSettings(this.Document.PrinterSettings);
            return true;
        }

        /// <summary>
        /// Sends the printing to the chosen printer.
        /// </summary>
        public void UpdatePrinterSettings(PrinterSettings printerSettings)
        {
            if (this.PrinterName != null)
            {
                printerSettings.PrinterName = this.PrinterName;
            }
        }
    }
}

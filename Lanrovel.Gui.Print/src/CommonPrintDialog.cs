/*
 * Lets the user pick a print range, copies, collation, print-to-file and a printer, writes these
 * into the PrinterSettings of the ReportDocument given to Initialize, and then previews or prints
 * that document. Initialize must run before the dialog is used, because the range toggle, the
 * preview and the print path all read Document. OK calls Print, which copies the control values
 * into the settings on the UI thread and then runs Document.Print on a BackgroundWorker. The
 * completion handler then closes the dialog or shows the error. The report maker's start and
 * finish events switch the wait cursor on and off while the document is built.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Gui.Print.Properties;

namespace Lanrovel.Gui.Print
{
    /// <summary>
    /// Print dialog.
    /// </summary>
    public partial class CommonPrintDialog : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommonPrintDialog"/> class.
        /// </summary>
        public CommonPrintDialog()
        {
            this.InitializeComponent();
            // InitializeOkCancelDialog returns the OK button it sets up; printing is hooked to
            // that button's Click, and the preview button is lined up with it vertically.
            Button okButton = FormLayout.InitializeOkCancelDialog(this);
            okButton.Click += (sender, args) => this.Print();
            this.buttonPreview.Top = okButton.Top;
        }

        /// <summary>
        /// Get or sets the Title of this dialog.
        /// </summary>
        public string Title
        {
            get { return this.Text; }

            set { this.Text = value; }
        }

        /// <summary>
        /// Gets or sets the report document.
        /// </summary>
        /// <value>The document.</value>
        private ReportDocument Document { get; set; }

        /// <summary>
        /// Initializes this dialog with the specified document.
        /// </summary>
        /// <param name="reportDocument">The report document.</param>
        public void Initialize(ReportDocument reportDocument)
        {
            this.Document = reportDocument;

            // Handlers are added on each call; the maker raises these events around building the
            // document, so the wait cursor shows while pages are made.
            this.Document.ReportMaker.StartingMakeDocument += (sender, args) =>
            {
                Cursor.Current = Cursors.WaitCursor;
            };

            this.Document.ReportMaker.FinishedMakeDocument += (sender, args) =>
            {
                Cursor.Current = Cursors.Default;
            };
        }

        /// <summary>
        /// Updates the printer settings.
        /// </summary>
        private void UpdatePrinterSettings()
        {
            // Only the range depends on the radio buttons; copies, collation, print-to-file and
            // the printer choice below are written in either case.
            if (this.rbAll.Checked)
            {
                this.Document.PrinterSettings.PrintRange = PrintRange.AllPages;
            }
            else if (this.rbPages.Checked)
            {
                this.Document.PrinterSettings.PrintRange = PrintRange.SomePages;
                int firstPage = Convert.ToInt32(this.txtFrom.Value);
                int lastPage = Convert.ToInt32(this.txtTo.Value);
                // Min and Max let the user enter the bounds in either order: From 5 and To 2 give
                // FromPage 2 and ToPage 5.
                this.Document.PrinterSettings.FromPage = Math.Min(firstPage, lastPage);
                this.Document.PrinterSettings.ToPage = Math.Max(firstPage, lastPage);
            }

            this.Document.PrinterSettings.Copies = Convert.ToInt16(this.updownCopies.Value);
            this.Document.PrinterSettings.Collate = this.cbCollate.Checked;
            this.Document.PrinterSettings.PrintToFile = this.cbPrintToFile.Checked;
            // Runs last, so the selected printer's settings go into the same PrinterSettings
            // object that already holds the values above.
            this.printerSelectionControl.UpdatePrinterSettings(this.Document.PrinterSettings);
        }

        /// <summary>
        /// Shows the preview dialog.
        /// </summary>
        private void ShowPreviewDialog()
        {
            // Settings are refreshed first so the preview uses the same range and copies a print
            // would.
            this.UpdatePrinterSettings();

            using (var dialog = new PrintPreviewDialog())
            {
                dialog.Document = this.Document;
                dialog.MouseWheel += this.printPreview_MouseWheel;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Scrolls the preview pages on mouse wheel events.
        /// </summary>
        private void printPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            var printPreviewDialog = sender as PrintPreviewDialog;
            if (printPreviewDialog == null)
            {
                return;
            }
            // Wheel up shows the previous page and stops at page 0; wheel down moves one page on;
            // a zero delta changes nothing.
            if (e.Delta > 0)
            {
                if (printPreviewDialog.PrintPreviewControl.StartPage > 0)
                {
                    printPreviewDialog.PrintPreviewControl.StartPage--;
                }
            }
            else if (e.Delta < 0)
            {
                printPreviewDialog.PrintPreviewControl.StartPage++;
            }
        }
        
        private void Print()
        {
            // A second OK click while a print is still running is ignored rather than starting
            // another job.
            if (this.backgroundWorkerPrint.IsBusy)
                return;
            // Control values are read here on the UI thread, before the worker starts, since
            // DoWork only touches Document.
            this.UpdatePrinterSettings();
            this.backgroundWorkerPrint.RunWorkerAsync();
        }

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            // With all pages selected, the range boxes are emptied and disabled; with pages
            // selected, From resets to 1 and To to the document's MaximumPage, e.g. 12 for a
            // MaximumPage of 12.
            if (this.rbAll.Checked)
            {
                this.txtFrom.Text = string.Empty;
                this.txtTo.Text = string.Empty;
            }
            else
            {
                this.txtFrom.Value = 1;
                this.txtTo.Text = this.Document.PrinterSettings.MaximumPage.ToString(CultureSettings.RegionalSettings);
            }

            this.txtFrom.Enabled = !this.rbAll.Checked;
            this.txtTo.Enabled = !this.rbAll.Checked;
            this.lblFrom.Enabled = !this.rbAll.Checked;
            this.lblTo.Enabled = !this.rbAll.Checked;
        }

        private void buttonPreview_Click(object sender, EventArgs e)
        {
            this.ShowPreviewDialog();
        }

        private void backgroundWorkerPrint_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread gets the application's language and regional cultures so that
            // texts and numbers formatted while printing match the UI.
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureSettings.Language;
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureSettings.RegionalSettings;
            this.Document.Print();                       
        }

        private void backgroundWorkerPrint_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Closes the dialog once the background print has ended successfully.
            if (e.Error != null)
            {
                // On failure the dialog stays open with its settings, so the user can change them
                // and press OK again.
                MessageBox.Show(this, e.Error.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.Close();
        }

    }
}

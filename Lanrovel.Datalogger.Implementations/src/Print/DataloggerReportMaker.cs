using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Gui.Common;
using Strings = Lanrovel.Datalogger.Implementations.Adapters.Strings;

namespace Lanrovel.Datalogger.Implementations.Adapters.Print
{
    /// <summary>
    /// Creates a report of a logger dataview.
    /// </summary>
    public class DataloggerReportMaker : IReportMaker, IDisposable
    {
        /// <summary>
        /// Obtain a ReportDocument for writing.
        /// </summary>
        private ReportDocument reportDocument;

        /// <summary>
        /// Assists in making the report layout.
        /// </summary>
        private ReportBuilder builder;

        /// <summary>
        /// Represents a type of tab in document
        /// </summary>
        private const string tab = "                   ";

        /// <summary>
        /// Representation of complete printing data
        /// </summary>
        private IPrintData printData;

        /// <summary>
        /// Title of print
        /// </summary>
        private string title = string.Empty;

        /// <summary>
        /// C'tor
        /// </summary>
        public DataloggerReportMaker(string titleText, IPrintData printData)
        {
            // If the title text is blank, the default datalogger title is used; a null titleText
            // throws on Trim.
            this.title = Datalogger.Implementations.Adapters.Strings.Datalogger;
            if (!string.IsNullOrEmpty(titleText.Trim()))
            {
                this.title = titleText;
            }

            this.reportDocument = new ReportDocument();
            this.printData = printData;
        }

        /// <summary>
        /// Occurs when started make document
        /// </summary>
        public event EventHandler StartingMakeDocument;

        /// <summary>
        /// Occurs when finished make document
        /// </summary>
        public event EventHandler FinishedMakeDocument;

        /// <summary>
        /// Proper implementation of IDisposable contract.
        /// Dispose(bool IsDisposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool IsDisposing)
        /// </summary>
        /// <param name="disposing">dipose off objects</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the document created in the constructor is disposed here; the document
                // passed to MakeDocument belongs to the caller.
                this.reportDocument.Dispose();
            }
        }

        /// <summary>
        /// Method to create report document
        /// </summary>
        /// <param name="reportDocument">Reference to report</param>
        public void MakeDocument(ReportDocument reportDocument)
        {
            // Starting and finished events are raised on the calling thread, around the time the
            // wait cursor is shown.
            if (this.StartingMakeDocument != null)
            {
                this.StartingMakeDocument(this, new EventArgs());
            }

            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The first page is portrait for the settings sections and the second is landscape
                // for the graph, which AddGraph places after a page break.
                reportDocument.SetPageOrientation(1, PageOrientation.Portrait);
                reportDocument.SetPageOrientation(2, PageOrientation.Landscape);
                reportDocument.DefaultPageSettings.Margins.Top = 50;
                reportDocument.DefaultPageSettings.Margins.Bottom = 50;
                reportDocument.DefaultPageSettings.Margins.Left = 75;
                reportDocument.DefaultPageSettings.Margins.Right = 50;

                // Text style for page header footer
                TextStyle.PageHeader.FontFamily = new FontFamily("Times New Roman");
                TextStyle.PageHeader.Brush = Brushes.Black;
                TextStyle.PageHeader.Size = 13.0f;
                TextStyle.PageFooter.FontFamily = new FontFamily("Times New Roman");
                TextStyle.PageFooter.Brush = Brushes.Black;
                TextStyle.PageFooter.Size = 11.0f;

                // Text style for headings
                TextStyle.Heading1.FontFamily = new FontFamily("Times New Roman");
                TextStyle.Heading1.Brush = Brushes.DarkBlue;
                TextStyle.Heading1.Bold = true;
                TextStyle.Heading1.SizeDelta = 5.0f;

                // Text style for normal text
                TextStyle.Normal.FontFamily = new FontFamily("Times New Roman");
                TextStyle.Normal.Brush = Brushes.Black;
                TextStyle.Normal.Size = 10.0f;

                this.builder = new ReportBuilder(reportDocument);
                this.builder.StartLinearLayout(Direction.Down);

                FormLayout.AddPageHeader(this.title, this.builder, string.Empty);
                this.builder.AddPageFooterLine();
                // The pages are counted only when they are printed, so "%p" and "%t" are left for
                // the document to fill in with the page number and the number of pages.
                this.builder.AddPageFooter(Datalogger.Implementations.Adapters.Strings.Datalogger, DateTime.Now.ToLongDateString(), string.Format(CultureInfo.InvariantCulture, Datalogger.Implementations.Adapters.Strings.Page, "%p", "%t"));

                // Part-I : Time configuration
                this.AddTimeConfiguration(this.builder);

                // Part-II : Channel configuration
                this.AddChannelConfiguration(this.builder);

                // Part-III : Graph
                this.AddGraph(this.builder);

                this.builder.FinishLinearLayout();
            }
            catch
            {
                Cursor.Current = currentCursor;
            }
            finally
            {
                Cursor.Current = currentCursor;
            }

            // Raised after the cursor is restored, whether or not building succeeded.
            if (this.FinishedMakeDocument != null)
            {
                this.FinishedMakeDocument(this, new EventArgs());
            }
        }

        /// <summary>
        /// Method to add time configuration into report document
        /// </summary>
        /// <param name="builder">Reference to the builder</param>
        private void AddTimeConfiguration(ReportBuilder builder)
        {
            string title = string.Format(CultureInfo.InvariantCulture, Datalogger.Implementations.Adapters.Strings.TimeConfig, "I");
            builder.AddText(title, TextStyle.Heading1);
            builder.AddText(this.printData.TimeConfiguration, TextStyle.Normal);
            builder.AddText(Environment.NewLine);
        }

        /// <summary>
        /// Method to add trigger configuration into report document
        /// </summary>
        /// <param name="builder">Reference to the builder</param>
        private void AddTriggerConfiguration(ReportBuilder builder)
        {
            string title = string.Format(CultureInfo.InvariantCulture, Datalogger.Implementations.Adapters.Strings.TriggerConfig, "II");
            builder.AddText(title, TextStyle.Heading1);
            builder.AddText(this.printData.TriggerConfiguration, TextStyle.Normal);
            builder.AddText(Environment.NewLine);
        }

        /// <summary>
        /// Method to add channel configuration into report document
        /// </summary>
        /// <param name="builder">Reference to the builder</param>
        private void AddChannelConfiguration(ReportBuilder builder)
        {
            // Numbered II because the trigger section is not added to this report.
            string title = string.Format(CultureInfo.InvariantCulture, Datalogger.Implementations.Adapters.Strings.ChannelConfig, "II");
            builder.AddText(title, TextStyle.Heading1);

            for (int index = 0; index < this.printData.ChannelConfiguration.Count; index++)
            {
                IChannelConfiguration channelConfig = this.printData.ChannelConfiguration[index];
                // The legend comes before the channel lines, so each channel block starts with its
                // coloured label and symbol.
                this.AddLegend(builder, channelConfig.ChannelNumber);
                builder.AddText(tab + Datalogger.Implementations.Adapters.Strings.Variable + ": " + channelConfig.ChannelName);
                builder.AddText(tab + Datalogger.Implementations.Adapters.Strings.Device + ": " + channelConfig.DeviceName);
                builder.AddText(tab + Datalogger.Implementations.Adapters.Strings.Unit + ": " + channelConfig.Unit);

                // YDiv, YOffset and YPosition are each printed only when set, so channel blocks
                // can differ in length.
                if (channelConfig.YDiv != null)
                {
                    builder.AddText(channelConfig.YDiv);
                }

                if (channelConfig.YOffset != null)
                {
                    builder.AddText(channelConfig.YOffset);
                }

                if (channelConfig.YPosition != null)
                {
                    builder.AddText(channelConfig.YPosition);
                }

                builder.AddText(Environment.NewLine);
            }

            builder.AddText(Environment.NewLine);
        }

        /// <summary>
        /// Method to add legends to data table
        /// </summary>
        /// <param name="builder">report builder reference</param>
        /// <param name="channelNumber">Channel number</param>
        private void AddLegend(ReportBuilder builder, int channelNumber)
        {
            Image legendSymbol = null;
            System.Data.DataTable legendTable = new System.Data.DataTable();
            legendTable.Locale = CultureInfo.InvariantCulture;
            legendTable.Columns.Add("Col1");
            legendTable.Columns.Add("Col2");
            legendTable.Columns[1].DataType = typeof(Image);
            ILegend channelLegend = null;

            // Only the first legend with a matching channel number is used; if none matches,
            // nothing is added for that channel.
            foreach (ILegend legend in printData.Legends)
            {
                if (legend.ChannelNumber.Equals(channelNumber))
                {
                    channelLegend = legend;
                    break;
                }
            }

            if (channelLegend != null)
            {
                string channelNameForPrint = channelLegend.ChannelNumber.ToString(CultureInfo.InvariantCulture) + ":";
                legendSymbol = channelLegend.ChannelSymbol;

                DataRow legendRow = legendTable.NewRow();
                legendRow[0] = Datalogger.Implementations.Adapters.Strings.Channel + " " + channelNameForPrint.ToString();
                legendRow[1] = legendSymbol;

                // This SectionImage is configured but never added to the builder; the symbol is
                // printed through the image column of the table instead.
                var imageSection = new SectionImage(legendSymbol);
                imageSection.MaxHeight = 0.16f;
                imageSection.MaxWidth = 0.16f;
                imageSection.PreserveAspectRatio = true;

                legendTable.Rows.Add(legendRow);

                Lanrovel.Gui.CustomPrintDialog.SectionTable section = builder.AddTable(legendTable.DefaultView, false);
                section.SuppressHeaderRow = true;
                // The text colour of the row follows the curve colour, so the printed label
                // matches the graph line.
                section.DetailRowTextStyle.Brush = new SolidBrush(channelLegend.CurveColor);
                // These transparent pens apply to the builder's current table, which is the one
                // just added, and hide its borders.
                builder.Table.OuterPens.Brush = Brushes.Transparent;
                builder.Table.InnerPenRow.Brush = Brushes.Transparent;
                ReportDataColumn column = new ReportDataColumn("Col1", 1f);
                section.AddColumn(column);

                ReportImageColumn imageColumn = new ReportImageColumn("Col2", 0.25f);
                imageColumn.ImageHeight = 0.16f;
                imageColumn.ImageWidth = 0.16f;
                section.AddColumn(imageColumn);
            }
        }

        /// <summary>
        /// Method to add graph into report document
        /// </summary>
        /// <param name="builder">Reference to the builder</param>
        private void AddGraph(ReportBuilder builder)
        {
            string title = string.Format(CultureInfo.InvariantCulture, Datalogger.Implementations.Adapters.Strings.Trend, "III");
            // The page break puts the graph on its own page, which is the landscape second page.
            builder.AddPageBreak();
            builder.AddText(title, TextStyle.Heading1);
            SectionImage printSection = null;
            // The document scale is given as a percent, so it is divided by 100, for example 100
            // becomes 1.0.
            printSection = new SectionImage(this.printData.Graph, builder.CurrentDocument.GetScale / 100f);

            printSection.PreserveAspectRatio = true;
            printSection.UseFullHeight = true;
            printSection.UseFullWidth = true;
            printSection.HorizontalAlignment = Lanrovel.Gui.CustomPrintDialog.HorizontalAlignment.Centered;
            builder.AddSection(printSection);
        }
    }
}

/*
 * Renders the graph view's current oscillogram as a multi-page portrait report through one
 * PrintDocument, which is used for the preview, for direct printing and by any caller of
 * GetPrintDocument. Each PrintPage event calls the private PrintPage overload. It walks seven
 * sections in fixed order: device identification, scan settings, trigger, channel configuration,
 * graph image, cursor positions and comments. Each section draws at a running top offset passed by
 * ref and returns false when its block does not fit. Progress is kept in fields so the next page
 * resumes where the last one stopped, and before the first page of a run the whole report is laid
 * out once to count pages. ResetPrintProcess must run before each run so that no stale section
 * state carries over.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    ///     This class encapsulates the default behavior while printing an oscillogram. The oscillogram is always printed
    ///     as a "printable print version" - see the remarks on the <see cref="Print" /> method for more details.
    ///     All fonts must be monospace for the number alignment to work. Columns and lines are attributes of the MonoSpaceFont.
    /// </summary>
    internal class OscillogramPrinter : IDisposable
    {
        #region Constants

        /// <summary>
        /// Serves two roles: the vertical gap in page units added after a finished section, and the
        /// label width passed to FormatLine in the device identification block.
        /// </summary>
        private const int Distance = 20;
        /// <summary>
        /// Label column width for the value rows. Rows indented by three spaces use width 35
        /// instead, so 3 + 35 = 38 keeps their values in the same monospace column. It is also the
        /// number of spaces placed before a wrapped file name line.
        /// </summary>
        private const int LineLength = 38;

        #endregion

        #region Constructor

        /// <summary>Constructs a new OscillogramPrinter object.</summary>
        /// <param name="toolBase">
        ///     A reference to a <see cref="IToolBase" /> object to access model, view, and control layer of the
        ///     oscilloscope plugin.
        /// </param>
        public OscillogramPrinter(IToolBase toolBase)
        {
            // All view access goes through this reference at print time; the graph view and the
            // culture are fetched anew on each use rather than cached.
            _toolBase = toolBase;

            _triedToPrintGraph = false;

            // Courier New is monospace, which the label padding relies on for aligned values;
            // Tahoma is used only for the section headlines.
            _fontSmall = new Font("Courier New", 10.0f);
            _fontBig = new Font("Tahoma", 13.0f);

            // Only the document defaults get this top margin; the margins set next go to the
            // separate _printerSettings object, which is copied onto the document only when a
            // preview or print starts.
            _printDoc = new PrintDocument { DefaultPageSettings = { Landscape = false }, DocumentName = ViewResources.Oscillogram };
            _printDoc.DefaultPageSettings.Margins.Top = 80;

            // _printerSettings already holds a fresh PrinterSettings from its field initializer,
            // which runs before this body. These margins are lost once AssignPrinterSetting or an
            // accepted ShowSetup replaces that object.
            _printerSettings.DefaultPageSettings.Margins.Top = 50;
            _printerSettings.DefaultPageSettings.Margins.Bottom = 50;
            _printerSettings.DefaultPageSettings.Margins.Left = 75;
            _printerSettings.DefaultPageSettings.Margins.Right = 75;

            // The handler is attached once, so every Print call, every preview and any outside use
            // of GetPrintDocument drives the same section state machine.
            _printDoc.PrintPage += PrintPage;
        }

        #endregion

        #region Interface

        /// <summary>
        ///     Gets the print document (e.g. to be produced in a PDF, or just for printing).
        /// </summary>
        /// <returns><see cref="PrintDocument" /> object.</returns>
        /// <remarks>
        ///     Set a <see cref="PrinterSettings" /> object before with the <see cref="AssignPrinterSetting" /> method to
        ///     configure the printer settings. If you don't set printer settings with the <see cref="AssignPrinterSetting" />
        ///     method, default printer settings will be used for printing.
        /// </remarks>
        /// <example>
        ///     <code lang="C#">
        /// OscillogramPrinter oscillogramPrinter = new OscillogramPrinter(toolBase);
        /// DotNetPdfPrinter dotNetPdfPrinter = new DotNetPdfPrinter();
        /// dotNetPdfPrinter.Print(oscillogramPrinter.GetPrintDocument(), 
        ///                        @"C:\Temp\01" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss") + ".pdf", 
        ///                        "", "", "");
        /// </code>
        /// </example>
        public PrintDocument GetPrintDocument()
        {
            // Returns the live document without calling ResetPrintProcess, so a run started from
            // outside begins at whatever section state the last run left. A run that finished the
            // comments section leaves that state back at section 1, page 1.
            return _printDoc;
        }

        /// <summary>Assigns a printer setting for what to use while printing the oscillogram.</summary>
        /// <param name="printerSetting">A <see cref="PrinterSettings" /> object.</param>
        /// <remarks>
        ///     If you don't set printer settings with this method, default printer settings will be used for printing.
        /// </remarks>
        public void AssignPrinterSetting(PrinterSettings printerSetting)
        {
            // Stores the reference only; it reaches the document when ShowPreview or Print starts.
            // Passing null makes Print leave the document's current settings in place.
            _printerSettings = printerSetting;
        }

        /// <summary>
        ///     Shows a print preview dialog.
        /// </summary>
        /// <remarks>
        ///     If you have not selected a printer with the <c>ShowSetup</c> method, the <see cref="PrinterSettings" /> object
        ///     of the print document will be null and the default printer will be selected automatically.
        /// </remarks>
        public void ShowPreview()
        {
            try
            {
                // Starts over at section 1 and page 1. The preview renders its pages through the
                // same PrintPage handler and would otherwise resume where an earlier run stopped.
                ResetPrintProcess();
                // Copied without a null check here, while Print skips the copy when no settings
                // are held.
                _printDoc.PrinterSettings = _printerSettings;

                // Two columns show pages side by side, and the maximized window gives them room.
                var printpreviewDlg = new PrintPreviewDialog
                {
                    Document = _printDoc,
                    WindowState = FormWindowState.Maximized,
                    PrintPreviewControl = { Columns = 2 }
                };
                // Wheel turns page through the preview; see PrintpreviewDlg_MouseWheel.
                printpreviewDlg.MouseWheel += PrintpreviewDlg_MouseWheel;

                // The dialog is owned by the frame's main window when that window is a Form;
                // otherwise the as cast yields null.
                printpreviewDlg.ShowDialog(
                    ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().FrameApplicationWindow as Form);
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the preview is reported through
                // ShowException and not rethrown.
                ShowException(ViewResources.PrintingError, ex);
            }
        }

        /// <summary>
        ///     Executes the print.
        /// </summary>
        /// <remarks>
        ///     If you have not selected a printer with the <c>ShowSetup</c> method, the <see cref="PrinterSettings" /> object
        ///     of the print document will be null and the default printer will be selected automatically.
        ///     Note that the printer control doesn't take in account the page orientation settings of the printer. For example
        ///     when you are using a custom page with variable A4 orientation (which means the custom page can be turned to landscape
        ///     or portrait by the printer settings)
        ///     you need to set the Landscape flag. The control doesn't set the flag by itself, even if you just choose the
        ///     Landscape orientation in the printer settings.
        ///     This orientation flag is not set automatically by the PrintPageSettings object and there is no reference to the used
        ///     printer then.
        /// </remarks>
        public void Print()
        {
            try
            {
                // Clears every section counter, so the page counting pass in PrintPage starts from
                // section 1.
                ResetPrintProcess();

                _triedToPrintGraph = false;

                // When _printerSettings is null, for example after AssignPrinterSetting(null), the
                // document keeps the settings it already has.
                if (_printDoc != null && _printerSettings != null)
                {
                    _printDoc.PrinterSettings = _printerSettings;
                }

                // PrintDocument.Print raises PrintPage repeatedly until HasMorePages stays false,
                // and exceptions from the handler land in the catch below.
                _printDoc?.Print();
            }
            catch (Exception ex)
            {
                ShowException(ViewResources.PrintingError, ex);
            }
        }

        /// <summary>
        ///     Shows a print setup dialog.
        /// </summary>
        public void ShowSetup()
        {
            try
            {
                // The dialog starts from the held settings so that earlier choices show up; Cancel
                // leaves _printerSettings unchanged.
                var printDlg = new PrintDialog();

                if (_printerSettings != null)
                {
                    printDlg.PrinterSettings = _printerSettings;
                }

                if (printDlg.ShowDialog() == DialogResult.OK)
                {
                    _printerSettings = printDlg.PrinterSettings;
                }
            }
            catch (Exception ex)
            {
                ShowException(ViewResources.PrintingError, ex);
            }
        }

        #endregion

        #region Methods

        private IGraphView GraphView
        {
            // Resolved through the tool base on each access, so every section reads the view that
            // is current when it draws.
            get { return ToolBase.OscilloscopeControl.GraphView; }
        }

        private IToolBase ToolBase
        {
            get { return _toolBase; }
        }

        /// <summary>
        /// Must run before each print or preview. It puts the report back at section 1 and page 1
        /// and allows the graph to be deferred once more. It sets _numPages to 0 so PrintPage
        /// repeats its counting pass, and it clears the per-channel progress shared by the channel
        /// and cursor sections.
        /// </summary>
        private void ResetPrintProcess()
        {
            _paragraphNumber = 1;
            _pageNumber = 1;
            _triedToPrintGraph = false;
            _numPages = 0;
            _printedChannels = 0;
            _allChannelsPrinted = false;
        }

        /// <summary>
        /// Settings copied onto the document when a run starts; AssignPrinterSetting and ShowSetup
        /// replace the whole object.
        /// </summary>
        private PrinterSettings _printerSettings = new PrinterSettings();

        /// <summary>
        ///     Printing of the document.
        /// </summary>
        /// <remarks>
        ///     Printing will be given in portrait format. The graph image will be aligned next to or below channel configuration.
        /// </remarks>
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            Graphics gfx = ev.Graphics;

            // _numPages is 0 only on the first page of a run, so the counting pass happens once
            // per run. It lays the report out on this page's Graphics, one page per pass, until a
            // pass reports the report complete or 50 is reached. A complete pass has already put
            // the section state back at section 1, page 1 at the end of PrintPage(RectangleF,
            // Graphics).
            if (_numPages == 0)
            {
                _numPages = 1;
                while (!PrintPage(ev.MarginBounds, gfx) & _numPages < 50) // 50 is arbitrary for now
                {
                    _numPages++;
                }

                // Wipes everything the counting passes drew, so the real page 1 is drawn on a
                // blank surface.
                gfx.Clear(Color.White);
            }

            // This draws the real page. A result of false means a section did not fit and resumes
            // on the next page from _paragraphNumber, so another page is requested while the count
            // is below 50. For example, a report that needs three pages returns false, false, true
            // over three events.
            if (!PrintPage(ev.MarginBounds, gfx) & _numPages < 50) // 50 is arbitrary for now
            {
                ev.HasMorePages = true;
            }
            else
            {
                // Finished or at the limit: the counter goes back to 0 so that the next run counts
                // again.
                _numPages = 0;
            }
        }

        private bool PrintPage(RectangleF rectF, Graphics graphics)
        {
            // Culture used to format the page number printed by the frame.
            var currentCultureInfo = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

            // The frame adapter draws the page frame with the page number and title and returns
            // the rectangle left for content. All section fit tests use this rectangle, while the
            // graph is sized to the full margin width.
            var printRec = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter()
                .PrintDocumentFrame(rectF, graphics, _pageNumber.ToString(currentCultureInfo),
                    ViewResources.Oscillogram);

            // top is the running vertical position; each section receives it by ref and moves it
            // down by what it drew.
            float left = printRec.Left;
            float top = printRec.Top;

            // Incremented on every call, counting passes included. ResetPrintProcess and the reset
            // at the end of the comments section bring it back to 1.
            _pageNumber++;

            // Refreshes the view before any section reads the oscillogram, picture or cursor
            // values for this page.
            GraphView.RefreshView();

            // Sections run in order 1 to 7. Each one either fits, draws and advances
            // _paragraphNumber, or returns false to end the page. Because the counter is a field,
            // the next page starts again at the section that did not fit. For example, if the
            // trigger block misses by a few units, page 1 holds sections 1 and 2 and page 2 opens
            // with the trigger headline.
            if (_paragraphNumber == 1)
            {
                if (PrintDeviceIdentificationData(printRec, graphics, ref top, left))
                {
                    // The gap is added only when the section drew something; it returns true
                    // without drawing when there is no identification data.
                    if (GraphView.Oscillogram?.DeviceIdentificationData != null)
                    {
                        top += Distance;
                    }

                    _paragraphNumber = 2;
                }
                else
                {
                    return false;
                }
            }

            if (_paragraphNumber == 2)
            {
                if (PrintScanSetting(printRec, graphics, ref top, left))
                {
                    // Scan settings always draw a block, so this gap is unconditional.
                    top += Distance;
                    _paragraphNumber = 3;
                }
                else
                {
                    return false;
                }
            }

            if (_paragraphNumber == 3)
            {
                if (PrintTriggerSetting(printRec, graphics, ref top, left))
                {
                    // Same rule as for the device data: no gap when there is no trigger to print.
                    if (GraphView.Oscillogram?.Trigger != null)
                    {
                        top += Distance;
                    }

                    _paragraphNumber = 4;
                }
                else
                {
                    return false;
                }
            }

            if (_paragraphNumber == 4)
            {
                if (PrintChannelConfiguration(printRec, graphics, ref top, left))
                {
                    top += Distance;

                    // A true result with channels left means this page is full but the section is
                    // only partly printed. The page ends, and the next page continues from
                    // _printedChannels without a headline. Once every channel is printed, the
                    // shared per-channel progress is cleared for the cursor section.
                    if (_allChannelsPrinted)
                    {
                        _paragraphNumber = 5;
                        _allChannelsPrinted = false;
                        _printedChannels = 0;
                    }
                    else
                    {
                        // The split also counts toward the page limit checked in PrintPage(object,
                        // PrintPageEventArgs).
                        _numPages++;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            if (_paragraphNumber == 5)
            {
                // rectF.Width is the full margin width from the event, and the graph image is
                // scaled to it.
                if (PrintGraph(printRec, graphics, ref top, left, rectF.Width))
                {
                    // No gap when there is no picture, matching the early return in PrintGraph.
                    if (GraphView.Picture is Image)
                    {
                        top += Distance;
                    }

                    _paragraphNumber = 6;
                }
                else
                {
                    return false;
                }
            }

            if (_paragraphNumber == 6)
            {
                if (PrintCursorPositions(printRec, graphics, ref top, left))
                {
                    top += Distance;

                    // Same split handling as the channel section. PrintCursorPositions sets
                    // _allChannelsPrinted itself when it has nothing to print or when it fails.
                    if (_allChannelsPrinted)
                    {
                        _paragraphNumber = 7;
                        _allChannelsPrinted = false;
                        _printedChannels = 0;
                    }
                    else
                    {
                        _numPages++;
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            if (_paragraphNumber != 7)
            {
                return true;
            }

            // Comments are the last section. When they fit, or when there are none, all per-run
            // state returns to section 1 and page 1, so the counting pass can stop and real
            // printing begins from the top. PrintPage(object, PrintPageEventArgs) resets
            // _numPages, not this block.
            if (PrintComments(printRec, graphics, ref top, left))
            {
                _paragraphNumber = 1;
                _pageNumber = 1;
                _triedToPrintGraph = false;
                _printedChannels = 0;
                _allChannelsPrinted = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly",
             Justification = "Update Spell.dic")]
        private bool PrintDeviceIdentificationData(RectangleF printRec, Graphics graphics, ref float topMargin,
            float leftMargin)
        {
            string deviceIdStr = ViewResources.DeviceIdentification;

            // Without identification data nothing is drawn, not even the headline, and the section
            // counts as done.
            if (GraphView.Oscillogram?.DeviceIdentificationData == null)
            {
                return true;
            }

            var sb = new System.Text.StringBuilder();
            // Labels here are padded to Distance (20) rather than LineLength, so the values start
            // in an earlier column than in the other sections.
            sb.Append(StringFormatter.FormatLine(ViewResources.Type, Distance));
            sb.AppendLine(GraphView.Oscillogram.DeviceIdentificationData.Type);
            sb.Append(StringFormatter.FormatLine(ViewResources.Name, Distance));
            sb.AppendLine(GraphView.Oscillogram.DeviceIdentificationData.Name);
            sb.Append(StringFormatter.FormatLine(ViewResources.Version, Distance));
            sb.AppendLine(GraphView.Oscillogram.DeviceIdentificationData.Version);
            sb.Append(StringFormatter.FormatLine(ViewResources.AddressPath, Distance));
            sb.AppendLine(GraphView.Oscillogram.DeviceIdentificationData.AddressPath);

            // The block height is the headline in the large font plus all four rows in the small
            // font.
            float sizeHeight = graphics.MeasureString(sb.ToString(), _fontSmall).Height +
                               graphics.MeasureString(deviceIdStr, _fontBig).Height;

            // printRec.Height - (top + height - printRec.Top) is the space left below the block.
            // For example, Top 100, Height 900 and top 700 with a block of 250 give 900 - 850 =
            // 50, so it fits. A block of 310 gives -10, and the section waits for the next page.
            if (printRec.Height - (topMargin + sizeHeight - printRec.Top) <= 0)
            {
                return false;
            }

            graphics.DrawString(deviceIdStr, _fontBig, Brushes.Black, leftMargin, topMargin,
                new StringFormat(StringFormatFlags.LineLimit));

            // The rows start directly beneath the headline, offset by its measured height.
            graphics.DrawString(sb.ToString(), _fontSmall, Brushes.Black, leftMargin,
                topMargin + graphics.MeasureString(deviceIdStr, _fontBig).Height,
                new StringFormat(StringFormatFlags.LineLimit));
            topMargin = topMargin + sizeHeight;

            return true;
        }

        private bool PrintGraph(RectangleF printRec, Graphics graphics, ref float topMargin, float leftMargin,
            float marginBoundsWidth)
        {
            string graphStr = ViewResources.OscillogramHeadline;

            // Without a picture the graph section draws nothing, its headline included.
            var graphImage = GraphView.Picture as Image;
            if (graphImage == null)
            {
                return true;
            }

            // For online oscillograms the upload time comes from RecordSetup rather than from the
            // oscillogram itself.
            IOscillogramSettings osciloScopeSetting = GraphView.Oscillogram;
            var onlineOscillogram = GraphView.Oscillogram as IOnlineOscillogram;
            if (onlineOscillogram != null)
            {
                osciloScopeSetting = onlineOscillogram.RecordSetup;
            }

            var sb = new System.Text.StringBuilder();
            var mergedOscillogram = GraphView.Oscillogram as IMergedOscillogram;

            var culture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

            // Merged oscillograms print no upload time; archived ones add their file name below.
            if (mergedOscillogram == null)
            {
                sb.Append(StringFormatter.FormatLine(ViewResources.UploadedFromDevice, LineLength));
                sb.AppendLine(osciloScopeSetting.UploadTime.ToString(culture));
            }

            var fileOscillogram = GraphView.Oscillogram as IArchivedOscillogram;
            if (fileOscillogram != null)
            {
                string fileName = fileOscillogram.FileName;
                string filePath = StringFormatter.FormatLine(ViewResources.OscillogramFilename, LineLength);
                sb.Append(filePath);
                // Only the file name is printed; the directory part is dropped.
                string filenameWithour_path = System.IO.Path.GetFileName(fileName);
                if (!string.IsNullOrEmpty(filenameWithour_path))
                {
                    // Split line after 40 characters
                    var lineSeparator = new string(' ', LineLength);
                    bool first = true;
                    string whatLeftToPrint = filenameWithour_path.Trim();
                    // Each pass cuts 40 characters off the front. The rest is padded with
                    // LineLength spaces and trimmed again, so a continuation line lines up under
                    // the value column. A shorter rest that is still too wide is taken whole.
                    while (graphics.MeasureString(whatLeftToPrint, _fontSmall).Width + graphics.MeasureString(filePath, _fontSmall).Width > marginBoundsWidth)
                    {
                        // Example: a 100-character name that is too wide prints characters 0 to 39
                        // on the first row. The rest becomes 38 spaces plus 60 characters, and
                        // whatLeftToPrint is those 60 characters. If that is still too wide, the
                        // next 40 follow behind the separator, leaving 38 spaces plus 20
                        // characters.
                        string thisLinePrinted = whatLeftToPrint.Substring(0, System.Math.Min(40, whatLeftToPrint.Length));
                        if (!first)
                            sb.Append(lineSeparator);
                        first = false;
                        sb.AppendLine(thisLinePrinted);
                        filenameWithour_path = lineSeparator + whatLeftToPrint.Substring(System.Math.Min(40, whatLeftToPrint.Length));

                        whatLeftToPrint = filenameWithour_path.Trim();
                    }

                    // Appends the last piece. After at least one wrap it still carries its 38
                    // leading spaces, which align it under the value column; without a wrap it is
                    // the bare name following the label.
                    sb.AppendLine(filenameWithour_path);
                }
            }

            // The image keeps its aspect ratio at full margin width. For example, an 800 by 400
            // picture on a 650-wide page gives a ratio of 0.5 and an image height of 325.
            float imageRatio = (float)graphImage.Height / (float)graphImage.Width;

            float graphStrHeight = graphics.MeasureString(graphStr, _fontBig).Height;
            int imageHeight = (int)(imageRatio * marginBoundsWidth);
            float stringBuilderHeight =
                graphics.MeasureString(sb.ToString(), _fontSmall).Height;
            float allHeight = graphStrHeight + imageHeight + stringBuilderHeight;

            // _triedToPrintGraph lets the block be deferred only once per run. The first miss ends
            // the page; on the next page the flag skips the fit test, so a block taller than a
            // page is drawn anyway instead of being deferred forever.
            if (!(printRec.Height - (topMargin + allHeight - printRec.Top) >= 0) && !_triedToPrintGraph)
            {
                // If the graph and the following strings are too high to be printed on this page,
                // they are printed on the next page regardless of their height.
                _triedToPrintGraph = true;
                return false;
            }

            graphics.DrawString(graphStr, _fontBig, Brushes.Black, leftMargin, topMargin,
                new StringFormat(StringFormatFlags.LineLimit));

            //Draw graph image into the bitmap with given size

            var imageWidth = (int)marginBoundsWidth;
            // The view draws into an off-screen bitmap of the print size through a device context,
            // and the bitmap is then placed on the page.
            var printBitmap = new Bitmap(imageWidth, imageHeight);
            Graphics bitmapGraphics = Graphics.FromImage(printBitmap);

            IntPtr bitmapHandle = bitmapGraphics.GetHdc();
            try
            {
                GraphView.PrintGraph((IntPtr)bitmapHandle, 0, 0, imageWidth, imageHeight);
            }
            finally
            {
                // The Graphics object cannot be used through GDI+ until ReleaseHdc runs, so the
                // release sits in finally before the bitmap is drawn.
                bitmapGraphics.ReleaseHdc(bitmapHandle);
            }

            // Layout from the top: headline, then the image, then the time and file rows below the
            // image.
            graphics.DrawImage(printBitmap, leftMargin, topMargin + graphStrHeight, imageWidth, imageHeight);
            graphics.DrawString(sb.ToString(), _fontSmall, Brushes.Black, leftMargin,
                topMargin + graphStrHeight + imageHeight, new StringFormat(StringFormatFlags.LineLimit));

            // Advances by the estimated block height, even when an oversized block overflows the
            // page.
            topMargin = topMargin + allHeight;

            return true;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly",
             Justification = "Update Spell.dic")]
        private bool PrintScanSetting(RectangleF printRec, Graphics graphics, ref float topMargin, float leftMargin)
        {
            // Merged oscillograms show only the current time base. Others show the recorded time
            // base and add the current one only when the view's time base differs from it.
            var mergedOscillogram = GraphView.Oscillogram as IMergedOscillogram;
            IOscillogramSettings osciloScopeSetting = GraphView.Oscillogram;

            // Online oscillograms take the recorded settings from RecordSetup.
            var onlineOscillogram = GraphView.Oscillogram as IOnlineOscillogram;
            if (onlineOscillogram != null)
            {
                osciloScopeSetting = onlineOscillogram.RecordSetup;
            }

            string scanSettingStr = ViewResources.ScanSettingHeadline;

            var sb = new System.Text.StringBuilder();

            var currentCultureInfo = _toolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            if (mergedOscillogram == null)
            {
                sb.Append(StringFormatter.FormatLine(ViewResources.TimeBase, LineLength));
                sb.AppendLine(Converter.ToString(currentCultureInfo, osciloScopeSetting.TimeBase, 3));

                if (GraphView.Oscillogram.ViewTimeBase != osciloScopeSetting.TimeBase)
                {
                    sb.Append(StringFormatter.FormatLine(ViewResources.CurrentTimeBase, LineLength));
                    sb.AppendLine(Converter.ToString(currentCultureInfo, GraphView.Oscillogram.ViewTimeBase, 3));
                }
            }
            else
            {
                sb.Append(StringFormatter.FormatLine(ViewResources.CurrentTimeBase, LineLength));
                sb.AppendLine(Converter.ToString(currentCultureInfo, GraphView.Oscillogram.ViewTimeBase, 3));
            }

            // The sample rate is printed in every case, from the same settings source.
            sb.Append(StringFormatter.FormatLine(ViewResources.SampleRate, LineLength));
            sb.AppendLine(Converter.ToString(currentCultureInfo, osciloScopeSetting.SampleRate));

            // The long cast truncates the height to whole units.
            long sizeHeight = (long)(graphics.MeasureString(sb.ToString(), _fontSmall).Height +
                                     graphics.MeasureString(scanSettingStr, _fontBig).Height);

            // Same fit test as the other sections; a block that would end exactly at the bottom is
            // deferred as well.
            if (!(printRec.Height - (topMargin + sizeHeight - printRec.Top) > 0))
            {
                return false;
            }

            graphics.DrawString(scanSettingStr, _fontBig, Brushes.Black, leftMargin, topMargin,
                new StringFormat(StringFormatFlags.LineLimit));
            graphics.DrawString(sb.ToString(), _fontSmall, Brushes.Black, leftMargin,
                topMargin + graphics.MeasureString(scanSettingStr, _fontBig).Height,
                new StringFormat(StringFormatFlags.LineLimit));
            topMargin = topMargin + sizeHeight;

            return true;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly",
             Justification = "Update Spell.dic")]
        private bool PrintChannelConfiguration(RectangleF printRec, Graphics graphics, ref float topMargin,
            float leftMargin)
        {
            string channelConfStr = ViewResources.ChannelConfigurationHeadline;

            SizeF mySize = graphics.MeasureString(channelConfStr, _fontBig);

            // Headline height, counted only while no channel of this section has been printed;
            // continuation parts on later pages start without a headline.
            long numLines = (long)mySize.Height;

            if (_printedChannels > 0)
            {
                numLines = 0;
            }

            // The drawing loop skips hidden channels and channels without a signal source. This
            // count starts from SignalSourcesCount and removes each hidden channel that has a
            // source, and the completion check below compares _printedChannels with it.
            int countChannels = GraphView.Oscillogram.Channels.SignalSourcesCount;
            foreach (IChannel iterGCDItem in GraphView.Oscillogram.Channels)
            {
                if (iterGCDItem.SignalSource != null)
                {
                    if (!iterGCDItem.IsVisible)
                    {
                        --countChannels;
                    }
                }
            }

            // Is choosen channelconfiguration to high? do we have to split the channelconfiguration?
            long sizeHeight = 0;

            // Starts one above the channels still to print because the loop decrements first. The
            // first try covers every remaining channel, then one fewer each time, until the block
            // fits or one channel is left. Example: line height 16, headline 21, 5 remaining and
            // 400 units free give 5 x 7 x 16 + 21 = 581, then 469, then 357, which fits, so 3
            // channels go on this page.
            int numChannelsToPrint = countChannels + 1 - _printedChannels;
            do
            {
                --numChannelsToPrint;
                mySize = graphics.MeasureString(ViewResources.Channel, _fontSmall);
                // The budget counts seven small-font lines per channel, using the measured height
                // of the Channel label as the line height.
                sizeHeight = (long)mySize.Height * 7 * numChannelsToPrint + numLines;
            } while (!(printRec.Height - (topMargin + sizeHeight - printRec.Top) > 0) && (numChannelsToPrint > 1));

            // Not even one channel fits, so nothing is drawn and the page ends. With no printable
            // channels the try count is 0 and only the headline is budgeted.
            if (printRec.Height - (topMargin + sizeHeight - printRec.Top) <= 0)
            {
                return false;
            }

            // The headline appears only on the first part of the section.
            if (_printedChannels == 0)
            {
                using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit))
                {
                    graphics.DrawString(channelConfStr, _fontBig, Brushes.Black, leftMargin, topMargin, format);
                }
            }

            int printed_here = 0;
            // The first _printedChannels eligible channels were drawn on earlier pages and are
            // skipped. For example, with 3 already printed, tmpPrintedChannels starts at 4 and
            // reaches 0 at the fourth eligible channel, the first one drawn here.
            int tmpPrintedChannels = _printedChannels + 1;

            // Rows start below the headline on the first part, or at the current top on later
            // parts, where numLines is 0.
            float lineTop = topMargin + numLines;
            float textHeight = 0;

            foreach (IChannel element in GraphView.Oscillogram.Channels)
            {
                if (!element.IsVisible)
                {
                    continue;
                }

                if (element.SignalSource == null)
                {
                    continue;
                }

                --tmpPrintedChannels;

                if (tmpPrintedChannels > 0)
                {
                    continue;
                }

                // Stops drawing once the number chosen by the fit loop is reached; the remaining
                // channels wait for the next page.
                if (printed_here >= numChannelsToPrint)
                {
                    continue;
                }

                var m_currentCultureInfo = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

                // The channel label and number are drawn in the channel's own ARGB color, and the
                // signal source name follows on the same line in black.
                string text = ViewResources.Channel + " " + element.Number.ToString(m_currentCultureInfo);

                float leftMargHelper = leftMargin;
                using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoClip))
                {
                    using (var brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(element.Color)))
                    {
                        graphics.DrawString(text, _fontSmall, brush, leftMargin, lineTop, format);
                        leftMargHelper = leftMargHelper + graphics.MeasureString(text, _fontSmall).Width +
                                         graphics.MeasureString(" ", _fontSmall).Width;
                    }
                }

                text = string.Empty;
                using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoClip))
                {
                    string signalSourceName = element.SignalSource?.Name ?? string.Empty;
                    // Names longer than 62 characters are cut to 61 plus an ellipsis.
                    if (signalSourceName.Length > 62)
                        signalSourceName = signalSourceName.Substring(0, 61) + "…";
                    graphics.DrawString(signalSourceName, _fontSmall, Brushes.Black, leftMargHelper, lineTop, format);

                    leftMargHelper = leftMargin;
                    // The next row starts one line down, back at the left margin.
                    lineTop = lineTop + graphics.MeasureString(ViewResources.Channel, _fontSmall).Height;

                    if (element is IMergedChannel merged)
                    {
                        var referencingChannel = merged.ReferencedChannel;
                        var referencingOscillogram = referencingChannel?.ParentOscillogram;
                        // The origin row appears only for merged channels whose referenced channel
                        // and parent oscillogram are both present; the parent is formatted through
                        // its ToString.
                        string referencingChannelFullName =
                            referencingChannel != null && referencingOscillogram != null
                                ? $"{referencingOscillogram}.{ViewResources.ChannelAbbreviation}{referencingChannel.Number}"
                                : string.Empty;
                        if (!string.IsNullOrEmpty(referencingChannelFullName))
                        {
                            text
                                = string.Format(m_currentCultureInfo, "{0}{1}............ {2}", "   ",
                                      ViewResources.Origin,
                                      referencingChannelFullName);
                            graphics.DrawString(text, _fontSmall, Brushes.Black, leftMargHelper, lineTop, format);
                            lineTop = lineTop + graphics.MeasureString(text, _fontSmall).Height;
                        }
                    }

                    // Rows are prefixed by three spaces and padded to 35, so the values line up
                    // with the columns of the LineLength labels.
                    text = string.Format(m_currentCultureInfo, "{0}{1}{2}", "   ",
                        StringFormatter.FormatLine(ViewResources.Inverted, 35),
                        (element.IsInverted ? ViewResources.Yes : ViewResources.No));
                    graphics.DrawString(text, _fontSmall, Brushes.Black, leftMargHelper, lineTop, format);
                    lineTop = lineTop + graphics.MeasureString(text, _fontSmall).Height;

                    text = string.Format(m_currentCultureInfo, "{0}{1}{2}{3}",
                        "   ",
                        StringFormatter.FormatLine(ViewResources.YDiv, 35),
                        Converter.ToStringExt(element.Div),
                        element.Unit);
                    graphics.DrawString(text, _fontSmall, Brushes.Black, leftMargHelper, lineTop, format);
                    lineTop = lineTop + graphics.MeasureString(text, _fontSmall).Height;

                    text = string.Format(m_currentCultureInfo, "{0}{1}{2}{3}",
                        "   ",
                        StringFormatter.FormatLine(ViewResources.YOffset, 35),
                        Converter.ToString(element.Offset),
                        element.Unit);
                    graphics.DrawString(text, _fontSmall, Brushes.Black, leftMargHelper, lineTop, format);
                    lineTop = lineTop + graphics.MeasureString(text, _fontSmall).Height;

                    // The position is printed with up to three decimals in the current culture.
                    text = string.Format(m_currentCultureInfo, "{0}{1}{2:0.###}",
                        "   ",
                        StringFormatter.FormatLine(ViewResources.YPosition, 35),
                        element.Position.ToDouble());

                    graphics.DrawString(text, _fontSmall, Brushes.Black, leftMargHelper, lineTop, format);
                    lineTop = lineTop + graphics.MeasureString(text, _fontSmall).Height;

                    // The context row appears only for PLC channels that have a loaded task
                    // context.
                    if (element is IPlcChannel plcChannel && plcChannel.LoadedTaskContext != null)
                    {
                        text = string.Format(m_currentCultureInfo, "{0}{1}{2}",
                            "   ",
                            StringFormatter.FormatLine(ViewResources.Context, 35),
                            plcChannel.LoadedTaskContext.Name);

                        graphics.DrawString(text, _fontSmall, Brushes.Black, leftMargHelper, lineTop, format);
                        lineTop = lineTop + graphics.MeasureString(text, _fontSmall).Height;
                    }
                }

                // After the block, the height of the last row drawn is added once more as a blank
                // gap before the next channel.
                textHeight = graphics.MeasureString(text, _fontSmall).Height;
                lineTop += textHeight;

                ++printed_here;
                ++_printedChannels;
            }

            // Removes that last gap, so top ends right below the final row and the caller adds
            // Distance. When no channel was drawn, textHeight is 0 and top moves by the headline
            // height only.
            topMargin = lineTop - textHeight;

            // Completion is known only when the running total reaches the count of printable
            // channels; otherwise PrintPage ends the page and the next one continues.
            if (_printedChannels == countChannels)
            {
                _allChannelsPrinted = true;
            }

            return true;
        }

        private bool PrintTriggerSetting(RectangleF printRec, Graphics graphics, ref float topMargin, float leftMargin)
        {
            var mergedOscillogram = GraphView.Oscillogram as IMergedOscillogram;
            if (mergedOscillogram != null)
            {
                // No trigger information available for merged oscillograms
                return true;
            }

            string triggerSettStr = ViewResources.TriggerSettingHeadline;

            var sb = new System.Text.StringBuilder();
            var trigger = GraphView.Oscillogram.Trigger;

            // Online oscillograms print the trigger from RecordSetup instead of the oscillogram's
            // own trigger.
            var onlineOscillogram = GraphView.Oscillogram as IOnlineOscillogram;
            if (onlineOscillogram != null)
            {
                trigger = onlineOscillogram.RecordSetup.Trigger;
            }

            // With no trigger nothing is drawn, and the section counts as done.
            if (trigger == null)
            {
                return true;
            }

            sb.Append(StringFormatter.FormatLine(ViewResources.Delay, LineLength));
            sb.AppendFormat("{0} %\n", trigger.Delay);
            sb.Append(StringFormatter.FormatLine(ViewResources.SignalSource, LineLength));
            // Display text longer than 35 characters is cut to 34 plus an ellipsis to stay on one
            // line.
            string value = trigger.DisplayText ?? string.Empty;
            if(value.Length > 35)
                value = value.Substring(0, 34) + "…";
            sb.AppendLine(value);

            // Triggers with a value add set point, value and edge rows.
            var osciloscopeTriggerForValue = trigger as ITriggerWithValue;
            if (osciloscopeTriggerForValue != null)
            {
                var osciloscopeChannelTrigger = osciloscopeTriggerForValue as IChannelTrigger;
                INumber triggerValue = osciloscopeTriggerForValue.TriggerValue;
                string unit = string.Empty;

                if (osciloscopeChannelTrigger != null)
                {
                    // For channel triggers on a scaled source, only TriggerValue goes through
                    // Scale, and the set-point value is printed as stored. The unit, when one is
                    // found, is appended to both rows.
                    var scaled = osciloscopeChannelTrigger.TriggerChannel.SignalSource as IScaled;
                    if (scaled != null)
                    {
                        triggerValue = scaled.Scale(triggerValue);
                        unit = scaled.Unit;
                    }
                }

                sb.Append(StringFormatter.FormatLine(ViewResources.SetPointValue, LineLength));
                sb.Append(Converter.ToString(osciloscopeTriggerForValue.TriggerSetPointValue));
                sb.AppendLine(unit);
                sb.Append(StringFormatter.FormatLine(ViewResources.Value, LineLength));
                sb.Append(Converter.ToString(triggerValue));
                sb.AppendLine(unit);
                sb.Append(StringFormatter.FormatLine(ViewResources.Edge, LineLength));
                sb.AppendLine(Converter.ToString(osciloscopeTriggerForValue.TriggerEdge));
            }

            // The height is measured from the finished text, so the optional value rows are part
            // of the fit test.
            float triggerHeight = graphics.MeasureString(sb.ToString(), _fontSmall).Height +
                                  graphics.MeasureString(triggerSettStr, _fontBig).Height;
            if (!(printRec.Height - (topMargin + triggerHeight - printRec.Top) > 0))
            {
                return false;
            }

            using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit))
            {
                graphics.DrawString(triggerSettStr, _fontBig, Brushes.Black, leftMargin, topMargin,
                    format);
                graphics.DrawString(sb.ToString(), _fontSmall, Brushes.Black, leftMargin,
                    topMargin + graphics.MeasureString(triggerSettStr, _fontBig).Height,
                    format);
            }
            topMargin = topMargin + triggerHeight;

            return true;
        }


        private bool PrintCursorPositions(RectangleF printRec, Graphics graphics, ref float topMargin, float leftMargin)
        {
            string strCursorPosition = ViewResources.CursorPositionsHeadline;

            try
            {
                // With no visible cursor or no cursor channel, the section draws nothing and marks
                // itself complete, so PrintPage moves on to the comments.
                if (!GraphView.Oscillogram.IsCursorVisible)
                {
                    _allChannelsPrinted = true;
                    return true;
                }

                if (GraphView.Oscillogram.CursorChannel == null)
                {
                    _allChannelsPrinted = true;
                    return true;
                }

                SizeF mySize = graphics.MeasureString(strCursorPosition, _fontBig);

                // Headline height, used only on the first part, as in the channel section.
                long numLines = (long)mySize.Height;

                if (_printedChannels > 0)
                {
                    numLines = 0;
                }

                // Counts printable channels the same way as PrintChannelConfiguration.
                int countChannels
                    = GraphView.Oscillogram.Channels.SignalSourcesCount;

                foreach (IChannel element in GraphView.Oscillogram.Channels)
                {
                    if (element.SignalSource != null)
                    {
                        if (!element.IsVisible)
                        {
                            --countChannels;
                        }
                    }
                }

                long sizeHeight = 0;

                // Same fit loop as the channel section. Example: word height 16, headline 21 and 4
                // channels on the first part give 16 x (4 + 24) + 21 = 469. With only 400 units
                // free, 3 channels give 16 x 22 + 21 = 373, which fits.
                int channelsToPrint = countChannels + 1 - _printedChannels;

                mySize = graphics.MeasureString(ViewResources.Channel, _fontSmall);
                float heightOfAWord = mySize.Height;

                do
                {
                    --channelsToPrint;
                    // The first part budgets 4 lines for the three X rows and the blank line, and
                    // every channel takes 6 lines. The headline height is added only on the first
                    // part.
                    sizeHeight = (long)heightOfAWord
                                 * ((_printedChannels > 0 ? 0 : 4)
                                    + 6 * channelsToPrint) + numLines;
                } while (!(printRec.Height - (topMargin + sizeHeight - printRec.Top) > 0) && (channelsToPrint > 1));

                // Not even one channel fits, together with the headline and X rows on the first
                // part, so the page ends.
                if (printRec.Height - (topMargin + sizeHeight - printRec.Top) <= 0)
                {
                    return false;
                }

                var stringBuilder = new System.Text.StringBuilder();

                // On the first part the headline is drawn directly, and the cursor X rows are
                // queued ahead of the channel rows.
                if (_printedChannels == 0)
                {
                    using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit))
                    {
                        graphics.DrawString(strCursorPosition, _fontBig, Brushes.Black, leftMargin, topMargin,
                            format);
                    }

                    INumber cursor1X = GraphView.Oscillogram.GetCursor1X();
                    INumber cursor2X = GraphView.Oscillogram.GetCursor2X();

                    // The difference is taken as cursor 2 minus cursor 1; all three X values carry
                    // the oscillogram's X unit.
                    INumber diffX = cursor2X.Sub(cursor1X);

                    string cursor1XTxt = Converter.ToString(cursor1X) + GraphView.Oscillogram.GetCursorXUnit();
                    string cursor2XTxt = Converter.ToString(cursor2X) + GraphView.Oscillogram.GetCursorXUnit();
                    string diffXTxt = Converter.ToString(diffX) + GraphView.Oscillogram.GetCursorXUnit();

                    stringBuilder.Append(StringFormatter.FormatLine(ViewResources.XPosition1, LineLength));
                    stringBuilder.AppendLine(cursor1XTxt);
                    stringBuilder.Append(StringFormatter.FormatLine(ViewResources.XPosition2, LineLength));
                    stringBuilder.AppendLine(cursor2XTxt);
                    stringBuilder.Append(StringFormatter.FormatLine(ViewResources.XPositionDiff, LineLength));
                    stringBuilder.AppendLine(diffXTxt);
                    stringBuilder.AppendLine();
                }

                // Printed channels is in this invocation
                int countedInInvocation = 0;
                // Same skip logic as the channel section: eligible channels already printed on
                // earlier pages are passed over.
                int tmpPrintedChannels = _printedChannels + 1;

                foreach (IChannel element in GraphView.Oscillogram.Channels)
                {
                    // A channel whose readings fail is reported quietly and still counted in
                    // _printedChannels, so the section can still be marked complete.
                    try
                    {
                        if (!element.IsVisible)
                        {
                            continue;
                        }

                        if (element.SignalSource == null)
                        {
                            continue;
                        }

                        --tmpPrintedChannels;

                        if (tmpPrintedChannels > 0)
                        {
                            continue;
                        }

                        if (countedInInvocation >= channelsToPrint)
                        {
                            continue;
                        }

                        var m_currentCultureInfo
                            = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

                        stringBuilder.Append(ViewResources.Channel);
                        stringBuilder.Append(" ");
                        stringBuilder.AppendLine(element.Number.ToString(m_currentCultureInfo));

                        // Y readings are looked up by channel number. Delta and RMS are computed
                        // from the tool base and the channel, and the RMS goes through the common
                        // Round helper with 3.
                        INumber yPos1 = GraphView.Oscillogram.GetCursor1Y(element.Number);
                        INumber yPos2 = GraphView.Oscillogram.GetCursor2Y(element.Number);
                        INumber yDiff = GraphView.Oscillogram.DeltaY(ToolBase, element);
                        INumber yRms = global::Lanrovel.Oscilloscope2.Common.Math.Round(GraphView.Oscillogram.RootMeanSquare(ToolBase, element), 3);

                        string yPos1Txt = Converter.ToString(yPos1) + element.Unit;
                        string yPos2Txt = Converter.ToString(yPos2) + element.Unit;
                        string yDiffTxt = Converter.ToString(yDiff) + element.Unit;
                        string yRmsTxt = Converter.ToString(yRms) + element.Unit;

                        stringBuilder.Append("   ");
                        stringBuilder.Append(StringFormatter.FormatLine(ViewResources.YPosition1, 35));
                        stringBuilder.AppendLine(yPos1Txt);
                        stringBuilder.Append("   ");
                        stringBuilder.Append(StringFormatter.FormatLine(ViewResources.YPosition2, 35));
                        stringBuilder.AppendLine(yPos2Txt);
                        stringBuilder.Append("   ");
                        stringBuilder.Append(StringFormatter.FormatLine(ViewResources.YPositionDiff, 35));
                        stringBuilder.AppendLine(yDiffTxt);
                        stringBuilder.Append("   ");
                        stringBuilder.Append(StringFormatter.FormatLine(ViewResources.YPositionRms, 35));
                        stringBuilder.AppendLine(yRmsTxt);
                        stringBuilder.AppendLine();

                        countedInInvocation++;
                        ++_printedChannels;
                    }
                    catch (Exception ex)
                    {
                        ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ex.Message, ex);
                        countedInInvocation++;
                        ++_printedChannels;
                    }
                }

                // The whole part, X rows and channel rows together, is drawn as one string below
                // the headline.
                using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit))
                {
                    graphics.DrawString(stringBuilder.ToString(), _fontSmall, System.Drawing.Brushes.Black,
                        leftMargin, topMargin + numLines, format);
                }

                // Moves top by the budgeted height rather than by the measured text height.
                topMargin = topMargin + sizeHeight;

                // Channels that failed are counted as printed, so this equality still completes
                // the section.
                if (_printedChannels == countChannels)
                {
                    _allChannelsPrinted = true;
                }

                return true;
            }
            catch (Exception ex)
            {
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ex.Message, ex);

                // Any failure counts as success, so a broken cursor section cannot stall the page
                // loop. It also marks the section as complete.
                _allChannelsPrinted = true;
                return true;
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly",
             Justification = "Update Spell.dic")]
        private bool PrintComments(RectangleF printRec, Graphics graphics, ref float topMargin, float leftMargin)
        {
            string commentsStr = ViewResources.CommentsHeadline;

            // Null or empty comments skip the section, headline included, and count as done.
            if (string.IsNullOrEmpty(GraphView.Oscillogram.Comments))
            {
                return true;
            }

            string strCommentComents = GraphView.Oscillogram.Comments;

            // The height covers the whole comment text plus its headline.
            float rViewHeight = graphics.MeasureString(strCommentComents, _fontSmall).Height
                                + graphics.MeasureString(commentsStr, _fontBig).Height;

            // The comment block is not split. When it does not fit, the page ends and the next
            // page tries it again from its top.
            if (printRec.Height - (topMargin + rViewHeight - printRec.Top) <= 0)
            {
                return false;
            }

            using (var format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit))
            {
                graphics.DrawString(commentsStr, _fontBig, Brushes.Black, leftMargin, topMargin, format);

                graphics.DrawString(strCommentComents, _fontSmall, Brushes.Black, leftMargin,
                    topMargin + graphics.MeasureString(commentsStr, _fontBig).Height, format);
            }

            topMargin = topMargin + rViewHeight;

            return true;
        }

        #endregion

        #region Fields & Properties

        /// <summary>
        /// Zero means the next PrintPage event starts a run and must count pages first. Afterwards
        /// it holds the pages counted, raised further by each section split, and is checked against
        /// 50.
        /// </summary>
        private int _numPages;
        /// <summary>
        /// Channels of the current per-channel section already drawn on earlier pages. The channel
        /// configuration and cursor sections share it, and it is reset between them.
        /// </summary>
        private int _printedChannels;
        /// <summary>
        /// Set by a per-channel section once its last channel is drawn; PrintPage(RectangleF,
        /// Graphics) reads and clears it.
        /// </summary>
        private bool _allChannelsPrinted;

        /// <summary>
        /// Section to resume at on the next page, from 1 (device data) to 7 (comments).
        /// </summary>
        private int _paragraphNumber = 1;
        /// <summary>
        /// Number printed in the page frame; advances on every layout pass.
        /// </summary>
        private int _pageNumber = 1;

        private readonly IToolBase _toolBase;

        private readonly PrintDocument _printDoc;

        private readonly System.Drawing.Font _fontSmall;
        private readonly System.Drawing.Font _fontBig;
        /// <summary>
        /// True once the graph block has been deferred to a new page in this run. ResetPrintProcess
        /// and the end of the comments section reset it.
        /// </summary>
        private bool _triedToPrintGraph;

        /// <summary>
        /// Wheel up moves the first shown preview page back, stopping at page 0; wheel down moves
        /// it forward by one page.
        /// </summary>
        private void PrintpreviewDlg_MouseWheel(object sender, MouseEventArgs e)
        {
            // PrintPreviewDialog
            var printPreview = sender as PrintPreviewDialog;

            if (printPreview != null)
            {
                if ((e.Delta > 0) && (printPreview.PrintPreviewControl.StartPage > 0))
                {
                    printPreview.PrintPreviewControl.StartPage--;
                }
                else if (e.Delta < 0)
                {
                    printPreview.PrintPreviewControl.StartPage++;
                }
            }
        }

        #endregion

        /// <summary>
        /// The user sees only the generic message, in a message box owned by the main window; the
        /// exception itself goes to the frame's quiet error channel.
        /// </summary>
        private void ShowException(string exceptionString, Exception exception)
        {
            MessageBox.Show(
                ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().FrameApplicationWindow as Form,
                exceptionString, ViewResources.Oscilloscope, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(exceptionString, exception);
        }

        /// <summary>
        /// Releases the two fonts and the print document created in the constructor.
        /// </summary>
        public void Dispose()
        {
            _fontSmall?.Dispose();
            _fontBig?.Dispose();
            _printDoc?.Dispose();
        }
    }
}

/*
 * Builds reports through ReportBuilder and draws them page by page onto bitmaps, then checks the
 * page counts and the texts the builder laid out. One test prints a simulated drive's parameter
 * list, and the other prints a two-page report with a page-number footer. Reflection reaches the
 * non-public members involved, so no printer is needed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Gui.Print;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using LanrovelDocumentPackage;
using Lanrovel.Services.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Parameters;
using System.Globalization;
using Xunit;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// A device's parameter list printed into a preview.
    /// </summary>
    [Collection("SystemManager")]
    public class PrintTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so the manager is resolved again every
        /// time.
        /// </summary>
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();

        [Fact]
        public void ParameterListPrintedToAPreviewHoldsTheDeviceParameters()
        {
            var device = SimulatedDrive.Create();
            // Values are ordered by parameter id and read once, so the expected rows below follow
            // the same order as those handed to the document.
            var values = this.manager.GetParameters(device).OrderBy(parameter => parameter.Id.IdString).Select(parameter => this.manager.Read(parameter).ParameterValue).ToList();
            using (var document = new ParameterListDocument { Title = "Parameter list" })
            {
                document.Add(device, values);
                var builder = new ReportBuilder(document);
                builder.StartLinearLayout();
                // PrintData is non-public; it runs between StartLinearLayout and
                // FinishLinearLayout with the same builder, filling the layout that the preview
                // then draws.
                document.ReportMaker.GetType().GetMethod("PrintData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document.ReportMaker, new object[] { document, builder });
                builder.FinishLinearLayout();
                Assert.Equal(1, Preview(document));

                var table = document.Sections.OfType<SectionTable>().Last();
                // Each expected row is code, subcode, display name, value text and unit; code 12
                // becomes C00012, and a null unit becomes an empty cell.
                Assert.Equal(
                    values.Select(value => new[] { string.Format(CultureInfo.InvariantCulture, "C{0:D5}", ((ICodeParameter)value.Parameter).Code), ((ICodeParameter)value.Parameter).SubCode.ToString(CultureInfo.InvariantCulture), value.Parameter.DisplayName, value.ValueText, value.Parameter.Unit ?? string.Empty }),
                    table.RowTexts);
                Assert.Contains(table.RowTexts, row => row[2] == "Acceleration time");
            }
        }

        [Fact]
        public void PageFooterTellsTheNumberOfPages()
        {
            using (var document = new ReportDocument())
            {
                var builder = new ReportBuilder(document);
                builder.StartLinearLayout();
                builder.AddPageFooter("Report", string.Empty, "Page %p of %t");
                builder.AddText("First");
                builder.AddPageBreak();
                builder.AddText("Second");
                builder.FinishLinearLayout();
                Assert.Equal(2, Preview(document));
                // After drawing, the third footer text has %t replaced by the page total 2, while
                // %p is kept.
                Assert.Equal("Page %p of 2", document.PageFooterSections.OfType<TextSection>().Single().Texts[2]);
            }
        }

        /// <summary>
        /// Draws the document's pages onto letter-sized bitmaps, as a print preview does. Under
        /// Mono the preview controller and the page settings want an installed printer, which this
        /// machine has not, so the report maker's page set-up is left out and its data part is run
        /// above.
        /// </summary>
        internal static int Preview(PrintDocument document)
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            var pages = 0;
            bool more;
            // Pages are drawn while the handler asks for more, up to 100, so a report that never
            // ends cannot hang the test.
            do
            {
                // Sizes are in hundredths of an inch, so 850 by 1100 is 8.5 by 11 inches.
                using (var page = new Bitmap(850, 1100))
                using (var graphics = Graphics.FromImage(page))
                {
                    // The margin bounds leave 75 at left and right and 50 at top and bottom; no
                    // page settings are passed.
                    var args = new PrintPageEventArgs(graphics, new Rectangle(75, 50, 700, 1000), new Rectangle(0, 0, 850, 1100), null);
                    // OnPrintPage is protected, so reflection calls it on the document directly.
                    typeof(PrintDocument).GetMethod("OnPrintPage", flags).Invoke(document, new object[] { args });
                    more = args.HasMorePages;
                    pages++;
                }
            }
            while (more && pages < 100);

            return pages;
        }
    }
}

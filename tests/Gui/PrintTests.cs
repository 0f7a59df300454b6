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
using Xunit;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// A device's parameter list printed into a preview.
    /// </summary>
    [Collection("SystemManager")]
    public class PrintTests : IDisposable
    {
        private readonly DeviceParameterManager manager = DeviceParameterManager.Use();

        public void Dispose() => this.manager.Dispose();

        [Fact]
        public void ParameterListPrintedToAPreviewHoldsTheDeviceParameters()
        {
            var ldp = new LDP();
            ldp.Open(Path.Combine(Path.GetDirectoryName(typeof(PrintTests).Assembly.Location), "LDP", "SimulatedDrive.ldp"), FileAccess.Read);
            var lxd = ldp.GetMainDocument("SimulatedDrive.lxd");
            ldp.Close();
            var device = SystemManager.GetService<IDeviceManager>().CreateDevice((IDeviceDescription)SystemManager.GetService<ILxdDescriptionManager>().CreateDescription(lxd));
            var torque = this.manager.GetParameter(device, new IndexId(0x6071, 0));
            this.manager.Change((IParameter)torque, 42);
            using (var document = new ParameterListDocument { Title = "Parameter list" })
            {
                document.Add(device, new[] { this.manager.Read(torque).ParameterValue });
                var builder = new ReportBuilder(document);
                builder.StartLinearLayout();
                document.ReportMaker.GetType().GetMethod("PrintData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document.ReportMaker, new object[] { document, builder });
                builder.FinishLinearLayout();
                Assert.Equal(1, Preview(document));

                var table = document.Sections.OfType<SectionTable>().Last();
                Assert.Equal(new[] { "0x6071", "0", "Target torque", "42", "%" }, table.RowTexts.Single());
            }
        }

        /// <summary>
        /// Draws the document's pages onto letter-sized bitmaps, as a print preview does. Under
        /// Mono the preview controller and the page settings want an installed printer, which this
        /// machine has not, so the report maker's page set-up is left out and its data part is run
        /// above.
        /// </summary>
        private static int Preview(PrintDocument document)
        {
            var flags = BindingFlags.Instance | BindingFlags.NonPublic;
            var pages = 0;
            bool more;
            do
            {
                using (var page = new Bitmap(850, 1100))
                using (var graphics = Graphics.FromImage(page))
                {
                    var args = new PrintPageEventArgs(graphics, new Rectangle(75, 50, 700, 1000), new Rectangle(0, 0, 850, 1100), null);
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

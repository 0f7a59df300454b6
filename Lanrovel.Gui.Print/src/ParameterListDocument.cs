/*
 * Prints parameter lists per device. ParameterListDocument holds a list of parameter values for
 * each device and passes its heading texts through to the ParameterListReportMaker it creates and
 * installs as its ReportMaker. When that maker builds a ParameterListDocument, it looks up each
 * stored device through the device services and renders its values. For any other ReportDocument,
 * it takes the title, lines and per-device sections from PrintDialogProperties instead. In both
 * cases each device after the first starts on a new page.
 */
using System.Collections.Generic;

using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Gui.Print.Properties;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Print
{
    public class ParameterListDocument : ReportDocument
    {
        /// <summary>
        /// The same instance as ReportMaker; the text properties below read and write it directly.
        /// </summary>
        private readonly ParameterListReportMaker parameterListReportMaker;
        /// <summary>
        /// Maps each device to the values printed for it; the keys are the devices the report
        /// walks.
        /// </summary>
        private readonly Dictionary<IDevice, IEnumerable<IParameterValue>> data = new Dictionary<IDevice, IEnumerable<IParameterValue>>();

        public ParameterListDocument()
        {
            this.parameterListReportMaker = new ParameterListReportMaker();
            this.ReportMaker = this.parameterListReportMaker;
        }

        public string Title
        {
            get { return this.parameterListReportMaker.Title; }
            set { this.parameterListReportMaker.Title = value; }
        }

        public string Line1Text
        {
            get { return this.parameterListReportMaker.Line1Text; }
            set { this.parameterListReportMaker.Line1Text = value; }
        }

        public string Line2Text
        {
            get { return this.parameterListReportMaker.Line2Text; }
            set { this.parameterListReportMaker.Line2Text = value; }
        }

        public string Line3Text
        {
            get { return this.parameterListReportMaker.Line3Text; }
            set { this.parameterListReportMaker.Line3Text = value; }
        }

        public IEnumerable<IDevice> Devices
        {
            get { return this.data.Keys; }
        }

        public void Add(IDevice device, IEnumerable<IParameterValue> parameterValues)
        {
            // Adding a device again replaces its earlier list instead of adding a second section;
            // a null device throws, as Dictionary keys must not be null.
            this.data[device] = parameterValues;
        }

        public IEnumerable<IParameterValue> GetParameterValues(IDevice device)
        {
            // Throws KeyNotFoundException for a device that was never passed to Add.
            return this.data[device];
        }
    }

    internal class ParameterListReportMaker : ReportMaker
    {
        public ParameterListReportMaker()
            : base()
        {
            Engineering.SystemManager.InjectServices(this);
        }

        /// <summary>
        /// A document that is no parameter list document is a parameter list dialog's: its print dialog
        /// properties give the texts and the devices' sections.
        /// </summary>
        public override void MakeDocument(ReportDocument reportDocument)
        {
            // A ParameterListDocument keeps the texts set through its own properties; for other
            // documents they are overwritten here before the base builds the page header from
            // them.
            if (!(reportDocument is ParameterListDocument))
            {
                var properties = reportDocument.PrintDialogProperties;
                this.Title = properties.ReportTitle;
                this.Line1Text = properties.Line1Text;
                this.Line2Text = properties.Line2Text;
                this.Line3Text = properties.Line3Text;
            }

            base.MakeDocument(reportDocument);
        }

        protected override void PrintData(ReportDocument reportDocument, ReportBuilder builder)
        {
            if (!(reportDocument is ParameterListDocument))
            {
                this.PrintDeviceData(reportDocument, builder);
                return;
            }

            var myReportDocument = (ParameterListDocument) reportDocument;
            bool first = true;
            foreach (var device in myReportDocument.Devices)
            {
                // A page break goes before every device except the first, so three devices give
                // two breaks and no empty first page.
                if (first == false)
                    builder.AddPageBreak();
                this.PrintDeviceInfo(builder, device);
                this.PrintParameterList(builder, myReportDocument, device, myReportDocument.GetParameterValues(device));
                first = false;
            }
        }

        private void PrintDeviceData(ReportDocument reportDocument, ReportBuilder builder)
        {
            bool first = true;
            foreach (var deviceData in reportDocument.PrintDialogProperties.DeviceData)
            {
                if (first == false)
                    builder.AddPageBreak();
                // These sections come as prepared texts and a ready DataView, so no device lookups
                // or table building happen on this path.
                this.PrintDeviceInfo(builder, deviceData.Type, deviceData.Name, deviceData.Version, deviceData.AddressPath);
                this.PrintParameterTable(builder, reportDocument, deviceData.ParameterList, deviceData.AddressPath);
                first = false;
            }
        }
    }
}

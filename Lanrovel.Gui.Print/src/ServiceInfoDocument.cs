/*
 * Collects a parameter list and logbook lines for each device, then prints them through a nested
 * report maker that the base document calls. Each device becomes one section, separated from the
 * previous one by a page break. Title and Line1Text pass straight through to that maker.
 */
using System.Collections.Generic;

using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Print
{
    /// <summary>
    /// Document that prints the service information of devices: one section per device with its info block, its
    /// parameter table and its logbook entries, one a line.
    /// </summary>
    public class ServiceInfoDocument : ReportDocument
    {
        private readonly ServiceInfoReportMaker reportMaker = new ServiceInfoReportMaker();

        /// <summary>
        /// Keyed by device, so adding the same device again replaces its earlier entry; sections
        /// print in dictionary enumeration order, which is not guaranteed to match the order of the
        /// Add calls.
        /// </summary>
        private readonly Dictionary<IDevice, KeyValuePair<IEnumerable<IParameterValue>, IEnumerable<string>>> data = new Dictionary<IDevice, KeyValuePair<IEnumerable<IParameterValue>, IEnumerable<string>>>();

        public ServiceInfoDocument()
        {
            this.ReportMaker = this.reportMaker;
        }

        public string Title
        {
            get { return this.reportMaker.Title; }
            set { this.reportMaker.Title = value; }
        }

        public string Line1Text
        {
            get { return this.reportMaker.Line1Text; }
            set { this.reportMaker.Line1Text = value; }
        }

        public void Add(IDevice device, IEnumerable<IParameterValue> parameterValues, IEnumerable<string> logbookItems)
        {
            this.data[device] = new KeyValuePair<IEnumerable<IParameterValue>, IEnumerable<string>>(parameterValues, logbookItems);
        }

        private class ServiceInfoReportMaker : ReportMaker
        {
            public ServiceInfoReportMaker()
            {
                Engineering.SystemManager.InjectServices(this);
            }

            protected override void PrintData(ReportDocument reportDocument, ReportBuilder builder)
            {
                var document = (ServiceInfoDocument)reportDocument;
                // Tracks the first section, so a page break goes only between sections, never
                // before the first or after the last.
                bool first = true;
                foreach (var entry in document.data)
                {
                    if (!first)
                    {
                        builder.AddPageBreak();
                    }

                    this.PrintDeviceInfo(builder, entry.Key);
                    this.PrintParameterList(builder, document, entry.Key, entry.Value.Key);
                    foreach (var logbookItem in entry.Value.Value)
                    {
                        // Each logbook line is added as its own text item; a null logbook list
                        // throws here while printing rather than in Add.
                        builder.AddText(logbookItem);
                    }

                    first = false;
                }
            }
        }
    }
}

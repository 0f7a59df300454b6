/*
 * Builds a WPF FlowDocument from parameter groups, then either prints it after the user confirms
 * the print dialog or shows it in a modal preview window. Both entry points share CreateDocument,
 * which adds an optional header line and one bold heading and three-column table per group,
 * recursing into subgroups. It ends with an optional footer line. Parameter values come from the
 * parameter manager, texts and the fallback groups from the description manager, and the title
 * from the common settings. The imported properties must be filled by MEF composition before
 * either method is called.
 */
namespace Lanrovel.Safety.Print
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;

    /// <summary>
    /// Prints the safety parameter set, or shows it in a preview window: a document with the
    /// device and the parameter set checksum as header, a table of each parameter group's
    /// parameters with their values and units, and the date as footer. Without groups, the
    /// description's groups are printed.
    /// </summary>
    [Export(typeof(IPrintSafetyParameterset))]
    internal class PrintSafetyParameterset : IPrintSafetyParameterset
    {
        [Import]
        internal ISafetyParameterManager SafetyParameterManager { get; set; }

        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        [Import]
        internal ICommonSettings CommonSettings { get; set; }

        /// <summary>
        /// Returns false only when the dialog is cancelled or closed; otherwise it returns true
        /// after handing the document to the printer.
        /// </summary>
        public bool PrintParameterset(ReadOnlyCollection<IParameterGroup> parameterGroupList, bool addHeader, bool addFooter)
        {
            var dialog = new PrintDialog();
            // ShowDialog returns a nullable bool, so comparing with true treats both null and
            // false as cancel.
            if (dialog.ShowDialog() != true)
            {
                return false;
            }

            var document = this.CreateDocument(parameterGroupList, addHeader, addFooter);
            // Title becomes the print job description and can be null when no device information
            // is available.
            dialog.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, this.Title);
            return true;
        }

        /// <summary>
        /// Always returns true, after the modal window has been closed.
        /// </summary>
        public bool PrintPreviewParameterset(ReadOnlyCollection<IParameterGroup> parameterGroupList, bool addHeader, bool addFooter)
        {
            var window = new Window
            {
                Title = this.Title,
                Width = 800,
                Height = 600,
                Content = new FlowDocumentReader { Document = this.CreateDocument(parameterGroupList, addHeader, addFooter) },
            };
            window.SetOwner();
            window.ShowDialog();
            return true;
        }

        /// <summary>
        /// The null-conditional operators make the title null when either the settings or the
        /// device information is missing.
        /// </summary>
        private string Title => this.CommonSettings?.DeviceInformation?.DeviceName;

        private FlowDocument CreateDocument(IEnumerable<IParameterGroup> groups, bool addHeader, bool addFooter)
        {
            var document = new FlowDocument();
            var description = this.DescriptionManager.SafetyOptionDescription;
            if (addHeader)
            {
                var device = this.CommonSettings?.DeviceInformation;
                // Null values format as empty text. DeviceName "A", DeviceType "B", DeviceTypeName
                // "C" and checksum 42 give "A (B), C: 42".
                document.Blocks.Add(new Paragraph(new Run(string.Format(
                    CultureInfo.CurrentCulture, "{0} ({1}), {2}: {3}", device?.DeviceName, device?.DeviceType, description?.DeviceTypeName, this.SafetyParameterManager.ParametersetChecksum))));
            }

            // The fallback applies only to a null argument; an empty, non-null collection prints
            // no groups at all.
            foreach (var group in groups ?? description?.ParameterGroups ?? Enumerable.Empty<IParameterGroup>())
            {
                this.AddGroup(document, group, description);
            }

            if (addFooter)
            {
                // The footer is the current local date and time, formatted for the current
                // culture.
                document.Blocks.Add(new Paragraph(new Run(DateTime.Now.ToString(CultureInfo.CurrentCulture))));
            }

            return document;
        }

        private void AddGroup(FlowDocument document, IParameterGroup group, ISafetyOptionDescription description)
        {
            document.Blocks.Add(new Paragraph(new Bold(new Run(group.DisplayName))));
            // The conditional operator binds looser than ??, so this reads AllParameters ?
            // description.Parameters : (group.Parameters ?? empty).
            var parameters = group.AllParameters ? description.Parameters : group.Parameters ?? Enumerable.Empty<ISafetyParameter>();
            var rows = new TableRowGroup();
            // Hidden parameters are skipped, but the table is still added even when no row
            // remains.
            foreach (var parameter in parameters.Where(p => p.IsVisible))
            {
                var value = this.SafetyParameterManager.GetParameterValue(parameter)?.Value;
                var row = new TableRow();
                row.Cells.Add(new TableCell(new Paragraph(new Run(parameter.DisplayName))));
                // Select text takes precedence. Otherwise, in de-DE the value 1.5 prints as "1,5",
                // and a null value prints as an empty string.
                row.Cells.Add(new TableCell(new Paragraph(new Run(this.DescriptionManager.GetSelectText(parameter, value) ?? Convert.ToString(value, CultureInfo.CurrentCulture)))));
                row.Cells.Add(new TableCell(new Paragraph(new Run(parameter.Unit))));
                rows.Rows.Add(row);
            }

            var table = new Table();
            table.RowGroups.Add(rows);
            document.Blocks.Add(table);
            // Subgroups follow their parent's table depth-first, so nesting shows only through
            // order, not indentation.
            foreach (var subgroup in group.Subgroups ?? Enumerable.Empty<IParameterGroup>())
            {
                this.AddGroup(document, subgroup, description);
            }
        }
    }
}

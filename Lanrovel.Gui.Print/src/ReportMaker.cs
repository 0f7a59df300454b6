/*
 * Builds a printable report into a ReportDocument. MakeDocument sets orientation, margins and
 * shared text styles, adds the page header and footer, and then hands the ReportBuilder to the
 * subclass's PrintData for the body. Subclasses use the protected helpers to print a device info
 * block and a parameter table, with device texts taken from the injected device, description and
 * connection managers. CreateDataTable picks a column layout (address and display code, code and
 * subcode, or index and subindex), and PrintParameterTable picks its headers from the first
 * column's name, so the two must agree. StartingMakeDocument and FinishedMakeDocument are raised
 * around each build.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;

using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.Print.Properties;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Unity;

namespace Lanrovel.Gui.Print
{
    internal abstract class ReportMaker : IReportMaker
    {
        /// <summary>
        /// Raised at the start of each MakeDocument call, before any page setup.
        /// </summary>
        public event EventHandler StartingMakeDocument;

        public event EventHandler FinishedMakeDocument;

        /// <summary>
        /// Filled by SystemManager.InjectServices in the constructor through the Unity Dependency
        /// attribute; the Get helpers below rely on these three managers.
        /// </summary>
        [Dependency]
        public IDeviceManager DeviceManager { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        public string Title { get; set; }

        public string Line1Text { get; set; }

        public string Line2Text { get; set; }

        public string Line3Text { get; set; }

        /// <summary>
        /// Fixed at construction; defaults to portrait.
        /// </summary>
        private PageOrientation PageOrientation { get; }

        protected abstract void PrintData(ReportDocument reportDocument, ReportBuilder reportBuilder);


        protected ReportMaker(PageOrientation pageOrientation = PageOrientation.Portrait)
        {
            SystemManager.InjectServices(this);
            this.PageOrientation = pageOrientation;
        }

        public virtual void MakeDocument(ReportDocument reportDocument)
        {
            this.OnBeforeMakeDokument();

            try
            {
                // Both the page-0 orientation and the default Landscape flag follow the one
                // PageOrientation value.
                reportDocument.SetPageOrientation(0, this.PageOrientation);

                reportDocument.DefaultPageSettings.Landscape = this.PageOrientation == PageOrientation.Landscape;
                // PageSettings margins are in hundredths of an inch, so these give half an inch at
                // top and bottom and three quarters of an inch at the sides.
                reportDocument.DefaultPageSettings.Margins.Top = 50;
                reportDocument.DefaultPageSettings.Margins.Bottom = 50;
                reportDocument.DefaultPageSettings.Margins.Left = 75;
                reportDocument.DefaultPageSettings.Margins.Right = 75;

                // These TextStyle members are reached through the type, so the changes apply to
                // every report made afterwards, not only this one.
                TextStyle.Heading1.FontFamily = new FontFamily("Tahoma");
                TextStyle.Heading1.Brush = Brushes.DarkBlue;
                TextStyle.Heading1.SizeDelta = 5.0f;
                TextStyle.Normal.Size = 8;

                var builder = new ReportBuilder(reportDocument);

                builder.StartLinearLayout();
                // Header and footer are added before PrintData so they frame each page of the
                // body; FinishLinearLayout closes the layout StartLinearLayout opened.
                FormLayout.AddPageHeader(this.Title, builder, this.Line1Text, this.Line2Text, this.Line3Text);
                builder.AddPageFooterLine();
                // The footer holds the title, today's long date, and the PageNumber resource text
                // with the literal %p placed in its placeholder.
                builder.AddPageFooter(this.Title, DateTime.Now.ToLongDateString(), string.Format(CultureInfo.InvariantCulture, Resources.PageNumber, "%p"));
                this.PrintData(reportDocument, builder);
                builder.FinishLinearLayout();
            }
            catch (Exception exception)
            {
                // A failure while building is only traced, not rethrown, so FinishedMakeDocument
                // below still fires and the caller keeps whatever part of the document was built.
                SystemManager.GetTracing(this).Exception(exception);
            }

            this.OnAfterMakeDokument();
        }

        protected void OnBeforeMakeDokument()
        {
            // The event is null when no handler is attached; handlers run synchronously on the
            // calling thread.
            if (this.StartingMakeDocument != null)
                this.StartingMakeDocument(this, new EventArgs());
        }

        protected void OnAfterMakeDokument()
        {
            if (this.FinishedMakeDocument != null)
                this.FinishedMakeDocument(this, new EventArgs());
        }
        
        protected void PrintDeviceInfo(ReportBuilder builder, IDevice device)
        {
            // A null device prints nothing, not even the blank line that follows an info block.
            if (device == null)
                return;

            this.PrintDeviceInfo(builder, this.GetDeviceType(device), this.GetName(device), this.GetVersion(device), this.GetAddressPath(device));
        }

        /// <summary>
        /// Prints the info block of a device given by its texts.
        /// </summary>
        protected void PrintDeviceInfo(ReportBuilder builder, string deviceType, string name, string version, string addressPath)
        {
            // Two rows of label and value pairs, Type and Name, then Version and AddressPath, each
            // label with a trailing colon.
            var deviceInfoTable = new DataTable("DeviceInfo") { Locale = CultureInfo.InvariantCulture };

            deviceInfoTable.Columns.Add("ColumnTypeVerHead", typeof(string));
            deviceInfoTable.Columns.Add("ColumnTypeVerValue", typeof(string));

            deviceInfoTable.Columns.Add("ColumnNameAddHead", typeof(string));
            deviceInfoTable.Columns.Add("ColumnNameAddValue", typeof(string));

            deviceInfoTable.Rows.Add(
                string.Format(CultureInfo.InvariantCulture, "{0}:", Resources.Type), deviceType,
                string.Format(CultureInfo.InvariantCulture, "{0}:", Resources.Name), name);

            deviceInfoTable.Rows.Add(
                string.Format(CultureInfo.InvariantCulture, "{0}:", Resources.Version), version,
                string.Format(CultureInfo.InvariantCulture, "{0}:", Resources.AddressPath), addressPath);

            // Cleared before AddTable so the new table starts without lines; PrintParameterTable
            // sets its own pen the same way.
            builder.DefaultTablePen = null;

            builder.AddTable(new DataView(deviceInfoTable), false);
            builder.Table.InnerPenHeaderBottom = null;
            builder.Table.InnerPenRow = null;
            builder.Table.OuterPens = null;
            // The header row and all rules are off, so the block reads as plain text; widths 0.5,
            // 2, 1 and 2 are relative shares, and only the two label columns are bold in normal
            // and alternating rows.
            builder.Table.SuppressHeaderRow = true;
            ReportDataColumn typeNameReportDataColumn = builder.AddColumn(deviceInfoTable.Columns[0].ColumnName, string.Empty, 0.5f);
            builder.AddColumn(deviceInfoTable.Columns[1].ColumnName, string.Empty, 2);
            ReportDataColumn versionAddressReportDataColumn = builder.AddColumn(deviceInfoTable.Columns[2].ColumnName, string.Empty, 1);
            builder.AddColumn(deviceInfoTable.Columns[3].ColumnName, string.Empty, 2);
            typeNameReportDataColumn.DetailRowTextStyle = versionAddressReportDataColumn.DetailRowTextStyle = TextStyle.BoldStyle;
            typeNameReportDataColumn.AlternatingRowTextStyle = versionAddressReportDataColumn.AlternatingRowTextStyle = TextStyle.BoldStyle;
            builder.AddText(Environment.NewLine);
        }

        protected string GetDeviceType(IDevice device)
        {
            var deviceDescription = this.DescriptionManager.GetDescription(device);
            // Falls back to ? when no description is known for the device.
            return deviceDescription == null ? "?" : deviceDescription.ProductName;
        }

        protected string GetName(IDevice device)
        {
            return this.DeviceManager.GetDeviceName(device);
        }

        protected string GetVersion(IDevice device)
        {
            // The version read from the connected device wins; without it the description's
            // version is used, and ? when neither exists.
            IIdentificationResult identity = this.ConnectionManager.GetIdentificationResult(device);
            if (identity != null)
                return identity.OnlineSoftwareVersion.ToString();

            var deviceDescription = this.DescriptionManager.GetDescription(device);
            if (deviceDescription != null)
                return deviceDescription.Identity.Version.ToString();

            return "?";
        }

        protected string GetAddressPath(IDevice device)
        {
            IConnection connection = this.ConnectionManager.GetConnection(device);
            // A device with no connection shows the Offline resource text.
            return connection != null ? this.ConnectionManager.GetDisplayAddressPath(connection) : Resources.Offline;
        }

        protected void PrintParameterList(ReportBuilder builder, ReportDocument document, IDevice device, IEnumerable<IParameterValue> parameterValues)
        {
            // The address path is looked up once here and shown in the first column's header.
            this.PrintParameterTable(builder, document, new DataView(this.CreateDataTable(device, parameterValues)), this.GetAddressPath(device));
        }

        /// <summary>
        /// Prints a parameter table whose columns are those CreateDataTable makes.
        /// </summary>
        protected void PrintParameterTable(ReportBuilder builder, ReportDocument document, DataView dataView, string addressPath)
        {
            // The view's underlying table sets the headers: its first five columns, by position,
            // become the address, index or code column, its sub column, then Name, Value and Unit.
            DataTable parameterListDataTable = dataView.Table;

            {
                builder.DefaultTablePen = document.ThinPen;
                SectionTable sectionTable = builder.AddTable(dataView, true);
                builder.Table.OuterPens = document.NormalPen;

                TextStyle.TableHeader.Brush = Brushes.Black;
                TextStyle.TableHeader.Bold = true;
                TextStyle.TableHeader.BackgroundBrush = Brushes.Gray;
                TextStyle.TableRow.BackgroundBrush = Brushes.Linen;
                TextStyle.TableRow.BackgroundBrush = Brushes.White;

                sectionTable.PercentWidth = 100;

                // Matches the names CreateDataTable gives: Address goes with a DisplayCode column,
                // Index with SubIndex, and any other name is headed as Code with SubCode. Each
                // first header carries the address path on a second line.
                if (parameterListDataTable.Columns[0].ColumnName == "Address")
                {
                    builder.AddColumn(parameterListDataTable.Columns[0].ColumnName, string.Format(CultureInfo.InvariantCulture, "{0}{1}({2}: {3})", Resources.Address, Environment.NewLine, Resources.AddressPath, addressPath), 0.75f, autoWrap: false);
                    builder.AddColumn(parameterListDataTable.Columns[1].ColumnName, Resources.DisplayCode, 0.75f, autoWrap: false);
                }
                else if (parameterListDataTable.Columns[0].ColumnName == "Index")
                {
                    builder.AddColumn(parameterListDataTable.Columns[0].ColumnName, string.Format(CultureInfo.InvariantCulture, "{0}{1}({2}: {3})", Resources.Index, Environment.NewLine, Resources.AddressPath, addressPath), autoWrap: false);
                    builder.AddColumn(parameterListDataTable.Columns[1].ColumnName, Resources.SubIndex, 0.5f, autoWrap: false);
                }
                else
                {
                    builder.AddColumn(parameterListDataTable.Columns[0].ColumnName, string.Format(CultureInfo.InvariantCulture, "{0}{1}({2}: {3})", Resources.Code, Environment.NewLine, Resources.AddressPath, addressPath), autoWrap: false);
                    builder.AddColumn(parameterListDataTable.Columns[1].ColumnName, Resources.SubCode, 0.5f, autoWrap: false);
                }

                // Widths are relative shares, and Name gets the widest at 2.5.
                builder.AddColumn(parameterListDataTable.Columns[2].ColumnName, Resources.Name, 2.5f, autoWrap: false);
                builder.AddColumn(parameterListDataTable.Columns[3].ColumnName, Resources.Value, 1.75f, autoWrap: false);
                builder.AddColumn(parameterListDataTable.Columns[4].ColumnName, Resources.Unit, 0.75f, autoWrap: false);
            }
        }
        
        private DataTable CreateDataTable(IDevice device, IEnumerable<IParameterValue> parameterValues)
        {
            // Needs at least one value, since First throws on an empty sequence; the first value's
            // parameter type alone decides between code/subcode and index/subindex.
            bool useCodeSubCode = parameterValues.First().Parameter is ICodeParameter;
            bool displayCode = false;

            // A device extension with a tree menu switches to the address and display-code layout,
            // which takes precedence over both others.
            var parameterListExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(device);
            if (parameterListExtension != null)
                displayCode = parameterListExtension.HasTreeMenu;

            var dataTable = new DataTable { Locale = CultureInfo.InvariantCulture };

            if (displayCode)
            {
                dataTable.Columns.Add("Address", typeof(string));
                dataTable.Columns.Add("DisplayCode", typeof(string));
            }
            else if (useCodeSubCode)
            {
                dataTable.Columns.Add("Code", typeof(string));
                dataTable.Columns.Add("SubCode", typeof(int));
            }
            else
            {
                dataTable.Columns.Add("Index", typeof(string));
                dataTable.Columns.Add("SubIndex", typeof(int));
            }

            dataTable.Columns.Add("Name", typeof(string));
            dataTable.Columns.Add("Value", typeof(string));
            dataTable.Columns.Add("Unit", typeof(string));

            // Each value goes into the first branch its parameter type fits, and a value fitting
            // none is left out. Codes print as C plus five digits, so 42 becomes C00042; indexes
            // print as four hex digits, so 4096 becomes 0x1000.
            foreach (var pv in parameterValues)
            {
                var indexParameter = pv.Parameter as IIndexParameter;
                var codeParameter = pv.Parameter as ICodeParameter;

                if (displayCode && indexParameter != null)
                {
                    dataTable.Rows.Add(indexParameter.Id.IdString, indexParameter.DisplayCode, indexParameter.DisplayName, pv.ValueText, indexParameter.Unit);
                }
                else if (useCodeSubCode && codeParameter != null)
                {
                    dataTable.Rows.Add(string.Format(CultureInfo.InvariantCulture, "C{0:D5}", codeParameter.Code), codeParameter.SubCode, codeParameter.DisplayName, pv.ValueText, codeParameter.Unit);
                }
                else if (indexParameter != null)
                {
                    dataTable.Rows.Add(string.Format(CultureInfo.InvariantCulture, "0x{0:X4}", indexParameter.Index), indexParameter.SubIndex, indexParameter.DisplayName, pv.ValueText, indexParameter.Unit);
                }
            }

            return dataTable;
        }
    }
}

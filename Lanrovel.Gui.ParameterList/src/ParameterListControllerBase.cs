using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterList.Properties;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// Base of the parameter-list controllers. The subclasses make the columns and fill the rows;
    /// the base keeps each row's last parameter result, shows its value in the row's value cell in
    /// the colours of its source, write access and errors, and answers the list control's
    /// questions about values and editing.
    /// </summary>
    public abstract class ParameterListControllerBase : IParameterListController
    {
        private readonly Dictionary<DataGridViewRow, IParameterResult> results = new Dictionary<DataGridViewRow, IParameterResult>();

        public abstract int EditColumnIndex { get; }

        public DataGridViewRow CurrentRow { get; set; }

        public abstract void CreateColumns(DataGridView dataGridView);

        public abstract void InitializeRow(DataGridViewRow row, IParameter parameter);

        public virtual void AfterRowsCreated(DataGridView grid)
        {
        }

        /// <summary>
        /// Shows the row's last result again, so its colours follow a changed edit permission.
        /// </summary>
        public void RefreshRow(DataGridViewRow row)
        {
            this.ShowValue(row, this.GetParameterResult(row));
        }

        public void NotifyParameterResult(DataGridViewRow row, IParameterResult parameterResult)
        {
            this.ShowValue(row, parameterResult);
        }

        /// <summary>
        /// Shows the value being written, marked as changed until its result arrives.
        /// </summary>
        public void NotifyStartWrite(DataGridViewCell cell, IParameterValue parameterValue)
        {
            cell.Value = parameterValue;
            cell.Style.ForeColor = Colors.EditChanged;
        }

        /// <summary>
        /// Shows a write's result; a refused write leaves the cell in the write-error colour.
        /// </summary>
        public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
        {
            cell.Style.ForeColor = Color.Empty;
            this.ShowValue(cell.OwningRow, parameterResult);
            if (parameterResult != null && parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.WriteError;
            }
        }

        /// <summary>
        /// Applies the device's write protection to the grid: a protected device's values are
        /// read-only, the others as their parameters' write access says.
        /// </summary>
        public void RefreshGrid(DataGridView grid, bool isWriteProtected)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                var cell = this.GetValueCell(row);
                if (cell != null && row.Tag is IParameter parameter)
                {
                    cell.ReadOnly = isWriteProtected || !parameter.Attributes.HasWriteAccess();
                }

                this.RefreshRow(row);
            }
        }

        public IParameterValue GetParameterValue(DataGridViewCell cell)
        {
            return this.GetParameterValue(cell?.OwningRow);
        }

        public IParameterValue GetParameterValue(DataGridViewRow row)
        {
            return this.GetValueCell(row)?.Value as IParameterValue;
        }

        public IParameterResult GetParameterResult(DataGridViewRow row)
        {
            return row != null && this.results.TryGetValue(row, out var result) ? result : null;
        }

        /// <summary>
        /// Only a value cell that is not read-only (by its parameter, row, column or grid) is edited.
        /// </summary>
        public virtual bool IsEditAllowed(DataGridViewCell cell)
        {
            return cell != null && cell.ColumnIndex == this.EditColumnIndex && !cell.ReadOnly;
        }

        /// <summary>
        /// Gets the row parameter's dependencies: on the controller inhibit, on the PLC stop.
        /// </summary>
        public virtual string GetInfoText(DataGridViewRow row)
        {
            var texts = new List<string>();
            if (row?.Tag is IParameter parameter)
            {
                if ((parameter.Attributes & ParameterAttributes.CinhDependend) != 0)
                {
                    texts.Add(Resources.CinhDependend);
                }

                if ((parameter.Attributes & ParameterAttributes.PlcStopDependend) != 0)
                {
                    texts.Add(Resources.PlcStopDependend);
                }
            }

            return string.Join(", ", texts);
        }

        /// <summary>
        /// Gets the parameter's id, name and unit, which a search matches.
        /// </summary>
        public virtual IEnumerable<string> GetSearchTexts(IParameter parameter)
        {
            return new[] { parameter.Id?.IdString, parameter.DisplayName, parameter.Unit }.Where(text => !string.IsNullOrEmpty(text));
        }

        protected abstract DataGridViewCell GetValueCell(DataGridViewRow row);

        protected abstract DataGridViewCell GetIconCell(DataGridViewRow row);

        /// <summary>
        /// Keeps the row's result and shows it: the value in the colour of its source and of the
        /// cell's write access, and the parameter's icon; on an error the last value stays, in the
        /// read-error colour, with the error icon.
        /// </summary>
        protected void ShowValue(DataGridViewRow row, IParameterResult parameterResult)
        {
            var cell = this.GetValueCell(row);
            if (cell == null || parameterResult == null)
            {
                return;
            }

            this.results[row] = parameterResult;
            var iconCell = this.GetIconCell(row);
            if (parameterResult.HasError)
            {
                cell.Style.BackColor = Colors.ReadError;
                if (iconCell != null)
                {
                    iconCell.Value = CommonResources.ImageError;
                }

                return;
            }

            cell.Value = parameterResult.ParameterValue;
            bool editable = this.IsEditAllowed(cell);
            cell.Style.BackColor = parameterResult.DataSource == ParameterValueDataSource.OfflineValue
                ? editable ? Colors.OfflineValue : Colors.OfflineReadOnlyValue
                : editable ? Colors.DeviceValue : Colors.DeviceReadOnlyValue;
            if (iconCell != null)
            {
                iconCell.Value = row.Tag is IIndexParameter ? CommonResources.IndexParameter : CommonResources.CodeParameter;
            }
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.CompareParameterSet
{
    /// <summary>
    /// The base of the compare lists: the columns and rows each list lays out, and the pairing of
    /// a value with the reference value of the same parameter id.
    /// </summary>
    public abstract class ParameterListControllerBase : IParameterCompareListController
    {
        public abstract void CreateColumns(DataGridView dataGridView);

        public abstract void InitializeRow(DataGridViewRow row, Row parameterRow);

        public abstract int TakeoverColumnIndex();

        public abstract void SetColumnsWidth(DataGridView dataGridView);

        protected abstract DataGridViewCell GetValueCell(DataGridViewRow row);

        protected abstract DataGridViewCell GetIconCell(DataGridViewRow row);

        /// <summary>
        /// The first reference value whose parameter has the id of the value's parameter; null
        /// where there is none.
        /// </summary>
        public virtual IParameterValue FindPartner(IParameterValue parameterValue, IEnumerable<IParameterValue> referenceValues)
        {
            return referenceValues.FirstOrDefault(reference => reference.Parameter.Id == parameterValue.Parameter.Id);
        }
    }
}

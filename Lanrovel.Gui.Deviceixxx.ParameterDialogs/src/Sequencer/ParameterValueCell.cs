using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterList;
using CellEditControl = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.CellEditControl;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// This class represents a specialized DataGridViewCell.
    /// (Used by <see cref="ParameterValueColumn"/>)
    /// </summary>
    public class ParameterValueCell : Lanrovel.Gui.ParameterList.ParameterValueCell
    {
        #region other operations

        /// <summary>
        /// A zero-based index value defining the first editable column. This is used by the CellEditControl
        /// to properly initialize the underlying references between this cell and the corresponding 
        /// SequencesGridRow's parameter informations (IParameterDescription and IParameterValueCollection)
        /// </summary>
        public Int32 FirstEditableColumnIndex
        {
            // ParameterValueColumn sets this to 1. It must match the grid's first parameter
            // column, or cells map to the wrong sequence.
            get;
            set;
        }
        #endregion

        #region functional operations

        /// <summary>
        /// Get the formatted value of the cell
        /// </summary>
        /// <param name="value">Value of the cell</param>
        /// <param name="rowIndex">index of the row</param>
        /// <param name="cellStyle">style of the cell</param>
        /// <param name="valueTypeConverter">type converter for the value</param>
        /// <param name="formattedValueTypeConverter">type converter for the formatted value</param>
        /// <param name="context">Indicates the current state or context of
        /// the DataGridView</param>		
        /// <returns>Formatted value of the cell</returns>
        protected override object GetFormattedValue ( Object value, Int32 rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context )
        {
            // A null value shows as empty text and is not passed to the base formatter.
            if ( value == null )
            {
                return string.Empty;
            }
            return base.GetFormattedValue ( value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context );
        }

        /// <summary>
        /// Initialize the cell editor
        /// </summary>
        /// <param name="rowIndex">index of the row</param>
        /// <param name="initialFormattedValue">current formatted value</param>
        /// <param name="dataGridViewCellStyle">cell style</param>
        public override void InitializeEditingControl ( Int32 rowIndex, Object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle )
        {
            // The base call must run first so that DataGridView.EditingControl is prepared before
            // it is re-initialized with the row's sequence data.
            base.InitializeEditingControl ( rowIndex, initialFormattedValue, dataGridViewCellStyle );

            CellEditControl editControl = DataGridView.EditingControl as CellEditControl;
            // For any other editor type, only the base initialization applies.
            if ( editControl == null )
            {
                return;
            }

            //Update the DataGridView.EditingControl by passing the correct IParameterDescription and IParameterValue Collection
            //objects with respect to the cell's owning row's tag.
            SequencesGridRow row = OwningRow.Tag as SequencesGridRow;
            // The row's Tag decides where the sequence comes from. A Tag that is neither
            // SequencesGridRow nor SegmentsGridRow leaves the editor as the base set it.
            if ( row != null )
            {
                // The column offset selects the sequence. For example, column 3 with
                // FirstEditableColumnIndex 1 uses ParameterSequences[2]. A column left of the
                // first editable one would give a negative index. Value is passed as null when it
                // is not an IParameterValue.
                editControl.Initialize ( row.ParameterSequences [ ColumnIndex - FirstEditableColumnIndex ], Value as Lanrovel.Model.Parameter.IParameterValue );
            }
            else if ( OwningRow.Tag is SegmentsGridRow )
            {
                SegmentsGridRow segmentrow = OwningRow.Tag as SegmentsGridRow;
                editControl.Initialize ( segmentrow.ParameterSequences [ ColumnIndex - FirstEditableColumnIndex ], Value as Lanrovel.Model.Parameter.IParameterValue );
            }
        }
        #endregion
    }
}

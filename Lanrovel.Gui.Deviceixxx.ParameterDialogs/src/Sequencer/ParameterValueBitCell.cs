using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// This class represents a specialized DataGridViewCell containing a IParameterValue with available values.
    /// (Used by <see cref="ParameterValueCell"/>, <see cref="SequencesGridRow"/>, <see cref="SegmentsGridRow"/>)
    /// </summary>
    public class ParameterValueBitCell : DataGridViewCheckBoxCell
    {
        #region other operations

        /// <summary>
        /// defines a zero-based index value of the bit that should be visible in the edit control.
        /// </summary>
        /// <remarks>
        /// This is required because the DataGridViewCheckboxCell does not allow to send a customizable parameter
        /// to the cell editor. Therefore it will be necessary to set this value after the editor control's 
        /// <see cref="DataGridViewEditingControlShowingEventHandler"/> handler has been called.
        /// </remarks>
        public Int32 BitIndex
        {
            get;
            set;
        }

        #endregion

        public override Type FormattedValueType
        {
            get
            {
                return typeof ( Boolean );
            }
        }
        /// <summary>
        /// New rows start with null, which GetFormattedValue shows as unchecked.
        /// </summary>
        public override Object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }



        #region functional operations

        /// <summary>
        /// Gets the formatted value of the cell for a given format
        /// </summary>
        protected override Object GetFormattedValue ( Object value, Int32 rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context )
        {
            // A null or non-parameter value shows an unchecked box instead of throwing.
            if ( value == null )
            {
                return false;
            }

            IParameterValue parVal = value as IParameterValue;
            if ( parVal == null )
            {
                return false;
            }

            // The value is read as an Int32 and the single bit at BitIndex is tested. For example,
            // value 5 (binary 101) with BitIndex 2 gives 5 & 4 = 4, so the box is checked;
            // BitIndex 1 gives 0, so it is unchecked. Keep BitIndex within 0..31, because C# masks
            // the shift count and 32 would test bit 0 again.
            return ( ( Convert.ToInt32 ( parVal.Value ) & ( 1 << BitIndex ) ) != 0 );

        }
        #endregion
    }
}

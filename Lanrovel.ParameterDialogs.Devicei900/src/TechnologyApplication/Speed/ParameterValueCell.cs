namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    #region

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterList;
    using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
    using Lanrovel.Model.Parameter;

    #endregion

    /// <summary>
    ///     The parameter value cell.
    /// </summary>
    public class ParameterValueCell : DataGridViewTextBoxCell
    {
        #region Fields

        /// <summary>
        ///     The parameter manager.
        /// </summary>
        private Services.Parameter.IParameterManager parameterManager;

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets the parameter manager.
        /// </summary>
        public Services.Parameter.IParameterManager ParameterManager
        {
            // Looked up on first use and cached; if the service is not found, the lookup repeats
            // on each access.
            get
            {
                if (this.parameterManager == null)
                {
                    // External instantiation
                    this.parameterManager =
                        Engineering.SystemManager.GetService<Services.Parameter.IParameterManager>();
                }

                return this.parameterManager;
            }
        }

        /// <summary>
        ///     Gets the value type.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                // Object lets the cell hold any parameter value without the grid converting it.
                return typeof(object);
            }
        }

        /// <summary>
        ///     Gets the formatted value type.
        /// </summary>
        public override Type FormattedValueType
        {
            get
            {
                return typeof(IParameterValue);
            }
        }

        /// <summary>
        ///     Gets the default new row value.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                // New rows start with no value, which GetFormattedValue shows as "?".
                return null;
            }
        }

        #endregion

        #region Protected Methods and Operators

        /// <summary>
        /// The get formatted value.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <param name="rowIndex">
        /// The row index.
        /// </param>
        /// <param name="cellStyle">
        /// The cell style.
        /// </param>
        /// <param name="valueTypeConverter">
        /// The value type converter.
        /// </param>
        /// <param name="formattedValueTypeConverter">
        /// The formatted value type converter.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        protected override object GetFormattedValue(
            object value, 
            int rowIndex, 
            ref DataGridViewCellStyle cellStyle, 
            TypeConverter valueTypeConverter, 
            TypeConverter formattedValueTypeConverter, 
            DataGridViewDataErrorContexts context)
        {
            // Order matters: a missing value shows "?" even on rows without a Tag, while a tagless
            // row or a value that is not an IParameterValue shows empty text.
            if (value == null)
            {
                return "?";
            }

            if (this.OwningRow.Tag == null)
            {
                return string.Empty;
            }

            var parameterValue = value as IParameterValue;

            if (parameterValue == null)
            {
                return string.Empty;
            }

            return parameterValue.ValueText;
        }

        #endregion

        /// <summary>
        ///     Gets the edit type.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // The grid creates this control when editing starts; InitializeEditingControl
                // relies on this type.
                return typeof(CellEditControl);
            }
        }

        /// <summary>
        /// The initialize editing control.
        /// </summary>
        /// <param name="rowIndex">
        /// The row index.
        /// </param>
        /// <param name="initialFormattedValue">
        /// The initial formatted value.
        /// </param>
        /// <param name="dataGridViewCellStyle">
        /// The data grid view cell style.
        /// </param>
        public override void InitializeEditingControl(
            int rowIndex, 
            object initialFormattedValue, 
            DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Base first, so the editing control gets its style and formatted value before the
            // parameter data is applied.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            var cellEditControl = this.DataGridView.EditingControl as CellEditControl;
            // Any other editing control gets no parameter setup.
            if (cellEditControl == null)
            {
                return;
            }

            // Only rows tagged with a ProfilesGridRow can supply data; the column index selects
            // the parameter and its value, so columns must stay in the order the row expects.
            var row = this.OwningRow.Tag as ProfilesGridRow;
            if (row != null)
            {
                var parameter = row.GetParameterByColumnIndex(this.ColumnIndex);
                var parameterValue = row.GetParameterValueByColumnIndex(this.ColumnIndex);
                cellEditControl.Initialize(parameter, parameterValue);
            }
        }

        /// <summary>
        /// The parse formatted value.
        /// </summary>
        /// <param name="formattedValue">
        /// The formatted value.
        /// </param>
        /// <param name="cellStyle">
        /// The cell style.
        /// </param>
        /// <param name="formattedValueTypeConverter">
        /// The formatted value type converter.
        /// </param>
        /// <param name="valueTypeConverter">
        /// The value type converter.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public override object ParseFormattedValue(
            object formattedValue, 
            DataGridViewCellStyle cellStyle, 
            TypeConverter formattedValueTypeConverter, 
            TypeConverter valueTypeConverter)
        {
            // The editor's value is stored unchanged, so the cell holds whatever object the
            // editing control returns.
            return formattedValue;
        }
    }
}

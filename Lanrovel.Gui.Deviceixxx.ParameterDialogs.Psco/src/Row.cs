namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    #region Using directives
    using System.Collections.Generic;
    using System.Linq;
    using Lanrovel.Model.Parameter;
    #endregion

    /// <summary>
    /// Represent a row in the Process Data Table.
    /// </summary>
    public class Row
    {
        #region Static Properties

        /// <summary>
        /// Gets a value that specifies where the edit columns start
        /// </summary>
        /// <value>The edit column start index.</value>
        public static int EditColumnStartIndex
        {
            // Columns before index 6 hold no parameter set values.
            // GetParameterSetValueByColumnIndex subtracts this offset, so column 8 maps to array
            // index 2.
            get { return 6; }
        }

        #endregion

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        public IParameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets the parameter value.
        /// </summary>
        /// <value>The parameter value.</value>
        public IParameterValue ParameterValue { get; set; }

        #region parameter values

        /// <summary>
        /// SetParameterSetValues stores the caller's array itself, so later changes to that array
        /// show up in this row.
        /// </summary>
        private IParameter[] parameterValues;

        /// <summary>
        /// Sets the parameter values.
        /// </summary>
        /// <param name="values">The values.</param>
        public void SetParameterSetValues(Lanrovel.Model.Parameter.IParameter[] values)
        {
            this.parameterValues = values;
        }

        /// <summary>
        /// Gets the parameter set values.
        /// </summary>
        /// <value>
        /// The parameter set values.
        /// </value>
        public IList<IParameter> ParameterSetValues
        {
            get
            {
                // Each call builds a new list. A null or empty array gives an empty list, never
                // null, and edits to the list do not reach the row's array.
                var result = new List<IParameter>();
                if (this.parameterValues != null && this.parameterValues.Length > 0)
                {
                    result = this.parameterValues.ToList();
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the parameter set value by index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>IParameter.</returns>
        public IParameter GetParameterSetValueByIndex(int index)
        {
            IParameter result = null;

            // An index at or past the end yields null rather than throwing.
            if (this.parameterValues.Length > index)
            {
                result = this.parameterValues[index];
            }
            
            return result;
        }

        /// <summary>
        /// Gets the parameter set value by column index.
        /// </summary>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns>IParameter.</returns>
        public IParameter GetParameterSetValueByColumnIndex(int columnIndex)
        {
            IParameter result = null;

            // The column index is turned into an array index first, e.g. column 7 gives index 1; a
            // column past the last value yields null.
            if (this.parameterValues.Length > columnIndex - EditColumnStartIndex)
            {
                result = this.parameterValues[columnIndex - EditColumnStartIndex];
            }

            return result;
        }

        #endregion
    }
}

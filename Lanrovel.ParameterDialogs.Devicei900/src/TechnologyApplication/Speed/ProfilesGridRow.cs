using System.Linq;

using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    /// <summary>
    /// A row for the <see cref="ProfilesGrid"/>.
    /// </summary>
    public class ProfilesGridRow
    {
        /// <summary>
        /// The number of the row.
        /// </summary>
        public int Number
        {
            get;
            set;
        }

        /// <summary>
        /// Bit 3
        /// </summary>
        public bool Bit3
        {
            // Together, Bit3 to Bit0 form the four selection bits that pick this profile.
            get;
            set;
        }

        /// <summary>
        /// Bit 2
        /// </summary>
        public bool Bit2
        {
            get;
            set;
        }

        /// <summary>
        /// Bit 1
        /// </summary>
        public bool Bit1
        {
            get;
            set;
        }

        /// <summary>
        /// Bit 0
        /// </summary>
        public bool Bit0
        {
            get;
            set;
        }

        /// <summary>
        /// The first custom column with parameter data.
        /// </summary>
        public int FirstParameterColumnIndex
        {
            get;
            set;
        }

        /// <summary>
        /// The parameters for the row.
        /// </summary>
        public IParameter[] Parameters
        {
            get;
            set;
        }

        /// <summary>
        /// The current parameter values. They can come from online read results.
        /// </summary>
        public IParameterValue[] ParameterValues
        {
            get;
            set;
        }

        /// <summary>
        /// Instantiates the <see cref="ProfilesGridRow"/>.
        /// </summary>
        /// <param name="length"></param>
        public ProfilesGridRow(int length)
        {
            // Parameters and ParameterValues always have the same length, so a column index maps
            // to the same slot in both arrays.
            this.Parameters = new IParameter[ length ];
            this.ParameterValues = new IParameterValue[ length ];
        }

        /// <summary>
        /// Returns the parameter with the given column index.
        /// </summary>
        /// <param name="columnIndex">The DataGridView column index.</param>
        /// <returns>The parameter or null, if there is no parameter.</returns>
        public IParameter GetParameterByColumnIndex( int columnIndex )
        {
            // The column index is made relative to FirstParameterColumnIndex. For example, with
            // FirstParameterColumnIndex 6 and three parameters, columns 6 to 8 map to slots 0 to
            // 2. Columns before 6 or from 9 on return null.
            if ( columnIndex - this.FirstParameterColumnIndex >= 0 &&
                 columnIndex - this.FirstParameterColumnIndex < this.Parameters.Length )
            {
                // A slot inside the range can still hold null if no parameter was assigned to it.
                return this.Parameters[ columnIndex - this.FirstParameterColumnIndex ];
            }

            return null;
        }

        /// <summary>
        /// Returns the parameter value with the given column index.
        /// </summary>
        /// <param name="columnIndex">The DataGridView column index.</param>
        /// <returns>The parameter value or null, if there is no parameter value.</returns>
        public IParameterValue GetParameterValueByColumnIndex( int columnIndex )
        {
            // The same bounds test is done against ParameterValues. A slot stays null until a
            // value has been read from the device or the project.
            if ( columnIndex - this.FirstParameterColumnIndex >= 0 &&
                 columnIndex - this.FirstParameterColumnIndex < this.ParameterValues.Length )
            {
                return this.ParameterValues[ columnIndex - this.FirstParameterColumnIndex ];
            }

            return null;
        }
    }
}

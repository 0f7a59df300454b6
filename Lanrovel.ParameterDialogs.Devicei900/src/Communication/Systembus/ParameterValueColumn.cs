using System;

using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    /// <summary>
    /// Column whose cells show a parameter's value text and edit it with CellEditControl.
    /// </summary>
    public class ParameterValueColumn : System.Windows.Forms.DataGridViewTextBoxColumn
    {      
        /// <summary>
        /// The cell that will be used as a template when creating cells for the column.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            // Each read returns a new ParameterValueCell, so the template cannot be replaced;
            // setting it throws.
            get
            {
                return new ParameterValueCell();
            }

            set
            {
                throw new NotImplementedException();
            }
        }
    }
}

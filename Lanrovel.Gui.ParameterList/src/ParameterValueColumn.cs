using System;
using System.Windows.Forms;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// Column whose cells are always ParameterValueCell. Each read of CellTemplate returns a new
    /// cell, and setting a template throws.
    /// </summary>
    public class ParameterValueColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// Gets or sets the cell template.
        /// </summary>
        /// <value>
        /// The cell template.
        /// </value>
        public override DataGridViewCell CellTemplate
        {
            get { return new ParameterValueCell(); }
            set { throw new NotSupportedException(); }
        }
    }
}

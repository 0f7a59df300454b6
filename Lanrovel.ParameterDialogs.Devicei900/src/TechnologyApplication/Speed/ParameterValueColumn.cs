namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    #region

    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// The parameter value column.
    /// </summary>
    public class ParameterValueColumn : DataGridViewTextBoxColumn
    {
        #region Public Properties

        /// <summary>
        /// Gets the cell template.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                // Each read builds a new ParameterValueCell, so changes made to a returned
                // template are not kept.
                return new ParameterValueCell();
            }
        }

        #endregion
    }
}

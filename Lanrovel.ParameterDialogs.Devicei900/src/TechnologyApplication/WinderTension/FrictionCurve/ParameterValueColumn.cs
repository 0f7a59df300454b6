/*
 * A grid column whose cell template getter builds a new ParameterValueCell on every read, so each
 * row it creates gets its own parameter value cell.
 */
using System;
using System.Windows.Forms;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.FrictionCurve
{
    public class ParameterValueColumn : DataGridViewTextBoxColumn
    {
        public override DataGridViewCell CellTemplate
        {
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

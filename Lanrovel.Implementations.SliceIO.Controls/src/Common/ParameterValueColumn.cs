/*
 * A text column whose cells are all ParameterValueCell, built new on every template read.
 */
using System.Windows.Forms;

namespace Lanrovel.Implementations.SliceIO.Controls.Common
{
  public class ParameterValueColumn : DataGridViewTextBoxColumn
  {
    public override DataGridViewCell CellTemplate
    {
      get
      {
        return new ParameterValueCell();
      }
    }
  }
}

/*
 * Lets nested controls read a dialog's axis and map parameter indices.
 */
using Lanrovel.Gui.ParameterDialogs;

namespace Lanrovel.Gui.ApplicationDialogs
{
  public interface IApplicationDialog
  {
    int GetAxisDependentIndex ( int index );

    int AxisNumber 
    {
      get; set;
    }
  }
}

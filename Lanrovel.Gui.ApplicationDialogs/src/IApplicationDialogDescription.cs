/*
 * Axis number that a dialog description carries for its dialog.
 */
using Lanrovel.Gui.ParameterDialogs;

namespace Lanrovel.Gui.ApplicationDialogs
{
  public interface IApplicationDialogDescription 
  {
    int AxisNumber 
    {
      get;
      set;
    }
  }
}

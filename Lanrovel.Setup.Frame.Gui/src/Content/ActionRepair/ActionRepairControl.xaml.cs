/*
 * Code-behind for the repair view. The view-model constructor chains to the parameterless one,
 * then sets DataContext.
 */
using System.Windows.Controls;


namespace Lanrovel.Setup.Frame.Gui.Content.ActionRepair
{
  public partial class ActionRepairControl : UserControl
  {
    public ActionRepairControl()
    {
      this.UpdateLanguage();
      this.InitializeComponent();
    }

    public ActionRepairControl(ActionRepairViewModel viewmodel) : this()
    {
      this.DataContext = viewmodel;
    }
  }
}

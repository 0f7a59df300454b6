/*
 * Code-behind for the apply view. The view-model constructor chains to the parameterless one and
 * then sets DataContext.
 */
using System.Windows.Controls;


namespace Lanrovel.Setup.Frame.Gui.Content.ActionApply
{
  public partial class ActionApplyControl : UserControl
  {
    public ActionApplyControl()
    {
      this.UpdateLanguage();
      this.InitializeComponent();
    }

    public ActionApplyControl(ActionApplyViewModel viewmodel) : this()
    {
      this.DataContext = viewmodel;
    }
  }
}

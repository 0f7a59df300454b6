/*
 * Code-behind for the remove view. The view-model constructor chains to the parameterless one,
 * then sets DataContext.
 */
using System.Windows.Controls;


namespace Lanrovel.Setup.Frame.Gui.Content.ActionRemove
{
  public partial class ActionRemoveControl : UserControl
  {
    public ActionRemoveControl()
    {
      this.UpdateLanguage();
      this.InitializeComponent();
    }

    public ActionRemoveControl(ActionRemoveViewModel viewModel) : this()
    {
      this.DataContext = viewModel;
    }
  }
}

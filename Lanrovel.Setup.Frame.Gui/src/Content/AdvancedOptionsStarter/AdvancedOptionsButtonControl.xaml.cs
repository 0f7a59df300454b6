/*
 * Code-behind for the advanced-options button. The view-model constructor chains to the
 * parameterless one, then sets DataContext.
 */
using System.Windows.Controls;


namespace Lanrovel.Setup.Frame.Gui.Content.AdvancedOptionsStarter
{
  public partial class AdvancedOptionsButtonControl : UserControl
  {
    public AdvancedOptionsButtonControl()
    {
      this.UpdateLanguage();
      this.InitializeComponent();
    }

    public AdvancedOptionsButtonControl(AdvancedOptionsButtonViewModel viewmodel):this()
    {
      this.DataContext = viewmodel;
    }
  }
}

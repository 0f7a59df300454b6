/*
 * Code-behind with no view model: runs InitializeComponent, then UpdateLanguage.
 */
using System.Windows.Controls;


namespace Lanrovel.Setup.Frame.Gui.Content.AlreadyRunningInfo
{
  public partial class AlreadyRunningControl : UserControl
  {
    public AlreadyRunningControl()
    {
      this.InitializeComponent();
      this.UpdateLanguage();
    }
  }
}

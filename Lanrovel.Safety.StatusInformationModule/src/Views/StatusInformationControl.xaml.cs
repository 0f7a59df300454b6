/*
 * Status bar user control whose DataContext is the view model that MEF imports, so the XAML
 * bindings read that model's status text.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Lanrovel.Safety.StatusInformationModule.ViewModels;

namespace Lanrovel.Safety.StatusInformationModule.Views
{
  [Export]
  public partial class StatusInformationControl : UserControl
  {

    public StatusInformationControl()
    {
      InitializeComponent();
    }

    [Import]
    public StatusInformationViewModel ViewModel
    {
      get { return DataContext as StatusInformationViewModel; }
      set { DataContext = value; }
    }
  }
}

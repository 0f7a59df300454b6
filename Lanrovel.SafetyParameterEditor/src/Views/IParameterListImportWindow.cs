/*
 * Import window contract whose view model VerifyImporting fills before showing the dialog.
 */
namespace Lanrovel.SafetyParameterEditor.Views
{
  using Lanrovel.Safety.View;
  using Lanrovel.SafetyParameterEditor.ViewModels;

  public interface IParameterListImportWindow : IWindow
  {
    ParameterListImportViewModel ViewModel { get; set; }
  }
}

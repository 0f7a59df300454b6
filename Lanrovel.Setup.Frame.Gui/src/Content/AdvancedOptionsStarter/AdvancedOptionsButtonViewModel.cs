/*
 * Toggles between the repair view and the previous view, and chooses the button caption from the
 * composition's current view.
 */
using Lanrovel.Setup.Frame.Contracts.Gui;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows.Input;


namespace Lanrovel.Setup.Frame.Gui.Content.AdvancedOptionsStarter
{
  public class AdvancedOptionsButtonViewModel : BindableBase
  {
    private readonly IViewComposition composition;
    private readonly DelegateCommand showCommand;

    public AdvancedOptionsButtonViewModel(IViewComposition composition)
    {
      this.composition = composition;

      this.showCommand = new DelegateCommand(this.OnShow);
    }

    public ICommand ShowCommand => this.showCommand;

    /// <summary>
    /// A null composition gives Caption. Only the ActionRepair view gives CaptionBack.
    /// </summary>
    public string ButtonText => this.composition?.CurrentView == ViewCompositionType.ActionRepair ? TextData.CaptionBack : TextData.Caption;


    private void OnShow()
    {
      if (this.composition.CurrentView == ViewCompositionType.ActionRepair)
        this.composition.MoveBack();
      else
        this.composition.ComposeView(ViewCompositionType.ActionRepair);

      // Raised by hand after each toggle. A view change made elsewhere does not refresh the
      // caption.
      this.RaisePropertyChanged(nameof(this.ButtonText));
    }
  }
}

/*
 * View model for the cancel button shown during setup work. The command is enabled only while the
 * controller is in Working state, re-queried on each SetupControllerStateEvent. Running it asks
 * for confirmation with Yes, No and Cancel buttons, and calls the controller's Cancel only on Yes.
 */
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.EventArguments;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Gui.Common.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using System.Windows;
using System.Windows.Input;


namespace Lanrovel.Setup.Frame.Gui.Content.CancelProgress
{
  public class CancelProgressViewModel : BindableBase
  {
    private readonly DelegateCommand cancelCommand;
    private readonly ISetupController controller;
    private readonly IDialogService dialogService;

    public CancelProgressViewModel(ISetupController controller, IDialogService dialogService, IEventAggregator eventAggregator)
    {
      this.controller = controller;
      this.dialogService = dialogService;

      this.cancelCommand = new DelegateCommand(
        this.OnCancel,
        this.OnCanExecuteCancel);

      var thread = eventAggregator.GetValidThreadOption();
      eventAggregator?.GetEvent<SetupControllerStateEvent>().Subscribe(this.OnStateChanged, thread);
    }

    public ICommand CancelCommand => this.cancelCommand;

    /// <summary>
    /// async void because DelegateCommand takes a plain Action. The await lets the confirmation
    /// dialog finish before deciding.
    /// </summary>
    private async void OnCancel()
    {
      // Only a Yes answer goes on to cancel. No and Cancel both keep the operation running.
      var result = await this.dialogService.ShowConfirmationAsync(TextData.PopupCaption, TextData.PopupQuestion, DialogIcon.Question, DialogButtons.Yes | DialogButtons.No | DialogButtons.Cancel);
      if (result != DialogResult.Yes)
        return;

      // With a null controller the confirmed cancel does nothing.
      this.controller?.Cancel();
    }

    /// <summary>
    /// A null controller compares unequal to Working, so the command stays disabled.
    /// </summary>
    private bool OnCanExecuteCancel()
    {
      return this.controller?.State == ControllerState.Working;
    }

    /// <summary>
    /// The arguments are ignored. Each state change only re-queries OnCanExecuteCancel.
    /// </summary>
    private void OnStateChanged(StateChangedEventArgs e)
    {
      this.cancelCommand.RaiseCanExecuteChanged();
    }
  }
}

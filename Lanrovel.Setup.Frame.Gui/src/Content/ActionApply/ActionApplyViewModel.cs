/*
 * View model for the apply view's start command. The command's enabled state follows the
 * controller's IsReadyToInstall and is re-queried on each SetupControllerStateEvent. Running it
 * starts installation only while the controller is in Planned state, then switches the composition
 * to the progress view. Any exception is logged at Error level and shown in the error dialog.
 */
using System;
using System.Windows.Input;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Contracts.EventArguments;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Gui.Common.Events;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;


namespace Lanrovel.Setup.Frame.Gui.Content.ActionApply
{
  public class ActionApplyViewModel : BindableBase
  {
    private readonly IViewComposition composition;
    private readonly ISetupController controller;
    private readonly IDialogService dialogService;
    private readonly DelegateCommand startInstallationCommand;


    public ActionApplyViewModel(ISetupController controller, IEventAggregator eventAggregator, IViewComposition composition, IDialogService dialogService)
    {
      this.dialogService = dialogService;
      this.controller = controller;
      this.composition = composition;

      this.startInstallationCommand = new DelegateCommand(
        this.OnStartInstall,
        this.CanExecuteInstall);
      
      var thread = eventAggregator.GetValidThreadOption();
      eventAggregator?.GetEvent<SetupControllerStateEvent>().Subscribe(this.OnStateChanged, thread);
    }

    public ICommand StartInstallationCommand => this.startInstallationCommand;
    
    /// <summary>
    /// A null controller yields false, so the command stays disabled.
    /// </summary>
    private bool CanExecuteInstall()
    {
      return this.controller?.IsReadyToInstall ?? false;
    }

    /// <summary>
    /// async void because DelegateCommand takes a plain Action. CanExecute tests IsReadyToInstall,
    /// but this guard also requires Planned, and a null controller returns here.
    /// </summary>
    private async void OnStartInstall()
    {
      if (this.controller?.State != ControllerState.Planned)
        return;

      try
      {
        this.controller.InstallNow();
        // The view switches only after InstallNow returns without throwing. On failure, the
        // current view stays shown.
        this.composition.ComposeView(ViewCompositionType.ProgressInfo);
      }
      catch (Exception ex)
      {
        this.controller.Log(ex.ToString(), LogLevelType.Error);
        await this.dialogService.ShowErrorAsync(ex);
      }
    }

    /// <summary>
    /// The event arguments are ignored. Any state change makes bound controls re-query
    /// CanExecuteInstall.
    /// </summary>
    private void OnStateChanged(StateChangedEventArgs e)
    {
      this.startInstallationCommand.RaiseCanExecuteChanged();
    }
  }
}

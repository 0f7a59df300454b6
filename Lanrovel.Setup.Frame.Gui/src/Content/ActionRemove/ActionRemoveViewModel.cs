/*
 * View model for the remove view. Its command is enabled only in Planned state. Running it marks
 * the license terms as accepted, then walks every package in the controller's content and sets
 * package and feature request states for removal. It then calls InstallNow to run that plan and
 * switches to the progress view. Errors are logged and shown in the error dialog.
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


namespace Lanrovel.Setup.Frame.Gui.Content.ActionRemove
{
  public class ActionRemoveViewModel : BindableBase
  {
    private readonly IViewComposition composition;
    private readonly ISetupController controller;
    private readonly IDialogService dialogService;
    private readonly DelegateCommand removeInstallationCommand;

    /// <summary>
    /// Bound option that widens removal to packages IsRemovable rejects. Permanent packages are
    /// then forced out.
    /// </summary>
    private bool includePermanent;


    public ActionRemoveViewModel(ISetupController controller, IEventAggregator eventAggregator, IViewComposition composition, IDialogService dialogService)
    {
      this.dialogService = dialogService;
      this.composition = composition;
      this.controller = controller;

      this.removeInstallationCommand = new DelegateCommand(
        this.OnStartRemove,
        this.CanExecuteRemove);

      var thread = eventAggregator.GetValidThreadOption();
      eventAggregator?.GetEvent<SetupControllerStateEvent>().Subscribe(this.OnStateChanged, thread);
    }

    /// <summary>
    /// Constant false, so bindings to it never see true.
    /// </summary>
    public bool EnableKillAll => false;

    public bool IncludePermanent
    {
      get => this.includePermanent;
      set => this.SetProperty(ref this.includePermanent, value);
    }

    public ICommand StartRemovingCommand => this.removeInstallationCommand;

    /// <summary>
    /// Unlike the apply command, this checks only the Planned state, not IsReadyToInstall.
    /// </summary>
    private bool CanExecuteRemove()
    {
      return this.controller?.State == ControllerState.Planned;
    }

    private async void OnStartRemove()
    {
      if (this.controller.State != ControllerState.Planned)
        return;

      try
      {
        this.controller.SetLicenseTermsAccepted(true);
        foreach (var p in this.controller.Content.Packages)
        {
          // With IncludePermanent off, a package failing IsRemovable is skipped and keeps its
          // request states. With it on, every package is processed.
          if (!p.IsRemovable() && !this.IncludePermanent)
            continue;

          // Example: a Permanent package with IncludePermanent on gets Force. A removable
          // non-permanent package gets RevertToCache, as does a non-removable, non-permanent one
          // when IncludePermanent is on.
          var requireForce = p.Flags.HasFlag(PackageFlags.Permanent) && this.IncludePermanent;
          p.RequestedState = requireForce ? RequestStateType.Force : RequestStateType.RevertToCache;

          // Every feature of each processed package is set to Remove, whatever its current state.
          foreach (var f in p.Features)
          {
            f.RequestedState = FeatureStateType.Remove;
          }
        }
          

        // InstallNow runs whatever request states were set above. The view only changes if it does
        // not throw.
        this.controller.InstallNow();
        this.composition.ComposeView(ViewCompositionType.ProgressInfo);
      }
      catch (Exception ex)
      {
        this.controller.Log(ex.ToString(), LogLevelType.Error);
        await this.dialogService.ShowErrorAsync(ex);
      }
    }

    private void OnStateChanged(StateChangedEventArgs e)
    {
      this.removeInstallationCommand.RaiseCanExecuteChanged();
    }
  }
}

/*
 * View model for the repair view. Its command is enabled only in Planned state. Running it accepts
 * the license terms and sets request states from each package's current state. Broken packages get
 * Repair, and Absent packages get Present when the install-all option is set. It then calls
 * InstallNow and shows the progress view. Errors are logged and shown in the error dialog.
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


namespace Lanrovel.Setup.Frame.Gui.Content.ActionRepair
{
  public class ActionRepairViewModel : BindableBase
  {
    private readonly IViewComposition composition;
    private readonly ISetupController controller;
    private readonly IDialogService dialogService;
    private readonly DelegateCommand repairInstallationCommand;

    /// <summary>
    /// Bound option that adds installation of absent packages to the repair run.
    /// </summary>
    private bool isInstallAllSelected;


    public ActionRepairViewModel(ISetupController controller, IEventAggregator eventAggregator, IViewComposition composition, IDialogService dialogService)
    {
      this.dialogService = dialogService;
      this.composition = composition;
      this.controller = controller;

      this.repairInstallationCommand = new DelegateCommand(
        this.OnStartRepair,
        this.CanExecuteRepair);

      var thread = eventAggregator.GetValidThreadOption();
      eventAggregator?.GetEvent<SetupControllerStateEvent>().Subscribe(this.OnStateChanged, thread);
    }

    public ICommand StartRepairingCommand => this.repairInstallationCommand;
    public bool IsInstallAllSelected
    {
      get => this.isInstallAllSelected;
      set => this.SetProperty(ref this.isInstallAllSelected, value);
    }

    /// <summary>
    /// A null controller compares unequal to Planned, so the command stays disabled.
    /// </summary>
    private bool CanExecuteRepair()
    {
      return this.controller?.State == ControllerState.Planned;
    }

    private async void OnStartRepair()
    {
      if (this.controller.State != ControllerState.Planned)
        return;

      try
      {
        this.controller.SetLicenseTermsAccepted(true);
        foreach (var p in this.controller.Content.Packages)
        {
          // A package can match at most one of these two checks, since each tests a different
          // CurrentState. Packages in any other state keep their request state.
          if (p.CurrentState == PackageStateType.Broken)
            p.RequestedState = RequestStateType.Repair;

          // Example: for packages Broken, Absent and Present with the option off, only the first
          // gets a request (Repair). With the option on, the Absent one also gets Present.
          if (this.IsInstallAllSelected && p.CurrentState == PackageStateType.Absent)
          {
            p.RequestedState = RequestStateType.Present;
          }
        }
          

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
      this.repairInstallationCommand.RaiseCanExecuteChanged();
    }
  }
}

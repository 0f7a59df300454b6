/*
 * Bridges the setup controller to the GUI by re-publishing each controller event on the Prism
 * event aggregator. It picks the first page once the controller reports initialisation and
 * switches to the done view when progress reports completion. Control flows from StartSetup to the
 * controller's Initialize, then Initialized, GuiStartViewRequestEvent, OnGuiShowStartPage and
 * ComposeView. A machine-wide named mutex, created lazily during the start-page decision and
 * released on application end, detects a second running instance.
 */
namespace Lanrovel.Setup.Frame.Gui
{
  using System;
  using System.Linq;
  using System.Threading;
  using System.Windows;

  using Lanrovel.Setup.Frame.Contracts;
  using Lanrovel.Setup.Frame.Contracts.EventArguments;
  using Lanrovel.Setup.Frame.Contracts.Gui;
  using Lanrovel.Setup.Frame.Gui.Common.Events;

  using Prism.Events;

  internal class GuiApplicationController
  {
    private readonly IViewComposition composition;
    private readonly ISetupController controller;
    private readonly IEventAggregator eventAggregator;
    /// <summary>
    /// Lazy, so the named mutex is only taken when the start page is chosen; its value stays null
    /// when another process already holds the name.
    /// </summary>
    private readonly Lazy<Mutex> mutex;

    public GuiApplicationController(IEventAggregator eventAggregator, ISetupController controller, IViewComposition composition)
    {
      this.eventAggregator = eventAggregator;
      this.controller = controller;
      this.composition = composition;
      this.mutex = new Lazy<Mutex>(this.CreateMutexOnDemand);

      if (this.controller != null)
      {
        this.controller.Initialized += this.OnControllerInitialized;
        this.controller.LogReceived += this.OnControllerLogReceived;
        this.controller.LicenseChanged += this.OnControllerLicenseChanged;
        this.controller.Progress += this.OnControllerProgress;
        this.controller.StateChanged += this.OnControllerStateChanged;
        this.controller.Error += this.OnControllerError;
        this.controller.ApplicationEnd += this.OnControllerApplicationEnd;

        // Computed once, at construction: UIThread when the controller is built on the dispatcher
        // thread, otherwise PublisherThread; both subscriptions use it.
        var validOption = eventAggregator.GetValidThreadOption();

        eventAggregator.GetEvent<GuiStartViewRequestEvent>().Subscribe(this.OnGuiShowStartPage, validOption);
        eventAggregator.GetEvent<SetupControllerProgressEvent>().Subscribe(this.OnProgress, validOption);
      }
    }

    public void StartSetup() => this.controller.Initialize();

    private Mutex CreateMutexOnDemand()
    {
      // The Global\ prefix makes the name visible across sessions; createdNew is false when
      // another process already created it, which yields null and later the AlreadyRunning page.
      var result = new Mutex(true, "Global\\Lanrovel.Setup.Frame.Gui", out var createdNew);
      if (!createdNew) return null;

      return result.WaitOne(TimeSpan.FromMilliseconds(100)) ? result : null;
    }

    private void OnControllerApplicationEnd(object sender, EventArgs e)
    {
      this.ReleaseMutex();
    }

    private void OnControllerError(object sender, ControllerErrorEventArgs e)
    {
      this.eventAggregator.GetEvent<SetupControllerErrorEvent>().Publish(e);
    }

    private void OnControllerInitialized(object sender, InitializedEventArgs e)
    {
      this.eventAggregator.GetEvent<GuiStartViewRequestEvent>()?.Publish();
      this.eventAggregator.GetEvent<GuiLoadCompleteEvent>()?.Publish();
    }

    private void OnControllerLicenseChanged(object sender, LicenceChangedEventArgs e)
    {
      this.eventAggregator.GetEvent<SetupControllerLicenseEvent>().Publish(e.License);
    }

    private void OnControllerLogReceived(object sender, LogEventArgs e)
    {
      this.eventAggregator.GetEvent<SetupControllerLogEvent>().Publish(e);
    }

    private void OnControllerProgress(object sender, ProgressEventArgs e)
    {
      this.eventAggregator.GetEvent<SetupControllerProgressEvent>().Publish(e);
    }

    private void OnControllerStateChanged(object sender, StateChangedEventArgs e)
    {
      this.eventAggregator.GetEvent<SetupControllerStateEvent>().Publish(e);
    }

    private void OnGuiShowStartPage()
    {
      var type = ViewCompositionType.None;

      switch (this.controller.DetectedInstallationState)
      {
        case InstallState.NoInstall:
          type = ViewCompositionType.Install;
          break;
        case InstallState.Update:
          type = ViewCompositionType.Update;
          break;
        case InstallState.Repair:
          type = ViewCompositionType.RepairInstall;
          break;
        case InstallState.RunningSetup:
          type = ViewCompositionType.DenyOldInstall;
          break;
      }

      // Reduces to: the bootstrapper action is Repair, ModifyPackages or Remove; any of these
      // overrides the detected install state with the repair/remove page.
      if (!(this.controller.BootstrapperAction != LaunchActionType.Repair && this.controller.BootstrapperAction != LaunchActionType.ModifyPackages) || this.controller.BootstrapperAction == LaunchActionType.Remove)
      {
        type = ViewCompositionType.RepairInstall;
      }

      // Failing to read the forbidden process list is treated the same as finding one.
      try
      {
        if (this.controller.GetForbiddenProcessNames().Any())
        {
          type = ViewCompositionType.ForbiddenProcess;
        }
      }
      catch
      {
        type = ViewCompositionType.ForbiddenProcess;
      }

      // Checked last, so another running instance outranks every other page choice; this is also
      // the first access, which creates the mutex.
      if (this.mutex.Value == null)
      {
        type = ViewCompositionType.AlreadyRunning;
      }

      this.composition.ComposeView(type);
    }

    private void OnProgress(ProgressEventArgs e)
    {
      if (e.AllDone)
      {
        this.composition.ComposeView(ViewCompositionType.Done);
      }
    }

    private void ReleaseMutex()
    {
      try
      {
        // Checking IsValueCreated first keeps this method from creating the mutex only to release
        // it.
        if (!this.mutex.IsValueCreated || this.mutex.Value == null) return;
        this.mutex.Value.ReleaseMutex();
      }
      catch (Exception e)
      {
        this.controller.Log(e.ToString(), LogLevelType.Critical, false);
      }
    }
  }
}

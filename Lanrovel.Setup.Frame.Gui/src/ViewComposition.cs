/*
 * Lays out setup pages by filling four named Prism regions (content, lower content stack, left
 * footer and right footer) with the controls for a chosen view type. ComposeView has Load run the
 * matching Compose method, which clears the regions and builds the page; it then records the type
 * in a bounded history that MoveBack walks backwards. The launch action and UI suppression flags
 * are read from the controller once, at construction, so later changes there do not affect
 * layouts. Controls come from the resolver, and install-group controls come from the generic
 * install factory.
 */
namespace Lanrovel.Setup.Frame.Gui
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Controls;

  using Lanrovel.Setup.Frame.Contracts;
  using Lanrovel.Setup.Frame.Contracts.Gui;
  using Lanrovel.Setup.Frame.Gui.Content.AdvancedOptionsStarter;
  using Lanrovel.Setup.Frame.Gui.Content.AlreadyRunningInfo;
  using Lanrovel.Setup.Frame.Gui.Content.CancelProgress;
  using Lanrovel.Setup.Frame.Gui.Content.CloseApp;
  using Lanrovel.Setup.Frame.Gui.Content.CloseProcess;
  using Lanrovel.Setup.Frame.Gui.Content.DenyOldInfo;
  using Lanrovel.Setup.Frame.Gui.Content.Finish;
  using Lanrovel.Setup.Frame.Gui.Content.InstallDirectory;
  using Lanrovel.Setup.Frame.Gui.Content.License;
  using Lanrovel.Setup.Frame.Gui.Content.PrivacyLink;
  using Lanrovel.Setup.Frame.Gui.Content.Progress;
  using Lanrovel.Setup.Frame.Gui.Content.Readme;
  using Lanrovel.Setup.Frame.Gui.Content.RebootSelection;
  using Lanrovel.Setup.Frame.Gui.Content.RepairInfo;
  using Lanrovel.Setup.Frame.Gui.Content.Selection;
  using Lanrovel.Setup.Frame.Gui.Content.Terms;
  using Lanrovel.Setup.Frame.Gui.Content.UpdateInfo;

  using Prism.Regions;

  public class ViewComposition : IViewComposition
  {
    /// <summary>
    /// Keeps only the ten latest views, dropping older ones from the front, so MoveBack can step
    /// back at most nine times from a full history.
    /// </summary>
    private const int HistoryLength = 10;

    private readonly IResolver container;
    private readonly IGenericInstallFactory genericInstallFactory;

    /// <summary>
    /// Guarded by locking on itself; its last entry is the view currently on screen.
    /// </summary>
    private readonly List<ViewCompositionType> history;
    private readonly LaunchActionType launchAction;
    private readonly ViewCompositionOptions options;
    private readonly IRegionManager regionManager;

    public ViewComposition(IRegionManager regionManager, IResolver container, IGenericInstallFactory factory, ISetupController controller)
    {
      this.history = new List<ViewCompositionType>();
      this.container = container;
      this.regionManager = regionManager;
      this.genericInstallFactory = factory;
      this.launchAction = controller.BootstrapperAction;
      this.options = controller.SuppressUiFlags;
    }

    public ViewCompositionType CurrentView
    {
      get
      {
        lock (history)
        {
          return this.history.LastOrDefault();
        }
      }
    }

    private IRegion RegionContent => this.regionManager.Regions["content"];

    private IRegion RegionContentLowerStack => this.regionManager.Regions["content2"];

    private IRegion RegionFooterLeft => this.regionManager.Regions["footerLeft"];

    private IRegion RegionFooterRight => this.regionManager.Regions["footerRight"];

    public void ComposeView(ViewCompositionType type)
    {
      // With an empty history, CurrentView is the enum's default value, so a first request for
      // that value also returns here without building anything.
      if (type == this.CurrentView) return;
      // Load runs before the history update and outside the lock, so if it throws for an unhandled
      // type, nothing is recorded.
      this.Load(type);

      lock (this.history)
      {
        this.history.Add(type);

        while (this.history.Count > HistoryLength)
        {
          this.history.RemoveAt(0);
        }
      }
    }

    public void MoveBack()
    {
      ViewCompositionType type;

      lock (this.history)
      {
        // Needs a previous entry to return to; the current entry is removed and the previous one
        // becomes current without being appended again.
        if (this.history.Count < 2) return;

        // remove self -> no infinite loop
        this.history.RemoveAt(this.history.Count - 1);
        type = this.history.LastOrDefault();
      }

      // Calls Load directly, which bypasses ComposeView's same-view check and history append.
      this.Load(type);
    }

    private void ClearAllViews()
    {
      this.RegionContent.RemoveAll();
      this.RegionFooterLeft.RemoveAll();
      this.RegionFooterRight.RemoveAll();
      this.RegionContentLowerStack.RemoveAll();
    }

    /// <summary>
    /// Shows the package list with an apply action and keeps the advanced button, without
    /// consulting the suppression flags.
    /// </summary>
    private void ComposeAdvanced()
    {
      this.ClearAllViews();
      this.RequireView<PackageListControl>(this.RegionContent);
      this.RequireView<Content.ActionApply.ActionApplyControl>(this.RegionContentLowerStack);
      this.RequireView<AdvancedOptionsButtonControl>(this.RegionFooterLeft);
    }

    private void ComposeAlreadyRunning()
    {
      this.ClearAllViews();
      this.RequireView<AlreadyRunningControl>(this.RegionContent);
    }

    private void ComposeDenyOldInstall()
    {
      this.ClearAllViews();
      this.RequireView<DenyOldInstallControl>(this.RegionContent);
    }

    private void ComposeDone()
    {
      this.ClearAllViews();
      this.RequireView<FinishControl>(this.RegionContent);
      this.RequireView<CloseApplicationControl>(this.RegionFooterRight);
    }

    private void ComposeForbiddenProcess()
    {
      this.ClearAllViews();
      this.RequireView<CloseProcessControl>(this.RegionContent);
    }

    private void ComposeInstall()
    {
      this.ClearAllViews();
      this.RequireView<InstallDirectoryControl>(this.RegionContent);

      // The suppression flags remove optional parts: NoLicense hides the license control, NoReboot
      // hides the reboot choice, and NoAdvanced hides the advanced-options button.
      if (!this.options.HasFlag(ViewCompositionOptions.NoLicense))
      {
        this.RequireView<LicenseControl>(this.RegionContent);
      }

      this.RequireView<TermsControl>(this.RegionContentLowerStack);

      var stack = this.RegionContentLowerStack;
      // Factory controls are added fresh on each composition rather than through RequireView,
      // after the terms control in the lower stack.
      foreach (var ctrl in this.genericInstallFactory.CreateControls())
      {
        stack.Add(ctrl);
        stack.Activate(ctrl);
      }

      if (!this.options.HasFlag(ViewCompositionOptions.NoReboot))
      {
        this.RequireView<RebootSelectionControl>(stack);
      }

      if (!this.options.HasFlag(ViewCompositionOptions.NoAdvanced))
      {
        this.RequireView<AdvancedOptionsButtonControl>(this.RegionFooterLeft);
      }

      this.RequireView<ReadmeControl>(this.RegionFooterRight);
      this.RequireView<PrivacyLinkControl>(this.RegionFooterRight);
    }

    private void ComposeProgress()
    {
      this.ClearAllViews();
      this.RequireView<ProgressControl>(this.RegionContent);
      this.RequireView<CancelProgressControl>(this.RegionFooterRight);
      this.RequireView<CloseApplicationControl>(this.RegionFooterRight);
    }

    private void ComposeRepairInstall()
    {
      this.ClearAllViews();
      this.RequireView<RepairInfoControl>(this.RegionContent);

      // Repair and remove are each offered unless the launch action already is that action; for
      // example, a launch with Remove shows the repair option but no remove option.
      if (this.launchAction != LaunchActionType.Repair)
      {
        this.RequireView<Content.ActionRepair.ActionRepairControl>(this.RegionContentLowerStack);
      }

      if (this.launchAction != LaunchActionType.Remove)
      {
        this.RequireView<Content.ActionRemove.ActionRemoveControl>(this.RegionContentLowerStack);
      }

      if (!this.options.HasFlag(ViewCompositionOptions.NoReboot))
      {
        this.RequireView<RebootSelectionControl>(this.RegionContentLowerStack);
      }

      // With ModifyPackages, the advanced button shows even when NoAdvanced is set.
      if (this.launchAction == LaunchActionType.ModifyPackages || !this.options.HasFlag(ViewCompositionOptions.NoAdvanced))
      {
        this.RequireView<AdvancedOptionsButtonControl>(this.RegionFooterLeft);
      }

      this.RequireView<ReadmeControl>(this.RegionFooterRight);
    }

    private void ComposeUpdate()
    {
      this.ClearAllViews();
      this.RequireView<UpdateInfoControl>(this.RegionContent);

      var stack = this.RegionContentLowerStack;
      foreach (var ctrl in this.genericInstallFactory.CreateControls())
      {
        stack.Add(ctrl);
        stack.Activate(ctrl);
      }

      if (!this.options.HasFlag(ViewCompositionOptions.NoReboot))
      {
        this.RequireView<RebootSelectionControl>(stack);
      }

      if (!this.options.HasFlag(ViewCompositionOptions.NoAdvanced))
      {
        this.RequireView<AdvancedOptionsButtonControl>(this.RegionFooterLeft);
      }

      this.RequireView<ReadmeControl>(this.RegionFooterRight);
    }

    private void Load(ViewCompositionType type)
    {
      switch (type)
      {
        case ViewCompositionType.ForbiddenProcess:
          this.ComposeForbiddenProcess();
          break;
        case ViewCompositionType.Install:
          this.ComposeInstall();
          break;
        case ViewCompositionType.Update:
          this.ComposeUpdate();
          break;
        case ViewCompositionType.DenyOldInstall:
          this.ComposeDenyOldInstall();
          break;
        case ViewCompositionType.AlreadyRunning:
          this.ComposeAlreadyRunning();
          break;
        case ViewCompositionType.RepairInstall:
          this.ComposeRepairInstall();
          break;
        case ViewCompositionType.Advanced:
          this.ComposeAdvanced();
          break;
        case ViewCompositionType.Progress:
          this.ComposeProgress();
          break;
        case ViewCompositionType.Done:
          this.ComposeDone();
          break;
        default:
          // Types without a layout, such as None, throw here.
          throw new ArgumentOutOfRangeException(nameof(type), type, null);
      }
    }

    /// <summary>
    /// Reuses any instance of T already in the region, activating those not yet active, and
    /// resolves and adds a new one only when none exists.
    /// </summary>
    private void RequireView<T>(IRegion region) where T : class
    {
      // eventually activate existing view
      var instances = region.Views.OfType<T>().ToArray();

      foreach (var i in instances)
      {
        if (!region.ActiveViews.Contains(i))
        {
          region.Activate(i); // keep the other active
        }
      }

      if (instances.Any()) return;

      // none found, create and activate new
      var created = this.container.Resolve<T>();
      region.Add(created);
      region.Activate(created);
    }
  }
}

/*
 * Prism module that registers the setup GUI's views and view composition in the container and
 * places the header view in its region. Prism calls RegisterTypes before OnInitialized, so every
 * type resolved in OnInitialized is already registered. Most controls are singletons, so every
 * resolve returns the same instance with its state and bindings kept; the generic install and
 * option controls are transient, so several of them can exist at once.
 */
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Gui.Content.ActionApply;
using Lanrovel.Setup.Frame.Gui.Content.ActionRemove;
using Lanrovel.Setup.Frame.Gui.Content.ActionRepair;
using Lanrovel.Setup.Frame.Gui.Content.AdvancedOptionsStarter;
using Lanrovel.Setup.Frame.Gui.Content.AlreadyRunningInfo;
using Lanrovel.Setup.Frame.Gui.Content.CancelProgress;
using Lanrovel.Setup.Frame.Gui.Content.CloseApp;
using Lanrovel.Setup.Frame.Gui.Content.CloseProcess;
using Lanrovel.Setup.Frame.Gui.Content.DenyOldInfo;
using Lanrovel.Setup.Frame.Gui.Content.Finish;
using Lanrovel.Setup.Frame.Gui.Content.GenericInstall;
using Lanrovel.Setup.Frame.Gui.Content.GenericOption;
using Lanrovel.Setup.Frame.Gui.Content.Header;
using Lanrovel.Setup.Frame.Gui.Content.InstallDirectory;
using Lanrovel.Setup.Frame.Gui.Content.License;
using Lanrovel.Setup.Frame.Gui.Content.LicenseDialog;
using Lanrovel.Setup.Frame.Gui.Content.PrivacyLink;
using Lanrovel.Setup.Frame.Gui.Content.Progress;
using Lanrovel.Setup.Frame.Gui.Content.Readme;
using Lanrovel.Setup.Frame.Gui.Content.RebootSelection;
using Lanrovel.Setup.Frame.Gui.Content.RepairInfo;
using Lanrovel.Setup.Frame.Gui.Content.Selection;
using Lanrovel.Setup.Frame.Gui.Content.Terms;
using Lanrovel.Setup.Frame.Gui.Content.UpdateInfo;
using Prism.Ioc;
using Prism.Modularity;
using Prism.Regions;

namespace Lanrovel.Setup.Frame.Gui;

public class ViewsModule : IModule
{
    public void OnInitialized(IContainerProvider containerProvider)
    {
        IRegionManager region = containerProvider.Resolve<IRegionManager>();

        // The region manager resolves HeaderControl from the container when the header1 region is
        // created; because HeaderControl is a singleton, the region shows that one instance.
        region.RegisterViewWithRegion("header1", typeof(HeaderControl));
    }

    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
        // singleton for controller
        containerRegistry.RegisterSingleton<IViewComposition, ViewComposition>();

        // A WPF element can have only one visual parent, so each of these singleton controls can
        // appear in only one place at a time; adding it to a second host while it is still
        // attached elsewhere fails.
        containerRegistry.RegisterSingleton<ActionRemoveControl>();
        containerRegistry.RegisterSingleton<ActionRepairControl>();
        containerRegistry.RegisterSingleton<AdvancedOptionsButtonControl>();
        containerRegistry.RegisterSingleton<ActionApplyControl>();
        containerRegistry.RegisterSingleton<CloseProcessControl>();
        containerRegistry.RegisterSingleton<CloseApplicationControl>();
        containerRegistry.RegisterSingleton<HeaderControl>();
        containerRegistry.RegisterSingleton<InstallDirectoryControl>();
        containerRegistry.RegisterSingleton<LicenseControl>();
        containerRegistry.RegisterSingleton<LicenseDialogControl>();
        containerRegistry.RegisterSingleton<RepairInfoControl>();
        containerRegistry.RegisterSingleton<UpdateInfoControl>();
        containerRegistry.RegisterSingleton<DenyOldInstallControl>();
        containerRegistry.RegisterSingleton<ProgressControl>();
        containerRegistry.RegisterSingleton<FinishControl>();
        containerRegistry.RegisterSingleton<AlreadyRunningControl>();
        containerRegistry.RegisterSingleton<TermsControl>();
        containerRegistry.RegisterSingleton<CancelProgressControl>();
        containerRegistry.RegisterSingleton<PackageListControl>();
        containerRegistry.RegisterSingleton<ReadmeControl>();
        containerRegistry.RegisterSingleton<RebootSelectionControl>();
        containerRegistry.RegisterSingleton<PrivacyLinkControl>();

        // new instance each time it is requested
        containerRegistry.Register<GenericInstallControl>();
        containerRegistry.Register<GenericOptionControl>();

        // The factory is one shared instance, while the two controls registered just above are
        // transient, so each resolve of them creates a new one.
        containerRegistry.RegisterSingleton<IGenericInstallFactory, GenericInstallFactory>();
    }
}

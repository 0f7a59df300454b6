/*
 * Starts the WPF setup front end on Prism with Unity. It registers the frame-views and
 * common-services modules and binds the setup controller and shared services into the container.
 * It then creates the Shell as the main window and, once the modules are initialised, resolves
 * GuiApplicationController to start setup. The controller comes from the Controller property when
 * that was set before startup; otherwise a mockup controller is registered.
 */
namespace Lanrovel.Setup.Frame.Gui
{
  using System;
  using System.Windows;
  using Lanrovel.Setup.Frame.Contracts;
  using Lanrovel.Setup.Frame.Contracts.Gui;
  using Lanrovel.Setup.Frame.Gui.Common;
  using Lanrovel.Setup.Frame.Gui.Common.Services;
  using Lanrovel.Setup.Frame.Gui.Main.UserControls;
  using Prism.Ioc;
  using Prism.Modularity;
  using Prism.Unity;

  public partial class App : PrismApplication
  {
    /// <summary>
    /// Must be assigned before Prism runs RegisterTypes; if it is left null, the GUI runs against
    /// the mockup controller.
    /// </summary>
    public ISetupController Controller { get; set; }

    protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
    {
      base.ConfigureModuleCatalog(moduleCatalog);

      // -> Frame views
      Type viewsModule = typeof(ViewsModule);
      moduleCatalog.AddModule(new ModuleInfo { ModuleName = viewsModule.Name, ModuleType = viewsModule.AssemblyQualifiedName });

      // -> Services
      Type commonServices = typeof(CommonModule);
      moduleCatalog.AddModule(new ModuleInfo { ModuleName = commonServices.Name, ModuleType = commonServices.AssemblyQualifiedName });
    }

    protected override Window CreateShell()
    {
      return this.Container.Resolve<Shell>();
    }

    protected override void InitializeModules()
    {
      base.InitializeModules();

      // Runs after base.InitializeModules, so types registered by the two modules can be resolved
      // as its dependencies; StartSetup then calls the controller's Initialize.
      var controller = this.Container.Resolve<GuiApplicationController>();
      controller.StartSetup();
    }

    protected override void InitializeShell(Window shell)
    {
      base.InitializeShell(shell);

      this.MainWindow = shell;
      this.MainWindow?.Show();
    }

    protected override void RegisterTypes(IContainerRegistry containerRegistry)
    {
      // ** Not all services are contained within the GUI > register here ( Concept: SetupController <--> Application <--> GUI)

      if (this.Controller == null)
      {
        containerRegistry.RegisterSingleton(typeof(ISetupController), typeof(Contracts.Mockup.MockupSetupController));
      }
      else
      {
        containerRegistry.RegisterInstance(this.Controller);
      }

      containerRegistry.RegisterSingleton(typeof(IDialogService), typeof(DialogService));
      containerRegistry.RegisterSingleton(typeof(Contracts.License.ICompanyReader), typeof(Lanrovel.Setup.Frame.Gui.Common.Services.CompanyReader));
      containerRegistry.RegisterSingleton(typeof(IVersionHelper), typeof(VersionHelper));
      // Wraps the container itself, so non-Prism classes such as GenericInstallFactory and
      // ViewComposition can resolve controls on demand.
      containerRegistry.RegisterInstance(typeof(IResolver), new Resolver(this.Container));
    }
  }
}

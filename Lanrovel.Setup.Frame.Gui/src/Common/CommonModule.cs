/*
 * Prism module that registers the confirmation and error dialog controls in the container. It has
 * no start-up work, so OnInitialized is empty.
 */
using Lanrovel.Setup.Frame.Gui.Common.Dialogs.ConfirmationDialog;
using Lanrovel.Setup.Frame.Gui.Common.Dialogs.ErrorDialog;
using Prism.Ioc;
using Prism.Modularity;

namespace Lanrovel.Setup.Frame.Gui.Common
{
  public class CommonModule : IModule
  {
    #region Implementation of IModule

    public void OnInitialized(IContainerProvider containerProvider)
    { }

    public void RegisterTypes(IContainerRegistry containerRegistry)
    {
      // As singletons, every resolve returns the same dialog control instance.
      containerRegistry.RegisterSingleton<ConfirmationDialogControl>();
      containerRegistry.RegisterSingleton<ErrorDialogControl>();
    }

    #endregion
  }
}

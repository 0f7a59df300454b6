/*
 * Supplies a property page for offline folders to the add-in manager. GetControlDescriptions
 * offers one description when the context is an offline folder, and GetControl then builds the WPF
 * view with its view model and wraps it in an AddInControlHost. ReleaseAddInControl disposes that
 * host. StartUpAddIn passes the add-in to SystemManager.InjectServices, and GetControlDescriptions
 * relies on the AddInManager property that carries the Unity dependency mark.
 */
namespace Lanrovel.AddIn.PropertyPages
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.AddInManagement;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.AddInManagement;
    using Unity;

    public class PropertyPagesAddIn : IAddIn
    {
        [Dependency]
        public IAddInManager AddInManager { get; set; }

        public void StartUpAddIn()
        {
            // Do any initialization necessary when the add-in is loaded
            SystemManager.InjectServices(this);
        }

        public void ShutDownAddIn()
        {
            // Do any cleanup necessary when the add-in is unloaded
        }

        /// <summary>
        /// Any other context gets null rather than an empty collection, so no page is offered for
        /// it.
        /// </summary>
        public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
        {
            if (context is IOfflineFolder)
            {
                var offlineFolderPropertyControlDescription = AddInManager.CreateAddInControlDescription(
                    this,
                    "Lanrovel.AddIn.Properties.OfflineFolder",
                    Properties.Resources.TabpageHeader,
                    1000,
                    null);

                return new ReadOnlyCollection<IAddInControlDescription>(new[] { offlineFolderPropertyControlDescription });
            }
            return null;
        }

        public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
        {
            // The pattern match both tests the context and binds it, and a fresh view, view model
            // and host are built on every call.
            if (context is IOfflineFolder offlineFolder)
            {
                var view = new OfflineFolderPropertyView { DataContext = new OfflineFolderPropertyViewModel(offlineFolder) };
                var controlHost = new AddInControlHost();
                controlHost.Initialize(controlDescription, view);
                return controlHost;
            }

            return null;
        }

        public void ReleaseAddInControl(IAddInControl addInControl)
        {
            // Only AddInControlHost instances are disposed, which detaches the view and disposes
            // the ElementHost; any other control is left as is.
            if (addInControl.AddInControl is AddInControlHost controlHost)
            {
                controlHost.Dispose();
            }
        }
    }
}
